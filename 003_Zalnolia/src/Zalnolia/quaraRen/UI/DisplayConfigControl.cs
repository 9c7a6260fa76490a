/*
 * Lets the user edit the display settings of four scales: decimal places, primary and secondary
 * unit, unit conversion factor, graduation and a view flag. Initialize reads each scale from the
 * ISAC device into the shared AppManager.WeighManager.ScaleConfigs array, then shows that array in
 * the controls. Saving runs the other way: on-screen values go into the shared array, the array
 * goes to the device while the weigh access timer is suspended, and the unit list is written. All
 * unit combos show one shared unit list; choosing "[New]" opens a keypad whose entry adds a unit
 * and refreshes every unit combo. The File menu stores or loads the four configurations through
 * ScaleConfig's static routines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Zalnolia.quaraRen.Data;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
    public partial class DisplayConfigControl : BaseUserControl
    {
        /// <summary>
        /// Groups one row's primary combo, secondary combo and conversion box. The same instance is
        /// put in both combos' Tag so the selection handler can reach the row's other controls.
        /// </summary>
        protected class ControlSet
        {
            public System.Windows.Forms.TextBox m_TxtConversion;
            public System.Windows.Forms.ComboBox m_CboPrimaryUnit;
            public System.Windows.Forms.ComboBox m_CboSecondaryUnit;
            public ControlSet(ComboBox cboPrimaryUnit, ComboBox cboSecondUnit, TextBox txtConversion)
            {
                m_TxtConversion = txtConversion;
                m_CboPrimaryUnit = cboPrimaryUnit;
                m_CboSecondaryUnit = cboSecondUnit;
            }
        }        

        /// <summary>
        /// Holds the unit list and the conversion factor for each unit pair. It is loaded in Init
        /// and written after save, store and adding a unit.
        /// </summary>
        private Zalnolia.quaraRen.Data.UnitController m_UnitController = new UnitController();        
        /// <summary>
        /// One keypad serves all unit combos; its Tag records which combo opened it, and the
        /// entered and canceled handlers read it back.
        /// </summary>
        private Zalnolia.Controls.Input.KeypadControl m_Keypad = new Zalnolia.Controls.Input.KeypadControl();
        /// <summary>
        /// Every combo bound to the unit list, so adding a unit can refresh them all.
        /// </summary>
        private List<System.Windows.Forms.ComboBox> m_lstUnitCombo = new List<System.Windows.Forms.ComboBox>();
        
        public DisplayConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: Init binds the combos before DisplayScaleConfig sets their Text, and
        /// DownloadFromISAC fills ScaleConfigs before it is shown. If the download fails, the
        /// status event is raised and whatever ScaleConfigs already held is displayed.
        /// </summary>
        public override void Initialize()
        {
            Init();
            DownloadFromISAC();
            DisplayScaleConfig();
        }        
        
        #region UI Controller
        
        /// <summary>
        /// The unit list is loaded first because BindingCombos binds to m_UnitController.Units.
        /// Exceptions become a status event, so Initialize still goes on to the next steps.
        /// </summary>
        private void Init()
        {
            try
            {
                m_UnitController.Load();

                BindingCombos(cboPrimaryUnit1, cboSecondUnit1, m_UnitController.Units, txtConversion1);
                BindingCombos(cboPrimaryUnit2, cboSecondUnit2, m_UnitController.Units, txtConversion2);
                BindingCombos(cboPrimaryUnit3, cboSecondUnit3, m_UnitController.Units, txtConversion3);
                BindingCombos(cboPrimaryUnit4, cboSecondUnit4, m_UnitController.Units, txtConversion4);                

                m_Keypad.OnEntered += new EventHandler(OnKeypadEntered);
                m_Keypad.OnCanceled += new EventHandler(OnKeypadCanceled);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }        
        
        /// <summary>
        /// The view byte is a bit mask with bit (scale - 1) set for a visible scale. Example: view
        /// 5 (binary 101), scale 3 gives mask 4, and 4 &amp; 5 = 4, so true; scale 2 gives mask 2,
        /// and 2 &amp; 5 = 0, so false.
        /// </summary>
        private bool ViewEnabled(byte view, byte scale)
        {
            byte mask = (byte)Math.Pow(2, scale - 1);
            return ((mask & view) == mask);
        }

        /// <summary>
        /// Copies ScaleConfigs[0..3] into rows 1..4, showing an empty unit as "[None]". The
        /// conversion boxes are not written here; they change only through the selection handler.
        /// </summary>
        private void DisplayScaleConfig()
        {
            ScaleConfig scale = AppManager.WeighManager.ScaleConfigs[0];
            this.cboPrimaryUnit1.Text = DefaultData(scale.PrimaryUnit, true);
            this.cboSecondUnit1.Text = DefaultData(scale.SecondUnit, true);
            this.cboDecimal1.Text = scale.PrimaryDecimalPos.ToString();
            this.cboGraduation1.Text = scale.Graduation.ToString();
            this.chkView1.Checked = scale.View;

            scale = AppManager.WeighManager.ScaleConfigs[1];
            this.cboPrimaryUnit2.Text = DefaultData(scale.PrimaryUnit, true);
            this.cboSecondUnit2.Text = DefaultData(scale.SecondUnit, true);
            this.cboDecimal2.Text = scale.PrimaryDecimalPos.ToString();
            this.cboGraduation2.Text = scale.Graduation.ToString();
            this.chkView2.Checked = scale.View;

            scale = AppManager.WeighManager.ScaleConfigs[2];
            this.cboPrimaryUnit3.Text = DefaultData(scale.PrimaryUnit, true);
            this.cboSecondUnit3.Text = DefaultData(scale.SecondUnit, true);
            this.cboDecimal3.Text = scale.PrimaryDecimalPos.ToString();
            this.cboGraduation3.Text = scale.Graduation.ToString();
            this.chkView3.Checked = scale.View;

            scale = AppManager.WeighManager.ScaleConfigs[3];
            this.cboPrimaryUnit4.Text = DefaultData(scale.PrimaryUnit, true);
            this.cboSecondUnit4.Text = DefaultData(scale.SecondUnit, true);
            this.cboDecimal4.Text = scale.PrimaryDecimalPos.ToString();
            this.cboGraduation4.Text = scale.Graduation.ToString();
            this.chkView4.Checked = scale.View;            

            // A row left on the "[New]" entry is moved to "[None]", so a displayed config never
            // sits on the add-unit item.
            SetDefaultDataForAll();
        }

        /// <summary>
        /// Any parse failure, including null or empty text, returns defaultValue. Parsing uses the
        /// current culture.
        /// </summary>
        private float ParseFloat(string value, float defaultValue)
        {
            try
            {
                return float.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// "[None]" is turned back into an empty unit name. Decimal position falls back to 0 and
        /// conversion to 1, while a bad graduation keeps the object's current value. The conversion
        /// is also stored in the unit controller under the raw combo texts, so picking the same
        /// pair later shows it again.
        /// </summary>
        private void UpdateScaleConfig(ScaleConfig scale, string priUnit, string SecUnit, 
            string priDecimalPos, string conversion, string graduation, bool bChecked)
        {
            scale.PrimaryUnit = DefaultData(priUnit, false);
            scale.SecondUnit = DefaultData(SecUnit, false);
            scale.PrimaryDecimalPos = ParseFloat(priDecimalPos, 0);
            scale.Convertion = ParseFloat(conversion, 1);
            scale.Graduation = ParseFloat(graduation, scale.Graduation);
            scale.View = bChecked;
            m_UnitController.SetConversion(priUnit, SecUnit, scale.Convertion);
        }

        /// <summary>
        /// Moves the on-screen values into the shared array that WriteToISAC sends.
        /// </summary>
        private void UpdateScaleConfigs()
        {
            UpdateScaleConfigs(AppManager.WeighManager.ScaleConfigs);            
        }

        /// <summary>
        /// Row n goes to lstScales[n - 1], so the array needs at least four elements.
        /// </summary>
        private void UpdateScaleConfigs(ScaleConfig[] lstScales)
        {                     
            UpdateScaleConfig(lstScales[0], cboPrimaryUnit1.Text, cboSecondUnit1.Text,
                cboDecimal1.Text, txtConversion1.Text, this.cboGraduation1.Text, this.chkView1.Checked);

            UpdateScaleConfig(lstScales[1], cboPrimaryUnit2.Text, cboSecondUnit2.Text,
                cboDecimal2.Text, txtConversion2.Text, this.cboGraduation2.Text, this.chkView2.Checked);

            UpdateScaleConfig(lstScales[2], cboPrimaryUnit3.Text, cboSecondUnit3.Text,
                cboDecimal3.Text, txtConversion3.Text, this.cboGraduation3.Text, this.chkView3.Checked);

            UpdateScaleConfig(lstScales[3], cboPrimaryUnit4.Text, cboSecondUnit4.Text,
                cboDecimal4.Text, txtConversion4.Text, this.cboGraduation4.Text, this.chkView4.Checked);
        }

        /// <summary>
        /// Builds four new ScaleConfig objects numbered 1 to 4 and fills them from the screen. This
        /// leaves the shared array untouched, so storing to file does not change what the device
        /// write uses.
        /// </summary>
        private ScaleConfig[] GetScaleConfig()
        {
            ScaleConfig[] lstScales = new ScaleConfig[4];
            for (byte i = 1; i <= 4; i++)
            {
                lstScales[i - 1] = new ScaleConfig(i);
            }

            UpdateScaleConfigs(lstScales);
            return lstScales;
        }

        #endregion

        #region ISAC Connection

        /// <summary>
        /// Reads the view mask once, then each scale's display settings into the shared array,
        /// setting View from the mask by ScaleNum. An exception stops the remaining reads; scales
        /// already read keep their new values.
        /// </summary>
        private void DownloadFromISAC()
        {
            try
            {
                byte view = AppManager.WeighManager.ISACProcess.ReadDisplayView();

                ScaleConfig scale = AppManager.WeighManager.ScaleConfigs[0];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scale);
                scale.View = ViewEnabled(view, scale.ScaleNum);
                
                scale = AppManager.WeighManager.ScaleConfigs[1];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scale);
                scale.View = ViewEnabled(view, scale.ScaleNum);
                
                scale = AppManager.WeighManager.ScaleConfigs[2];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scale);
                scale.View = ViewEnabled(view, scale.ScaleNum);
                
                scale = AppManager.WeighManager.ScaleConfigs[3];
                AppManager.WeighManager.ISACProcess.ReadScaleDisplay(scale);
                scale.View = ViewEnabled(view, scale.ScaleNum);
            }
            catch (Exception ex)
            {                
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        /// <summary>
        /// The access timer is suspended so periodic device access does not run during the write.
        /// The finally block restarts it whether or not the write succeeded. Failures are shown and
        /// reported but not rethrown, so the caller continues.
        /// </summary>
        private void WriteToISAC()
        {            
            try
            {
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
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        #endregion
                    
        #region combo controller

        /// <summary>
        /// DropDownList limits both combos to listed units, which keeps the "[New]" and "[None]"
        /// checks on exact list entries.
        /// </summary>
        private void BindingCombos(ComboBox cboPrimary, ComboBox cboSecond, 
            List<UnitConfig> lstUnits, TextBox txtConversion)
        {
            ControlSet csSet = new ControlSet(cboPrimary, cboSecond, txtConversion);
            cboPrimary.Tag = csSet;
            cboSecond.Tag = csSet;

            cboPrimary.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSecond.DropDownStyle = ComboBoxStyle.DropDownList;
            
            BindingCombo(cboPrimary, lstUnits);
            BindingCombo(cboSecond, lstUnits);
        }

        /// <summary>
        /// Each combo gets its own BindingSource over the same list: the contents are shared, but
        /// each combo keeps its own selection. The handler is detached while binding because
        /// binding the primary combo can change its selection before the secondary combo is bound.
        /// If the handler ran then, it would call ToString on a null SelectedValue.
        /// </summary>
        private void BindingCombo(ComboBox cbo, List<UnitConfig> lstUnits)
        {            
            UnRegisterEvent(cbo);

            BindingSource bsUnit = new BindingSource(lstUnits, null);
            cbo.DataSource = bsUnit;
            cbo.DisplayMember = "UnitName";

            RegisterEvent(cbo);

            m_lstUnitCombo.Add(cbo);
        }

        private void RegisterEvent(ComboBox cbo)
        {
            cbo.SelectedIndexChanged += new EventHandler(cboUnit_SelectedIndexChanged);
        }

        /// <summary>
        /// Removing a new delegate works because delegates to the same method and target compare
        /// equal. Removing one that was never added does nothing.
        /// </summary>
        private void UnRegisterEvent(ComboBox cbo)
        {
            cbo.SelectedIndexChanged -= new EventHandler(cboUnit_SelectedIndexChanged);
        }

        /// <summary>
        /// "[New]" opens the keypad only when the control has a top-level host. After that,
        /// whatever unit is chosen, the stored factor for the row's current pair overwrites the
        /// conversion box, replacing any typed value.
        /// </summary>
        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbo = sender as ComboBox;
            if (cbo.SelectedValue != null && cbo.SelectedValue.ToString() == "[New]"
                && this.TopLevelControl != null)
            {
                m_Keypad.Tag = sender;
                m_Keypad.Show(this.TopLevelControl as Form);
            }

            ControlSet csSet = cbo.Tag as ControlSet;
            if (csSet != null)
            {
                string priUnit = csSet.m_CboPrimaryUnit.SelectedValue.ToString();
                string secUnit = csSet.m_CboSecondaryUnit.SelectedValue.ToString();
                float conversion = m_UnitController.GetConversion(priUnit, secUnit);
                csSet.m_TxtConversion.Text = conversion.ToString();
            }
        }

        /// <summary>
        /// Moves the combo that opened the keypad back to the "[None]" entry, so "[New]" is not
        /// left selected.
        /// </summary>
        private void OnKeypadCanceled(object sender, EventArgs e)
        {
            ComboBox cbo = m_Keypad.Tag as ComboBox;
            cbo.SelectedItem = (object)m_UnitController.FindUnit("[None]");
        }

        /// <summary>
        /// A unit already in the list is only selected, not added again. For a new unit, each bound
        /// combo is reset with its handler detached, and its Position is saved and restored so it
        /// keeps its place. The unit list is then written, and the entered unit is selected in the
        /// combo that opened the keypad.
        /// </summary>
        private void OnKeypadEntered(object sender, EventArgs e)
        {
            try
            {
                ComboBox cbo = m_Keypad.Tag as ComboBox;
                if (!m_UnitController.Contains(m_Keypad.EnteredText))
                {
                    m_UnitController.AddUnit(m_Keypad.EnteredText);
                                       
                    foreach (ComboBox combo in m_lstUnitCombo)
                    {
                        UnRegisterEvent(combo);
                        BindingSource bs = combo.DataSource as BindingSource;
                        int position = bs.Position;
                        bs.ResetBindings(false);
                        bs.Position = position;
                        RegisterEvent(combo);
                    }

                    m_UnitController.Write();
                }
                cbo.SelectedItem = (object)m_UnitController.FindUnit(m_Keypad.EnteredText);
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }

        #endregion

        #region UI Event Handler

        /// <summary>
        /// Order: screen to shared array, array to device, then the unit list, which includes the
        /// conversions recorded by UpdateScaleConfig.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateScaleConfigs();                
                WriteToISAC();
                m_UnitController.Write();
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
            Form frm = this.TopLevelControl as Form;
            frm.Close();
        }
        #endregion

        #region Others
        /// <summary>
        /// bLoadOrSave true is the load direction: null or empty becomes "[None]". False is the
        /// save direction: "[None]" becomes empty. Example: "" gives "[None]" on display, and that
        /// gives "" again on save.
        /// </summary>
        private string DefaultData(string comboValue, bool bLoadOrSave)
        {
            if (bLoadOrSave)
            {
                if (string.IsNullOrEmpty(comboValue))
                {
                    return "[None]";
                }
                return comboValue;
                
            }
            else
            {
                if (comboValue.Equals("[None]"))
                {
                    return string.Empty;
                }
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

        /// <summary>
        /// Pops up the Store/Get menu on the hosting form at btnFile's Location.
        /// </summary>
        private void btnFile_Click(object sender, EventArgs e)
        {
            Form frm = this.TopLevelControl as Form;
            myContextMenu.Show(frm, this.btnFile.Location);
        }

        /// <summary>
        /// Stores the on-screen values, not the shared array. The unit list is written first. A
        /// success message appears only when WriteDisplayConfig returns true; a false result shows
        /// nothing.
        /// </summary>
        private void menuItemStore_Click(object sender, EventArgs e)
        {
            try
            {
                ScaleConfig[] lstScales = GetScaleConfig();
                m_UnitController.Write();

                if (ScaleConfig.WriteDisplayConfig(lstScales))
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

        /// <summary>
        /// After a successful load the screen is refreshed from the shared array. The device write
        /// is offered only when ISAC is ready, with No as the default button. WriteToISAC sends the
        /// shared array as it stands, without reading back the screen.
        /// </summary>
        private void menuItemGet_Click(object sender, EventArgs e)
        {            
            try
            {
                if (ScaleConfig.LoadDisplayConfig())
                {
                    DisplayScaleConfig();

                    if (AppManager.WeighManager.ISACProcess.IsReady)
                    {
                        DialogResult dr = MessageBox.Show("Would you like to override display scale config " 
                            + "in ISAC device?", "quaraRen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                        else
                        {
                            WriteToISAC();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RaiseStatusChangedEvent(this, ex.Message);
            }
        }
        #endregion
    }
}
