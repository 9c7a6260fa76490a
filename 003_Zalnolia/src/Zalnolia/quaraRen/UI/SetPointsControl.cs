/*
 * Edits the setpoints of two device outputs, one per tab, each held by a SetpointsOutputControl
 * with its own Output object. Initialize numbers the outputs 1 and 2, then reads both from the
 * ISAC device and displays them. Save validates both tabs, copies the control values and writes
 * them to the device. The file menu can instead store both outputs as XML at SETPOINTS_PATH, or
 * load that file and write it straight to the device. Device reads and writes run between Suspend
 * and Resume(250) of the shared WeighAccessTimer, and errors are reported through
 * RaiseStatusChangedEvent.
 */
using System;
using System.Windows.Forms;

namespace Zalnolia.quaraRen.UI
{
    public class SetPointsControl : BaseUserControl
    {
        /// <summary>
        /// One fixed file is shared by Store and Get, built once from the config directory when the
        /// class loads.
        /// </summary>
        public static readonly string SETPOINTS_PATH = Zalnolia.quaraRen.Data.QuaraRenConfig.DIRECTORY + @"\SetpointsConfig.icf";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage Output1PageTab;
        private System.Windows.Forms.TabPage Output2PageTab;
        private Zalnolia.Controls.ImageButtom saveButtom;
        private Zalnolia.Controls.ImageButtom cancelButtom;
        private Zalnolia.Controls.ImageButtom btnFile;
        private System.Windows.Forms.ContextMenu myContextMenu;
        private System.Windows.Forms.MenuItem itmStore;
        private System.Windows.Forms.MenuItem itmGet;
        private SetpointsOutputControl output1;
        private SetpointsOutputControl output2;
        public SetPointsControl()
        {
            InitializeComponent();
        }

        #region IParentInit Members

        /// <summary>
        /// OutputNum is set before Init reads the device; xmlToOutputNode copies it onto each new
        /// Output, so a loaded file keeps each output's number.
        /// </summary>
        public override void Initialize()
        {
            output1.Output.OutputNum = 1;
            output2.Output.OutputNum = 2;
            Init();
        }

        public override void UnInitialize()
        {
        }
        #endregion

        /// <summary>
        /// Used after a file load to show the newly assigned Output objects; Init calls
        /// DisplayControl directly instead.
        /// </summary>
        private void DisplaySetpoint()
        {
            output1.DisplayControl();
            output2.DisplayControl();
        }

        /// <summary>
        /// Runs before each device write from Save and before each file store, so what is saved
        /// comes from the controls rather than from the last read or load.
        /// </summary>
        private void UpdateSetpoint()
        {
            output1.UpdateControl();
            output2.UpdateControl();
        }

