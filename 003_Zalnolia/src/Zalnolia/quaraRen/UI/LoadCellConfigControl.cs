/*
 * Reads the settings of four load cells from the ISAC device through AppManager.WeighManager and
 * shows them for editing: capacity, mV and PGA gain in a grid, a noise level per cell, and a
 * bitmask of scale assignments in four option boxes. LoadCellFromDevice fills m_lstLoadCells and
 * DisplayCells pushes that list to the controls. UpdateCell copies the controls back into the same
 * list objects, and then WriteToISAC sends each one and ReloadScaleConfig reinitialises the
 * scales. Each device access suspends the weigh access timer and resumes it with 250 in a finally
 * block. A change of PGA gain sets Changed, which leads to a prompt to reset the ISAC.
 */
namespace Zalnolia.quaraRen.UI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Zalnolia.Controls;
    using Zalnolia.quaraRen.Data;
    using AlvaRia.TMR.Manager;
    using System.ComponentModel;
    using System.Drawing;

    public class LoadCellConfigControl : BaseUserControl
    {
        private IContainer components;
        /// <summary>
        /// Shared list that every method here reads or changes. LoadCellFromDevice fills it in cell
        /// order 1 to 4, and DisplayNoiseCell and GetCellNoise pair position i with noise box i+1.
        /// </summary>
        private List<LoadCellConfig> m_lstLoadCells = new List<LoadCellConfig>();
        /// <summary>
        /// Backing field for Changed. UpdateCell sets it when a PGA gain differs, and ResetISAC
        /// clears it.
        /// </summary>
        private bool m_bChanged;
        private ColumnHeader colCell;
        private ColumnHeader colCapacity;
        private ColumnHeader colMv;
        private ColumnHeader colPGAGain;
        private ListView listView1;
        private BorderPanelControl borderPanelControl1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblISACName;
        private BorderPanelControl borderPanelControl2;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label7;
        private ImageButtom btnSave;
        private LoadCellGridControl myLoadCellGridControl;
        private TabControl tabCellSetting;
        private TabPage pgeInfo;
        private TabPage pgeSetting;
        private NumericTextBoxControl txtCellNoise4;
        private NumericTextBoxControl txtCellNoise3;
        private NumericTextBoxControl txtCellNoise1;
        private NumericTextBoxControl txtCellNoise2;
        private Label label4;
        private OptionBox optCell1;
        private OptionBox optCell4;
        private OptionBox optCell3;
        private OptionBox optCell2;
        private Label label6;
        private Label label5;
        private Label label8;
        /// <summary>
        /// OnKeypadClosed moves focus here after a numeric keypad closes.
        /// </summary>
        private TextBox txtHide;
        private ImageButtom btnClose;
        private ContextMenu myContextMenu;
        private MenuItem menuItemStore;
        private MenuItem menuItemGet;
        private ImageButtom btnFile;

        public LoadCellConfigControl()
        {
            this.InitializeComponent();
            this.Changed = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.InitCell();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form parent = base.TopLevelControl as Form;
            parent.Close();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            Form parent = base.TopLevelControl as Form;
            // Opens the Store/Get Configuration menu at the File button's Location, shown on the
            // hosting form.
            this.myContextMenu.Show(parent, new Point(this.btnFile.Location.X, this.btnFile.Location.Y));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The timer stays suspended while the cells are written. The finally block resumes
                // it even when validation fails and the method returns early.
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                if (!this.IsValidData())
                {
                    return;
                }
                // UpdateCell must run first so that the list holds the edits and Changed is set
                // before writing; the scales are reloaded only after the new values reach the
                // device.
                this.UpdateCell();
                this.WriteToISAC();
                this.ReloadScaleConfig();
                // WriteToISAC reports each cell's failure through a status event without throwing,
                // so this message still appears after a partial write.
                MessageBox.Show("Save load cell to ISAC successfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                if (this.Changed)
                {
                    this.ResetISAC();
                }
            }
            catch (Exception exception)
            {
                base.RaiseStatusChangedEvent(this, exception.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private void ResetISAC()
        {
            // Only the RESET result resets the device, but Changed is cleared either way, so the
            // prompt does not return until a gain changes again.
            ResetISACFrm frm = new ResetISACFrm("For the load cell gain change to be effected this ISAC must be reset.");
            if (frm.ShowMyDialog() == ResetISACFrm.ModalResult.RESET)
            {
                AppManager.WeighManager.ISACProcess.ResetISAC();
            }
            this.Changed = false;
        }

        private void DisplayCellAssignment(LoadCellConfig loadCell)
        {
            // CellAssignment bits 1, 2, 4 and 8 map to optCell1 through optCell4, and the cell's
            // position within each box is CellId - 1. For example, CellId 3 with assignment 5
            // (1+4) checks position 2 in optCell1 and optCell3.
            int num = loadCell.CellId - 1;
            // Every box is cleared first so that bits no longer set do not stay checked.
            this.optCell1.SetCheckedCell(num, false);
            this.optCell2.SetCheckedCell(num, false);
            this.optCell3.SetCheckedCell(num, false);
            this.optCell4.SetCheckedCell(num, false);
            if ((loadCell.CellAssignment & 1) == 1)
            {
                this.optCell1.SetCheckedCell(num, true);
            }
            if ((loadCell.CellAssignment & 2) == 2)
            {
                this.optCell2.SetCheckedCell(num, true);
            }
            if ((loadCell.CellAssignment & 4) == 4)
            {
                this.optCell3.SetCheckedCell(num, true);
            }
            if ((loadCell.CellAssignment & 8) == 8)
            {
                this.optCell4.SetCheckedCell(num, true);
            }
        }

        public void DisplayCells()
        {
            // Rows are cleared before being re-added so that a reload does not duplicate them;
            // Rebindings runs once, after all the rows are in.
            this.myLoadCellGridControl.Rows.Clear();
            foreach (LoadCellConfig config in this.m_lstLoadCells)
            {
                this.myLoadCellGridControl.Add(config.CellId, config.Capacity, config.mV, config.PGAGain);
                this.DisplayCellAssignment(config);
            }
            this.myLoadCellGridControl.Rebindings();
            this.DisplayNoiseCell();
        }

        private void DisplayNoiseCell()
        {
            // The guards allow fewer than four cells, for example after a failed read; boxes past
            // the count keep their previous text.
            if (this.m_lstLoadCells.Count > 0)
            {
                this.txtCellNoise1.Text = this.m_lstLoadCells[0].CellNoise.ToString();
            }
            if (this.m_lstLoadCells.Count > 1)
            {
                this.txtCellNoise2.Text = this.m_lstLoadCells[1].CellNoise.ToString();
            }
            if (this.m_lstLoadCells.Count > 2)
            {
                this.txtCellNoise3.Text = this.m_lstLoadCells[2].CellNoise.ToString();
            }
            if (this.m_lstLoadCells.Count > 3)
            {
                this.txtCellNoise4.Text = this.m_lstLoadCells[3].CellNoise.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Index 0 to 2 selects boxes 1 to 3 and any other index selects box 4. float.Parse throws
        /// on text that is not a number, and the callers' catch blocks turn that into a status
        /// event.
        /// </summary>
        private float GetCellNoise(int index)
        {
            if (index == 0)
            {
                return float.Parse(this.txtCellNoise1.Text);
            }
            if (index == 1)
            {
                return float.Parse(this.txtCellNoise2.Text);
            }
            if (index == 2)
            {
                return float.Parse(this.txtCellNoise3.Text);
            }
            return float.Parse(this.txtCellNoise4.Text);
        }

        public override void Initialize()
        {
            this.InitCell();
        }

        private void InitCell()
        {
            // Used by Initialize and btnCancel_Click to discard on-screen edits by rereading the
            // device.
            try
            {
                this.LoadCellFromDevice();
                this.DisplayCells();
            }
            catch (Exception ex)
            {
                base.RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        /// <summary>
        /// Builds the Settings tab (grid and noise boxes) and the Assign tab (four option boxes of
        /// four cells each). It also wires both keypad events of each noise box to OnKeypadClosed
        /// and connects the buttons and menu items to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(LoadCellConfigControl));
            this.listView1 = new ListView();
            this.colCell = new ColumnHeader();
            this.colCapacity = new ColumnHeader();
            this.colMv = new ColumnHeader();
            this.colPGAGain = new ColumnHeader();
            this.tabCellSetting = new TabControl();
            this.pgeInfo = new TabPage();
            this.myLoadCellGridControl = new LoadCellGridControl();
            this.borderPanelControl2 = new BorderPanelControl();
            this.txtCellNoise4 = new NumericTextBoxControl();
            this.txtCellNoise3 = new NumericTextBoxControl();
            this.txtCellNoise1 = new NumericTextBoxControl();
            this.txtCellNoise2 = new NumericTextBoxControl();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label7 = new Label();
            this.pgeSetting = new TabPage();
            this.borderPanelControl1 = new BorderPanelControl();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label8 = new Label();
            this.optCell4 = new OptionBox();
            this.optCell3 = new OptionBox();
            this.optCell2 = new OptionBox();
            this.optCell1 = new OptionBox();
            this.lblISACName = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.txtHide = new TextBox();
            this.myContextMenu = new ContextMenu();
            this.menuItemStore = new MenuItem();
            this.menuItemGet = new MenuItem();
            this.btnFile = new ImageButtom();
            this.btnClose = new ImageButtom();
            this.btnSave = new ImageButtom();
            this.tabCellSetting.SuspendLayout();
            this.pgeInfo.SuspendLayout();
            this.borderPanelControl2.SuspendLayout();
            this.pgeSetting.SuspendLayout();
            this.borderPanelControl1.SuspendLayout();
            base.SuspendLayout();
            this.listView1.Columns.Add(this.colCell);
            this.listView1.Columns.Add(this.colCapacity);
            this.listView1.Columns.Add(this.colMv);
            this.listView1.Columns.Add(this.colPGAGain);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.Items.Add(new ListViewItem("1"));
            this.listView1.Items.Add(new ListViewItem("2"));
            this.listView1.Items.Add(new ListViewItem("3"));
            this.listView1.Items.Add(new ListViewItem("4"));
            this.listView1.Location = new Point(3, 1);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(0xea, 0x53);
            this.listView1.TabIndex = 0;
            this.listView1.View = View.Details;
            this.colCell.Text = "Cell";
            this.colCell.Width = 30;
            this.colCapacity.Text = "Capacity";
            this.colCapacity.TextAlign = HorizontalAlignment.Center;
            this.colCapacity.Width = 80;
            this.colMv.Text = "Mv/V";
            this.colMv.TextAlign = HorizontalAlignment.Center;
            this.colMv.Width = 0x31;
            this.colPGAGain.Text = "PGA Gain";
            this.colPGAGain.TextAlign = HorizontalAlignment.Center;
            this.colPGAGain.Width = 70;
            this.tabCellSetting.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabCellSetting.Controls.Add(this.pgeInfo);
            this.tabCellSetting.Controls.Add(this.pgeSetting);
            this.tabCellSetting.Dock = DockStyle.None;
            this.tabCellSetting.Location = new Point(0, 0);
            this.tabCellSetting.Name = "tabCellSetting";
            this.tabCellSetting.SelectedIndex = 0;
            this.tabCellSetting.Size = new Size(240, 0xd6);
            this.tabCellSetting.TabIndex = 30;
            this.pgeInfo.BackColor = Color.Gainsboro;
            this.pgeInfo.Controls.Add(this.myLoadCellGridControl);
            this.pgeInfo.Controls.Add(this.borderPanelControl2);
            this.pgeInfo.Location = new Point(0, 0);
            this.pgeInfo.Name = "pgeInfo";
            this.pgeInfo.Size = new Size(240, 0xbf);
            this.pgeInfo.Text = "Settings";
            this.myLoadCellGridControl.BackColor = Color.Gainsboro;
            this.myLoadCellGridControl.Location = new Point(3, 4);
            this.myLoadCellGridControl.Name = "myLoadCellGridControl";
            this.myLoadCellGridControl.Size = new Size(0xea, 0x62);
            this.myLoadCellGridControl.TabIndex = 11;
            this.borderPanelControl2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.borderPanelControl2.BackColor = Color.Gainsboro;
            this.borderPanelControl2.Controls.Add(this.txtCellNoise4);
            this.borderPanelControl2.Controls.Add(this.txtCellNoise3);
            this.borderPanelControl2.Controls.Add(this.txtCellNoise1);
            this.borderPanelControl2.Controls.Add(this.txtCellNoise2);
            this.borderPanelControl2.Controls.Add(this.label11);
            this.borderPanelControl2.Controls.Add(this.label10);
            this.borderPanelControl2.Controls.Add(this.label9);
            this.borderPanelControl2.Controls.Add(this.label7);
            this.borderPanelControl2.FrameFont = new Font("Tahoma", 9f, FontStyle.Regular);
            this.borderPanelControl2.FrameText = "Cell Noise Level Flag";
            this.borderPanelControl2.Location = new Point(3, 0x6b);
            this.borderPanelControl2.Name = "borderPanelControl2";
            this.borderPanelControl2.Size = new Size(250, 0x4e);
            this.txtCellNoise4.BorderStyle = BorderStyle.Fixed3D;
            this.txtCellNoise4.Location = new Point(0x9b, 0x30);
            this.txtCellNoise4.Name = "txtCellNoise4";
            this.txtCellNoise4.Size = new Size(0x3e, 0x15);
            this.txtCellNoise4.TabIndex = 0x1d;
            this.txtCellNoise4.OnNumericEntered += new EventHandler(this.OnKeypadClosed);
            this.txtCellNoise4.OnNumericCanceled += new EventHandler(this.OnKeypadClosed);
            this.txtCellNoise3.BorderStyle = BorderStyle.Fixed3D;
            this.txtCellNoise3.Location = new Point(0x9b, 0x15);
            this.txtCellNoise3.Name = "txtCellNoise3";
            this.txtCellNoise3.Size = new Size(0x3e, 0x15);
            this.txtCellNoise3.TabIndex = 0x1d;
            this.txtCellNoise3.OnNumericEntered += new EventHandler(this.OnKeypadClosed);
            this.txtCellNoise3.OnNumericCanceled += new EventHandler(this.OnKeypadClosed);
            this.txtCellNoise1.BorderStyle = BorderStyle.Fixed3D;
            this.txtCellNoise1.Location = new Point(0x2e, 0x15);
            this.txtCellNoise1.Name = "txtCellNoise1";
            this.txtCellNoise1.Size = new Size(0x3e, 0x15);
            this.txtCellNoise1.TabIndex = 0x1d;
            this.txtCellNoise1.OnNumericEntered += new EventHandler(this.OnKeypadClosed);
            this.txtCellNoise1.OnNumericCanceled += new EventHandler(this.OnKeypadClosed);
            this.txtCellNoise2.BorderStyle = BorderStyle.Fixed3D;
            this.txtCellNoise2.Location = new Point(0x2e, 0x30);
            this.txtCellNoise2.Name = "txtCellNoise2";
            this.txtCellNoise2.Size = new Size(0x3e, 0x15);
            this.txtCellNoise2.TabIndex = 0x1d;
            this.txtCellNoise2.OnNumericEntered += new EventHandler(this.OnKeypadClosed);
            this.txtCellNoise2.OnNumericCanceled += new EventHandler(this.OnKeypadClosed);
            this.label11.Location = new Point(0x76, 50);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x25, 0x11);
            this.label11.Text = "Cell 4";
            this.label10.Location = new Point(11, 0x34);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x25, 0x11);
            this.label10.Text = "Cell 2";
            this.label9.Location = new Point(0x76, 0x17);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x25, 0x11);
            this.label9.Text = "Cell 3";
            this.label7.Location = new Point(11, 0x17);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x25, 0x11);
            this.label7.Text = "Cell 1";
            this.pgeSetting.BackColor = Color.Gainsboro;
            this.pgeSetting.Controls.Add(this.borderPanelControl1);
            this.pgeSetting.Location = new Point(0, 0);
            this.pgeSetting.Name = "pgeSetting";
            this.pgeSetting.Size = new Size(0xe8, 0xbc);
            this.pgeSetting.Text = "Assign";
            this.borderPanelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.borderPanelControl1.BackColor = Color.Gainsboro;
            this.borderPanelControl1.Controls.Add(this.label6);
            this.borderPanelControl1.Controls.Add(this.label5);
            this.borderPanelControl1.Controls.Add(this.label4);
            this.borderPanelControl1.Controls.Add(this.label8);
            this.borderPanelControl1.Controls.Add(this.optCell4);
            this.borderPanelControl1.Controls.Add(this.optCell3);
            this.borderPanelControl1.Controls.Add(this.optCell2);
            this.borderPanelControl1.Controls.Add(this.optCell1);
            this.borderPanelControl1.Controls.Add(this.lblISACName);
            this.borderPanelControl1.Controls.Add(this.label3);
            this.borderPanelControl1.Controls.Add(this.label2);
            this.borderPanelControl1.Controls.Add(this.label1);
            this.borderPanelControl1.FrameFont = new Font("Tahoma", 9f, FontStyle.Regular);
            this.borderPanelControl1.FrameText = "Assignment";
            this.borderPanelControl1.Location = new Point(2, 7);
            this.borderPanelControl1.Name = "borderPanelControl1";
            this.borderPanelControl1.Size = new Size(0xe4, 0x8e);
            this.label6.Location = new Point(7, 0x6f);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x25, 15);
            this.label6.Text = "Cell 4";
            this.label5.Location = new Point(7, 0x58);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x25, 15);
            this.label5.Text = "Cell 3";
            this.label4.Location = new Point(7, 0x41);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x25, 15);
            this.label4.Text = "Cell 2";
            this.label8.Location = new Point(7, 0x2b);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x25, 15);
            this.label8.Text = "Cell 1";
            this.optCell4.BackColor = Color.Gainsboro;
            this.optCell4.CellCount = 4;
            this.optCell4.Location = new Point(0x2d, 110);
            this.optCell4.Name = "optCell4";
            this.optCell4.Size = new Size(180, 0x12);
            this.optCell4.TabIndex = 1;
            this.optCell4.Text = "optionBox1";
            this.optCell3.BackColor = Color.Gainsboro;
            this.optCell3.CellCount = 4;
            this.optCell3.Location = new Point(0x2d, 0x57);
            this.optCell3.Name = "optCell3";
            this.optCell3.Size = new Size(180, 0x12);
            this.optCell3.TabIndex = 1;
            this.optCell3.Text = "optionBox1";
            this.optCell2.BackColor = Color.Gainsboro;
            this.optCell2.CellCount = 4;
            this.optCell2.Location = new Point(0x2d, 0x40);
            this.optCell2.Name = "optCell2";
            this.optCell2.Size = new Size(180, 0x12);
            this.optCell2.TabIndex = 1;
            this.optCell2.Text = "optionBox1";
            this.optCell1.BackColor = Color.Gainsboro;
            this.optCell1.CellCount = 4;
            this.optCell1.Location = new Point(0x2d, 0x2a);
            this.optCell1.Name = "optCell1";
            this.optCell1.Size = new Size(180, 0x12);
            this.optCell1.TabIndex = 1;
            this.optCell1.Text = "optionBox1";
            this.lblISACName.Location = new Point(0x2d, 0x13);
            this.lblISACName.Name = "lblISACName";
            this.lblISACName.Size = new Size(0x2e, 0x11);
            this.lblISACName.Text = "Scale 1";
            this.label3.Location = new Point(0xb7, 0x13);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x2c, 0x11);
            this.label3.Text = "Scale 4";
            this.label2.Location = new Point(0x89, 0x13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x2e, 0x11);
            this.label2.Text = "Scale 3";
            this.label1.Location = new Point(0x5b, 0x13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2e, 0x11);
            this.label1.Text = "Scale 2";
            this.txtHide.Location = new Point(0x31, 170);
            this.txtHide.Name = "txtHide";
            this.txtHide.Size = new Size(0x23, 0x15);
            this.txtHide.TabIndex = 0x1f;
            this.myContextMenu.MenuItems.Add(this.menuItemStore);
            this.myContextMenu.MenuItems.Add(this.menuItemGet);
            this.menuItemStore.Text = "Store Configuration";
            this.menuItemStore.Click += new EventHandler(this.menuItemStore_Click);
            this.menuItemGet.Text = "Get Configuration";
            this.menuItemGet.Click += new EventHandler(this.menuItemGet_Click);
            this.btnFile.HoverColor = Color.DarkOrange;
            this.btnFile.Image = (Image) manager.GetObject("btnFile.Image");
            this.btnFile.Location = new Point(3, 0xee);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new Size(0x3e, 0x19);
            this.btnFile.TabIndex = 13;
            this.btnFile.Click += new EventHandler(this.btnFile_Click);
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.btnClose.HoverColor = Color.DarkOrange;
            this.btnClose.Image = (Image) manager.GetObject("btnClose.Image");
            this.btnClose.Location = new Point(0xb0, 0xee);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x3e, 0x19);
            this.btnClose.TabIndex = 0x1b;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btnSave.HoverColor = Color.DarkOrange;
            this.btnSave.Image = (Image) manager.GetObject("btnSave.Image");
            this.btnSave.Location = new Point(0x6c, 0xee);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(0x3e, 0x19);
            this.btnSave.TabIndex = 0x1a;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Gainsboro;
            base.Controls.Add(this.btnFile);
            base.Controls.Add(this.tabCellSetting);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.listView1);
            base.Controls.Add(this.txtHide);
            base.Name = "LoadCellConfigControl";
            base.Size = new Size(240, 0x10f);
            this.tabCellSetting.ResumeLayout(false);
            this.pgeInfo.ResumeLayout(false);
            this.borderPanelControl2.ResumeLayout(false);
            this.pgeSetting.ResumeLayout(false);
            this.borderPanelControl1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Checks only that each noise box is non-empty, stopping at the first empty one after
        /// showing its message.
        /// </summary>
        private bool IsValidData()
        {
            if (this.txtCellNoise1.Text.Equals(string.Empty))
            {
                MessageBox.Show("Cell Noise 1 cannot be empty", "e-Weight");
                return false;
            }
            if (this.txtCellNoise2.Text.Equals(string.Empty))
            {
                MessageBox.Show("Cell Noise 2 cannot be empty", "e-Weight");
                return false;
            }
            if (this.txtCellNoise3.Text.Equals(string.Empty))
            {
                MessageBox.Show("Cell Noise 3 cannot be empty", "e-Weight");
                return false;
            }
            if (this.txtCellNoise4.Text.Equals(string.Empty))
            {
                MessageBox.Show("Cell Noise 4 cannot be empty", "e-Weight");
                return false;
            }
            return true;
        }

        private void LoadCellFromDevice()
        {
            // The list is cleared before reading, and a cell is added only after ReadCell returns.
            // If reading cell 3 throws, the list keeps cells 1 and 2.
            this.m_lstLoadCells.Clear();
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                for (byte index = 1; index <= 4; index = (byte) (index + 1))
                {
                    LoadCellConfig item = new LoadCellConfig(index);
                    AppManager.WeighManager.ISACProcess.ReadCell(item);
                    this.m_lstLoadCells.Add(item);
                }
            }
            catch (Exception exception)
            {
                base.RaiseStatusChangedEvent(this, exception.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private void menuItemGet_Click(object sender, EventArgs e)
        {
            try
            {
                // No is the default button. The stored configuration is loaded into the live list
                // and displayed, then written as it stands without UpdateCell, and the reset
                // prompt always follows.
                if (MessageBox.Show("Would you like to override load cells in ISAC device?", "quaraRen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                LoadCellConfig.Load(this.LoadCells);
                this.DisplayCells();
                this.WriteToISAC();
                this.ReloadScaleConfig();
                this.ResetISAC();
            }
            catch (Exception exception)
            {
                base.RaiseStatusChangedEvent(this, exception.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private void menuItemStore_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs UpdateCell so that the stored file reflects on-screen edits; the device and
                // the timer are not touched. A gain change here still sets Changed, so the next
                // Save prompts a reset.
                if (this.IsValidData())
                {
                    this.UpdateCell();
                    LoadCellConfig.Write(this.LoadCells);
                    MessageBox.Show("Save load cell config successfully.", "quaraRen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception exception)
            {
                base.RaiseStatusChangedEvent(this, exception.Message);
            }
        }

        private void OnKeypadClosed(object sender, EventArgs e)
        {
            // Runs whether the value was entered or cancelled.
            this.txtHide.Focus();
        }

        private void ReloadScaleConfig()
        {
            AppManager.WeighManager.InitScales();
        }

        public void UpdateCell()
        {
            // The loop is bounded by both counts, pairing list item i with grid row i.
            for (int i = 0; (i < this.m_lstLoadCells.Count) && (i < this.myLoadCellGridControl.Rows.Count); i++)
            {
                LoadCellConfig loadCell = this.m_lstLoadCells[i];
                loadCell.Capacity = this.myLoadCellGridControl.Rows[i].Capacity;
                loadCell.mV = this.myLoadCellGridControl.Rows[i].mV;
                // Compared before assigning. Changed is only ever set here, never cleared.
                if (loadCell.PGAGain != this.myLoadCellGridControl.Rows[i].PGAGain)
                {
                    this.Changed = true;
                }
                loadCell.PGAGain = this.myLoadCellGridControl.Rows[i].PGAGain;
                loadCell.CellNoise = this.GetCellNoise(i);
                this.UpdateCellAssignment(loadCell);
            }
        }

        private void UpdateCellAssignment(LoadCellConfig loadCell)
        {
            int index = loadCell.CellId - 1;
            // Rebuilt from zero; adding distinct powers of two equals OR-ing them. For example,
            // optCell2 and optCell4 checked at this position give 2+8=10.
            loadCell.CellAssignment = 0;
            if (this.optCell1.Cells[index].Checked)
            {
                loadCell.CellAssignment += 1;
            }
            if (this.optCell2.Cells[index].Checked)
            {
                loadCell.CellAssignment += 2;
            }
            if (this.optCell3.Cells[index].Checked)
            {
                loadCell.CellAssignment += 4;
            }
            if (this.optCell4.Cells[index].Checked)
            {
                loadCell.CellAssignment += 8;
            }
        }

        public override void UnInitialize()
        {
        }

        public void WriteToISAC()
        {
            // Each cell has its own try, so one failed write does not stop the rest; every failure
            // raises its own status event.
            foreach (LoadCellConfig config in this.m_lstLoadCells)
            {
                try
                {
                    AppManager.WeighManager.ISACProcess.WriteCell(config);
                }
                catch (Exception exception)
                {
                    base.RaiseStatusChangedEvent(this, exception.Message);
                }
            }
        }

        /// <summary>
        /// Returns the live list itself, which LoadCellConfig.Load and Write receive directly.
        /// </summary>
        public List<LoadCellConfig> LoadCells
        {
            get
            {
                return this.m_lstLoadCells;
            }
        }

        public bool Changed
        {
            get
            {
                return this.m_bChanged;
            }
            set
            {
                this.m_bChanged = value;
            }
        }
    }
}
