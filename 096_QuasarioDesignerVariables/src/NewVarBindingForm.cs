/*
 * A modal dialog that collects a name and a VariableType for a new entry. The constructor fills a
 * sorted drop-down from the enum's names, leaving out "Media", and checks the variable radio. When
 * the dialog closes with OK, OnClosing rejects an empty name or one already in the supplied
 * collection, which keeps the dialog open. Callers then read VariableName, VariableType and
 * NewContainer.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;

namespace Quasario.Designer.Variables
{
	public class NewVarBindingForm : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.ComboBox m_typeCombo;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Label m_typeLabel;
        private RadioButton m_variableRadio;
        private RadioButton m_containerButton;
		private System.ComponentModel.Container components;
		private StringCollection m_names;

		/// <summary>
		/// OnClosing compares the typed name to each entry in names by exact, case-sensitive
		/// equality, so "Foo" and "foo" count as different names.
		/// </summary>
		public NewVarBindingForm(StringCollection names)
		{
			InitializeComponent();
			
			m_names = names;
			foreach (string item in Enum.GetNames(typeof(VariableType)))
			{
				if (item != "Media")
					m_typeCombo.Items.Add(item);
			}
			// Because the combo is sorted, index 0 is the alphabetically first name, not the first
			// one declared in the enum.
			m_typeCombo.SelectedIndex = 0;
            // Checking this radio raises OnVariableCheckChanged, which sets the caption and the
            // type label.
            m_variableRadio.Checked = true;
		}
		
		public string VariableName
		{
			get { return m_nameBox.Text; }
		}
		
		public VariableType VariableType
		{
			// Turns the displayed text back into the enum value; the parse works because each item
			// came from Enum.GetNames.
			get { return (VariableType)Enum.Parse(typeof(VariableType), m_typeCombo.Text); }
		}

        public bool NewContainer
        {
            get { return m_containerButton.Checked; }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.m_typeLabel = new System.Windows.Forms.Label();
            this.m_nameBox = new System.Windows.Forms.TextBox();
            this.m_typeCombo = new System.Windows.Forms.ComboBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_variableRadio = new System.Windows.Forms.RadioButton();
            this.m_containerButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_typeLabel
            // 
            this.m_typeLabel.Location = new System.Drawing.Point(8, 72);
            this.m_typeLabel.Name = "m_typeLabel";
            this.m_typeLabel.Size = new System.Drawing.Size(88, 23);
            this.m_typeLabel.TabIndex = 2;
            this.m_typeLabel.Text = "Container Type:";
            this.m_typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_nameBox
            // 
            this.m_nameBox.Location = new System.Drawing.Point(96, 40);
            this.m_nameBox.MaxLength = 100;
            this.m_nameBox.Name = "m_nameBox";
            this.m_nameBox.Size = new System.Drawing.Size(128, 20);
            this.m_nameBox.TabIndex = 1;
            // 
            // m_typeCombo
            // 
            this.m_typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_typeCombo.Location = new System.Drawing.Point(96, 72);
            this.m_typeCombo.Name = "m_typeCombo";
            this.m_typeCombo.Size = new System.Drawing.Size(128, 21);
            this.m_typeCombo.Sorted = true;
            this.m_typeCombo.TabIndex = 3;
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_okButton.Location = new System.Drawing.Point(240, 37);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 6;
            this.m_okButton.Text = "OK";
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(240, 69);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 7;
            this.m_cancelButton.Text = "Cancel";
            // 
            // m_variableRadio
            // 
            this.m_variableRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_variableRadio.Location = new System.Drawing.Point(8, 8);
            this.m_variableRadio.Name = "m_variableRadio";
            this.m_variableRadio.Size = new System.Drawing.Size(88, 24);
            this.m_variableRadio.TabIndex = 4;
            this.m_variableRadio.Text = "New Variable";
            this.m_variableRadio.CheckedChanged += new System.EventHandler(this.OnVariableCheckChanged);
            // 
            // m_containerButton
            // 
            this.m_containerButton.Enabled = false;
            this.m_containerButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_containerButton.Location = new System.Drawing.Point(112, 8);
            this.m_containerButton.Name = "m_containerButton";
            this.m_containerButton.Size = new System.Drawing.Size(96, 24);
            this.m_containerButton.TabIndex = 5;
            this.m_containerButton.Text = "New Container";
            this.m_containerButton.Visible = false;
            this.m_containerButton.CheckedChanged += new System.EventHandler(this.OnContainerCheckChanged);
            // 
            // NewVarBindingForm
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(320, 104);
            this.ControlBox = false;
            this.Controls.Add(this.m_containerButton);
            this.Controls.Add(this.m_variableRadio);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_typeCombo);
            this.Controls.Add(this.m_nameBox);
            this.Controls.Add(this.m_typeLabel);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewVarBindingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Variable Container";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		private void OnClosing(object sender, CancelEventArgs e)
		{
			// Checks run only for OK, so Cancel closes the dialog without validation.
			if (DialogResult == DialogResult.OK)
			{
				if (m_nameBox.Text.Length < 1)
				{
					string message = String.Format("Enter a name for the {0}.", (m_variableRadio.Checked) ? "Variable" : "Container");
					MessageBox.Show(this, message, "Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_nameBox.Focus();
					// Cancelling the close keeps the dialog open so the user can correct the name.
					e.Cancel = true;
				}
				else 
				{
					foreach (string name in m_names)
					{
						if (name == m_nameBox.Text)
						{
							string message = String.Format("A variable or container with the name '{0}' already exits.", name);
							MessageBox.Show(this, message, "Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
							m_nameBox.Focus();
							e.Cancel = true;
							break;
						}
					}
				}
			}
		}

        private void OnVariableCheckChanged(object sender, EventArgs e)
        {
            Text = "New Variable";
            m_typeLabel.Text = "Variable Type:";
        }

        private void OnContainerCheckChanged(object sender, EventArgs e)
        {
            Text = "New Container";
            m_typeLabel.Text = "Container Type:";
        }
	}
}
