// The door station's Commands page (Driver.CommandsControl). It picks the settings commands the
// driver itself builds: camera, button backlight and door bell ring on or off (SET_CAMERA_ENABLED
// cameraEnabled, SET_BUTTON_BACKLIGHT buttonLightEnabled, SET_DOOR_BELL_RING doorBellRing, "1" or
// "0").
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace ixlarel
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        private readonly Driver m_driver;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Driver driver)
        {
            m_driver = driver;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddPair("Camera", "SET_CAMERA_ENABLED", "cameraEnabled", "camera", 8);
            AddPair("ButtonBacklight", "SET_BUTTON_BACKLIGHT", "buttonLightEnabled", "button backlight", 64);
            AddPair("DoorBellRing", "SET_DOOR_BELL_RING", "doorBellRing", "door bell ring", 120);
            this.Name = "CommandsControl";
            this.Size = new Size(360, 176);
            this.ResumeLayout(false);
        }

        // An on and an off choice for one setting, e.g. radioCameraOn / radioCameraOff.
        private void AddPair(string name, string command, string parameter, string text, int top)
        {
            for (int i = 0; i < 2; i++)
            {
                bool on = i == 0;
                RadioButton radio = new RadioButton();
                radio.Name = "radio" + name + (on ? "On" : "Off");
                radio.Text = "Turn " + (on ? "on" : "off") + " the " + text;
                radio.Location = new Point(8, top + i * 24);
                radio.Size = new Size(340, 22);
                radio.Click += delegate { Send(command, parameter, on, "Turn " + (on ? "on" : "off") + " the " + text + " of NAME"); };
                this.Controls.Add(radio);
            }
        }

        private void Send(string command, string parameter, bool on, string text)
        {
            DriverCommand cmd = new DriverCommand(command);
            cmd.AddStaticParameter(parameter, "STRING", on ? "1" : "0");
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, text, cmd.Data);
        }
    }
}
