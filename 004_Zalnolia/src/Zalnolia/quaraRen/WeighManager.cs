/*
 * Drives four scales through one command process. It loads the saved port settings, opens the
 * port, reads each scale's configuration and reports through two events, one for scale changes and
 * one for start or stop. Init passes the control given to SetParent on to the process, so
 * SetParent comes first. The four ScaleConfig objects are created once and reused, so handlers get
 * the same instances on every refresh. Dispose closes the process and reports the stop.
 */
using System;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Process;
using Zalnolia.quaraRen.Port;
using System.Windows.Forms;


namespace Zalnolia.quaraRen
{
    public class WeighManager
    {
        /// <summary>
        /// Fixed at four slots, with index i holding scale number i+1; InitScales relies on this
        /// count.
        /// </summary>
        private ScaleConfig[] m_lstScaleConfigs = new ScaleConfig[4];
        private ISACCmdProcess m_ISACProcess = new ISACCmdProcess();
        private QuaraRenConfig m_ISACConfig = new QuaraRenConfig();
        private ISACEventHandler eStartStop;
        private ScaleConfig m_SelectedScale;
        private InitializeScale eScaleChanged;
        private Control m_hWnd;
        private WeighAccessTimer m_WeighAccessTimer = new WeighAccessTimer();
        private bool m_bAppClosed;

        public WeighManager()
        {
            for (int i = 0; i < m_lstScaleConfigs.Length; ++i)
                m_lstScaleConfigs[i] = new ScaleConfig((Byte)(i+1));

            // These starting statuses are set per slot before any read from the device.
            m_lstScaleConfigs[0].Status = SystemStatus.WARN;
            m_lstScaleConfigs[1].Status = SystemStatus.GOOD;
            m_lstScaleConfigs[2].Status = SystemStatus.DANGEROUS;
            m_lstScaleConfigs[3].Status = SystemStatus.GOOD;
        }

        public void SetParent(Control hWnd)
        {
            m_hWnd = hWnd;
        }

        private event InitializeScale m_eScaleChanged
        {
            add { eScaleChanged += value; }
            remove { eScaleChanged -= value; }
        }

        public event InitializeScale OnScaleChanged
        {
            add { eScaleChanged += value; }
            remove { eScaleChanged -= value; }
        }

        public void RaiseScaleChanged(ScaleConfig config)
        {
            if (eScaleChanged != null)
                eScaleChanged(config);
        }

        private event ISACEventHandler m_eISACConnected
        {
            add { eStartStop += value; }
            remove { eStartStop -= value; }
        }

        public event ISACEventHandler StartStopEvent
        {
            add 
            {
                eStartStop += value;
                // The new handler is called at once with the current ready state, so a late
                // subscriber learns whether the port is already open.
                if (value != null) // check if the port was already intiliazed
                    value(ISACProcess.IsReady);
            }
            remove { eStartStop -= value; }
        }

        private void RaiseStartStopEvent(bool bStarted)
        {
            if (eStartStop != null)
                eStartStop(bStarted);
        }

        /// <summary>
        /// When the saved settings fail to load, resets them to defaults and returns false without
        /// opening the port. If opening the port or reading the scales throws, it disposes the
        /// process and returns false.
        /// </summary>
        public bool Init()
        {
            try
            {
                if (!ISACConfig.Load())
                {
                    ISACConfig.InitDefault();
                    return false;
                }

                ISACProcess.Init(m_hWnd, ISACConfig.PortConfig);
                InitScales();
                RaiseStartStopEvent(true);
                return true;
            }
            catch
            {
                ISACProcess.Dispose();
                return false; // raise config form
            }
        }

        /// <summary>
        /// Runs Init(PortConfig) with the loaded settings and turns any exception into false.
        /// </summary>
        public bool InitCurrentSettings()
        {
            try
            {
                Init(ISACConfig.PortConfig);
                return true;
            }
            catch
            {
                return false; // raise config form
            }
        }

