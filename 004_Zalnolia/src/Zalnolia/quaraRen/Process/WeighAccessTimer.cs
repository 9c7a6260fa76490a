using System;

namespace Zalnolia.quaraRen.Process
{
	/// <summary>
	/// Polls the ISAC device on a background thread and passes each weight and error to the UI
	/// thread through Parent.Invoke.
	/// </summary>
	public class WeighAccessTimer
	{
		// Fields
		private System.Windows.Forms.Control m_hWnd;
		/// <summary>
		/// Starts signalled, so a Suspend call before the first read does not block.
		/// </summary>
		private System.Threading.ManualResetEvent m_ReleaseEvent = new System.Threading.ManualResetEvent(true);
		/// <summary>
		/// Signalled means running: Reset pauses the worker in WaitResume and Set lets it continue.
		/// </summary>
		private System.Threading.ManualResetEvent m_SuspendEvent = new System.Threading.ManualResetEvent(true);
		private int m_nInterval = 1000;
		private System.Threading.Thread m_Worker;
		private WeighChangedHandler m_eOnWeighChanged;
		private ErrorInfoHandler m_eOnErrorInfo;

		// Some properties
		public System.Windows.Forms.Control Parent
		{
			get { return m_hWnd; }

			set { m_hWnd = value; }
		}

		// Methods
		/// <summary>
		/// Start the timer on a background thread with the given interval.
		/// </summary>
		/// <param name="interval"></param>
		public void Start(int interval)
		{
			// Set name for current thread
			if (System.Threading.Thread.CurrentThread.Name == null)
				System.Threading.Thread.CurrentThread.Name = "GUI-Thread";

			m_SuspendEvent.Set();

			m_nInterval = interval;
			// One polling thread: the screens restart polling with Start after a Suspend, and a
			// second thread would share the port with the first.
			if (m_Worker != null && m_Worker.IsAlive)
				return;
			System.Threading.ThreadStart func = new System.Threading.ThreadStart(StartTimer);
			System.Threading.Thread newThread = new System.Threading.Thread(func);
			m_Worker = newThread;
			newThread.IsBackground = true;
			newThread.Start();
		}

		public void Resume(int interval)
		{
			m_SuspendEvent.Set();
			m_nInterval = interval;
		}

		public void Suspend()
		{
			// Stops the next read first, then waits for one in progress.
			m_SuspendEvent.Reset();
			while (!AlvaRia.TMR.Manager.AppManager.AppClosed)
			{
				// Suspend waits until the worker has set m_ReleaseEvent after a finished read or a
				// caught error, so a suspend does not take effect in the middle of a read. The UI
				// message pump keeps running while it waits.
				if (m_ReleaseEvent.WaitOne(250, false) == true)
				{
					m_SuspendEvent.Reset();
					break;
				}

				System.Windows.Forms.Application.DoEvents();
				System.Windows.Forms.Application.DoEvents();
			}
		}

