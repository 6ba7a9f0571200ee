// The dialog a disc changer's scan starts with.
using System.Windows.Forms;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Asks whether to scan all slots of the changer or only the selected ones; the second
	/// choice is offered only when slots are selected.
	/// </summary>
	public class BeginScanForm : Form
	{
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.RadioButton m_allButton;
		private System.Windows.Forms.RadioButton m_selectedButton;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;

		public BeginScanForm(int selectedCount)
		{
			InitializeComponent();

			m_selectedButton.Text = string.Format("Scan the {0} selected slot{1}", selectedCount, selectedCount == 1 ? "" : "s");
			m_selectedButton.Enabled = selectedCount > 0;
			m_selectedButton.Checked = selectedCount > 0;
			m_allButton.Checked = selectedCount == 0;
		}

		/// <summary>
		/// True when only the selected slots are to be scanned.
		/// </summary>
		public bool ScanSelected
		{
			get { return m_selectedButton.Checked; }
		}

		private void InitializeComponent()
		{
			this.m_label = new System.Windows.Forms.Label();
			this.m_allButton = new System.Windows.Forms.RadioButton();
			this.m_selectedButton = new System.Windows.Forms.RadioButton();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.Location = new System.Drawing.Point(12, 12);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(296, 32);
			this.m_label.Text = "The changer reads each disc in turn and looks its details up. Which slots should be scanned?";
			// 
			// m_allButton
			// 
			this.m_allButton.Location = new System.Drawing.Point(24, 50);
			this.m_allButton.Name = "m_allButton";
			this.m_allButton.Size = new System.Drawing.Size(260, 20);
			this.m_allButton.TabIndex = 0;
			this.m_allButton.Text = "Scan all slots";
			// 
			// m_selectedButton
			// 
			this.m_selectedButton.Location = new System.Drawing.Point(24, 74);
			this.m_selectedButton.Name = "m_selectedButton";
			this.m_selectedButton.Size = new System.Drawing.Size(260, 20);
			this.m_selectedButton.TabIndex = 1;
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(152, 108);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 2;
			this.m_okButton.Text = "Scan";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(233, 108);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = "Cancel";
			// 
			// BeginScanForm
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(320, 143);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_allButton);
			this.Controls.Add(this.m_selectedButton);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BeginScanForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scan Discs";
			this.ResumeLayout(false);
		}
	}
}
