/*
 * A numeric entry panel placed inside a form. The text box always shows the current long value, Up
 * and Down step it by one, and Reset restores the value given to the constructor. Ok and Cancel
 * set the DialogResult of the top-level form and close it. The Number setter keeps m_nVal and the
 * text box in step. Up, Down and Ok reparse the box first, so typed edits count, and they fall
 * back to 0 when parsing fails.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using AlvaRia.TMR.Util;

#endregion

namespace AlvaRia.TMR.UI
{
	public class InputNumberCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblNumber;
		private System.Windows.Forms.TextBox txtNumber;
		private Zalnolia.Controls.ImageButtom btnDown;
		private Zalnolia.Controls.ImageButtom btnUp;
		private Zalnolia.Controls.ImageButtom btnAccept;
		private Zalnolia.Controls.ImageButtom btnCancel;
		private Zalnolia.Controls.ImageButtom btnReset;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Value passed to the value constructor and restored by Reset; stays 0 when the
		/// parameterless constructor is used.
		/// </summary>
		private long m_nOriginal;
		private long m_nVal;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNumber = new System.Windows.Forms.Label();
			this.txtNumber = new System.Windows.Forms.TextBox();
			this.btnCancel = new Zalnolia.Controls.ImageButtom();
			this.btnDown = new Zalnolia.Controls.ImageButtom();
			this.btnReset = new Zalnolia.Controls.ImageButtom();
			this.btnUp = new Zalnolia.Controls.ImageButtom();
			this.btnAccept = new Zalnolia.Controls.ImageButtom();
			this.SuspendLayout();
			// 
			// lblNumber
			// 
			this.lblNumber.Location = new System.Drawing.Point(3, 19);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(55, 20);
			this.lblNumber.Text = "Number";
			// 
			// txtNumber
			// 
			this.txtNumber.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.txtNumber.Location = new System.Drawing.Point(53, 18);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size(183, 32);
			this.txtNumber.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.Silver;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnCancel.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnCancel.Image = null;
			this.btnCancel.Location = new System.Drawing.Point(160, 205);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 44);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDown
			// 
			this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDown.BackColor = System.Drawing.Color.Silver;
			this.btnDown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnDown.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnDown.Image = null;
			this.btnDown.Location = new System.Drawing.Point(160, 60);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(76, 44);
			this.btnDown.TabIndex = 13;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnReset
			// 
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReset.BackColor = System.Drawing.Color.Silver;
			this.btnReset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnReset.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnReset.Image = null;
			this.btnReset.Location = new System.Drawing.Point(3, 60);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(76, 44);
			this.btnReset.TabIndex = 12;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnUp
			// 
			this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUp.BackColor = System.Drawing.Color.Silver;
			this.btnUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnUp.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnUp.Image = null;
			this.btnUp.Location = new System.Drawing.Point(81, 60);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(76, 44);
			this.btnUp.TabIndex = 12;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnAccept
			// 
			this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAccept.BackColor = System.Drawing.Color.Silver;
			this.btnAccept.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnAccept.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnAccept.Image = null;
			this.btnAccept.Location = new System.Drawing.Point(81, 205);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(76, 44);
			this.btnAccept.TabIndex = 11;
			this.btnAccept.Text = "Ok";
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// InputNumberCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.txtNumber);
			this.Controls.Add(this.lblNumber);
			this.Name = "InputNumberCtrl";
			this.Size = new System.Drawing.Size(240, 265);
			this.ResumeLayout(false);

		}
		#endregion

		public InputNumberCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SetImages();
		}

		public InputNumberCtrl( long val )
			:this()
		{
			this.Number = val;
			m_nOriginal = val;
		}

		void SetImages()
		{
			ResourceHelper.LoadImage( btnAccept, "AlvaRia.TMR.Images.btn76x39.gif" );
			ResourceHelper.LoadImage( btnCancel, "AlvaRia.TMR.Images.btn76x39.gif" );
			ResourceHelper.LoadImage( btnReset, "AlvaRia.TMR.Images.btn76x39.gif" );
			ResourceHelper.LoadImage( btnUp, "AlvaRia.TMR.Images.btnU76x44.gif" );
			ResourceHelper.LoadImage( btnDown, "AlvaRia.TMR.Images.btnD76x44.gif" );
		}

		/// <summary>
		/// The value set here, by Up/Down or, on Ok, typed into the box.
		/// </summary>
		public long Number
		{
			get{ return m_nVal; }
			set
			{
				m_nVal = value;
				txtNumber.Text = this.m_nVal.ToString();
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Parses the box rather than m_nVal so that typed text is stepped; for example
				// "41" becomes 40. Empty text, non-digits or a value outside the long range throw,
				// and the catch sets 0.
				long val = long.Parse( this.txtNumber.Text );
				this.Number = --val;
			}
			catch
			{
				this.Number = 0;
			}
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				long val = long.Parse( this.txtNumber.Text );
				this.Number = ++val;
			}
			catch
			{
				this.Number = 0;
			}
		}

		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A failed parse still closes with OK, with Number set to 0.
				this.Number = long.Parse( this.txtNumber.Text );
			}
			catch
			{
				this.Number = 0;
			}

			// Closes only when the control is hosted in a Form; otherwise Number is updated and
			// nothing closes.
			Form frm = this.TopLevelControl as Form;
			if( frm != null )
			{
				frm.DialogResult = DialogResult.OK;
				frm.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Form frm = this.TopLevelControl as Form;
			if( frm != null )
			{
				frm.DialogResult = DialogResult.Cancel;
				frm.Close();
			}
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			Number = m_nOriginal;
		}
	}
}
