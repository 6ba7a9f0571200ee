// Form for the location the controller's components are updated from, and whether to update them
// now (MenuForm's component options button opens it).
using System.Windows.Forms;

namespace garvador
{
	public class EditComponentUpdateForm : Form
	{
		private Label locationLabel;
		private TextBox locationTextBox;
		private CheckBox updateComponentsCheckBox;
		private Button okButton;
		private Button cancelButton;

		public EditComponentUpdateForm()
		{
			InitializeComponent();
		}

		public string ComponentUpdateLocation
		{
			get { return locationTextBox.Text.Trim(); }
			set { locationTextBox.Text = value; }
		}

		/// <summary>
		/// True when the components are to be updated from the location after OK.
		/// </summary>
		public bool UpdateComponents
		{
			get { return updateComponentsCheckBox.Checked; }
		}

		private void InitializeComponent()
		{
			this.locationLabel = new System.Windows.Forms.Label();
			this.locationTextBox = new System.Windows.Forms.TextBox();
			this.updateComponentsCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// locationLabel
			// 
			this.locationLabel.AutoSize = true;
			this.locationLabel.Location = new System.Drawing.Point(12, 15);
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.TabIndex = 0;
			this.locationLabel.Text = "Component update location:";
			// 
			// locationTextBox
			// 
			this.locationTextBox.Location = new System.Drawing.Point(15, 34);
			this.locationTextBox.Name = "locationTextBox";
			this.locationTextBox.Size = new System.Drawing.Size(460, 20);
			this.locationTextBox.TabIndex = 1;
			// 
			// updateComponentsCheckBox
			// 
			this.updateComponentsCheckBox.AutoSize = true;
			this.updateComponentsCheckBox.Location = new System.Drawing.Point(15, 64);
			this.updateComponentsCheckBox.Name = "updateComponentsCheckBox";
			this.updateComponentsCheckBox.TabIndex = 2;
			this.updateComponentsCheckBox.Text = "Update components now";
			this.updateComponentsCheckBox.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(319, 95);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 25);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(400, 95);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 25);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// EditComponentUpdateForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(487, 132);
			this.Controls.Add(this.locationLabel);
			this.Controls.Add(this.locationTextBox);
			this.Controls.Add(this.updateComponentsCheckBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditComponentUpdateForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Component Updates";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
