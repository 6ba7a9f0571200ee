using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// Helpers for finding problems in the program's windows.
	/// </summary>
	public static partial class Utilities
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private static readonly List<string> s_remoteDebuggingPorts = new List<string> { "9222", "9223", "9224", "9225", "9226", "9227", "9228", "9229" };

		/// <summary>
		/// The free ports the embedded browser views may open for remote debugging, lowest first;
		/// a view takes one while it lives and gives it back.
		/// </summary>
		public static List<string> RemoteDebuggingPorts
		{
			get { return s_remoteDebuggingPorts; }
		}

		/// <summary>
		/// Writes the control and its children (type, name, bounds, visibility) to the log at
		/// debug level.
		/// </summary>
		public static void DumpControls(Control control)
		{
			if (control == null || !log.IsDebugEnabled)
			{
				return;
			}
			StringBuilder text = new StringBuilder();
			Dump(control, 0, text);
			log.Debug("Controls:" + Environment.NewLine + text);
		}

		/// <summary>
		/// Clicks the first item of the control's form's main menu (at any depth) that matches;
		/// false when none does.
		/// </summary>
		public static bool ClickMenu(Control control, Func<MenuItem, bool> match)
		{
			Form form = control != null ? control.FindForm() : null;
			while (form != null && form.Menu == null && form.ParentForm != null)
			{
				form = form.ParentForm;
			}
			if (form == null || form.Menu == null || match == null)
			{
				return false;
			}
			MenuItem item = Find(form.Menu.MenuItems, match);
			if (item == null)
			{
				return false;
			}
			item.PerformClick();
			return true;
		}

		private static MenuItem Find(Menu.MenuItemCollection items, Func<MenuItem, bool> match)
		{
			foreach (MenuItem item in items)
			{
				if (match(item))
				{
					return item;
				}
				MenuItem found = Find(item.MenuItems, match);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The control's bounds in its form's client coordinates.
		/// </summary>
		public static Rectangle GetBoundsRelativeToForm(Control control)
		{
			Form form = control.FindForm();
			if (form == null || control.Parent == null)
			{
				return control.Bounds;
			}
			return form.RectangleToClient(control.Parent.RectangleToScreen(control.Bounds));
		}

		/// <summary>
		/// The controller system manager's port: the setting SysmanPort, 5800 unless set.
		/// </summary>
		private static int SysmanPort
		{
			get
			{
				int port;
				string text = Settings.Settings.Instance["SysmanPort"];
				return text != null && int.TryParse(text, out port) && port > 0 && port < 65536 ? port : 5800;
			}
		}

		/// <summary>
		/// Connects to the system manager of the controller at the address, runs the action with
		/// it and closes it; throws InvalidOperationException when it cannot be reached.
		/// </summary>
		public static void CallSysman(string address, Action<SysManager> action)
		{
			SysManager sysman = new SysManager();
			if (!sysman.Connect(address, SysmanPort))
			{
				throw new InvalidOperationException("The system manager at " + address + " cannot be reached");
			}
			try
			{
				action(sysman);
			}
			finally
			{
				sysman.Close();
			}
		}

		/// <summary>
		/// A TCP port of this computer that no program listens on now.
		/// </summary>
		public static int GetNextAvailableTCPPort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				return ((IPEndPoint)listener.LocalEndpoint).Port;
			}
			finally
			{
				listener.Stop();
			}
		}

		private static void Dump(Control control, int depth, StringBuilder text)
		{
			text.Append(' ', depth * 2).AppendFormat("{0} '{1}' {2} visible={3}", control.GetType().Name, control.Name, control.Bounds, control.Visible).AppendLine();
			foreach (Control child in control.Controls)
			{
				Dump(child, depth + 1, text);
			}
		}
	}
}
