// The keypad's properties page. It shows the settings the device reports and hands the edited ones
// back, under the tags Driver.SetProperties reads.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quasario_10button_keypad
{
    public class PropertiesControl : System.Windows.Forms.UserControl
    {
        private readonly Driver m_driver;
        private ComboBox comboBoxEncoderDirection;
        private CheckBox checkBoxTicks;
        private NumericUpDown numericUpDownBacklight;
        private NumericUpDown numericUpDownSleepLevel;
        private NumericUpDown numericUpDownSleepTimeout;
        private Label labelFirmware;
        private Label labelMac;

        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            m_driver.OnPropertyChanged += new EventHandlerProperty(OnPropertyChanged);
            m_driver.OnGetProperties += new GetPropertiesEventHandler(OnGetProperties);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_driver != null)
            {
                m_driver.OnPropertyChanged -= new EventHandlerProperty(OnPropertyChanged);
                m_driver.OnGetProperties -= new GetPropertiesEventHandler(OnGetProperties);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxEncoderDirection = new ComboBox();
            this.checkBoxTicks = new CheckBox();
            this.numericUpDownBacklight = new NumericUpDown();
            this.numericUpDownSleepLevel = new NumericUpDown();
            this.numericUpDownSleepTimeout = new NumericUpDown();
            this.labelFirmware = new Label();
            this.labelMac = new Label();
            this.SuspendLayout();
            int y = 12;
            AddRow("Encoder direction:", this.comboBoxEncoderDirection, ref y);
            this.comboBoxEncoderDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEncoderDirection.Items.AddRange(new object[] { "0", "1" });
            this.checkBoxTicks.Text = "Ticks on";
            AddRow("Encoder ticks:", this.checkBoxTicks, ref y);
            AddRow("Backlight level:", this.numericUpDownBacklight, ref y);
            AddRow("Sleep backlight level:", this.numericUpDownSleepLevel, ref y);
            this.numericUpDownSleepTimeout.Maximum = 3600;
            AddRow("Sleep timeout (seconds):", this.numericUpDownSleepTimeout, ref y);
            AddRow("Firmware version:", this.labelFirmware, ref y);
            AddRow("MAC address:", this.labelMac, ref y);
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Name = "PropertiesControl";
            this.Size = new Size(320, y + 12);
            this.ResumeLayout(false);
        }

        private void AddRow(string text, Control control, ref int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(12, y + 3);
            label.Size = new Size(150, 16);
            control.Location = new Point(170, y);
            control.Size = new Size(120, 20);
            this.Controls.Add(label);
            this.Controls.Add(control);
            y += 28;
        }

        private void OnPropertyChanged(Property prop, object val)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandlerProperty(OnPropertyChanged), prop, val);
                return;
            }
            switch (prop)
            {
                case Property.encoder_direction:
                    this.comboBoxEncoderDirection.SelectedItem = val.ToString();
                    break;
                case Property.ticks_onoff:
                    this.checkBoxTicks.Checked = (int)val != 0;
                    break;
                case Property.backlight_level:
                    SetValue(this.numericUpDownBacklight, (int)val);
                    break;
                case Property.sleep_level:
                    SetValue(this.numericUpDownSleepLevel, (int)val);
                    break;
                case Property.sleep_timeout:
                    SetValue(this.numericUpDownSleepTimeout, (int)val);
                    break;
                case Property.firmware_version:
                    this.labelFirmware.Text = (string)val;
                    break;
                case Property.mac_address:
                    this.labelMac.Text = (string)val;
                    break;
            }
        }

        private static void SetValue(NumericUpDown control, int value)
        {
            control.Value = Math.Max(control.Minimum, Math.Min(control.Maximum, value));
        }

        private string OnGetProperties()
        {
            return "<properties>"
                + "<encoder_dir>" + (this.comboBoxEncoderDirection.SelectedItem ?? "0") + "</encoder_dir>"
                + "<ticks_onoff>" + (this.checkBoxTicks.Checked ? "1" : "0") + "</ticks_onoff>"
                + "<backlight_level>" + this.numericUpDownBacklight.Value + "</backlight_level>"
                + "<sleep_timeout>" + this.numericUpDownSleepTimeout.Value + "</sleep_timeout>"
                + "<sleep_level>" + this.numericUpDownSleepLevel.Value + "</sleep_level>"
                + "</properties>";
        }
    }
}
