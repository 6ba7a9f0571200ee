/*
 * Asks the user to confirm modifying or deleting a media item, either in the Media Library only or
 * also in a named storage location, and reports the choice through ModifyScope. The parameterized
 * constructor first runs the designer setup, then stores the mode, names and default scope. The
 * Load handler later builds the title and texts from those fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Summary description for ModifyDeleteDialog.
	/// </summary>
	public class ModifyDeleteDialog : SizeManagedForm
	{
		private System.Windows.Forms.RadioButton m_databaseAndFilesButton;
		private System.Windows.Forms.RadioButton m_databaseOnlyButton;
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Button m_okButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private string m_mediaName = "media";
		private string m_storageName = "storage";
		private Mode m_mode;

		public enum Scope
		{
			DatabaseOnly,
			DatabaseAndFiles,
			DatabaseOnlyFilesDisabled
		}
		public enum Mode
		{
			Modify,
			Delete
		}
		public ModifyDeleteDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// An emulated controller disables the files option before any scope is applied. A
			// requested DatabaseAndFiles scope is then skipped, and database-only stays checked.
			if( C4System.Instance.Controller.Emulated )
				m_databaseAndFilesButton.Enabled = false;
		}
		public ModifyDeleteDialog(Mode mode, Scope defaultScope, string mediaName, string storageName) : this()
		{
			m_mode = mode;
			// DatabaseOnlyFilesDisabled is never kept as a scope. It becomes DatabaseOnly with the
			// files button locked.
			if( defaultScope == Scope.DatabaseOnlyFilesDisabled )
			{
				ModifyScope = Scope.DatabaseOnly;
				m_databaseAndFilesButton.Enabled = false;
			}
			else if( m_databaseAndFilesButton.Enabled )
				ModifyScope = defaultScope;
			m_mediaName = mediaName;
			m_storageName = storageName;
		}

		public Scope ModifyScope
		{
			get
			{
				// Only two values can come back. Any state other than database-only reads as
				// DatabaseAndFiles, including when neither button is checked.
				if( m_databaseOnlyButton.Checked )
					return Scope.DatabaseOnly;

				return Scope.DatabaseAndFiles;
			}
			set
			{
				// DatabaseOnlyFilesDisabled matches neither branch, so it leaves the current
				// selection unchanged.
				if( value == Scope.DatabaseOnly )
					m_databaseOnlyButton.Checked = true;
				else if( value == Scope.DatabaseAndFiles )
					m_databaseAndFilesButton.Checked = true;
			}
		}

		private void ModifyDeleteDialog_Load(object sender, System.EventArgs e)
		{
			// With the parameterless constructor, m_mode defaults to Modify, and the texts use the
			// placeholder names "media" and "storage".
			if( m_mode == Mode.Modify )
			{
				Text = "Modify Media Options";
				m_label.Text = "Are you sure you want to modify " + m_mediaName + "?";
				m_databaseOnlyButton.Text = "Modify in Media Library only";
				m_databaseAndFilesButton.Text = "Modify in Media Library and " + m_storageName;
			}
			else if( m_mode == Mode.Delete )
			{
				Text = "Delete Media Options";
				m_label.Text = "Are you sure you want to delete " + m_mediaName + "?";
				m_databaseOnlyButton.Text = "Delete from Media Library only";
				m_databaseAndFilesButton.Text = "Delete from Media Library and " + m_storageName;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyDeleteDialog));
			this.m_databaseAndFilesButton = new System.Windows.Forms.RadioButton();
			this.m_databaseOnlyButton = new System.Windows.Forms.RadioButton();
			this.m_label = new System.Windows.Forms.Label();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_databaseAndFilesButton
			// 
			this.m_databaseAndFilesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_databaseAndFilesButton.Location = new System.Drawing.Point(16, 71);
			this.m_databaseAndFilesButton.Name = "m_databaseAndFilesButton";
			this.m_databaseAndFilesButton.Size = new System.Drawing.Size(320, 24);
			this.m_databaseAndFilesButton.TabIndex = 9;
			this.m_databaseAndFilesButton.Text = "Delete from Media Library and Controller";
			this.m_databaseAndFilesButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// m_databaseOnlyButton
			// 
			this.m_databaseOnlyButton.Checked = true;
			this.m_databaseOnlyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_databaseOnlyButton.Location = new System.Drawing.Point(16, 41);
			this.m_databaseOnlyButton.Name = "m_databaseOnlyButton";
			this.m_databaseOnlyButton.Size = new System.Drawing.Size(320, 24);
			this.m_databaseOnlyButton.TabIndex = 8;
			this.m_databaseOnlyButton.TabStop = true;
			this.m_databaseOnlyButton.Text = "Delete from Media Library only";
			// 
			// m_label
			// 
			this.m_label.Location = new System.Drawing.Point(16, 6);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(320, 32);
			this.m_label.TabIndex = 7;
			this.m_label.Text = "Are you sure you want to delete \'some song\'s title\'?";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(183, 111);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 6;
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(95, 111);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 5;
			this.m_okButton.Text = "OK";
			// 
			// ModifyDeleteDialog
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(352, 146);
			this.Controls.Add(this.m_databaseAndFilesButton);
			this.Controls.Add(this.m_databaseOnlyButton);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_okButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ModifyDeleteDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ModifyDeleteDialog";
			this.Load += new System.EventHandler(this.ModifyDeleteDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
