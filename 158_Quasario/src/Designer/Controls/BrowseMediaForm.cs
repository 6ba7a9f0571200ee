// The dialog in which programming and the wake-up driver pick one piece of the project's media.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Lists the project's media from the Director: the playlists, then each device that has
	/// media with its albums (and their songs), movies and broadcast stations. OK gives the
	/// chosen one as MediaInfo (id, type ALBUM, SONG, PLAYLIST, MOVIE, BROADCAST_AUDIO or
	/// BROADCAST_VIDEO, name, cover image path).
	/// </summary>
	public class BrowseMediaForm : Form
	{
		private readonly TreeView m_tree;
		private readonly Button m_okButton;
		private readonly Button m_cancelButton;
		private MediaInfo m_mediaInfo;

		public BrowseMediaForm()
		{
			Label description = new Label();
			m_tree = new TreeView();
			m_okButton = new Button();
			m_cancelButton = new Button();

			SuspendLayout();

			description.Location = new Point(12, 9);
			description.Size = new Size(300, 20);
			description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			description.Text = "Select the media:";

			m_tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_tree.Location = new Point(12, 32);
			m_tree.Size = new Size(300, 400);
			m_tree.HideSelection = false;
			m_tree.AfterSelect += OnAfterSelect;
			m_tree.NodeMouseDoubleClick += OnNodeDoubleClick;

			m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_okButton.Location = new Point(156, 442);
			m_okButton.Size = new Size(75, 23);
			m_okButton.Text = "OK";
			m_okButton.Enabled = false;
			m_okButton.DialogResult = DialogResult.OK;

			m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_cancelButton.Location = new Point(237, 442);
			m_cancelButton.Size = new Size(75, 23);
			m_cancelButton.Text = "Cancel";
			m_cancelButton.DialogResult = DialogResult.Cancel;

			AcceptButton = m_okButton;
			CancelButton = m_cancelButton;
			ClientSize = new Size(324, 477);
			Controls.AddRange(new Control[] { description, m_tree, m_okButton, m_cancelButton });
			MinimumSize = new Size(280, 300);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Browse Media";

			ResumeLayout(false);
		}

		/// <summary>
		/// The media chosen; null before OK.
		/// </summary>
		public MediaInfo MediaInfo
		{
			get { return DialogResult == DialogResult.OK ? m_mediaInfo : null; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Cursor = Cursors.WaitCursor;
			m_tree.BeginUpdate();
			try
			{
				Fill();
			}
			finally
			{
				m_tree.EndUpdate();
				Cursor = Cursors.Default;
			}
		}

		private void Fill()
		{
			m_tree.Nodes.Clear();
			MediaManager manager = C4System.Instance.MediaManager;
			if (manager == null || !C4System.Instance.Connected)
				return;

			TreeNode playlists = new TreeNode("Playlists");
			foreach (PlaylistInfo playlist in manager.GetAllPlaylists() ?? new System.Collections.Generic.List<PlaylistInfo>())
			{
				playlists.Nodes.Add(MakeNode(playlist.Title, playlist, "PLAYLIST"));
			}
			if (playlists.Nodes.Count > 0)
				m_tree.Nodes.Add(playlists);

			foreach (SystemItem item in C4System.Instance.ItemManager.GetAllItems())
			{
				Device device = item as Device;
				if (device == null)
					continue;

				TreeNode deviceNode = new TreeNode(device.Parent != null ? device.Parent.Name + "->" + device.Name : device.Name);

				TreeNode albums = new TreeNode("Albums");
				foreach (AlbumInfo album in manager.GetAlbumMediaByDevice(device.ID) ?? new ArrayList())
				{
					TreeNode albumNode = MakeNode(album.Title, album, "ALBUM");
					foreach (SongInfo song in album.Songs)
					{
						albumNode.Nodes.Add(MakeNode(song.Name, song, "SONG"));
					}
					albums.Nodes.Add(albumNode);
				}
				if (albums.Nodes.Count > 0)
					deviceNode.Nodes.Add(albums);

				TreeNode movies = new TreeNode("Movies");
				foreach (MovieInfo movie in manager.GetMovieMediaByDevice(device.ID) ?? new ArrayList())
				{
					movies.Nodes.Add(MakeNode(movie.Title, movie, "MOVIE"));
				}
				if (movies.Nodes.Count > 0)
					deviceNode.Nodes.Add(movies);

				TreeNode stations = new TreeNode("Stations");
				foreach (BroadcastInfo station in manager.GetBroadcastMediaByDevice(device.ID) ?? new ArrayList())
				{
					stations.Nodes.Add(MakeNode(station.Name, station, station.AudioOnly ? "BROADCAST_AUDIO" : "BROADCAST_VIDEO"));
				}
				if (stations.Nodes.Count > 0)
					deviceNode.Nodes.Add(stations);

				if (deviceNode.Nodes.Count > 0)
					m_tree.Nodes.Add(deviceNode);
			}
		}

		private static TreeNode MakeNode(string name, Quasario.Client.MediaInfo media, string type)
		{
			TreeNode node = new TreeNode(name);
			node.Tag = new MediaInfo(media.ID, type, name, media.ImagePath ?? "", media.Location);
			return node;
		}

		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			m_mediaInfo = e.Node == null ? null : e.Node.Tag as MediaInfo;
			m_okButton.Enabled = m_mediaInfo != null;
		}

		private void OnNodeDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Node != null && e.Node.Tag is MediaInfo)
			{
				m_mediaInfo = (MediaInfo)e.Node.Tag;
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
