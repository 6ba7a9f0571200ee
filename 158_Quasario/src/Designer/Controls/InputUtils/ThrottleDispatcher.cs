// The throttle of the Zigbee routing tree refresh. It runs on a Windows Forms timer, so the action
// runs on the thread that called Throttle, which must have a message loop.
using System;
using System.Windows.Threading;
using Timer = System.Windows.Forms.Timer;

namespace Quasario.Designer.Controls.InputUtils
{
	/// <summary>
	/// Runs an action at most once per interval: the first call starts the interval, later calls
	/// within it only replace the pending action and parameter, and the latest one runs when the
	/// interval ends.
	/// </summary>
	public class ThrottleDispatcher
	{
		private Timer _timer;
		private Action<object> _action;
		private object _param;

		public void Throttle(int interval, Action<object> action, object param = null, DispatcherPriority priority = DispatcherPriority.ApplicationIdle, Dispatcher dispatcher = null)
		{
			_action = action;
			_param = param;
			if (_timer != null)
			{
				return;
			}

			var timer = new Timer();
			timer.Interval = Math.Max(1, interval);
			timer.Tick += (sender, e) =>
			{
				timer.Stop();
				timer.Dispose();
				_timer = null;
				Action<object> pending = _action;
				object pendingParam = _param;
				_action = null;
				_param = null;
				pending?.Invoke(pendingParam);
			};
			_timer = timer;
			timer.Start();
		}
	}
}
