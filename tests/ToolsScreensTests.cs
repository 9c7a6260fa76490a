/*
 * Opens the port setup, calibration, cell reading and indicator screens as modeless forms over the
 * shared AppManager.WeighManager, with an IsacSimulator answering as the device. The ISAC config
 * file is read when each test object is built and written back in Dispose, since the port setup
 * test saves into it. Before each command a test starts, Park suspends the weigh timer and lets
 * its running cycle end; Open restarts polling after showing a screen. Button handlers are invoked
 * by reflection while a WinForms timer answers any message box and returns its text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Xunit;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.UI;

// The Connect and Tools screens, opened as TMRForm opens them, against the ISAC simulator.
public class ToolsScreensTests : IDisposable
{
    static readonly string s_Config = Path.Combine(QuaraRenConfig.AppFolder, "data", "ISACConfig.icf");
    readonly IsacSimulator m_Isac = new IsacSimulator();
    readonly string m_SavedConfig = File.ReadAllText(s_Config);
    readonly List<Form> m_Forms = new List<Form>();
    readonly Form m_Parent = new Form();

    static WeighManager Weigh
    {
        get { return AppManager.WeighManager; }
    }

    public ToolsScreensTests()
    {
        m_Isac.Send("1 0");
        Assert.True(Weigh.Init());
        // Reading Handle creates the form's window, so the weigh timer gets a parent that has a
        // handle.
        Assert.NotEqual(IntPtr.Zero, m_Parent.Handle);
        Weigh.WeighAccessTimer.Parent = m_Parent;
    }

    public void Dispose()
    {
        // Ends the polling thread before the port is disposed.
        FeedingTests.StopPolling();
        // Closing a screen may ask a question; each box is answered OK.
        Answer(DialogResult.OK, () => m_Forms.ForEach(form => form.Close()));
        Weigh.ISACProcess.Dispose();
        m_Isac.Dispose();
        File.WriteAllText(s_Config, m_SavedConfig);
    }

    Form Open(Form form)
    {
        Park();
        m_Forms.Add(form);
        form.Show();
        // Lets the screen load and draw before polling starts under it.
        Pump(200);
        // the weigh timer polls under the screen, as under TMRForm
        Weigh.WeighAccessTimer.Start(250);
        return form;
    }

    // Lets the polling cycle in progress end, so a command the test starts does not cross it.
    static void Park()
    {
        Weigh.WeighAccessTimer.Suspend();
        // Suspend alone does not stop a round already running; 300 ms of pumping lets it finish.
        Pump(300);
    }

    static void Pump(int ms)
    {
        // ms / 10 passes of 10 ms each, so Pump(10) is a single pass.
        for (int i = 0; i < ms / 10; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    static void PumpUntil(Func<bool> done)
    {
        // Up to 300 passes, about 3 s, before the assert fails the test.
        for (int i = 0; i < 300 && !done(); i++)
            Pump(10);
        Assert.True(done());
    }

    static T Get<T>(object o, string field)
    {
        return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    // Clicks; returns the text of the message box the screen showed, answered with answer.
    static string Click(object screen, string handler, DialogResult answer = DialogResult.OK)
    {
        Park();
        // Handlers take (sender, e); sender is passed as null.
        return Answer(answer, () => screen.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(screen, new object[] { null, EventArgs.Empty }));
    }

    static string Answer(DialogResult answer, Action action)
    {
        string text = null;
        var timer = new System.Windows.Forms.Timer { Interval = 20 };
        timer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms)
                if (box.GetType().Name == "MessageBoxForm")
                {
                    // Only the first box's text is kept; later boxes are still answered, and text
                    // stays null if none appears.
                    text = text ?? Get<string>(box, "msgbox_text");
                    // Setting DialogResult closes the modal box, so the handler call inside action
                    // can return.
                    box.DialogResult = answer;
                    return;
                }
        };
        timer.Start();
        action();
        timer.Stop();
        return text;
    }

    static string Status(ConfigForm form)
    {
        return Get<Control>(form, "myStatusBar").Text;
    }

    static string Rows(ListView list)
    {
        var rows = new List<string>();
        foreach (ListViewItem item in list.Items)
        {
            var cells = new List<string>();
            foreach (ListViewItem.ListViewSubItem cell in item.SubItems)
                cells.Add(cell.Text);
            // Cells are joined by spaces and rows by "|", giving strings such as "0 0|500 0.5".
            rows.Add(string.Join(" ", cells));
        }
        return string.Join("|", rows);
    }

    [Fact]
    public void PortSetupSavesTheSettingsAndConnects()
    {
        var frm = (BTComPortFrm)Open(new BTComPortFrm());
        var ctrl = Get<BTComPortControl>(frm, "btComPortControl");
        ComboBox ports = Get<ComboBox>(ctrl, "cboPorts"), baud = Get<ComboBox>(ctrl, "cboBoudRate");
        Assert.Equal("COM1", ports.SelectedItem);
        Get<NumericUpDown>(ctrl, "numDropAddress").Value = 3;

        Park();
        // With the process disposed, Done must reconnect, which IsReady checks later.
        Weigh.ISACProcess.Dispose();
        baud.SelectedIndex = -1;
        // A non-number baud rate brings a question; Yes keeps the form open to choose again.
        baud.Text = "fast";
        Assert.Equal("BoudRate must be a number.\nWould you like to select port again?",
            Click(ctrl, "btnDone_Click", DialogResult.Yes));
        Assert.True(frm.Visible);

        baud.SelectedItem = "9600";
        // No message box at all for valid settings.
        Assert.Null(Click(ctrl, "btnDone_Click"));
        Assert.Equal(DialogResult.OK, frm.DialogResult);
        var saved = new QuaraRenConfig();
        Assert.True(saved.Load());
        // COM1 is saved as port 1, with the baud rate and the drop address typed in.
        Assert.Equal(new object[] { 1, 9600, (byte)3 }, new object[] { saved.PortConfig.Port, saved.PortConfig.BaudRate, saved.DropAddress });
        Assert.True(Weigh.ISACProcess.IsReady);
        Park();
        Assert.Equal((byte)1, Weigh.ISACProcess.ReadCellAssignment(1));
    }

    [Fact]
    public void MeasuredCalibrationReachesSaveAndWritesThePoints()
    {
        var ctrl = new LinearCalControl();
        var frm = (ConfigForm)Open(new ConfigForm(ctrl, "Linear Calibration"));
        Click(ctrl, "btnStart_Click");
        Assert.Equal("Remove weights from scale. Click No Load.", Status(frm));
        Click(ctrl, "btnNoLoad_Click");
        // The no-load step adds point 0 with output 0.
        Assert.Equal("0 0", Rows(Get<ListView>(ctrl, "lstWeight")));

        m_Isac.Send("1 500");
        Get<TextBox>(ctrl, "txtWeight").Text = "500";
        Click(ctrl, "btnMeasure_Click");
        Assert.Equal("0 0|500 0.5", Rows(Get<ListView>(ctrl, "lstWeight")));
        Assert.Equal("Click Save to Save the calibration Table", Status(frm));

        // Save writes the two points and closes the form; point 2 is then read back from the
        // device.
        Click(ctrl, "btnSave_Click");
        Assert.False(frm.Visible);
        Park();
        Assert.Equal(new object[] { 500f, 0.5f }, new object[] { Weigh.ISACProcess.ReadCalLookupWeight(1, 2), Weigh.ISACProcess.ReadCalLookupMv(1, 2) });
    }

    [Fact]
    public void MeasuredCalibrationStopsAtANak()
    {
        var ctrl = new LinearCalControl();
        Open(new ConfigForm(ctrl, "Linear Calibration"));
        m_Isac.Send("nak sm 0");
        Assert.Equal("Unexpected response is received.", Click(ctrl, "btnStart_Click"));
        // aborted: Start is offered again
        Assert.True(Get<Control>(ctrl, "btnStart").Visible);
        // After the nak, No Load is disabled and Start offered again.
        Assert.False(Get<Control>(ctrl, "btnNoLoad").Enabled);
    }

    [Fact]
    public void TrimCalibrationRunsItsStates()
    {
        var ctrl = new TrimCalControl();
        var frm = (ConfigForm)Open(new ConfigForm(ctrl, "Trim Cal"));
        Click(ctrl, "btnStart_Click");
        Click(ctrl, "btnNoload_Click");
        // Measure without a weight asks for one and does not count as a pass.
        Assert.Equal("Please enter weight", Click(ctrl, "btnMeasure_Click"));

        Get<TextBox>(ctrl, "txtWeight").Text = "100";
        for (int i = 0; i < 3; i++)
            Click(ctrl, "btnMeasure_Click");
        Assert.Equal("1 Pass|2 Pass|3 Pass", Rows(Get<ListView>(ctrl, "lstTrimCal")));
        Assert.Equal("Select Save TrimCal.", Status(frm));

        Click(ctrl, "btnSave_Click");
        Assert.Equal("TrimCal finish.", Status(frm));
        // One row per cell: cell 1 with factor 1.
        Assert.Equal("1 1", Rows(Get<ListView>(ctrl, "lstTrimFactors")));
    }

    [Fact]
    public void CalibrationTablesShowThePointsAndWriteAChangedTrimFactor()
    {
        Weigh.ISACProcess.WriteCalLookupWeight(1, 1, 0f);
        Weigh.ISACProcess.WriteCalLookupMv(1, 1, 0.01f);
        Weigh.ISACProcess.WriteCalLookupWeight(1, 2, 1000f);
        Weigh.ISACProcess.WriteCalLookupMv(1, 2, 2.5f);
        // scale 1 on cell 2, whose trim factor is 0.985; scale 2 on cell 3
        Weigh.ISACProcess.WrireCalibrationTable(2, 0.985f);
        m_Isac.Send("set 0xF9 2");
        m_Isac.Send("set 0xFA 4");
        // Scales are read again so the cell assignment set just before applies to the screen.
        Weigh.InitScales();
        var ctrl = new CalibrationTablesControl();
        Open(new ConfigForm(ctrl, "Calibration Tables"));
        var table = Get<CalibrationTableGrid>(ctrl, "myCalTableGrid");
        Assert.Equal(new[] { "1 0 0.01", "2 1000 2.5" }, table.Rows.ConvertAll(r => r.Point + " " + r.Weight + " " + r.Output));
        var trim = Get<CalibrationTrimFactorsGrid>(ctrl, "myTrimFactorsGrid");
        Assert.Equal("2 0.985", Assert.Single(trim.Rows.ConvertAll(r => r.Cell + " " + r.Value)));

        // edited in the grids, each cell made current first as a click makes it
        var tableGrid = Get<DataGrid>(table, "myDataGrid");
        var trimGrid = Get<DataGrid>(trim, "myDataGrid");
        // Each grid's current cell is set before its value is edited.
        tableGrid.CurrentCell = new DataGridCell(1, 1);
        trimGrid.CurrentCell = new DataGridCell(0, 1);
        Assert.Equal(new[] { new DataGridCell(1, 1), new DataGridCell(0, 1) }, new[] { tableGrid.CurrentCell, trimGrid.CurrentCell });
        tableGrid[1, 1] = "2.6";
        trimGrid[0, 1] = 0.98f;
        Assert.Equal("Write calibration table to ISAC device successfully.", Click(ctrl, "btSet_Click"));
        Park();
        // Cell 1 has factor 1 and cell 2 the edited 0.98.
        Assert.Equal(new[] { 2.6f, 1f, 0.98f }, new[] { Weigh.ISACProcess.ReadCalLookupMv(1, 2), Weigh.ISACProcess.ReadNormalizationVal(1), Weigh.ISACProcess.ReadNormalizationVal(2) });

        tableGrid[1, 0] = "heavy";
        // A non-number weight makes the write fail, and point 2 keeps its weight of 1000.
        Assert.Equal("Write calibration table to ISAC device unsuccessfully.", Click(ctrl, "btSet_Click"));
        Park();
        Assert.Equal(1000f, Weigh.ISACProcess.ReadCalLookupWeight(1, 2));

        // scale 2 has no calibration point, and the read of its cell's trim factor fails: both grids empty
        m_Isac.Send("nak 0xF7");
        // Choosing scale 2 reloads both grids for its cell.
        Get<ComboBox>(ctrl, "cboScale").SelectedIndex = 1;
        Park();
        Assert.Equal(new[] { 0, 0 }, new[] { tableGrid.VisibleRowCount, trimGrid.VisibleRowCount });
    }

    [Fact]
    public void CellReadingsShowTheCellValues()
    {
        m_Isac.Send("1 250.5");
        var frm = new CellReadingsFrm();
        // Init runs before the form is shown.
        frm.Init(false);
        Open(frm);
        var ctrl = Get<LoadCellControl>(frm, "ctrlLoadCell");
        var list = Get<ListView>(ctrl, "lstLoadCell");
        PumpUntil(() => Rows(list) == "1 0.2505");
        Get<RadioButton>(ctrl, "optWeight").Checked = true;
        // The same cell is listed as 0.2505 in the default view and as 250.5 with the weight
        // option.
        PumpUntil(() => Rows(list) == "1 250.5");
    }

    [Fact]
    public void IndicatorShowsTheWeightOfTheSelectedScale()
    {
        m_Isac.Send("1 250");
        var frm = Open(new ScaleDisplayFrm(Weigh.SelectedScale));
        var weight = Get<TextBox>(Get<ScaleDisplayControl>(frm, "ctrlScaleConfig"), "txtWeigh");
        // The text box may pad the weight, so it is trimmed before comparing.
        PumpUntil(() => weight.Text.Trim() == "250");
        m_Isac.Send("1 320");
        PumpUntil(() => weight.Text.Trim() == "320");
    }
}
