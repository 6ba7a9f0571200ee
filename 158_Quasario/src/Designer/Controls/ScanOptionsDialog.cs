using System;
using System.Windows.Forms;
using Quasario.Client.Settings;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	///<summary>
	/// UI to use to let the user select what file types to scan,
	/// and whether or not to do media lookup.
	///</summary>
	public class ScanOptionsDialog : SizeManagedForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Button m_scanButton;
		private FilesToScanControl m_fileToScanControl;

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public ScanOptionsDialog()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the embedded control; before that
			// call the field is still null.
			m_fileToScanControl.AllowLookup = C4System.Instance.MediaManager.AllowMediaLookup;
		}
		#endregion
		#region Properties

		///<summary>
		/// The types of files that the user selected to have scanned
		///</summary>
		public System.Collections.Generic.IEnumerable<Extension> Extensions
		{
			get
			{
				// Each property reads the embedded control at call time, so read them after
				// ShowDialog returns, while the dialog is not yet disposed.
				return m_fileToScanControl.Extensions;
			}
		}

		///<summary>
		/// Whether or not to try to look up the music entries on the net
		///</summary>
		public bool Lookup
		{
			get
			{
				return m_fileToScanControl.Lookup;
			}
		}

		///<summary>
		/// Whether to set the image of the metadata to the found album art
		///</summary>
		public bool SetImageFromLookup
		{
			get
			{
				return m_fileToScanControl.SetImageFromLookup;
			}
		}

		///<summary>
		/// remove files that no longer exist.
		///</summary>
		public bool RemoveFiles
		{
			get
			{
				return m_fileToScanControl.RemoveFiles;
			}
		}

		///<summary>
		/// update the quasario database with the values of the metadata tags
		///</summary>
		public bool SyncFromTags
		{
			get
			{
				return m_fileToScanControl.SyncFromTags;
			}
		}
		/// <summary>
		/// find playlist files
		/// </summary>
		public bool Playlists
		{
			get { return m_fileToScanControl.Playlists; }
		}

		/// <summary>
		/// find itunes items
		/// </summary>
		public bool iTunes
		{
			get { return m_fileToScanControl.iTunes; }
		}
		#endregion
		#region Button Handlers

		/// <summary>
		/// The scan button has no DialogResult of its own, so OK is set here. As the form's
		/// AcceptButton, it is also clicked when the user presses Enter.
		/// </summary>
		private void m_scanButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The cancel button already carries DialogResult.Cancel, and as CancelButton it is clicked
		/// when the user presses Escape. This handler sets the same value.
		/// </summary>
		private void m_cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion

		#region Dispose and Initialize Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never creates components, so it can still be null here.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanOptionsDialog));
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_scanButton = new System.Windows.Forms.Button();
			this.m_fileToScanControl = new FilesToScanControl();
			this.SuspendLayout();
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(272, 331);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.UseVisualStyleBackColor = true;
			this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
			// 
			// m_scanButton
			// 
			this.m_scanButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_scanButton.Location = new System.Drawing.Point(191, 331);
			this.m_scanButton.Name = "m_scanButton";
			this.m_scanButton.Size = new System.Drawing.Size(75, 23);
			this.m_scanButton.TabIndex = 1;
			this.m_scanButton.Text = "Scan";
			this.m_scanButton.UseVisualStyleBackColor = true;
			this.m_scanButton.Click += new System.EventHandler(this.m_scanButton_Click);
			// 
			// m_fileToScanControl
			// 
			this.m_fileToScanControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_fileToScanControl.Location = new System.Drawing.Point(12, 12);
			this.m_fileToScanControl.Name = "m_fileToScanControl";
			this.m_fileToScanControl.Size = new System.Drawing.Size(335, 305);
			this.m_fileToScanControl.TabIndex = 3;
			// 
			// ScanOptionsDialog
			// 
			this.AcceptButton = this.m_scanButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(359, 366);
			this.Controls.Add(this.m_fileToScanControl);
			this.Controls.Add(this.m_scanButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ScanOptionsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scanning Options";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
