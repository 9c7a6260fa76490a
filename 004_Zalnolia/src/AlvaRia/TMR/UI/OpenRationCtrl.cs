using System;
using System.IO;
using System.Windows.Forms;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Util;

namespace AlvaRia.TMR.UI
{
    /// <summary>
    /// Lists the rations files in the rations folder and loads the chosen one into the ration
    /// manager, then shows it in the given ration control.
    /// </summary>
    public class OpenRationCtrl : UserControl
    {
        private RationCtrl m_RationCtrl;
        private Label lblFiles;
        private ListBox lstFiles;
        private Label lblStatus;
        private Zalnolia.Controls.ImageButtom btnOpen;
        private Zalnolia.Controls.ImageButtom btnClose;

        public OpenRationCtrl(RationCtrl rationCtrl)
        {
            m_RationCtrl = rationCtrl;
            InitializeComponent();
            ResourceHelper.LoadImage(btnOpen, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(btnClose, "AlvaRia.TMR.Images.btn76x39.gif");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lstFiles.Items.Clear();
            if (!Directory.Exists(RationConfig.Folder))
                return;
            string[] files = Directory.GetFiles(RationConfig.Folder, "*.xml");
            Array.Sort(files);
            foreach (string file in files)
            {
                lstFiles.Items.Add(Path.GetFileName(file));
            }
        }

        /// <summary>
        /// The ration control is initialized again even when loading fails, as the ration
        /// manager may then hold part of the file; the form closes only after a good load.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            string name = lstFiles.SelectedItem as string;
            if (name == null)
            {
                lblStatus.Text = "Select a rations file.";
                return;
            }
            bool loaded = AppManager.RationManager.Load(Path.Combine(RationConfig.Folder, name));
            m_RationCtrl.Init();
            if (!loaded)
            {
                lblStatus.Text = "Error in loading ration!";
                return;
            }
            Form form = TopLevelControl as Form;
            form.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form form = TopLevelControl as Form;
            form.Close();
        }

        private void InitializeComponent()
        {
            this.lblFiles = new System.Windows.Forms.Label();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOpen = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.SuspendLayout();
            this.lblFiles.Location = new System.Drawing.Point(3, 3);
            this.lblFiles.Size = new System.Drawing.Size(233, 18);
            this.lblFiles.Text = "Rations files";
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.Location = new System.Drawing.Point(3, 22);
            this.lstFiles.Size = new System.Drawing.Size(233, 148);
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Location = new System.Drawing.Point(3, 174);
            this.lblStatus.Size = new System.Drawing.Size(233, 28);
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.BackColor = System.Drawing.Color.Silver;
            this.btnOpen.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnOpen.Location = new System.Drawing.Point(81, 205);
            this.btnOpen.Size = new System.Drawing.Size(76, 39);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Silver;
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Location = new System.Drawing.Point(160, 205);
            this.btnClose.Size = new System.Drawing.Size(76, 39);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnClose);
            this.Name = "OpenRationCtrl";
            this.Size = new System.Drawing.Size(240, 265);
            this.ResumeLayout(false);
        }
    }
}