		public void WaitResume()
		{
			while (!AlvaRia.TMR.Manager.AppManager.AppClosed)
			{
				// The 1.5 s timeout lets the worker notice AppClosed while it is suspended.
				if (m_SuspendEvent.WaitOne(1500, false) == true)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Run a timer
		/// </summary>
		private void StartTimer()
		{
			// Name this working thread
			if (System.Threading.Thread.CurrentThread.Name == null)
				System.Threading.Thread.CurrentThread.Name = "Working-Thread";

			ulong connectionCount = 0;
			while (!AlvaRia.TMR.Manager.AppManager.AppClosed)
			{
				try
				{
					// Check/Wait suspend the timer
					WaitResume();

					// Check connection...
					if (!AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.IsReady)
					{
						// Print not ready...
						connectionCount++;
						// connectionCount is a ulong but is compared with long.MaxValue, so it
						// wraps back to zero at about half of the ulong range.
						if (connectionCount >= long.MaxValue)
							connectionCount = 0;

						if (!AlvaRia.TMR.Manager.AppManager.AppClosed)
							Parent.Invoke(new ErrorInfoHandler(RaiseErrorInfo), "Reconnect #" + connectionCount.ToString() + "...");

						// Delay to avoid overflow of connection
						System.Windows.Forms.Application.DoEvents();
						System.Threading.Thread.Sleep(1000);
						// If reinitialising fails, the worker waits a full interval before the
						// next attempt, so each failed reconnect takes 1 s plus the interval.
						if (AlvaRia.TMR.Manager.AppManager.WeighManager.InitCurrentSettings() == false)
						{
							Parent.Invoke(new ErrorInfoHandler(RaiseErrorInfo), "Unable to communicate with ISAC device.");

							System.Windows.Forms.Application.DoEvents();
							System.Threading.Thread.Sleep(m_nInterval);
							// Skips ReadWeight and the counter reset, so the reconnect number
							// keeps rising until a connection succeeds.
							continue;
						}
					}

					// Read ISAC data
					ReadWeight();

					// Reset counter
					connectionCount = 0;
					// Release to stop
					m_ReleaseEvent.Set();

					// Wait
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(m_nInterval);
				}
				catch (Exception ex)
				{
					// Release to stop
					m_ReleaseEvent.Set();

					// Terminal connection imediately
					if (AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.IsReady)
						AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.Dispose();

					if (!AlvaRia.TMR.Manager.AppManager.AppClosed)
						Parent.Invoke(new ErrorInfoHandler(RaiseErrorInfo), ex.Message);

					// Wait to try again...
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(m_nInterval);
				}
			}
		}

		private void ReadWeight()
		{
			for (byte scale = 1; scale <= 4; scale++)
			{
				// Scales are numbered 1 to 4 on the device, while ScaleConfigs is indexed from
				// zero.
				Data.ScaleConfig config = AlvaRia.TMR.Manager.AppManager.WeighManager.ScaleConfigs[scale - 1];

				// Read data; a Suspend waits until this read is done, one made before it ends the cycle
				m_ReleaseEvent.Reset();
				if (!m_SuspendEvent.WaitOne(0, false))
				{
					m_ReleaseEvent.Set();
					return;
				}
				float weight = 0;
				if (config.Graduated == true)
				{
					if (config.ScaleMode == Data.ScaleMode.WEIGH_GROSS)
						weight = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadGrossGraduated(scale);
					else
						weight = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadNetGraduated(scale);

					// Try to eliminate the decimal point
					for (int i = 0; i < AlvaRia.TMR.Manager.AppManager.WeighManager.SelectedScale.PrimaryDecimalPos; i++) weight /= 10;
				}
				else
				{
					if (config.ScaleMode == Data.ScaleMode.WEIGH_GROSS)
						weight = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadWeightGross(scale);
					else
						weight = AlvaRia.TMR.Manager.AppManager.WeighManager.ISACProcess.ReadWeightNet(scale);
				}

				config.Weigh = weight;
				m_ReleaseEvent.Set();
				// Invoke blocks the worker until the UI thread has handled the weight, so Parent
				// must be set and its handle created before Start.
				Parent.Invoke(new WeighChangedHandler(RaiseWeighChanged), scale, weight);
			}
		}

		public event WeighChangedHandler OnWeighChanged
		{
			add					{ m_eOnWeighChanged += value;   }
			remove				{ m_eOnWeighChanged -= value;   }
		}

		public event ErrorInfoHandler OnError
		{
			add					{ m_eOnErrorInfo += value;   }
			remove				{ m_eOnErrorInfo -= value;   }
		}

		private void RaiseErrorInfo(string message)
		{
			if (m_eOnErrorInfo != null)
				m_eOnErrorInfo(message);
		}

		private void RaiseWeighChanged(byte scale, float weigh)
		{
			if (m_eOnWeighChanged != null)
				m_eOnWeighChanged(scale, weigh);
		}
	}
}
