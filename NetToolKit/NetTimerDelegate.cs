using System;
using System.Windows.Forms;

namespace NetToolKit
{
	/// <summary>
	/// One timer shared by many listeners: every tick calls callbackNotifyTimer. It is a Windows
	/// Forms timer, so the ticks come on the thread that made it (the UI thread) and the
	/// listeners may touch their controls.
	/// </summary>
	public class NetTimerDelegate
	{
		public delegate void NotifyTimerDelegate();

		public NotifyTimerDelegate callbackNotifyTimer;

		private Timer timer;

		public NetTimerDelegate()
		{
		}

		/// <summary>
		/// Starts ticking every interval milliseconds; a later call only sets the new interval.
		/// </summary>
		public void StartTimer(int interval)
		{
			if (timer == null)
			{
				timer = new Timer();
				timer.Tick += new EventHandler(OnTick);
			}
			timer.Interval = interval;
			timer.Enabled = true;
		}

		private void OnTick(object sender, EventArgs e)
		{
			if (callbackNotifyTimer != null)
			{
				callbackNotifyTimer();
			}
		}
	}
}
