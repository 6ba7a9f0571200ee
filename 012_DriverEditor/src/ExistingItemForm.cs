/*
 * A dialog that asks whether an existing directory or an existing file is being added. Checking a
 * radio button sets its flag and clears the other one, and Continue closes the dialog with OK. If
 * neither button is checked, both flags stay false.
 */
using System;
using System.Windows.Forms;

namespace DriverEditor
{
    public partial class ExistingItemForm : Form
    {
        public ExistingItemForm()
        {
            InitializeComponent();
        }

        public bool Directory { get; set; }

        public bool File { get; set; }

        private void directoryRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (directoryRadioButton.Checked)
            {
                Directory = true;
                File = false;
            }
        }

        private void fileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (fileRadioButton.Checked)
            {
                File = true;
                Directory = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
