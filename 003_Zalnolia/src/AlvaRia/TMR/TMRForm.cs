/*
 * Main window of the TMR manager. It hosts a RationCtrl that fills the client area, plus menus for
 * files, connection, calibration, settings and feeder choice. At construction it subscribes to
 * events of AppManager.WeighManager and starts its WeighAccessTimer with 250. From then on, weight
 * readings, comm errors, connection changes and scale configuration changes are forwarded to the
 * RationCtrl through IScaleHandler, with connection and scale changes first moved onto the UI
 * thread. The configuration, calibration, cell reading and connection setup dialogs open through
 * the private ShowDialog, which calls ScreenUtil.Rotate0 on Windows CE, while OnActivated calls
 * Rotate90.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Zalnolia.quaraRen.UI;
using AlvaRia.TMR.UI;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Data;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Util;
using Zalnolia.quaraRen.Process;

namespace AlvaRia.TMR
{
    public class TMRForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Titles handed to ConfigForm by the settings menu handlers; changing one changes the
        /// caption of that dialog.
        /// </summary>
        public const string ISACConfig = "ISAC Configuration";
        public const string ScaleConfig = "Scale Configuration";
        public const string KeyPadConfig = "Keypad Configuration";
        public const string LoadCellConfig = "Load Cell Configuration";
        public const string DisplayConfig = "Display Configuration";
        public const string SetPointConfig = "Set Points";
        public const string AnalogOutputConfig = "Analog Outputs";
        public const string Preferences = "Preferences";
        private System.ComponentModel.IContainer components;

        private MainMenu mnuMain;
        private MenuItem mnuConnect;
        private MenuItem mnuSetupConnect;
        private MenuItem mnuReconnect;
        private MenuItem mnuSettings;
        private MenuItem mnuTools;
        /// <summary>
        /// Receives everything this form forwards: RationControl returns it, view activation casts
        /// it to TMRView, and weights, errors and scale setup reach it cast to IScaleHandler.
        /// </summary>
        private AlvaRia.TMR.UI.RationCtrl myRationCtrl;
        private MenuItem mnuFile;
        private MenuItem mnuOpenRation;
        private MenuItem mnuExit;
        private MenuItem menuItem11;
        private MenuItem mnuConfigISAC;
        private MenuItem mnuConfigCells;
        private MenuItem mnuConfigScale;
        private MenuItem mnuConfigKeypad;
        private MenuItem menuItem5;
        private MenuItem mnuDisplayFormat;
        private MenuItem mnuAbout;
        private MenuItem mnuCalibration;
        private MenuItem mnuTrimcal;
        private MenuItem menuItem3;
        private MenuItem mnuFeeder;
        private MenuItem menuItem2;
        private MenuItem mnuCalibrationTables;
        private MenuItem mnuAnalogOutput;
        private MenuItem mnuCelReading;

        /// <summary>
        /// InitializeComponent has to run first, because WinLayout changes the form it sets up and
        /// InitFeeders fills mnuFeeder, which it creates.
        /// </summary>
        public TMRForm()
        {
            InitializeComponent();
            WinLayout();
            RegisterEvents();
            InitFeeders();
        }

        /// <summary>
        /// Runs the default constructor, so menus, events and the timer are already set up, then
        /// replaces the designer title "TMR Manager" with the given caption.
        /// </summary>
        public TMRForm(string caption, string feeder)
            : this()
        {
            this.Text = caption;
        }
      
        /// <summary>
        /// Handlers are attached before the timer is started, so the first readings and errors
        /// already find them.
        /// </summary>
        private void RegisterEvents()
        {
            AppManager.WeighManager.StartStopEvent += new ISACEventHandler(OnISACConnected);
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged += new WeighChangedHandler(WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError += new ErrorInfoHandler(ErrorInfo);
            AppManager.WeighManager.OnScaleChanged += new InitializeScale(OnScaleChanged);
            AppManager.WeighManager.WeighAccessTimer.Start(250);
        }

        /// <summary>
        /// Adds one submenu item per name in RationManager.Feeders, all sharing mnu_Click, and
        /// shows the current feeder in brackets as the top-level text. With no feeders the submenu
        /// stays empty but the bracketed current feeder is still shown.
        /// </summary>
        private void InitFeeders()
        {
            foreach (string feeder in AppManager.RationManager.Feeders)
            {
                MenuItem item = new MenuItem();
                item.Text = feeder;
                item.Click += new EventHandler(mnu_Click);
                mnuFeeder.MenuItems.Add(item);
            }
            mnuFeeder.Text = string.Format("[{0}]", AppManager.RationManager.CurrentFeeder);
        }

        /// <summary>
        /// The clicked item's text serves both as the new label, in the same bracket format as
        /// InitFeeders (text X becomes "[X]"), and as the name passed to SetFeeder. Senders that
        /// are not MenuItems are ignored.
        /// </summary>
        void mnu_Click(object sender, EventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                mnuFeeder.Text = "[" + item.Text + "]";
                AppManager.RationManager.SetFeeder(item.Text);
            }
        }

        /// <summary>
        /// Typed as Control; OnActivated, OnDeactivate and OnLoad cast it to TMRView and skip their
        /// view call when the cast yields null.
        /// </summary>
        public Control RationControl
        {
            get { return this.myRationCtrl; }
        }

        public MenuItem FeederMenu
        {
            get { return this.mnuFeeder; }
        }

        /// <summary>
        /// Looks up MaximizeBox, MinimizeBox and StartPosition by name at run time and sets them
        /// only off Windows CE. The window then cannot be maximised or minimised and opens centred
        /// on screen; on Windows CE the form stays as designed.
        /// </summary>
        private void WinLayout()
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                PropertyInfo info = this.GetType().GetProperty("MaximizeBox");
                info.SetValue(this, false, null);

                info = this.GetType().GetProperty("MinimizeBox");
                info.SetValue(this, false, null);

                info = this.GetType().GetProperty("StartPosition");
                info.SetValue(this, FormStartPosition.CenterScreen, null);
            }
        }

        private void mnuConfigCells_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new LoadCellConfigControl(), LoadCellConfig);
            ShowDialog(form);
        }

        private void mnuConfigScale_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new ScaleConfigControl(), ScaleConfig);
            ShowDialog(form);
        }

        private void mnuConfigKeypad_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new KeyPadControl(), KeyPadConfig);
            ShowDialog(form);
        }

        private void mnuDisplayFormat_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new DisplayConfigControl(), DisplayConfig);

            ShowDialog(form);
        }

        /// <summary>
        /// The view is activated before the base event is raised. On Windows CE, Rotate90 then
        /// runs, reversing the Rotate0 that ShowDialog applies before each dialog once this form is
        /// active again.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            TMRView view = this.RationControl as TMRView;
            if (null != view)
            {
                view.ActiveView();
            }

            base.OnActivated(e);

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                ScreenUtil.Rotate90();
            }           
        }

        /// <summary>
        /// Counterpart of OnActivated: the view is deactivated before the base event, and no screen
        /// rotation happens here.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            TMRView view = this.RationControl as TMRView;
            if (null != view)
            {
                view.DeactiveView();
            }
            base.OnDeactivate(e);
        }

        /// <summary>
        /// Any exception from the base load or from InitView is caught and discarded, so the form
        /// still opens, possibly with a view that was not initialised.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                TMRView view = this.RationControl as TMRView;
                if (null != view)
                {
                    view.InitView();
                }
            }
            catch
            {
            }
            
        }

        #region ISACHandler Implementation

        /// <summary>
        /// Reports the connection state through the scale handler.
        /// </summary>
        private void OnISACConnected(object args)
        {
            // When raised off the UI thread, the call is re-posted there with Invoke, which blocks
            // until it has run. The early return keeps the body from running a second time on the
            // calling thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new ISACEventHandler(OnISACConnected), new object[] { args });
                return;
            }

            // The payload must be a boxed Boolean; any other type makes this unboxing cast throw
            // InvalidCastException.
            Boolean bConnected = (Boolean)args;
            if (bConnected == true)
            {
                ScaleHandler.ErrorInfo("Connected");

                // A connection restarts polling with the same 250 used in RegisterEvents; a lost
                // connection only reports the state and leaves the timer as it is.
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
            else
            {
                ScaleHandler.ErrorInfo("Not connected");
            }
        }

        /// <summary>
        /// myRationCtrl has to implement IScaleHandler: with the as cast, a control that does not
        /// would give null here, and every forwarding call below would throw
        /// NullReferenceException.
        /// </summary>
        private IScaleHandler ScaleHandler
        {
            get { return this.myRationCtrl as IScaleHandler; }
        }

        /// <summary>
        /// Weigh changed event or Weighdata receiver, used to updated view.
        /// </summary>
        /// <param name="scale">The scale number</param>
        /// <param name="weigh">The gross weight</param>
        public void WeighChanged(byte scale, float weigh)
        {
            ScaleHandler.WeighChanged(scale, weigh);
        }

        private void OnScaleChanged(ScaleConfig config)
        {
            // Same UI-thread hop as OnISACConnected, since InitializeScale acts on the control.
            if (this.InvokeRequired)
            {
                this.Invoke(new InitializeScale(OnScaleChanged), new object[] { config });
                return;
            }
            ScaleHandler.InitializeScale(config);
        }

        /// <summary>
        /// This method is called whenever a comm error occurs, it passes the error to the scale handler
        /// </summary>
        /// <param name="message"></param>
        public void ErrorInfo(string message)
        {
            ScaleHandler.ErrorInfo(message);
        }

        #endregion

        protected override void OnClosing(CancelEventArgs e)
        {
            // The timer is suspended first, then the weigh, error and scale-change handlers are
            // removed. Removing a newly created delegate works because delegate equality compares
            // target object and method.
            AppManager.WeighManager.WeighAccessTimer.Suspend();
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged -= new WeighChangedHandler(WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError -= new ErrorInfoHandler(ErrorInfo);
            AppManager.WeighManager.OnScaleChanged -= new InitializeScale(OnScaleChanged);

            base.OnClosing(e);
        }

        private void mnuConnect_Click(object sender, EventArgs e)
        {
            // Polling is suspended while WeighManager.Init runs and restarted with 250 afterwards,
            // so the timer does not poll during reinitialisation.
            AppManager.WeighManager.WeighAccessTimer.Suspend();
            AppManager.WeighManager.Init();
            AppManager.WeighManager.WeighAccessTimer.Start(250);
        }

        /// <summary>
        /// The timer is suspended while the setup dialog is open and restarted when it closes.
        /// </summary>
        private void mnuConnectSetup_Click(object sender, EventArgs e)
        {
            AppManager.WeighManager.WeighAccessTimer.Suspend();
            BTComPortFrm form = new BTComPortFrm();
            ShowDialog(form);
            AppManager.WeighManager.WeighAccessTimer.Start(250);
        }

        /// <summary>
        /// On Windows CE the screen is turned with Rotate0 before the modal dialog is shown;
        /// OnActivated calls Rotate90 when this form is active again.
        /// </summary>
        private DialogResult ShowDialog(Form form)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                ScreenUtil.Rotate0();
            }
            return form.ShowDialog();
        }

        private void mnuCalibrationTables_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new CalibrationTablesControl(), "Calibration Tables");
            ShowDialog(form);
        }

        private void mnuCalibration_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new LinearCalControl(), "Linear Calibration");
            ShowDialog(form);
        }

        private void mnuTrimcal_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new TrimCalControl(), "Trim Cal");
            ShowDialog(form);
        }

        private void mnuConfigISAC_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new ISACConfigControl(), ISACConfig);
            ShowDialog(form);
        }

        private void mnuAnalogOutput_Click(object sender, EventArgs e)
        {
            ConfigForm form = new ConfigForm(new AnalogOuputControl(), AnalogOutputConfig);
            ShowDialog(form);
        }

        /// <summary>
        /// Starts in AppManager.DataFolder and offers only .xml files. A failed Load shows a
        /// message box, but myRationCtrl.Init runs either way, so the control reflects whatever
        /// RationManager holds afterwards. This dialog bypasses the private ShowDialog, so no
        /// rotation is applied.
        /// </summary>
        private void mnuOpenRation_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = AppManager.DataFolder;
            dlg.Filter = "Ration Config File (*.Xml)|*.xml";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (!AppManager.RationManager.Load(dlg.FileName))
                    MessageBox.Show("Error in loading ration!", "TMR Manager");
                myRationCtrl.Init();
            }
        }

        private void mnuCelReading_Click(object sender, EventArgs e)
        {
            CellReadingsFrm form = new CellReadingsFrm();
            form.Init(false);
            ShowDialog(form);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Designer components are disposed only on explicit disposal, not from a finalizer; Form
        /// then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu tree File, Connect, Tools (with Settings nested inside), About and
        /// Feeder, whose items InitFeeders adds later; items with text "-" are separators.
        /// myRationCtrl is docked to fill the 320 by 188 client area, and ControlBox is turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuOpenRation = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuConnect = new System.Windows.Forms.MenuItem();
            this.mnuSetupConnect = new System.Windows.Forms.MenuItem();
            this.mnuReconnect = new System.Windows.Forms.MenuItem();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuCalibration = new System.Windows.Forms.MenuItem();
            this.mnuCalibrationTables = new System.Windows.Forms.MenuItem();
            this.mnuTrimcal = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuCelReading = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuSettings = new System.Windows.Forms.MenuItem();
            this.mnuConfigISAC = new System.Windows.Forms.MenuItem();
            this.mnuConfigCells = new System.Windows.Forms.MenuItem();
            this.mnuConfigScale = new System.Windows.Forms.MenuItem();
            this.mnuConfigKeypad = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuDisplayFormat = new System.Windows.Forms.MenuItem();
            this.mnuAnalogOutput = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.mnuFeeder = new System.Windows.Forms.MenuItem();
            this.myRationCtrl = new AlvaRia.TMR.UI.RationCtrl();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuFile);
            this.mnuMain.MenuItems.Add(this.mnuConnect);
            this.mnuMain.MenuItems.Add(this.mnuTools);
            this.mnuMain.MenuItems.Add(this.mnuAbout);
            this.mnuMain.MenuItems.Add(this.mnuFeeder);
            // 
            // mnuFile
            // 
            this.mnuFile.MenuItems.Add(this.mnuOpenRation);
            this.mnuFile.MenuItems.Add(this.menuItem11);
            this.mnuFile.MenuItems.Add(this.mnuExit);
            this.mnuFile.Text = "File";
            // 
            // mnuOpenRation
            // 
            this.mnuOpenRation.Text = "Open Ration";
            this.mnuOpenRation.Click += new System.EventHandler(this.mnuOpenRation_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // mnuExit
            // 
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuConnect
            // 
            this.mnuConnect.MenuItems.Add(this.mnuSetupConnect);
            this.mnuConnect.MenuItems.Add(this.mnuReconnect);
            this.mnuConnect.Text = "Connect";
            // 
            // mnuSetupConnect
            // 
            this.mnuSetupConnect.Text = "&Setup";
            this.mnuSetupConnect.Click += new System.EventHandler(this.mnuConnectSetup_Click);
            // 
            // mnuReconnect
            // 
            this.mnuReconnect.Text = "&Connect";
            this.mnuReconnect.Click += new System.EventHandler(this.mnuConnect_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.MenuItems.Add(this.mnuCalibration);
            this.mnuTools.MenuItems.Add(this.mnuCalibrationTables);
            this.mnuTools.MenuItems.Add(this.mnuTrimcal);
            this.mnuTools.MenuItems.Add(this.menuItem3);
            this.mnuTools.MenuItems.Add(this.mnuCelReading);
            this.mnuTools.MenuItems.Add(this.menuItem2);
            this.mnuTools.MenuItems.Add(this.mnuSettings);
            this.mnuTools.Text = "Tools";
            // 
            // mnuCalibration
            // 
            this.mnuCalibration.Text = "Measured Calibration";
            this.mnuCalibration.Click += new System.EventHandler(this.mnuCalibration_Click);
            // 
            // mnuCalibrationTables
            // 
            this.mnuCalibrationTables.Text = "Calibration Tables";
            this.mnuCalibrationTables.Click += new System.EventHandler(this.mnuCalibrationTables_Click);
            // 
            // mnuTrimcal
            // 
            this.mnuTrimcal.Text = "TrimCal Calibration";
            this.mnuTrimcal.Click += new System.EventHandler(this.mnuTrimcal_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mnuCelReading
            // 
            this.mnuCelReading.Text = "Cell Readings";
            this.mnuCelReading.Click += new System.EventHandler(this.mnuCelReading_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mnuSettings
            // 
            this.mnuSettings.MenuItems.Add(this.mnuConfigISAC);
            this.mnuSettings.MenuItems.Add(this.mnuConfigCells);
            this.mnuSettings.MenuItems.Add(this.mnuConfigScale);
            this.mnuSettings.MenuItems.Add(this.mnuConfigKeypad);
            this.mnuSettings.MenuItems.Add(this.menuItem5);
            this.mnuSettings.MenuItems.Add(this.mnuDisplayFormat);
            this.mnuSettings.MenuItems.Add(this.mnuAnalogOutput);
            this.mnuSettings.Text = "Settings";
            // 
            // mnuConfigISAC
            // 
            this.mnuConfigISAC.Text = "Configure &ISAC";
            this.mnuConfigISAC.Click += new System.EventHandler(this.mnuConfigISAC_Click);
            // 
            // mnuConfigCells
            // 
            this.mnuConfigCells.Text = "Configure &Cells";
            this.mnuConfigCells.Click += new System.EventHandler(this.mnuConfigCells_Click);
            // 
            // mnuConfigScale
            // 
            this.mnuConfigScale.Text = "Configure &Scale";
            this.mnuConfigScale.Click += new System.EventHandler(this.mnuConfigScale_Click);
            // 
            // mnuConfigKeypad
            // 
            this.mnuConfigKeypad.Text = "Configure &Keypad";
            this.mnuConfigKeypad.Click += new System.EventHandler(this.mnuConfigKeypad_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // mnuDisplayFormat
            // 
            this.mnuDisplayFormat.Text = "Display &Format";
            this.mnuDisplayFormat.Click += new System.EventHandler(this.mnuDisplayFormat_Click);
            // 
            // mnuAnalogOutput
            // 
            this.mnuAnalogOutput.Text = "Analog Output";
            this.mnuAnalogOutput.Click += new System.EventHandler(this.mnuAnalogOutput_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "About";
            // 
            // mnuFeeder
            // 
            this.mnuFeeder.Text = "Feeder";
            // 
            // myRationCtrl
            // 
            this.myRationCtrl.BackColor = System.Drawing.Color.Gainsboro;
            this.myRationCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myRationCtrl.Location = new System.Drawing.Point(0, 0);
            this.myRationCtrl.Name = "myRationCtrl";
            this.myRationCtrl.Size = new System.Drawing.Size(320, 188);
            this.myRationCtrl.TabIndex = 0;
            // 
            // TMRForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 188);
            this.ControlBox = false;
            this.Controls.Add(this.myRationCtrl);
            this.Menu = this.mnuMain;
            this.Name = "TMRForm";
            this.Text = "TMR Manager";
            this.ResumeLayout(false);

        }
    }
}
