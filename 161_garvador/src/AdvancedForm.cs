/*
 * Holds a fixed-size dialog for choosing an update URL and a version. The URL property reads and
 * writes the editable combo's text. Version returns the Number of the selected version entry. The
 * Ok and Cancel buttons act as the form's accept and cancel buttons. Nothing here fills the
 * combos, so callers must populate them before showing the dialog.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;

using Quasario.Client;
using Quasario.Common;

using Ionic.Zip;


namespace garvador
{
    public class AdvancedForm : System.Windows.Forms.Form
    {
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private ComboBox urlComboBox_;
		private Label label2;
		private ComboBox versionCategory_;
		private ComboBox versionCombo_;
		private CheckBox hideBeginUpdateCheckBox_;
		private Button cancelButton_;
		private Button okButton_;

		public AdvancedForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public string URL
		{
			get { return urlComboBox_.Text; }
			set { urlComboBox_.Text = value; }
		}

		public string Version
		{
			get 
			{
				// Stays empty when nothing is selected or the selected item is not a
				// garvador.Version; the category combo is never consulted.
				string ret = "";
				if (versionCombo_.SelectedItem != null)
				{
					garvador.Version ver = versionCombo_.SelectedItem as garvador.Version;
					if (ver != null)
					{
						ret = ver.Number;
					}
				}
				return ret; 
			}
		}

		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            this.label1 = new System.Windows.Forms.Label();
            this.urlComboBox_ = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.versionCategory_ = new System.Windows.Forms.ComboBox();
            this.versionCombo_ = new System.Windows.Forms.ComboBox();
            this.hideBeginUpdateCheckBox_ = new System.Windows.Forms.CheckBox();
            this.cancelButton_ = new System.Windows.Forms.Button();
            this.okButton_ = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Update URL";
            // 
            // urlComboBox_
            // 
            this.urlComboBox_.FormattingEnabled = true;
            this.urlComboBox_.Location = new System.Drawing.Point(87, 13);
            this.urlComboBox_.Name = "urlComboBox_";
            this.urlComboBox_.Size = new System.Drawing.Size(375, 21);
            this.urlComboBox_.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Version";
            // 
            // versionCategory_
            // 
            this.versionCategory_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionCategory_.Location = new System.Drawing.Point(87, 46);
            this.versionCategory_.Name = "versionCategory_";
            this.versionCategory_.Size = new System.Drawing.Size(79, 21);
            this.versionCategory_.TabIndex = 6;
            // 
            // versionCombo_
            // 
            this.versionCombo_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionCombo_.Location = new System.Drawing.Point(172, 46);
            this.versionCombo_.Name = "versionCombo_";
            this.versionCombo_.Size = new System.Drawing.Size(160, 21);
            this.versionCombo_.TabIndex = 7;
            // 
            // hideBeginUpdateCheckBox_
            // 
            this.hideBeginUpdateCheckBox_.AutoSize = true;
            this.hideBeginUpdateCheckBox_.Location = new System.Drawing.Point(87, 83);
            this.hideBeginUpdateCheckBox_.Name = "hideBeginUpdateCheckBox_";
            this.hideBeginUpdateCheckBox_.Size = new System.Drawing.Size(278, 17);
            this.hideBeginUpdateCheckBox_.TabIndex = 8;
            this.hideBeginUpdateCheckBox_.Text = "Hide Begin Update message when starting an update";
            this.hideBeginUpdateCheckBox_.UseVisualStyleBackColor = true;
            // 
            // cancelButton_
            // 
            this.cancelButton_.Location = new System.Drawing.Point(387, 120);
            this.cancelButton_.Name = "cancelButton_";
            this.cancelButton_.Size = new System.Drawing.Size(75, 23);
            this.cancelButton_.TabIndex = 9;
            this.cancelButton_.Text = "Cancel";
            this.cancelButton_.UseVisualStyleBackColor = true;
            // 
            // okButton_
            // 
            this.okButton_.Location = new System.Drawing.Point(306, 120);
            this.okButton_.Name = "okButton_";
            this.okButton_.Size = new System.Drawing.Size(75, 23);
            this.okButton_.TabIndex = 10;
            this.okButton_.Text = "Ok";
            this.okButton_.UseVisualStyleBackColor = true;
            // 
            // AdvancedForm
            // 
            this.AcceptButton = this.okButton_;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.cancelButton_;
            this.ClientSize = new System.Drawing.Size(474, 155);
            this.ControlBox = false;
            this.Controls.Add(this.okButton_);
            this.Controls.Add(this.cancelButton_);
            this.Controls.Add(this.hideBeginUpdateCheckBox_);
            this.Controls.Add(this.versionCategory_);
            this.Controls.Add(this.versionCombo_);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.urlComboBox_);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Advanced";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AdvancedForm";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