        /// <summary>
        /// Unlike Init(), runs a test command before reading the scales, and after disposing the
        /// process it rethrows, so the caller sees the cause.
        /// </summary>
        public void Init(PortConfig config)
        {
            try
            {
                ISACProcess.Init(m_hWnd, config);
                ISACProcess.ExecuteTestCmd();
                InitScales();
                RaiseStartStopEvent(true);
            }
            catch (Exception e)
            {
                ISACProcess.Dispose();
                throw e;
            }
        }

        public bool CheckBluePort(string portName, int baudRate, int parity, int dataBits)
        {
            try
            {
                // Ports numbered 4 or lower are rejected before anything is opened.
                if (PortUtil.GetPortNumber(portName) <= 4) // blue tooth shuld be greater than 4
                    return false;

                PortConfig config = new PortConfig();
                config.Port = PortUtil.GetPortNumber(portName);
                config.BaudRate = baudRate;
                config.Parity = parity;
                config.DataBits = dataBits;
                // Closes a ready connection first so that the probe can open the new port.
                if (ISACProcess.IsReady)
                    ISACProcess.Dispose();

                ISACProcess.Init(m_hWnd, config);
                // Reading scale 1's cell assignment is the probe: if it throws, the result is
                // false; if it succeeds, the port stays open with these settings.
                ISACProcess.ReadCellAssignment(1);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public void InitScales()
        {
            // One display-view byte is read up front, and its upper four bits give each scale's
            // graduation flag.
            byte graduated = ISACProcess.ReadDisplayView(); 
            for (byte scalenum = 1; scalenum <= 4; ++scalenum )
            {
                ScaleConfig config = m_lstScaleConfigs[scalenum-1];

                InitScale(config);
                // Set after InitScale, so scale-changed handlers still see the previous Graduated
                // value.
                config.Graduated = GraduationEnabled(graduated, config.ScaleNum);
            }
        }

        public void InitScale(ScaleConfig config)
        {
            ISACProcess.ReadScale(config);
            RaiseScaleChanged(config);
        }

        private bool GraduationEnabled(byte graduated, byte scale)
        {
            // Scale n maps to bit n+3: scale 1 gives mask 16 and scale 4 gives mask 128, so
            // graduated 0x30 enables scales 1 and 2.
            byte mask = (byte)Math.Pow(2, 4 + scale - 1);
            return (mask & graduated) == mask;
        }

        /// <summary>
        /// True only when at least two scales have a nonzero AssignedCell; it returns as soon as it
        /// finds the second one.
        /// </summary>
        public bool IsMultiScale {
            get {
                bool found = false;
                foreach (ScaleConfig scale in ScaleConfigs)
                    if (scale.AssignedCell != 0)
                    {
                        if (found)
                            return true;
                        found = true;
                    }
                return false;
            }
        }

        public QuaraRenConfig ISACConfig
        {
            get { return m_ISACConfig; }
        }

        public ScaleConfig[] ScaleConfigs
        {
            get { return m_lstScaleConfigs; }
        }

        public ScaleConfig SelectedScale
        {
            get
            {
                // Defaults lazily to scale 1, and setting null makes the next read return scale 1
                // again.
                if (m_SelectedScale == null)
                    m_SelectedScale = ScaleConfigs[0];
                return m_SelectedScale;
            }
            set { m_SelectedScale = value;}
        }

        public ISACCmdProcess ISACProcess
        {
            get { return m_ISACProcess; }
        }

        public WeighAccessTimer WeighAccessTimer
        {
            get { return m_WeighAccessTimer; }
        }

        public bool AppClosed
        {
            get { return m_bAppClosed; }
            set { m_bAppClosed = value; }
        }

        /// <summary>
        /// Disposes the process and then sends false to StartStopEvent handlers, even if the port
        /// never opened.
        /// </summary>
        public void Dispose()
        {
            if (ISACProcess != null)
                ISACProcess.Dispose();
            RaiseStartStopEvent(false);
        }
    }
}
