// AudioVideoWizardPage, the wizard page that defines a driver's audio/video input or output connections.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common;

namespace Quasario.Common.Driver.WizardPages
{
	/// <summary>
	/// Lists the driver's audio, video and audio/video connections of one side (inputs when
	/// inputs is true, outputs otherwise) and lets the installer add and remove them. Changes are
	/// applied to the driver when the wizard finishes.
	/// </summary>
	public class AudioVideoWizardPage : WizardPageControl
	{
		private readonly bool m_inputs;
		private readonly ListBox m_list;
		private readonly TextBox m_name;
		private readonly ComboBox m_type;
		private readonly Button m_add;
		private readonly Button m_remove;
		private readonly List<DriverConnection> m_connections = new List<DriverConnection>();
		private readonly List<DriverConnection> m_removed = new List<DriverConnection>();
		private bool m_loaded;

		public AudioVideoWizardPage(DriverBase driver, string pageName, bool inputs)
			: base(driver, pageName)
		{
			m_inputs = inputs;
			Title = pageName;
			Description = inputs ? "Connections that carry audio or video into the device." : "Connections that carry audio or video out of the device.";

			m_list = new ListBox { Name = "m_list", Left = 16, Top = 16, Width = 300, Height = 180 };
			m_name = new TextBox { Name = "m_name", Left = 16, Top = 208, Width = 180 };
			m_type = new ComboBox { Name = "m_type", Left = 204, Top = 208, Width = 112, DropDownStyle = ComboBoxStyle.DropDownList };
			m_type.Items.AddRange(new object[] { ConnectionType.Audio, ConnectionType.Video, ConnectionType.Audio_Video });
			m_type.SelectedIndex = 0;
			m_add = new Button { Name = "m_add", Text = "Add", Left = 324, Top = 206, Width = 72 };
			m_remove = new Button { Name = "m_remove", Text = "Remove", Left = 324, Top = 16, Width = 72 };
			m_add.Click += OnAdd;
			m_remove.Click += OnRemove;
			Controls.AddRange(new Control[] { m_list, m_name, m_type, m_add, m_remove });
		}

		public override void OnBeforeShow()
		{
			if (m_loaded)
				return;
			m_loaded = true;
			System.Collections.ArrayList existing = m_inputs ? m_driver.GetInputs(ConnectionType.Audio_Video) : m_driver.GetOutputs(ConnectionType.Audio_Video);
			foreach (DriverConnection connection in existing)
				m_connections.Add(connection);
			RefreshList();
		}

		private void RefreshList()
		{
			m_list.Items.Clear();
			foreach (DriverConnection connection in m_connections)
				m_list.Items.Add(connection);
		}

		private void OnAdd(object sender, EventArgs e)
		{
			string name = m_name.Text.Trim();
			if (name.Length == 0)
				return;
			ConnectionType type = (ConnectionType)m_type.SelectedItem;
			int id = m_driver.GetNextId(type, m_inputs);
			while (m_connections.Exists(c => c.ID == id))
				id++;
			m_connections.Add(new DriverConnection(id, name, type, m_inputs));
			m_name.Text = "";
			RefreshList();
		}

		private void OnRemove(object sender, EventArgs e)
		{
			DriverConnection connection = m_list.SelectedItem as DriverConnection;
			if (connection == null)
				return;
			m_connections.Remove(connection);
			m_removed.Add(connection);
			RefreshList();
		}

		public override void OnSaveData()
		{
			foreach (DriverConnection connection in m_removed)
				m_driver.RemoveConnection(connection);
			foreach (DriverConnection connection in m_connections)
			{
				if (!m_driver.Connections.Contains(connection.ID))
					m_driver.AddConnection(connection);
			}
		}
	}
}
