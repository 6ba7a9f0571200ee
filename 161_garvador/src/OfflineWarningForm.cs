// Form shown by MenuForm's update button when a listed device is off-line: OK goes on with the
// update, Cancel stops it.
using System.Windows.Forms;

namespace garvador
{
	public class OfflineWarningForm : Form
	{
		private Label messageLabel;
		private Button continueButton;
		private Button cancelButton;

		public OfflineWarningForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.continueButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(12, 12);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(420, 60);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.Text = "One or more devices are off-line and will not be updated. Continue with the update?";
			// 
			// continueButton
			// 
			this.continueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.continueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.continueButton.Location = new System.Drawing.Point(226, 80);
			this.continueButton.Name = "continueButton";
			this.continueButton.Size = new System.Drawing.Size(100, 27);
			this.continueButton.TabIndex = 1;
			this.continueButton.Text = "Continue";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(332, 80);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(100, 27);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// OfflineWarningForm
			// 
			this.AcceptButton = this.continueButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(444, 119);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.continueButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OfflineWarningForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Devices Off-line";
			this.ResumeLayout(false);
		}
	}
}
