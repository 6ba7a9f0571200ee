// One track row of the album lookup's merge page.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Pairs one song of the local album with a track of the looked-up album: the check box says
	/// whether to take the looked-up track, the list which one (at first the track of the same
	/// number). NewSongInfo is the chosen track.
	/// </summary>
	public class MergeTrackControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox m_checkBox;
		private System.Windows.Forms.Label m_localLabel;
		private System.Windows.Forms.ComboBox m_newTrackBox;
		private SongInfo m_song;

		public MergeTrackControl(SongInfo song, ArrayList newSongs)
		{
			InitializeComponent();

			m_song = song;
			m_localLabel.Text = string.Format("{0}  {1}", song.Track, song.Name);
			foreach (object newSong in newSongs)
			{
				if (newSong is SongInfo)
					m_newTrackBox.Items.Add(newSong);
			}

			// The looked-up track with the same number, else the one at the place the number
			// names; none when the number matches neither.
			int index = -1;
			for (int i = 0; i < m_newTrackBox.Items.Count && index < 0; ++i)
			{
				if (song.Track.Length > 0 && ((SongInfo)m_newTrackBox.Items[i]).Track == song.Track)
					index = i;
			}
			int track;
			if (index < 0 && int.TryParse(song.Track, out track) && track >= 1 && track <= m_newTrackBox.Items.Count)
				index = track - 1;
			m_newTrackBox.SelectedIndex = index;
			m_checkBox.Checked = index >= 0;
			m_checkBox.Enabled = m_newTrackBox.Enabled = m_newTrackBox.Items.Count > 0;
		}

		public bool Checked
		{
			get { return m_checkBox.Checked && NewSongInfo != null; }
			set { m_checkBox.Checked = value && m_checkBox.Enabled; }
		}

		/// <summary>
		/// The local song the row stands for.
		/// </summary>
		public SongInfo SongInfo
		{
			get { return m_song; }
		}

		/// <summary>
		/// The looked-up track chosen for it; null when the looked-up album has none.
		/// </summary>
		public SongInfo NewSongInfo
		{
			get { return m_newTrackBox.SelectedItem as SongInfo; }
		}

		private void InitializeComponent()
		{
			this.m_checkBox = new System.Windows.Forms.CheckBox();
			this.m_localLabel = new System.Windows.Forms.Label();
			this.m_newTrackBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// m_checkBox
			// 
			this.m_checkBox.Location = new System.Drawing.Point(4, 3);
			this.m_checkBox.Name = "m_checkBox";
			this.m_checkBox.Size = new System.Drawing.Size(16, 18);
			this.m_checkBox.TabIndex = 0;
			// 
			// m_localLabel
			// 
			this.m_localLabel.AutoEllipsis = true;
			this.m_localLabel.Location = new System.Drawing.Point(24, 5);
			this.m_localLabel.Name = "m_localLabel";
			this.m_localLabel.Size = new System.Drawing.Size(170, 16);
			this.m_localLabel.UseMnemonic = false;
			// 
			// m_newTrackBox
			// 
			this.m_newTrackBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_newTrackBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_newTrackBox.Location = new System.Drawing.Point(198, 2);
			this.m_newTrackBox.Name = "m_newTrackBox";
			this.m_newTrackBox.Size = new System.Drawing.Size(190, 21);
			this.m_newTrackBox.TabIndex = 1;
			// 
			// MergeTrackControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_checkBox);
			this.Controls.Add(this.m_localLabel);
			this.Controls.Add(this.m_newTrackBox);
			this.Name = "MergeTrackControl";
			this.Size = new System.Drawing.Size(392, 25);
			this.ResumeLayout(false);
		}
	}
}
