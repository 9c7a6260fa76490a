/*
 * Shows a modal message with Reset and Close image buttons and reports which one was chosen.
 * ShowMyDialog blocks in ShowDialog, then returns Result, which each button handler sets before it
 * closes the form. If the form is closed any other way, Result keeps the NORMAL value set in Init.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnolia.Controls;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for ResetISACFrm.
	/// </summary>
	public class ResetISACFrm : System.Windows.Forms.Form
	{
		public enum ModalResult
		{
			RESET = 0, CLOSE = 1, NORMAL = 2
		}

		private ModalResult m_iResult;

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

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label lblContent;
		private Zalnolia.Controls.ImageButtom btnReset;
		private Zalnolia.Controls.ImageButtom btnClose;

		private System.ComponentModel.IContainer components;

		public ResetISACFrm(string msg)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The message is set after InitializeComponent, because that method sets the label to
			// placeholder text.
			this.lblContent.Text = msg;
			this.Init();
		}

		/// <summary>
		/// init all the stuffs
		/// </summary>
		private void Init()
		{
			this.Result = ModalResult.NORMAL;

			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				// Off Windows CE, the size grip style is set through reflection, using 2 as its
				// underlying enum value, so the form holds no compile-time reference to that
				// property.
				System.Reflection.PropertyInfo pInfo = this.GetType().GetProperty("SizeGripStyle");
				pInfo.SetValue(this, 2, null);
			}
		}

		/// <summary>
		/// Result must be set before Close, because ShowMyDialog reads it as soon as ShowDialog
		/// returns.
		/// </summary>
		private void btnReset_Click(object sender, EventArgs e)
		{
			this.Result = ModalResult.RESET;
			this.Close();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Result = ModalResult.CLOSE;
			this.Close();
		}

		public ModalResult ShowMyDialog()
		{
			this.ShowDialog();
			return this.Result;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetISACFrm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.lblContent = new System.Windows.Forms.Label();
            this.btnReset = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.SuspendLayout();
            // 
            // lblContent
            // 
            this.lblContent.Location = new System.Drawing.Point(3, 16);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(214, 45);
            this.lblContent.Text = "label1";
            this.lblContent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.HoverColor = System.Drawing.Color.Empty;
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.Location = new System.Drawing.Point(83, 64);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(62, 25);
            this.btnReset.TabIndex = 1;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.HoverColor = System.Drawing.Color.Empty;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(150, 64);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ResetISACFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(220, 95);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblContent);
            this.MinimizeBox = false;
            this.Name = "ResetISACFrm";
            this.Text = "quaraRen";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
