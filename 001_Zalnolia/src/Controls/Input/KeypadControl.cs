using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalnolia.Controls.Input
{
    /// <summary>
    /// On-screen keypad for devices without a keyboard. Show puts it at the bottom of a form with
    /// a starting text; Enter keeps the keyed text in EnteredText and raises OnEntered, Cancel
    /// raises OnCanceled. Either key hides the keypad.
    /// </summary>
    public class KeypadControl : System.Windows.Forms.Control
    {
        #region members

        private static readonly string[] TEXT_KEYS = {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
            "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P",
            "A", "S", "D", "F", "G", "H", "J", "K", "L", "-",
            "Z", "X", "C", "V", "B", "N", "M", ".", "/", " " };

        protected const string BACK_KEY = "<-";
        protected const string CANCEL_KEY = "Cancel";
        protected const string ENTER_KEY = "Enter";

        // text keyed in so far
        private TextBox m_txtEntry = new TextBox();

        // text of the last Enter
        private string m_EnteredText = "";

        // entered event
        private EventHandler m_eEntered;

        // canceled event
        private EventHandler m_eCanceled;
        #endregion

        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        public KeypadControl() : this(TEXT_KEYS, 10, 24, 22)
        {
        }

        /// <summary>
        /// Lays out the character keys in rows of the given number of columns, with a last row
        /// of back space, Cancel and Enter under them.
        /// </summary>
        protected KeypadControl(string[] keys, int columns, int keyWidth, int keyHeight)
        {
            int width = columns * keyWidth;
            int rows = (keys.Length + columns - 1) / columns;

            m_txtEntry.ReadOnly = true;
            m_txtEntry.Bounds = new Rectangle(0, 0, width, keyHeight);
            Controls.Add(m_txtEntry);

            for (int i = 0; i < keys.Length; i++)
            {
                AddKey(keys[i], (i % columns) * keyWidth, (i / columns + 1) * keyHeight, keyWidth, keyHeight);
            }
            int top = (rows + 1) * keyHeight;
            AddKey(BACK_KEY, 0, top, width / 3, keyHeight);
            AddKey(CANCEL_KEY, width / 3, top, width / 3, keyHeight);
            AddKey(ENTER_KEY, 2 * (width / 3), top, width - 2 * (width / 3), keyHeight);

            Size = new Size(width, top + keyHeight);
            Visible = false;
        }

        private void AddKey(string key, int left, int top, int width, int height)
        {
            Button btn = new Button();
            btn.Text = key;
            btn.Bounds = new Rectangle(left, top, width, height);
            btn.Click += new EventHandler(OnKeyClick);
            Controls.Add(btn);
        }
        #endregion

        #region operation

        /// <summary>
        /// Shows the keypad on the form with an empty entry.
        /// </summary>
        public void Show(Form form)
        {
            Show(form, "");
        }

        /// <summary>
        /// Shows the keypad on the form with the given text to edit.
        /// </summary>
        public void Show(Form form, string text)
        {
            ShowOn(form, text);
        }

        /// <summary>
        /// Puts the keypad at the bottom centre of the parent, in front of its other controls.
        /// </summary>
        protected void ShowOn(Control parent, string text)
        {
            m_txtEntry.Text = text;
            if (Parent != parent)
            {
                parent.Controls.Add(this);
            }
            Location = new Point((parent.ClientSize.Width - Width) / 2, parent.ClientSize.Height - Height);
            Visible = true;
            BringToFront();
        }

        private void OnKeyClick(object sender, EventArgs e)
        {
            string key = ((Button) sender).Text;
            if (key == BACK_KEY)
            {
                if (m_txtEntry.Text.Length > 0)
                    m_txtEntry.Text = m_txtEntry.Text.Substring(0, m_txtEntry.Text.Length - 1);
            }
            else if (key == CANCEL_KEY)
            {
                Visible = false;
                if (m_eCanceled != null)
                    m_eCanceled(this, EventArgs.Empty);
            }
            else if (key == ENTER_KEY)
            {
                m_EnteredText = m_txtEntry.Text;
                Visible = false;
                if (m_eEntered != null)
                    m_eEntered(this, EventArgs.Empty);
            }
            else
            {
                m_txtEntry.Text += key;
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// The text keyed in when Enter was last pressed
        /// </summary>
        public string EnteredText
        {
            get
            {
                return m_EnteredText;
            }
        }

        /// <summary>
        /// This occurs when the user presses Enter
        /// </summary>
        public event EventHandler OnEntered
        {
            add
            {
                m_eEntered += value;
            }
            remove
            {
                m_eEntered -= value;
            }
        }

        /// <summary>
        /// This occurs when the user presses Cancel
        /// </summary>
        public event EventHandler OnCanceled
        {
            add
            {
                m_eCanceled += value;
            }
            remove
            {
                m_eCanceled -= value;
            }
        }
        #endregion
    }
}
