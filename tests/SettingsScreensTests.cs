/*
 * Drives each settings screen through its private handlers the way a user would. The constructor
 * gives the manager a fresh polling timer and connects to a new simulator. Open wraps a screen in
 * a ConfigForm, and Type and Click set control text and invoke handlers by reflection. Message
 * boxes and reset prompts block inside those handler calls, so a 20 ms UI timer answers every
 * modal form with m_Answer and records its text in m_Shown, which the tests compare in order. Each
 * test writes values to the device, checks the screen shows them, saves edits and reads them back,
 * stores and gets them, then checks refused input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Xunit;
using Zalnolia.Controls;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;
using Zalnolia.quaraRen.UI;

// The Tools > Settings screens, each inside a ConfigForm as TMRForm opens it, against the ISAC simulator.
public class SettingsScreensTests : IDisposable
{
    /// <summary>
    /// Reflection flags for the private instance fields and handlers the tests reach into.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    readonly IsacSimulator m_Isac = new IsacSimulator();
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, and a modal dialog keeps pumping messages, so
    /// Answer runs while a handler is still blocked inside ShowDialog.
    /// </summary>
    readonly Timer m_Answerer = new Timer();
    /// <summary>
    /// Modal forms already answered; HashSet.Add returns false for one seen before, so a dialog
    /// still closing on a later tick is neither answered nor recorded twice.
    /// </summary>
    readonly HashSet<Form> m_Answered = new HashSet<Form>();
    // texts of the message boxes and reset prompts shown, answered with m_Answer
    readonly List<string> m_Shown = new List<string>();
    /// <summary>
    /// Applies to every dialog until a test changes it; on a ResetISACFrm, Yes means Reset and any
    /// other value means Close.
    /// </summary>
    DialogResult m_Answer = DialogResult.Yes;
    /// <summary>
    /// The window made by Open, closed in Dispose.
    /// </summary>
    ConfigForm m_Form;

    static WeighManager Weigh
    {
        get { return AppManager.WeighManager; }
    }

    public SettingsScreensTests()
    {
        // a fresh polling timer: the screens resume polling after each exchange, which must not wake
        // a timer thread that an earlier test left parked
        typeof(WeighManager).GetField("m_WeighAccessTimer", Private).SetValue(Weigh, new WeighAccessTimer());
        // Field initializers run before this body, so the simulator is already up when Init
        // connects; Init must succeed before any screen opens.
        Assert.True(Weigh.Init());
        m_Answerer.Interval = 20;
        m_Answerer.Tick += Answer;
        m_Answerer.Start();
    }

    public void Dispose()
    {
        // Null when a test ends before calling Open.
        if (m_Form != null)
            m_Form.Close();
        m_Answerer.Dispose();
        // The device connection is disposed before the simulator it talks to is killed.
        Weigh.ISACProcess.Dispose();
        m_Isac.Dispose();
        // Deletes the configuration files the screens can write, so each test starts without a
        // stored copy left by another.
        foreach (string file in new[] { ISACConfig.PATH, ScaleConfig.SCALE_PATH, ScaleConfig.DISPLAY_SCALE_PATH,
            KeypadConfig.PATH, AnalogOutputsConfig.PATH, QuaraRenConfig.DIRECTORY + "\\units.icf", Path.Combine("data", "LoadCellConfig.icf") })
            File.Delete(file);
    }

    void Answer(object sender, EventArgs e)
    {
        // Copied first, because answering closes forms and so changes Application.OpenForms during
        // the loop.
        foreach (Form form in new ArrayList(Application.OpenForms))
        {
            // Modeless forms, such as the ConfigForm itself, are left alone.
            if (!form.Modal || !m_Answered.Add(form))
                continue;
            // The reset prompt is answered through its own button handlers, which close it.
            if (form is ResetISACFrm)
            {
                m_Shown.Add(Field<Label>(form, "lblContent").Text);
                Click(form, m_Answer == DialogResult.Yes ? "btnReset_Click" : "btnClose_Click");
            }
            else
            {
                // Any other modal form is read as a message box: its text comes from the private
                // msgbox_text field, and setting DialogResult closes it with that answer.
                m_Shown.Add((string)Field<object>(form, "msgbox_text"));
                form.DialogResult = m_Answer;
            }
        }
    }

    /// <summary>
    /// Shown modelessly so handler calls can go on; DoEvents lets the load handlers run and fill
    /// the controls from the device before the test reads them.
    /// </summary>
    T Open<T>(T screen) where T : BaseUserControl
    {
        m_Form = new ConfigForm(screen, "Settings");
        m_Form.Show();
        Application.DoEvents();
        return screen;
    }

    static T Field<T>(object owner, string name)
    {
        // Walks from the runtime type through its base types, because a private field is visible
        // only on the type that declares it.
        for (Type type = owner.GetType(); ; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, Private);
            if (field != null)
                return (T)field.GetValue(owner);
        }
    }

    static void Click(object owner, string handler)
    {
        // Calls the handler synchronously with a null sender; any message box it shows returns
        // only after Answer closes it, so m_Shown is complete when Click returns.
        owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { null, EventArgs.Empty });
    }

    static string[] Texts(object owner, params string[] names)
    {
        // Texts of the named controls, in the order the names are given.
        return Array.ConvertAll(names, name => Field<Control>(owner, name).Text);
    }

    static void Type(object owner, string name, string text)
    {
        // Sets Text directly, so no key events run; the value counts only when a handler reads it.
        Field<Control>(owner, name).Text = text;
    }

    string Status
    {
        // Screens put the message of a failed device write here, as the refused-save checks show.
        get { return Field<Control>(m_Form, "myStatusBar").Text; }
    }

    // a state machine register (algorithm, values) as the simulator holds it
    static object ReadStateMachine(Command command)
    {
        // Runs the command through the process's private ExecuteCmd with 1500 as its second
        // argument, then returns the value the command was filled with.
        typeof(ISACCmdProcess).GetMethod("ExecuteCmd", Private).Invoke(Weigh.ISACProcess, new object[] { command, 1500 });
        return command.CommandValue;
    }

    [Fact]
    public void ConfigureIsacShowsSavesWithResetStoresAndGets()
    {
        // Written straight to the device, so the screen must show device values; option card 1
        // appears as Bluetooth.
        Weigh.ISACProcess.WriteISACConfig(new ISACConfig { ISACName = "Mixer", OptionCard = 1, ScaleOverload = 110f, ADCorrectionTimer = 50 });
        var screen = Open(new ISACConfigControl());
        Assert.Equal(new[] { "Mixer", "Bluetooth", "110", "50" }, Texts(screen, "txtISACName", "cboOptionCards", "txtScaleOverloadFlag", "txtADCorrectionTime"));

        // a new name is offered a reset, answered Reset
        Type(screen, "txtISACName", "Feeder 2");
        Type(screen, "txtScaleOverloadFlag", "105");
        // The save shows its success box, then the reset prompt; answered Reset, the algorithm
        // register of state machine 0 reads back 10.
        Click(screen, "btnSave_Click");
        var device = new ISACConfig();
        Weigh.ISACProcess.ReadISACConfig(device);
        Assert.Equal(new object[] { "Feeder 2", 105f, (byte)10 },
            new object[] { device.ISACName, device.ScaleOverload, ReadStateMachine(new AlgorithmSMCmd(0)) });
        Assert.Equal("Save ISAC Config successfully.", m_Shown[0]);
        Assert.StartsWith("If ISAC has a Bluetooth option board", m_Shown[1]);

        Click(screen, "menuItemStore_Click");
        Type(screen, "txtISACName", "Other");
        // No declines the override; the fields still come back from the stored copy, as the next
        // assertion shows.
        m_Answer = DialogResult.No;
        Click(screen, "menuItemGet_Click");
        Assert.Equal(new[] { "Feeder 2", "105" }, Texts(screen, "txtISACName", "txtScaleOverloadFlag"));
        // The Get prompt is the fourth text recorded since the test began.
        Assert.Equal("Would you like to override ISAC Config in ISAC device?", m_Shown[3]);

        // refused: an empty flag, a name longer than the 16 characters of the register
        m_Shown.Clear();
        // The empty flag gives its own message and nothing else.
        Type(screen, "txtCellOverloadFlags", "");
        Click(screen, "btnSave_Click");
        Type(screen, "txtCellOverloadFlags", "1");
        // 17 characters, one over the 16 of the name register, so the device write fails and the
        // status bar shows the exception message.
        Type(screen, "txtISACName", "Feeder of pen 12+");
        Click(screen, "btnSave_Click");
        Assert.Equal(new[] { "Cell Overload Flag cannot be empty.", "Save ISAC Config unsuccessfully." }, m_Shown);
        Assert.Equal("String is too large.", Status);
    }

    [Fact]
    public void ConfigureCellsShowsSavesAssignmentStoresAndGets()
    {
        // Cell 2 is written directly and shows in grid row 1; cell 1's option box has only its
        // first entry, scale 1, checked.
        Weigh.ISACProcess.WriteCell(new LoadCellConfig(2) { Capacity = 2000f, mV = 2f, PGAGain = 3, CellNoise = 1.5f });
        var screen = Open(new LoadCellConfigControl());
        var grid = Field<LoadCellGridControl>(screen, "myLoadCellGridControl");
        Assert.Equal(new object[] { 2000f, 2f, (byte)3, "1.5", true, false },
            new object[] { grid.Rows[1].Capacity, grid.Rows[1].mV, grid.Rows[1].PGAGain, Texts(screen, "txtCellNoise2")[0],
                Field<OptionBox>(screen, "optCell1").Cells[0].Checked, Field<OptionBox>(screen, "optCell1").Cells[1].Checked });

        // edited in the grid, each cell made current first as a click makes it; cell 2 assigned to scale 2; a new gain asks for a reset
        var cells = Field<DataGrid>(grid, "myDataGrid");
        // Making the cell current first, as a click does; the grid indexer then writes capacity in
        // column 1 and mV in column 2 of row 1, as the read-back proves.
        cells.CurrentCell = new DataGridCell(1, 2);
        Assert.Equal(new DataGridCell(1, 2), cells.CurrentCell);
        cells[1, 1] = 3000f;
        cells[1, 2] = 2.5f;
        // The gain is set on the row object, not through the grid.
        grid.Rows[1].PGAGain = 4;
        // Entry 1 of a cell's option box is scale 2, read back as CellAssignment 2.
        Field<OptionBox>(screen, "optCell2").Cells[1].Checked = true;
        m_Answer = DialogResult.No;
        Click(screen, "btnSave_Click");
        var cell = new LoadCellConfig(2);
        Weigh.ISACProcess.ReadCell(cell);
        Assert.Equal(new object[] { 3000f, 2.5f, (byte)4, (byte)2 }, new object[] { cell.Capacity, cell.mV, cell.PGAGain, cell.CellAssignment });
        Assert.Equal(new[] { "Save load cell to ISAC successfully.", "For the load cell gain change to be effected this ISAC must be reset." }, m_Shown);

        // stored, the file edited, then got into the device
        Click(screen, "menuItemStore_Click");
        string file = Path.Combine("data", "LoadCellConfig.icf");
        // The stored file is edited on disk, the quoted capacity 3000 becoming 3500, so the
        // read-back proves Get took the file and Yes let it override the device.
        File.WriteAllText(file, File.ReadAllText(file).Replace("\"3000\"", "\"3500\""));
        m_Answer = DialogResult.Yes;
        Click(screen, "menuItemGet_Click");
        Weigh.ISACProcess.ReadCell(cell);
        Assert.Equal(new object[] { 3500f, (byte)2 }, new object[] { cell.Capacity, cell.CellAssignment });

        m_Shown.Clear();
        // An empty noise field for cell 3 is refused with a message that has no full stop.
        Type(screen, "txtCellNoise3", "");
        Click(screen, "btnSave_Click");
        Assert.Equal(new[] { "Cell Noise 3 cannot be empty" }, m_Shown);
    }

    [Fact]
    public void ConfigureScaleShowsBothTabsSavesStoresAndGets()
    {
        // ScaleConfigs[0] is scale 1, read back through ScaleConfig(1); tare mode 1 shows as
        // Content.
        ScaleConfig scale = Weigh.ScaleConfigs[0];
        scale.ScaleName = "Mixer";
        scale.ScaleCapacity = 5000f;
        scale.TareMode = 1;
        scale.Step = 0.5f;
        Weigh.ISACProcess.WriteScale(scale);
        var screen = Open(new ScaleConfigControl());
        var definition = Field<ScaleDefinitionControl>(screen, "myScaleDefinitionControl");
        var zero = Field<ZeroScaleConfigControl>(screen, "myZeroScaleConfigControl");
        Assert.Equal(new[] { "Mixer", "5000", "Content" }, Texts(definition, "txtScaleName", "txtCapacity", "cboTareMode"));
        Assert.Equal("0.5", Texts(zero, "txtStep")[0]);

        Type(definition, "txtScaleName", "Wagon");
        Type(definition, "txtSamples", "8");
        // Index 2 of the tare mode list is saved as TareMode 2.
        Field<ComboBox>(definition, "cboTareMode").SelectedIndex = 2;
        Type(zero, "txtStep", "1");
        // One save writes both tabs: name, samples and tare mode from the definition tab and the
        // step from the zero tab.
        Click(screen, "btnSave_Click");
        var device = new ScaleConfig(1);
        Weigh.ISACProcess.ReadScale(device);
        Assert.Equal(new object[] { "Wagon", (byte)8, (byte)2, 1f }, new object[] { device.ScaleName, device.Samples, device.TareMode, device.Step });
        Assert.Equal(new[] { "Write scale setting to ISAC successfully." }, m_Shown);

        Click(screen, "menuItemStore_Click");
        Type(definition, "txtScaleName", "Other");
        m_Answer = DialogResult.No;
        Click(screen, "menuItemGet_Click");
        Assert.Equal(new[] { "Wagon", "8" }, Texts(definition, "txtScaleName", "txtSamples"));

        // refused: an empty entry on either tab (that tab is shown), a name longer than the 32 of the register
        m_Shown.Clear();
        // An empty field switches the tab control to the tab that holds it: 1 for the zero tab, 0
        // for the definition tab.
        Type(zero, "txtStep", "");
        Click(screen, "btnSave_Click");
        Assert.Equal(1, Field<TabControl>(screen, "tabScaleConfig").SelectedIndex);
        Type(definition, "txtCapacity", "");
        Click(screen, "btnSave_Click");
        Assert.Equal(0, Field<TabControl>(screen, "tabScaleConfig").SelectedIndex);
        Type(definition, "txtCapacity", "5000");
        Type(zero, "txtStep", "1");
        // 33 characters, one over 32, so this save fails after the two empty-field refusals.
        Type(definition, "txtScaleName", "The mixer wagon of the north barn");
        Click(screen, "btnSave_Click");
        Assert.Equal(new[] { "Step cannot be empty.", "Capacity cannot be empty.", "Write scale setting to ISAC unsuccessfully." }, m_Shown);
        Assert.Equal("String is too large.", Status);
    }

    [Fact]
    public void ConfigureKeypadShowsSavesStoresAndGets()
    {
        Weigh.ISACProcess.WriteKeypadConfig(new KeypadConfig { LinearCalWeight = 250f, ZeroDelta = 2f, ProcessEnableFlags = 3 });
        var screen = Open(new KeyPadControl());
        Assert.Equal(new[] { "250", "2", "3" }, Texts(screen, "txtLinearCalWeight", "txtZeroDelta", "txtProcessFlags"));

        Type(screen, "txtLinearCalWeight", "500");
        // Read back as byte 1, while the process flags stay 3 and come back as a ushort.
        Type(screen, "txtIsFirstCall", "1");
        Click(screen, "btnSave_Click");
        var device = new KeypadConfig();
        Weigh.ISACProcess.ReadKeypadConfig(device);
        Assert.Equal(new object[] { 500f, (byte)1, (ushort)3 }, new object[] { device.LinearCalWeight, device.IsFirstCall, device.ProcessEnableFlags });

        Click(screen, "menuItemStore_Click");
        Type(screen, "txtLinearCalWeight", "1");
        // The store message differs from the save message only in the case of Config.
        m_Answer = DialogResult.No;
        Click(screen, "menuItemGet_Click");
        Assert.Equal("500", Texts(screen, "txtLinearCalWeight")[0]);

        Type(screen, "txtZeroDelta", "");
        Click(screen, "btnSave_Click");
        // A non-numeric value shows no message box; the parse exception's message goes to the
        // status bar instead.
        Type(screen, "txtZeroDelta", "x");
        Click(screen, "btnSave_Click");
        Assert.Equal(new[] { "Save Keypad Config successfully.", "Save Keypad config successfully.",
            "Would you like to override Keypad Config in ISAC device?", "Zero Delta cannot be empty." }, m_Shown);
        Assert.Equal("Input string was not in a correct format.", Status);
    }

    [Fact]
    public void DisplayFormatShowsSavesStoresGetsAndAddsAUnit()
    {
        ScaleConfig scale = Weigh.ScaleConfigs[0];
        scale.PrimaryUnit = "KG";
        scale.Graduation = 5f;
        scale.View = true;
        Weigh.ISACProcess.WriteDisplaySetting(Weigh.ScaleConfigs);
        var screen = Open(new DisplayConfigControl());
        Assert.Equal(new[] { "KG", "5", "True" },
            new[] { Texts(screen, "cboPrimaryUnit1")[0], Texts(screen, "txtGraduation1")[0], Field<CheckBox>(screen, "chkView1").Checked.ToString() });

        Type(screen, "cboPrimaryUnit1", "LB");
        Type(screen, "txtGraduation1", "10");
        // Both chained assignments set true, so scales 1 and 2 are each marked graduated.
        Field<CheckBox>(screen, "ChkGrad1").Checked = Field<CheckBox>(screen, "ChkGrad2").Checked = true;
        Click(screen, "btnSave_Click");
        var device = new ScaleConfig(1);
        // 0x31 is 0x01 + 0x10 + 0x20.
        Weigh.ISACProcess.ReadScaleDisplay(device);
        // the view byte: scale 1 shown (bit 0), scales 1 and 2 graduated (bits 4 and 5)
        Assert.Equal(new object[] { "LB", 10f, (byte)0x31 }, new object[] { device.PrimaryUnit, device.Graduation, Weigh.ISACProcess.ReadDisplayView() });

        Click(screen, "menuItemStore_Click");
        Type(screen, "txtGraduation1", "3");
        m_Answer = DialogResult.No;
        Click(screen, "menuItemGet_Click");
        Assert.Equal("10", Texts(screen, "txtGraduation1")[0]);

        // a new unit typed on the keypad goes to the unit file; longer than the 8 of the register it is not saved
        Type(screen, "cboSecondUnit1", "[New]");
        var keypad = Field<Control>(screen, "m_Keypad");
        // Each key is found by its button text and clicked; Enter commits the word into the combo
        // box.
        foreach (string key in new[] { "K", "I", "L", "O", "G", "R", "A", "M", "S", "Enter" })
            foreach (Control button in keypad.Controls)
                if (button.Text == key)
                    ((Button)button).PerformClick();
        Assert.Equal("KILOGRAMS", Texts(screen, "cboSecondUnit1")[0]);
        // A fresh controller loaded from the unit file already holds the unit, before any save.
        var units = new UnitController();
        units.Load();
        Assert.True(units.Contains("KILOGRAMS"));
        // KILOGRAMS has 9 letters, one over the 8 of the unit register, so this save fails.
        Click(screen, "btnSave_Click");
        Assert.Equal(new[] { "Write display setting to ISAC successfully.", "Save display config to XML file successfully!",
            "Would you like to override display scale config in ISAC device?", "Write display setting to ISAC unsuccessfully." }, m_Shown);
        Assert.Equal("String is too large.", Status);
    }

    [Fact]
    public void AnalogOutputShowsSavesStoresGetsTestsAndCalibrates()
    {
        // Output 1 is set on the device; function 1 shows as Sweep in the test mode list.
        Weigh.ISACProcess.SetAnalogVoltage(1, new AnalogOutputsConfig.VoltageOutputs { WeightAtFullscale = 1000f, Samples = 4 });
        Weigh.ISACProcess.SetAnalogFunction(1);
        var screen = Open(new AnalogOuputControl());
        var voltage = Field<VoltageControl>(screen, "myVoltageControl");
        var test = Field<AnalogTestControl>(screen, "myAnalogTestControl");
        Assert.Equal(new[] { "1000", "4", "Sweep" }, new[] { Texts(voltage, "txtFullscaleWeigh")[0], Texts(voltage, "txtAveragingSamples")[0], Texts(test, "cboTestMode")[0] });

        Type(voltage, "txtFullscaleWeigh", "1500");
        Click(voltage, "btnSave_Click");
        var device = new AnalogOutputsConfig.VoltageOutputs();
        Weigh.ISACProcess.GetAnalogVoltage(1, device);
        Assert.Equal(1500f, device.WeightAtFullscale);

        Click(voltage, "menuItemStore_Click");
        Type(voltage, "txtFullscaleWeigh", "1");
        m_Answer = DialogResult.No;
        Click(voltage, "menuItemGet_Click");
        Assert.Equal("1500", Texts(voltage, "txtFullscaleWeigh")[0]);

        // Start writes the selected index as the analog function, 3.
        Field<ComboBox>(test, "cboTestMode").SelectedIndex = 3;
        Click(test, "btnStart_Click");
        Assert.Equal((byte)3, Weigh.ISACProcess.GetAnalogFunction());

        // calibrate the mV output: low point, its reading, complete
        var calibrate = Field<AnalogCalibrateControl>(screen, "myAnalogCalibrateControl");
        // Low point, the entered reading, then complete: afterwards the function reads 2, value
        // register (1, 0) holds 0.5 and the algorithm register reads 4.
        Click(calibrate, "btnVoltageLow_Click");
        Type(calibrate, "txtLowVoltage", "0.5");
        // Invoked through Click, so it also gets a null sender and EventArgs.Empty.
        Click(calibrate, "txtLowVoltage_OnNumericEntered");
        Click(calibrate, "btnVoltageComplete_Click");
        Assert.Equal(new object[] { (byte)2, 0.5f, (byte)4 }, new object[] { Weigh.ISACProcess.GetAnalogFunction(),
            ReadStateMachine(new AlgorithmValueSMCmd(1, 0)), ReadStateMachine(new AlgorithmSMCmd(0)) });

        // refused: an empty weight
        Type(voltage, "txtZeroWeight", "");
        Click(voltage, "btnSave_Click");
        // Only four texts: starting the test and the calibration steps showed no modal dialog.
        Assert.Equal(new[] { "Write Analog outputs voltage to ISAC device successfully", "Save Analog outputs calibration successfully.",
            "Would you like to override analog outputs in ISAC device?", "Weight at Zero cannot be empty." }, m_Shown);
    }
}
