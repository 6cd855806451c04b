/*
 * Debounces input: each TextChanged call restarts a one-shot timer, and Idled fires once on a
 * thread-pool thread after WaitingMilliSeconds pass with no further call.
 */
using System;
using System.Threading;

namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
	public class TypingAssistant
	{
		private int waitingMilliSeconds;
		public int WaitingMilliSeconds
		{
			get
			{
				return waitingMilliSeconds;
			}
			set
			{
				waitingMilliSeconds = value;
			}
		}
		public event EventHandler Idled = (a, b) =>
		{
		};
		private Timer waitingTimer;
		public TypingAssistant(int waitingMilliSeconds = 1000)
		{
			this.WaitingMilliSeconds = waitingMilliSeconds;

			this.waitingTimer = new System.Threading.Timer((System.Object p) =>
			{
				Idled(this, EventArgs.Empty);
			});
		}


		public void TextChanged()
		{
			// A period of Infinite keeps the timer one-shot, and a new WaitingMilliSeconds value
			// takes effect from the next call.
			this.waitingTimer.Change(this.WaitingMilliSeconds, Timeout.Infinite);
		}
	}
}
