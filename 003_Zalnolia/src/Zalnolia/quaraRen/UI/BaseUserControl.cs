using System;
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    /*
	 * The Delegate. 
	 */
    public delegate void StatusChangeHandler(UserControl sender, string sMsg);
    /// <summary>
    /// Base for controls that report status text. Subclasses raise OnStatusChanged through
    /// RaiseStatusChangedEvent rather than touching the private event.
    /// </summary>
    public class BaseUserControl : System.Windows.Forms.UserControl
    {
        // 從控制項中提供對事件的快取
        // C# 的設計樣式。
        private event StatusChangeHandler m_eStatusChanged;

        public BaseUserControl():base()
        {

        }
        /*
		 * The add and remove blocks make event handlers thread safe.
		 * This is necessary unless your class is going to be used in
		 * a single threaded scenario. When in doubt, make it thread safe.
		 */
        public event StatusChangeHandler OnStatusChanged
        {
            add { m_eStatusChanged += value; }
            remove { m_eStatusChanged -= value; }
        }
        //doing this keeps the class private but still allows inherited
        //classes to use the method for triggering events.
        protected void RaiseStatusChangedEvent(UserControl parent, string msg)
        {
            // Only raised when at least one handler is attached, so raising with no subscribers is
            // a no-op. The field is read twice, so a handler removed between the check and the
            // call can still leave it null.
            if (m_eStatusChanged != null)
            {
                // Invokes the delegates.
                m_eStatusChanged(parent, msg);
            }
        }
       /*--------------Derived from UserControl begin--------------------*/
		public virtual void Initialize()
		{
		}
		/// <summary>
		/// Empty by default. Subclasses override Initialize and UnInitialize to set up and release
		/// their own state.
		/// </summary>
		public virtual void UnInitialize()
		{
		}

      /*--------------Derived from UserControl end--------------------*/
     }
}
