namespace Quasario.Designer.Connections
{
	partial class ZigbeeDisconnectMeshForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_disconnectButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.m_meshComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(427, 92);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 1;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.UseVisualStyleBackColor = true;
			// 
			// m_disconnectButton
			// 
			this.m_disconnectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_disconnectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_disconnectButton.Enabled = false;
			this.m_disconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_disconnectButton.Location = new System.Drawing.Point(253, 92);
			this.m_disconnectButton.Name = "m_disconnectButton";
			this.m_disconnectButton.Size = new System.Drawing.Size(168, 23);
			this.m_disconnectButton.TabIndex = 2;
			this.m_disconnectButton.Text = "Disconnect Selected Mesh";
			this.m_disconnectButton.UseVisualStyleBackColor = true;
			this.m_disconnectButton.Click += new System.EventHandler(this.m_disconnectButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(455, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "There are multiple Zigbee meshes currently running. Which mesh would you like to disconnect?";
			// 
			// m_meshComboBox
			// 
			this.m_meshComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_meshComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_meshComboBox.FormattingEnabled = true;
			this.m_meshComboBox.Location = new System.Drawing.Point(16, 35);
			this.m_meshComboBox.Name = "m_meshComboBox";
			this.m_meshComboBox.Size = new System.Drawing.Size(496, 21);
			this.m_meshComboBox.TabIndex = 0;
			this.m_meshComboBox.SelectedValueChanged += new System.EventHandler(this.M_meshComboBox_SelectedValueChanged);
			// 
			// ZigbeeDisconnectMeshForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(524, 127);
			this.Controls.Add(this.m_meshComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_disconnectButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZigbeeDisconnectMeshForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Disconnect Zigbee Mesh";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Button m_disconnectButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_meshComboBox;
	}
}
