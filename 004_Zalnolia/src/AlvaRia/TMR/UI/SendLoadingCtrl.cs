using System;
using System.IO;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Util;

namespace AlvaRia.TMR.UI
{
    /// <summary>
    /// Lists the load records the loadings left in the data folder and posts the chosen one to
    /// the PC under its file name. SendUnloadingCtrl does the same for the unload records.
    /// </summary>
    public class SendLoadingCtrl : UserControl
    {
        private Label lblFiles;
        private ListBox lstFiles;
        private Label lblStatus;
        private Zalnolia.Controls.ImageButtom btnSend;
        private Zalnolia.Controls.ImageButtom btnClose;

        public SendLoadingCtrl()
        {
            InitializeComponent();
            ResourceHelper.LoadImage(btnSend, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(btnClose, "AlvaRia.TMR.Images.btn76x39.gif");
        }

        /// <summary>
        /// Where the records lie (see LoadInfo.GetLoadName) and which files they are.
        /// </summary>
        protected virtual string Folder
        {
            get { return AppManager.DataFolder; }
        }

        protected virtual string Pattern
        {
            get { return "Load*.xml"; }
        }

        protected virtual bool Upload(string name, string xmlContent, out string errors)
        {
            return HttpHelper.UploadLoading(name, xmlContent, out errors);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lstFiles.Items.Clear();
            string[] files = new string[0];
            if (Directory.Exists(Folder))
                files = Directory.GetFiles(Folder, Pattern);
            Array.Sort(files);
            foreach (string file in files)
            {
                lstFiles.Items.Add(Path.GetFileName(file));
            }
            lblStatus.Text = files.Length.ToString() + " file(s).";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string name = lstFiles.SelectedItem as string;
            if (name == null)
            {
                lblStatus.Text = "Select a file.";
                return;
            }
            if (!HttpHelper.UrlExisted)
            {
                lblStatus.Text = "No PC address: urlConfig.info is missing.";
                return;
            }
            string xmlContent;
            using (StreamReader reader = new StreamReader(Path.Combine(Folder, name)))
            {
                xmlContent = reader.ReadToEnd();
            }
            string errors;
            Cursor.Current = Cursors.WaitCursor;
            bool done = Upload(name, xmlContent, out errors);
            Cursor.Current = Cursors.Default;
            if (done)
                lblStatus.Text = name + " sent to the PC.";
            else
                lblStatus.Text = errors;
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
            this.btnSend = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.SuspendLayout();
            this.lblFiles.Location = new System.Drawing.Point(3, 3);
            this.lblFiles.Size = new System.Drawing.Size(233, 18);
            this.lblFiles.Text = "Files";
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.Location = new System.Drawing.Point(3, 22);
            this.lstFiles.Size = new System.Drawing.Size(233, 148);
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Location = new System.Drawing.Point(3, 174);
            this.lblStatus.Size = new System.Drawing.Size(233, 28);
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.BackColor = System.Drawing.Color.Silver;
            this.btnSend.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSend.Location = new System.Drawing.Point(81, 205);
            this.btnSend.Size = new System.Drawing.Size(76, 39);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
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
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.Name = "SendLoadingCtrl";
            this.Size = new System.Drawing.Size(240, 265);
            this.ResumeLayout(false);
        }
    }
}
