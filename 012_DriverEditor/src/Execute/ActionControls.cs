// The rows of the action parameter dialog: the parameter's name on the left of a splitter and an
// editor for its value on the right, one row kind per parameter type.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DriverEditor.Execute
{
    /// <summary>
    /// A row: name on the left, value editor on the right. Moving the splitter raises
    /// SplitterHasMoved so the dialog can line up every row.
    /// </summary>
    public class ActionControlBase : UserControl
    {
        private SplitContainer splitContainer;
        private Label keyLabel;

        public event SplitterHasMovedHandler SplitterHasMoved;

        public ActionControlBase(Control valueControl)
        {
            splitContainer = new SplitContainer();
            keyLabel = new Label();
            splitContainer.Dock = DockStyle.Fill;
            keyLabel.Dock = DockStyle.Fill;
            keyLabel.TextAlign = ContentAlignment.MiddleLeft;
            valueControl.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(keyLabel);
            splitContainer.Panel2.Controls.Add(valueControl);
            Controls.Add(splitContainer);
            Height = 24;
            splitContainer.SplitterMoved += delegate
            {
                if (SplitterHasMoved != null) SplitterHasMoved(splitContainer.SplitterDistance);
            };
        }

        /// <summary>
        /// The parameter's name.
        /// </summary>
        public string KeyText
        {
            get { return keyLabel.Text; }
            set { keyLabel.Text = value; }
        }

        public int SplitterDistance
        {
            get { return splitContainer.SplitterDistance; }
            set { if (splitContainer.SplitterDistance != value) splitContainer.SplitterDistance = value; }
        }
    }

    /// <summary>
    /// A free text value; Password hides what is typed.
    /// </summary>
    public class ActionStringControl : ActionControlBase
    {
        private readonly TextBox valueTextBox;

        public ActionStringControl() : this(new TextBox()) { }

        private ActionStringControl(TextBox textBox) : base(textBox)
        {
            valueTextBox = textBox;
        }

        public string ValueText
        {
            get { return valueTextBox.Text; }
        }

        public bool Password
        {
            get { return valueTextBox.UseSystemPasswordChar; }
            set { valueTextBox.UseSystemPasswordChar = value; }
        }
    }

    /// <summary>
    /// A device, given by its id.
    /// </summary>
    public class ActionDeviceControl : ActionControlBase
    {
        private readonly TextBox valueTextBox;

        public ActionDeviceControl() : this(new TextBox()) { }

        private ActionDeviceControl(TextBox textBox) : base(textBox)
        {
            valueTextBox = textBox;
        }

        public string ValueText
        {
            get { return valueTextBox.Text; }
        }
    }

    /// <summary>
    /// One of the items in ValueItems.
    /// </summary>
    public class ActionListControl : ActionControlBase
    {
        private readonly ComboBox valueComboBox;

        public ActionListControl() : this(new ComboBox()) { }

        private ActionListControl(ComboBox comboBox) : base(comboBox)
        {
            valueComboBox = comboBox;
            valueComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ComboBox.ObjectCollection ValueItems
        {
            get { return valueComboBox.Items; }
        }

        public string ValueText
        {
            get { return valueComboBox.Text; }
        }
    }

    /// <summary>
    /// A number between ValueMinimum and ValueMaximum.
    /// </summary>
    public class ActionNumberControl : ActionControlBase
    {
        private readonly NumericUpDown valueNumericUpDown;

        public ActionNumberControl() : this(new NumericUpDown()) { }

        private ActionNumberControl(NumericUpDown numericUpDown) : base(numericUpDown)
        {
            valueNumericUpDown = numericUpDown;
        }

        public int ValueDecimalPlaces
        {
            get { return valueNumericUpDown.DecimalPlaces; }
            set { valueNumericUpDown.DecimalPlaces = value; }
        }

        public decimal ValueMinimum
        {
            get { return valueNumericUpDown.Minimum; }
            set { valueNumericUpDown.Minimum = value; }
        }

        public decimal ValueMaximum
        {
            get { return valueNumericUpDown.Maximum; }
            set { valueNumericUpDown.Maximum = value; }
        }

        public string ValueText
        {
            get { return valueNumericUpDown.Value.ToString(); }
        }
    }

    /// <summary>
    /// A color as "R,G,B", typed or picked with the color dialog.
    /// </summary>
    public class ActionColorSelectorControl : ActionControlBase
    {
        private readonly TextBox valueTextBox;

        public ActionColorSelectorControl() : this(new TextBox()) { }

        private ActionColorSelectorControl(TextBox textBox) : base(textBox)
        {
            valueTextBox = textBox;
            valueTextBox.ReadOnly = true;
            valueTextBox.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        valueTextBox.Text = string.Format("{0},{1},{2}", dialog.Color.R, dialog.Color.G, dialog.Color.B);
                }
            };
        }

        public string ValueText
        {
            get { return valueTextBox.Text; }
        }
    }
}