        /// <summary>
        /// The timer is suspended before the reads and resumed in finally, so a failed read does
        /// not leave it stopped; if output1 throws, output2 is neither read nor displayed.
        /// </summary>
        private void Init()
        {
            try
            {
                AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Suspend();
                output1.ReadISAC();
                output2.ReadISAC();
                output1.DisplayControl();
                output2.DisplayControl();
            }
            catch (Exception ex)
            {
                this.RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private void saveButtom_Click(object sender, System.EventArgs e)
        {
            // Validation runs before the timer is suspended, so an invalid tab returns without
            // touching the device.
            if (!this.IsValidData())
            {
                return;
            }
            try
            {
                AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Suspend();
                // Control values are copied into the Output objects before SaveToISAC writes them;
                // the success box appears only if both writes return without throwing.
                UpdateSetpoint();
                SaveToISAC();
                MessageBox.Show("Save to ISAC successfully.", "quaraRen");
            }
            catch (Exception ex)
            {
                this.RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private void SaveToISAC()
        {
            // Output 1 is written first; if it throws, output 2 is not written and the exception
            // reaches the caller's catch.
            output1.WriteISAC();
            output2.WriteISAC();
        }

        /// <summary>
        /// Convert seting variable to combox index.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private int GetIndex(ushort val)
        {
            switch (val)
            {
                case 61:
                    return 0;
                case 62:
                    return 1;
                case 63:
                    return 2;
                case 64:
                    return 3;
                case 65:
                    return 4;
                case 66:
                    return 5;
                case 67:
                    return 6;
                case 68:
                    return 7;
                case 497:
                    return 8;
                case 498:
                    return 9;
                case 499:
                    return 10;
                case 500:
                    return 11;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Convert combox index to setting variable.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private ushort GetVal(int index)
        {
            switch (index)
            {
                case 0:
                    return 61;
                case 1:
                    return 62;
                case 2:
                    return 63;
                case 3:
                    return 64;
                case 4:
                    return 65;
                case 5:
                    return 66;
                case 6:
                    return 67;
                case 7:
                    return 68;
                case 8:
                    return 497;
                case 9:
                    return 498;
                case 10:
                    return 499;
                case 11:
                    return 500;
                default:
                    return 61;
            }
        }

        /// <summary>
        /// Stops at the first invalid output and switches to its tab, so output2 is not checked
        /// when output1 fails.
        /// </summary>
        private bool IsValidData()
        {
            if (!(this.output1.IsValidData()))
            {
                tabControl.SelectedIndex = 0;
                return false;
            }

            if (!(this.output2.IsValidData()))
            {
                tabControl.SelectedIndex = 1;
                return false;
            }

            return true;
        }

        private void cancelButtom_Click_1(object sender, System.EventArgs e)
        {
            Form f = this.TopLevelControl as Form;
            f.Close();
        }

        /// <summary>
        /// Touches only the file, so it neither suspends the timer nor talks to the device.
        /// </summary>
        private void itmStore_Click(object sender, System.EventArgs e)
        {
            if (!this.IsValidData())
            {
                return;
            }
            UpdateSetpoint();
            SaveToXMLFile();
            MessageBox.Show("Saved to file successfully.", "quaraRen");
        }

        /// <summary>
        /// Builds a fresh Output with myOutput's OutputNum, then sets fields from attributes by
        /// name. Missing attributes keep the new object's defaults and unknown names are ignored. A
        /// value that fails to parse throws, which ReadFromXMLFile turns into false.
        /// </summary>
        private Zalnolia.quaraRen.Data.Setpoints.Output xmlToOutputNode(Zalnolia.quaraRen.Data.Setpoints.Output myOutput, System.Xml.XmlNode node)
        {
            Zalnolia.quaraRen.Data.Setpoints.Output myOutput1;
            myOutput1 = new Zalnolia.quaraRen.Data.Setpoints.Output(myOutput.OutputNum);
            foreach (System.Xml.XmlAttribute aAttribute in node.Attributes)
            {
                if (aAttribute.Name == "HostForce")
                    myOutput1.DigitalHostForce = byte.Parse(aAttribute.Value);
                if (aAttribute.Name == "Hysterisis")
                    myOutput1.DigitalHysterisis = float.Parse(aAttribute.Value);
                if (aAttribute.Name == "DigitalMode")
                    myOutput1.DigitalMode = byte.Parse(aAttribute.Value);
                if (aAttribute.Name == "Operator")
                    myOutput1.DigitalOperator = byte.Parse(aAttribute.Value);
                if (aAttribute.Name == "Setpoints")
                    myOutput1.DigitalSetpoints = float.Parse(aAttribute.Value);
                if (aAttribute.Name == "Variable")
                    myOutput1.DigitalVariable = ushort.Parse(aAttribute.Value);
                if (aAttribute.Name == "HysIsNull")
                    myOutput1.IsHysterisisNull = bool.Parse(aAttribute.Value);
                if (aAttribute.Name == "SetpointIsNull")
                    myOutput1.IsSetpointNull = bool.Parse(aAttribute.Value);
            }
            return myOutput1;
        }

        private void itmGet_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The default button is No, so pressing Enter cancels the load.
                if (MessageBox.Show("Would you like to override scale config in ISAC device?", "quaraRen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Suspend();
                // The file values replace both Output objects, are shown on the tabs, then written
                // to the device without UpdateSetpoint, so the file content is what gets written.
                if (!this.ReadFromXMLFile())
                {
                    MessageBox.Show("Read data from " + SETPOINTS_PATH + " file unsuccessfully.", "quaraRen");
                    return;
                }
                DisplaySetpoint();
                SaveToISAC();
                MessageBox.Show("Save to ISAC successfully.", "eWiegh");
            }

			catch ( Exception ex )
			{
				this.RaiseStatusChangedEvent ( this , ex.Message ) ;
			}
            finally
            {
                AlvaRia.TMR.Manager.AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private bool ReadFromXMLFile()
        {
            try
            {
                // A missing file, malformed XML or missing node all end in false rather than an
                // exception. XmlResolver is null, so no external resources are fetched during
                // Load.
                if (!System.IO.File.Exists(SETPOINTS_PATH))
                    return false;
                System.Xml.XmlDocument myDocument;
                myDocument = new System.Xml.XmlDocument();
                myDocument.XmlResolver = null;
                myDocument.Load(SETPOINTS_PATH);
                // Depends on the layout SaveToXMLFile writes: the first child of the document's
                // first node is taken as Output1 and its next sibling as Output2, by position, not
                // by element name.
                System.Xml.XmlNode rootNode = myDocument.FirstChild;
                System.Xml.XmlNode node = rootNode.FirstChild;
                output1.Output = xmlToOutputNode(output1.Output, node);
                node = node.NextSibling;
                output2.Output = xmlToOutputNode(output2.Output, node);
                return true;
            }
            catch { return false; }
        }

        private void SaveToXMLFile()
        {
            // The directory is created when missing so the file can be written; an existing file
            // at the path is overwritten by Save.
            if (!System.IO.Directory.Exists(Zalnolia.quaraRen.Data.QuaraRenConfig.DIRECTORY))
            {
                System.IO.Directory.CreateDirectory(Zalnolia.quaraRen.Data.QuaraRenConfig.DIRECTORY);
            }

            System.Xml.XmlDocument myDocument;
            myDocument = new System.Xml.XmlDocument();
            System.Xml.XmlNode rootNode;
            // Attribute names written here must match the ones xmlToOutputNode checks, such as
            // HostForce, Hysterisis and SetpointIsNull, or a stored value will not load back.
            rootNode = Zalnolia.quaraRen.Util.XmlHelper.CreateNode(myDocument, "Setpoints");
            System.Xml.XmlNode node;
            //Output 1.
            node = Zalnolia.quaraRen.Util.XmlHelper.CreateNode(rootNode, "Output1");
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "HostForce", output1.Output.DigitalHostForce);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Hysterisis", output1.Output.DigitalHysterisis);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "DigitalMode", output1.Output.DigitalMode);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Operator", output1.Output.DigitalOperator);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Setpoints", output1.Output.DigitalSetpoints);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Variable", output1.Output.DigitalVariable);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "HysIsNull", output1.Output.IsHysterisisNull);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "SetpointIsNull", output1.Output.IsSetpointNull);
            //Output 2.
            node = Zalnolia.quaraRen.Util.XmlHelper.CreateNode(rootNode, "Output2");
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "HostForce", output2.Output.DigitalHostForce);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Hysterisis", output2.Output.DigitalHysterisis);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "DigitalMode", output2.Output.DigitalMode);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Operator", output2.Output.DigitalOperator);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Setpoints", output2.Output.DigitalSetpoints);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "Variable", output2.Output.DigitalVariable);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "HysIsNull", output2.Output.IsHysterisisNull);
            Zalnolia.quaraRen.Util.XmlHelper.CreateAttribute(node, "SetpointIsNull", output2.Output.IsSetpointNull);
            myDocument.Save(SETPOINTS_PATH);
        }

        private void btnFile_Click(object sender, System.EventArgs e)
        {
            Form f = this.TopLevelControl as Form;
            // Shows the Store and Get menu over the form at btnFile's Location.
            this.myContextMenu.Show(f, btnFile.Location);
        }

        #region Component Designer generated code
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPointsControl));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.output1 = new SetpointsOutputControl();
            this.Output1PageTab = new System.Windows.Forms.TabPage();
            this.output2 = new SetpointsOutputControl();
            this.Output2PageTab = new System.Windows.Forms.TabPage();
            this.myContextMenu = new System.Windows.Forms.ContextMenu();
            this.itmStore = new System.Windows.Forms.MenuItem();
            this.itmGet = new System.Windows.Forms.MenuItem();
            this.btnFile = new Zalnolia.Controls.ImageButtom();
            this.cancelButtom = new Zalnolia.Controls.ImageButtom();
            this.saveButtom = new Zalnolia.Controls.ImageButtom();
            this.tabControl.SuspendLayout();
            this.Output1PageTab.SuspendLayout();
            this.Output2PageTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.Output1PageTab);
            this.tabControl.Controls.Add(this.Output2PageTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(241, 237);
            this.tabControl.TabIndex = 0;
            // 
            // output1
            // 
            this.output1.BackColor = System.Drawing.Color.Gainsboro;
            this.output1.Location = new System.Drawing.Point(0, 0);
            this.output1.Name = "output1";
            this.output1.Size = new System.Drawing.Size(234, 214);
            this.output1.TabIndex = 0;
            // 
            // Output1PageTab
            // 
            this.Output1PageTab.BackColor = System.Drawing.Color.Gainsboro;
            this.Output1PageTab.Controls.Add(this.output1);
            this.Output1PageTab.Location = new System.Drawing.Point(0, 0);
            this.Output1PageTab.Name = "Output1PageTab";
            this.Output1PageTab.Size = new System.Drawing.Size(241, 214);
            this.Output1PageTab.Text = "Output 1";
            // 
            // output2
            // 
            this.output2.BackColor = System.Drawing.Color.Gainsboro;
            this.output2.Location = new System.Drawing.Point(0, 0);
            this.output2.Name = "output2";
            this.output2.Size = new System.Drawing.Size(234, 214);
            this.output2.TabIndex = 0;
            // 
            // Output2PageTab
            // 
            this.Output2PageTab.BackColor = System.Drawing.Color.Gainsboro;
            this.Output2PageTab.Controls.Add(this.output2);
            this.Output2PageTab.Location = new System.Drawing.Point(0, 0);
            this.Output2PageTab.Name = "Output2PageTab";
            this.Output2PageTab.Size = new System.Drawing.Size(233, 211);
            this.Output2PageTab.Text = "Output 2";
            // 
            // myContextMenu
            // 
            this.myContextMenu.MenuItems.Add(this.itmStore);
            this.myContextMenu.MenuItems.Add(this.itmGet);
            // 
            // itmStore
            // 
            this.itmStore.Text = "Store Configuration";
            this.itmStore.Click += new System.EventHandler(this.itmStore_Click);
            // 
            // itmGet
            // 
            this.itmGet.Text = "Get Configuration";
            this.itmGet.Click += new System.EventHandler(this.itmGet_Click);
            // 
            // btnFile
            // 
            this.btnFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFile.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnFile.Image = ((System.Drawing.Image)(resources.GetObject("btnFile.Image")));
            this.btnFile.Location = new System.Drawing.Point(3, 271);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(62, 25);
            this.btnFile.TabIndex = 3;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // cancelButtom
            // 
            this.cancelButtom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButtom.BackColor = System.Drawing.Color.Gainsboro;
            this.cancelButtom.HoverColor = System.Drawing.Color.DarkOrange;
            this.cancelButtom.Image = ((System.Drawing.Image)(resources.GetObject("cancelButtom.Image")));
            this.cancelButtom.Location = new System.Drawing.Point(177, 271);
            this.cancelButtom.Name = "cancelButtom";
            this.cancelButtom.Size = new System.Drawing.Size(64, 25);
            this.cancelButtom.TabIndex = 2;
            this.cancelButtom.Click += new System.EventHandler(this.cancelButtom_Click_1);
            // 
            // saveButtom
            // 
            this.saveButtom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButtom.BackColor = System.Drawing.Color.Gainsboro;
            this.saveButtom.HoverColor = System.Drawing.Color.DarkOrange;
            this.saveButtom.Image = ((System.Drawing.Image)(resources.GetObject("saveButtom.Image")));
            this.saveButtom.Location = new System.Drawing.Point(106, 271);
            this.saveButtom.Name = "saveButtom";
            this.saveButtom.Size = new System.Drawing.Size(65, 25);
            this.saveButtom.TabIndex = 1;
            this.saveButtom.Click += new System.EventHandler(this.saveButtom_Click);
            // 
            // SetPointsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.cancelButtom);
            this.Controls.Add(this.saveButtom);
            this.Controls.Add(this.tabControl);
            this.Name = "SetPointsControl";
            this.Size = new System.Drawing.Size(241, 299);
            this.tabControl.ResumeLayout(false);
            this.Output1PageTab.ResumeLayout(false);
            this.Output2PageTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
