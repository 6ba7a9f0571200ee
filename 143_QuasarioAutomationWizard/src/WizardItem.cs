/*
 * Shows one plugin's name and description with a Launch button that runs it. Plugin must be set
 * before the button is clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.AutomationWizard.Interfaces;
using Quasario.Designer.Controls;

namespace Quasario.AutomationWizard
{
	public partial class WizardItem : UserControl
	{
		IWizardPlugin _plugin;

		public IWizardPlugin Plugin
		{
			set
			{
				_plugin = value;
				nameLabel.Text = _plugin.Name;
				descriptionLabel.Text = _plugin.Description;
			}
		}

		public bool SetAllowExecute
		{
			set
			{
				executeButton.Enabled = true;
				// False shows the remote-connection warning label.
				label2.Visible = !value;
			}
		}

		public WizardItem()
		{
			InitializeComponent();
		}

		private void executeButton_Click(object sender, EventArgs e)
		{
			// Gives the wizard the control two levels up, this item's container's container, as
			// its parent.
			_plugin.ParentControl = Parent.Parent;
			_plugin.RunWizard();
		}
	}
}
