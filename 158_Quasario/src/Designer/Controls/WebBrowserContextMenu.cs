using System;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Flags lets Refresh and RemoteDebugging combine, e.g. Refresh | RemoteDebugging = 3; Disabled
	/// (0) means no option is set.
	/// </summary>
	[Flags]
	public enum WebBrowserContextMenu
	{
		Disabled		= 0,
		Refresh			= 1,
		RemoteDebugging	= 2,
		// The diagnostics pages' menu (019 DiagnosticsForm), which offers no item of its own.
		Development		= 4
	}
}
