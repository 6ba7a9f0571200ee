// The properties page of the remote, showing the properties the driver reports (OnPropertyChanged)
// and setting wake on motion.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace remote_commissioning
{
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;
		private readonly Label labelValues = new Label();
		private readonly CheckBox checkWakeOnMotion = new CheckBox();
		private readonly string[] m_values = new string[Enum.GetValues(typeof(Property)).Length];
		private bool m_updating;

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			BackColor = Color.White;
			Size = new Size(360, 200);
			labelValues.Location = new Point(16, 16);
			labelValues.Size = new Size(320, 120);
			checkWakeOnMotion.Name = "checkWakeOnMotion";
			checkWakeOnMotion.Text = "Wake on motion";
			checkWakeOnMotion.Location = new Point(16, 144);
			checkWakeOnMotion.Width = 200;
			checkWakeOnMotion.CheckedChanged += delegate
			{
				if (!m_updating)
					m_driver.SetWakeOnMovement(checkWakeOnMotion.Checked);
			};
			Controls.Add(labelValues);
			Controls.Add(checkWakeOnMotion);
			ShowValues();
			m_driver.OnPropertyChanged += OnPropertyChanged;
			// The remote's answers arrive through OnPropertyChanged.
			m_driver.GetPropertiesFromDriver();
		}

		private void OnPropertyChanged(Property prop, object val)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandlerProperty(OnPropertyChanged), prop, val);
				return;
			}
			if (prop == Property.wake_on_motion && val is bool)
			{
				m_updating = true;
				checkWakeOnMotion.Checked = (bool)val;
				m_updating = false;
			}
			m_values[(int)prop] = prop == Property.sleeping ? "yes" : Convert.ToString(val);
			ShowValues();
		}

		private void ShowValues()
		{
			labelValues.Text =
				"Battery level: " + m_values[(int)Property.battery_level] + "\n" +
				"Backlight level: " + m_values[(int)Property.backlight_level] + "\n" +
				"Key backlight level: " + m_values[(int)Property.keybacklight_level] + "\n" +
				"Firmware version: " + m_values[(int)Property.firmware_version] + "\n" +
				"MAC address: " + m_values[(int)Property.mac_address] + "\n" +
				"Sleeping: " + (m_values[(int)Property.sleeping] ?? "no");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_driver.OnPropertyChanged -= OnPropertyChanged;
			base.Dispose(disposing);
		}
	}
}
