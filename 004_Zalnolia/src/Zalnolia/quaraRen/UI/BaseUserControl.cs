using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    /// <summary>
    /// Base for screens that report status text. Subclasses raise the message through
    /// RaiseStatusChangedEvent, because the event itself is private.
    /// </summary>
    public class BaseUserControl : UserControl
	{
        private event StatusChangeHandler m_eStatusChanged;

		/// <summary>
		/// Constructor.
		/// </summary>
		public BaseUserControl()
		{
		}

        /// <summary>
        /// Textend form can override if it needs to be.
        /// </summary>
        public virtual void Initialize() { }

        /// <summary>
        /// Textend form can override if it needs to be.
        /// </summary>
        public virtual void UnInitialize() { }

        /// <summary>
        /// StatusChanged event 
        /// </summary>
        public event StatusChangeHandler OnStatusChanged
        {
            add { m_eStatusChanged += value; }
            remove { m_eStatusChanged -= value; }
        }

        /// <summary>
        /// Raise changed event to inform msg event to control and child control.
        /// <param name="parent">UserControl parent.</param>
        /// <param name="msg">A msg string will send to status bar.</param>
        /// </summary>
        protected void RaiseStatusChangedEvent(UserControl parent, string msg)
        {
            // With no subscribers the delegate is null, so this check lets a status message with
            // no listener pass without throwing.
            if (null != m_eStatusChanged)
            {
                m_eStatusChanged(parent, msg);
            }
        }   
	}
}
