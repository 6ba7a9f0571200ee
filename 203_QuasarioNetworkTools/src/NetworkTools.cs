/*
 * Declares handlers for a setting changing and for settings being saved; both bodies are empty, so
 * neither event does anything.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Aga.Controls.Tree;

using Quasario.Client;

namespace Quasario.NetworkTools
{
	internal sealed class NetworkTools
	{
		private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
		{
		}
		
		private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
	}
}
