/*
 * Shows each zServer's device in a drop-down and hands back the chosen device's id in
 * SelectedZServerId when the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Connections
{
	public partial class ZigbeeDisconnectMeshForm : SizeManagedForm
	{
		private List<Client.ZServer> m_zServers;

		/// <summary>
		/// Null until a selection is made; Disconnect is enabled only for a positive id.
		/// </summary>
		public int? SelectedZServerId;

		public ZigbeeDisconnectMeshForm(List<Client.ZServer> zServers)
		{
			m_zServers = zServers;

			InitializeComponent();

			m_zServers.ForEach(
				zserver =>
				{
					m_meshComboBox.Items.Add(zserver.Device);
				});

			// Selecting the first entry fires the change handler, which sets SelectedZServerId and
			// enables the button.
			if (m_meshComboBox?.Items?.Count > 0)
			{
				m_meshComboBox.SelectedIndex = 0;
			}
		}

		private void M_meshComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
            var device = (sender as System.Windows.Forms.ComboBox).SelectedItem as Device;
            SelectedZServerId = device.DeviceID;
			m_disconnectButton.Enabled = (SelectedZServerId != null && SelectedZServerId > 0);
		}

		private void m_disconnectButton_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
	}
}
