using System;
using System.Drawing;
using System.Windows.Forms;

using Zalnolia.Controls;
using Zalnolia.NativeAPI;

namespace Zalnolia.Controls.Example
{
    /// <summary>
    /// One form with the controls of Zalnolia.Controls.
    /// </summary>
    public class ExampleForm : Form
    {
        private const int GWL_WNDPROC = -4;

        private CustomStatusBarCtrl m_StatusBar = new CustomStatusBarCtrl();
        private MyProgressbar m_Progress = new MyProgressbar();
        private Label m_lblListener = new Label();
        private WinProcModifier m_Modifier;
        private Timer m_Timer = new Timer();

        public ExampleForm()
        {
            Text = "Zalnolia.Controls";
            ClientSize = new Size(240, 320);

            Controls.Add(MakeLabel("Text box:", 8, 8));
            Controls.Add(new CustomTextBoxControl { Bounds = new Rectangle(112, 6, 118, 20), Text = "kg" });

            m_Progress.Bounds = new Rectangle(8, 34, 222, 20);
            Controls.Add(m_Progress);
            m_Timer.Interval = 100;
            m_Timer.Tick += delegate { m_Progress.ProgressValue = (m_Progress.ProgressValue + 2) % (MyProgressbar.MAX + 2); };
            m_Timer.Start();

            // the status button shows the communication error in the status bar, or clears it
            Bitmap icon = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(icon))
                g.FillEllipse(Brushes.Red, 2, 2, 12, 12);
            StatusButton btnStatus = new StatusButton { Bounds = new Rectangle(8, 62, 150, 26), Text = "Status", BackColor = Color.Silver, HoverColor = Color.DarkOrange, IconImage = icon, DisplayIcon = true };
            btnStatus.Click += delegate { m_StatusBar.Text = m_StatusBar.ForeColor == Color.Red ? "Connected" : "Unable to communicate with ISAC device."; };
            Controls.Add(btnStatus);

            Controls.Add(new CustomRadioControl { Bounds = new Rectangle(8, 94, 100, 20), Text = "Scale 1", Checked = true });
            Controls.Add(new CustomRadioControl { Bounds = new Rectangle(120, 94, 100, 20), Text = "Scale 2" });

            Label lblNotify = MakeLabel("Notify label", 8, 120);
            lblNotify.Click += delegate { m_StatusBar.Text = "Notify label clicked"; };
            Label lblWindowEdge = MakeLabel("Window edge", 8, 144);
            Label lblClientEdge = MakeLabel("Client edge", 120, 144);
            m_lblListener = MakeLabel("Listener: press here", 8, 168);
            m_lblListener.Size = new Size(222, 20);
            Controls.AddRange(new Control[] { lblNotify, lblWindowEdge, lblClientEdge, m_lblListener });
            Load += delegate
            {
                NativeWindows.SetSSNotify(lblNotify);
                NativeWindows.SetWindowEdge(lblWindowEdge);
                NativeWindows.SetClientEdge(lblClientEdge);
                m_Modifier = new WinProcModifier(m_lblListener.Handle);
                m_Modifier.Register(WinProcModifier.WM_LBUTTONDOWN, new WndProcDelegate(OnListenerDown));
                new MessageHost(m_lblListener);
            };

            // the numeric keypad appears only when asked for (as the tare's Change button does)
            BorderPanelControl pnlTare = new BorderPanelControl { Bounds = new Rectangle(8, 194, 222, 52), BackColor = Color.Gainsboro, FrameText = "Tare", FrameFont = new Font("Tahoma", 9f, FontStyle.Regular) };
            NumericTextBoxControl txtTare = new NumericTextBoxControl { Bounds = new Rectangle(6, 22, 140, 20), ReadOnly = true, Text = "0" };
            txtTare.OnNumericEntered += delegate { m_StatusBar.Text = "Tare entered: " + txtTare.Text; };
            txtTare.OnNumericCanceled += delegate { m_StatusBar.Text = "Tare canceled"; };
            ImageButtom btnChange = new ImageButtom { Bounds = new Rectangle(152, 20, 62, 24), Text = "Change", BackColor = Color.Silver, HoverColor = Color.DarkOrange };
            btnChange.Click += delegate { txtTare.ShowKeypad(true); };
            pnlTare.Controls.Add(txtTare);
            pnlTare.Controls.Add(btnChange);
            Controls.Add(pnlTare);

            m_StatusBar.Text = "Unable to communicate with ISAC device.";
            Controls.Add(m_StatusBar);
        }

        private static Label MakeLabel(string text, int left, int top)
        {
            return new Label { Text = text, Location = new Point(left, top), Size = new Size(100, 20), BackColor = Color.White };
        }

        private int OnListenerDown(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            int pos = lParam.ToInt32();
            m_StatusBar.Text = "Listener: button down at " + (pos & 0xFFFF) + "," + (pos >> 16);
            return 0;
        }

        /// <summary>
        /// On Windows CE the system calls the window procedure kept in coredll. Here Mono delivers
        /// the messages, so this hands each mouse-button one to that procedure first.
        /// </summary>
        private class MessageHost : NativeWindow
        {
            public MessageHost(Control control)
            {
                AssignHandle(control.Handle);
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == (int) WinProcModifier.WM_LBUTTONDOWN || m.Msg == (int) WinProcModifier.WM_LBUTTONUP)
                {
                    IntPtr proc = new IntPtr(WinAPI.Instance.GetWindowLong(m.HWnd, GWL_WNDPROC));
                    WinAPI.Instance.CallWindowProc(proc, m.HWnd, (uint) m.Msg, m.WParam, m.LParam);
                }
                base.WndProc(ref m);
            }
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
