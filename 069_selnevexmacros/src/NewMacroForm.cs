/*
 * A modal dialog for naming a new macro. Keystrokes are limited to letters, digits, space,
 * backspace and tab, and Create is enabled only while the trimmed name is non-blank and not in
 * UsedNames. Create closes the dialog with OK so that the caller reads NewName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace selnevex_macros
{
    public partial class NewMacroForm : Form
    {
        private List<string> m_usedNames = new List<string>();
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public NewMacroForm()
        {
            InitializeComponent();
        }

        public List<string> UsedNames
        {
            get { return m_usedNames; }
            set { m_usedNames = value; }
        }

        public string NewName
        {
            // Returns the raw text, so leading and trailing spaces reach the caller even though
            // the check trims them.
            get { return m_nameTextBox.Text; }
            set { m_nameTextBox.Text = value; }
        }

        private void m_nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Filter the key strokes to only letters, digits, space bar, backspace, and tab keys.
            e.Handled = !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != 0x08
                    && e.KeyChar != '\t' && !e.KeyChar.Equals(' ');
        }

        private void m_nameTextBox_TextChanged(object sender, EventArgs e)
        {
            string trimmedName = m_nameTextBox.Text.Trim();

            // For example, " Test " trims to "Test", and Create stays disabled if UsedNames holds
            // "Test"; the match is case-sensitive, so "test" is allowed.
            m_createButton.Enabled = !trimmedName.Equals("") && !m_usedNames.Contains(trimmedName);
        }

        private void m_createButton_Click(object sender, EventArgs e)
        {
            // Setting OK before Close is what makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
