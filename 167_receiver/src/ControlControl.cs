// The receiver's control page (Driver.ControlControl).
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace receiver
{
	/// <summary>
	/// Operates the receiver now: power, the input and volume of one of its outputs, mute. Each
	/// button sends the driver's command to the device; the driver's power, input and volume
	/// reports update the page.
	/// </summary>
	public class ControlControl : UserControl
	{
		private readonly Driver m_driver;
		private readonly Button buttonOn;
		private readonly Button buttonOff;
		private readonly ComboBox comboOutputs;
		private readonly ComboBox comboInputs;
		private readonly Button buttonInput;
		private readonly Button buttonVolumeUp;
		private readonly Button buttonVolumeDown;
		private readonly Button buttonMute;
		private readonly Label labelState;

		public ControlControl(Driver driver)
		{
			m_driver = driver;

			buttonOn = NewButton("buttonOn", "On", 8, 8, Command.ON);
			buttonOff = NewButton("buttonOff", "Off", 88, 8, Command.OFF);
			comboOutputs = NewCombo("comboOutputs", 8, 40);
			comboInputs = NewCombo("comboInputs", 8, 68);
			buttonInput = NewButton("buttonInput", "Select", 168, 67, Command.SET_INPUT);
			buttonVolumeUp = NewButton("buttonVolumeUp", "Vol +", 8, 100, Command.PULSE_VOL_UP);
			buttonVolumeDown = NewButton("buttonVolumeDown", "Vol -", 88, 100, Command.PULSE_VOL_DOWN);
			buttonMute = NewButton("buttonMute", "Mute", 168, 100, Command.MUTE_TOGGLE);
			labelState = new Label();
			labelState.Name = "labelState";
			labelState.Location = new Point(8, 132);
			labelState.Size = new Size(240, 16);
			Controls.Add(labelState);
			BackColor = Color.White;
			Name = "ControlControl";
			Size = new Size(256, 156);

			m_driver.EnsureInputsLoaded();
			for (int index = 0; index < m_driver.OutputCount; index++)
			{
				if (m_driver.OutputInfoArray[index].AudioConnection != null)
				{
					comboOutputs.Items.Add(m_driver.OutputInfoArray[index].AudioConnection);
				}
			}
			if (comboOutputs.Items.Count > 0)
			{
				comboOutputs.SelectedIndex = 0;
			}
			foreach (DriverConnection input in m_driver.Inputs.Values)
			{
				comboInputs.Items.Add(input);
			}
			if (comboInputs.Items.Count > 0)
			{
				comboInputs.SelectedIndex = 0;
			}
			comboOutputs.Enabled = comboOutputs.Items.Count > 0;
			comboInputs.Enabled = buttonInput.Enabled = comboInputs.Items.Count > 0 && comboOutputs.Items.Count > 0;
			buttonVolumeUp.Enabled = buttonVolumeDown.Enabled = m_driver.CanUpDown;
			buttonMute.Enabled = m_driver.CanDiscreteMuteControl || m_driver.CanToggleMuteControl;
			OnPowerChanged();

			// Removed again in Dispose, so a disposed page is not kept by the driver.
			m_driver.PowerChanged += OnPowerChanged;
			m_driver.InputOutputChanged += OnInputOutputChanged;
			m_driver.VolumeOutputChanged += OnVolumeOutputChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_driver.PowerChanged -= OnPowerChanged;
				m_driver.InputOutputChanged -= OnInputOutputChanged;
				m_driver.VolumeOutputChanged -= OnVolumeOutputChanged;
			}
			base.Dispose(disposing);
		}

		private Button NewButton(string name, string text, int left, int top, Command command)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Location = new Point(left, top);
			button.Size = new Size(72, 24);
			button.Click += delegate { SendCommand(command); };
			Controls.Add(button);
			return button;
		}

		private ComboBox NewCombo(string name, int left, int top)
		{
			ComboBox combo = new ComboBox();
			combo.Name = name;
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Location = new Point(left, top);
			combo.Size = new Size(152, 21);
			Controls.Add(combo);
			return combo;
		}

		/// <summary>
		/// Sends the driver's command; input, volume and mute name the chosen output, the input
		/// command also the chosen input.
		/// </summary>
		private void SendCommand(Command command)
		{
			DriverCommand source = m_driver.Commands[(int)command];
			if (source == null)
			{
				return;
			}
			DriverCommand toDevice = new DriverCommand((int)command, source.Name, source.RawDescription);
			DriverConnection output = comboOutputs.SelectedItem as DriverConnection;
			if (command == Command.SET_INPUT)
			{
				DriverConnection input = comboInputs.SelectedItem as DriverConnection;
				if (input == null || output == null)
				{
					return;
				}
				toDevice.AddStaticParameter("INPUT", "INTEGER", input.ID.ToString());
			}
			if (output != null && command != Command.ON && command != Command.OFF)
			{
				toDevice.AddStaticParameter("OUTPUT", "INTEGER", output.ID.ToString());
			}
			m_driver.DataToDriver(toDevice.Data);
		}

		private void OnPowerChanged()
		{
			labelState.Text = m_driver.PowerState ? "On" : "Off";
		}

		private void OnInputOutputChanged(int input, int output)
		{
			foreach (DriverConnection connection in comboInputs.Items)
			{
				if (connection.ID == input)
				{
					comboInputs.SelectedItem = connection;
					break;
				}
			}
		}

		private void OnVolumeOutputChanged(int volume, int output)
		{
			labelState.Text = (m_driver.PowerState ? "On" : "Off") + ", volume " + volume;
		}
	}
}
