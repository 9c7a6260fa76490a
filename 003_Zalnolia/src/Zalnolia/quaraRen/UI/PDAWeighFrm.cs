/*
 * Main weighing window: it puts either a single-scale view or a multi-scale view into pnlScale and
 * passes each weight reading, error and scale change from the shared WeighManager to whichever
 * view is shown. Its menus open configuration and calibration dialogs, and they move the ISAC
 * board's configuration and calibration between the device and files. Handlers that WeighManager
 * can raise from another thread re-invoke themselves on the UI thread. The file and reset commands
 * suspend the weigh timer before they talk to the device and resume it at 250 in a finally block,
 * so polling does not run between their commands. The view in pnlScale is expected to implement
 * IScaleHandler, because ScaleHandler casts the panel's first control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Xml;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;
using Zalnolia.quaraRen.Util;
using AlvaRia.TMR.Manager;
using SerialNET;

namespace Zalnolia.quaraRen.UI
{
	/// <summary>
	/// Main weighing form.
	/// </summary>
	public class PDAWeighFrm : Form
	{
		/// <summary>
		/// These titles are passed to ConfigForm by the Settings handlers below. Inside this class,
		/// the simple name ISACConfig in an expression means this string, so the data class is
		/// written as Data.ISACConfig.
		/// </summary>
		public const string ISACConfig = "ISAC Configuration";
		public const string ScaleConfig = "Scale Configuration";
		public const string KeyPadConfig = "Keypad Configuration";
		public const string LoadCellConfig = "Load Cell Configuration";
		public const string DisplayConfig = "Display Configuration";
		public const string SetPointConfig = "Set Points";
		public const string AnalogOutputConfig = "Analog Outputs";
		public const string Preferences = "Preferences";
		
		
		#region "GUI Controls"
		
		/// <summary>
		/// Dispose releases this container only when it has been set.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MainMenu mnuMain;
		private MenuItem mnuFile;
		private MenuItem mnuSetting;
		private MenuItem mnuTool;
		private MenuItem mnuEdit;
		private MenuItem mnuSave;
		private MenuItem mnuSaveAs;
		private MenuItem menuItem7;
		private MenuItem mnuGetConfig;
		private MenuItem mnuStoreConfig;
		private MenuItem menuItem10;
		private MenuItem mnuExit;
		private MenuItem mnuConfigISAC;
		private MenuItem mnuDisplayFormat;
		private MenuItem menuItem14;
		private MenuItem mnuAnalogOutput;
		private MenuItem mnuSetPoint;
		private MenuItem mnuMeasuredCal;
		private MenuItem mnuTrimCal;
		private MenuItem mnuCelReading;
		private MenuItem menuItem8;
		private MenuItem menuItem9;
		private MenuItem mnuAbout;
		private MenuItem mnuPrint;
		private MenuItem menuItem11;
		private MenuItem mnuLine;
		private MenuItem mnuGetCalibration;
		private MenuItem mnuStoreCalibration;
		private System.Windows.Forms.MenuItem mnuConfigScale;
		private System.Windows.Forms.Panel pnlScale;
		private MenuItem mnuConnection;
		private MenuItem mnuConnect;
		private MenuItem mnuConnectSetup;
		private System.Windows.Forms.MenuItem mnuConfigLoadCell;
		private System.Windows.Forms.MenuItem mnuKeypadConfig;
		private System.Windows.Forms.Timer myTimer;
		private System.Windows.Forms.MenuItem mnuCalibrationTables;
		private System.Windows.Forms.MenuItem mnuISACMonitor;
		private System.Windows.Forms.MenuItem mnuSystemStatus;
		private System.Windows.Forms.MenuItem menuResetISAC;
		
		
		#endregion
		
		
		/// <summary>
		/// InitializeComponent must run first so that pnlScale and the menu items exist when
		/// InitGUI puts a view into the panel and calls InitMenu.
		/// </summary>
		public PDAWeighFrm()
		{
			InitializeComponent();
            InitGUI();

            // Handlers are attached only after InitGUI, so ScaleHandler already finds a view at
            // pnlScale.Controls[0] when the first event arrives.
            RegisterEvents();
		}

        
		/// <summary>
		/// Register all events
		/// </summary>
		private void RegisterEvents()
		{
            // Register ISAC connection 
            AppManager.WeighManager.StartStopEvent += new ISACEventHandler(OnISACConnected);

            // Weigh data from ISAC
			AppManager.WeighManager.WeighAccessTimer.OnWeighChanged += new WeighChangedHandler(this.WeighChanged);
            // ISAC poll back error
			AppManager.WeighManager.WeighAccessTimer.OnError += new ErrorInfoHandler(this.ErrorInfo);

            //Scale Configuration
            AppManager.WeighManager.OnScaleChanged += new InitializeScale(OnScaleChanged);

            // Start the weigh timer once this window exists: its thread hands each reading to it
            AppManager.WeighManager.WeighAccessTimer.Parent = this;
            // The timer is started from Load and not from the constructor. The anonymous delegate
            // cannot be detached later and runs each time Load is raised.
            this.Load += delegate { AppManager.WeighManager.WeighAccessTimer.Start(250); };
		}

        
        #region "GUI"

        /// <summary>
        /// Called by WeighManager when a scale's configuration changes. Off the UI thread, Invoke
        /// calls this same method again on the UI thread and waits for it; the return keeps the
        /// body from running twice.
        /// </summary>
        private void OnScaleChanged(ScaleConfig config)
        {
            // Required for multithreaded access
            if (this.InvokeRequired)
            {
                this.Invoke(new InitializeScale(this.OnScaleChanged), new object[] { config });
                return ;
            }
            // The new configuration goes to whichever view is shown at that moment, single or
            // multi.
            ScaleHandler.InitializeScale(config);
        }
        

        /// <summary>
        /// The StartStopEvent argument is a boxed bool. Any other type makes the cast throw.
        /// </summary>
        private void OnISACConnected(object args)
        {
            // Required for multithreaded access
            if (this.InvokeRequired)
            {
                this.Invoke(new ISACEventHandler(this.OnISACConnected), new object[] { args});
                return ;
            }
            bool status = (bool)args;

            // A connect shows the status and resumes polling at 250. A disconnect only shows the
            // status and leaves the timer as it is.
            if (status)
            {
                ScaleHandler.ErrorInfo("Connected");
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
            else
            {
                ScaleHandler.ErrorInfo("Not connected");
            }
        }

        /// <summary>
        /// Inits the GUI
        /// </summary>
        private void InitGUI()
        {
            // The board's SingleScaleMode setting decides which view the window opens with. The
            // user can later move from the single view to the multi view through OnScaledSwitched.
            if (AppManager.WeighManager.ISACConfig.SingleScaleMode)
            {
                ShowSingleScaleScreen(AppManager.WeighManager.ScaleConfigs);
            }
            else
            {
                ShowMultiScaleScreen();
            }
        }

        /// <summary>
        /// Inits the menu
        /// </summary>
        private void InitMenu(bool bSingleScale)
        {
            // These four items act on one selected scale, so they are enabled only while the
            // single-scale view is active.
            mnuGetCalibration.Enabled = bSingleScale;
            mnuStoreCalibration.Enabled = bSingleScale;
            mnuConfigScale.Enabled = bSingleScale;
            mnuTrimCal.Enabled = bSingleScale;
        }

        /// <summary>
        /// Gets the main menu
        /// </summary>
        /// <returns></returns>
        public MainMenu GetMenu(bool bSingleScale)
    	{
	    	// Lets another host take this form's menu with the items enabled to match its view.
	    	InitMenu(bSingleScale);
    		return mnuMain;
    	}

        /// <summary>
        /// Sets the menu.
        /// </summary>
        /// <param name="mnuMain"></param>
        public void SetMenu(MainMenu mnuMain, bool bSingleScale)
    	{
	    	// InitMenu changes this form's own menu items. The parameter mnuMain hides the field
	    	// of that name, and the parameter is the menu that gets attached.
	    	InitMenu(bSingleScale);
    		this.Menu = mnuMain;
    	}

        /// <summary>
        /// Shows the single scale screen
        /// </summary>
        private void ShowSingleScaleScreen(ScaleConfig[] lstScaleConfigs)
        {
            // The single view receives every ScaleConfig and raises OnScaledSwitched when the user
            // asks for the multi view.
            InitMenu(true);

            ScaleDisplayControl ctrScale = new ScaleDisplayControl(lstScaleConfigs);
            ctrScale.OnScaledSwitched+=new EventHandler(OnScaledSwitched);
            
            DisplayScale(ctrScale);
        }

        private void OnScaledSwitched(object sender, EventArgs e)
        {
            // The single view is removed from the panel, and its subscription goes with it.
            ShowMultiScaleScreen();
        }

        /// <summary>
        /// Shows the multi scale screen.
        /// </summary>
        private void ShowMultiScaleScreen()
        {
            // In the multi view, the one-scale commands are disabled.
            InitMenu(false);
            MultiScalesControl ctrScale = new MultiScalesControl();
            
            // The new control has to be in the panel before its InitGUI runs below.
            DisplayScale(ctrScale);

            // Need to populate again as user control is overridden
            ctrScale.InitGUI();
        }

        /// <summary>
        /// Displays the scale.
        /// </summary>
        /// <param name="ctrlScale">The ctrl scale.</param>
        private void DisplayScale(Control ctrlScale)
        {
            // Suspending layout makes clearing, adding and docking cost one layout pass.
            // Controls.Clear removes the old view but does not dispose it.
            this.SuspendLayout();

            // After this Clear and Add, the panel holds exactly one control, which ScaleHandler
            // reads at index 0.
            pnlScale.Controls.Clear();
            pnlScale.Controls.Add(ctrlScale);
            ctrlScale.Dock = DockStyle.Fill;
			
            this.ResumeLayout();
        }
        #endregion

        #region "MENU"

        /// <summary>
        /// Edit, Save, Save As and the offline handler only show a notice and do nothing else.
        /// </summary>
        private void mnuOpen_Click(object sender, EventArgs e)
		{
			MessageBox.Show("This function is not implemented in phase 1", "PDAWeight");
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			MessageBox.Show("This function is not implemented in phase 1", "PDAWeight");			
		}

		private void mnuSaveAs_Click(object sender, EventArgs e)
		{
			MessageBox.Show("This function is not implemented in phase 1", "PDAWeight");			
		}

		private void mnuOffline_Click(object sender, EventArgs e)
		{
			MessageBox.Show("This function is not implemented in phase 1", "PDAWeight");			
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			// When Tag holds a Form, that form is closed before this one. Closing this form then
			// runs OnClosing, which stops polling and detaches the handlers.
			Form frmInit = this.Tag as Form;

			if (frmInit != null)
			{
				frmInit.Close();
			}

			this.Hide();
			this.Close();
		}

		private void mnuCalibration_Click(object sender, EventArgs e)
		{
			// The calibration controls open in a modal PopupForm, so this window waits until the
			// dialog is closed.
			PopupForm dlg = new PopupForm(new LinearCalControl(), "Linear Calibration");
			dlg.ShowDialog();
		}

		private void mnuTrimCal_Click(object sender, EventArgs e)
		{
			PopupForm dlg = new PopupForm(new TrimCalControl(), "Trim Cal");
			dlg.ShowDialog();
		}

        private void mnuConnectSetup_Click(object sender, EventArgs e)
        {
           // Polling stays suspended while the port dialog is open. It is resumed only on OK;
           // after Cancel it stays suspended until Connect or a connected event resumes it.
           AppManager.WeighManager.WeighAccessTimer.Suspend();

           BTComPortFrm frmPortSetting = new BTComPortFrm();

           if (frmPortSetting.ShowDialog() == DialogResult.OK)
           {
               AppManager.WeighManager.WeighAccessTimer.Resume(250);
           }
        }

        private void mnuConnect_Click(object sender, EventArgs e)
        {
            // WeighManager.Init re-initialises the connection while no poll is in progress.
            AppManager.WeighManager.WeighAccessTimer.Suspend();

            AppManager.WeighManager.Init();

            AppManager.WeighManager.WeighAccessTimer.Resume(250);
        }

		#endregion

		#region "Weigh Event Process"

		/// <summary>
		/// Gets scale handler to process the events
		/// </summary>
		private IScaleHandler ScaleHandler
		{
			get
			{	
				// Returns null when the panel's control does not implement IScaleHandler. An empty
				// panel makes the indexer throw. Only Reset checks for null before using it.
				return pnlScale.Controls[0] as IScaleHandler;
			}
		}

		/// <summary>
		/// Receives the weigh information
		/// </summary>
		/// <param name="weigh"></param>
		public void WeighChanged(byte scale, float weigh)
		{
			  // Subscribed to the timer's OnWeighChanged. Unlike OnScaleChanged and
			  // OnISACConnected, this method does no thread marshaling of its own and calls the
			  // current view directly.
			  ScaleHandler.WeighChanged(scale, weigh);
        }

		/// <summary>
		/// Errors the info.
		/// </summary>
		/// <param name="message">The message.</param>
		public void ErrorInfo(string message)
		{
                // Subscribed to the timer's OnError; the message is shown by the current view.
                ScaleHandler.ErrorInfo(message);
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Polling is suspended before the handlers are removed, so no reading reaches a
			// closing window. Removal works with new delegate instances because delegates compare
			// equal by target and method.
			AppManager.WeighManager.WeighAccessTimer.Suspend();

            // Remove all eventhandlers
            AppManager.WeighManager.WeighAccessTimer.OnWeighChanged -= new WeighChangedHandler(this.WeighChanged);
            AppManager.WeighManager.WeighAccessTimer.OnError -= new ErrorInfoHandler(this.ErrorInfo);
            AppManager.WeighManager.OnScaleChanged -= new InitializeScale(OnScaleChanged);

			base.OnClosing (e);
		}

        private void mnuCelReading_Click(object sender, EventArgs e)
        {
            // Tells the cell readings dialog whether this form currently has a menu attached.
            bool bHost = this.Menu != null;

			CellReadingsFrm cellFrm = new CellReadingsFrm();
            cellFrm.Init(bHost);
            cellFrm.ShowDialog();
        }

		#endregion

		private void mnuConfigLoadCell_Click(object sender, System.EventArgs e)
		{
			// The Settings items below each open a modal ConfigForm that holds one configuration
			// control and has one of the title constants above.
			ConfigForm dlg = new ConfigForm(new LoadCellConfigControl(), LoadCellConfig);
			dlg.ShowDialog();
		}

		private void mnuConfig_Click(object sender, EventArgs e)
		{
			ConfigForm dlg = new ConfigForm(new ISACConfigControl(), ISACConfig);
			dlg.ShowDialog();
		}

		private void mnuConfigScale_Click(object sender, EventArgs e)
		{
            ConfigForm dlg = new ConfigForm(new ScaleConfigControl(), ScaleConfig);
			dlg.ShowDialog();
		}

        private void mnuKeypadConfig_Click(object sender, System.EventArgs e)
        {
			ConfigForm dlg = new ConfigForm(new KeyPadControl(), KeyPadConfig);
			dlg.ShowDialog();
        }

        private void mnuDisplayFormat_Click(object sender, EventArgs e)
        {
			ConfigForm dlg = new ConfigForm(new DisplayConfigControl(), DisplayConfig);
			dlg.ShowDialog();
        }

        private void mnuSetPoint_Click(object sender, EventArgs e)
        {
			ConfigForm dlg = new ConfigForm(new SetPointsControl(), SetPointConfig);
			dlg.ShowDialog();
        }

        private void mnuAnalogOutput_Click(object sender, EventArgs e)
        {
			ConfigForm dlg = new ConfigForm(new AnalogOuputControl(), AnalogOutputConfig);
			dlg.ShowDialog();
        }

        private void menuItem9_Click(object sender, EventArgs e)
        {
			// menuItem9 is the Preferences item of the Settings menu.
			ConfigForm dlg = new ConfigForm(new PreferenceControl(), Preferences);
			dlg.ShowDialog();
        }

        /// <summary>
        /// The calibration of the selected scale, its table points and the trim factors of its
        /// cells, as Store Calibration keeps it.
        /// </summary>
        public static readonly string CALIBRATION_PATH = QuaraRenConfig.DIRECTORY + "\\CalibrationConfig.icf";

        private void mnuGetCalibration_Click(object sender, EventArgs e)
        {
            // The file check comes before the confirmation, so nothing is asked when there is
            // nothing to write. The question defaults to No (Button2).
            if (!File.Exists(CALIBRATION_PATH))
            {
                MessageBox.Show("Read data from " + CALIBRATION_PATH + " file unsuccessfully.", "quaraRen");
                return;
            }
            if (MessageBox.Show("Would you like to override calibration in ISAC device?", "quaraRen", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            try
            {
                // Polling is suspended only after the user confirms, and it is resumed in finally
                // even if a write fails.
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                ISACCmdProcess isac = AppManager.WeighManager.ISACProcess;
                byte scale = AppManager.WeighManager.SelectedScale.ScaleNum;
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading the file fetches no external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(CALIBRATION_PATH);
                // The points go to the selected scale, the trim factors to the cells they were read from.
                foreach (XmlNode node in doc.FirstChild.ChildNodes)
                {
                    if (node.Name == "Point")
                    {
                        // A missing attribute or a value that does not parse throws, and the catch
                        // shows the error. Writes made before that point stay on the device.
                        byte point = byte.Parse(node.Attributes["Number"].Value);
                        isac.WriteCalLookupWeight(scale, point, float.Parse(node.Attributes["Weight"].Value));
                        isac.WriteCalLookupMv(scale, point, float.Parse(node.Attributes["MV"].Value));
                    }
                    else
                        isac.WrireCalibrationTable(byte.Parse(node.Attributes["Number"].Value), float.Parse(node.Attributes["TrimFactor"].Value));
                }
                MessageBox.Show("Write calibration to ISAC device successfully.", "quaraRen");
            }
            catch (Exception ex)
            {
                ScaleHandler.ErrorInfo(ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        private void mnuStoreCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected scale's lookup table and its cells' trim factors are read from the
                // device into a new XML document. The document is then written to
                // CALIBRATION_PATH.
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                ISACCmdProcess isac = AppManager.WeighManager.ISACProcess;
                ScaleConfig scale = AppManager.WeighManager.SelectedScale;
                XmlDocument doc = new XmlDocument();
                XmlNode root = XmlHelper.CreateNode(doc, "Calibration");
                XmlHelper.CreateAttribute(root, "Scale", scale.ScaleNum);
                // The lookup table always has five points, numbered 1 to 5.
                for (byte point = 1; point <= 5; point++)
                {
                    XmlNode node = XmlHelper.CreateNode(root, "Point");
                    XmlHelper.CreateAttribute(node, "Number", point);
                    // "R" keeps float.MinValue, the mark of an unused point, exact.
                    XmlHelper.CreateAttribute(node, "Weight", isac.ReadCalLookupWeight(scale.ScaleNum, point).ToString("R"));
                    XmlHelper.CreateAttribute(node, "MV", isac.ReadCalLookupMv(scale.ScaleNum, point).ToString("R"));
                }
                for (byte cell = 1; cell <= 4; cell++)
                {
                    // Bit cell-1 of AssignedCell marks that cell as part of the scale. For
                    // example, AssignedCell 5 (binary 0101) keeps cells 1 and 3 and skips cells 2
                    // and 4.
                    if ((scale.AssignedCell & (1 << (cell - 1))) == 0)
                        continue;
                    XmlNode node = XmlHelper.CreateNode(root, "Cell");
                    XmlHelper.CreateAttribute(node, "Number", cell);
                    XmlHelper.CreateAttribute(node, "TrimFactor", isac.ReadNormalizationVal(cell).ToString("R"));
                }
                // The directory is created on first use. Save replaces any earlier calibration
                // file.
                if (!Directory.Exists(QuaraRenConfig.DIRECTORY))
                    Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
                doc.Save(CALIBRATION_PATH);
                MessageBox.Show("Saved to file successfully.", "quaraRen");
            }
            catch (Exception ex)
            {
                ScaleHandler.ErrorInfo(ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        /// <summary>
        /// Keeps the ISAC board's configuration, as the device holds it, in Data.ISACConfig.PATH.
        /// </summary>
        private void mnuStoreConfig_Click(object sender, EventArgs e)
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                // The new object is filled from the device and not from disk, so the file holds
                // what the board has now.
                Data.ISACConfig config = new Data.ISACConfig();
                AppManager.WeighManager.ISACProcess.ReadISACConfig(config);
                config.Write();
                MessageBox.Show("Save ISAC config successfully.", "quaraRen");
            }
            catch (Exception ex)
            {
                ScaleHandler.ErrorInfo(ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

        /// <summary>
        /// Writes the ISAC board's configuration kept by Store Configuration back to the device.
        /// </summary>
        private void mnuGetConfig_Click(object sender, EventArgs e)
        {
            // Load returning false, for example when no file is present, stops the command before
            // the user is asked or the device is touched.
            Data.ISACConfig config = new Data.ISACConfig();
            if (!config.Load())
            {
                MessageBox.Show("Read data from " + Data.ISACConfig.PATH + " file unsuccessfully.", "quaraRen");
                return;
            }
            if (MessageBox.Show("Would you like to override ISAC Config in ISAC device?", "quaraRen", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            try
            {
                // The loaded configuration is written to the device only after the user confirms,
                // with polling suspended.
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                AppManager.WeighManager.ISACProcess.WriteISACConfig(config);
                MessageBox.Show("Save ISAC Config successfully.", "quaraRen");
            }
            catch (Exception ex)
            {
                ScaleHandler.ErrorInfo(ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }
        
        private void mnuCalibrationTables_Click(object sender, EventArgs e)
        {
            // The remaining Tools dialogs follow the same pattern: a modal ConfigForm with a fixed
            // title.
            ConfigForm dlg = new ConfigForm(new CalibrationTablesControl(), "Calibration Tables");
            dlg.ShowDialog();
        }

        private void mnuISACMonitor_Click(object sender, EventArgs e)
        {
            ConfigForm dlg = new ConfigForm(new ISACMonitorControl(), "ISAC Monitor");
            
            dlg.ShowDialog();
        }

        private void mnuSystemStatus_Click(object sender, EventArgs e)
        {
			ConfigForm dlg = new ConfigForm(new SystemStatusControl(), "System Status");
			dlg.ShowDialog();
        }

        private void mnuSetting_Click(object sender, EventArgs e)
        {

        }

        private void Reset()
        {
            try
            {
                // The same suspend, command and resume pattern as the file commands. Polling
                // resumes at 250 whether or not the reset succeeded.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                AppManager.WeighManager.ISACProcess.ResetISAC();
            }
            catch (Exception ex)
            {
                // The view is checked for null here before the error is shown.
                if (ScaleHandler != null) { ScaleHandler.ErrorInfo(ex.Message);}
            }
            finally
            {

                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }

        }

        private void menuResetISAC_Click(object sender, EventArgs e)
        {
            Reset();
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The base Dispose then releases the form's own controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuGetConfig = new System.Windows.Forms.MenuItem();
			this.mnuStoreConfig = new System.Windows.Forms.MenuItem();
			this.mnuGetCalibration = new System.Windows.Forms.MenuItem();
			this.mnuStoreCalibration = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuPrint = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuConnection = new System.Windows.Forms.MenuItem();
			this.mnuConnectSetup = new System.Windows.Forms.MenuItem();
			this.mnuConnect = new System.Windows.Forms.MenuItem();
			this.mnuSetting = new System.Windows.Forms.MenuItem();
			this.mnuConfigISAC = new System.Windows.Forms.MenuItem();
			this.mnuConfigLoadCell = new System.Windows.Forms.MenuItem();
			this.mnuConfigScale = new System.Windows.Forms.MenuItem();
			this.mnuKeypadConfig = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuAnalogOutput = new System.Windows.Forms.MenuItem();
			this.mnuSetPoint = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuDisplayFormat = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuTool = new System.Windows.Forms.MenuItem();
			this.mnuMeasuredCal = new System.Windows.Forms.MenuItem();
			this.mnuCalibrationTables = new System.Windows.Forms.MenuItem();
			this.mnuTrimCal = new System.Windows.Forms.MenuItem();
			this.mnuLine = new System.Windows.Forms.MenuItem();
			this.mnuCelReading = new System.Windows.Forms.MenuItem();
			this.mnuISACMonitor = new System.Windows.Forms.MenuItem();
			this.mnuSystemStatus = new System.Windows.Forms.MenuItem();
			this.menuResetISAC = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.pnlScale = new System.Windows.Forms.Panel();
			this.myTimer = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.Add(this.mnuFile);
			this.mnuMain.MenuItems.Add(this.mnuConnection);
			this.mnuMain.MenuItems.Add(this.mnuSetting);
			this.mnuMain.MenuItems.Add(this.mnuTool);
			this.mnuMain.MenuItems.Add(this.mnuAbout);
			// 
			// mnuFile
			// 
			this.mnuFile.MenuItems.Add(this.mnuEdit);
			this.mnuFile.MenuItems.Add(this.mnuSave);
			this.mnuFile.MenuItems.Add(this.mnuSaveAs);
			this.mnuFile.MenuItems.Add(this.menuItem7);
			this.mnuFile.MenuItems.Add(this.mnuGetConfig);
			this.mnuFile.MenuItems.Add(this.mnuStoreConfig);
			this.mnuFile.MenuItems.Add(this.mnuGetCalibration);
			this.mnuFile.MenuItems.Add(this.mnuStoreCalibration);
			this.mnuFile.MenuItems.Add(this.menuItem10);
			this.mnuFile.MenuItems.Add(this.mnuPrint);
			this.mnuFile.MenuItems.Add(this.menuItem11);
			this.mnuFile.MenuItems.Add(this.mnuExit);
			this.mnuFile.Text = "File";
			// 
			// mnuEdit
			// 
			this.mnuEdit.Text = "&Edit";
			this.mnuEdit.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuSave
			// 
			this.mnuSave.Text = "&Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuSaveAs
			// 
			this.mnuSaveAs.Text = "Save &As";
			this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Text = "-";
			// 
			// mnuGetConfig
			// 
			this.mnuGetConfig.Text = "&Get Configuration";
			this.mnuGetConfig.Click += new System.EventHandler(this.mnuGetConfig_Click);
			// 
			// mnuStoreConfig
			// 
			this.mnuStoreConfig.Text = "S&tore Configuration";
			this.mnuStoreConfig.Click += new System.EventHandler(this.mnuStoreConfig_Click);
			// 
			// mnuGetCalibration
			// 
			this.mnuGetCalibration.Text = "Get &Calibration";
			this.mnuGetCalibration.Click += new System.EventHandler(this.mnuGetCalibration_Click);
			// 
			// mnuStoreCalibration
			// 
			this.mnuStoreCalibration.Text = "Store C&alibration";
			this.mnuStoreCalibration.Click += new System.EventHandler(this.mnuStoreCalibration_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Text = "-";
			// 
			// mnuPrint
			// 
			this.mnuPrint.Text = "&Print";
			// 
			// menuItem11
			// 
			this.menuItem11.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuConnection
			// 
			this.mnuConnection.MenuItems.Add(this.mnuConnectSetup);
			this.mnuConnection.MenuItems.Add(this.mnuConnect);
			this.mnuConnection.Text = "Connect";
			// 
			// mnuConnectSetup
			// 
			this.mnuConnectSetup.Text = "Setup";
			this.mnuConnectSetup.Click += new System.EventHandler(this.mnuConnectSetup_Click);
			// 
			// mnuConnect
			// 
			this.mnuConnect.Text = "Connect";
			this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
			// 
			// mnuSetting
			// 
			this.mnuSetting.MenuItems.Add(this.mnuConfigISAC);
			this.mnuSetting.MenuItems.Add(this.mnuConfigLoadCell);
			this.mnuSetting.MenuItems.Add(this.mnuConfigScale);
			this.mnuSetting.MenuItems.Add(this.mnuKeypadConfig);
			this.mnuSetting.MenuItems.Add(this.menuItem14);
			this.mnuSetting.MenuItems.Add(this.mnuAnalogOutput);
			this.mnuSetting.MenuItems.Add(this.mnuSetPoint);
			this.mnuSetting.MenuItems.Add(this.menuItem8);
			this.mnuSetting.MenuItems.Add(this.mnuDisplayFormat);
			this.mnuSetting.MenuItems.Add(this.menuItem9);
			this.mnuSetting.Text = "Settings";
			this.mnuSetting.Click += new System.EventHandler(this.mnuSetting_Click);
			// 
			// mnuConfigISAC
			// 
			this.mnuConfigISAC.Text = "&Configure ISAC";
			this.mnuConfigISAC.Click += new System.EventHandler(this.mnuConfig_Click);
			// 
			// mnuConfigLoadCell
			// 
			this.mnuConfigLoadCell.Text = "Configure Cells";
			this.mnuConfigLoadCell.Click += new System.EventHandler(this.mnuConfigLoadCell_Click);
			// 
			// mnuConfigScale
			// 
			this.mnuConfigScale.Text = "Con&figure Scale";
			this.mnuConfigScale.Click += new System.EventHandler(this.mnuConfigScale_Click);
			// 
			// mnuKeypadConfig
			// 
			this.mnuKeypadConfig.Text = "Configure Keypad";
			this.mnuKeypadConfig.Click += new System.EventHandler(this.mnuKeypadConfig_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Text = "-";
			// 
			// mnuAnalogOutput
			// 
			this.mnuAnalogOutput.Text = "&Analog Output";
			this.mnuAnalogOutput.Click += new System.EventHandler(this.mnuAnalogOutput_Click);
			// 
			// mnuSetPoint
			// 
			this.mnuSetPoint.Text = "&Setpoints";
			this.mnuSetPoint.Click += new System.EventHandler(this.mnuSetPoint_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Text = "-";
			// 
			// mnuDisplayFormat
			// 
			this.mnuDisplayFormat.Text = "Display &Format";
			this.mnuDisplayFormat.Click += new System.EventHandler(this.mnuDisplayFormat_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Text = "&Preferences";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// mnuTool
			// 
			this.mnuTool.MenuItems.Add(this.mnuMeasuredCal);
			this.mnuTool.MenuItems.Add(this.mnuCalibrationTables);
			this.mnuTool.MenuItems.Add(this.mnuTrimCal);
			this.mnuTool.MenuItems.Add(this.mnuLine);
			this.mnuTool.MenuItems.Add(this.mnuCelReading);
			this.mnuTool.MenuItems.Add(this.mnuISACMonitor);
			this.mnuTool.MenuItems.Add(this.mnuSystemStatus);
			this.mnuTool.MenuItems.Add(this.menuResetISAC);
			this.mnuTool.Text = "Tools";
			// 
			// mnuMeasuredCal
			// 
			this.mnuMeasuredCal.Text = "&Measured Calibration";
			this.mnuMeasuredCal.Click += new System.EventHandler(this.mnuCalibration_Click);
			// 
			// mnuCalibrationTables
			// 
			this.mnuCalibrationTables.Text = "Calibration Tables";
			this.mnuCalibrationTables.Click += new System.EventHandler(this.mnuCalibrationTables_Click);
			// 
			// mnuTrimCal
			// 
			this.mnuTrimCal.Text = "T&rimCal Calibration";
			this.mnuTrimCal.Click += new System.EventHandler(this.mnuTrimCal_Click);
			// 
			// mnuLine
			// 
			this.mnuLine.Text = "-";
			// 
			// mnuCelReading
			// 
			this.mnuCelReading.Text = "&Cell Readings";
			this.mnuCelReading.Click += new System.EventHandler(this.mnuCelReading_Click);
			// 
			// mnuISACMonitor
			// 
			this.mnuISACMonitor.Text = "ISAC Monitor";
			this.mnuISACMonitor.Click += new System.EventHandler(this.mnuISACMonitor_Click);
			// 
			// mnuSystemStatus
			// 
			this.mnuSystemStatus.Text = "System Status";
			this.mnuSystemStatus.Click += new System.EventHandler(this.mnuSystemStatus_Click);
			// 
			// menuResetISAC
			// 
			this.menuResetISAC.Text = "Reset ISAC";
			this.menuResetISAC.Click += new System.EventHandler(this.menuResetISAC_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Text = "About";
			// 
			// pnlScale
			// 
			this.pnlScale.BackColor = System.Drawing.Color.Gainsboro;
			this.pnlScale.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScale.Location = new System.Drawing.Point(0, 0);
			this.pnlScale.Name = "pnlScale";
			this.pnlScale.Size = new System.Drawing.Size(240, 294);
			// 
			// PDAWeighFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.pnlScale);
			this.Menu = this.mnuMain;
			this.Name = "PDAWeighFrm";
			this.Text = "quaraRen";
			this.ResumeLayout(false);
		}

		#endregion
    }
}
