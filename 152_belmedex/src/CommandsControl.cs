// The media controller's Commands page (Driver.CommandsControl). It picks the commands the driver
// names (Driver.BacklightLevelString ... Driver.ClearStatusMessageString) with the parameters its
// other pages send them with (LEVEL, STATE "on"/"off") and those of the shared touch screen
// commands page (MODE, TIME, MESSAGE).
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace belmedex
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        private readonly Driver m_driver;
        private NumericUpDown numericLevel;
        private CheckBox checkBoxState;
        private ComboBox comboScreenSaverMode;
        private NumericUpDown numericSeconds;
        private TextBox textBoxMessage;
        private RadioButton m_current;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Driver driver)
        {
            m_driver = driver;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            int top = 8;
            AddRadio("radioBacklight", "Set the backlight level", ref top);
            AddRadio("radioBacklightPreset", "Set the backlight preset level", ref top);
            AddRadio("radioClickState", "Set the speaker click", ref top);
            AddRadio("radioPlayClick", "Play a click", ref top);
            AddRadio("radioButtonAnimation", "Set the button animation", ref top);
            AddRadio("radioScreenSaverMode", "Set the screen saver mode", ref top);
            AddRadio("radioScreenSaverInterval", "Set the screen saver start time", ref top);
            AddRadio("radioSetMedia", "Screen saver: display media", ref top);
            AddRadio("radioSetTime", "Screen saver: display time", ref top);
            AddRadio("radioSetDate", "Screen saver: display date", ref top);
            AddRadio("radioSetTemperature", "Screen saver: display temperature", ref top);
            AddRadio("radioSetPhoto", "Screen saver: display photos", ref top);
            AddRadio("radioSetShuffle", "Screen saver: shuffle photos", ref top);
            AddRadio("radioSetPhotoInterval", "Screen saver: photo interval", ref top);
            AddRadio("radioShowPopup", "Show a popup message", ref top);
            AddRadio("radioHidePopup", "Hide the popup message", ref top);
            AddRadio("radioSetStatus", "Set the status message", ref top);
            AddRadio("radioClearStatus", "Clear the status message", ref top);

            // The values the picked command takes: level (percent), on/off, mode, seconds, message.
            this.numericLevel = new NumericUpDown();
            this.numericLevel.Name = "numericLevel";
            this.numericLevel.Location = new Point(260, 8);
            this.numericLevel.Size = new Size(60, 20);
            this.numericLevel.ValueChanged += new EventHandler(this.Value_Changed);
            this.checkBoxState = new CheckBox();
            this.checkBoxState.Name = "checkBoxState";
            this.checkBoxState.Text = "On";
            this.checkBoxState.Checked = true;
            this.checkBoxState.Location = new Point(260, 56);
            this.checkBoxState.CheckedChanged += new EventHandler(this.Value_Changed);
            this.comboScreenSaverMode = new ComboBox();
            this.comboScreenSaverMode.Name = "comboScreenSaverMode";
            this.comboScreenSaverMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboScreenSaverMode.Items.AddRange(new object[] { "None", "Blank", "Current Media", "Time/Date", "Custom" });
            this.comboScreenSaverMode.SelectedIndex = 0;
            this.comboScreenSaverMode.Location = new Point(260, 128);
            this.comboScreenSaverMode.SelectedIndexChanged += new EventHandler(this.Value_Changed);
            this.numericSeconds = new NumericUpDown();
            this.numericSeconds.Name = "numericSeconds";
            this.numericSeconds.Maximum = 86400;
            this.numericSeconds.Value = 60;
            this.numericSeconds.Location = new Point(260, 152);
            this.numericSeconds.Size = new Size(60, 20);
            this.numericSeconds.ValueChanged += new EventHandler(this.Value_Changed);
            this.textBoxMessage = new TextBox();
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Location = new Point(260, 344);
            this.textBoxMessage.Size = new Size(200, 20);
            this.textBoxMessage.TextChanged += new EventHandler(this.Value_Changed);
            this.Controls.AddRange(new Control[] { numericLevel, checkBoxState, comboScreenSaverMode, numericSeconds, textBoxMessage });
            this.Name = "CommandsControl";
            this.Size = new Size(480, top + 8);
            this.ResumeLayout(false);
        }

        private void AddRadio(string name, string text, ref int top)
        {
            RadioButton radio = new RadioButton();
            radio.Name = name;
            radio.Text = text;
            radio.Location = new Point(8, top);
            radio.Size = new Size(240, 22);
            radio.Click += new EventHandler(this.Radio_Click);
            this.Controls.Add(radio);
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
            string onOff = checkBoxState.Checked ? "on" : "off";
            string name = "the " + m_driver.Name;
            switch (m_current.Name)
            {
                case "radioBacklight":
                    Send(Driver.BacklightLevelString, "LEVEL", "INTEGER", numericLevel.Value.ToString(), "Set the backlight level on " + name + " to " + numericLevel.Value);
                    break;
                case "radioBacklightPreset":
                    Send(Driver.BacklightPresetLevelString, "LEVEL", "INTEGER", numericLevel.Value.ToString(), "Set the backlight preset level on " + name + " to " + numericLevel.Value);
                    break;
                case "radioClickState":
                    Send(Driver.SpeakerClickStateString, "STATE", "BOOL", onOff, "Turn the speaker click " + onOff + " on " + name);
                    break;
                case "radioPlayClick":
                    Send(Driver.PlayClickString, null, null, null, "Play a click on " + name);
                    break;
                case "radioButtonAnimation":
                    Send(Driver.ButtonAnimationClickStateString, "STATE", "BOOL", onOff, "Turn the button animation " + onOff + " on " + name);
                    break;
                case "radioScreenSaverMode":
                    Send(Driver.ScreenSaverModeString, Driver.c_ModeParamString, "INTEGER", comboScreenSaverMode.SelectedIndex.ToString(), "Set the screen saver mode on " + name + " to " + comboScreenSaverMode.Text);
                    break;
                case "radioScreenSaverInterval":
                    Send(Driver.ScreenSaverStartTimeString, Driver.c_TimeParamString, "INTEGER", numericSeconds.Value.ToString(), "Turn the screen saver on after " + numericSeconds.Value + " seconds on " + name);
                    break;
                case "radioSetMedia":
                    Send(Driver.CustomDisplayMediaString, "STATE", "BOOL", onOff, "Set the screen saver to display media on " + name + " " + onOff);
                    break;
                case "radioSetTime":
                    Send(Driver.CustomDisplayTimeString, "STATE", "BOOL", onOff, "Set the screen saver to display time on " + name + " " + onOff);
                    break;
                case "radioSetDate":
                    Send(Driver.CustomDisplayDateString, "STATE", "BOOL", onOff, "Set the screen saver to display date on " + name + " " + onOff);
                    break;
                case "radioSetTemperature":
                    Send(Driver.CustomDisplayTempString, "STATE", "BOOL", onOff, "Set the screen saver to display temperature on " + name + " " + onOff);
                    break;
                case "radioSetPhoto":
                    Send(Driver.CustomDisplayPhotoString, "STATE", "BOOL", onOff, "Set the screen saver to display photos on " + name + " " + onOff);
                    break;
                case "radioSetShuffle":
                    Send(Driver.CustomPhotoShuffleString, "STATE", "BOOL", onOff, "Set the screen saver to shuffle photos on " + name + " " + onOff);
                    break;
                case "radioSetPhotoInterval":
                    Send(Driver.CustomPhotoIntervalString, Driver.c_TimeParamString, "INTEGER", numericSeconds.Value.ToString(), "Set the screen saver photo interval on " + name + " to " + numericSeconds.Value + " seconds");
                    break;
                case "radioShowPopup":
                    Send(Driver.ShowPopupString, Driver.c_MessageParamString, "STRING", textBoxMessage.Text, "Show the popup message '" + textBoxMessage.Text + "' on " + name);
                    break;
                case "radioHidePopup":
                    Send(Driver.HidePopupString, null, null, null, "Hide the popup message on " + name);
                    break;
                case "radioSetStatus":
                    Send(Driver.SetStatusMessageString, Driver.c_MessageParamString, "STRING", textBoxMessage.Text, "Set the status message on " + name + " to '" + textBoxMessage.Text + "'");
                    break;
                case "radioClearStatus":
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
