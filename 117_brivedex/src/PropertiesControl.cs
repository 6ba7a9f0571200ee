// Properties page, over the driver members that only a properties page uses
// (GetPropertiesFromDriver, OnPropertyChanged, the Can... capabilities, the Set... commands and
// WatchListenButtonBehavior).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brivedex
{
	/// <summary>
	/// Properties page of the remote: what the remote reports about itself, and the settings the
	/// driver can send to it. A setting can be changed only when the driver file says the remote has it.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;
		// True while values the remote reported are shown, so they are not sent back to it.
		private bool m_updating;
		private int m_top = 12;

		private TextBox firmwareTB;
		private TextBox macTB;
		private TextBox batteryTB;
		private ComboBox wakeOnMotionCB;
		private Button buttonSetWakeOnMotion;
		private CheckBox rechargeStationCB;
		private CheckBox lightSensorCB;
		private CheckBox volumeBarCB;
		private ComboBox buttonBehaviorCB;

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			Name = "PropertiesControl";
			BackColor = Color.White;
			AutoScroll = true;
			Size = new Size(420, 300);

			firmwareTB = AddTextRow("Firmware version:", "firmwareTB");
			macTB = AddTextRow("MAC address:", "macTB");
			batteryTB = AddTextRow("Battery level:", "batteryTB");

			wakeOnMotionCB = new ComboBox();
			wakeOnMotionCB.Name = "wakeOnMotionCB";
			wakeOnMotionCB.DropDownStyle = ComboBoxStyle.DropDownList;
			// Without the quad state the remote only knows off and on (high).
			wakeOnMotionCB.Items.AddRange(m_driver.WakeOnMotionQuadState ? new object[] { "Off", "High", "Medium", "Low" } : new object[] { "Off", "On" });
			wakeOnMotionCB.SelectedIndex = 0;
			buttonSetWakeOnMotion = new Button();
			buttonSetWakeOnMotion.Name = "buttonSetWakeOnMotion";
			buttonSetWakeOnMotion.Text = "Set";
			buttonSetWakeOnMotion.Size = new Size(60, 23);
			buttonSetWakeOnMotion.Location = new Point(292, m_top - 1);
			buttonSetWakeOnMotion.Click += new EventHandler(buttonSetWakeOnMotion_Click);
			Controls.Add(buttonSetWakeOnMotion);
			AddRow("Wake on motion:", wakeOnMotionCB);
			wakeOnMotionCB.Enabled = buttonSetWakeOnMotion.Enabled = m_driver.CanAdjustWakeOnMotion;

			buttonBehaviorCB = new ComboBox();
			buttonBehaviorCB.Name = "buttonBehaviorCB";
			buttonBehaviorCB.DropDownStyle = ComboBoxStyle.DropDownList;
			buttonBehaviorCB.Items.AddRange(new object[] { "Select the last used device", "Show the device list", "No action" });
			buttonBehaviorCB.SelectedIndex = (int)m_driver.WatchListenButtonBehavior;
			buttonBehaviorCB.SelectedIndexChanged += new EventHandler(buttonBehaviorCB_SelectedIndexChanged);
			AddRow("Watch / Listen buttons:", buttonBehaviorCB);

			rechargeStationCB = AddCheckRow("Recharge station enabled", "rechargeStationCB");
			rechargeStationCB.Enabled = m_driver.CanAdjustRechargeStationEnable;
			lightSensorCB = AddCheckRow("Light sensor enabled", "lightSensorCB");
			volumeBarCB = AddCheckRow("Show the volume bar", "volumeBarCB");
			volumeBarCB.Enabled = m_driver.CanDisplayVolumeBar;

			m_driver.OnPropertyChanged += new EventHandlerProperty(OnPropertyChanged);
			Load += new EventHandler(PropertiesControl_Load);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_driver.OnPropertyChanged -= new EventHandlerProperty(OnPropertyChanged);
			base.Dispose(disposing);
		}

		private void AddRow(string text, Control control)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(12, m_top + 3);
			label.Size = new Size(130, 16);
			control.Location = new Point(146, m_top);
			control.Size = new Size(140, 21);
			Controls.Add(label);
			Controls.Add(control);
			m_top += 28;
		}

		private TextBox AddTextRow(string text, string name)
		{
			TextBox textBox = new TextBox();
			textBox.Name = name;
			textBox.ReadOnly = true;
			textBox.Text = "-";
			AddRow(text, textBox);
			return textBox;
		}

		private CheckBox AddCheckRow(string text, string name)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.Name = name;
			checkBox.Text = text;
			checkBox.Location = new Point(12, m_top);
			checkBox.Size = new Size(274, 20);
			checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
			Controls.Add(checkBox);
			m_top += 26;
			return checkBox;
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// The replies come back one by one through OnPropertyChanged.
			m_driver.GetPropertiesFromDriver();
		}

		private void OnPropertyChanged(Property prop, object val)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandlerProperty(OnPropertyChanged), new object[] { prop, val });
				return;
			}
			m_updating = true;
			try
			{
				switch (prop)
				{
					case Property.firmware_version:
						firmwareTB.Text = (string)val;
						break;
					case Property.mac_address:
						macTB.Text = (string)val;
						break;
					case Property.battery_level:
						batteryTB.Text = val + "%";
						break;
					case Property.wake_on_motion:
						if ((int)val >= 0 && (int)val < wakeOnMotionCB.Items.Count)
							wakeOnMotionCB.SelectedIndex = (int)val;
						break;
					case Property.button_behavior:
						buttonBehaviorCB.SelectedIndex = (int)(ButtonBehavior)val;
						break;
					case Property.recharage_station_enable:
						rechargeStationCB.Checked = (bool)val;
						break;
					case Property.lightSensor_enabled:
						lightSensorCB.Checked = (bool)val;
						break;
					case Property.display_volume_bar_enabled:
						volumeBarCB.Checked = (bool)val;
						break;
				}
			}
			finally
			{
				m_updating = false;
			}
		}

		private void buttonSetWakeOnMotion_Click(object sender, EventArgs e)
		{
			m_driver.SetWakeOnMovement(wakeOnMotionCB.SelectedIndex);
		}

		private void buttonBehaviorCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_updating && buttonBehaviorCB.SelectedIndex >= 0)
				m_driver.WatchListenButtonBehavior = (ButtonBehavior)buttonBehaviorCB.SelectedIndex;
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_updating)
				return;
			if (sender == rechargeStationCB)
				m_driver.SetRechargeStationEnable(rechargeStationCB.Checked);
			else if (sender == lightSensorCB)
				m_driver.SetLightSensorEnabled(lightSensorCB.Checked);
			else if (sender == volumeBarCB)
				m_driver.SetDiscreteVolumeBarEnable(volumeBarCB.Checked);
		}
	}
}
