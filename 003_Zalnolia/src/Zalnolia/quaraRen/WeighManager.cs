/*
 * Coordinates four scale configurations with one command process: it loads port settings, opens
 * the connection, reads every scale in turn and notifies listeners. Init, Init(PortConfig) and the
 * background retry started by ReConnect all follow the same order: open the port, run InitScales,
 * then raise the start event with true. Dispose closes the process and raises that event with
 * false. OnScaleChanged fires once for each scale as its configuration is read. CheckBluePort
 * swaps the live connection for one on a given port and probes it with a single read.
 */
using System;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Process;

namespace Zalnolia.quaraRen
{
    public class WeighManager
    {
        #region -=events=-

        public event InitializeScale OnScaleChanged
        {
            add
            {
                m_eScaleChanged += value;
            }
            remove
            {
                m_eScaleChanged -= value;
            }
        }

        public void RaiseScaleChanged(ScaleConfig config)
        {
            if (m_eScaleChanged != null)
            {
                m_eScaleChanged(config);
            }
        }

        #endregion

        #region -=members=-
        /// <summary>
        /// Exactly four slots: indices 0 to 3 hold scales numbered 1 to 4, and InitScales and
        /// IsMultiScale walk all of them.
        /// </summary>
        ScaleConfig[] m_lstScaleConfigs = new ScaleConfig[4];
        private ISACCmdProcess m_ISACProcess = new ISACCmdProcess();
        private QuaraRenConfig m_ISACConfig = new QuaraRenConfig();
        private ScaleConfig m_SelectedScale;

        private event ISACEventHandler m_eISACConnected;
        private event InitializeScale m_eScaleChanged;
        private WeighAccessTimer m_WeighAccessTimer = new WeighAccessTimer();


        /// <summary>
        /// Polled by ThreadProcInit at the top of each retry pass; setting it true ends the loop.
        /// </summary>
        private bool m_bAppClosed;
        #endregion

        public WeighManager()
            : base()
        {
            // Scale number is the index plus one, so slot 0 is scale 1 and slot 3 is scale 4.
            for (int i = 0; i < 4; i++)
            {
                m_lstScaleConfigs[i] = new ScaleConfig((byte)(i + 1));
            }

            // Each slot starts with a fixed status value.
            m_lstScaleConfigs[0].Status = SystemStatus.WARN;
            m_lstScaleConfigs[1].Status = SystemStatus.GOOD;
            m_lstScaleConfigs[2].Status = SystemStatus.DANGEROUS;
            m_lstScaleConfigs[3].Status = SystemStatus.GOOD;
        }

        #region -=properties=-

        public event ISACEventHandler StartStopEvent
        {
            add
            {
                m_eISACConnected += value;
                if (value != null)
                {
                    // Only the newly added handler is called here, with the current IsReady value
                    // boxed as object, so a late subscriber still learns the connection state.
                    value(ISACProcess.IsReady);
                }
            }
            remove
            {
                m_eISACConnected -= value;
            }
        }

        private void RaiseStartStopEvent(bool bStarted)
        {
            if (m_eISACConnected != null)
            {
                m_eISACConnected(bStarted);
            }
        }
        #endregion

        #region -=methods=-

        /// <summary>
        /// 初始化
        /// </summary>
        public bool Init()
        {
            try
            {
                // When stored settings can't be loaded, defaults are filled in and false is
                // returned without opening the port or raising any event.
                if (!m_ISACConfig.Load())
                {
                    m_ISACConfig.InitDefault();

                    return false;
                }

                // The port must be opened before InitScales reads over it, and the start event is
                // raised only after all four scales have been read.
                ISACProcess.Init(m_ISACConfig.PortConfig);

                InitScales();

                RaiseStartStopEvent(true);

                return true;
            }
            catch
            {
                // Any exception during opening or scale reads closes the process and yields false;
                // no stop event is raised.
                ISACProcess.Dispose();
                return false;
            }
        }

        public void ReConnect()
        {
            // init thread.
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProcInit));
            // The retry loop runs on its own thread, so ReConnect returns at once.
            t.Start();
        }

        public void ThreadProcInit()
        {
            // Each pass waits one second, then tries to open the port. A false result, or an
            // exception, which also disposes the process, starts another pass, and only full
            // success reaches break. AppClosed is checked only here, so a pass already underway
            // still finishes.
            while (!AppClosed)
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);

                    if (!ISACProcess.Init(m_ISACConfig.PortConfig))
                    {
                        continue;
                    }

                    InitScales();

                    RaiseStartStopEvent(true);
                }
                catch
                {
                    ISACProcess.Dispose();
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Uses the given port settings instead of loaded ones; on failure it disposes the process
        /// and rethrows to the caller.
        /// </summary>
        public void Init(PortConfig config)
        {
            try
            {
                ISACProcess.Init(config);

                InitScales();

                RaiseStartStopEvent(true);
            }
            catch(Exception e)
            {
                ISACProcess.Dispose();
                
                throw e;
            }
        }

        public bool CheckBluePort(string portName, int baudRate, int parity, int dataBits)
        {
            try
            {
                // Ports numbered 4 or lower are rejected before any connection is touched.
                if (Port.PortUtil.GetPortNumber(portName) <= 4)
                {
                    return false;
                }

                PortConfig pConfig = new PortConfig();
                pConfig.Port = Port.PortUtil.GetPortNumber(portName);
                pConfig.BaudRate = baudRate;
                pConfig.Parity = parity;
                pConfig.DataBits = dataBits;

                // The open connection is closed so the new settings can be applied, and it is not
                // restored if the probe below fails.
                if (ISACProcess.IsReady)
                {
                    ISACProcess.Dispose();
                }

                ISACProcess.Init(pConfig);

                // Reading scale 1's cell assignment is the probe: true is returned only if it
                // completes without an exception.
                ISACProcess.ReadCellAssignment(1);

                return true;
            }
            catch
            {
                return false;
            }
        }
        

        /// <summary>
        /// 初始化当前计量背景
        /// </summary>
        public void InitScales()
        {
            // Runs i from 1 to 4 and indexes i-1, so every slot is read in order.
            for (byte i = 1; i <= 4; i++)
            {
                InitScale(m_lstScaleConfigs[i-1]);
            }
        }

        public void InitScale(ScaleConfig config)
        {
            // If ReadScale throws, the event is not raised for this scale and InitScales skips the
            // remaining scales.
            ISACProcess.ReadScale(config);
            RaiseScaleChanged(config);
        }

        public bool IsMultiScale
        {
            get
            {
                bool haveAssigned = false;

                foreach (ScaleConfig sc in ScaleConfigs)
                {
                    // Example: AssignedCell values 0, 2, 0, 3 set the flag at the second slot and
                    // return true at the fourth; a single nonzero value returns false.
                    if (sc.AssignedCell == 0) continue;
                    if (haveAssigned) return true;

                    haveAssigned = true;
                }

                return false;
            }
        }

        #endregion

        #region -=properties=-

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
                // Defaults to the first scale on first read; setting null brings back that default
                // on the next read.
                if (m_SelectedScale == null)
                {
                    m_SelectedScale = ScaleConfigs[0];
                }

                return m_SelectedScale;
            }
            set
            {
                m_SelectedScale = value;
            }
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

        #endregion

        public void Dispose()
        {
            if (ISACProcess != null)
            {
                ISACProcess.Dispose();
            }

            // The stop event is raised with false even when the process was never ready.
            RaiseStartStopEvent(false);
        }
    }
}
