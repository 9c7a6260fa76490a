using System;
using System.IO;
using System.Windows.Forms;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Util;

namespace AlvaRia.TMR.UI
{
    /// <summary>
    /// Lists the rations the PC offers and stores the chosen one as the rations file, from which
    /// the program loads its rations.
    /// </summary>
    public class DownloadRationCtrl : UserControl
    {
        private Label lblRations;
        private ListBox lstRations;
        private Label lblStatus;
        private Zalnolia.Controls.ImageButtom btnRefresh;
        private Zalnolia.Controls.ImageButtom btnGet;
        private Zalnolia.Controls.ImageButtom btnClose;

        public DownloadRationCtrl()
        {
            InitializeComponent();
            ResourceHelper.LoadImage(btnRefresh, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(btnGet, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(btnClose, "AlvaRia.TMR.Images.btn76x39.gif");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ListRations();
        }

        private void ListRations()
        {
            lstRations.Items.Clear();
            if (!HttpHelper.UrlExisted)
            {
                lblStatus.Text = "No PC address: urlConfig.info is missing.";
                return;
            }
            string[] rations;
            string errors;
            Cursor.Current = Cursors.WaitCursor;
            bool done = HttpHelper.GetRations(out rations, out errors);
            Cursor.Current = Cursors.Default;
            if (!done)
            {
                lblStatus.Text = errors;
                return;
            }
            foreach (string name in rations)
            {
                // An empty list, or a trailing separator, gives an empty name.
                if (name != string.Empty)
                    lstRations.Items.Add(name);
            }
            lblStatus.Text = lstRations.Items.Count.ToString() + " ration(s) on the PC.";
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            string name = lstRations.SelectedItem as string;
            if (name == null)
            {
                lblStatus.Text = "Select a ration.";
                return;
            }
            string xmlContent;
            string errors;
            Cursor.Current = Cursors.WaitCursor;
            bool done = HttpHelper.GetRation(name, out xmlContent, out errors);
            Cursor.Current = Cursors.Default;
            if (!done)
            {
                lblStatus.Text = errors;
                return;
            }
            using (StreamWriter writer = new StreamWriter(RationConfig.FileName, false))
            {
                writer.Write(xmlContent);
            }
            lblStatus.Text = name + " saved to the rations file.";
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ListRations();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form form = TopLevelControl as Form;
            form.Close();
        }

        private void InitializeComponent()
        {
            this.lblRations = new System.Windows.Forms.Label();
            this.lstRations = new System.Windows.Forms.ListBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnRefresh = new Zalnolia.Controls.ImageButtom();
            this.btnGet = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.SuspendLayout();
            this.lblRations.Location = new System.Drawing.Point(3, 3);
            this.lblRations.Size = new System.Drawing.Size(233, 18);
            this.lblRations.Text = "Rations on the PC";
            this.lstRations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstRations.Location = new System.Drawing.Point(3, 22);
            this.lstRations.Size = new System.Drawing.Size(233, 148);
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Location = new System.Drawing.Point(3, 174);
            this.lblStatus.Size = new System.Drawing.Size(233, 28);
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.BackColor = System.Drawing.Color.Silver;
            this.btnRefresh.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnRefresh.Location = new System.Drawing.Point(2, 205);
            this.btnRefresh.Size = new System.Drawing.Size(76, 39);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGet.BackColor = System.Drawing.Color.Silver;
            this.btnGet.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnGet.Location = new System.Drawing.Point(81, 205);
            this.btnGet.Size = new System.Drawing.Size(76, 39);
            this.btnGet.Text = "Get";
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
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
            this.Controls.Add(this.lblRations);
            this.Controls.Add(this.lstRations);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnClose);
            this.Name = "DownloadRationCtrl";
            this.Size = new System.Drawing.Size(240, 265);
            this.ResumeLayout(false);
        }
    }
}
