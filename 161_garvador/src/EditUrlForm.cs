// Form that edits the update location (UpdateForm's edit button opens it); OK keeps the edited URL.
using System.Windows.Forms;

namespace garvador
{
	public class EditUrlForm : Form
	{
		private Label urlLabel;
		private TextBox urlTextBox;
		private Button okButton;
		private Button cancelButton;

		public EditUrlForm()
		{
			InitializeComponent();
		}

		public string URL
		{
			get { return urlTextBox.Text.Trim(); }
			set { urlTextBox.Text = value; }
		}

		private void InitializeComponent()
		{
			this.urlLabel = new System.Windows.Forms.Label();
			this.urlTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// urlLabel
			// 
			this.urlLabel.AutoSize = true;
			this.urlLabel.Location = new System.Drawing.Point(12, 15);
			this.urlLabel.Name = "urlLabel";
			this.urlLabel.TabIndex = 0;
			this.urlLabel.Text = "Update URL:";
			// 
			// urlTextBox
			// 
			this.urlTextBox.Location = new System.Drawing.Point(95, 12);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Size = new System.Drawing.Size(380, 20);
			this.urlTextBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(319, 45);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 25);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(400, 45);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 25);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			// 
			// EditUrlForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(487, 82);
			this.Controls.Add(this.urlLabel);
			this.Controls.Add(this.urlTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditUrlForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Update URL";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
