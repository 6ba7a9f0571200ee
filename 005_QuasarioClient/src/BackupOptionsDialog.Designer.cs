namespace Quasario.Client
{
	partial class BackupOptionsDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_saveButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_mediaCheckBox = new System.Windows.Forms.CheckBox();
			this.m_personalCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_saveButton
			// 
			this.m_saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_saveButton.Location = new System.Drawing.Point( 210, 105 );
			this.m_saveButton.Name = "m_saveButton";
			this.m_saveButton.Size = new System.Drawing.Size( 75, 23 );
			this.m_saveButton.TabIndex = 3;
			this.m_saveButton.Text = "Save";
			this.m_saveButton.UseVisualStyleBackColor = true;
			this.m_saveButton.Click += new System.EventHandler( this.m_saveButton_Click );
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point( 291, 105 );
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size( 75, 23 );
			this.m_cancelButton.TabIndex = 4;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.UseVisualStyleBackColor = true;
			this.m_cancelButton.Click += new System.EventHandler( this.m_cancelButton_Click );
			// 
			// m_mediaCheckBox
			// 
			this.m_mediaCheckBox.AutoSize = true;
			this.m_mediaCheckBox.Checked = true;
			this.m_mediaCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_mediaCheckBox.Location = new System.Drawing.Point( 42, 43 );
			this.m_mediaCheckBox.Name = "m_mediaCheckBox";
			this.m_mediaCheckBox.Size = new System.Drawing.Size( 109, 17 );
			this.m_mediaCheckBox.TabIndex = 1;
			this.m_mediaCheckBox.Text = "Media information";
			this.m_mediaCheckBox.UseVisualStyleBackColor = true;
			// 
			// m_personalCheckBox
			// 
			this.m_personalCheckBox.AutoSize = true;
			this.m_personalCheckBox.Checked = true;
			this.m_personalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_personalCheckBox.Location = new System.Drawing.Point( 42, 66 );
			this.m_personalCheckBox.Name = "m_personalCheckBox";
			this.m_personalCheckBox.Size = new System.Drawing.Size( 293, 17 );
			this.m_personalCheckBox.TabIndex = 2;
			this.m_personalCheckBox.Text = "Personal information (username/password, location, etc.)";
			this.m_personalCheckBox.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 12, 18 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 327, 13 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Choose whether the project file will contain the following information:";
			// 
			// BackupOptionsDialog
			// 
			this.AcceptButton = this.m_saveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size( 378, 140 );
			this.ControlBox = false;
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.m_personalCheckBox );
			this.Controls.Add( this.m_mediaCheckBox );
			this.Controls.Add( this.m_cancelButton );
			this.Controls.Add( this.m_saveButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "BackupOptionsDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Backup options...";
			this.TopMost = true;
			this.Load += new System.EventHandler( this.BackupOptionsDialog_Load );
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button m_saveButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.CheckBox m_mediaCheckBox;
		private System.Windows.Forms.CheckBox m_personalCheckBox;
		private System.Windows.Forms.Label label1;
	}
}
