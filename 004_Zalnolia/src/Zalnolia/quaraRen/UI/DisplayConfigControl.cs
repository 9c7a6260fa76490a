/*
 * A WinForms user control for viewing and editing the display settings of four scales: decimal
 * position, primary and secondary unit, graduation, and view and graduated flags. Initialize loads
 * the unit list, binds the eight unit combos to it, reads each scale's settings from the ISAC
 * device into the shared AppManager.WeighManager.ScaleConfigs, and then copies those objects into
 * the controls. Save copies the controls back into the same shared objects, writes them to the
 * device and persists the unit list. The File menu stores the current control values to XML, or
 * loads XML and can push it to the device. The "[None]" combo entry stands for an empty unit, and
 * "[New]" opens a keypad that adds a unit to the shared list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Zalnolia.Controls;
using Zalnolia.quaraRen.Data;
using Zalnolia.Controls.Input;

namespace Zalnolia.quaraRen.UI
{
    /// <summary>
    /// Each scale row uses the controls whose names end in its number, 1 to 4, and maps to
    /// ScaleConfigs index number minus one.
    /// </summary>
    public class DisplayConfigControl : BaseUserControl
    {
        #region Member Variable

        private System.ComponentModel.IContainer components;
        private Label lblISACName;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblScaleF1;
        private Label lblScaleF2;
        private Label lblScaleF3;
        private Label lblScaleF4;
        private CustomCombo cboDecimal1;
        private CustomCombo cboPrimaryUnit1;
        private CustomCombo cboSecondUnit1;
        private CheckBox chkView1;
        private CustomCombo cboDecimal2;
        private CustomCombo cboPrimaryUnit2;
        private CustomCombo cboSecondUnit2;
        private CheckBox chkView2;
        private CustomCombo cboDecimal3;
        private CustomCombo cboPrimaryUnit3;
        private CustomCombo cboSecondUnit3;
        private CheckBox chkView3;
        private CustomCombo cboDecimal4;
        private CustomCombo cboPrimaryUnit4;
        private CustomCombo cboSecondUnit4;
        private CheckBox chkView4;
        private Label label9;
        private Label lblScaleG1;
        private Label label11;
        private Label lblScaleG2;
        private Label lblScaleG3;
        private Label lblScaleG4;
        private ImageButtom btnSave;
        private ImageButtom btnClose;
        private ImageButtom btnFile;
        private ContextMenu myContextMenu;
        private MenuItem menuItemStore;
        private MenuItem menuItemGet;
        private NumericTextBoxControl txtGraduation1;
        private NumericTextBoxControl txtGraduation2;
        private NumericTextBoxControl txtGraduation3;
        private NumericTextBoxControl txtGraduation4;
        private CheckBox ChkGrad1;
        private CheckBox ChkGrad2;
        private CheckBox ChkGrad3;
        private CheckBox ChkGrad4;

        /// <summary>
        /// Holds the unit list that every unit combo is bound to, plus the conversion factors
        /// between unit pairs. It is loaded in Init, and Write persists it.
        /// </summary>
        private UnitController m_UnitController = new UnitController();

        /// <summary>
        /// One keypad serves all eight unit combos. Its Tag holds the combo that opened it, so the
        /// entered and canceled handlers know which combo to update.
        /// </summary>
        private KeypadControl m_Keypad = new KeypadControl();
        /// <summary>
        /// Every combo bound by BindingCombo is added here, so that all of them can be refreshed
        /// after a unit is added.
        /// </summary>
        private List<ComboBox> m_lstUnitCombo = new List<ComboBox>();
        #endregion Member Variable

        #region Constructor and Initialization

        public DisplayConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters here. Init must bind the combos before DisplayScaleConfig sets their
        /// Text, and DownloadFromISAC runs first so the screen shows the device values. Init and
        /// DownloadFromISAC report their own exceptions, so DisplayScaleConfig still runs after a
        /// failure.
        /// </summary>
        public override void Initialize()
        {
            Init();
            DownloadFromISAC();
            DisplayScaleConfig();
        }

        private void Init()
        {
            try
            {
                // The units must be loaded before binding, because BindingCombos reads
                // m_UnitController.Units.
                m_UnitController.Load();

                this.BindingCombos(cboPrimaryUnit1, cboSecondUnit1, m_UnitController.Units);
                this.BindingCombos(cboPrimaryUnit2, cboSecondUnit2, m_UnitController.Units);
                this.BindingCombos(cboPrimaryUnit3, cboSecondUnit3, m_UnitController.Units);
                this.BindingCombos(cboPrimaryUnit4, cboSecondUnit4, m_UnitController.Units);

                // The keypad handlers are attached once, so the keypad raises each event a single
                // time per entry.
                m_Keypad.OnEntered += new EventHandler(OnKeypadEntered);
                m_Keypad.OnCanceled += new EventHandler(OnKeypadCanceled);

            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        #endregion Constructor and Initialization

        #region Private utility method

        /// <summary>
        /// The view byte holds one bit per scale in its low nibble, at bit scale - 1. For example,
        /// scale 3 gives the mask 2^2 = 4, and a view byte of 5 (binary 0101) gives 5 &amp; 4 = 4,
        /// so the result is true. For scale 0, Math.Pow returns 0.5, which casts to a mask of 0,
        /// and the test is then true.
        /// </summary>
        private bool ViewEnabled(byte view, byte scale)
        {
            byte viewTest = (byte)Math.Pow(2, scale - 1);
            return ((viewTest & view) == viewTest) ? true : false;
        }

        /// <summary>
        /// Graduated flags sit in the high nibble of the same byte, at bit 4 + scale - 1. For
        /// example, scale 2 gives the mask 2^5 = 32, so a byte of 0x21 gives 33 &amp; 32 = 32,
        /// which is true, while its view bit (mask 2) is clear.
        /// </summary>
        private bool GraduationEnabled(byte graduated, byte scale)
        {
            byte viewTest = (byte)Math.Pow(2, 4 + scale - 1);
            return ((viewTest & graduated) == viewTest) ? true : false;
        }

        //Display scale config, call this method when loading control
        private void DisplayScaleConfig()
        {
            // ScaleConfigs must hold at least four entries. The load direction of DefaultData
            // turns an empty unit into "[None]", so a combo with the DropDownList style can select
            // the matching list item.
            ScaleConfig scale = AppManager.WeighManager.ScaleConfigs[0];
            cboPrimaryUnit1.Text = DefaultData(scale.PrimaryUnit, true);
            cboSecondUnit1.Text = DefaultData(scale.SecondUnit, true);
            cboDecimal1.Text = scale.PrimaryDecimalPos.ToString();
            txtGraduation1.Text = scale.Graduation.ToString();
            chkView1.Checked = scale.View;
            ChkGrad1.Checked = scale.Graduated;

            scale = AppManager.WeighManager.ScaleConfigs[1];
            cboPrimaryUnit2.Text = DefaultData(scale.PrimaryUnit, true);
            cboSecondUnit2.Text = DefaultData(scale.SecondUnit, true);
            cboDecimal2.Text = scale.PrimaryDecimalPos.ToString();
            txtGraduation2.Text = scale.Graduation.ToString();
            chkView2.Checked = scale.View;
            ChkGrad2.Checked = scale.Graduated;

            scale = AppManager.WeighManager.ScaleConfigs[2];
            cboPrimaryUnit3.Text = DefaultData(scale.PrimaryUnit, true);
            cboSecondUnit3.Text = DefaultData(scale.SecondUnit, true);
            cboDecimal3.Text = scale.PrimaryDecimalPos.ToString();
            txtGraduation3.Text = scale.Graduation.ToString();
            chkView3.Checked = scale.View;
            ChkGrad3.Checked = scale.Graduated;

            scale = AppManager.WeighManager.ScaleConfigs[3];
            cboPrimaryUnit4.Text = DefaultData(scale.PrimaryUnit, true);
            cboSecondUnit4.Text = DefaultData(scale.SecondUnit, true);
            cboDecimal4.Text = scale.PrimaryDecimalPos.ToString();
            txtGraduation4.Text = scale.Graduation.ToString();
            chkView4.Checked = scale.View;
            ChkGrad4.Checked = scale.Graduated;

            // This runs after all four rows are filled, so that any unit combo left on "[New]"
            // shows "[None]" instead.
            SetDefaultDataForAll();
        }

        /// <summary>
        /// float.Parse throws on null, empty or non-numeric text and reads the text in the current
        /// culture. Each of those failures returns defaultValue instead. For example, "2.5" gives
        /// 2.5 and "abc" gives defaultValue.
        /// </summary>
        private float ParseFloat(string value, float defaultValue)
        {
            float result = 0;
            try
            {
                result = float.Parse(value);
                return result;
            }
            catch (Exception ex)
            {
                return defaultValue;
            }
        }

        //if unit is [None], save to scale config as String.Empty
        private void UpdateScaleConfig(ScaleConfig scale, string priUnit, string SecUnit,
            string priDecimalPos, float conversion, string graduation, bool bChecked, bool graduated)
        {
            scale.PrimaryUnit = DefaultData(priUnit, false);
            scale.SecondUnit = DefaultData(SecUnit, false);
            // An unparsable decimal position becomes 0. Text from the 0 to 8 list parses directly,
            // so "3" gives 3.
            scale.PrimaryDecimalPos = ParseFloat(priDecimalPos, 0);
            scale.Convertion = conversion;
            // Blank or invalid graduation text keeps the value the scale already had, not 0.
            scale.Graduation = ParseFloat(graduation, scale.Graduation);
            scale.View = bChecked;
            scale.Graduated = graduated;
            // The conversion is keyed by the displayed names and kept only between two units:
            // "[None]" is no unit, and its brackets cannot name an attribute of the unit file.
            if (scale.PrimaryUnit != String.Empty && scale.SecondUnit != String.Empty)
                m_UnitController.SetConversion(priUnit, SecUnit, scale.Convertion);
        }

        private void UpdateScaleConfigs()
        {
            
            this.UpdateScaleConfigs(AppManager.WeighManager.ScaleConfigs);
        }

        /// <summary>
        /// The array must hold at least four entries. Each scale passes back its own current
        /// Convertion, so this screen never changes a conversion value. It only forwards that value
        /// to the unit controller when both units are set.
        /// </summary>
        private void UpdateScaleConfigs(ScaleConfig[] lstScales)
        {
            //scale 1
            UpdateScaleConfig(lstScales[0], cboPrimaryUnit1.Text, cboSecondUnit1.Text, cboDecimal1.Text, lstScales[0].Convertion, txtGraduation1.Text, chkView1.Checked, ChkGrad1.Checked);

            //scale 2
            UpdateScaleConfig(lstScales[1], cboPrimaryUnit2.Text, cboSecondUnit2.Text, cboDecimal2.Text, lstScales[1].Convertion, txtGraduation2.Text, chkView2.Checked, ChkGrad2.Checked);

            //scale 3
            UpdateScaleConfig(lstScales[2], cboPrimaryUnit3.Text, cboSecondUnit3.Text, cboDecimal3.Text, lstScales[2].Convertion, txtGraduation3.Text, chkView3.Checked, ChkGrad3.Checked);

            //scale 4
            UpdateScaleConfig(lstScales[3], cboPrimaryUnit4.Text, cboSecondUnit4.Text, cboDecimal4.Text, lstScales[3].Convertion, txtGraduation4.Text, chkView4.Checked, ChkGrad4.Checked);
        }

        /// <summary>
        /// This builds four new configs numbered 1 to 4 and fills them from the controls, leaving
        /// the shared ScaleConfigs untouched apart from the conversion they copy. UpdateScaleConfig
        /// still records unit-pair conversions in m_UnitController.
        /// </summary>
        private ScaleConfig[] GetScaleConfig()
        {
            ScaleConfig[] lstScale = new ScaleConfig[4];
            for (byte i = 1; i <= 4; i++)
            {
                lstScale[i - 1] = new ScaleConfig(i);
                lstScale[i - 1].Convertion = AppManager.WeighManager.ScaleConfigs[i - 1].Convertion;
            }

            UpdateScaleConfigs(lstScale);
            return lstScale;
        }

        //Download scale display information from ISAC device
        private void DownloadFromISAC()
        {
            // The flags byte is read once and shared by all four scales. If a read throws, the
            // remaining scales are skipped, while scales already read keep their new values. The
            // error is then reported through the status event.
            try
            {
                //Get Display View/Graduated
                byte view = AppManager.WeighManager.ISACProcess.ReadDisplayView();

                //scale1						  		
                ScaleConfig scaleConfig = AppManager.WeighManager.ScaleConfigs[0];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scaleConfig);
                scaleConfig.View = ViewEnabled(view, scaleConfig.ScaleNum);
                scaleConfig.Graduated = GraduationEnabled(view, scaleConfig.ScaleNum);

                //scale2
                scaleConfig = AppManager.WeighManager.ScaleConfigs[1];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scaleConfig);
                scaleConfig.View = ViewEnabled(view, scaleConfig.ScaleNum);
                scaleConfig.Graduated = GraduationEnabled(view, scaleConfig.ScaleNum);

                //scale3
                scaleConfig = AppManager.WeighManager.ScaleConfigs[2];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scaleConfig);
                scaleConfig.View = ViewEnabled(view, scaleConfig.ScaleNum);
                scaleConfig.Graduated = GraduationEnabled(view, scaleConfig.ScaleNum);

                //scale4
                scaleConfig = AppManager.WeighManager.ScaleConfigs[3];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scaleConfig);
                scaleConfig.View = ViewEnabled(view, scaleConfig.ScaleNum);
                scaleConfig.Graduated = GraduationEnabled(view, scaleConfig.ScaleNum);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        //Write data to ISAC device
        private void WriteToISAC()
        {
            try
            {
                // The weigh access timer is suspended while the settings are written. The finally
                // block resumes it with 250 on success or failure. Errors are caught and shown
                // here, so callers carry on after a failed write.
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                AppManager.WeighManager.ISACProcess.WriteDisplaySetting(AppManager.WeighManager.ScaleConfigs);
                MessageBox.Show("Write display setting to ISAC successfully.", "quaraRen", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Write display setting to ISAC unsuccessfully.", "quaraRen", MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        /// <summary>
        /// The DropDownList style lets the user pick only listed units, which include the "[None]"
        /// and "[New]" entries.
        /// </summary>
        private void BindingCombos(ComboBox cboPrimary, ComboBox cboSecond, List<UnitConfig> lstUnits)
        {
            cboPrimary.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSecond.DropDownStyle = ComboBoxStyle.DropDownList;
            BindingCombo(cboPrimary, lstUnits);
            BindingCombo(cboSecond, lstUnits);
        }

        /// <summary>
        /// The handler is detached while DataSource is assigned, because binding changes the
        /// selection, and that would otherwise run cboUnit_SelectedIndexChanged during setup. Each
        /// combo gets its own BindingSource over the same list, so every combo keeps its own
        /// position while all of them share the same items.
        /// </summary>
        private void BindingCombo(ComboBox cbo, List<UnitConfig> lstUnits)
        {
            UnRegisterEvent(cbo);
            BindingSource bs = new BindingSource(lstUnits, null);
            cbo.DataSource = bs;
            cbo.DisplayMember = "UnitName";
            RegisterEvent(cbo);
            this.m_lstUnitCombo.Add(cbo);
        }

        private void RegisterEvent(ComboBox cbo)
        {
            cbo.SelectedIndexChanged += new EventHandler(cboUnit_SelectedIndexChanged);
        }

        private void UnRegisterEvent(ComboBox cbo)
        {
            cbo.SelectedIndexChanged -= new EventHandler(cboUnit_SelectedIndexChanged);
        }

        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbo = sender as ComboBox;
            // With a DataSource and no ValueMember, SelectedValue is the bound item, so its
            // ToString() is compared with "[New]". The keypad opens only when the control has a
            // top-level host.
            if (cbo.SelectedValue != null && cbo.SelectedValue.ToString() == "[New]" && TopLevelControl != null)
            {
                m_Keypad.Tag = sender;
                m_Keypad.Show(TopLevelControl as Form);
            }
            // When the combo's Tag carries a ControlSet, the text box shows the conversion stored
            // for that row's current primary and secondary unit pair.
            ControlSet controlSet = cbo.Tag as ControlSet;
            if (controlSet != null)
            {
                string priUnit = controlSet.m_CboPrimaryUnit.SelectedValue.ToString();
                string scndUnit = controlSet.m_CboSecondaryUnit.SelectedValue.ToString();
                float conversion = m_UnitController.GetConversion(priUnit, scndUnit);
                controlSet.m_TxtConversion.Text = conversion.ToString();
            }

        }

        private void OnKeypadCanceled(object sender, EventArgs e)
        {
            ComboBox cbo = this.m_Keypad.Tag as ComboBox;
            // Canceling the keypad moves the combo from "[New]" to the "[None]" unit, so the
            // placeholder is not left selected.
            cbo.SelectedItem = this.m_UnitController.FindUnit("[None]");
        }

        private void OnKeypadEntered(object sender, EventArgs e)
        {
            try
            {
                ComboBox cbo = this.m_Keypad.Tag as ComboBox;
                if (!m_UnitController.Contains(m_Keypad.EnteredText))
                {
                    // The new unit joins the list shared by every BindingSource. Each combo then
                    // has its handler detached, its list refreshed with ResetBindings, and its
                    // previous position restored, so the refresh neither changes the selections
                    // nor opens the keypad again.
                    m_UnitController.AddUnit(m_Keypad.EnteredText);
                    foreach (ComboBox cboCtrl in m_lstUnitCombo)
                    {
                        UnRegisterEvent(cboCtrl);
                        BindingSource bs = cboCtrl.DataSource as BindingSource;
                        int i = bs.Position;
                        bs.ResetBindings(false);
                        bs.Position = i;
                        RegisterEvent(cboCtrl);
                    }

                    // The unit list is persisted only when a unit was actually added.
                    this.m_UnitController.Write();
                }
                // This runs whether or not the unit was new, so typing an existing name simply
                // selects that unit.
                cbo.SelectedItem = this.m_UnitController.FindUnit(m_Keypad.EnteredText);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        #endregion Private utility method

        #region Events Handler

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Controls are copied into the shared configs first, because WriteToISAC sends
                // those objects. WriteToISAC handles its own errors, so the unit list is still
                // written after a failed device write.
                UpdateScaleConfigs();
                WriteToISAC();
                this.m_UnitController.Write();
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DownloadFromISAC();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // This assumes the control is hosted directly in a Form.
            Form hostForm = this.TopLevelControl as Form;
            hostForm.Close();
        }

        /// <summary>
        /// When bLoadOrSave is true (load), null or empty becomes "[None]". When it is false
        /// (save), "[None]" becomes String.Empty. Any other value passes through unchanged, so "kg"
        /// stays "kg" in both directions.
        /// </summary>
        private string DefaultData(string comboValue, bool bLoadOrSave)
        {
            if (bLoadOrSave)
            {
                if (String.IsNullOrEmpty(comboValue))
                    return "[None]";
                else
                    return comboValue;
            }
            else
            {
                if (comboValue.Equals("[None]"))
                    return String.Empty;
                else
                    return comboValue;
            }
        }

        private void SetDefaultDataForAll()
        {
            cboPrimaryUnit1.Text = (cboPrimaryUnit1.Text.Equals("[New]")) ? "[None]" : cboPrimaryUnit1.Text;
            cboSecondUnit1.Text = (cboSecondUnit1.Text.Equals("[New]")) ? "[None]" : cboSecondUnit1.Text;
            cboPrimaryUnit2.Text = (cboPrimaryUnit2.Text.Equals("[New]")) ? "[None]" : cboPrimaryUnit2.Text;
            cboSecondUnit2.Text = (cboSecondUnit2.Text.Equals("[New]")) ? "[None]" : cboSecondUnit2.Text;
            cboPrimaryUnit3.Text = (cboPrimaryUnit3.Text.Equals("[New]")) ? "[None]" : cboPrimaryUnit3.Text;
            cboSecondUnit3.Text = (cboSecondUnit3.Text.Equals("[New]")) ? "[None]" : cboSecondUnit3.Text;
            cboPrimaryUnit4.Text = (cboPrimaryUnit4.Text.Equals("[New]")) ? "[None]" : cboPrimaryUnit4.Text;
            cboSecondUnit4.Text = (cboSecondUnit4.Text.Equals("[New]")) ? "[None]" : cboSecondUnit4.Text;
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            Form hostForm = this.TopLevelControl as Form;
            // The Store and Get menu opens over the host form at btnFile.Location.
            myContextMenu.Show(hostForm, this.btnFile.Location);
        }

        /// <summary>
        /// Detached configs are stored, so saving to XML does not change the live ScaleConfigs. The
        /// success message appears only when WriteDisplayConfig returns true, and a false result
        /// shows no message.
        /// </summary>
        private void menuItemStore_Click(object sender, EventArgs e)
        {
            try
            {
                //get the scale configure data
                ScaleConfig[] scales = GetScaleConfig(); 
                this.m_UnitController.Write();
                if (ScaleConfig.WriteDisplayConfig(scales))
                {
                    MessageBox.Show("Save display config to XML file successfully!", "quaraRen");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save display config to XML file unsuccessfully!", "quaraRen");
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        private void menuItemGet_Click(object sender, EventArgs e)
        {
            try
            {
                // When loading succeeds, the controls are refreshed from the shared ScaleConfigs.
                // The device is offered an update only when it reports ready, and No is the
                // default answer, which leaves the device unchanged.
                if (ScaleConfig.LoadDisplayConfig())
                {

                    this.DisplayScaleConfig();

                    if (AppManager.WeighManager.ISACProcess.IsReady)
                    {
                        //display prompt message
                        if (MessageBox.Show("Would you like to override display scale config in ISAC device?", "quaraRen",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }

                        //send the custom scale config data to ISAC device
                        WriteToISAC();
                    }
                }
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        #endregion Events Handler

        #region Windows Code

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayConfigControl));
            this.lblISACName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblScaleF1 = new System.Windows.Forms.Label();
            this.lblScaleF2 = new System.Windows.Forms.Label();
            this.lblScaleF3 = new System.Windows.Forms.Label();
            this.lblScaleF4 = new System.Windows.Forms.Label();
            this.chkView1 = new System.Windows.Forms.CheckBox();
            this.chkView2 = new System.Windows.Forms.CheckBox();
            this.chkView3 = new System.Windows.Forms.CheckBox();
            this.chkView4 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblScaleG1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblScaleG2 = new System.Windows.Forms.Label();
            this.lblScaleG3 = new System.Windows.Forms.Label();
            this.lblScaleG4 = new System.Windows.Forms.Label();
            this.myContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemStore = new System.Windows.Forms.MenuItem();
            this.menuItemGet = new System.Windows.Forms.MenuItem();
            this.btnFile = new Zalnolia.Controls.ImageButtom();
            this.btnClose = new Zalnolia.Controls.ImageButtom();
            this.btnSave = new Zalnolia.Controls.ImageButtom();
            this.cboSecondUnit4 = new Zalnolia.Controls.CustomCombo();
            this.cboSecondUnit3 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit4 = new Zalnolia.Controls.CustomCombo();
            this.cboSecondUnit2 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit3 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal4 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit2 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal3 = new Zalnolia.Controls.CustomCombo();
            this.cboSecondUnit1 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal2 = new Zalnolia.Controls.CustomCombo();
            this.cboPrimaryUnit1 = new Zalnolia.Controls.CustomCombo();
            this.cboDecimal1 = new Zalnolia.Controls.CustomCombo();
            this.txtGraduation1 = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtGraduation2 = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtGraduation3 = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtGraduation4 = new Zalnolia.Controls.NumericTextBoxControl();
            this.ChkGrad1 = new System.Windows.Forms.CheckBox();
            this.ChkGrad2 = new System.Windows.Forms.CheckBox();
            this.ChkGrad3 = new System.Windows.Forms.CheckBox();
            this.ChkGrad4 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblISACName
            // 
            this.lblISACName.Location = new System.Drawing.Point(2, 5);
            this.lblISACName.Name = "lblISACName";
            this.lblISACName.Size = new System.Drawing.Size(34, 17);
            this.lblISACName.Text = "Scale";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(39, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 17);
            this.label1.Text = "Decimal";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(100, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 17);
            this.label2.Text = "Unit P";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(160, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 17);
            this.label3.Text = "Unit S";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label4.Location = new System.Drawing.Point(208, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 17);
            this.label4.Text = "View";
            // 
            // lblScaleF1
            // 
            this.lblScaleF1.Location = new System.Drawing.Point(10, 26);
            this.lblScaleF1.Name = "lblScaleF1";
            this.lblScaleF1.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF1.Text = "1";
            // 
            // lblScaleF2
            // 
            this.lblScaleF2.Location = new System.Drawing.Point(10, 50);
            this.lblScaleF2.Name = "lblScaleF2";
            this.lblScaleF2.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF2.Text = "2";
            // 
            // lblScaleF3
            // 
            this.lblScaleF3.Location = new System.Drawing.Point(10, 74);
            this.lblScaleF3.Name = "lblScaleF3";
            this.lblScaleF3.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF3.Text = "3";
            // 
            // lblScaleF4
            // 
            this.lblScaleF4.Location = new System.Drawing.Point(10, 98);
            this.lblScaleF4.Name = "lblScaleF4";
            this.lblScaleF4.Size = new System.Drawing.Size(18, 17);
            this.lblScaleF4.Text = "4";
            // 
            // chkView1
            // 
            this.chkView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkView1.Location = new System.Drawing.Point(212, 21);
            this.chkView1.Name = "chkView1";
            this.chkView1.Size = new System.Drawing.Size(29, 20);
            this.chkView1.TabIndex = 3;
            // 
            // chkView2
            // 
            this.chkView2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkView2.Location = new System.Drawing.Point(212, 45);
            this.chkView2.Name = "chkView2";
            this.chkView2.Size = new System.Drawing.Size(29, 20);
            this.chkView2.TabIndex = 7;
            // 
            // chkView3
            // 
            this.chkView3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkView3.Location = new System.Drawing.Point(212, 69);
            this.chkView3.Name = "chkView3";
            this.chkView3.Size = new System.Drawing.Size(29, 20);
            this.chkView3.TabIndex = 11;
            // 
            // chkView4
            // 
            this.chkView4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkView4.Location = new System.Drawing.Point(212, 93);
            this.chkView4.Name = "chkView4";
            this.chkView4.Size = new System.Drawing.Size(29, 20);
            this.chkView4.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 119);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 17);
            this.label9.Text = "Scale";
            // 
            // lblScaleG1
            // 
            this.lblScaleG1.Location = new System.Drawing.Point(11, 141);
            this.lblScaleG1.Name = "lblScaleG1";
            this.lblScaleG1.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG1.Text = "1";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(39, 119);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 17);
            this.label11.Text = "Graduations";
            // 
            // lblScaleG2
            // 
            this.lblScaleG2.Location = new System.Drawing.Point(11, 165);
            this.lblScaleG2.Name = "lblScaleG2";
            this.lblScaleG2.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG2.Text = "2";
            // 
            // lblScaleG3
            // 
            this.lblScaleG3.Location = new System.Drawing.Point(11, 189);
            this.lblScaleG3.Name = "lblScaleG3";
            this.lblScaleG3.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG3.Text = "3";
            // 
            // lblScaleG4
            // 
            this.lblScaleG4.Location = new System.Drawing.Point(11, 213);
            this.lblScaleG4.Name = "lblScaleG4";
            this.lblScaleG4.Size = new System.Drawing.Size(18, 17);
            this.lblScaleG4.Text = "4";
            // 
            // myContextMenu
            // 
            this.myContextMenu.MenuItems.Add(this.menuItemStore);
            this.myContextMenu.MenuItems.Add(this.menuItemGet);
            // 
            // menuItemStore
            // 
            this.menuItemStore.Text = "Store Configuration";
            this.menuItemStore.Click += new System.EventHandler(this.menuItemStore_Click);
            // 
            // menuItemGet
            // 
            this.menuItemGet.Text = "Get Configuration";
            this.menuItemGet.Click += new System.EventHandler(this.menuItemGet_Click);
            // 
            // btnFile
            // 
            this.btnFile.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnFile.Image = ((System.Drawing.Image)(resources.GetObject("btnFile.Image")));
            this.btnFile.Location = new System.Drawing.Point(2, 244);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(62, 25);
            this.btnFile.TabIndex = 28;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(169, 244);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 25);
            this.btnClose.TabIndex = 30;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnSave.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(103, 244);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 25);
            this.btnSave.TabIndex = 29;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cboSecondUnit4
            // 
            this.cboSecondUnit4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboSecondUnit4.Location = new System.Drawing.Point(151, 93);
            this.cboSecondUnit4.Name = "cboSecondUnit4";
            this.cboSecondUnit4.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit4.TabIndex = 14;
            // 
            // cboSecondUnit3
            // 
            this.cboSecondUnit3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboSecondUnit3.Location = new System.Drawing.Point(151, 69);
            this.cboSecondUnit3.Name = "cboSecondUnit3";
            this.cboSecondUnit3.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit3.TabIndex = 10;
            // 
            // cboPrimaryUnit4
            // 
            this.cboPrimaryUnit4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboPrimaryUnit4.Location = new System.Drawing.Point(90, 93);
            this.cboPrimaryUnit4.Name = "cboPrimaryUnit4";
            this.cboPrimaryUnit4.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit4.TabIndex = 13;
            // 
            // cboSecondUnit2
            // 
            this.cboSecondUnit2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboSecondUnit2.Location = new System.Drawing.Point(151, 45);
            this.cboSecondUnit2.Name = "cboSecondUnit2";
            this.cboSecondUnit2.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit2.TabIndex = 6;
            // 
            // cboPrimaryUnit3
            // 
            this.cboPrimaryUnit3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboPrimaryUnit3.Location = new System.Drawing.Point(90, 69);
            this.cboPrimaryUnit3.Name = "cboPrimaryUnit3";
            this.cboPrimaryUnit3.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit3.TabIndex = 9;
            // 
            // cboDecimal4
            // 
            this.cboDecimal4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboDecimal4.Items.Add("0");
            this.cboDecimal4.Items.Add("1");
            this.cboDecimal4.Items.Add("2");
            this.cboDecimal4.Items.Add("3");
            this.cboDecimal4.Items.Add("4");
            this.cboDecimal4.Items.Add("5");
            this.cboDecimal4.Items.Add("6");
            this.cboDecimal4.Items.Add("7");
            this.cboDecimal4.Items.Add("8");
            this.cboDecimal4.Location = new System.Drawing.Point(39, 93);
            this.cboDecimal4.Name = "cboDecimal4";
            this.cboDecimal4.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal4.TabIndex = 12;
            // 
            // cboPrimaryUnit2
            // 
            this.cboPrimaryUnit2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboPrimaryUnit2.Location = new System.Drawing.Point(90, 45);
            this.cboPrimaryUnit2.Name = "cboPrimaryUnit2";
            this.cboPrimaryUnit2.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit2.TabIndex = 5;
            // 
            // cboDecimal3
            // 
            this.cboDecimal3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboDecimal3.Items.Add("0");
            this.cboDecimal3.Items.Add("1");
            this.cboDecimal3.Items.Add("2");
            this.cboDecimal3.Items.Add("3");
            this.cboDecimal3.Items.Add("4");
            this.cboDecimal3.Items.Add("5");
            this.cboDecimal3.Items.Add("6");
            this.cboDecimal3.Items.Add("7");
            this.cboDecimal3.Items.Add("8");
            this.cboDecimal3.Location = new System.Drawing.Point(39, 69);
            this.cboDecimal3.Name = "cboDecimal3";
            this.cboDecimal3.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal3.TabIndex = 8;
            // 
            // cboSecondUnit1
            // 
            this.cboSecondUnit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboSecondUnit1.Location = new System.Drawing.Point(151, 21);
            this.cboSecondUnit1.Name = "cboSecondUnit1";
            this.cboSecondUnit1.Size = new System.Drawing.Size(57, 22);
            this.cboSecondUnit1.TabIndex = 2;
            // 
            // cboDecimal2
            // 
            this.cboDecimal2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboDecimal2.Items.Add("0");
            this.cboDecimal2.Items.Add("1");
            this.cboDecimal2.Items.Add("2");
            this.cboDecimal2.Items.Add("3");
            this.cboDecimal2.Items.Add("4");
            this.cboDecimal2.Items.Add("5");
            this.cboDecimal2.Items.Add("6");
            this.cboDecimal2.Items.Add("7");
            this.cboDecimal2.Items.Add("8");
            this.cboDecimal2.Location = new System.Drawing.Point(39, 45);
            this.cboDecimal2.Name = "cboDecimal2";
            this.cboDecimal2.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal2.TabIndex = 4;
            // 
            // cboPrimaryUnit1
            // 
            this.cboPrimaryUnit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboPrimaryUnit1.Location = new System.Drawing.Point(90, 21);
            this.cboPrimaryUnit1.Name = "cboPrimaryUnit1";
            this.cboPrimaryUnit1.Size = new System.Drawing.Size(57, 22);
            this.cboPrimaryUnit1.TabIndex = 1;
            // 
            // cboDecimal1
            // 
            this.cboDecimal1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboDecimal1.Items.Add("0");
            this.cboDecimal1.Items.Add("1");
            this.cboDecimal1.Items.Add("2");
            this.cboDecimal1.Items.Add("3");
            this.cboDecimal1.Items.Add("4");
            this.cboDecimal1.Items.Add("5");
            this.cboDecimal1.Items.Add("6");
            this.cboDecimal1.Items.Add("7");
            this.cboDecimal1.Items.Add("8");
            this.cboDecimal1.Location = new System.Drawing.Point(39, 21);
            this.cboDecimal1.Name = "cboDecimal1";
            this.cboDecimal1.Size = new System.Drawing.Size(47, 22);
            this.cboDecimal1.TabIndex = 0;
            // 
            // txtGraduation1
            // 
            this.txtGraduation1.Location = new System.Drawing.Point(39, 135);
            this.txtGraduation1.Name = "txtGraduation1";
            this.txtGraduation1.Size = new System.Drawing.Size(108, 22);
            this.txtGraduation1.TabIndex = 17;
            this.txtGraduation1.Text = "numericTextBoxControl1";
            // 
            // txtGraduation2
            // 
            this.txtGraduation2.Location = new System.Drawing.Point(39, 160);
            this.txtGraduation2.Name = "txtGraduation2";
            this.txtGraduation2.Size = new System.Drawing.Size(108, 22);
            this.txtGraduation2.TabIndex = 20;
            this.txtGraduation2.Text = "numericTextBoxControl2";
            // 
            // txtGraduation3
            // 
            this.txtGraduation3.Location = new System.Drawing.Point(39, 184);
            this.txtGraduation3.Name = "txtGraduation3";
            this.txtGraduation3.Size = new System.Drawing.Size(108, 22);
            this.txtGraduation3.TabIndex = 23;
            this.txtGraduation3.Text = "numericTextBoxControl3";
            // 
            // txtGraduation4
            // 
            this.txtGraduation4.Location = new System.Drawing.Point(39, 208);
            this.txtGraduation4.Name = "txtGraduation4";
            this.txtGraduation4.Size = new System.Drawing.Size(108, 22);
            this.txtGraduation4.TabIndex = 26;
            this.txtGraduation4.Text = "numericTextBoxControl4";
            // 
            // ChkGrad1
            // 
            this.ChkGrad1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ChkGrad1.Location = new System.Drawing.Point(154, 137);
            this.ChkGrad1.Name = "ChkGrad1";
            this.ChkGrad1.Size = new System.Drawing.Size(29, 20);
            this.ChkGrad1.TabIndex = 18;
            // 
            // ChkGrad2
            // 
            this.ChkGrad2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ChkGrad2.Location = new System.Drawing.Point(154, 162);
            this.ChkGrad2.Name = "ChkGrad2";
            this.ChkGrad2.Size = new System.Drawing.Size(29, 20);
            this.ChkGrad2.TabIndex = 21;
            // 
            // ChkGrad3
            // 
            this.ChkGrad3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ChkGrad3.Location = new System.Drawing.Point(154, 185);
            this.ChkGrad3.Name = "ChkGrad3";
            this.ChkGrad3.Size = new System.Drawing.Size(29, 20);
            this.ChkGrad3.TabIndex = 24;
            // 
            // ChkGrad4
            // 
            this.ChkGrad4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ChkGrad4.Location = new System.Drawing.Point(154, 208);
            this.ChkGrad4.Name = "ChkGrad4";
            this.ChkGrad4.Size = new System.Drawing.Size(29, 20);
            this.ChkGrad4.TabIndex = 27;
            // 
            // DisplayConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.txtGraduation4);
            this.Controls.Add(this.txtGraduation3);
            this.Controls.Add(this.txtGraduation2);
            this.Controls.Add(this.txtGraduation1);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chkView4);
            this.Controls.Add(this.cboSecondUnit4);
            this.Controls.Add(this.chkView3);
            this.Controls.Add(this.cboSecondUnit3);
            this.Controls.Add(this.chkView2);
            this.Controls.Add(this.cboPrimaryUnit4);
            this.Controls.Add(this.cboSecondUnit2);
            this.Controls.Add(this.cboPrimaryUnit3);
            this.Controls.Add(this.ChkGrad4);
            this.Controls.Add(this.ChkGrad3);
            this.Controls.Add(this.ChkGrad2);
            this.Controls.Add(this.ChkGrad1);
            this.Controls.Add(this.chkView1);
            this.Controls.Add(this.cboDecimal4);
            this.Controls.Add(this.cboPrimaryUnit2);
            this.Controls.Add(this.cboDecimal3);
            this.Controls.Add(this.cboSecondUnit1);
            this.Controls.Add(this.cboDecimal2);
            this.Controls.Add(this.cboPrimaryUnit1);
            this.Controls.Add(this.cboDecimal1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblScaleG4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblScaleG3);
            this.Controls.Add(this.lblScaleF4);
            this.Controls.Add(this.lblScaleG2);
            this.Controls.Add(this.lblScaleF3);
            this.Controls.Add(this.lblScaleG1);
            this.Controls.Add(this.lblScaleF2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblScaleF1);
            this.Controls.Add(this.lblISACName);
            this.Name = "DisplayConfigControl";
            this.Size = new System.Drawing.Size(240, 284);
            this.ResumeLayout(false);

        }
        #endregion  Component Designer generated code
        #endregion Windows Code

        #region Inner class
        /// <summary>
        /// Groups one row's primary and secondary unit combos with the text box that shows their
        /// conversion. The selection handler looks for it in a combo's Tag.
        /// </summary>
        protected class ControlSet
        {
            public ControlSet(ComboBox cboPrimaryUnit, ComboBox cboSecondUnit, TextBox txtConversion)
            {
                m_TxtConversion = txtConversion;
                m_CboPrimaryUnit = cboPrimaryUnit;
                m_CboSecondaryUnit = cboSecondUnit;
            }

            public TextBox m_TxtConversion;
            public ComboBox m_CboPrimaryUnit;
            public ComboBox m_CboSecondaryUnit;

        }
        #endregion Inner class

    }
}
