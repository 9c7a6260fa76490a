/*
 * Exercises the navigator's screens one at a time, outside the main program. It covers theoretical
 * calibration against the ISAC simulator, ration download and record upload against a local
 * python3 server, and opening a rations file from the File menu. Handlers are called by name
 * through reflection with a null sender. Each test instance saves the rations file when it is
 * built and writes it back in Dispose, so tests that overwrite it leave it unchanged for the
 * others.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvaRia.TMR;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.UI;
using Xunit;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.UI;

// The TMRApp stand-in (stubs/tmrapp/tmrapp.py) on 127.0.0.1:8080 serving a temporary folder.
sealed class TmrAppServer : IDisposable
{
    /// <summary>
    /// Each server gets its own folder, and Dispose deletes it with its contents.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "tmrapp-" + Guid.NewGuid().ToString("N"));
    readonly Process m_Process;

    public TmrAppServer()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test binary's folder until the script is found. If it is never found,
        // GetDirectoryName reaches null and Path.Combine throws.
        while (!File.Exists(Path.Combine(dir, "stubs/tmrapp/tmrapp.py")))
            dir = Path.GetDirectoryName(dir);
        Directory.CreateDirectory(Folder);
        var info = new ProcessStartInfo("python3", Path.Combine(dir, "stubs/tmrapp/tmrapp.py") + " --dir " + Folder);
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        m_Process = Process.Start(info);
        // Blocks until the server prints its first line, so requests made after the constructor
        // come after that ready line; any other first line fails the test.
        Assert.StartsWith("TMRApp stand-in ready", m_Process.StandardOutput.ReadLine());
    }

    public void Dispose()
    {
        // Waits for the process to end before deleting the folder it served.
        m_Process.Kill();
        m_Process.WaitForExit();
        Directory.Delete(Folder, true);
    }
}

public class NavigatorTests : IDisposable
{
    /// <summary>
    /// Read when the instance is built, before the test body runs.
    /// </summary>
    readonly string m_Rations = File.ReadAllText(RationConfig.FileName);

    public void Dispose()
    {
        File.WriteAllText(RationConfig.FileName, m_Rations);
    }

    static object Field(object o, string name)
    {
        // Searches the type and then each base type, and the first match wins. A name found in no
        // type ends in an exception once BaseType runs out.
        for (Type t = o.GetType(); ; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (f != null)
                return f.GetValue(o);
        }
    }

    static void Click(object o, string handler)
    {
        // Invoked with a null sender and EventArgs.Empty, the way a click handler is called.
        for (Type t = o.GetType(); ; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            if (m != null)
            {
                m.Invoke(o, new object[] { null, EventArgs.Empty });
                return;
            }
        }
    }

    // the control in the form TMRForm opens it in, shown
    static Form Show(Control ctrl, string title)
    {
        // DoEvents lets work done on showing finish, because the tests read lists and status right
        // after this.
        Form frm = new DisplayForm(ctrl, title);
        frm.Show();
        Application.DoEvents();
        return frm;
    }

    static string Status(Control ctrl)
    {
        return ((Label)Field(ctrl, "lblStatus")).Text;
    }

    [Fact]
    public void NavigatorTheoreticalCalibrationWritesTheCellsAndTheSpanAfterTheAlgorithm()
    {
        using (var isac = new IsacSimulator())
        {
            var weigh = AppManager.WeighManager;
            try
            {
                // Init connects to the simulator. The finally block disposes ISACProcess so the
                // next test can open the port.
                Assert.True(weigh.Init());
                var ctrl = new TheoreticalCalCtrl();
                var frm = new ConfigForm(ctrl, "Theoretical Calibration");
                frm.Show();
                Application.DoEvents();
                var status = (Control)Field(frm, "myStatusBar");
                Assert.Equal("1", ((Label)Field(ctrl, "lblCellList")).Text);

                ((Control)Field(ctrl, "txtCapacity")).Text = "5000";
                ((Control)Field(ctrl, "txtSensitivity")).Text = "x";
                // A non-numeric sensitivity gets the same message as a value that is not greater
                // than zero.
                Click(ctrl, "btnCalibrate_Click");
                Assert.Equal("Capacity and sensitivity must be greater than zero.", status.Text);

                // the indicator refuses to start the algorithm: no span is written
                ((Control)Field(ctrl, "txtSensitivity")).Text = "2";
                // The simulator refuses the next request, so calibration stops with the
                // unexpected-response message, and lookup point 2 reads back as float.MinValue, as
                // an unwritten point does.
                isac.Send("nak sm 0 0x98");
                Click(ctrl, "btnCalibrate_Click");
                Assert.Equal("Unexpected response is received.", status.Text);
                Assert.Equal(float.MinValue, weigh.ISACProcess.ReadCalLookupWeight(1, 2));

                // The refusal applies once, so this click finishes. The cell gets capacity 5000
                // and 2 mV, point 2 holds 5000 and 2, and point 5 stays unwritten.
                Click(ctrl, "btnCalibrate_Click");
                Assert.Equal("Finish", status.Text);
                var cell = new LoadCellConfig(1);
                weigh.ISACProcess.ReadCell(cell);
                Assert.Equal(new object[] { 5000f, 2f, 5000f, 2f, float.MinValue },
                    new object[] { cell.Capacity, cell.mV, weigh.ISACProcess.ReadCalLookupWeight(1, 2),
                        weigh.ISACProcess.ReadCalLookupMv(1, 2), weigh.ISACProcess.ReadCalLookupWeight(1, 5) });
                frm.Close();
            }
            finally
            {
                weigh.ISACProcess.Dispose();
            }
        }
    }

    [Fact]
    public void NavigatorGetsTheRationListAndStoresTheChosenRation()
    {
        using (var server = new TmrAppServer())
        {
            // The list shows the served files' names without the .xml extension.
            File.WriteAllText(Path.Combine(server.Folder, "Dry.xml"), "<Rations/>");
            File.WriteAllText(Path.Combine(server.Folder, "Heifers.xml"), "<Rations><Ration/></Rations>");
            var ctrl = new DownloadRationCtrl();
            Form frm = Show(ctrl, "Get Rations from PC");
            var list = (ListBox)Field(ctrl, "lstRations");
            Assert.Equal(new object[] { "Dry", "Heifers" }, new object[] { list.Items[0], list.Items[1] });

            // Get without a selection only sets a status. After Heifers is selected, its served
            // content replaces the local rations file exactly, and Dispose restores the original.
            Click(ctrl, "btnGet_Click");
            Assert.Equal("Select a ration.", Status(ctrl));

            list.SelectedIndex = 1;
            Click(ctrl, "btnGet_Click");
            Assert.Equal("<Rations><Ration/></Rations>", File.ReadAllText(RationConfig.FileName));
            frm.Close();
        }
    }

    [Fact]
    public void NavigatorUploadsALoadAndAnUnloadRecord()
    {
        // Fixed names, so the test can find the files on the server afterward. The finally block
        // deletes them even if an upload fails.
        string load = Path.Combine(AppManager.DataFolder, "Load2000119.xml");
        string unload = Path.Combine(AppManager.DataFolder, "Unloading/UnLoad2000119.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(unload));
        File.WriteAllText(load, "<Loading/>");
        File.WriteAllText(unload, "<Unloading/>");
        try
        {
            using (var server = new TmrAppServer())
            {
                foreach (Control ctrl in new Control[] { new SendLoadingCtrl(), new SendUnloadingCtrl() })
                {
                    Form frm = Show(ctrl, "Upload file to PC");
                    var list = (ListBox)Field(ctrl, "lstFiles");
                    // Selects the last entry, which is expected to be the file written above.
                    list.SelectedIndex = list.Items.Count - 1;
                    Click(ctrl, "btnSend_Click");
                    Assert.EndsWith(" sent to the PC.", Status(ctrl));
                    frm.Close();
                }
                // The server stores loading and unloading uploads in separate lowercase
                // subfolders.
                Assert.Equal("<Loading/>", File.ReadAllText(Path.Combine(server.Folder, "loading/Load2000119.xml")));
                Assert.Equal("<Unloading/>", File.ReadAllText(Path.Combine(server.Folder, "unloading/UnLoad2000119.xml")));
            }
        }
        finally
        {
            File.Delete(load);
            File.Delete(unload);
        }
    }

    [Fact]
    public void NavigatorPcErrorsAreShown()
    {
        // no server answers
        var download = new DownloadRationCtrl();
        Form frm = Show(download, "Get Rations from PC");
        // With no server running, the download screen reports the refused connection as soon as it
        // is shown.
        Assert.Contains("refused", Status(download));
        frm.Close();

        var send = new SendLoadingCtrl();
        frm = Show(send, "Upload loading file to PC");
        Click(send, "btnSend_Click");
        // Send with no file selected only asks for one.
        Assert.Equal("Select a file.", Status(send));
        frm.Close();

        string url = Path.Combine(AppManager.DataFolder, "urlConfig.info");
        // With urlConfig.info moved away, the screen reports that the file is missing. The finally
        // block puts it back.
        File.Move(url, url + ".off");
        try
        {
            download = new DownloadRationCtrl();
            frm = Show(download, "Get Rations from PC");
            Assert.Equal("No PC address: urlConfig.info is missing.", Status(download));
            frm.Close();
        }
        finally
        {
            File.Move(url + ".off", url);
        }
    }
    [Fact]
    public void NavigatorOpensARationsFileThroughFileOpenRationAndKeepsTheFeederAfterABadFile()
    {
        string file = Path.Combine(RationConfig.Folder, "Heifers.xml");
        string bad = Path.Combine(RationConfig.Folder, "Bad.xml");
        // Copies Heifers.xml from the server's data folder with its feeder renamed, so opening it
        // brings in a feeder other than the current one.
        File.WriteAllText(file, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/tmrapp/data/Heifers.xml")).Replace("Feeder A", "Feeder B"));
        AppManager.RationManager.SetFeeder("Feeder A");
        // The root element is never closed, so this file fails to load.
        File.WriteAllText(bad, "<Rations>");
        var form = new TMRForm();
        var feeder = (MenuItem)Field(form, "mnuFeeder");
        try
        {
            // Bad.xml fails to load; Close goes back to the form with the feeder kept
            var seen = new List<object>();
            // First pass: Open with nothing selected asks for a file, Bad.xml (first in the list)
            // fails with the loading error, and Close returns to the form. The feeder menu still
            // reads [Feeder A] with no sub-items.
            FeedingTests.Dialogs(() => Click(form, "mnuOpenRation_Click"), dlg =>
            {
                var ctrl = (OpenRationCtrl)dlg.Controls[0];
                var list = (ListBox)Field(ctrl, "lstFiles");
                // Only the first three entries are compared, so other files listed after them do
                // not matter.
                seen.AddRange(list.Items.Cast<object>().Take(3));
                Click(ctrl, "btnOpen_Click");
                seen.Add(Status(ctrl));
                list.SelectedIndex = 0;
                Click(ctrl, "btnOpen_Click");
                seen.Add(Status(ctrl));
                Click(ctrl, "btnClose_Click");
            });
            seen.Add(feeder.Text);
            seen.Add(feeder.MenuItems.Count);
            Assert.Equal(new object[] { "Bad.xml", "Heifers.xml", "Rations.xml", "Select a rations file.", "Error in loading ration!", "[Feeder A]", 0 }, seen);

            // a file with other feeders brings them in
            bool closed = false;
            FeedingTests.Dialogs(() => Click(form, "mnuOpenRation_Click"), dlg =>
            {
                var ctrl = (OpenRationCtrl)dlg.Controls[0];
                ((ListBox)Field(ctrl, "lstFiles")).SelectedIndex = 1;
                Click(ctrl, "btnOpen_Click");
                // A successful open closes the dialog by itself.
                closed = !dlg.Visible;
            });
            Assert.True(closed);
            // After Heifers opens, the ration box, the current feeder, the menu caption and its
            // single sub-item all switch to Feeder B.
            Assert.Equal(new[] { "Heifers", "Feeder B", "[Feeder B]", "Feeder B" },
                new[] { ((Control)Field(form.RationControl, "txtRation")).Text, AppManager.RationManager.CurrentFeeder, feeder.Text, feeder.MenuItems[0].Text });
        }
        finally
        {
            form.Dispose();
            File.Delete(file);
            File.Delete(bad);
            // Reloads the shipped rations after the test's files are deleted.
            AppManager.RationManager.Load();
        }
    }
}
