/*
 * Runs the navigator's Main in-process against the ISAC simulator and the shipped data. Main
 * blocks in its message loop until the form closes, so the test reads and drives the UI from a
 * WinForms timer ticking inside that loop. Field reads private instance fields by name, so
 * renaming a control breaks these tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlvaRia.TMR;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Manager;
using Xunit;
using Zalnolia.quaraRen.Process;

// TMR Navigator's start, Program.Main, with the shipped data.
public class NavigatorStartTests
{
    /// <summary>
    /// Main is a non-public static method of AlvaRia.Program, and invoking it runs the whole start,
    /// including the ration load.
    /// </summary>
    static readonly MethodInfo Main = typeof(TMRForm).Assembly.GetType("AlvaRia.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

    static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    [Fact]
    public void NavigatorStartsConnectsShowsScale1AndFileExitReleasesThePort()
    {
        using (var isac = new IsacSimulator())
        {
            isac.Send("1 250");
            string[] seen = null;
            int ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                TMRForm form = Application.OpenForms.OfType<TMRForm>().FirstOrDefault();
                if (form == null)
                    return;
                string[] now = { ((Control)Field(form.RationControl, "lblWeigh")).Text, ((Control)Field(form.RationControl, "myStatusBar")).Text };
                // Waits until the weight label reads 250 with a trailing space, or gives up after
                // 100 ticks of 100 ms (about ten seconds) and records whatever is shown.
                if (now[0] != "250 " && ++ticks < 100)
                    return;
                timer.Stop();
                seen = now;
                // Removes the form's handler from the shared WeighManager event, so later tests'
                // connection events do not reach this form.
                AppManager.WeighManager.StartStopEvent -= (ISACEventHandler)Delegate.CreateDelegate(typeof(ISACEventHandler), form, "OnISACConnected");
                form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Single(m => m.Text == "Exit").PerformClick();
            };
            timer.Start();
            Main.Invoke(null, null);
            timer.Dispose();
            Assert.Equal(new[] { "250 ", "Connected" }, seen);
            // After Exit the port has been released, so the process no longer reports ready.
            Assert.False(AppManager.WeighManager.ISACProcess.IsReady);
            // the program has ended its polling thread; the next test starts afresh
            FeedingTests.StopPolling();
            AppManager.WeighManager.AppClosed = false;
        }
    }

    [Fact]
    public void NavigatorWithoutTheRationsFileShowsTheErrorAndNoForm()
    {
        // The rations file is moved aside so Main's load fails. The finally block moves it back
        // and reloads it so later tests see the shipped rations.
        File.Move(RationConfig.FileName, RationConfig.FileName + ".away");
        try
        {
            string[] box = null;
            // The callback records the box's title and message text, then closes the box so Main
            // can return.
            FeedingTests.Dialogs(() => Main.Invoke(null, null), b => { box = new[] { b.Text, (string)Field(b, "msgbox_text") }; b.Close(); });
            Assert.Equal(new[] { "TMR Navigator", "Error in loading ration!" }, box);
            Assert.Empty(Application.OpenForms.OfType<TMRForm>());
        }
        finally
        {
            File.Move(RationConfig.FileName + ".away", RationConfig.FileName);
            AppManager.RationManager.Load();
        }
    }
}
