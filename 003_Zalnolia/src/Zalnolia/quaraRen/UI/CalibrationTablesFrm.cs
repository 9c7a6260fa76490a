/*
 * Form that hosts a single calibration-tables control filling its 240 by 268 client area, with a
 * main menu attached and scrolling turned on. Its constructor builds the layout through
 * InitializeComponent, and Dispose releases the component container when one exists before handing
 * off to the base form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for CalibrationTablesFrm.
	/// </summary>
	public class CalibrationTablesFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private CalibrationTablesControl calibrationTablesControl1;

		public CalibrationTablesFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.calibrationTablesControl1 = new CalibrationTablesControl();
			this.SuspendLayout();
			// 
			// calibrationTablesControl1
			// 
			this.calibrationTablesControl1.Location = new System.Drawing.Point(0, 0);
			this.calibrationTablesControl1.Name = "calibrationTablesControl1";
			this.calibrationTablesControl1.Size = new System.Drawing.Size(240, 268);
			this.calibrationTablesControl1.TabIndex = 0;
			// 
			// CalibrationTablesFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.calibrationTablesControl1);
			this.Menu = this.mainMenu1;
			this.Name = "CalibrationTablesFrm";
			this.Text = "Calibration Tables";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
