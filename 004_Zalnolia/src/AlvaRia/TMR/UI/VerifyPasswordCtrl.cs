/*
 * Password prompt hosted inside a dialog form. Ok compares the typed text with the password held
 * in the ration manager's dairy configuration, and on a match closes the top-level form with
 * DialogResult.OK. Cancel closes it with DialogResult.Cancel. A wrong password only shows a
 * message and leaves the dialog open. On platforms other than Windows CE, Initialize puts focus in
 * the password box, and focus returns there each time the form is activated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Zalnolia.Controls;

using Zalnolia.quaraRen.UI;
using System.Resources;
using AlvaRia.TMR.Util;
using AlvaRia.TMR.Manager;
using Zalnolia.quaraRen.Util;

namespace AlvaRia.TMR.UI
{
    public class VerifyPasswordCtrl : BaseUserControl
    {
        private Label lblPassword;
        private ImageButtom btnVerify;
        private ImageButtom btnCancel;
        private CustomTextBoxControl txtPassword;
        private TextBox txtHide;

        public VerifyPasswordCtrl()
        {
            InitializeComponent();            
            SetImages();

            // Both finishing and cancelling the entry move focus off the password box to txtHide,
            // which the designer places at the same location as txtPassword.
            txtPassword.OnEntered += new EventHandler(txtPasswordFinished);
            txtPassword.OnCanceled += new EventHandler(txtPasswordFinished);
        }
        private void txtPasswordFinished(object sender, EventArgs e)
        {
            txtHide.Focus();
        }

        private void SetImages()
        {
            ResourceHelper.LoadImage(btnVerify, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(btnCancel, "AlvaRia.TMR.Images.btn76x39.gif");
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            // Plain string equality, so the match is exact and case-sensitive, with no trimming of
            // the typed text.
            if (txtPassword.Text == AppManager.RationManager.DairyConfig.Password)
            {
                // Setting DialogResult before Close passes OK back to the code that opened the
                // containing form.
                Form form = TopLevelControl as Form;
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
            else
            {
                MessageBox.Show("Invalid Password!", "TMR Navigator");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form form = TopLevelControl as Form;
            form.DialogResult = DialogResult.Cancel;
            form.Close();
        }

        public override void Initialize()
        {
            // On Windows CE this method subscribes to nothing and sets no focus.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                Form form = TopLevelControl as Form;
                if (null != form)
                {
                    // The handler puts the cursor back in the password box every time the form is
                    // activated again.
                    form.Activated += OnFormActivated;
                }

                txtPassword.Focus();
            }
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            txtPassword.Focus();
        }

        #region Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.btnCancel = new Zalnolia.Controls.ImageButtom();
            this.btnVerify = new Zalnolia.Controls.ImageButtom();
            this.txtPassword = new Zalnolia.Controls.CustomTextBoxControl();
            this.txtHide = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(9, 32);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 20);
            this.lblPassword.Text = "Password";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(147, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 39);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnVerify
            // 
            this.btnVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerify.Location = new System.Drawing.Point(66, 58);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(76, 39);
            this.btnVerify.TabIndex = 2;
            this.btnVerify.Text = "Ok";
            this.btnVerify.Click += new EventHandler(btnVerify_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsReturn = true;
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(66, 31);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(158, 21);
            this.txtPassword.TabIndex = 0;
            // 
            // txtHide
            // 
            this.txtHide.Location = new System.Drawing.Point(66, 31);
            this.txtHide.Name = "txtHide";
            this.txtHide.Size = new System.Drawing.Size(100, 21);
            this.txtHide.TabIndex = 5;
            this.txtHide.Text = "textBox1";
            // 
            // VerifyPasswordCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnVerify);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtHide);
            this.Name = "VerifyPasswordCtrl";
            this.Size = new System.Drawing.Size(240, 277);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
