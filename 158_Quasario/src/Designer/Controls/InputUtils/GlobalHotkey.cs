// The application-wide shortcut keys of the device tree. Keys are caught with a message filter
// while any window of the program has the focus; no system-wide hotkey is registered.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quasario.Designer.Controls.InputUtils
{
	public static class GlobalHotkey
	{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		private static readonly List<Subscription> Subscriptions = new List<Subscription>();
		private static HotkeyFilter _filter;

		/// <summary>
		/// Calls handler with param whenever keys (a key code with modifiers, e.g. Keys.R |
		/// Keys.Control) is pressed in this program. The same keys, handler and param must be given
		/// to Unsubscribe.
		/// </summary>
		public static void Subscribe(Keys keys, Action<object> handler, object param)
		{
			lock (Subscriptions)
			{
				Subscriptions.Add(new Subscription(keys, handler, param));
				if (_filter == null)
				{
					_filter = new HotkeyFilter();
					Application.AddMessageFilter(_filter);
				}
			}
		}

		public static void Unsubscribe(Keys keys, Action<object> handler, object param)
		{
			lock (Subscriptions)
			{
				Subscriptions.RemoveAll(s => s.Keys == keys && s.Handler == handler && Equals(s.Param, param));
				if (Subscriptions.Count == 0 && _filter != null)
				{
					Application.RemoveMessageFilter(_filter);
					_filter = null;
				}
			}
		}

		private static bool Dispatch(Keys keys)
		{
			List<Subscription> matches;
			lock (Subscriptions)
			{
				matches = Subscriptions.FindAll(s => s.Keys == keys);
			}
			foreach (Subscription subscription in matches)
			{
				subscription.Handler(subscription.Param);
			}
			return matches.Count > 0;
		}

		private sealed class Subscription
		{
			public Subscription(Keys keys, Action<object> handler, object param)
			{
				Keys = keys;
				Handler = handler;
				Param = param;
			}

			public Keys Keys { get; }
			public Action<object> Handler { get; }
			public object Param { get; }
		}

		private sealed class HotkeyFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
				{
					return false;
				}
				Keys keyCode = (Keys)((long)m.WParam & 0xFFFF) & Keys.KeyCode;
				if (keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey || keyCode == Keys.Menu)
				{
					return false;
				}
				return Dispatch(keyCode | Control.ModifierKeys);
			}
		}
	}
}
