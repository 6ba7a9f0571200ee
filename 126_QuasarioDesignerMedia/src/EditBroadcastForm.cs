// The editor of one broadcast channel.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Settings;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Answers whether another channel of the tuner already has this location and name;
	/// sourceInfo is the channel being edited, which does not count.
	/// </summary>
	public delegate bool CheckForDupChannelDelegate(BroadcastInfo sourceInfo, string newStationLocation, string newStationName);

	/// <summary>
	/// Edits a channel or station of a tuner: its channel (the location; a frequency for a radio
	/// tuner), name, description, genre, whether it is audio only, and its logo. OK stores it on
	/// the Director, as a new channel of the device or as a change of the channel.
	/// </summary>
	public class EditBroadcastForm : SizeManagedForm
	{
		private System.Windows.Forms.Label m_channelLabel;
		private System.Windows.Forms.TextBox m_channelBox;
		private System.Windows.Forms.Label m_nameLabel;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.Label m_descriptionLabel;
		private System.Windows.Forms.TextBox m_descriptionBox;
		private System.Windows.Forms.Label m_genreLabel;
		private System.Windows.Forms.TextBox m_genreBox;
		private System.Windows.Forms.CheckBox m_audioOnlyCheckBox;
		private System.Windows.Forms.PictureBox m_artBox;
		private System.Windows.Forms.Button m_browseArtButton;
		private System.Windows.Forms.Button m_removeArtButton;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;

		private int m_deviceID;
		private BroadcastInfo m_info;
		private bool m_new;
		private string m_initialDirectory;
		private CheckForDupChannelDelegate m_checkForDup;

		public EditBroadcastForm(int deviceID, BroadcastInfo info, bool newBroadcast, string broadcastSearchType, string initialDirectory)
			: this(deviceID, info.AudioOnly, info, newBroadcast, broadcastSearchType, initialDirectory)
		{
		}

		public EditBroadcastForm(int deviceID, bool audioOnly, BroadcastInfo info, bool newBroadcast, string broadcastSearchType, string initialDirectory)
		{
			InitializeComponent();

			m_deviceID = deviceID;
			m_info = info;
			m_new = newBroadcast;
			m_initialDirectory = initialDirectory;

			Text = newBroadcast ? "New Channel" : "Edit Channel";
			// Radio tuners (FM, AM, ...) name their channels by frequency.
			bool radio = broadcastSearchType == "FM" || broadcastSearchType == "AM";
			m_channelLabel.Text = radio ? "Frequency:" : "Channel:";

			m_channelBox.Text = info.Location;
			m_nameBox.Text = info.Name;
			m_descriptionBox.Text = info.Description;
			m_genreBox.Text = info.Genre;
			m_audioOnlyCheckBox.Checked = audioOnly;
			m_artBox.Image = info.Image;
		}

		/// <summary>
		/// The folder the logo was last browsed from; the view keeps it for the next form.
		/// </summary>
		public string InitialDirectory
		{
			get { return m_initialDirectory; }
			set { m_initialDirectory = value; }
		}

		public void SetCheckForDupCallback(CheckForDupChannelDelegate checkForDup)
		{
			m_checkForDup = checkForDup;
		}

		private void OnClickOK(object sender, EventArgs e)
		{
			string channel = m_channelBox.Text.Trim();
			string name = m_nameBox.Text.Trim();
			// An early return keeps the dialog open: the OK button's DialogResult is overridden.
			if (channel.Length == 0)
			{
				DialogResult = DialogResult.None;
				MessageBox.Show(this, "Enter a valid channel.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (name.Length == 0)
			{
				DialogResult = DialogResult.None;
				MessageBox.Show(this, "Enter a valid name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (m_checkForDup != null && m_checkForDup(m_info, channel, name))
			{
				DialogResult = DialogResult.None;
				MessageBox.Show(this, string.Format("The channel {0} '{1}' already exists.", channel, name), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			m_info.Location = channel;
			m_info.Name = name;
			m_info.Description = m_descriptionBox.Text.Trim();
			m_info.Genre = m_genreBox.Text.Trim();
			m_info.AudioOnly = m_audioOnlyCheckBox.Checked;
			m_info.Image = m_artBox.Image;

			try
			{
				if (m_new)
					C4System.Instance.MediaManager.BulkAddBroadcastMedia(m_deviceID, new System.Collections.ArrayList { m_info });
				else
					C4System.Instance.MediaManager.EditBroadcastMedia(m_deviceID, m_info);
			}
			catch (C4SoapException ex)
			{
				DialogResult = DialogResult.None;
				MessageBox.Show(this, "The channel could not be stored: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnClickBrowseArt(object sender, EventArgs e)
		{
			using (OpenFileDialog openDlg = new OpenFileDialog())
			{
				openDlg.Filter = "All Image files(*.bmp;*.gif;*.jpg;*.png;*.ico)|*.bmp;*.gif;*.jpg;*.png;*.ico|All Files(*.*)|*.*";
				openDlg.Title = "Select Image file";
				openDlg.InitialDirectory = InitialDirectory;
				if (DialogResult.OK != openDlg.ShowDialog(this))
					return;

				InitialDirectory = Path.GetDirectoryName(openDlg.FileName);
				try
				{
					using (Stream stream = openDlg.OpenFile())
					using (Image image = Image.FromStream(stream))
					{
						// A copy, since an image read from a stream needs the stream kept open.
						m_artBox.Image = new Bitmap(image);
					}
				}
				catch (ArgumentException)
				{
					MessageBox.Show(this, "Invalid file type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void OnClickRemoveArt(object sender, EventArgs e)
		{
			m_artBox.Image = null;
		}

		private void InitializeComponent()
		{
			this.m_channelLabel = new System.Windows.Forms.Label();
			this.m_channelBox = new System.Windows.Forms.TextBox();
			this.m_nameLabel = new System.Windows.Forms.Label();
			this.m_nameBox = new System.Windows.Forms.TextBox();
			this.m_descriptionLabel = new System.Windows.Forms.Label();
			this.m_descriptionBox = new System.Windows.Forms.TextBox();
			this.m_genreLabel = new System.Windows.Forms.Label();
			this.m_genreBox = new System.Windows.Forms.TextBox();
			this.m_audioOnlyCheckBox = new System.Windows.Forms.CheckBox();
			this.m_artBox = new System.Windows.Forms.PictureBox();
			this.m_browseArtButton = new System.Windows.Forms.Button();
			this.m_removeArtButton = new System.Windows.Forms.Button();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_artBox)).BeginInit();
			this.SuspendLayout();
			// 
			// m_channelLabel
			// 
			this.m_channelLabel.Location = new System.Drawing.Point(12, 15);
			this.m_channelLabel.Name = "m_channelLabel";
			this.m_channelLabel.Size = new System.Drawing.Size(80, 16);
			// 
			// m_channelBox
			// 
			this.m_channelBox.Location = new System.Drawing.Point(96, 12);
			this.m_channelBox.Name = "m_channelBox";
			this.m_channelBox.Size = new System.Drawing.Size(120, 20);
			this.m_channelBox.TabIndex = 0;
			// 
			// m_nameLabel
			// 
			this.m_nameLabel.Location = new System.Drawing.Point(12, 43);
			this.m_nameLabel.Name = "m_nameLabel";
			this.m_nameLabel.Size = new System.Drawing.Size(80, 16);
			this.m_nameLabel.Text = "Name:";
			// 
			// m_nameBox
			// 
			this.m_nameBox.Location = new System.Drawing.Point(96, 40);
			this.m_nameBox.Name = "m_nameBox";
			this.m_nameBox.Size = new System.Drawing.Size(200, 20);
			this.m_nameBox.TabIndex = 1;
			// 
			// m_descriptionLabel
			// 
			this.m_descriptionLabel.Location = new System.Drawing.Point(12, 71);
			this.m_descriptionLabel.Name = "m_descriptionLabel";
			this.m_descriptionLabel.Size = new System.Drawing.Size(80, 16);
			this.m_descriptionLabel.Text = "Description:";
			// 
			// m_descriptionBox
			// 
			this.m_descriptionBox.Location = new System.Drawing.Point(96, 68);
			this.m_descriptionBox.Name = "m_descriptionBox";
			this.m_descriptionBox.Size = new System.Drawing.Size(200, 20);
			this.m_descriptionBox.TabIndex = 2;
			// 
			// m_genreLabel
			// 
			this.m_genreLabel.Location = new System.Drawing.Point(12, 99);
			this.m_genreLabel.Name = "m_genreLabel";
			this.m_genreLabel.Size = new System.Drawing.Size(80, 16);
			this.m_genreLabel.Text = "Genre:";
			// 
			// m_genreBox
			// 
			this.m_genreBox.Location = new System.Drawing.Point(96, 96);
			this.m_genreBox.Name = "m_genreBox";
			this.m_genreBox.Size = new System.Drawing.Size(200, 20);
			this.m_genreBox.TabIndex = 3;
			// 
			// m_audioOnlyCheckBox
			// 
			this.m_audioOnlyCheckBox.Location = new System.Drawing.Point(96, 124);
			this.m_audioOnlyCheckBox.Name = "m_audioOnlyCheckBox";
			this.m_audioOnlyCheckBox.Size = new System.Drawing.Size(200, 20);
			this.m_audioOnlyCheckBox.TabIndex = 4;
			this.m_audioOnlyCheckBox.Text = "Audio only (radio station)";
			// 
			// m_artBox
			// 
			this.m_artBox.BackColor = System.Drawing.Color.Black;
			this.m_artBox.Location = new System.Drawing.Point(312, 12);
			this.m_artBox.Name = "m_artBox";
			this.m_artBox.Size = new System.Drawing.Size(96, 96);
			this.m_artBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// m_browseArtButton
			// 
			this.m_browseArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_browseArtButton.Location = new System.Drawing.Point(312, 114);
			this.m_browseArtButton.Name = "m_browseArtButton";
			this.m_browseArtButton.Size = new System.Drawing.Size(46, 23);
			this.m_browseArtButton.TabIndex = 5;
			this.m_browseArtButton.Text = "Logo...";
			this.m_browseArtButton.Click += new System.EventHandler(this.OnClickBrowseArt);
			// 
			// m_removeArtButton
			// 
			this.m_removeArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_removeArtButton.Location = new System.Drawing.Point(362, 114);
			this.m_removeArtButton.Name = "m_removeArtButton";
			this.m_removeArtButton.Size = new System.Drawing.Size(46, 23);
			this.m_removeArtButton.TabIndex = 6;
			this.m_removeArtButton.Text = "Clear";
			this.m_removeArtButton.Click += new System.EventHandler(this.OnClickRemoveArt);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(252, 156);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 7;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += new System.EventHandler(this.OnClickOK);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(333, 156);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 8;
			this.m_cancelButton.Text = "Cancel";
			// 
			// EditBroadcastForm
			// 
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(420, 191);
			this.Controls.Add(this.m_channelLabel);
			this.Controls.Add(this.m_channelBox);
			this.Controls.Add(this.m_nameLabel);
			this.Controls.Add(this.m_nameBox);
			this.Controls.Add(this.m_descriptionLabel);
			this.Controls.Add(this.m_descriptionBox);
			this.Controls.Add(this.m_genreLabel);
			this.Controls.Add(this.m_genreBox);
			this.Controls.Add(this.m_audioOnlyCheckBox);
			this.Controls.Add(this.m_artBox);
			this.Controls.Add(this.m_browseArtButton);
			this.Controls.Add(this.m_removeArtButton);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditBroadcastForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.m_artBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
