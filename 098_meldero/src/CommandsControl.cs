// The Commands page of the wall keypad. It picks the commands of the part's Command list with the
// names and parameters the properties page sends them with (SET_BACKLIGHT and SET_BACKLIGHT_PRESET
// with LEVEL as two hex digits of 0..255, SET_CLICK_STATE with STATE "on"/"off") and the driver's
// popup and status commands with MESSAGE.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace meldero
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		private readonly Driver m_driver;
		private readonly NumericUpDown numericLevel = new NumericUpDown();
		private readonly TextBox textBoxMessage = new TextBox();
		private RadioButton m_current;

		public event CodeItemChangedEventHandler CodeItemChanged;

		public CommandsControl(Driver driver)
		{
			m_driver = driver;
			BackColor = Color.White;
			int top = 8;
			AddRadio(Command.SET_BACKLIGHT, "radioSetBacklight", "Set the backlight level", ref top);
			AddRadio(Command.SET_BACKLIGHT_PRESET, "radioSetBacklightPreset", "Set the backlight preset level", ref top);
			AddRadio(Command.SET_CLICK_ON, "radioClickOn", "Turn the button click on", ref top);
			AddRadio(Command.SET_CLICK_OFF, "radioClickOff", "Turn the button click off", ref top);
			AddRadio(Command.SHOW_POPUP, "radioShowPopup", "Show a popup message", ref top);
			AddRadio(Command.HIDE_POPUP, "radioHidePopup", "Hide the popup message", ref top);
			AddRadio(Command.SHOW_STATUS, "radioShowStatus", "Show a status message", ref top);
			AddRadio(Command.CLEAR_STATUS, "radioClearStatus", "Clear the status message", ref top);

			// The level (percent) of the backlight commands and the text of the message commands.
			numericLevel.Name = "numericLevel";
			numericLevel.Location = new Point(260, 8);
			numericLevel.Size = new Size(60, 20);
			numericLevel.Value = 50;
			numericLevel.ValueChanged += Value_Changed;
			textBoxMessage.Name = "textBoxMessage";
			textBoxMessage.Location = new Point(260, 104);
			textBoxMessage.Size = new Size(200, 20);
			textBoxMessage.TextChanged += Value_Changed;
			Controls.Add(numericLevel);
			Controls.Add(textBoxMessage);
			Name = "CommandsControl";
			Size = new Size(480, top + 8);
		}

		private void AddRadio(Command command, string name, string text, ref int top)
		{
			RadioButton radio = new RadioButton();
			radio.Name = name;
			radio.Text = text;
			radio.Tag = command;
			radio.Location = new Point(8, top);
			radio.Size = new Size(240, 22);
			radio.Click += Radio_Click;
			Controls.Add(radio);
			top += 24;
		}

		private void Radio_Click(object sender, EventArgs e)
		{
			m_current = (RadioButton)sender;
			SendCommand();
		}

		// A changed value re-picks the chosen command with it.
		private void Value_Changed(object sender, EventArgs e)
		{
			if (m_current != null)
				SendCommand();
		}

		private void SendCommand()
		{
			string name = "the " + m_driver.Name;
			// The device takes levels as two hex digits of 0..255, as the properties page sends them.
			string level = String.Format("{0:x2}", Convert.ToInt32(Convert.ToDouble(numericLevel.Value) * 255 / 100));
			switch ((Command)m_current.Tag)
			{
				case Command.SET_BACKLIGHT:
					Send(Driver.BacklightLevelString, Driver.c_LevelParamString, "INTEGER", level, "Set the backlight level on " + name + " to " + numericLevel.Value + "%");
					break;
				case Command.SET_BACKLIGHT_PRESET:
					Send(Driver.BacklightPresetLevelString, Driver.c_LevelParamString, "INTEGER", level, "Set the backlight preset level on " + name + " to " + numericLevel.Value + "%");
					break;
				case Command.SET_CLICK_ON:
					Send(Driver.SpeakerClickStateString, Driver.c_ParamStateStr, "BOOL", "on", "Turn the button click on on " + name);
					break;
				case Command.SET_CLICK_OFF:
					Send(Driver.SpeakerClickStateString, Driver.c_ParamStateStr, "BOOL", "off", "Turn the button click off on " + name);
					break;
				case Command.SHOW_POPUP:
					Send(Driver.ShowPopupString, Driver.c_MessageParamString, "STRING", textBoxMessage.Text, "Show the popup message '" + textBoxMessage.Text + "' on " + name);
					break;
				case Command.HIDE_POPUP:
					Send(Driver.HidePopupString, null, null, null, "Hide the popup message on " + name);
					break;
				case Command.SHOW_STATUS:
					Send(Driver.SetStatusMessageString, Driver.c_MessageParamString, "STRING", textBoxMessage.Text, "Show the status message '" + textBoxMessage.Text + "' on " + name);
					break;
				case Command.CLEAR_STATUS:
					Send(Driver.ClearStatusMessageString, null, null, null, "Clear the status message on " + name);
					break;
			}
		}

		private void Send(string command, string parameter, string type, string value, string text)
		{
			DriverCommand cmd = new DriverCommand(command, text);
			if (parameter != null)
				cmd.AddStaticParameter(parameter, type, value);
			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, text, cmd.Data);
		}
	}
}
