// The dialog the scan options page adds a file extension with.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Asks for one file extension to scan for and whether it is a video type. OK is refused for
	/// an empty extension and for one already in DuplicateExtensions.
	/// </summary>
	public class AddExtensionDialog : Form
	{
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.TextBox m_extensionBox;
		private System.Windows.Forms.CheckBox m_videoCheckBox;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private List<Extension> m_duplicates = new List<Extension>();
		private Extension m_extension;

		public AddExtensionDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The extensions already listed; one of them is not added again.
		/// </summary>
		public List<Extension> DuplicateExtensions
		{
			get { return m_duplicates; }
			set { m_duplicates = value ?? new List<Extension>(); }
		}

		/// <summary>
		/// The extension entered (without dot, in lower case); null until OK.
		/// </summary>
		public Extension Extension
		{
			get { return m_extension; }
		}

		private void OnClickOK(object sender, EventArgs e)
		{
			string ext = m_extensionBox.Text.Trim().TrimStart('*', '.').ToLowerInvariant();
			if (ext.Length == 0)
			{
				DialogResult = DialogResult.None;
				MessageBox.Show(this, "Enter a file extension, for example mp3.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Extension extension = new Extension(ext, m_videoCheckBox.Checked);
			foreach (Extension duplicate in m_duplicates)
			{
				// An extension is scanned as audio or as video, not both, so the kind is not compared.
				if (string.Equals(duplicate.Ext, ext, StringComparison.OrdinalIgnoreCase))
				{
					DialogResult = DialogResult.None;
					MessageBox.Show(this, string.Format("The extension '{0}' is already listed.", ext), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			m_extension = extension;
		}

		private void InitializeComponent()
		{
			this.m_label = new System.Windows.Forms.Label();
			this.m_extensionBox = new System.Windows.Forms.TextBox();
			this.m_videoCheckBox = new System.Windows.Forms.CheckBox();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_label
			// 
			this.m_label.Location = new System.Drawing.Point(12, 15);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(64, 16);
			this.m_label.Text = "Extension:";
			// 
			// m_extensionBox
			// 
			this.m_extensionBox.Location = new System.Drawing.Point(80, 12);
			this.m_extensionBox.Name = "m_extensionBox";
			this.m_extensionBox.Size = new System.Drawing.Size(120, 20);
			this.m_extensionBox.TabIndex = 0;
			// 
			// m_videoCheckBox
			// 
			this.m_videoCheckBox.Location = new System.Drawing.Point(80, 40);
			this.m_videoCheckBox.Name = "m_videoCheckBox";
			this.m_videoCheckBox.Size = new System.Drawing.Size(140, 20);
			this.m_videoCheckBox.TabIndex = 1;
			this.m_videoCheckBox.Text = "Video file type";
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(64, 72);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 2;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += new System.EventHandler(this.OnClickOK);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(145, 72);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = "Cancel";
			// 
			// AddExtensionDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(232, 107);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_extensionBox);
			this.Controls.Add(this.m_videoCheckBox);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddExtensionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add File Extension";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
