// The input debouncer of the search boxes. It runs on a Windows Forms timer, so the action runs on
// the thread that called Debounce, which must have a message loop.
using System;
using System.Windows.Threading;
using Timer = System.Windows.Forms.Timer;

namespace Quasario.Designer.Controls.InputUtils
{
	/// <summary>
	/// Runs an action once calls stop coming: each Debounce call restarts the wait, and only the
	/// last call's action runs, interval milliseconds after it.
	/// </summary>
	public class DebounceDispatcher
	{
		private Timer _timer;

		/// <summary>
		/// priority and dispatcher are accepted for callers written against a dispatcher timer;
		/// the action always runs from the message loop of the calling thread.
		/// </summary>
		public void Debounce(int interval, Action<object> action, object param = null, DispatcherPriority priority = DispatcherPriority.ApplicationIdle, Dispatcher dispatcher = null)
		{
			_timer?.Stop();
			_timer?.Dispose();
			_timer = null;

			var timer = new Timer();
			timer.Interval = Math.Max(1, interval);
			timer.Tick += (sender, e) =>
			{
				timer.Stop();
				timer.Dispose();
				if (_timer == timer)
				{
					_timer = null;
				}
				action?.Invoke(param);
			};
			_timer = timer;
			timer.Start();
		}
	}
}
