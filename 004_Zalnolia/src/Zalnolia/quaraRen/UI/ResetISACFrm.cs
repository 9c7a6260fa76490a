/*
 * A small dialog that shows a message and reports which of two buttons closed it. Reset gives
 * RESET, Close gives CLOSE, and any other way of closing leaves the NORMAL value set at start.
 * ShowMyDialog blocks until the form closes and then returns that choice.
 */
namespace Zalnolia.quaraRen.UI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ResetISACFrm : Form
    {
        private ModalResult m_iResult;
        private IContainer components;
        private MainMenu mainMenu1;
        private Label lblContent;
        private Zalnolia.Controls.ImageButtom btnReset;
        private Zalnolia.Controls.ImageButtom btnClose;

        public ResetISACFrm(string msg)
        {
            this.InitializeComponent();
            this.lblContent.Text = msg;
            this.Init();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The result is set before closing so ShowMyDialog can return it once ShowDialog ends.
            this.Result = ModalResult.CLOSE;
            base.Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            this.Result = ModalResult.RESET;
            base.Close();
        }

        public ModalResult ShowMyDialog()
        {
            base.ShowDialog();
            return this.Result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Init()
        {
            // Off WinCE, SizeGripStyle is set by name through reflection to 2, which is
            // SizeGripStyle.Hide.
            this.Result = ModalResult.NORMAL;
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                System.Reflection.PropertyInfo property = base.GetType().GetProperty("SizeGripStyle");
                property.SetValue(this, 2, null);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(ResetISACFrm));
            this.mainMenu1 = new MainMenu();
            this.lblContent = new Label();
            this.btnReset = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            base.SuspendLayout();
            this.lblContent.Location = new System.Drawing.Point(3, 0x10);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(0xd6, 0x2d);
            this.lblContent.Text = "label1";
            this.lblContent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnReset.HoverColor = System.Drawing.Color.Empty;
            this.btnReset.Image = (System.Drawing.Image) manager.GetObject("btnReset.Image");
            this.btnReset.Location = new System.Drawing.Point(0x53, 0x40);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(0x3e, 0x19);
            this.btnReset.TabIndex = 1;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.HoverColor = System.Drawing.Color.Empty;
            this.btnClose.Image = (System.Drawing.Image) manager.GetObject("btnClose.Image");
            this.btnClose.Location = new System.Drawing.Point(150, 0x40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(0x3e, 0x19);
            this.btnClose.TabIndex = 2;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            base.ClientSize = new System.Drawing.Size(220, 0x5f);
            base.ControlBox = false;
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnReset);
            base.Controls.Add(this.lblContent);
            base.MinimizeBox = false;
            base.Name = "ResetISACFrm";
            this.Text = "quaraRen";
            base.ResumeLayout(false);
        }

        public ModalResult Result
        {
            get
            {
                return this.m_iResult;
            }
            set
            {
                this.m_iResult = value;
            }
        }

        /// <summary>
        /// RESET and CLOSE come from the two buttons; NORMAL is the initial value.
        /// </summary>
        public enum ModalResult
        {
            RESET,
            CLOSE,
            NORMAL
        }
    }
}
