// Written for the build: the dialog the variables page adds a user variable with (name, type and,
// when the controller keeps them, a description).
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;

namespace Quasario.Designer.Variables
{
	public class NewVarForm : Form
	{
		// The types a user variable may have, in the order the list shows them.
		private static readonly string[] s_typeNames = { "Boolean", "Number", "Float", "String", "Device", "Color" };
		private static readonly VariableType[] s_types =
		{
			VariableType.VARIABLE_TYPE_BOOL,
			VariableType.VARIABLE_TYPE_INTEGER,
			VariableType.VARIABLE_TYPE_NUMBER,
			VariableType.VARIABLE_TYPE_STRING,
			VariableType.VARIABLE_TYPE_DEVICEID,
			VariableType.VARIABLE_TYPE_COLOR
		};

		private System.Windows.Forms.Label m_nameLabel;
		private System.Windows.Forms.Label m_typeLabel;
		private System.Windows.Forms.Label m_descriptionLabel;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.ComboBox m_typeCombo;
		private System.Windows.Forms.TextBox m_descriptionBox;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private StringCollection m_names;

		/// <summary>
		/// names: the names of the user variables there are, which a new one may not take.
		/// showDescription: false hides the description (controllers before 2.10.0 keep none).
		/// </summary>
		public NewVarForm(StringCollection names, bool showDescription)
		{
			InitializeComponent();

			m_names = names;
			m_typeCombo.Items.AddRange(s_typeNames);
			m_typeCombo.SelectedIndex = 0;

			m_descriptionLabel.Visible = m_descriptionBox.Visible = showDescription;
			if (!showDescription)
			{
				ClientSize = new Size(ClientSize.Width, m_descriptionLabel.Top);
			}
		}

		public string VariableName
		{
			get { return m_nameBox.Text; }
		}

		public VariableType VariableType
		{
			get { return s_types[m_typeCombo.SelectedIndex]; }
		}

		/// <summary>
		/// Empty when the description is hidden.
		/// </summary>
		public string VariableDescription
		{
			get { return m_descriptionBox.Visible ? m_descriptionBox.Text : ""; }
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.m_nameLabel = new System.Windows.Forms.Label();
			this.m_typeLabel = new System.Windows.Forms.Label();
			this.m_descriptionLabel = new System.Windows.Forms.Label();
			this.m_nameBox = new System.Windows.Forms.TextBox();
			this.m_typeCombo = new System.Windows.Forms.ComboBox();
			this.m_descriptionBox = new System.Windows.Forms.TextBox();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_nameLabel
			// 
			this.m_nameLabel.Location = new System.Drawing.Point(8, 8);
			this.m_nameLabel.Name = "m_nameLabel";
			this.m_nameLabel.Size = new System.Drawing.Size(88, 23);
			this.m_nameLabel.TabIndex = 0;
			this.m_nameLabel.Text = "Name:";
			this.m_nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_nameBox
			// 
			this.m_nameBox.Location = new System.Drawing.Point(96, 8);
			this.m_nameBox.MaxLength = 100;
			this.m_nameBox.Name = "m_nameBox";
			this.m_nameBox.Size = new System.Drawing.Size(136, 20);
			this.m_nameBox.TabIndex = 1;
			// 
			// m_typeLabel
			// 
			this.m_typeLabel.Location = new System.Drawing.Point(8, 40);
			this.m_typeLabel.Name = "m_typeLabel";
			this.m_typeLabel.Size = new System.Drawing.Size(88, 23);
			this.m_typeLabel.TabIndex = 2;
			this.m_typeLabel.Text = "Variable Type:";
			this.m_typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_typeCombo
			// 
			this.m_typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_typeCombo.Location = new System.Drawing.Point(96, 40);
			this.m_typeCombo.Name = "m_typeCombo";
			this.m_typeCombo.Size = new System.Drawing.Size(136, 21);
			this.m_typeCombo.TabIndex = 3;
			// 
			// m_descriptionLabel
			// 
			this.m_descriptionLabel.Location = new System.Drawing.Point(8, 72);
			this.m_descriptionLabel.Name = "m_descriptionLabel";
			this.m_descriptionLabel.Size = new System.Drawing.Size(88, 23);
			this.m_descriptionLabel.TabIndex = 4;
			this.m_descriptionLabel.Text = "Description:";
			this.m_descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_descriptionBox
			// 
			this.m_descriptionBox.Location = new System.Drawing.Point(96, 72);
			this.m_descriptionBox.Multiline = true;
			this.m_descriptionBox.Name = "m_descriptionBox";
			this.m_descriptionBox.Size = new System.Drawing.Size(216, 48);
			this.m_descriptionBox.TabIndex = 5;
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(240, 6);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 6;
			this.m_okButton.Text = "OK";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(240, 38);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 7;
			this.m_cancelButton.Text = "Cancel";
			// 
			// NewVarForm
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(320, 128);
			this.ControlBox = false;
			this.Controls.Add(this.m_nameLabel);
			this.Controls.Add(this.m_nameBox);
			this.Controls.Add(this.m_typeLabel);
			this.Controls.Add(this.m_typeCombo);
			this.Controls.Add(this.m_descriptionLabel);
			this.Controls.Add(this.m_descriptionBox);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewVarForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Variable";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// An OK close needs a name no user variable has yet; otherwise the dialog stays open.
		/// </summary>
		private void OnClosing(object sender, CancelEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
			{
				return;
			}
			string message = null;
			if (m_nameBox.Text.Trim().Length < 1)
			{
				message = "Enter a name for the variable.";
			}
			else if (m_names != null && m_names.Contains(m_nameBox.Text))
			{
				message = String.Format("A variable with the name '{0}' already exists.", m_nameBox.Text);
			}
			if (message != null)
			{
				MessageBox.Show(this, message, "Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_nameBox.Focus();
				e.Cancel = true;
			}
		}
	}
}
