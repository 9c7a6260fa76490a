/*
 * A user control that lists the feeder names from AppManager.RationManager in a drop-down the user
 * cannot type into. When Ok is pressed, it passes the chosen name to RationManager.SetFeeder and
 * closes the hosting form with an OK result. The list is filled once, at construction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Exceptions;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Util;

namespace AlvaRia.TMR.UI
{
	/// <summary>
	/// Lets the user select the feeder.
	/// </summary>
	public class FeederCtrl: System.Windows.Forms.UserControl
	{		
		private System.Windows.Forms.Label lblFeeder;
		private System.Windows.Forms.ComboBox cboFeeder;
		private Zalnolia.Controls.ImageButtom btnOk;
                
		#region Constructors
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public FeederCtrl()
		{
			// Must run first, because SetImages and Init both use the controls it creates.
			InitializeComponent();
			SetImages();

			Init();
		}

		private void Init()
		{
			// DropDownList stops free typing, so a selection can only be one of the listed
			// feeders.
			cboFeeder.DropDownStyle = ComboBoxStyle.DropDownList;
			cboFeeder.Items.Clear();
			foreach(string feeder in AppManager.RationManager.Feeders)
				cboFeeder.Items.Add(feeder);
			// With no feeders the index stays at -1, and btnOk_Click then shows a message instead
			// of saving.
			if( cboFeeder.Items.Count > 0 )
				cboFeeder.SelectedIndex=0;
		}
		#endregion

		#region Methods

		private void SetImages()
		{
			ResourceHelper.LoadImage(btnOk, "AlvaRia.TMR.Images.btn69x24.gif");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblFeeder = new System.Windows.Forms.Label();
			this.cboFeeder = new System.Windows.Forms.ComboBox();
			this.btnOk = new Zalnolia.Controls.ImageButtom();
			this.SuspendLayout();
			// 
			// lblFeeder
			// 
			this.lblFeeder.Location = new System.Drawing.Point(24, 38);
			this.lblFeeder.Name = "lblFeeder";
			this.lblFeeder.Size = new System.Drawing.Size(85, 20);
			this.lblFeeder.Text = "Feeder Name";
			// 
			// cboFeeder
			// 
			this.cboFeeder.Location = new System.Drawing.Point(105, 37);
			this.cboFeeder.Name = "cboFeeder";
			this.cboFeeder.Size = new System.Drawing.Size(191, 22);
			this.cboFeeder.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.Silver;
			this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnOk.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnOk.Image = null;
			this.btnOk.Location = new System.Drawing.Point(227, 75);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(69, 24);
			this.btnOk.TabIndex = 10;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// FeederCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.cboFeeder);
			this.Controls.Add(this.lblFeeder);
			this.Name = "FeederCtrl";
			this.Size = new System.Drawing.Size(320, 185);
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if( cboFeeder.SelectedIndex == -1 )
			{
				MessageBox.Show("Feeder is not selected!", "TMR Manager");
				return;
			}

			AppManager.RationManager.SetFeeder(cboFeeder.SelectedItem.ToString());

			// The control must sit inside a Form; otherwise the cast gives null and the next line
			// throws.
			Form form = TopLevelControl as Form;
			form.DialogResult = DialogResult.OK;
			form.Close();
		}
	}
}
