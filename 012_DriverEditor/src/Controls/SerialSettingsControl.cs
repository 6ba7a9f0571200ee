// The driver's serial port settings: baud rate, data bits, parity, stop bits, flow control and
// port type, each kept as the text the driver XML holds.
using System;
using System.Windows.Forms;

namespace DriverEditor
{
    public class SerialSettingsControl : UserControl
    {
        private ComboBox baudRateComboBox;
        private ComboBox dataBitComboBox;
        private ComboBox parityComboBox;
        private ComboBox stopBitComboBox;
        private ComboBox flowControlComboBox;
        private ComboBox portTypeComboBox;

        /// <summary>
        /// Raised whenever one of the six values changes.
        /// </summary>
        public event A_SerialValue_ChangedHandler A_Value_Changed;

        public SerialSettingsControl()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            baudRateComboBox = AddRow(table, "Baud Rate:", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200");
            dataBitComboBox = AddRow(table, "Data Bits:", "5", "6", "7", "8");
            parityComboBox = AddRow(table, "Parity:", "none", "odd", "even", "mark", "space");
            stopBitComboBox = AddRow(table, "Stop Bits:", "1", "2");
            flowControlComboBox = AddRow(table, "Flow Control:", "none", "hardware", "software");
            portTypeComboBox = AddRow(table, "Port Type:");
            Controls.Add(table);
            Size = new System.Drawing.Size(200, 170);
        }

        private ComboBox AddRow(TableLayoutPanel table, string text, params string[] items)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            ComboBox comboBox = new ComboBox();
            comboBox.Items.AddRange(items);
            comboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBox.TextChanged += OnValueChanged;
            int row = table.Controls.Count / 2;
            table.Controls.Add(label, 0, row);
            table.Controls.Add(comboBox, 1, row);
            return comboBox;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (A_Value_Changed != null) A_Value_Changed(this, e);
        }

        public string SerialBaudRate
        {
            get { return baudRateComboBox.Text; }
            set { baudRateComboBox.Text = value; }
        }

        public string SerialDataBit
        {
            get { return dataBitComboBox.Text; }
            set { dataBitComboBox.Text = value; }
        }

        public string SerialParity
        {
            get { return parityComboBox.Text; }
            set { parityComboBox.Text = value; }
        }

        public string SerialStopBit
        {
            get { return stopBitComboBox.Text; }
            set { stopBitComboBox.Text = value; }
        }

        public string SerialFlowControl
        {
            get { return flowControlComboBox.Text; }
            set { flowControlComboBox.Text = value; }
        }

        public string SerialPortType
        {
            get { return portTypeComboBox.Text; }
            set { portTypeComboBox.Text = value; }
        }
    }
}
