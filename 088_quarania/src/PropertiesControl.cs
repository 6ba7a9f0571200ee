// The properties page of the dual-load keypad dimmer, showing the driver's settings and sending the
// ones the installer changes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quarania
{
	/// <summary>
	/// The dimmer's settings: dimming mode, whether the buttons control the load and the LEDs
	/// follow it, navigator visibility and online checking, the firmware version and load faults,
	/// and a reset of the device. The driver's setters send what changes.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;
		private bool m_updating;

		private readonly ComboBox comboDimmingMode = new ComboBox();
		private readonly CheckBox checkButtonsControlLoad = new CheckBox();
		private readonly CheckBox checkLEDsFollowLoad = new CheckBox();
		private readonly CheckBox checkHideFromNav = new CheckBox();
		private readonly CheckBox checkIgnoreOnline = new CheckBox();
		private readonly Label labelFirmware = new Label();
		private readonly Label labelFault = new Label();
		private readonly Button buttonReset = new Button();

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			BackColor = Color.White;
			AutoScroll = true;
			Size = new Size(420, 260);

			Label labelMode = new Label();
			labelMode.Text = "Dimming Mode:";
			labelMode.Location = new Point(16, 19);
			labelMode.AutoSize = true;
			comboDimmingMode.Name = "comboDimmingMode";
			comboDimmingMode.DropDownStyle = ComboBoxStyle.DropDownList;
			comboDimmingMode.Location = new Point(140, 16);
			comboDimmingMode.Width = 220;
			comboDimmingMode.Items.AddRange(new object[] { DimmingModes.AUTO_DETECT, DimmingModes.FORCE_FORWARD_PHASE, DimmingModes.FORCE_REVERSE_PHASE });
			comboDimmingMode.Enabled = m_driver.Dimmable && !m_driver.ForwardPhaseDimmer;
			comboDimmingMode.SelectedIndexChanged += delegate
			{
				if (!m_updating && comboDimmingMode.SelectedItem != null)
					m_driver.DimmingMode = (DimmingModes)comboDimmingMode.SelectedItem;
			};

			AddCheckBox(checkButtonsControlLoad, "checkButtonsControlLoad", "Buttons control the load", 48, delegate { m_driver.ButtonsControlLoad = checkButtonsControlLoad.Checked; });
			AddCheckBox(checkLEDsFollowLoad, "checkLEDsFollowLoad", "LEDs follow the load", 74, delegate { m_driver.LEDsFollowLoad = checkLEDsFollowLoad.Checked; });
			AddCheckBox(checkHideFromNav, "checkHideFromNav", "Hide from navigators", 100, delegate { m_driver.HideFromNav = checkHideFromNav.Checked; });
			AddCheckBox(checkIgnoreOnline, "checkIgnoreOnline", "Ignore online state", 126, delegate { m_driver.IgnoreOnline = checkIgnoreOnline.Checked; });

			labelFirmware.Location = new Point(16, 158);
			labelFirmware.AutoSize = true;
			labelFault.Location = new Point(16, 180);
			labelFault.AutoSize = true;

			buttonReset.Name = "buttonReset";
			buttonReset.Text = "Reset Device";
			buttonReset.Location = new Point(16, 206);
			buttonReset.Width = 120;
			buttonReset.Click += delegate { m_driver.SendResetToDriver(); };

			Controls.AddRange(new Control[] { labelMode, comboDimmingMode, labelFirmware, labelFault, buttonReset });

			m_driver.dimmingModeChanged += OnDimmingModeChanged;
			m_driver.rockerChanged += OnRockerChanged;
			m_driver.networkDataChanged += OnNetworkDataChanged;
			m_driver.faultChanged1 += OnFaultChanged;
			m_driver.faultChanged2 += OnFaultChanged;

			// Fresh values from the device; the driver raises the change events for them.
			m_driver.GetProperties();
			ShowSettings();
		}

		private void AddCheckBox(CheckBox box, string name, string text, int top, EventHandler changed)
		{
			box.Name = name;
			box.Text = text;
			box.Location = new Point(16, top);
			box.Width = 300;
			box.CheckedChanged += delegate(object sender, EventArgs e)
			{
				if (!m_updating)
					changed(sender, e);
			};
			Controls.Add(box);
		}

		/// <summary>
		/// Shows the driver's values without sending them back.
		/// </summary>
		private void ShowSettings()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ShowSettings));
				return;
			}
			m_updating = true;
			DimmingModes mode = m_driver.DimmingMode;
			// The detected modes show as automatic detection.
			if (mode == DimmingModes.DETECT_FORWARD || mode == DimmingModes.DETECT_REVERSE || mode == DimmingModes.FORCE_AUTOMATIC_SENSE)
				mode = DimmingModes.AUTO_DETECT;
			comboDimmingMode.SelectedItem = mode;
			checkButtonsControlLoad.Checked = m_driver.ButtonsControlLoad;
			checkLEDsFollowLoad.Checked = m_driver.LEDsFollowLoad;
			checkHideFromNav.Checked = m_driver.HideFromNav;
			checkIgnoreOnline.Checked = m_driver.IgnoreOnline;
			m_updating = false;
		}

		private void OnDimmingModeChanged(DimmingModes value)
		{
			ShowSettings();
		}

		private void OnRockerChanged(RockerSetting setting, bool value)
		{
			ShowSettings();
		}

		private void OnNetworkDataChanged(NetworkData data, string value)
		{
			if (data != NetworkData.FIRMWARE_VERSION)
				return;
			SetText(labelFirmware, "Firmware version: " + value);
		}

		private void OnFaultChanged(FaultConditions fault)
		{
			SetText(labelFault, fault == FaultConditions.OK ? "" : "Fault: " + fault);
		}

		private void SetText(Label label, string text)
		{
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(delegate { label.Text = text; }));
			else
				label.Text = text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_driver.dimmingModeChanged -= OnDimmingModeChanged;
				m_driver.rockerChanged -= OnRockerChanged;
				m_driver.networkDataChanged -= OnNetworkDataChanged;
				m_driver.faultChanged1 -= OnFaultChanged;
				m_driver.faultChanged2 -= OnFaultChanged;
			}
			base.Dispose(disposing);
		}
	}
}
