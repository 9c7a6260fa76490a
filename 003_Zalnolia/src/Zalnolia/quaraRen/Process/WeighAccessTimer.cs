/*
 * Polls four scales on a Windows Forms timer. For each scale it reads the gross or net weight
 * according to its configuration, stores it back into that configuration and raises OnWeighChanged
 * with the 1-based scale number. Start enables polling. Each tick disables the timer while reading
 * and re-enables it only after a full successful pass, so passes never overlap. Suspend stops
 * polling and uses m_ReleaseEvent to wait for a running pass to end. On a read failure the timer
 * stays stopped and suspended, the device is disposed, OnError is raised and the weighing manager
 * is asked to reconnect.
 */
namespace Zalnolia.quaraRen.Process
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;
    using Zalnolia.quaraRen.Data;
    using Zalnolia.quaraRen.Util;
    using AlvaRia.TMR.Manager;

    public class WeighAccessTimer
    {
        #region Member Fields

        private WeighChangedHandler m_eOnWeighChanged ;
        private ErrorInfoHandler m_eOnErrorInfo;

        private System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Signalled whenever no pass is running; it starts signalled so Suspend returns at once
        /// before the first tick, is reset when a pass begins and is set again on every exit path
        /// of the tick.
        /// </summary>
        private ManualResetEvent m_ReleaseEvent = new ManualResetEvent(true);
        private bool m_bSuspend = false;
        /// <summary>
        /// True only while the four-scale loop runs; Suspend uses it to detect a call made from a
        /// weigh handler during that loop.
        /// </summary>
        private bool m_bReading = false;

        #endregion Member Fields

        public WeighAccessTimer()
        {
            m_Timer.Tick += new EventHandler(OnTimerTick);
        }

        public void Start(int interval)
        {

            // Clears a suspension left by Suspend or by a failed read; after either of those, only
            // this method turns the timer back on.
            this.m_bSuspend = false;
            this.m_Timer.Interval  = interval;
            m_Timer.Enabled = true;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                m_Timer.Enabled = false;//Stop fire timer event.

                // When the device is not ready or polling is suspended, the tick ends with the
                // timer still disabled, so polling stays off until Start is called again.
                if (!AppManager.WeighManager.ISACProcess.IsReady || m_bSuspend)
                {
                    m_ReleaseEvent.Set();
                    return;
                }
                m_ReleaseEvent.Reset();
                m_bReading = true;

                // Scale numbers run 1 to 4 while ScaleConfigs is indexed 0 to 3, so the
                // configuration list needs at least four entries.
                for (byte i = 1; i <= 4; i++)
                {
                    ScaleConfig config = AppManager.WeighManager.ScaleConfigs[i - 1];
                    float weigh = 0;
                    if (config.ScaleMode == ScaleMode.WEIGH_GROSS)
                        weigh = AppManager.WeighManager.ISACProcess.ReadWeightGross(i);
                    else
                        weigh = AppManager.WeighManager.ISACProcess.ReadWeightNet(i);  

                    config.Weigh = weigh;
                    // Handlers run synchronously on the UI thread inside this loop, before the
                    // next scale is read.
                    this.RaiseWeighChanged(i, weigh);
                }

                m_bReading = false;
                m_ReleaseEvent.Set();
                m_Timer.Enabled = true;//Enable fire timer event.
            }
            catch (Exception ex)
            {
                // Leaves the object suspended with the event set, so a waiting Suspend returns and
                // no further ticks run until Start.
                m_Timer.Enabled = false;
                m_bSuspend = true;
                m_bReading = false;
                m_ReleaseEvent.Set();
                if (AppManager.WeighManager.ISACProcess.IsReady)
                   AppManager.WeighManager.ISACProcess.Dispose();
                this.RaiseErrorInfo(ex.Message);
                AppManager.WeighManager.ReConnect();
            }

        }

        public event WeighChangedHandler OnWeighChanged
        {
            add { m_eOnWeighChanged += value; }
            remove { m_eOnWeighChanged -= value; }
        }

        public event ErrorInfoHandler OnError
        {
            add { m_eOnErrorInfo += value; }
            remove { m_eOnErrorInfo -= value; }
        }

        private void RaiseErrorInfo(string message)
        {
            if (m_eOnErrorInfo != null)
            {
                m_eOnErrorInfo(message);
            }
        }

        private void RaiseWeighChanged(byte scale, float weigh)
        {
            if (m_eOnWeighChanged != null)
            {
                m_eOnWeighChanged(scale, weigh);
            }
        }

        /// <summary>
        /// The timer is disabled first so no new pass can begin; the method then blocks until a
        /// running pass has set m_ReleaseEvent.
        /// </summary>
        public void Suspend()//Suspend timer.
        {
            this.m_bSuspend = true;
            this.m_Timer.Enabled = false;
            // Called from within the tick on this thread; the read cannot finish while we wait.
            if (m_bReading)
                return;
            while (true)
            {
                //Releasing theead and then calling app.DoEvents to response ui event.
                if (m_ReleaseEvent.WaitOne(250, false))
                    return;
                Application.DoEvents();
                Application.DoEvents();
            }        
        }

        #region Accessor Methods

        /// <summary>
        /// Also true after a failed read, since the error path sets the flag.
        /// </summary>
        public bool IsSuspend
        {
            get { return m_bSuspend; }
        }

        #endregion Accessor Methods
    }
}
