// The driver's power management settings: method, power-on delay, delay before the first command,
// and whether a power command is needed. Values are kept as the text the driver XML holds.
using System;
using System.Windows.Forms;

namespace DriverEditor
{
    public class PowerManagementControl : UserControl
    {
        private TextBox methodTextBox;
        private NumericUpDown powerOnDelayNumericUpDown;
        private NumericUpDown commandDelayNumericUpDown;
        private CheckBox commandNeededCheckBox;

        /// <summary>
        /// Raised whenever one of the four values changes.
        /// </summary>
        public event A_Value_ChangedHandler A_Value_Changed;

        public PowerManagementControl()
        {
            methodTextBox = new TextBox();
            powerOnDelayNumericUpDown = new NumericUpDown();
            commandDelayNumericUpDown = new NumericUpDown();
            commandNeededCheckBox = new CheckBox();
            powerOnDelayNumericUpDown.Maximum = commandDelayNumericUpDown.Maximum = int.MaxValue;
            commandNeededCheckBox.Text = "Power command needed";
            commandNeededCheckBox.AutoSize = true;

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow(table, "Method:", methodTextBox);
            AddRow(table, "Power On Delay:", powerOnDelayNumericUpDown);
            AddRow(table, "Command Delay:", commandDelayNumericUpDown);
            table.Controls.Add(commandNeededCheckBox, 0, 3);
            table.SetColumnSpan(commandNeededCheckBox, 2);
            Controls.Add(table);
            Size = new System.Drawing.Size(200, 120);

            methodTextBox.TextChanged += OnValueChanged;
            powerOnDelayNumericUpDown.ValueChanged += OnValueChanged;
            commandDelayNumericUpDown.ValueChanged += OnValueChanged;
            commandNeededCheckBox.CheckedChanged += OnValueChanged;
        }

        private static void AddRow(TableLayoutPanel table, string text, Control control)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            int row = table.Controls.Count / 2;
            table.Controls.Add(label, 0, row);
            table.Controls.Add(control, 1, row);
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (A_Value_Changed != null) A_Value_Changed(this, e);
        }

        public string PowerMethod
        {
            get { return methodTextBox.Text; }
            set { methodTextBox.Text = value; }
        }

        /// <summary>
        /// Whole milliseconds; text that is not a number is ignored.
        /// </summary>
        public string PowerOnDelay
        {
            get { return powerOnDelayNumericUpDown.Value.ToString(); }
            set { SetNumber(powerOnDelayNumericUpDown, value); }
        }

        public string CommandAfterDelay
        {
            get { return commandDelayNumericUpDown.Value.ToString(); }
            set { SetNumber(commandDelayNumericUpDown, value); }
        }

        /// <summary>
        /// "True" or "False".
        /// </summary>
        public string PowerCommandNeeded
        {
            get { return commandNeededCheckBox.Checked.ToString(); }
            set
            {
                bool needed;
                if (bool.TryParse(value, out needed)) commandNeededCheckBox.Checked = needed;
            }
        }

        private static void SetNumber(NumericUpDown control, string value)
        {
            decimal number;
            if (decimal.TryParse(value, out number) && number >= control.Minimum && number <= control.Maximum)
                control.Value = number;
        }
    }
}
