/*
 * Edits one album's metadata, cover art, notes and track list in a dialog, working on a copy of
 * the AlbumInfo it is given and copying the result back only when saving succeeds. The constructor
 * fills the controls through RefreshAlbum and RefreshTracks. The track-count spinner drives
 * AdjustTracks, which shortens or lengthens the song list and keeps removed saved tracks so they
 * can be reused. OnClickOK checks the input and rebuilds the song list from the track panel. It
 * then adds the album, edits it, or asks for a scope first and may write tags into the audio files
 * with TagLib. The form also joins the clipboard viewer chain so the paste button follows whether
 * the clipboard holds a bitmap, and it leaves that chain in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

using TagLib;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Dialog form whose OK button keeps the dialog open by setting DialogResult to None whenever
	/// checking or saving fails.
	/// </summary>
	public class EditAlbumForm : SizeManagedForm
	{
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.TabPage m_albumTab;
		private System.Windows.Forms.TabPage m_tracksTab;
		private System.Windows.Forms.TabPage m_notesTab;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.Button m_searchNameButton;
		private System.Windows.Forms.TextBox m_labelBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox m_yearBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox m_genreBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox m_artBox;
		private System.Windows.Forms.Button m_browseArtButton;
		private System.Windows.Forms.Button m_pasteArtButton;
		private System.Windows.Forms.Button m_removeArtButton;
		private System.Windows.Forms.TextBox m_notesBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel m_tracksPanel;
		/// <summary>
		/// The caller's album object; it changes only through Apply after a successful save.
		/// </summary>
		private AlbumInfo m_infoOriginal;
		/// <summary>
		/// Working copy that every control reads from and writes to until OK.
		/// </summary>
		private AlbumInfo m_info;
		private int m_deviceID;
		/// <summary>
		/// True when the dialog creates an album rather than editing one, which changes the tab
		/// layout and the save path.
		/// </summary>
		private bool m_new;
		private System.Windows.Forms.Label m_fileLabel;
		private System.Windows.Forms.Label m_numTracksLabel;
		private System.Windows.Forms.NumericUpDown m_tracksUpDown;
		/// <summary>
		/// Track whose row gets focus once the form has loaded; null means no row is focused.
		/// </summary>
		private SongInfo m_song;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox m_artistBox;
		private System.Windows.Forms.PictureBox m_logoBox;
		private string m_initialDirectory;
		private System.Windows.Forms.PictureBox pictureBoxRecommenedPictureSize;
		private System.Windows.Forms.TextBox textBoxRecommendedPictureSize;
		private WebService m_webService;
		/// <summary>
		/// Pending attribution-logo request, kept so Dispose can abort it.
		/// </summary>
		private IAsyncResult m_asyncResultAttribLogo;
		/// <summary>
		/// Removed tracks that already had a database ID (ID &gt; 0); AdjustTracks takes them back
		/// when the count grows again.
		/// </summary>
		ArrayList m_deleteTracks = new ArrayList();

		public EditAlbumForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the dialog for a new or existing album; song, when given, opens the Tracks tab
		/// and focuses that track's row.
		/// </summary>
		public EditAlbumForm(int deviceID, AlbumInfo info, bool newAlbum, SongInfo song, string initialDirectory)
		{
			InitializeComponent();

			// Take the system icon for info and make it a bitmap, so we can use it in our user interface
			Bitmap originalSize = new Bitmap(20, 20);
			// The icon is drawn at 20x20 so it fills pictureBoxRecommenedPictureSize exactly;
			// hovering over it shows the size hint.
			Graphics.FromImage(originalSize).DrawImage(SystemIcons.Information.ToBitmap(), 0, 0, 20, 20);
			pictureBoxRecommenedPictureSize.Image = originalSize;

			InitialDirectory = initialDirectory;
			m_webService = new WebService();
			// The callback sets m_logoBox.ImageLocation, which makes the picture box load the
			// image from that URL.
			m_asyncResultAttribLogo = m_webService.GetMusicAttributionUrl(new ImageUrlResultCallback(urlCallback));

			m_new = newAlbum;
			m_song = song;
			m_infoOriginal = info;
			// Edits go to a copy, so Cancel or a failed save leaves the caller's album unchanged.
			m_info = new AlbumInfo(info);
			m_deviceID = deviceID;

			// Joins the clipboard viewer chain so WndProc receives WM_DRAWCLIPBOARD and can enable
			// or disable the paste button; the handle returned must be kept and passed on in
			// WndProc and Dispose.
			// Where the system has no clipboard viewer chain, the clipboard is not watched.
			try { nextClipboardViewer = (IntPtr)SetClipboardViewer((int)this.Handle); inClipboardChain = true; }
			catch (EntryPointNotFoundException) { }
			// Sets the paste button's initial state; after this, WM_DRAWCLIPBOARD keeps it
			// current.
			UpdateClipboardButton();

			RefreshAlbum();

			if (!newAlbum)
			{
				this.Text = m_info.Title;

				RefreshTracks();

				if (m_song != null)
				{
					m_tabControl.SelectedTab = m_tracksTab;
				}

				// A non-empty Location shows the track-count spinner and hides the File column
				// label; an empty Location does the opposite.
				switch (info.Location.Length > 0)
				{
					case true:
						m_fileLabel.Visible = false;
						m_numTracksLabel.Visible = true;
						m_tracksUpDown.Visible = true;
						break;

					case false:
						m_fileLabel.Visible = true;
						m_numTracksLabel.Visible = false;
						m_tracksUpDown.Visible = false;
						break;
				}
			}
			else
			{
				this.Text = "New Album";

				switch (info.Location.Length > 0)
				{
					case true:
						m_fileLabel.Visible = false;
						m_numTracksLabel.Visible = true;
						m_tracksUpDown.Visible = true;
						break;

					case false:
						// A new album with no Location gets no Tracks tab at all, and OnClickOK
						// then leaves its song list as it is.
						m_tabControl.TabPages.Remove(m_tracksTab);
						break;
				}
			}
		}

		/// <summary>
		/// Receives the attribution logo URL from the web service request started in the
		/// constructor.
		/// </summary>
		public void urlCallback(string url)
		{
			m_logoBox.ImageLocation = url;
		}

		/// <summary>
		/// BeginInvoke posts SetTrackFocus to the message queue, so it runs after Load returns and
		/// the form is shown.
		/// </summary>
		void OnLoad(object sender, EventArgs e)
		{
			if (m_song != null && !m_new)
			{
				this.BeginInvoke(new MethodInvoker(SetTrackFocus));
			}
		}

		/// <summary>
		/// Finds the row whose SongInfo equals m_song (compared with ==) and focuses that row's
		/// child control at index 1.
		/// </summary>
		void SetTrackFocus()
		{
			foreach (EditTrackControl control in m_tracksPanel.Controls)
			{
				if (control.SongInfo == m_song)
				{
					control.Controls[1].Focus();
					break;
				}
			}
		}

		#region windows form designer generated code
		/// <summary>
		/// Designer layout. label6 ("No Artwork Available") sits exactly under m_artBox, the
		/// spinner's maximum is 150, and m_logoBox starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_albumTab = new System.Windows.Forms.TabPage();
			this.label9 = new System.Windows.Forms.Label();
			this.m_artistBox = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxRecommendedPictureSize = new System.Windows.Forms.TextBox();
			this.pictureBoxRecommenedPictureSize = new System.Windows.Forms.PictureBox();
			this.m_removeArtButton = new System.Windows.Forms.Button();
			this.m_pasteArtButton = new System.Windows.Forms.Button();
			this.m_artBox = new System.Windows.Forms.PictureBox();
			this.m_browseArtButton = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.m_genreBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.m_yearBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_labelBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_searchNameButton = new System.Windows.Forms.Button();
			this.m_nameBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_tracksTab = new System.Windows.Forms.TabPage();
			this.label8 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_tracksUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_numTracksLabel = new System.Windows.Forms.Label();
			this.m_tracksPanel = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.m_fileLabel = new System.Windows.Forms.Label();
			this.m_notesTab = new System.Windows.Forms.TabPage();
			this.m_notesBox = new System.Windows.Forms.TextBox();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_logoBox = new System.Windows.Forms.PictureBox();
			this.m_tabControl.SuspendLayout();
			this.m_albumTab.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommenedPictureSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_artBox)).BeginInit();
			this.m_tracksTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tracksUpDown)).BeginInit();
			this.m_notesTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Controls.Add(this.m_albumTab);
			this.m_tabControl.Controls.Add(this.m_tracksTab);
			this.m_tabControl.Controls.Add(this.m_notesTab);
			this.m_tabControl.Location = new System.Drawing.Point(8, 8);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndex = 0;
			this.m_tabControl.Size = new System.Drawing.Size(456, 432);
			this.m_tabControl.TabIndex = 0;
			// 
			// m_albumTab
			// 
			this.m_albumTab.Controls.Add(this.label9);
			this.m_albumTab.Controls.Add(this.m_artistBox);
			this.m_albumTab.Controls.Add(this.groupBox1);
			this.m_albumTab.Controls.Add(this.m_genreBox);
			this.m_albumTab.Controls.Add(this.label5);
			this.m_albumTab.Controls.Add(this.m_yearBox);
			this.m_albumTab.Controls.Add(this.label4);
			this.m_albumTab.Controls.Add(this.m_labelBox);
			this.m_albumTab.Controls.Add(this.label3);
			this.m_albumTab.Controls.Add(this.m_searchNameButton);
			this.m_albumTab.Controls.Add(this.m_nameBox);
			this.m_albumTab.Controls.Add(this.label1);
			this.m_albumTab.Location = new System.Drawing.Point(4, 22);
			this.m_albumTab.Name = "m_albumTab";
			this.m_albumTab.Size = new System.Drawing.Size(448, 406);
			this.m_albumTab.TabIndex = 0;
			this.m_albumTab.Text = "Album";
			this.m_albumTab.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(16, 55);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 23);
			this.label9.TabIndex = 14;
			this.label9.Text = "Artist:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_artistBox
			// 
			this.m_artistBox.Location = new System.Drawing.Point(16, 81);
			this.m_artistBox.MaxLength = 100;
			this.m_artistBox.Name = "m_artistBox";
			this.m_artistBox.Size = new System.Drawing.Size(312, 20);
			this.m_artistBox.TabIndex = 4;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxRecommendedPictureSize);
			this.groupBox1.Controls.Add(this.pictureBoxRecommenedPictureSize);
			this.groupBox1.Controls.Add(this.m_removeArtButton);
			this.groupBox1.Controls.Add(this.m_pasteArtButton);
			this.groupBox1.Controls.Add(this.m_artBox);
			this.groupBox1.Controls.Add(this.m_browseArtButton);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.groupBox1.Location = new System.Drawing.Point(16, 208);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(416, 184);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Art";
			// 
			// textBoxRecommendedPictureSize
			// 
			this.textBoxRecommendedPictureSize.Location = new System.Drawing.Point(182, 24);
			this.textBoxRecommendedPictureSize.Multiline = true;
			this.textBoxRecommendedPictureSize.Name = "textBoxRecommendedPictureSize";
			this.textBoxRecommendedPictureSize.Size = new System.Drawing.Size(177, 84);
			this.textBoxRecommendedPictureSize.TabIndex = 5;
			this.textBoxRecommendedPictureSize.Text = "For the best user experience, Quasario recommends album cover art with a square shape and an image size of at least 600 pixels wide by 600 pixels high.";
			this.textBoxRecommendedPictureSize.Visible = false;
			// 
			// pictureBoxRecommenedPictureSize
			// 
			this.pictureBoxRecommenedPictureSize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBoxRecommenedPictureSize.Location = new System.Drawing.Point(369, 25);
			this.pictureBoxRecommenedPictureSize.Name = "pictureBoxRecommenedPictureSize";
			this.pictureBoxRecommenedPictureSize.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxRecommenedPictureSize.TabIndex = 4;
			this.pictureBoxRecommenedPictureSize.TabStop = false;
			this.pictureBoxRecommenedPictureSize.MouseEnter += new System.EventHandler(this.pictureBoxRecommenedPictureSize_MouseEnter);
			this.pictureBoxRecommenedPictureSize.MouseLeave += new System.EventHandler(this.pictureBoxRecommenedPictureSize_MouseLeave);
			// 
			// m_removeArtButton
			// 
			this.m_removeArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_removeArtButton.Location = new System.Drawing.Point(220, 145);
			this.m_removeArtButton.Name = "m_removeArtButton";
			this.m_removeArtButton.Size = new System.Drawing.Size(136, 23);
			this.m_removeArtButton.TabIndex = 2;
			this.m_removeArtButton.Text = "Remove Art";
			this.m_removeArtButton.Click += new System.EventHandler(this.OnClickRemoveArt);
			// 
			// m_pasteArtButton
			// 
			this.m_pasteArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_pasteArtButton.Location = new System.Drawing.Point(220, 85);
			this.m_pasteArtButton.Name = "m_pasteArtButton";
			this.m_pasteArtButton.Size = new System.Drawing.Size(136, 23);
			this.m_pasteArtButton.TabIndex = 1;
			this.m_pasteArtButton.Text = "Paste From Clipboard";
			this.m_pasteArtButton.Click += new System.EventHandler(this.OnClickPasteArt);
			// 
			// m_artBox
			// 
			this.m_artBox.BackColor = System.Drawing.Color.White;
			this.m_artBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_artBox.Location = new System.Drawing.Point(32, 24);
			this.m_artBox.Name = "m_artBox";
			this.m_artBox.Size = new System.Drawing.Size(144, 144);
			this.m_artBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.m_artBox.TabIndex = 0;
			this.m_artBox.TabStop = false;
			// 
			// m_browseArtButton
			// 
			this.m_browseArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_browseArtButton.Location = new System.Drawing.Point(220, 24);
			this.m_browseArtButton.Name = "m_browseArtButton";
			this.m_browseArtButton.Size = new System.Drawing.Size(136, 23);
			this.m_browseArtButton.TabIndex = 0;
			this.m_browseArtButton.Text = "Find Art File...";
			this.m_browseArtButton.Click += new System.EventHandler(this.OnClickBrowseArt);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.SystemColors.GrayText;
			this.label6.Location = new System.Drawing.Point(32, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(144, 144);
			this.label6.TabIndex = 3;
			this.label6.Text = "No Artwork Available";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_genreBox
			// 
			this.m_genreBox.Location = new System.Drawing.Point(16, 176);
			this.m_genreBox.MaxLength = 50;
			this.m_genreBox.Name = "m_genreBox";
			this.m_genreBox.Size = new System.Drawing.Size(408, 20);
			this.m_genreBox.TabIndex = 11;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(16, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 10;
			this.label5.Text = "Genre:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_yearBox
			// 
			this.m_yearBox.Location = new System.Drawing.Point(352, 128);
			this.m_yearBox.MaxLength = 50;
			this.m_yearBox.Name = "m_yearBox";
			this.m_yearBox.Size = new System.Drawing.Size(72, 20);
			this.m_yearBox.TabIndex = 9;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(352, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 23);
			this.label4.TabIndex = 8;
			this.label4.Text = "Year:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_labelBox
			// 
			this.m_labelBox.Location = new System.Drawing.Point(16, 128);
			this.m_labelBox.MaxLength = 255;
			this.m_labelBox.Name = "m_labelBox";
			this.m_labelBox.Size = new System.Drawing.Size(312, 20);
			this.m_labelBox.TabIndex = 7;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(16, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Label:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_searchNameButton
			// 
			this.m_searchNameButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchNameButton.Location = new System.Drawing.Point(352, 31);
			this.m_searchNameButton.Name = "m_searchNameButton";
			this.m_searchNameButton.Size = new System.Drawing.Size(75, 23);
			this.m_searchNameButton.TabIndex = 2;
			this.m_searchNameButton.Text = "Search...";
			this.m_searchNameButton.Click += new System.EventHandler(this.OnClickSearchName);
			// 
			// m_nameBox
			// 
			this.m_nameBox.Location = new System.Drawing.Point(16, 32);
			this.m_nameBox.MaxLength = 100;
			this.m_nameBox.Name = "m_nameBox";
			this.m_nameBox.Size = new System.Drawing.Size(312, 20);
			this.m_nameBox.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_tracksTab
			// 
			this.m_tracksTab.Controls.Add(this.label8);
			this.m_tracksTab.Controls.Add(this.label2);
			this.m_tracksTab.Controls.Add(this.m_tracksUpDown);
			this.m_tracksTab.Controls.Add(this.m_numTracksLabel);
			this.m_tracksTab.Controls.Add(this.m_tracksPanel);
			this.m_tracksTab.Controls.Add(this.label7);
			this.m_tracksTab.Controls.Add(this.m_fileLabel);
			this.m_tracksTab.Location = new System.Drawing.Point(4, 22);
			this.m_tracksTab.Name = "m_tracksTab";
			this.m_tracksTab.Size = new System.Drawing.Size(448, 406);
			this.m_tracksTab.TabIndex = 1;
			this.m_tracksTab.Text = "Tracks";
			this.m_tracksTab.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(153, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(117, 23);
			this.label8.TabIndex = 1;
			this.label8.Text = "Track Title";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(54, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(85, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Artist";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_tracksUpDown
			// 
			this.m_tracksUpDown.Location = new System.Drawing.Point(384, 16);
			this.m_tracksUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.m_tracksUpDown.Name = "m_tracksUpDown";
			this.m_tracksUpDown.Size = new System.Drawing.Size(48, 20);
			this.m_tracksUpDown.TabIndex = 4;
			this.m_tracksUpDown.ValueChanged += new System.EventHandler(this.OnNumTracksValueChanged);
			// 
			// m_numTracksLabel
			// 
			this.m_numTracksLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_numTracksLabel.Location = new System.Drawing.Point(312, 16);
			this.m_numTracksLabel.Name = "m_numTracksLabel";
			this.m_numTracksLabel.Size = new System.Drawing.Size(72, 23);
			this.m_numTracksLabel.TabIndex = 3;
			this.m_numTracksLabel.Text = "# of Tracks";
			this.m_numTracksLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_tracksPanel
			// 
			this.m_tracksPanel.AutoScroll = true;
			this.m_tracksPanel.BackColor = System.Drawing.Color.White;
			this.m_tracksPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_tracksPanel.Location = new System.Drawing.Point(16, 40);
			this.m_tracksPanel.Name = "m_tracksPanel";
			this.m_tracksPanel.Padding = new System.Windows.Forms.Padding(2);
			this.m_tracksPanel.Size = new System.Drawing.Size(416, 352);
			this.m_tracksPanel.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label7.Location = new System.Drawing.Point(24, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "#";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_fileLabel
			// 
			this.m_fileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_fileLabel.Location = new System.Drawing.Point(276, 16);
			this.m_fileLabel.Name = "m_fileLabel";
			this.m_fileLabel.Size = new System.Drawing.Size(36, 23);
			this.m_fileLabel.TabIndex = 2;
			this.m_fileLabel.Text = "File";
			this.m_fileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_notesTab
			// 
			this.m_notesTab.Controls.Add(this.m_notesBox);
			this.m_notesTab.Location = new System.Drawing.Point(4, 22);
			this.m_notesTab.Name = "m_notesTab";
			this.m_notesTab.Size = new System.Drawing.Size(448, 406);
			this.m_notesTab.TabIndex = 2;
			this.m_notesTab.Text = "Notes";
			this.m_notesTab.UseVisualStyleBackColor = true;
			// 
			// m_notesBox
			// 
			this.m_notesBox.AcceptsReturn = true;
			this.m_notesBox.Location = new System.Drawing.Point(16, 16);
			this.m_notesBox.Multiline = true;
			this.m_notesBox.Name = "m_notesBox";
			this.m_notesBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_notesBox.Size = new System.Drawing.Size(416, 376);
			this.m_notesBox.TabIndex = 3;
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(312, 464);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 1;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += new System.EventHandler(this.OnClickOK);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(392, 464);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_logoBox
			// 
			this.m_logoBox.InitialImage = null;
			this.m_logoBox.Location = new System.Drawing.Point(8, 442);
			this.m_logoBox.Name = "m_logoBox";
			this.m_logoBox.Size = new System.Drawing.Size(161, 50);
			this.m_logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.m_logoBox.TabIndex = 3;
			this.m_logoBox.TabStop = false;
			this.m_logoBox.Visible = false;
			// 
			// EditAlbumForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(474, 496);
			this.Controls.Add(this.m_logoBox);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_tabControl);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditAlbumForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Album Name";
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_tabControl.ResumeLayout(false);
			this.m_albumTab.ResumeLayout(false);
			this.m_albumTab.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommenedPictureSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_artBox)).EndInit();
			this.m_tracksTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_tracksUpDown)).EndInit();
			this.m_notesTab.ResumeLayout(false);
			this.m_notesTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// Starting folder for the art file dialog; OnClickBrowseArt updates it after each pick.
		/// </summary>
		public string InitialDirectory
		{
			get { return m_initialDirectory; }
			set { m_initialDirectory = value; }
		}

		#endregion Properties

		/// <summary>
		/// Copies m_info into the Album and Notes tabs and decides whether the logo and the art are
		/// visible.
		/// </summary>
		void RefreshAlbum()
		{
			m_nameBox.Text = m_info.Title;
			m_artistBox.Text = m_info.Artist;
			m_labelBox.Text = m_info.RecordLabel;
			m_yearBox.Text = m_info.ReleaseDate;
			m_genreBox.Text = m_info.Genre;

			// Extract the logourl from the attribution if there is one.
			if (m_info.Description.Contains("{http"))
			{
				// Text from "{http" up to the next "}" is split off as the logo URL. Example:
				// "Notes{httpA}tail" gives curlIndex 5, the URL "httpA" and the notes "Notes"; the
				// part after the brace is not shown. With no "}", the URL runs to the end of the
				// text.
				int curlIndex = m_info.Description.IndexOf("{http");
				string attribUrl = m_info.Description.Substring(curlIndex + 1);
				int closeIndex = attribUrl.IndexOf("}");
				if (closeIndex >= 0)
					attribUrl = attribUrl.Substring(0, closeIndex);
				m_notesBox.Text = m_info.Description.Substring(0, curlIndex);
				m_logoBox.Image = null;
				m_logoBox.ImageLocation = attribUrl;
				m_logoBox.Visible = true;
			}
			else
			{
				m_notesBox.Text = m_info.Description;
				// Without a braced URL, the logo stays visible only if the description contains a
				// fixed provider name.
				m_logoBox.Visible = m_info.Description.Contains("Gracenote");
			}

			m_artBox.Image = m_info.Image;
			// Hiding the empty art box uncovers label6, which lies underneath it.
			m_artBox.Visible = m_artBox.Image != null;
		}

		/// <summary>
		/// Rebuilds one EditTrackControl per song, with redraw turned off so the panel does not
		/// repaint for every row.
		/// </summary>
		void RefreshTracks()
		{
			ListViewAPI.SetRedraw(m_tracksPanel, false);
			m_tracksPanel.Controls.Clear();

			int count = m_info.Songs.Count;
			// Setting Value fires OnNumTracksValueChanged, but the count already matches
			// Songs.Count, so AdjustTracks changes nothing. A count outside 0..150 leaves the
			// spinner where it was.
			if (count <= m_tracksUpDown.Maximum && count >= m_tracksUpDown.Minimum)
			{
				m_tracksUpDown.Value = count;
			}

			if (count > 0)
			{
				// reverse order because we're using Dock.Top
				for (int i=count-1; i >= 0; i--)
				{
					// With three songs, rows are added for songs 2, 1 and 0, so Controls[0] holds
					// song 2. OnClickOK therefore reads Controls from the last index down to 0 to
					// get the songs back in order.
					EditTrackControl control = new EditTrackControl(m_info.Songs[i] as SongInfo);
					control.Dock = DockStyle.Top;
					control.TabIndex = i;

					// When the album has a Location, the row's child TextBox at index 2 is made
					// read-only and skipped by Tab.
					if (m_info.Location.Length > 0) 
					{
						((TextBox)(control.Controls[2])).ReadOnly = true;
						((TextBox)(control.Controls[2])).TabStop = false;
					}

					m_tracksPanel.Controls.Add(control);
				}
			}

			ListViewAPI.SetRedraw(m_tracksPanel, true);
			m_tracksPanel.Refresh();
		}

		#region Event Handlers

		/// <summary>
		/// Loads a cover image from a file chosen by the user; if the file fails to load, the
		/// previous art stays.
		/// </summary>
		void OnClickBrowseArt(object sender, EventArgs e)
		{
			OpenFileDialog fd = new OpenFileDialog();
			fd.Filter = "All Image files(*.bmp;*.gif;*.jpg,*.ico)|*.bmp;*.gif;*.jpg;*.ico|All Files(*.*)|*.*";
			fd.Title = "Select Image file";
			fd.InitialDirectory = InitialDirectory;

			if( DialogResult.OK == fd.ShowDialog(this) )
			{
				try
				{
					// Remember the directory where this file is so that we will default to it
					// when we display the file dialog again.
					InitialDirectory = fd.FileName.Substring(0, fd.FileName.LastIndexOf("\\"));
					using (Stream stream = fd.OpenFile())
					{
						Image loadedImage = Image.FromStream(stream);
						stream.Close();
						// Copying into a new Bitmap separates the image from the stream, because
						// Image.FromStream needs its stream open for the whole life of the image.
						m_artBox.Image = new Bitmap(loadedImage);
						loadedImage.Dispose();
					}
				}
				catch( System.ArgumentException)
				{
					MessageBox.Show(this, "Invalid file type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				m_artBox.Visible = m_artBox.Image != null;
			}
		}

		/// <summary>
		/// Takes art only in the Bitmap clipboard format; anything else leaves the current art and
		/// shows a warning.
		/// </summary>
		void OnClickPasteArt(object sender, EventArgs e)
		{
			if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Bitmap))
			{
				m_artBox.Image = (Bitmap) Clipboard.GetDataObject().GetData(DataFormats.Bitmap);
			}
			else
			{
				MessageBox.Show(this, "The Clipboard does not contain an image.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			m_artBox.Visible = m_artBox.Image != null;
		}

		void OnClickRemoveArt(object sender, EventArgs e)
		{
			m_artBox.Image = null;
			m_artBox.Visible = m_artBox.Image != null;
		}

		/// <summary>
		/// The OK button's DialogResult is OK, so the form closes after this handler unless a path
		/// sets DialogResult to None.
		/// </summary>
		void OnClickOK(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			if (m_nameBox.Text.Trim().Length == 0)
			{
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, "Enter a valid name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (m_artistBox.Text.Trim().Length == 0)
			{
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, "Enter a valid artist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Only existing albums are asked about the artist. A Yes answer changes every row
			// before the song list is rebuilt, so the saved tracks get the new artist too.
			if (!m_new && m_infoOriginal.Artist != m_artistBox.Text.Trim())
			{
				if (DialogResult.Yes == MessageBox.Show(this, "You have changed the Artist field. Would you also like each track in the album to be updated with the new Artist?", "Update all tracks in album?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
				{
					foreach (EditTrackControl control in m_tracksPanel.Controls)
					{
						control.ArtistName = m_artistBox.Text.Trim();
					}
				}
			}

			m_info.Title = m_nameBox.Text.Trim();
			m_info.Artist = m_artistBox.Text.Trim();
			m_info.RecordLabel = m_labelBox.Text.Trim();
			m_info.ReleaseDate = m_yearBox.Text.Trim();
			m_info.Genre = m_genreBox.Text.Trim();
			m_info.Description = m_notesBox.Text.Trim();

			// RefreshAlbum took the braced URL out of the notes box, so m_info.attribUrl is
			// appended back unless the notes still contain "{http".
			if(!m_info.Description.Contains("{http"))
			{
				m_info.Description += m_info.attribUrl;
			}

			m_info.Image = m_artBox.Image;

			bool success = true;
			if (m_new)
			{
				if (m_info.Location.Length > 0)
				{
				m_info.Songs.Clear();
					for (int i = m_tracksPanel.Controls.Count - 1; i >= 0; i--)
					{
						m_info.Songs.Add(((EditTrackControl)m_tracksPanel.Controls[i]).SongInfo);
					}
				}

				// The ID returned for the new album is stored on the working copy, and Apply then
				// carries it to the caller's object.
				int id = C4System.Instance.MediaManager.AddAlbumMedia(m_deviceID, m_info);
				m_info.ID = id;
			}
			else
			{
				// Rebuilding from the panel makes the saved list follow the rows, including artist
				// changes and tracks added or removed through the spinner.
				m_info.Songs.Clear();
				for (int i = m_tracksPanel.Controls.Count - 1; i >= 0; i--)
				{
					m_info.Songs.Add(((EditTrackControl)m_tracksPanel.Controls[i]).SongInfo);
				}

				if (m_info.Location.Length > 0)
				{
					C4System.Instance.MediaManager.EditAlbumMedia(m_deviceID, m_info);
				}
				else
				{
					Device device = C4System.Instance.ItemManager.DeviceFromID(m_deviceID);
					// Stays DatabaseAndFiles when the device driver is not an
					// IFileBasedMediaDriver; a driver that cannot edit content limits the user to
					// database-only changes.
					ModifyDeleteDialog.Scope scope = ModifyDeleteDialog.Scope.DatabaseAndFiles;
					IFileBasedMediaDriver mediaDriver = device.Driver as IFileBasedMediaDriver;
					if (mediaDriver != null)
					{
						if (mediaDriver.CanEditContent)
						{
							scope = ModifyDeleteDialog.Scope.DatabaseAndFiles;
						}
						else
						{
							scope = ModifyDeleteDialog.Scope.DatabaseOnlyFilesDisabled;
						}
					}
				
					ModifyDeleteDialog dlg = new ModifyDeleteDialog(ModifyDeleteDialog.Mode.Modify, scope, "the album '" + m_info.Title + "' and all its tracks", device.Name);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						try
						{
							if (dlg.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles)
							{
								// Tags are written before the database edit. An exception from
								// either call is caught below, the dialog stays open, and any
								// files already saved stay changed.
								WriteTagsToFiles(m_info, device);
							}

							C4System.Instance.MediaManager.EditAlbumMedia(m_deviceID, m_info);
						}
						catch (Exception exception)
						{
                            success = false;
							log.Error("Unable to modify media.", exception);
							MessageBox.Show(this, "Unable to modify '" + m_info.Title + "'.\nReason: " + exception.Message, "Unable to modify media!", MessageBoxButtons.OK, MessageBoxIcon.Error);
							this.DialogResult = DialogResult.None;
						}
					}
					else
					{
						success = false;
						this.DialogResult = DialogResult.None;
					}
					dlg.Dispose();
				}
			}

			// After a successful save, the working copy is rebuilt from the updated original, so a
			// later OK starts from the saved state.
			if (success)
			{
				m_infoOriginal.Apply(m_info);
				m_info = new AlbumInfo(m_infoOriginal);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Writes album and track fields into each song's audio file through TagLib and saves each
		/// file in turn.
		/// </summary>
		private void WriteTagsToFiles(AlbumInfo albumInfo, Device device)
		{
			foreach (SongInfo song in m_info.Songs)
			{
				TagLib.File tagFile = TagLib.File.Create(C4System.Instance.MediaManager.GetAbsoluteAudioPath(device, song.Location));
				
				tagFile.Tag.Genres = new string[] {albumInfo.Genre};

				uint year;
				// Year is written only when the whole text parses as an unsigned integer: "1999"
				// sets 1999, while "1999-05" or an empty text leaves the tag unchanged.
				if (uint.TryParse(albumInfo.ReleaseDate, out year))
				{
					tagFile.Tag.Year = year;
				}

				tagFile.Tag.Album = albumInfo.Title;

				tagFile.Tag.AlbumArtists = new string[] {albumInfo.Artist};
				tagFile.Tag.Performers = new string[] {song.Artist};
				tagFile.Tag.Title = song.Name;

				uint track;
				// Track follows the same rule: "3" sets 3, and "3/12" leaves the existing value.
				if (uint.TryParse(song.Track, out track))
				{
					tagFile.Tag.Track = track;
				}

				tagFile.Save();
			}
		}

		/// <summary>
		/// Requires the account's music service. After the search dialog closes, both tabs are
		/// redrawn from m_info.
		/// </summary>
		void OnClickSearchName(object sender, EventArgs e)
		{
			if (!C4System.Instance.AccountServicesManager.IsAllowed(AccountServiceTypes.Music))
			{
				AccountServicesManager.ShowAccountServicesDeniedDialog(this);
				return;
			}

			if (m_info != null)
			{
				AlbumSearchForm form = new AlbumSearchForm(m_info, m_artistBox.Text, m_nameBox.Text);
				form.ShowDialog(this);
				RefreshAlbum();
				RefreshTracks();
				form.Dispose();
			}
		}

		private void OnNumTracksValueChanged(object sender, EventArgs e)
		{
			AdjustTracks();
		}

		/// <summary>
		/// Fits the song list to the spinner value. Example: five songs and a value of 3 remove
		/// tracks 5 and 4, and those with IDs go to m_deleteTracks. Raising the value back to 5
		/// takes them back by matching Track "4" and "5"; any slot with no match gets a new
		/// SongInfo that has only its Track number.
		/// </summary>
		private void AdjustTracks()
		{
			Cursor.Current = Cursors.WaitCursor;
			int numTracks = (int)m_tracksUpDown.Value;
			if (m_info.Songs.Count > numTracks)
			{
				for (int i = 0, count = m_info.Songs.Count - numTracks; i < count; i++)
				{
					SongInfo removedTrack = m_info.Songs[m_info.Songs.Count-1] as SongInfo;
					m_info.Songs.Remove(removedTrack);
					if (removedTrack.ID > 0)
					{
						m_deleteTracks.Add(removedTrack);
					}
				}
				RefreshTracks();
			}
			else if (m_info.Songs.Count < numTracks)
			{
				for (int i = 0, count = numTracks - m_info.Songs.Count; i < count; i++)
				{
					SongInfo newTrack = null;
					string trackNum = string.Format("{0}", m_info.Songs.Count + 1);
					foreach (SongInfo song in m_deleteTracks)
					{
						if (song.Track == trackNum)
						{
							newTrack = song;
							// Removing the item inside foreach is followed at once by break, so
							// the loop never advances over the changed list.
							m_deleteTracks.Remove(song);
							break;
						}
					}
					if (newTrack == null)
					{
						// we didn't find an existing, so create a new one
						newTrack = new SongInfo();
						newTrack.Track = trackNum;
					}
					m_info.Songs.Add(newTrack);
				}
				RefreshTracks();
			}
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Clipboard monitoring

		/// <summary>
		/// Any exception from reading the clipboard, for example while another program holds it,
		/// disables the button.
		/// </summary>
		private void UpdateClipboardButton()
		{
			try
			{
				if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Bitmap))
				{
					m_pasteArtButton.Enabled = true;
				}
				else
				{
					m_pasteArtButton.Enabled = false;
				}
			}
			catch (Exception)
			{
				m_pasteArtButton.Enabled = false;
			}
		}

		[DllImport("User32.dll")]
		protected static extern int SetClipboardViewer(int hWndNewViewer);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam );

		/// <summary>
		/// Next window in the clipboard viewer chain; every chain message this window handles must
		/// be passed on to it.
		/// </summary>
		IntPtr nextClipboardViewer;
		/// <summary>
		/// Set only when joining the chain succeeded, so Dispose leaves the chain only if the
		/// window is in it.
		/// </summary>
		bool inClipboardChain;

		/// <summary>
		/// Handles the two clipboard-chain messages here and passes every other message to the base
		/// form.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case 0x308: // WM_DRAWCLIPBOARD
					// The button update is posted rather than called directly, and the
					// notification is forwarded so later viewers in the chain still receive it.
					this.BeginInvoke(new MethodInvoker(UpdateClipboardButton));
					SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
					break;

				case 0x30D: // WM_CHANGECBCHAIN
					// When the window leaving the chain is our next viewer, we link to the one
					// after it; otherwise the message is passed along.
					if (m.WParam == nextClipboardViewer) 
					{
						nextClipboardViewer = m.LParam;
					}
					else 
					{
						SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
					}
					break;

				default:
					base.WndProc(ref m);
					break;
			}
		}
		#endregion Clipboard monitoring

		#region Dispose
		/// <summary>
		/// Leaves the clipboard chain, linking our next viewer back in, and aborts the logo request
		/// if it is still pending.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (inClipboardChain)
					ChangeClipboardChain(this.Handle, nextClipboardViewer);

				if (m_asyncResultAttribLogo != null)
				{
					m_webService.Abort(m_asyncResultAttribLogo, true);
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Shows the recommended art-size text only while the pointer is over the info icon.
		/// </summary>
		private void pictureBoxRecommenedPictureSize_MouseEnter(object sender, EventArgs e)
		{
			this.textBoxRecommendedPictureSize.Visible = true;
		}

		private void pictureBoxRecommenedPictureSize_MouseLeave(object sender, EventArgs e)
		{
			this.textBoxRecommendedPictureSize.Visible = false;
		}
	}
}
