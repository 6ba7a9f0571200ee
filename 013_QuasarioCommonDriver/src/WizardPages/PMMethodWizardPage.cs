// PMMethodWizardPage, the wizard page that chooses how a protocol driver manages the device's power.
using System;
using System.Windows.Forms;

namespace Quasario.Common.Driver.WizardPages
{
	/// <summary>
	/// Lets the installer pick the power management method and the delays of a protocol
	/// driver; they are written to the driver when the wizard finishes.
	/// </summary>
	public class PMMethodWizardPage : WizardPageControl
	{
		private readonly ComboBox m_method;
		private readonly NumericUpDown m_powerDelay;
		private readonly NumericUpDown m_commandDelay;

		public PMMethodWizardPage(DriverBase driver, string pageName)
			: base(driver, pageName)
		{
			Title = "Power Management";
			Description = "How the device is turned on and off, and how long it needs.";
			m_method = new ComboBox { Name = "m_method", Left = 16, Top = 16, Width = 240, DropDownStyle = ComboBoxStyle.DropDownList };
			foreach (PowerManagement method in Enum.GetValues(typeof(PowerManagement)))
				m_method.Items.Add(method);
			m_powerDelay = new NumericUpDown { Name = "m_powerDelay", Left = 200, Top = 56, Width = 80, Maximum = 60000, Increment = 100 };
			m_commandDelay = new NumericUpDown { Name = "m_commandDelay", Left = 200, Top = 88, Width = 80, Maximum = 60000, Increment = 100 };
			Controls.Add(m_method);
			Controls.Add(new Label { Text = "Power on delay (ms):", Left = 16, Top = 58, Width = 180 });
			Controls.Add(m_powerDelay);
			Controls.Add(new Label { Text = "Delay after power command (ms):", Left = 16, Top = 90, Width = 180 });
			Controls.Add(m_commandDelay);
		}

		private ProtocolBase Protocol
		{
			get { return m_driver as ProtocolBase; }
		}

		public override void OnBeforeShow()
		{
			if (Protocol == null)
				return;
			m_method.SelectedItem = Protocol.PowerManagementMethod;
			m_powerDelay.Value = Math.Max(m_powerDelay.Minimum, Math.Min(m_powerDelay.Maximum, Protocol.PowerDelay));
			m_commandDelay.Value = Math.Max(m_commandDelay.Minimum, Math.Min(m_commandDelay.Maximum, Protocol.PowerCommandDelay));
		}

		public override void OnSaveData()
		{
			if (Protocol == null || m_method.SelectedItem == null)
				return;
			Protocol.PowerManagementMethod = (PowerManagement)m_method.SelectedItem;
			Protocol.PowerDelay = (int)m_powerDelay.Value;
			Protocol.PowerCommandDelay = (int)m_commandDelay.Value;
		}
	}
}
