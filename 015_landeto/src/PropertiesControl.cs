// The Contact Relay Extender's properties page. It shows the firmware versions the device reports
// and the four debounce values, and writes edited debounce values to the driver.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace landeto
{
    public class PropertiesControl : System.Windows.Forms.UserControl
    {
        private readonly Driver m_driver;
        private Label labelFirmware;
        private Label labelZigbeeFirmware;
        private readonly NumericUpDown[] m_debounce = new NumericUpDown[4];
        private bool m_updating;

        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            m_driver.OnDeviceFirmwareChanged += new EventDeviceFirmware(OnFirmwareChanged);
            m_driver.OnDeviceZigbeeFirmwareChanged += new EventDeviceZigbeeFirmware(OnFirmwareChanged);
            m_driver.OnDebounceChanged += new EventDebounce(OnDebounceChanged);
            ShowValues();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_driver != null)
            {
                m_driver.OnDeviceFirmwareChanged -= new EventDeviceFirmware(OnFirmwareChanged);
                m_driver.OnDeviceZigbeeFirmwareChanged -= new EventDeviceZigbeeFirmware(OnFirmwareChanged);
                m_driver.OnDebounceChanged -= new EventDebounce(OnDebounceChanged);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelFirmware = new Label();
            this.labelZigbeeFirmware = new Label();
            this.SuspendLayout();
            int y = 12;
            AddRow("Firmware version:", this.labelFirmware, ref y);
            AddRow("Zigbee firmware version:", this.labelZigbeeFirmware, ref y);
            for (int i = 0; i < m_debounce.Length; i++)
            {
                NumericUpDown box = new NumericUpDown();
                box.Maximum = 10000;
                box.Name = "numericUpDownDebounce" + (i + 1);
                box.ValueChanged += new EventHandler(Debounce_ValueChanged);
                m_debounce[i] = box;
                AddRow("Debounce " + (i + 1) + " (ms):", box, ref y);
            }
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

        private void ShowValues()
        {
            m_updating = true;
            this.labelFirmware.Text = m_driver.DeviceFirmwareVersion;
            this.labelZigbeeFirmware.Text = m_driver.ZigbeeFirmwareVersion;
            int[] values = { m_driver.DebounceValue1, m_driver.DebounceValue2, m_driver.DebounceValue3, m_driver.DebounceValue4 };
            for (int i = 0; i < values.Length; i++)
                m_debounce[i].Value = Math.Max(m_debounce[i].Minimum, Math.Min(m_debounce[i].Maximum, values[i]));
            m_updating = false;
        }

        private void OnFirmwareChanged()
        {
            OnDebounceChanged();
        }

        private void OnDebounceChanged()
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(ShowValues));
            else
                ShowValues();
        }

        private void Debounce_ValueChanged(object sender, EventArgs e)
        {
            if (m_updating || m_driver == null)
                return;
            m_driver.DebounceValue1 = (int)m_debounce[0].Value;
            m_driver.DebounceValue2 = (int)m_debounce[1].Value;
            m_driver.DebounceValue3 = (int)m_debounce[2].Value;
            m_driver.DebounceValue4 = (int)m_debounce[3].Value;
        }
    }
}
