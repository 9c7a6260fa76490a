using System;
using System.Windows.Forms;

namespace Zalnolia.Controls.Input
{
    /// <summary>
    /// The keypad with digits, decimal point and sign only, shown on any control.
    /// </summary>
    public class NumericKeypadControl : KeypadControl
    {
        private static readonly string[] NUMERIC_KEYS = {
            "7", "8", "9",
            "4", "5", "6",
            "1", "2", "3",
            "0", ".", "-" };

        /// <summary>
        /// constructor
        /// </summary>
        public NumericKeypadControl() : this(3)
        {
        }

        protected NumericKeypadControl(int columns) : base(NUMERIC_KEYS, columns, 48, 26)
        {
        }

        /// <summary>
        /// The number keyed in when Enter was last pressed
        /// </summary>
        public string TextEntered
        {
            get
            {
                return EnteredText;
            }
        }

        /// <summary>
        /// Shows the keypad on the control with an empty entry.
        /// </summary>
        public void Show(Control parent)
        {
            Show(parent, "");
        }

        /// <summary>
        /// Shows the keypad on the control with the given number to edit.
        /// </summary>
        public void Show(Control parent, string text)
        {
            ShowOn(parent, text);
        }
    }

    /// <summary>
    /// The numeric keypad laid out for a landscape screen: two rows of six keys.
    /// </summary>
    public class LSNumericKeypadControl : NumericKeypadControl
    {
        /// <summary>
        /// constructor
        /// </summary>
        public LSNumericKeypadControl() : base(6)
        {
        }
    }
}
