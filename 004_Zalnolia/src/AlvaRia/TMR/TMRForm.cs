/*
 * Hosts the main window of the weighing application: a ration control fills the client area, and
 * the menus open settings, calibration and data-transfer dialogs. The constructor builds the
 * designer components, adjusts window chrome off WinCE, and fills the feeder submenu from
 * AppManager.RationManager. OnLoad binds AppManager.WeighManager to this form, loads its ISAC
 * configuration, subscribes to its events and starts the weigh timer, then initializes the view.
 * Readings, errors and scale changes from the weigh manager are passed on to the hosted control
 * through ScaleHandler. OnClosing suspends the timer and detaches those handlers, and every
 * connect path resumes it at the same 250 interval.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using AlvaRia.TMR.Util;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.UI;
using Zalnolia.quaraRen.Process;
using Zalnolia.quaraRen.UI;
using Zalnolia.quaraRen.Util;
using Microsoft.Win32;

namespace AlvaRia.TMR
{
	/// <summary>
	/// This is the base for control form
	/// 
	/// User may specify different TMR Control View for rendering TMR sequence
	/// in runtime
	/// </summary>
	public class TMRForm : Form
	{                         
       
        /// <summary>
        /// Caption strings passed to ConfigForm when the matching settings dialog is opened.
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
        /// The docked control shown in the form; it is exposed as RationControl and cast to TMRView
        /// and IScaleHandler, so lifecycle and weigh notifications reach it only if it implements
        /// those types.
        /// </summary>
        private RationCtrl myRationCtrl;
		private MenuItem mnuFile;
		private MenuItem mnuOpenRation;
		private MenuItem mnuGetRation;
		private MenuItem mnuSendLoading;
		private MenuItem mnuSendUnloading;
		private MenuItem mnuExit;
		private MenuItem menuItem11;
		private MenuItem mnuConfigISAC;
		private MenuItem mnuConfigCells;
		private MenuItem mnuConfigScale;
		private MenuItem mnuConfigKeypad;
		private MenuItem menuItem5;
		private MenuItem mnuDisplayFormat;
		private MenuItem mnuCalibration;
        private MenuItem mnuTrimcal;
		private MenuItem mnuFeeder;
		private MenuItem menuItem2;
		private MenuItem mnuCalibrationTables;
		private MenuItem mnuAnalogOutput;
		private MenuItem menuItem3;
		private MenuItem mnuCelReading;
		private MenuItem mnuTheoreticalCal;
		private MenuItem mnuIndicator;
		private MenuItem menuItem4;

		/// <summary>
		/// Constructor
		/// </summary>
		public TMRForm()
		{
			// InitializeComponent must run first because InitFeeders adds items to mnuFeeder,
			// which is created there.
			InitializeComponent();

            WinLayout();
            InitFeeders();
		}

        ///<summary>
        /// Constructor
        ///</summary>
        ///<param name="caption">form caption</param>
        ///<param name="feeder">feeder </param>
        public TMRForm(String caption, String feeder)
            : this()
        {
            // Replaces the designer caption "TMR Navigator"; the feeder argument is not read here.
            this.Text = caption;
        }

        /// <summary>
        /// Called once from OnLoad; calling it again would attach each handler a second time,
        /// because C# events keep duplicate subscriptions.
        /// </summary>
        private void RegisterEvents()
        {
            AppManager.WeighManager.StartStopEvent += new ISACEventHandler(OnISACConnected);
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged += new WeighChangedHandler(WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError += new ErrorInfoHandler(ErrorInfo);
            AppManager.WeighManager.OnScaleChanged += new Zalnolia.quaraRen.Process.InitializeScale(OnScaleChanged);
            AppManager.WeighManager.WeighAccessTimer.Parent = this;
            // Start comes after every handler is attached, so notifications raised by the first
            // ticks reach this form.
            AppManager.WeighManager.WeighAccessTimer.Start(250);
        }

        /// <summary>
        /// Appends one submenu item per feeder name, each routed to mnu_Click, and shows the
        /// current feeder in brackets on the top-level item, e.g. "A" becomes "[A]". An empty
        /// feeder list leaves the submenu empty but still sets the label. Items are only appended,
        /// so a caller must clear the submenu before calling this again.
        /// </summary>
        private void InitFeeders()
        {            
            foreach (string feederName in AppManager.RationManager.Feeders)
            {
                MenuItem item = new MenuItem();
                item.Text = feederName;
                item.Click += new EventHandler(mnu_Click);
                mnuFeeder.MenuItems.Add(item);
            }
            mnuFeeder.Text = String.Format("[{0}]", AppManager.RationManager.CurrentFeeder);
        }

        private void mnu_Click(object sender, EventArgs e)
        {
            // Senders that are not MenuItem are ignored; the label is changed before the feeder is
            // set, so it shows the choice even if SetFeeder throws.
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                mnuFeeder.Text = "[" + item.Text + "]";
                AppManager.RationManager.SetFeeder(item.Text);
            }
        }

        /// <summary>
        /// Gets Ration Control (display for Ration sequence)
        /// </summary>
        public Control RationControl
        { 
            get { return myRationCtrl; }
        }

        /// <summary>
        /// Return Feeder
        /// </summary>
        public MenuItem FeederMenu
        {
            get { return mnuFeeder; }
        }

        /// <summary>
        /// Layout changes to best suit screen resolution
        /// </summary>
        private void WinLayout()
        {
            // Only off WinCE are the maximize and minimize boxes removed and the form centered; on
            // WinCE the designer values stay. The properties are set by name through reflection.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                PropertyInfo propInfo = this.GetType().GetProperty("MaximizeBox");
                propInfo.SetValue(this, false, null);

                propInfo = this.GetType().GetProperty("MinimizeBox");
                propInfo.SetValue(this, false, null);

                propInfo = this.GetType().GetProperty("StartPosition");
                propInfo.SetValue(this, FormStartPosition.CenterScreen, null);
            }
        }

        private void mnuConfigCells_Click(object sender, EventArgs e)
        {
            ConfigForm frm = new ConfigForm(new LoadCellConfigControl(), LoadCellConfig);
            ShowDialog(frm);
        }

        private void mnuConfigScale_Click(object sender, EventArgs e)
        {
            ConfigForm frm = new ConfigForm(new ScaleConfigControl(), ScaleConfig);
            ShowDialog(frm);
        }

        private void mnuConfigKeypad_Click(object sender, EventArgs e)
        {
            ConfigForm frm = new ConfigForm(new KeyPadControl(), KeyPadConfig);
            ShowDialog(frm);
        }

        private void mnuDisplayFormat_Click(object sender, EventArgs e)
        {
            ConfigForm frm = new ConfigForm(new DisplayConfigControl(), DisplayConfig);
            ShowDialog(frm);
        }

        protected override void OnActivated(EventArgs e)
        {
            // The view is told it is active before the base event is raised; the screen rotation
            // reset on WinCE happens afterwards.
            TMRView view = RationControl as TMRView;
            if (view != null) { view.ActiveView(); }

            base.OnActivated(e);

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                ScreenUtil.Rotate0();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            TMRView view = RationControl as TMRView;
            if (view != null) { view.DeactiveView(); }

            base.OnDeactivate(e);
        }

        /// <summary>
        /// Every exception, including a base.OnLoad failure, is caught and shown in a message box.
        /// If something fails before RegisterEvents, the form shows with no weigh updates.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {            
            try
            {
                base.OnLoad(e);

                // The weigh manager gets this form as parent before its configuration is loaded
                // and before its timer is started in RegisterEvents.
                AppManager.WeighManager.SetParent(this);

                // When the configuration does not load, BTComPortFrm is shown modally, and loading
                // goes on to RegisterEvents whatever that dialog returns.
                if (!AppManager.WeighManager.ISACConfig.Load())
                {
                    BTComPortFrm frm = new BTComPortFrm();
                    frm.ShowDialog();
                }

                RegisterEvents();


                // The view is initialized only after the weigh events are wired, so it is set up
                // with notifications already flowing.
                TMRView view = RationControl as TMRView;
                if (view != null) { view.InitView(); }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void OnISACConnected(object args)
        {
            // The event may arrive on a non-UI thread; Invoke re-runs this method synchronously on
            // the UI thread, and the return stops the body from running a second time on the
            // calling thread.
            if (InvokeRequired)
            {
                ISACEventHandler handler = new ISACEventHandler(OnISACConnected);
                Invoke(handler, new object[] { args });
                return;
            }
            // args must be a boxed bool, or this cast throws. Only a connect resumes the timer at
            // 250; a disconnect just reports the text and leaves the timer state unchanged.
            bool connected = (bool)args;
            if (connected)
            {
                ScaleHandler.ErrorInfo("Connected");
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
            else
            {
                ScaleHandler.ErrorInfo("Not connected");
            }
        }

        private IScaleHandler ScaleHandler
        {
            // A null result is never checked by the callers, so the hosted control must implement
            // IScaleHandler.
            get { return this.RationControl as IScaleHandler; }
        }

        /// <summary>
        /// Weigh Event Handler
        /// </summary>
        /// <param name="scale">scale</param>
        /// <param name="weigh">weigh value</param>
        public void WeighChanged(byte scale, float weigh)
        { 
            // Forwarded on the caller's thread, with no InvokeRequired check, unlike the
            // connection and scale-change handlers.
            ScaleHandler.WeighChanged(scale, weigh);
        }

        private void OnScaleChanged(Zalnolia.quaraRen.Data.ScaleConfig config)
        {
            // Same marshalling as OnISACConnected: re-enter on the UI thread through Invoke, then
            // return.
            if (InvokeRequired)
            {
                InitializeScale scale = new InitializeScale(this.OnScaleChanged);
                Invoke(scale, new object[] { config });
                return;
            }
            ScaleHandler.InitializeScale(config);
        }


        public void ErrorInfo(string message)
        {
            ScaleHandler.ErrorInfo(message);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {            
            // The timer is suspended before the handlers are removed. Removing with a new delegate
            // instance works because delegate equality compares target and method.
            AppManager.WeighManager.WeighAccessTimer.Suspend();

            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged -= new WeighChangedHandler(WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError -= new ErrorInfoHandler(ErrorInfo);
            AppManager.WeighManager.OnScaleChanged -= new InitializeScale(OnScaleChanged);

            base.OnClosing(e);
        }

        private void mnuConnect_Click(object sender, EventArgs e)
        {
            // Suspend, re-initialize, then resume at the same 250 interval that RegisterEvents
            // starts with.
            AppManager.WeighManager.WeighAccessTimer.Suspend();
            AppManager.WeighManager.Init();

            AppManager.WeighManager.WeighAccessTimer.Resume(250);
        }

        private void mnuConnectSetup_Click(object sender, EventArgs e)
        {
            BTComPortFrm frm = new BTComPortFrm();
            if (ShowDialog(frm) == DialogResult.OK)
            {
            }
        }

        /// <summary>
        /// Resets screen rotation on WinCE before any modal dialog opened through it. The ration
        /// and transfer dialogs call their own ShowDialog directly and skip this step.
        /// </summary>
        private DialogResult ShowDialog(Form form)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                ScreenUtil.Rotate0();

            return form.ShowDialog();
        }

		private void mnuCalibrationTables_Click(object sender, EventArgs e)
		{
			ConfigForm frm = new ConfigForm(new CalibrationTablesControl(), "Calibration Tables");
			ShowDialog(frm);
		}

        private void mnuCalibration_Click(object sender, EventArgs e)
		{
			ConfigForm frm = new ConfigForm(new LinearCalControl(), "Linear Calibration");
			ShowDialog(frm);
		}

        private void mnuTrimcal_Click(object sender, EventArgs e)
        {
            ConfigForm frm = new ConfigForm(new TrimCalControl(), "Trim Cal");
            ShowDialog(frm);
        }

        private void mnuConfigISAC_Click(object sender, EventArgs e)
        {
            ConfigForm frm = new ConfigForm(new ISACConfigControl(), ISACConfig);
            ShowDialog(frm);
        }

		private void mnuAnalogOutput_Click(object sender, EventArgs e)
		{
			ConfigForm frm = new ConfigForm(new AnalogOuputControl(), AnalogOutputConfig);
			ShowDialog(frm);
		}

		private void mnuOpenRation_Click(object sender, EventArgs e)
		{
			// The dialog gets the hosted ration control itself, not a copy of its state.
			OpenRationCtrl ctrl = new OpenRationCtrl(this.myRationCtrl);
			DisplayForm frm = new DisplayForm(ctrl, "Open Ration");
			frm.ShowDialog();
			// Clearing before InitFeeders is required because InitFeeders only appends; the
			// submenu is rebuilt from the feeder list as it stands after the dialog.
			mnuFeeder.MenuItems.Clear();
			InitFeeders();
		}

		private void mnuCelReading_Click(object sender, EventArgs e)
		{
			CellReadingsFrm frm = new CellReadingsFrm();
			frm.Init(false);
			ShowDialog(frm);
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			// Suspended here before Close; OnClosing suspends the timer again.
			AppManager.WeighManager.WeighAccessTimer.Suspend();
			this.Close();
		}

		private void mnuIndicator_Click(object sender, EventArgs e)
		{
			// Opens the indicator for whichever scale the weigh manager has selected at the time
			// of the click.
			ScaleDisplayFrm frm = new ScaleDisplayFrm(AppManager.WeighManager.SelectedScale);
			ShowDialog(frm);
		}

		private void mnuTheoreticalCal_Click(object sender, EventArgs e)
		{
			TheoreticalCalCtrl ctrl = new TheoreticalCalCtrl();
			ConfigForm frm = new ConfigForm(ctrl, "Theoretical Calibration");
			ShowDialog(frm);
		}

        private void mnuGetRation_Click(object sender, EventArgs e)
        {
            DownloadRationCtrl ctrl = new DownloadRationCtrl();
            DisplayForm frm = new DisplayForm(ctrl, "Get Rations from PC");
            frm.ShowDialog();
        }

        private void mnuSendLoading_Click(object sender, EventArgs e)
        {
            SendLoadingCtrl ctrl = new SendLoadingCtrl();
            DisplayForm frm = new DisplayForm(ctrl, "Upload loading file to PC");
            frm.ShowDialog();
        }

        private void mnuSendUnloading_Click(object sender, EventArgs e)
        {
            SendUnloadingCtrl ctrl = new SendUnloadingCtrl();
            DisplayForm frm = new DisplayForm(ctrl, "Upload unloading file to PC");
            frm.ShowDialog();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
              if (components != null) 
              {
                components.Dispose();
              }
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuOpenRation = new System.Windows.Forms.MenuItem();
			this.mnuGetRation = new System.Windows.Forms.MenuItem();
			this.mnuSendLoading = new System.Windows.Forms.MenuItem();
			this.mnuSendUnloading = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuConnect = new System.Windows.Forms.MenuItem();
			this.mnuSetupConnect = new System.Windows.Forms.MenuItem();
			this.mnuReconnect = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuCalibration = new System.Windows.Forms.MenuItem();
			this.mnuTheoreticalCal = new System.Windows.Forms.MenuItem();
			this.mnuTrimcal = new System.Windows.Forms.MenuItem();
			this.mnuCalibrationTables = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuCelReading = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuIndicator = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuConfigISAC = new System.Windows.Forms.MenuItem();
			this.mnuConfigCells = new System.Windows.Forms.MenuItem();
			this.mnuConfigScale = new System.Windows.Forms.MenuItem();
			this.mnuConfigKeypad = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuDisplayFormat = new System.Windows.Forms.MenuItem();
			this.mnuAnalogOutput = new System.Windows.Forms.MenuItem();
			this.mnuFeeder = new System.Windows.Forms.MenuItem();
			this.myRationCtrl = new AlvaRia.TMR.UI.RationCtrl();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.Add(this.mnuFile);
			this.mnuMain.MenuItems.Add(this.mnuConnect);
			this.mnuMain.MenuItems.Add(this.mnuTools);
			this.mnuMain.MenuItems.Add(this.mnuFeeder);
			// 
			// mnuFile
			// 
			this.mnuFile.MenuItems.Add(this.mnuOpenRation);
			this.mnuFile.MenuItems.Add(this.mnuGetRation);
			this.mnuFile.MenuItems.Add(this.mnuSendLoading);
			this.mnuFile.MenuItems.Add(this.mnuSendUnloading);
			this.mnuFile.MenuItems.Add(this.menuItem11);
			this.mnuFile.MenuItems.Add(this.mnuExit);
			this.mnuFile.Text = "File";
			// 
			// mnuOpenRation
			// 
			this.mnuOpenRation.Text = "Open Ration";
			this.mnuOpenRation.Click += new System.EventHandler(this.mnuOpenRation_Click);
			// 
			// mnuGetRation
			// 
			this.mnuGetRation.Text = "Get Rations from PC";
			this.mnuGetRation.Click += new System.EventHandler(this.mnuGetRation_Click);
			// 
			// mnuSendLoading
			// 
			this.mnuSendLoading.Text = "Upload loading file to PC";
			this.mnuSendLoading.Click += new System.EventHandler(this.mnuSendLoading_Click);
			// 
			// mnuSendUnloading
			// 
			this.mnuSendUnloading.Text = "Upload unloading file to PC";
			this.mnuSendUnloading.Click += new System.EventHandler(this.mnuSendUnloading_Click);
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
			this.mnuTools.MenuItems.Add(this.mnuTheoreticalCal);
			this.mnuTools.MenuItems.Add(this.mnuTrimcal);
			this.mnuTools.MenuItems.Add(this.mnuCalibrationTables);
			this.mnuTools.MenuItems.Add(this.menuItem3);
			this.mnuTools.MenuItems.Add(this.mnuCelReading);
			this.mnuTools.MenuItems.Add(this.menuItem2);
			this.mnuTools.MenuItems.Add(this.mnuIndicator);
			this.mnuTools.MenuItems.Add(this.menuItem4);
			this.mnuTools.MenuItems.Add(this.mnuSettings);
			this.mnuTools.Text = "Tools";
			// 
			// mnuCalibration
			// 
			this.mnuCalibration.Text = "Measured Calibration";
			this.mnuCalibration.Click += new System.EventHandler(this.mnuCalibration_Click);
			// 
			// mnuTheoreticalCal
			// 
			this.mnuTheoreticalCal.Text = "Theoretical Calibration ";
			this.mnuTheoreticalCal.Click += new System.EventHandler(this.mnuTheoreticalCal_Click);
			// 
			// mnuTrimcal
			// 
			this.mnuTrimcal.Text = "TrimCal Calibration";
			this.mnuTrimcal.Click += new System.EventHandler(this.mnuTrimcal_Click);
			// 
			// mnuCalibrationTables
			// 
			this.mnuCalibrationTables.Text = "Calibration Tables";
			this.mnuCalibrationTables.Click += new System.EventHandler(this.mnuCalibrationTables_Click);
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
			// mnuIndicator
			// 
			this.mnuIndicator.Text = "Indicator ";
			this.mnuIndicator.Click += new System.EventHandler(this.mnuIndicator_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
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
			this.myRationCtrl.Size = new System.Drawing.Size(240, 268);
			this.myRationCtrl.TabIndex = 0;
			// 
			// TMRForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.myRationCtrl);
			this.Menu = this.mnuMain;
			this.MinimizeBox = false;
			this.Name = "TMRForm";
			this.Text = "TMR Navigator";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
