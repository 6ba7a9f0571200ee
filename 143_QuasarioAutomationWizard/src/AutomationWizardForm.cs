// The list of the wizard plug-ins.
using System;
using System.Windows.Forms;
using Quasario.AutomationWizard.Interfaces;
using Quasario.Client;

namespace Quasario.AutomationWizard
{
	/// <summary>
	/// The automation wizard's main window: one WizardItem for each plug-in of Program.Wizards,
	/// in the order they were loaded. A wizard that should not run over a remote connection
	/// shows its warning when the controller is remote.
	/// </summary>
	public partial class AutomationWizardForm : Form
	{
		public AutomationWizardForm()
		{
			InitializeComponent();

			if (C4System.Instance.Connected)
			{
				statusLabel.Text = string.Format("Connected to {0} ({1}).", C4System.Instance.DirectorInformation.Name, C4System.Instance.ControllerVersion.Version);
			}
			else
			{
				statusLabel.Text = "Not connected to a Director.";
			}

			// The items go straight into the panel, so an item's Parent.Parent is this form: the
			// window the wizard it launches takes its bounds from.
			foreach (IWizardPlugin plugin in Program.Wizards.Values)
			{
				WizardItem item = new WizardItem();
				item.Plugin = plugin;
				item.SetAllowExecute = plugin.AllowRemoteExecute || !C4System.Instance.IsRemoteController;
				item.Width = wizardsPanel.ClientSize.Width - 8;
				wizardsPanel.Controls.Add(item);
			}
			emptyLabel.Visible = Program.Wizards.Count == 0;
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
