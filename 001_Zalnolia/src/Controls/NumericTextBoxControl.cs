using System;
using System.Windows.Forms;

using Zalnolia.Controls.Input;

namespace Zalnolia.Controls
{
    /// <summary>
    /// A CustomTextBoxControl for numbers. ShowKeypad opens a numeric keypad on its form on every
    /// platform; what is entered there becomes the box's text. The numeric events are raised for
    /// that keypad and for the one the base box opens on focus on Windows CE.
    /// </summary>
    public class NumericTextBoxControl : CustomTextBoxControl
    {
        // numeric keypad opened by ShowKeypad
        private NumericKeypadControl m_NumericKeypad = null;

        /// <summary>
        /// This occurs while user entered the number correctly
        /// </summary>
        public event EventHandler OnNumericEntered;

        /// <summary>
        /// This occurs while user canceled to number entering
        /// </summary>
        public event EventHandler OnNumericCanceled;

        /// <summary>
        /// constructor
        /// </summary>
        public NumericTextBoxControl()
        {
            OnEntered += new EventHandler(RaiseNumericEntered);
            OnCanceled += new EventHandler(RaiseNumericCanceled);
        }

        /// <summary>
        /// Shows (true) or hides (false) the numeric keypad, starting from the box's text.
        /// </summary>
        public void ShowKeypad(bool show)
        {
            if (m_NumericKeypad == null)
            {
                m_NumericKeypad = new NumericKeypadControl();
                m_NumericKeypad.OnEntered += new EventHandler(OnKeypadEntered);
                m_NumericKeypad.OnCanceled += new EventHandler(RaiseNumericCanceled);
            }

            if (show)
                m_NumericKeypad.Show(TopLevelControl, Text);
            else
                m_NumericKeypad.Hide();
        }

        private void OnKeypadEntered(object sender, EventArgs e)
        {
            Text = m_NumericKeypad.TextEntered;
            RaiseNumericEntered(sender, e);
        }

        private void RaiseNumericEntered(object sender, EventArgs e)
        {
            if (OnNumericEntered != null)
                OnNumericEntered(this, e);
        }

        private void RaiseNumericCanceled(object sender, EventArgs e)
        {
            if (OnNumericCanceled != null)
                OnNumericCanceled(this, e);
        }
    }
}
