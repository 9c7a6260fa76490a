using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Zalnolia.Controls.Input;

namespace Zalnolia.Controls
{
    /// <summary>
    /// On Windows CE this text box opens one shared keypad when it gets focus; on other platforms
    /// it behaves as a plain TextBox.
    /// </summary>
    public class CustomTextBoxControl : TextBox
    {
        #region members

        // numeric box entered event
        private EventHandler m_eNumericEntered;

        // numeric box canceled event
        private EventHandler m_eNumericCanceled;

        // custom keypad control
        private static KeypadControl m_Keypad = null;

        // box whose handlers are currently attached to the shared keypad
        private static CustomTextBoxControl m_KeypadOwner = null;
        #endregion

        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        public CustomTextBoxControl()
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return;
            }

            if (m_Keypad == null)
            {
                m_Keypad = new KeypadControl();
            }
        }
        #endregion

        #region operation
        /// <summary>
        /// Hide keypad
        /// </summary>
        private void HideKeypad()
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return;
            }
            // Both handlers are detached from the shared keypad, so another box that later shows
            // the keypad does not trigger this box's events.
            m_Keypad.OnEntered -= new System.EventHandler(this.OnEnteredHandler);
            m_Keypad.OnCanceled -= new System.EventHandler(this.OnCanceledHandler);

            if (m_Keypad == null)
                return;

            // TopLevelControl must be a Form, because the keypad is removed from that form's
            // Controls.
            Form myForm = TopLevelControl as Form;
            myForm.Controls.Remove(m_Keypad);
        }

        private void ShowKeypad()
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return;
            }
            // The handlers of the box that showed the keypad last are detached first, so only this
            // box takes the next entry even when focus moved on before enter or cancel.
            if (m_KeypadOwner != null)
            {
                m_Keypad.OnEntered -= new System.EventHandler(m_KeypadOwner.OnEnteredHandler);
                m_Keypad.OnCanceled -= new System.EventHandler(m_KeypadOwner.OnCanceledHandler);
            }
            m_KeypadOwner = this;
            m_Keypad.OnEntered += new System.EventHandler(this.OnEnteredHandler);
            m_Keypad.OnCanceled += new System.EventHandler(this.OnCanceledHandler);

            m_Keypad.Show(TopLevelControl as Form, Text);
        }
        #endregion

        #region event procedure

        // if the box get focus, show keypad
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus (e);
            ShowKeypad();
        }

        // user click cancel button
        private void OnCanceledHandler(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return;
            }
            HideKeypad();

            if (m_eNumericCanceled != null)
                m_eNumericCanceled(sender, e);
        }

        // user entered the number correctly
        private void OnEnteredHandler(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                return;
            }
            HideKeypad();

            // HideKeypad runs before the text is copied over; the keypad's entered text stays
            // readable after it is removed from the form.
            this.Text = m_Keypad.EnteredText;

            if (m_eNumericEntered != null)
                m_eNumericEntered(sender, e);
        }
        #endregion

        #region properties

        /// <summary>
        /// This occurs while user entered the number correctly
        /// </summary>
        public event EventHandler OnEntered
        {
            add
            {
                m_eNumericEntered += value;

            }
            remove
            {
                m_eNumericEntered -= value;
            }
        }

        /// <summary>
        /// This occurs while user canceled to number entering
        /// </summary>
        public event EventHandler OnCanceled
        {
            add
            {
                m_eNumericCanceled += value;
            }
            remove
            {
                m_eNumericCanceled -= value;
            }
        }
        #endregion
    }
}
