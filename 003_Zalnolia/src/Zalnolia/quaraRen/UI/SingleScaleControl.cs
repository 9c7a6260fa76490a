/*
 * Shows one scale's name, formatted weight, material and gross/net mode from the ScaleConfig it
 * holds. As an IScaleHandler it takes a config or weight update and ignores any whose scale number
 * differs from the held config. The function button opens a modal display form for the same
 * config. While that form is open, the display form borrows the top-level form's menu, and
 * afterwards the control refreshes through WeighChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Summary description for SingleScaleControl.
	/// </summary>
	public class SingleScaleControl : System.Windows.Forms.UserControl, IScaleHandler
	{
		private ScaleConfig m_ScaleConfig;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblScaleName;
		private System.Windows.Forms.TextBox txtWeigh;
		private System.Windows.Forms.Label lblMaterial;
		private Zalnolia.Controls.ImageButtom btnFunction;
		private System.Windows.Forms.Label lblMode;

		public SingleScaleControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// The config is stored before InitializeScale runs because InitializeScale returns early
		/// while m_ScaleConfig is null or holds another ScaleNum. Passing the same object always
		/// passes that check; a null config throws instead.
		/// </summary>
		public SingleScaleControl(ScaleConfig config):this()
		{
			if(config == null)
				throw new Exception("Invalid Scale Config.");
			m_ScaleConfig = config;
            InitializeScale(config);
		}

		public string ScaleName
		{
			get{	return this.lblScaleName.Text;		}
			set{	this.lblScaleName.Text = value;		}
		}
		public string Weigh
		{
			get{	return this.txtWeigh.Text;		}
			set{	this.txtWeigh.Text = value;	}
		}
		public string Material
		{
			get{	return this.lblMaterial.Text;		}
			set{	this.lblMaterial.Text = value;		}
		}

        private void btnFunction_Click(object sender, System.EventArgs e)
        {
            // The top-level form lends its menu to the display form, and its Tag holds the display
            // form until the dialog returns, when the Tag is cleared again.
            PDAWeighFrm weighFrm = this.TopLevelControl as PDAWeighFrm;
            ScaleDisplayFrm display = new ScaleDisplayFrm(this.m_ScaleConfig);
            display.Menu = weighFrm.GetMenu(true);
            weighFrm.Tag = display;
            display.ShowDialog();
            // If the top-level form was hidden while the dialog ran, it is closed and the menu
            // hand-back and refresh are skipped.
            if (!weighFrm.Visible)
            {
                //application will close
                weighFrm.Close();
                return;
            }

            weighFrm.SetMenu(display.Menu, false);
            weighFrm.Tag = null;

            //refresh
            this.WeighChanged(this.m_ScaleConfig.ScaleNum, this.m_ScaleConfig.Weigh);

        }
		#region IScaleHandler Members
		public void InitializeScale(ScaleConfig config)
		{
			// A config is accepted only if its ScaleNum matches the held one. For example, a
			// control holding scale 2 ignores a config for scale 3.
			if(this.m_ScaleConfig == null || config == null || this.m_ScaleConfig.ScaleNum != config.ScaleNum)
				return;

			this.m_ScaleConfig = config;
			this.ScaleName = this.m_ScaleConfig.ScaleName;
			this.Weigh = Zalnolia.quaraRen.Util.CustomFormat.FormatWeight(this.m_ScaleConfig, this.m_ScaleConfig.NumberLenght, true);
			// An AssignedCell of 0 overrides the formatted weight just set, so the box shows "0".
			if (this.m_ScaleConfig.AssignedCell == 0)
			{
				this.Weigh = "0";
			}
			this.Material = this.m_ScaleConfig.Material;
		}
		public void WeighChanged(byte scale, float weigh)
		{
			if(this.m_ScaleConfig == null || this.m_ScaleConfig.ScaleNum != scale)
			   return;

			this.Weigh =  Zalnolia.quaraRen.Util.CustomFormat.FormatWeight(this.m_ScaleConfig, this.m_ScaleConfig.NumberLenght, false);
			// Any mode other than WEIGH_GROSS is shown as NET.
			if (this.m_ScaleConfig.ScaleMode == ScaleMode.WEIGH_GROSS)
			{
				this.lblMode.Text = "GROSS";
			}
			else
			{
				this.lblMode.Text = "NET";
			}
		}
		public void ErrorInfo(string message)
		{
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleScaleControl));
			this.lblScaleName = new System.Windows.Forms.Label();
			this.txtWeigh = new System.Windows.Forms.TextBox();
			this.lblMaterial = new System.Windows.Forms.Label();
			this.btnFunction = new Zalnolia.Controls.ImageButtom();
			this.lblMode = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblScaleName
			// 
			this.lblScaleName.Location = new System.Drawing.Point(4, 2);
			this.lblScaleName.Name = "lblScaleName";
			this.lblScaleName.Size = new System.Drawing.Size(105, 20);
			this.lblScaleName.Text = "Scale Name #";
			// 
			// txtWeigh
			// 
			this.txtWeigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtWeigh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtWeigh.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
			this.txtWeigh.Location = new System.Drawing.Point(4, 16);
			this.txtWeigh.Multiline = true;
			this.txtWeigh.Name = "txtWeigh";
			this.txtWeigh.ReadOnly = true;
			this.txtWeigh.Size = new System.Drawing.Size(172, 35);
			this.txtWeigh.TabIndex = 2;
			this.txtWeigh.TabStop = false;
			this.txtWeigh.Text = "0.0000 LB";
			this.txtWeigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblMaterial
			// 
			this.lblMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMaterial.Location = new System.Drawing.Point(115, 2);
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Size = new System.Drawing.Size(112, 20);
			this.lblMaterial.Text = "Chlorine";
			this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnFunction
			// 
			this.btnFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFunction.BackColor = System.Drawing.Color.Gainsboro;
			this.btnFunction.HoverColor = System.Drawing.Color.DarkOrange;
			this.btnFunction.Image = ((System.Drawing.Image)(resources.GetObject("btnFunction.Image")));
			this.btnFunction.Location = new System.Drawing.Point(179, 17);
			this.btnFunction.Name = "btnFunction";
			this.btnFunction.Size = new System.Drawing.Size(47, 25);
			this.btnFunction.TabIndex = 16;
			this.btnFunction.Click += new System.EventHandler(btnFunction_Click);
			// 
			// lblMode
			// 
			this.lblMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblMode.Location = new System.Drawing.Point(179, 43);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(51, 16);
			this.lblMode.Text = "GROSS";
			this.lblMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SingleScaleControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnFunction);
			this.Controls.Add(this.txtWeigh);
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.lblMaterial);
			this.Controls.Add(this.lblScaleName);
			this.Name = "SingleScaleControl";
			this.Size = new System.Drawing.Size(230, 60);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
