/*
 * Drives the RationCtrl screen on a shown form through loading, unloading, zeroing and its pens
 * and dry matter dialogs, with readings fed from an IsacSimulator into the shared
 * AppManager.WeighManager. The constructor stops any earlier polling thread, loads the rations,
 * wires the weigh timer's OnWeighChanged and OnError to the control and starts polling at 250 ms;
 * Dispose unhooks those handlers, stops the thread and disposes the ISAC process and the
 * simulator, in that order. Private fields and the protected OnClick are reached by reflection.
 * Every wait goes through Pump, which keeps the message loop running so timer events and dialogs
 * are dispatched. Each load or unload record is the one XML file that appeared during the test; it
 * is read and then deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.UI;
using Xunit;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Process;

// The main screen RationCtrl on a form, joined to the weighing as TMRForm joins it, against the ISAC simulator.
public class FeedingTests : IDisposable
{
    /// <summary>
    /// Members of the screens are looked up by name among private instance members only.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    readonly IsacSimulator m_Isac;
    readonly Form m_Form = new Form();
    readonly RationCtrl m_Ration;

    static WeighManager Weigh
    {
        get { return AppManager.WeighManager; }
    }

    public FeedingTests()
    {
        // a polling thread that an earlier test parked would wake with ours: end it first
        StopPolling();
        m_Isac = new IsacSimulator();
        // The rations must load before their DairyConfig is changed; StableTime 1 keeps the
        // stable-weight wait that Fill relies on short.
        Assert.True(AppManager.RationManager.Load());
        AppManager.RationManager.DairyConfig.StableTime = 1;
        m_Ration = new RationCtrl { Dock = DockStyle.Fill };
        m_Form.Controls.Add(m_Ration);
        m_Form.Show();
        Weigh.SetParent(m_Form);
        Assert.True(Weigh.Init());
        // Handlers are attached before Start, so the first polling round already reaches the
        // control.
        Weigh.WeighAccessTimer.OnWeighChanged += m_Ration.WeighChanged;
        Weigh.WeighAccessTimer.OnError += m_Ration.ErrorInfo;
        Weigh.WeighAccessTimer.Parent = m_Form;
        Weigh.WeighAccessTimer.Start(250);
        m_Ration.InitView();
    }

    public void Dispose()
    {
        Weigh.WeighAccessTimer.OnWeighChanged -= m_Ration.WeighChanged;
        Weigh.WeighAccessTimer.OnError -= m_Ration.ErrorInfo;
        StopPolling();
        Weigh.ISACProcess.Dispose();
        m_Isac.Dispose();
    }

    // the polling thread ends after its round once the program is closed; none is left to share the port with a later test
    internal static void StopPolling()
    {
        // The thread is read before closing; null means polling never started and there is nothing
        // to wait for.
        var worker = (Thread)typeof(WeighAccessTimer).GetField("m_Worker", Private).GetValue(Weigh.WeighAccessTimer);
        AppManager.AppClosed = true;
        // A thread parked by Suspend wakes on Resume, sees AppClosed and ends; Pump fails the test
        // if it is still alive after about 10 s.
        Weigh.WeighAccessTimer.Resume(250);
        if (worker != null)
            Pump(() => !worker.IsAlive);
        // Reset so a later Start can poll again.
        AppManager.AppClosed = false;
        Weigh.WeighAccessTimer.Parent = null;
    }

    T Field<T>(object owner, string name)
    {
        // GetType gives the runtime type, so fields declared on that class are found; a wrong name
        // makes GetField return null and the call throw.
        return (T)owner.GetType().GetField(name, Private).GetValue(owner);
    }

    string Text(string name)
    {
        return Field<Control>(m_Ration, name).Text;
    }

    // clicks a button of the control as a user would
    void Click(Control owner, string button)
    {
        // Control.OnClick is protected, so it is invoked by reflection; it raises Click with
        // EventArgs.Empty.
        typeof(Control).GetMethod("OnClick", Private).Invoke(Field<Control>(owner, button), new object[] { EventArgs.Empty });
    }

    // clicks between two rounds of the polling thread: the screen's commands and its reads share the port unguarded
    void ClickBetweenRounds(string button)
    {
        // done stops a second click if scale 4 is reported again before the handler is removed.
        bool done = false;
        WeighChangedHandler last = (scale, weight) =>
        {
            // The report for scale 4 is taken as the end of a round; the click runs inside that
            // handler, before the next round starts.
            if (scale == 4 && !done)
            {
                done = true;
                Click(m_Ration, button);
            }
        };
        Weigh.WeighAccessTimer.OnWeighChanged += last;
        Pump(() => done);
        Weigh.WeighAccessTimer.OnWeighChanged -= last;
    }

    static void Pump(Func<bool> done)
    {
        // Up to 1000 passes of 10 ms, about 10 s, each dispatching pending messages; the assert
        // then fails the test if the condition never held.
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    static void Pump(int milliseconds)
    {
        // Still capped by the loop in Pump(Func), so waits longer than about 10 s fail.
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        Pump(() => DateTime.Now > end);
    }

    // runs each step on the next dialog that opens, from that dialog's loop (a step may open the next dialog)
    internal static void Dialogs(Action open, params Action<Form>[] steps)
    {
        // Forms already open are marked seen, so only dialogs opened by open() are matched.
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        int next = 0;
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += delegate
        {
            // The last visible unseen form is the dialog that opened most recently.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
            if (top != null && next < steps.Length)
            {
                seen.Add(top);
                Action<Form> step = steps[next++];
                // BeginInvoke queues the step, so it runs from the dialog's modal loop instead of
                // inside this tick; a step may then open the next dialog, which a later tick picks
                // up.
                top.BeginInvoke((Action)(() => step(top)));
            }
        };
        timer.Start();
        // open() returns only after the modal dialogs it started have closed, while the timer
        // keeps ticking in their loops.
        open();
        timer.Dispose();
        // Fails if fewer dialogs opened than steps were given.
        Assert.Equal(steps.Length, next);
    }

    static XmlDocument NewRecord(string folder, string pattern, string[] before)
    {
        // Single throws unless exactly one new file matches; deleting it keeps the next test's
        // before list the same.
        string file = Directory.GetFiles(folder, pattern).Except(before).Single();
        var doc = new XmlDocument();
        doc.Load(file);
        File.Delete(file);
        return doc;
    }

    static string[] Values(XmlDocument doc, string xpath)
    {
        // Nodes matched by a union path come back in document order, so values pair up as they
        // were written.
        return doc.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
    }

    // waits for the weight, then for Next (stable for StableTime), and presses it unless the ingredient goes on by itself
    void Fill(string load, string net, bool next)
    {
        m_Isac.Send("1 " + load);
        // The label ends with a space; with next it also waits until btnNext is enabled.
        Pump(() => Text("lblWeigh") == net + " " && (!next || Field<Control>(m_Ration, "btnNext").Enabled));
        if (next)
            ClickBetweenRounds("btnNext");
    }

    // ration Dry: Pen 3 feeds 30 cows x 20 once; Straw 8 (Manual) and Silage 12 (Auto) of 20 → targets 240 and 360
    XmlDocument LoadDryRation()
    {
        // The screen shows 600 (30 × 20) while the scale reads 1000.
        m_Isac.Send("1 1000");
        Click(m_Ration, "btnRation");
        Assert.Equal(new[] { "Dry", "30", "600 " }, new[] { Text("txtRation"), Text("txtCows"), Text("lblWeigh") });
        string[] before = Directory.GetFiles(AppManager.DataFolder, "Load*.xml");
        ClickBetweenRounds("btnLoad");
        Assert.Equal("Straw", Text("lblIngredient"));
        // From a gross of 1000, Straw's label shows -240 (the target still to go); at 1238 it
        // shows -2, so 238 is loaded and Next is pressed.
        Fill("1000", "-240", false);
        Fill("1238", "-2", true);
        Assert.Equal("Silage", Text("lblIngredient"));
        // Silage starts from 1238 at -360; at 1600 it shows 2 over, 362 loaded, and ends without
        // Next.
        Fill("1238", "-360", false);
        Fill("1600", "2", false);
        Pump(() => Text("myStatusBar") == "Load Completed");
        return NewRecord(AppManager.DataFolder, "Load*.xml", before);
    }

    [Fact]
    public void FeedingLoadsEachIngredientToItsTargetAndWritesTheLoadRecord()
    {
        XmlDocument doc = LoadDryRation();
        Assert.Equal(new[] { "Dry", "Feeder A" }, Values(doc, "Loading/RationName|Loading/FeederName"));
        Assert.Equal(new[] { "Straw", "Silage" }, Values(doc, "Loading/Ingredient/Name"));
        Assert.Equal(new[] { "240", "360" }, Values(doc, "Loading/Ingredient/TargetAmount"));
        Assert.Equal(new[] { "238", "362" }, Values(doc, "Loading/Ingredient/LoadAmount"));
        Assert.Equal(new[] { "Pen 3", "30" }, Values(doc, "Loading/Pen/PenName|Loading/Pen/ActualNumberCows"));
        // back to gross weighing
        Pump(() => Text("lblWeigh") == "1600 ");
    }

    [Fact]
    public void FeedingUnloadsEachPenItsShareOfTheLoadAndWritesTheUnloadRecord()
    {
        LoadDryRation();
        // The unload folder may not exist before the first unload.
        string[] before = Directory.Exists(UnloadInfo.Folder) ? Directory.GetFiles(UnloadInfo.Folder, "UnLoad*.xml") : new string[0];
        ClickBetweenRounds("btnUnload");
        Assert.Equal("Pen 3", Text("lblIngredient"));
        // The load ended at 1600; at 1005 the label shows 5, so Pen 3's target 600 gets 595.
        Fill("1005", "5", true);
        Assert.Equal("Unload Completed", Text("myStatusBar"));
        XmlDocument doc = NewRecord(UnloadInfo.Folder, "UnLoad*.xml", before);
        Assert.Equal(new[] { "Dry", "Pen 3", "600", "595", "30" },
            Values(doc, "Unloading/RationName|Unloading/Pen/Name|Unloading/Pen/TargetAmount|Unloading/Pen/UnloadAmount|Unloading/Pen/ActualNumberCows"));
        Pump(() => Text("lblWeigh") == "1005 ");
    }

    [Fact]
    public void FeedingOffersUnloadAfterASingleIngredientAndGoesBackToTheLiveWeightWhenThereIsNoPen()
    {
        // ration Dry with Straw alone: the whole 600 of Pen 3
        m_Isac.Send("1 1000");
        Click(m_Ration, "btnRation");
        // Only the in-memory ration loses Silage, so Straw's target becomes the whole 600: from
        // 1000 it shows -600, and at 1598 -2.
        m_Ration.SelectedRation.Ingredients.RemoveAt(1);
        string[] before = Directory.GetFiles(AppManager.DataFolder, "Load*.xml");
        ClickBetweenRounds("btnLoad");
        Fill("1000", "-600", false);
        Fill("1598", "-2", true);
        Pump(() => Text("myStatusBar") == "Load Completed");
        NewRecord(AppManager.DataFolder, "Load*.xml", before);
        // Unload and Load share their place: Unload is the one on top
        Control unload = Field<Control>(m_Ration, "btnUnload");
        Assert.True(unload.Enabled);
        // A lower child index is higher in the z-order, so Unload covers Load.
        Assert.True(unload.Parent.Controls.GetChildIndex(unload) < unload.Parent.Controls.GetChildIndex(Field<Control>(m_Ration, "btnLoad")));

        // With no pens, Unload shows a message box instead of starting.
        m_Ration.SelectedRation.Pens.Clear();
        // the live weight goes on while the message is up, and after it
        string[] seen = null;
        Dialogs(() => Click(m_Ration, "btnUnload"), box =>
        {
            m_Isac.Send("1 1300");
            // Up to about 5 s inside the open box, checking that polling still updates the label.
            for (int i = 0; i < 500 && Text("lblWeigh") != "1300 "; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            seen = new[] { Field<string>(box, "msgbox_text"), Text("lblWeigh") };
            box.Close();
        });
        Assert.Equal(new[] { "There is no pens!", "1300 " }, seen);
        m_Isac.Send("1 1400");
        Pump(() => Text("lblWeigh") == "1400 ");
    }

    [Fact]
    public void FeedingSetsCowsAndDryMatterOnlyWhereTheRationsFileAllows()
    {
        RationConfig high = m_Ration.SelectedRation;
        var denied = new List<string>();
        // High: Pen 1 may be changed; Silage (35.5) may, Hay may not; the numbers are typed into the dialog
        Dialogs(() => Click(m_Ration, "btnPens"),
            pens => { Click(pens.Controls[0], "btnChange"); Click(pens.Controls[0], "btnClose"); },
            number => { Field<Control>(number.Controls[0], "txtNumber").Text = "120"; Click(number.Controls[0], "btnAccept"); });
        Assert.Equal(new object[] { 120, "180", "8400 " }, new object[] { high.Pens[0].ActualCows, Text("txtCows"), Text("lblWeigh") });

        Dialogs(() => Click(m_Ration, "btnIngredient"),
            matter => { Click(matter.Controls[0], "btnChange"); Click(matter.Controls[0], "btnDown"); Click(matter.Controls[0], "btnChange"); Click(matter.Controls[0], "btnClose"); },
            number => { Field<Control>(number.Controls[0], "txtNumber").Text = "50"; Click(number.Controls[0], "btnAccept"); },
            box => { denied.Add(box.Text); box.Close(); });
        Assert.Equal(new[] { 50f, 88f }, high.Ingredients.Select(i => i.ActualDryMatter));

        // Dry: Pen 3 may not be changed
        Click(m_Ration, "btnRation");
        Dialogs(() => Click(m_Ration, "btnPens"),
            pens => { Click(pens.Controls[0], "btnChange"); Click(pens.Controls[0], "btnClose"); },
            box => { denied.Add(box.Text); box.Close(); });
        Assert.Equal(new object[] { 30, "30" }, new object[] { m_Ration.SelectedRation.Pens[0].ActualCows, Text("txtCows") });
        // the message boxes ("Access denied")
        Assert.Equal(new[] { "TMR Navigator", "TMR Navigator" }, denied);
    }

    [Fact]
    public void FeedingShowsTheLiveWeightAndZeroesTheResidualFeed()
    {
        m_Isac.Send("1 120");
        Pump(() => Text("lblWeigh") == "120 ");
        // Zero is taken at 120, so 150 then shows as 30.
        ClickBetweenRounds("btnZero");
        m_Isac.Send("1 150");
        Pump(() => Text("lblWeigh") == "30 ");
    }
}
