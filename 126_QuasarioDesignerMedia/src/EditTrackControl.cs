// One track row of the album editor (EditAlbumForm): Controls[1] is the name box it focuses,
// Controls[2] the box it makes read-only for an album of files.
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Edits one song of an album: its track number, name and artist, in that order of child
	/// controls. SongInfo hands back the song with what the boxes hold.
	/// </summary>
	public class EditTrackControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox m_trackBox;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.TextBox m_artistBox;
		private SongInfo m_song;

		public EditTrackControl(SongInfo song)
		{
			InitializeComponent();

			m_song = song;
			m_trackBox.Text = song.Track;
			m_nameBox.Text = song.Name;
			m_artistBox.Text = song.Artist;
		}

		/// <summary>
		/// The song, with the track number, name and artist as the boxes hold them (trimmed).
		/// </summary>
		public SongInfo SongInfo
		{
			get
			{
				m_song.Track = m_trackBox.Text.Trim();
				m_song.Name = m_nameBox.Text.Trim();
				m_song.Artist = m_artistBox.Text.Trim();
				return m_song;
			}
		}

		/// <summary>
		/// The artist box; set when the album's artist changes for all its tracks.
		/// </summary>
		public string ArtistName
		{
			get { return m_artistBox.Text; }
			set { m_artistBox.Text = value; }
		}

		private void InitializeComponent()
		{
			this.m_trackBox = new System.Windows.Forms.TextBox();
			this.m_nameBox = new System.Windows.Forms.TextBox();
			this.m_artistBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_trackBox
			// 
			this.m_trackBox.Location = new System.Drawing.Point(2, 2);
			this.m_trackBox.Name = "m_trackBox";
			this.m_trackBox.Size = new System.Drawing.Size(32, 20);
			this.m_trackBox.TabIndex = 0;
			// 
			// m_nameBox
			// 
			this.m_nameBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.m_nameBox.Location = new System.Drawing.Point(38, 2);
			this.m_nameBox.Name = "m_nameBox";
			this.m_nameBox.Size = new System.Drawing.Size(200, 20);
			this.m_nameBox.TabIndex = 1;
			// 
			// m_artistBox
			// 
			this.m_artistBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_artistBox.Location = new System.Drawing.Point(242, 2);
			this.m_artistBox.Name = "m_artistBox";
			this.m_artistBox.Size = new System.Drawing.Size(146, 20);
			this.m_artistBox.TabIndex = 2;
			// 
			// EditTrackControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_trackBox);
			this.Controls.Add(this.m_nameBox);
			this.Controls.Add(this.m_artistBox);
			this.Name = "EditTrackControl";
			this.Size = new System.Drawing.Size(392, 24);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
