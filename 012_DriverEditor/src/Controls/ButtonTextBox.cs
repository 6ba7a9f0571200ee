// A text box with a browse button beside it and an optional check box under it, used for the
// driver's image paths.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DriverEditor
{
    public class ButtonTextBox : UserControl
    {
        private TextBox textBox;
        private Button button;
        private CheckBox checkBox;

        /// <summary>
        /// Raised with this control as the sender.
        /// </summary>
        public event EventHandler ButtonClick;
        public event EventHandler ButtonTextChanged;
        public event EventHandler CheckBoxChanged;

        public ButtonTextBox()
        {
            textBox = new TextBox();
            button = new Button();
            checkBox = new CheckBox();

            button.Text = "...";
            button.Size = new Size(30, 22);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            checkBox.AutoSize = true;

            Size = new Size(300, 45);
            textBox.SetBounds(0, 0, Width - button.Width - 3, 20);
            button.Location = new Point(Width - button.Width, 0);
            checkBox.Location = new Point(0, 24);

            Controls.Add(textBox);
            Controls.Add(button);
            Controls.Add(checkBox);

            button.Click += delegate { if (ButtonClick != null) ButtonClick(this, EventArgs.Empty); };
            textBox.TextChanged += delegate { if (ButtonTextChanged != null) ButtonTextChanged(this, EventArgs.Empty); };
            checkBox.CheckedChanged += delegate { if (CheckBoxChanged != null) CheckBoxChanged(this, EventArgs.Empty); };
        }

        [Browsable(false)]
        public TextBox TextBox
        {
            get { return textBox; }
        }

        public bool ButtonVisible
        {
            get { return button.Visible; }
            set { button.Visible = value; }
        }

        public bool CheckBoxVisible
        {
            get { return checkBox.Visible; }
            set { checkBox.Visible = value; }
        }

        public string CheckBoxText
        {
            get { return checkBox.Text; }
            set { checkBox.Text = value; }
        }

        /// <summary>
        /// The check box: the image is a file inside the driver.
        /// </summary>
        public bool ImageFromDriver
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }
    }
}
