// ZigbeeNewNetworkForm, the dialog that picks the ZigBee server and Zap coordinator of a mesh.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common.Driver.Controller;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Offers the controllers in AvailableZServers as the mesh's server and those in
	/// AvailableCoordinators (plus none) as its coordinator; ZServer and Coordinator hold the
	/// choice. OK needs a server.
	/// </summary>
	public class ZigbeeNewNetworkForm : Form
	{
		private readonly List<IZServerDriver> m_availableZServers = new List<IZServerDriver>();
		private readonly List<IZServerDriver> m_availableCoordinators = new List<IZServerDriver>();
		private readonly ComboBox m_serverCombo;
		private readonly ComboBox m_coordinatorCombo;
		private readonly Button m_okButton;
		private IZServerDriver m_zServer;
		private IZServerDriver m_coordinator;

		public ZigbeeNewNetworkForm()
		{
			Text = "ZigBee Server";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 140);

			Controls.Add(new Label { Text = "ZigBee server:", Left = 12, Top = 16, Width = 110 });
			m_serverCombo = new ComboBox { Name = "m_serverCombo", Left = 128, Top = 12, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
			Controls.Add(m_serverCombo);
			Controls.Add(new Label { Text = "Coordinator:", Left = 12, Top = 50, Width = 110 });
			m_coordinatorCombo = new ComboBox { Name = "m_coordinatorCombo", Left = 128, Top = 46, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
			Controls.Add(m_coordinatorCombo);
			m_okButton = new Button { Name = "m_okButton", Text = "OK", Left = 192, Top = 100, Width = 75, DialogResult = DialogResult.OK };
			Button cancel = new Button { Name = "m_cancelButton", Text = "Cancel", Left = 273, Top = 100, Width = 75, DialogResult = DialogResult.Cancel };
			Controls.Add(m_okButton);
			Controls.Add(cancel);
			AcceptButton = m_okButton;
			CancelButton = cancel;

			m_serverCombo.SelectedIndexChanged += delegate { m_okButton.Enabled = m_serverCombo.SelectedItem != null; };
			Load += OnLoad;
			FormClosing += OnFormClosing;
		}

		/// <summary>
		/// The controller whose properties page opened the dialog.
		/// </summary>
		public ControllerBase Controller { get; set; }

		public List<IZServerDriver> AvailableZServers
		{
			get { return m_availableZServers; }
		}

		public List<IZServerDriver> AvailableCoordinators
		{
			get { return m_availableCoordinators; }
		}

		public IZServerDriver ZServer
		{
			get { return m_zServer; }
			set { m_zServer = value; }
		}

		public IZServerDriver Coordinator
		{
			get { return m_coordinator; }
			set { m_coordinator = value; }
		}

		private class Choice
		{
			public readonly IZServerDriver Driver;

			public Choice(IZServerDriver driver)
			{
				Driver = driver;
			}

			public override string ToString()
			{
				return Driver == null ? "(none)" : ((IDriver)Driver).Name;
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			Fill(m_serverCombo, m_availableZServers, m_zServer, false);
			List<IZServerDriver> coordinators = new List<IZServerDriver>(m_availableCoordinators);
			if (m_coordinator != null && !coordinators.Contains(m_coordinator))
				coordinators.Insert(0, m_coordinator);
			Fill(m_coordinatorCombo, coordinators, m_coordinator, true);
			m_okButton.Enabled = m_serverCombo.SelectedItem != null;
		}

		private static void Fill(ComboBox combo, List<IZServerDriver> drivers, IZServerDriver selected, bool allowNone)
		{
			combo.Items.Clear();
			if (allowNone)
				combo.Items.Add(new Choice(null));
			List<IZServerDriver> list = new List<IZServerDriver>(drivers);
			if (selected != null && !list.Contains(selected))
				list.Insert(0, selected);
			foreach (IZServerDriver driver in list)
			{
				int index = combo.Items.Add(new Choice(driver));
				if (driver == selected)
					combo.SelectedIndex = index;
			}
			if (combo.SelectedIndex < 0 && combo.Items.Count > 0)
				combo.SelectedIndex = 0;
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
				return;
			Choice server = m_serverCombo.SelectedItem as Choice;
			Choice coordinator = m_coordinatorCombo.SelectedItem as Choice;
			m_zServer = server == null ? null : server.Driver;
			m_coordinator = coordinator == null ? null : coordinator.Driver;
		}
	}
}
