/*
 * Modal dialog that asks for a new timer name. The caller fills UsedNames before showing it and
 * reads TimerName once it returns OK. Each edit re-checks the text: Create is enabled only for a
 * non-empty name not already in the list. Create sets the OK result before closing, and Cancel
 * closes with the Cancel result set on the button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace zalrilio
{
    public class NewTimerForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox m_nameTextBox;
        private Button m_createButton;
        private Button m_cancelButton;

        /// <summary>
        /// Names the new timer may not reuse; empty unless the caller assigns or fills it.
        /// </summary>
        private List<string> m_usedNames = new List<string>();

        public NewTimerForm()
        {
            InitializeComponent();
        }

        public List<string> UsedNames
        {
            get
            {
                return m_usedNames;
            }
            set { m_usedNames = value; }
        }

        public string TimerName
        {
            get
            {
                return m_nameTextBox.Text;
            }
            set
            {
                m_nameTextBox.Text = value;
            }
        }

        private void m_nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void m_nameTextBox_TextChanged(object sender, EventArgs e)
        {
            bool hasName = !String.IsNullOrEmpty(m_nameTextBox.Text);
            // List.Contains uses ordinary string equality, so the check is case-sensitive: with
            // "Tea" in the list, "tea" is still accepted.
            bool isNameUsed = m_usedNames.Contains(m_nameTextBox.Text);
            m_createButton.Enabled = (hasName && !isNameUsed);
        }

        private void m_createButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close is what makes ShowDialog return OK, so the caller
            // knows to read TimerName.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            // The Cancel result comes from the button's DialogResult property, set in
            // InitializeComponent.
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create starts disabled and is also the AcceptButton, so Enter only creates once
        /// TextChanged has enabled it; names are capped at 30 characters.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTimerForm));
            this.label1 = new System.Windows.Forms.Label();
            this.m_nameTextBox = new System.Windows.Forms.TextBox();
            this.m_createButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // m_nameTextBox
            // 
            this.m_nameTextBox.Location = new System.Drawing.Point(53, 11);
            this.m_nameTextBox.MaxLength = 30;
            this.m_nameTextBox.Name = "m_nameTextBox";
            this.m_nameTextBox.Size = new System.Drawing.Size(160, 20);
            this.m_nameTextBox.TabIndex = 1;
            this.m_nameTextBox.TextChanged += new System.EventHandler(this.m_nameTextBox_TextChanged);
            this.m_nameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_nameTextBox_KeyPress);
            // 
            // m_createButton
            // 
            this.m_createButton.Enabled = false;
            this.m_createButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_createButton.Location = new System.Drawing.Point(95, 37);
            this.m_createButton.Name = "m_createButton";
            this.m_createButton.Size = new System.Drawing.Size(56, 23);
            this.m_createButton.TabIndex = 2;
            this.m_createButton.Text = "Create";
            this.m_createButton.UseVisualStyleBackColor = true;
            this.m_createButton.Click += new System.EventHandler(this.m_createButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(157, 37);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(56, 23);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // NewTimerForm
            // 
            this.AcceptButton = this.m_createButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(225, 70);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_createButton);
            this.Controls.Add(this.m_nameTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTimerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New Timer...";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
