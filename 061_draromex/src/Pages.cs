// The driver's types and pages (Driver.IconControl, Driver.PropertiesControl): the Property, PowerOn, TemperatureScale and TrueFalse enums of the names draromex.cs parses and sends, and plain pages over the Driver's fields and its GetStatus, GetProperties, SetProperties, SetRelay and DoWalkTest.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace draromex
{
	public delegate void EventHandlerProperty(Property prop, object val);

	public enum Property
	{
		network_channel,
		network_gateway,
		firmware_version,
		mac_address,
		parameters,
		status,
		reflash
	}

	public enum PowerOn
	{
		Restore,
		Open,
		Close
	}

	public enum TemperatureScale
	{
		F,
		C
	}

	public enum TrueFalse
	{
		False,
		True
	}

	/// <summary>
	/// The parts the pages share: labelled rows and the handling of the driver's property events,
	/// which may come off the UI thread.
	/// </summary>
	public class WirelessPage : UserControl
	{
		protected readonly Driver m_driver;
		protected int m_y = 12;
		private readonly Label labelStatus = new Label();
		private readonly Label labelNetwork = new Label();
		private string m_firmware = "--";
		private string m_mac = "--";

		protected WirelessPage(Driver driver)
		{
			m_driver = driver;
			BackColor = Color.White;
			AutoScroll = true;
			labelStatus.Name = "labelStatus";
			labelStatus.SetBounds(16, m_y, 420, 48);
			Controls.Add(labelStatus);
			m_y += 52;
			labelNetwork.Name = "labelNetwork";
			labelNetwork.SetBounds(16, m_y, 420, 16);
			Controls.Add(labelNetwork);
			m_y += 24;
			m_driver.PropertyChanged += OnPropertyChanged;
			Load += delegate { m_driver.GetStatus(); m_driver.GetProperties(); ShowFields(); };
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_driver.PropertyChanged -= OnPropertyChanged;
			base.Dispose(disposing);
		}

		protected T Row<T>(string text, T control, string name) where T : Control
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(16, m_y + 3, 150, 16);
			control.Name = name;
			control.SetBounds(170, m_y, control is CheckBox ? 20 : 120, 20);
			Controls.Add(label);
			Controls.Add(control);
			m_y += 26;
			return control;
		}

		protected NumericUpDown Number(string text, string name, int max)
		{
			NumericUpDown numeric = new NumericUpDown();
			numeric.Minimum = -max;
			numeric.Maximum = max;
			return Row(text, numeric, name);
		}

		protected Button AddButton(string text, string name, EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.FlatStyle = FlatStyle.System;
			button.SetBounds(170, m_y, 120, 24);
			button.Click += click;
			Controls.Add(button);
			m_y += 30;
			return button;
		}

		private void OnPropertyChanged(Property prop, object val)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandlerProperty(OnPropertyChanged), prop, val);
				return;
			}
			if (prop == Property.firmware_version)
				m_firmware = (string)val;
			else if (prop == Property.mac_address)
				m_mac = (string)val;
			else if (prop == Property.parameters)
				ShowFields();
			ShowStatus();
		}

		private void ShowStatus()
		{
			string status = (m_driver.m_online ? "Online" : "Offline") + ", last check-in: " + m_driver.m_last_checkin + "\n";
			if (m_driver.m_isPir)
				status += "Light: " + m_driver.m_Light0;
			else
				status += "Contacts: " + State(m_driver.m_ContactState) + (m_driver.m_isRelay ? "  Relays: " + State(m_driver.m_RelayState) : "") + "\nTemperature: " + m_driver.m_Temperature0 + " / " + m_driver.m_Temperature1;
			if (!m_driver.m_isRelay)
				status += "  Battery: " + m_driver.m_BatteryVoltage + (m_driver.m_BatteryPercent >= 0 ? " (" + m_driver.m_BatteryPercent + "%)" : "");
			labelStatus.Text = status;
			labelNetwork.Text = "Firmware: " + m_firmware + "   MAC: " + m_mac;
		}

		private static string State(bool[] states)
		{
			return string.Join(" ", Array.ConvertAll(states, closed => closed ? "Closed" : "Open"));
		}

		/// <summary>
		/// Shows the driver's settings in the page's fields.
		/// </summary>
		protected virtual void ShowFields()
		{
			ShowStatus();
		}
	}

	/// <summary>
	/// The settings of a wireless contact or relay: check-in interval, the contacts' hold time and
	/// polarity, the temperature sensors and, for a relay, its relays.
	/// </summary>
	public class PropertiesControl : WirelessPage
	{
		private readonly NumericUpDown numericCheckin;
		private readonly NumericUpDown[] numericHold = new NumericUpDown[Driver.c_MaxContacts];
		private readonly CheckBox[] checkPolarity = new CheckBox[Driver.c_MaxContacts];
		private readonly ComboBox comboScale;
		private readonly NumericUpDown[] numericOffset = new NumericUpDown[Driver.c_MaxContacts - 1];
		private readonly NumericUpDown[] numericDelta = new NumericUpDown[Driver.c_MaxContacts - 1];
		private readonly CheckBox[] checkTemperature = new CheckBox[Driver.c_MaxContacts - 1];
		private readonly ComboBox[] comboPowerOn = new ComboBox[Driver.c_MaxRelays];
		private readonly CheckBox checkLinkRelays;

		public PropertiesControl(Driver driver)
			: base(driver)
		{
			numericCheckin = Number("Check-in interval (s)", "numericCheckin", 65535);
			for (int i = 0; i < Driver.c_MaxContacts; i++)
			{
				numericHold[i] = Number("Contact " + (i + 1) + " hold", "numericHold" + i, 65535);
				checkPolarity[i] = Row("Contact " + (i + 1) + " inverted", new CheckBox(), "checkPolarity" + i);
			}
			comboScale = Row("Temperature scale", new ComboBox(), "comboScale");
			comboScale.DropDownStyle = ComboBoxStyle.DropDownList;
			comboScale.Items.AddRange(new object[] { TemperatureScale.F, TemperatureScale.C });
			for (int i = 0; i < Driver.c_MaxContacts - 1; i++)
			{
				checkTemperature[i] = Row("Temperature " + (i + 1) + " enabled", new CheckBox(), "checkTemperature" + i);
				numericOffset[i] = Number("Temperature " + (i + 1) + " offset", "numericOffset" + i, 1000);
				numericDelta[i] = Number("Temperature " + (i + 1) + " delta", "numericDelta" + i, 1000);
			}
			if (m_driver.m_isRelay)
			{
				checkLinkRelays = Row("Link relays", new CheckBox(), "checkLinkRelays");
				for (int i = 0; i < Driver.c_MaxRelays; i++)
				{
					int relay = i;
					comboPowerOn[i] = Row("Relay " + (i + 1) + " at power on", new ComboBox(), "comboPowerOn" + i);
					comboPowerOn[i].DropDownStyle = ComboBoxStyle.DropDownList;
					comboPowerOn[i].Items.AddRange(new object[] { PowerOn.Restore, PowerOn.Open, PowerOn.Close });
					AddButton("Close Relay " + (i + 1), "buttonCloseRelay" + i, delegate { m_driver.SetRelay(relay, true); });
					AddButton("Open Relay " + (i + 1), "buttonOpenRelay" + i, delegate { m_driver.SetRelay(relay, false); });
				}
			}
			AddButton("Set", "buttonSetProperties", buttonSetProperties_Click);
			Size = new Size(460, m_y);
		}

		protected override void ShowFields()
		{
			base.ShowFields();
			numericCheckin.Value = Math.Max(numericCheckin.Minimum, Math.Min(numericCheckin.Maximum, m_driver.m_checkin_interval));
			for (int i = 0; i < Driver.c_MaxContacts; i++)
			{
				numericHold[i].Value = Math.Max(numericHold[i].Minimum, Math.Min(numericHold[i].Maximum, m_driver.m_contact[i].hold));
				checkPolarity[i].Checked = m_driver.m_contact[i].polarity != 0;
			}
			comboScale.SelectedItem = m_driver.m_temperature_scale;
			for (int i = 0; i < Driver.c_MaxContacts - 1; i++)
			{
				checkTemperature[i].Checked = m_driver.m_temperature[i].enabled;
				numericOffset[i].Value = Math.Max(numericOffset[i].Minimum, Math.Min(numericOffset[i].Maximum, m_driver.m_temperature[i].offset));
				numericDelta[i].Value = Math.Max(numericDelta[i].Minimum, Math.Min(numericDelta[i].Maximum, m_driver.m_temperature[i].delta));
			}
			if (m_driver.m_isRelay)
			{
				checkLinkRelays.Checked = m_driver.m_linkRelays != 0;
				for (int i = 0; i < Driver.c_MaxRelays; i++)
					comboPowerOn[i].SelectedItem = m_driver.m_relay_poweron[i];
			}
		}

		private void buttonSetProperties_Click(object sender, EventArgs e)
		{
			m_driver.m_checkin_interval = (int)numericCheckin.Value;
			for (int i = 0; i < Driver.c_MaxContacts; i++)
			{
				m_driver.m_contact[i].hold = (int)numericHold[i].Value;
				m_driver.m_contact[i].polarity = checkPolarity[i].Checked ? 1 : 0;
			}
			if (comboScale.SelectedItem != null)
				m_driver.m_temperature_scale = (TemperatureScale)comboScale.SelectedItem;
			for (int i = 0; i < Driver.c_MaxContacts - 1; i++)
			{
				m_driver.m_temperature[i].enabled = checkTemperature[i].Checked;
				m_driver.m_temperature[i].offset = (int)numericOffset[i].Value;
				m_driver.m_temperature[i].delta = (int)numericDelta[i].Value;
			}
			if (m_driver.m_isRelay)
			{
				m_driver.m_linkRelays = checkLinkRelays.Checked ? 1 : 0;
				for (int i = 0; i < Driver.c_MaxRelays; i++)
				{
					if (comboPowerOn[i].SelectedItem != null)
						m_driver.m_relay_poweron[i] = (PowerOn)comboPowerOn[i].SelectedItem;
				}
			}
			m_driver.SetProperties();
		}
	}

	/// <summary>
	/// The settings of a wireless motion sensor: check-in interval, the motion sensor and the light
	/// sensor, and its walk test.
	/// </summary>
	public class PropertiesControlPir : WirelessPage
	{
		private readonly NumericUpDown numericCheckin;
		private readonly NumericUpDown numericPirHold;
		private readonly NumericUpDown numericSensitivity;
		private readonly CheckBox checkPirNight;
		private readonly CheckBox checkPirDay;
		private readonly CheckBox checkLight;
		private readonly NumericUpDown numericHoldNight;
		private readonly NumericUpDown numericThresholdNight;
		private readonly NumericUpDown numericHoldDay;
		private readonly NumericUpDown numericThresholdDay;
		private readonly NumericUpDown numericLightDelta;

		public PropertiesControlPir(Driver driver)
			: base(driver)
		{
			numericCheckin = Number("Check-in interval (s)", "numericCheckin", 65535);
			numericPirHold = Number("Motion hold", "numericPirHold", 65535);
			numericSensitivity = Number("Motion sensitivity", "numericSensitivity", 255);
			checkPirNight = Row("Motion enabled at night", new CheckBox(), "checkPirNight");
			checkPirDay = Row("Motion enabled by day", new CheckBox(), "checkPirDay");
			checkLight = Row("Light sensor enabled", new CheckBox(), "checkLight");
			numericHoldNight = Number("Night hold", "numericHoldNight", 65535);
			numericThresholdNight = Number("Night threshold", "numericThresholdNight", 65535);
			numericHoldDay = Number("Day hold", "numericHoldDay", 65535);
			numericThresholdDay = Number("Day threshold", "numericThresholdDay", 65535);
			numericLightDelta = Number("Light delta", "numericLightDelta", 65535);
			AddButton("Walk Test", "buttonWalkTest", delegate { m_driver.DoWalkTest(); });
			AddButton("Set", "buttonSetProperties", buttonSetProperties_Click);
			Size = new Size(460, m_y);
		}

		private static void Show(NumericUpDown numeric, int value)
		{
			numeric.Value = Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, value));
		}

		protected override void ShowFields()
		{
			base.ShowFields();
			Show(numericCheckin, m_driver.m_checkin_interval);
			Show(numericPirHold, m_driver.m_pir[0].hold);
			Show(numericSensitivity, m_driver.m_pir[0].sensitivity);
			checkPirNight.Checked = m_driver.m_pir[0].enabled_night;
			checkPirDay.Checked = m_driver.m_pir[0].enabled_day;
			checkLight.Checked = m_driver.m_light[0].enabled;
			Show(numericHoldNight, m_driver.m_light[0].hold_night);
			Show(numericThresholdNight, m_driver.m_light[0].threshold_night);
			Show(numericHoldDay, m_driver.m_light[0].hold_day);
			Show(numericThresholdDay, m_driver.m_light[0].threshold_day);
			Show(numericLightDelta, m_driver.m_light[0].delta);
		}

		private void buttonSetProperties_Click(object sender, EventArgs e)
		{
			m_driver.m_checkin_interval = (int)numericCheckin.Value;
			m_driver.m_pir[0].hold = (int)numericPirHold.Value;
			m_driver.m_pir[0].sensitivity = (int)numericSensitivity.Value;
			m_driver.m_pir[0].enabled_night = checkPirNight.Checked;
			m_driver.m_pir[0].enabled_day = checkPirDay.Checked;
			m_driver.m_light[0].enabled = checkLight.Checked;
			m_driver.m_light[0].hold_night = (int)numericHoldNight.Value;
			m_driver.m_light[0].threshold_night = (int)numericThresholdNight.Value;
			m_driver.m_light[0].hold_day = (int)numericHoldDay.Value;
			m_driver.m_light[0].threshold_day = (int)numericThresholdDay.Value;
			m_driver.m_light[0].delta = (int)numericLightDelta.Value;
			m_driver.SetProperties();
		}
	}

	/// <summary>
	/// The device's icon page: its name and its status.
	/// </summary>
	public class IconControl : UserControl
	{
		private readonly Driver m_driver;
		private readonly Label labelName = new Label();
		private readonly Label labelStatus = new Label();

		public IconControl(Driver driver)
		{
			m_driver = driver;
			BackColor = Color.White;
			labelName.Name = "labelName";
			labelName.SetBounds(8, 4, 200, 16);
			labelStatus.Name = "labelStatus";
			labelStatus.SetBounds(8, 22, 200, 16);
			Controls.Add(labelName);
			Controls.Add(labelStatus);
			Size = new Size(216, 42);
			m_driver.PropertyChanged += OnPropertyChanged;
			m_driver.NameChanged += OnNameChanged;
			OnNameChanged(m_driver.Name);
			OnPropertyChanged(Property.status, null);
			m_driver.GetStatus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_driver.PropertyChanged -= OnPropertyChanged;
				m_driver.NameChanged -= OnNameChanged;
			}
			base.Dispose(disposing);
		}

		private void OnNameChanged(string name)
		{
			if (InvokeRequired)
				BeginInvoke(new NameChangedEventHandler(OnNameChanged), name);
			else
				labelName.Text = name;
		}

		private void OnPropertyChanged(Property prop, object val)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandlerProperty(OnPropertyChanged), prop, val);
				return;
			}
			if (prop != Property.status)
				return;
			if (m_driver.m_isPir)
				labelStatus.Text = "Light: " + m_driver.m_Light0;
			else
				labelStatus.Text = Array.IndexOf(m_driver.m_ContactState, true) >= 0 ? "Closed" : "Open";
		}
	}
}
