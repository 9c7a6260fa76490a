/*
 * Tests quaraRen's main window and its settings screens against the ISAC simulator. Each test
 * instance installs a fresh WeighAccessTimer parented to a hidden host form and connects through
 * Weigh.Init. It also starts a 20 ms timer that answers every message box with Yes and records its
 * text in m_Shown, so handlers that ask or report run unattended. Dispose undoes this in order: it
 * stops polling, closes the opened screen and the main window, and unhooks the window's handlers
 * from the shared WeighManager. It then releases the connection and the simulator, restores the
 * preferences file and deletes the stored config, setpoints and calibration files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Xunit;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;
using Zalnolia.quaraRen.UI;

// quaraRen, the ISAC configuration tool: its start, its main window PDAWeighFrm and the screens only it
// opens (each in the form the menu opens it in), against the ISAC simulator.
public class QuaraRenTests : IDisposable
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    static readonly string Preferences = Path.Combine(QuaraRenConfig.DIRECTORY, "ISACConfig.icf");
    readonly string m_Preferences = File.ReadAllText(Preferences);
    readonly IsacSimulator m_Isac = new IsacSimulator();
    readonly System.Windows.Forms.Timer m_Answerer = new System.Windows.Forms.Timer();
    // texts of the message boxes shown, each answered Yes
    readonly List<string> m_Shown = new List<string>();
    // the window the polling thread reports to
    readonly Form m_Host = new Form();
    /// <summary>
    /// The ConfigForm made by Open, closed in Dispose.
    /// </summary>
    Form m_Form;
    /// <summary>
    /// Set by Window() or found by the start test. Dispose unhooks its handlers and disposes it.
    /// </summary>
    PDAWeighFrm m_Window;

    static WeighManager Weigh
    {
        get { return AppManager.WeighManager; }
    }

    public QuaraRenTests()
    {
        // a fresh polling timer, as the settings screens' tests take one
        typeof(WeighManager).GetField("m_WeighAccessTimer", Private).SetValue(Weigh, new WeighAccessTimer());
        // Reading Handle creates the host's window before Init starts anything that reports to it.
        Weigh.WeighAccessTimer.Parent = m_Host;
        Assert.NotEqual(IntPtr.Zero, m_Host.Handle);
        Assert.True(Weigh.Init());
        m_Answerer.Interval = 20;
        m_Answerer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                if (form.GetType().Name == "MessageBoxForm" && form.DialogResult == DialogResult.None)
                {
                    m_Shown.Add(Field<string>(form, "msgbox_text"));
                    form.DialogResult = DialogResult.Yes;
                }
        };
        m_Answerer.Start();
    }

    public void Dispose()
    {
        // the polling thread ends before the windows it reports to go
        FeedingTests.StopPolling();
        if (m_Form != null)
            m_Form.Close();
        if (m_Window != null)
        {
            // the main window leaves its connection handler behind (a single window per run)
            Weigh.StartStopEvent -= (ISACEventHandler)Delegate.CreateDelegate(typeof(ISACEventHandler), m_Window, "OnISACConnected");
            Weigh.OnScaleChanged -= (InitializeScale)Delegate.CreateDelegate(typeof(InitializeScale), m_Window, "OnScaleChanged");
            m_Window.Dispose();
        }
        AppManager.AppClosed = Weigh.AppClosed = false;
        m_Host.Dispose();
        m_Answerer.Dispose();
        Weigh.ISACProcess.Dispose();
        m_Isac.Dispose();
        File.WriteAllText(Preferences, m_Preferences);
        foreach (string file in new[] { ISACConfig.PATH, SetPointsControl.SETPOINTS_PATH, PDAWeighFrm.CALIBRATION_PATH })
            File.Delete(file);
    }

    /// <summary>
    /// Pumps messages until done holds or the rounds run out (by default 500 × 10 ms, about five
    /// seconds), then returns the final check for the caller to assert.
    /// </summary>
    static bool Pump(Func<bool> done, int rounds = 500)
    {
        for (int i = 0; i < rounds && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return done();
    }

    T Open<T>(T screen, string title) where T : UserControl
    {
        // BaseUserControl screens take the ConfigForm overload for that type. The double cast is
        // needed because T is not known to be one.
        m_Form = screen is BaseUserControl ? new ConfigForm((BaseUserControl)(UserControl)screen, title) : new ConfigForm(screen, title);
        m_Form.Show();
        Application.DoEvents();
        return screen;
    }

    static T Field<T>(object owner, string name)
    {
        // Looks only at the object's own type, so private fields declared on a base class are not
        // found here.
        return (T)owner.GetType().GetField(name, Private).GetValue(owner);
    }

    // the main window, not shown: its menu handlers run without the polling thread it starts on loading
    PDAWeighFrm Window()
    {
        // The main window is built with scale 1 selected.
        Weigh.SelectedScale = Weigh.ScaleConfigs[0];
        return m_Window = new PDAWeighFrm();
    }

    // what the main window shows on its scale display: the weight of scale 1 and the status line
    static string[] Display(PDAWeighFrm window)
    {
        Control scales = Field<Panel>(window, "pnlScale").Controls[0];
        // Trim removes the display's padding, and the simulator's 250.5 is then expected to read
        // 251.
        return new[] { ((SingleScaleControl)Field<Panel>(scales, "pnlScales").Controls[0]).Weigh.Trim(), Field<Control>(scales, "myStatusBar").Text };
    }

    static void Click(object owner, string handler)
    {
        owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { null, EventArgs.Empty });
    }

    static string[] Texts(object owner, params string[] names)
    {
        return Array.ConvertAll(names, name => Field<Control>(owner, name).Text);
    }

    // the rows of a status grid, each as its cells' texts joined by '|'
    static string[] Rows(object grid, string list)
    {
        return Field<IList>(grid, list).Cast<object>().Select(item => string.Join("|",
            item.GetType().GetProperties().Select(p => ((string)p.GetValue(item, null)).Trim()))).ToArray();
    }

    [Fact]
    public void StartShowsTheMainWindowWithTheSimulatorsWeights()
    {
        // the start connects by itself, from the shipped ISACConfig.icf
        Weigh.ISACProcess.Dispose();
        m_Isac.Send("1 250.5");
        string[] shown = null;
        int ticksAfterExit = 0;
        m_Answerer.Tick += delegate
        {
            // the loop ends by itself after Exit; where it does not, the run stops here instead of hanging
            if (shown != null && ++ticksAfterExit == 100)
            {
                Console.Error.WriteLine("Application.Run went on after File > Exit");
                Environment.Exit(1);
            }
            // Keeps the last window seen, so the asserts can still reach it after Exit closes it.
            m_Window = Application.OpenForms.OfType<PDAWeighFrm>().FirstOrDefault() ?? m_Window;
            if (m_Window != null && shown == null && Display(m_Window)[0] == "251")
            {
                shown = Display(m_Window);
                // a weight callback still queued when Exit closes the window must not take Mono's quit message
                m_Window.BeginInvoke(Delegate.CreateDelegate(typeof(WeighChangedHandler), Weigh.WeighAccessTimer, "RaiseWeighChanged"), (byte)1, 0f);
                m_Window.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Single(m => m.Text == "E&xit").PerformClick();
            }
        };
        // Runs quaraRen's entry point, which stays in its message loop until Exit. The answerer
        // timer keeps ticking inside that loop.
        Assembly.Load("quaraRen").EntryPoint.Invoke(null, null);
        Assert.Equal(new[] { "251", "Connected" }, shown);
        Assert.Equal("quaraRen", m_Window.Text);
        // Exit has released the connection.
        Assert.False(Weigh.ISACProcess.IsReady);
    }

    [Fact]
    public void ResetIsacRunsItsAlgorithmOrShowsItsError()
    {
        var window = Window();
        Click(window, "menuResetISAC_Click");
        var algorithm = new AlgorithmSMCmd(0);
        // Runs an AlgorithmSMCmd for index 0 through the private ExecuteCmd, as the process does
        // internally, and expects command value 10 after the reset.
        typeof(ISACCmdProcess).GetMethod("ExecuteCmd", Private).Invoke(Weigh.ISACProcess, new object[] { algorithm, 1500 });
        Assert.Equal((byte)10, algorithm.CommandValue);

        // The simulator refuses the next request, so the window shows the unexpected-response
        // message on its status line.
        m_Isac.Send("nak sm 0 0x9B");
        Click(window, "menuResetISAC_Click");
        Assert.Equal("Unexpected response is received.", Display(window)[1]);
    }

    [Fact]
    public void ConfigurationAndCalibrationAreStoredAndGotBack()
    {
        var window = Window();
        // The device state that is stored: name, overload, and lookup point 1 of cell 1.
        Weigh.ISACProcess.WriteISACConfig(new ISACConfig { ISACName = "Mixer", ScaleOverload = 110f });
        Weigh.ISACProcess.WriteCalLookupWeight(1, 1, 500f);
        Weigh.ISACProcess.WriteCalLookupMv(1, 1, 0.5f);
        Click(window, "mnuStoreConfig_Click");
        Click(window, "mnuStoreCalibration_Click");

        // The device is changed so restoring has something to overwrite. Point 2, written only
        // after storing, reads float.MinValue once restored, so the stored calibration replaces
        // the table.
        Weigh.ISACProcess.WriteISACConfig(new ISACConfig { ISACName = "Other" });
        Weigh.ISACProcess.WriteCalLookupWeight(1, 1, 1f);
        Weigh.ISACProcess.WriteCalLookupWeight(1, 2, 2f);
        Click(window, "mnuGetConfig_Click");
        Click(window, "mnuGetCalibration_Click");
        var device = new ISACConfig();
        Weigh.ISACProcess.ReadISACConfig(device);
        Assert.Equal(new object[] { "Mixer", 110f, 500f, 0.5f, float.MinValue }, new object[] { device.ISACName, device.ScaleOverload,
            Weigh.ISACProcess.ReadCalLookupWeight(1, 1), Weigh.ISACProcess.ReadCalLookupMv(1, 1), Weigh.ISACProcess.ReadCalLookupWeight(1, 2) });

        // nothing stored: nothing is written
        File.Delete(ISACConfig.PATH);
        // With the config file deleted, Get only reports a read failure, the last text recorded.
        Click(window, "mnuGetConfig_Click");
        // The boxes in order: store config, store calibration, then the two override questions,
        // each followed by its success report, then the read failure.
        Assert.Equal(new[] { "Save ISAC config successfully.", "Saved to file successfully.", "Would you like to override ISAC Config in ISAC device?",
            "Save ISAC Config successfully.", "Would you like to override calibration in ISAC device?", "Write calibration to ISAC device successfully.",
            "Read data from " + ISACConfig.PATH + " file unsuccessfully." }, m_Shown);
    }

    [Fact]
    public void SetpointsAreReadAndWritten()
    {
        // Output 1 is set on the device before the screen opens, so the screen's texts come from
        // reading it back.
        Weigh.ISACProcess.WriteDigitalMode(1, 1);
        Weigh.ISACProcess.WriteDigitalVariable(0x41, 1);
        Weigh.ISACProcess.WriteDigitalOperator(1, 1);
        Weigh.ISACProcess.WriteDigitalSetpoints(500f, 1);
        Weigh.ISACProcess.WriteDigitalHysteresis(5f, 1);
        var screen = Open(new SetPointsControl(), PDAWeighFrm.SetPointConfig);
        var output = Field<SetpointsOutputControl>(screen, "output1");
        Assert.Equal(new[] { "SCALE1_WEIGHT_NET", "Automatic", "<", "500", "5" },
            Texts(output, "cboOutput", "comboMode", "comboOperator", "textWeight", "textHysteresis"));

        // One save writes output 1's operator and weight and output 2's mode. Output 1's variable
        // was not touched and keeps 0x41.
        Field<ComboBox>(output, "comboOperator").SelectedIndex = 0;
        Field<Control>(output, "textWeight").Text = "750";
        Field<ComboBox>(Field<SetpointsOutputControl>(screen, "output2"), "comboMode").SelectedIndex = 0;
        Click(screen, "saveButtom_Click");
        Assert.Equal(new object[] { 750f, (byte)0, (byte)0, (ushort)0x41 }, new object[] { Weigh.ISACProcess.ReadDigitalSetpoints(1),
            Weigh.ISACProcess.ReadDigitalOperator(1), Weigh.ISACProcess.ReadDigitalMode(2), Weigh.ISACProcess.ReadDigitalVariable(1) });

        // refused in automatic mode: no weight
        Field<Control>(output, "textWeight").Text = "";
        // An empty weight is refused with a message, and the stored setpoint stays 750.
        Click(screen, "saveButtom_Click");
        Assert.Equal(new[] { "Save to ISAC successfully.", "Weigh value cannot be empty" }, m_Shown);
        Assert.Equal(750f, Weigh.ISACProcess.ReadDigitalSetpoints(1));
    }

    [Fact]
    public void PreferencesAreSaved()
    {
        var screen = Open(new PreferenceControl(), PDAWeighFrm.Preferences);
        Field<CheckBox>(screen, "chkDisplaySingleScale").Checked = true;
        Field<CheckBox>(screen, "chkDiscoverISACDevice").Checked = true;
        Field<CheckBox>(screen, "chkAutoConnectLastUsedDevice").Checked = true;
        // Apply writes the preferences file, which a fresh QuaraRenConfig reads back here; the
        // port stays 1.
        Click(screen, "btnApply_Click");
        var saved = new QuaraRenConfig();
        Assert.True(saved.Load());
        Assert.Equal(new object[] { true, true, true, 1 }, new object[] { saved.SingleScaleMode, saved.DiscoverISAC, saved.AutoConnectISAC, saved.PortConfig.Port });
        Assert.Equal(new[] { "Your setting will not be effected until PDAWeight is restarted." }, m_Shown);

        // auto connect can be changed only while discovery is on
        Field<CheckBox>(screen, "chkDiscoverISACDevice").Checked = false;
        Assert.False(Field<CheckBox>(screen, "chkAutoConnectLastUsedDevice").Enabled);
    }

    [Fact]
    public void IsacMonitorShowsTheDevicesReadings()
    {
        // The values are set on the simulator before the screen opens, so its first read shows
        // them.
        foreach (string line in new[] { "set 0x104 5.02", "set 0x103 12.5", "set 0xA8 2.5", "set 0x74 31.5", "set 0xB1 4.98" })
            m_Isac.Send(line);
        var screen = Open(new ISACMonitorControl(), "ISAC Monitor");
        Assert.Equal(new[] { "5.02", "12.5", "2.5", "31.5", "4.98" },
            Texts(screen, "txtMeasuredExitation", "txtMeasuredSupply", "txtVReference", "txtTemperature", "txtVotage"));

        // read again, as on each reconnect
        m_Isac.Send("set 0x74 33");
        // Initialize reads the device again, and up to ten pumped rounds let the new value arrive.
        Assert.True(Pump(() => { screen.Initialize(); return Texts(screen, "txtTemperature")[0] == "33"; }, 10));
    }

    [Fact]
    public void SystemStatusShowsTheSimulatorsFlags()
    {
        m_Isac.Send("set 0x98 0x1001");
        m_Isac.Send("set 0x113 0x08");
        m_Isac.Send("set 0x113 0x0A 2");
        m_Isac.Send("2 100");
        var screen = Open(new SystemStatusControl(), "System Status");
        // Each expected row is the label followed by its cells, where a check mark is the √
        // character and an unset cell is empty.
        Assert.Equal(new[] { "Timeout||√||", "Ready|√|√|√|√" }, Rows(Field<Control>(screen, "mySystemStatusLoadCellsGrid"), "m_lstItem"));
        // scale 2 was just loaded and still moves
        Assert.Equal(new[] { "Scale Ready|√||√|√", "Scale Unstable||√||" }, Rows(Field<Control>(screen, "mySystemStatusScale"), "m_lstItems"));
        Assert.Equal(new[] { "COMM0 Error|√", "In Calibration|√" }, Rows(Field<Control>(screen, "mySystemStatusISAC"), "m_lstItems"));
    }
}
