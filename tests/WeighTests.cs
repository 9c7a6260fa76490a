/*
 * Runs the Python ISAC simulator as a child process and tests the weighing layer against it.
 * IsacSimulator starts the script with a private SERIALNET_DIR and waits for its ready line. It
 * lets a test feed it lines, stop it or kill it. Each WeighTests instance gets its own simulator,
 * disposed after the device connection. Tests give the simulator a weight or a reply, call Init,
 * then read weights, tare, zero, write settings or run the polling timer, and check results and
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AlvaRia.TMR.Manager;
using Xunit;
using Zalnolia.quaraRen;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Process;

// The ISAC simulator (stubs/isac/isac.py) on its own SERIALNET_DIR, killed after the test.
sealed class IsacSimulator : IDisposable
{
    /// <summary>
    /// A unique temporary folder per simulator, so two instances never share one; deleted in
    /// Dispose.
    /// </summary>
    readonly string m_Folder = Path.Combine(Path.GetTempPath(), "isac-" + Guid.NewGuid().ToString("N"));
    readonly Process m_Process;

    public IsacSimulator()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        // Climbs from the test binary folder until the script is found.
        while (!File.Exists(Path.Combine(dir, "stubs/isac/isac.py")))
            dir = Path.GetDirectoryName(dir);
        var info = new ProcessStartInfo("python3", Path.Combine(dir, "stubs/isac/isac.py"));
        // Shell execution must be off for the redirects and for the child's environment variable.
        info.UseShellExecute = false;
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        info.EnvironmentVariables["SERIALNET_DIR"] = m_Folder;
        // Also set in this process, so code here that reads SERIALNET_DIR uses the child's folder.
        Environment.SetEnvironmentVariable("SERIALNET_DIR", m_Folder);
        m_Process = Process.Start(info);
        // Blocks until the ready line, so no test talks to the simulator before it reports ready.
        Assert.StartsWith("ISAC simulator ready", m_Process.StandardOutput.ReadLine());
    }

    public void Send(string line)
    {
        m_Process.StandardInput.WriteLine(line);
        // Flushed so the line reaches the simulator before the next device call.
        m_Process.StandardInput.Flush();
    }

    public void Pause()
    {
        // SIGSTOP freezes the process without ending it, so it answers nothing until Dispose kills
        // it.
        Process.Start("kill", "-STOP " + m_Process.Id).WaitForExit();
    }

    public void Kill()
    {
        // An exited process is only waited for, so Kill can run twice, as Dispose does after a
        // test's own Kill.
        if (!m_Process.HasExited)
            m_Process.Kill();
        m_Process.WaitForExit();
    }

    public void Dispose()
    {
        Kill();
        Directory.Delete(m_Folder, true);
    }
}

public class WeighTests : IDisposable
{
    readonly IsacSimulator m_Isac = new IsacSimulator();

    static WeighManager Weigh
    {
        get { return AppManager.WeighManager; }
    }

    public void Dispose()
    {
        Weigh.ISACProcess.Dispose();
        m_Isac.Dispose();
    }

    /// <summary>
    /// Up to 500 rounds of DoEvents and a 10 ms sleep, at least 5 s; the final assert fails if done
    /// never turned true.
    /// </summary>
    static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    [Fact]
    public void WeighConnectsAndReadsGrossAndNetOfScale1()
    {
        // 250.5 is given for scale 1 before Init, which reads it into ScaleConfigs[0].Weigh.
        m_Isac.Send("1 250.5");
        Assert.True(Weigh.Init());
        Assert.Equal(new object[] { (byte)1, 250.5f, "No Scale" },
            new object[] { Weigh.ScaleConfigs[0].AssignedCell, Weigh.ScaleConfigs[0].Weigh, Weigh.ScaleConfigs[1].ScaleName });
        Assert.Equal(250.5f, Weigh.ISACProcess.ReadWeightNet(1));
    }

    [Fact]
    public void WeighContentTareMovesTheNetWeight()
    {
        m_Isac.Send("1 300");
        Assert.True(Weigh.Init());
        // as a loading starts: tare to minus the ingredient's target, net counts up to zero
        Weigh.ISACProcess.Tare(1, (byte)TareMode.Content, -100f);
        Assert.Equal(-100f, Weigh.ISACProcess.ReadWeightNet(1));
        m_Isac.Send("1 340");
        // 340 - 300 - 100 = -60: the net moves by the gross change since the tare.
        Assert.Equal(-60f, Weigh.ISACProcess.ReadWeightNet(1));
        Assert.Equal(340f, Weigh.ISACProcess.ReadWeightGross(1));
    }

    [Fact]
    public void WeighScaleSettingsWrittenAreReadBack()
    {
        Assert.True(Weigh.Init());
        ScaleConfig config = Weigh.ScaleConfigs[0];
        config.ScaleName = "Mixer";
        config.SerialNumber = "SN-42";
        config.ScaleCapacity = 5000f;
        config.TareMode = 1;
        config.Timer = 30;
        Weigh.ISACProcess.WriteScale(config);

        var read = new ScaleConfig(1);
        Assert.True(Weigh.ISACProcess.ReadScale(read));
        Assert.Equal(new object[] { "Mixer", "SN-42", 5000f, (byte)1, (ushort)30 },
            new object[] { read.ScaleName, read.SerialNumber, read.ScaleCapacity, read.TareMode, read.Timer });
    }

    [Fact]
    public void WeighZeroCompletesAndZeroesTheGross()
    {
        m_Isac.Send("1 120");
        Assert.True(Weigh.Init());
        Weigh.ISACProcess.Zero(Weigh.ScaleConfigs[0]);
        Assert.Equal(0f, Weigh.ISACProcess.ReadWeightGross(1));
    }

    [Fact]
    public void WeighErrorsWhenNoDeviceAnswersOrItAnswersNak()
    {
        Assert.True(Weigh.Init());
        m_Isac.Send("nak 0x94");
        Exception nak = Record.Exception(() => Weigh.ISACProcess.ReadSystemStatusScale(1));
        // Checked by type name only.
        Assert.Equal("ProtocolException", nak.GetType().Name);

        m_Isac.Pause();
        // The stopped simulator never answers, so Init on the configured port throws.
        var e = Assert.Throws<SerialPortException>(() => Weigh.Init(Weigh.ISACConfig.PortConfig));
        Assert.Equal("Unable to communicate with ISAC device.", e.Message);
    }

    [Fact]
    public void WeighTimerReportsTheWeightThenTheClosedPort()
    {
        m_Isac.Send("1 250.5");
        Assert.True(Weigh.Init());
        var form = new Form();
        // Reading Handle creates the window handle before the form is made the timer's Parent.
        Assert.NotEqual(IntPtr.Zero, form.Handle);
        float weight = float.NaN;
        var errors = new List<string>();
        WeighChangedHandler onWeigh = (scale, value) => { if (scale == 1) weight = value; };
        ErrorInfoHandler onError = message =>
        {
            errors.Add(message);
            // parks the timer's thread before its next round, so it leaves later tests alone
            if (message == "Unable to communicate with ISAC device.")
                Weigh.WeighAccessTimer.Suspend();
        };
        Weigh.WeighAccessTimer.OnWeighChanged += onWeigh;
        Weigh.WeighAccessTimer.OnError += onError;
        try
        {
            Weigh.WeighAccessTimer.Parent = form;
            Weigh.WeighAccessTimer.Start(100);
            Pump(() => weight == 250.5f);

            // After the kill, polls fail with the communication error that the handler waits for.
            m_Isac.Kill();
            Pump(() => errors.Contains("Unable to communicate with ISAC device."));
        }
        finally
        {
            FeedingTests.StopPolling();
            // Handlers come off the shared timer, so later events no longer reach this test's
            // locals.
            Weigh.WeighAccessTimer.OnWeighChanged -= onWeigh;
            Weigh.WeighAccessTimer.OnError -= onError;
        }
    }
}
