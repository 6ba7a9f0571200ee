// A date and time picker with a "Now" button beside it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DriverEditor
{
    public class ButtonDateTimePicker : UserControl
    {
        private DateTimePicker dateTimePicker;
        private Button button;

        public event EventHandler ButtonClick;
        public event EventHandler DateTimePickerValueChanged;

        public ButtonDateTimePicker()
        {
            dateTimePicker = new DateTimePicker();
            button = new Button();

            dateTimePicker.Format = DateTimePickerFormat.Custom;
            dateTimePicker.CustomFormat = "MM/dd/yyyy h:mm tt";
            dateTimePicker.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            button.Text = "Now";
            button.Size = new Size(45, 22);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            Size = new Size(300, 22);
            dateTimePicker.SetBounds(0, 0, Width - button.Width - 3, 20);
            button.Location = new Point(Width - button.Width, 0);

            Controls.Add(dateTimePicker);
            Controls.Add(button);

            button.Click += delegate { if (ButtonClick != null) ButtonClick(this, EventArgs.Empty); };
            dateTimePicker.ValueChanged += delegate { if (DateTimePickerValueChanged != null) DateTimePickerValueChanged(this, EventArgs.Empty); };
        }

        [Browsable(false)]
        public DateTimePicker DateTimePicker
        {
            get { return dateTimePicker; }
        }
    }
}
