/*
 * Lists the stored songs of one playlist and keeps the rows in step with playlist events from
 * C4System.Instance. When the control gets a parent, it clears the list and posts LoadPlaylist,
 * which fetches a fresh copy by the requested ID. OnLoad subscribes the handlers and Dispose
 * removes them. Each handler acts only on this playlist's ID and re-posts itself to the UI thread
 * when needed. Delete asks for confirmation and hands removal to the media manager.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using System.Reflection;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	public class PlaylistView : System.Windows.Forms.UserControl
	{
		public PlaylistView(PlaylistInfo playlist)
		{
			InitializeComponent();

			m_playlist = playlist;
			m_requestedPlaylist = playlist;
			m_header.Text = string.Format("Playlist: {0}", playlist.Title);
			this.TopSubHeaderText = "Songs";

			m_deleteMenu = new MenuItem("&Delete", new EventHandler(OnClickDelete));
			m_contextMenu.MenuItems.AddRange(new MenuItem[] { m_deleteMenu });

			// This has to run after m_deleteMenu is created, because UpdateCommandState sets its
			// Enabled. With nothing selected yet, it disables both commands.
			UpdateCommandState();

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the handlers added in OnLoad; a new delegate for the same method and
				// target matches the stored one. If they stayed subscribed, the shared C4System
				// instance would keep calling into a disposed control.
				C4System.Instance.SongAddedToPlaylist -= new SongAddedToPlaylistEventHandler(OnSongAddedToPlaylist);
				C4System.Instance.SongRemovedFromPlaylist -= new SongRemovedFromPlaylistEventHandler(OnSongRemovedFromPlaylist);
				C4System.Instance.MediaModified -= new MediaModifiedEventHandler(OnMediaModified);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.m_deleteButton = new System.Windows.Forms.Button();
            this.m_header = new Quasario.Designer.Controls.GradientPanel();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.m_subHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader4});
            this.m_list.ContextMenu = this.m_contextMenu;
            this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_list.FullRowSelect = true;
            this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_list.HideSelection = false;
            this.m_list.Location = new System.Drawing.Point(1, 47);
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(526, 336);
            this.m_list.TabIndex = 5;
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
            this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownList);
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_list.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 175;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Album Title";
            this.columnHeader2.Width = 275;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Artist";
            this.columnHeader3.Width = 200;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Genre";
            this.columnHeader5.Width = 86;
            // 
            // m_subHeader
            // 
            this.m_subHeader.Controls.Add(this.m_deleteButton);
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(1, 24);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
            this.m_subHeader.Size = new System.Drawing.Size(526, 23);
            this.m_subHeader.TabIndex = 4;
            this.m_subHeader.Text = "SubHeader";
            // 
            // m_deleteButton
            // 
            this.m_deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_deleteButton.Location = new System.Drawing.Point(464, 2);
            this.m_deleteButton.Name = "m_deleteButton";
            this.m_deleteButton.Size = new System.Drawing.Size(56, 19);
            this.m_deleteButton.TabIndex = 1;
            this.m_deleteButton.TabStop = false;
            this.m_deleteButton.Text = "Delete";
            this.m_deleteButton.Click += new System.EventHandler(this.OnClickDelete);
            // 
            // m_header
            // 
            this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_header.HasBottomBorder = true;
            this.m_header.HasTopBorder = false;
            this.m_header.Location = new System.Drawing.Point(1, 1);
            this.m_header.Name = "m_header";
            this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.m_header.Size = new System.Drawing.Size(526, 23);
            this.m_header.TabIndex = 3;
            this.m_header.Text = "Header";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Type";
            // 
            // PlaylistView
            // 
            this.Controls.Add(this.m_list);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.m_header);
            this.Name = "PlaylistView";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(528, 384);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ParentChanged += new System.EventHandler(this.OnParentChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.m_subHeader.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Color borderColor = Quasario.Designer.Controls.Scheme.BorderColor;
            Control control = sender as Control;

            ControlPaint.DrawBorder(e.Graphics, control.ClientRectangle,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
        }

		public string TopSubHeaderText
		{
			get
			{
				return m_subHeader.Text;
			}
			set
			{
				m_subHeader.Text = value;
			}
		}

		private void OnMediaModified(int deviceID, MediaInfo media)
		{
			// Only an AlbumInfo whose ID equals this playlist's ID triggers a full reload; any
			// other media change is ignored.
			if (m_playlist != null && m_playlist.ID == media.ID && media is AlbumInfo)
			{
				if (this.InvokeRequired == true)
				{
					// Re-posts the same arguments to the UI thread and returns. On that second
					// call InvokeRequired is false, so the reload runs.
					this.BeginInvoke(new MediaModifiedEventHandler(OnMediaModified), new object[] { deviceID, media });
					return;
				}
				LoadPlaylist();
			}
		}

		private void OnSongAddedToPlaylist(int albumID, SongInfo song)
		{
			if (m_playlist != null && m_playlist.ID == albumID)
			{
				if (this.InvokeRequired == true)
				{
					this.BeginInvoke(new SongAddedToPlaylistEventHandler(OnSongAddedToPlaylist), new object[] { albumID, song });
					return;
				}

				// Skips a song the collection already contains, so a repeated event adds no second
				// row.
				if (!m_playlist.Songs.Contains(song))
				{
					m_playlist.Songs.Add(song);
					AddSongInfo(song);
				}
			}
		}

		private void OnSongRemovedFromPlaylist(int albumID, int songID)
		{
			if (m_playlist != null && m_playlist.ID == albumID)
			{
				if (this.InvokeRequired == true)
				{
					this.BeginInvoke(new SongRemovedFromPlaylistEventHandler(OnSongRemovedFromPlaylist), new object[] { albumID, songID });
					return;
				}
				// Matches are gathered first and removed afterwards, because removing inside the
				// foreach would change the collection being enumerated. Every song and row with
				// this ID is removed, not only the first.
				ArrayList removedSongs = new ArrayList();
				foreach (SongInfo info in m_playlist.Songs)
				{
					if (info.ID == songID)
						removedSongs.Add(info);
				}
				foreach (SongInfo info in removedSongs)
				{
					m_playlist.Songs.Remove(info);
				}

				ArrayList items = new ArrayList();
				foreach (ListViewItem item in m_list.Items)
				{
					SongInfo info = item.Tag as SongInfo;
					if (info != null && info.ID == songID)
					{
						items.Add(item);
					}
				}
				foreach (ListViewItem item in items)
				{
					item.Remove();
				}
			}
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			C4System.Instance.SongAddedToPlaylist += new SongAddedToPlaylistEventHandler(OnSongAddedToPlaylist);
			C4System.Instance.SongRemovedFromPlaylist += new SongRemovedFromPlaylistEventHandler(OnSongRemovedFromPlaylist);
			C4System.Instance.MediaModified += new MediaModifiedEventHandler(OnMediaModified);
		}

		private void OnParentChanged(object sender, System.EventArgs e)
		{
			if (this.Parent != null)
			{
				// The list is cleared at once, and the reload is posted with BeginInvoke so it
				// runs after the parent change has finished processing.
				ClearList();
				this.BeginInvoke(new MethodInvoker(LoadPlaylist));
			}
		}

		protected void LoadPlaylist()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Redraw stays off while rows are cleared and added, so the list repaints once at the
			// end instead of once per row.
			ListViewAPI.SetRedraw(m_list, false);
			ClearList();
			// Always fetches by the ID of the constructor's playlist. If the manager returns null,
			// m_playlist becomes null, the list stays empty and the event handlers ignore every
			// later event.
			m_playlist = C4System.Instance.MediaManager.GetPlaylistMediaInfo(m_requestedPlaylist.ID);
			if (m_playlist != null)
			{
				m_header.Text = string.Format("Playlist: {0}", m_playlist.Title);
				foreach (SongInfo song in m_playlist.Songs)
				{
					AddSongInfo(song);
				}
			}
			ListViewAPI.SetRedraw(m_list, true);
			Cursor.Current = Cursors.Default;
		}

		protected void ClearList()
		{
			m_list.Items.Clear();
		}

        private void OnSelectionChanged(object sender, System.EventArgs e)
        {
            UpdateCommandState();
        }

		protected virtual void UpdateCommandState()
		{
			// The button and the menu item always get the same value: enabled for one or more
			// selected rows and disabled for none.
			if (m_list.SelectedItems.Count > 0)
			{
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
			}
			else
			{
				m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
			}
		}

		private void AddSongInfo(SongInfo info)
		{
			// Only Stored songs get a row, so the Type column always reads Stored. Other songs
			// stay in m_playlist.Songs without being shown.
			if (info.Type == SongInfo.AudioTypes.Stored)
			{
				ListViewItem lvi = new ListViewItem(new string[]{ info.Name, info.AlbumTitle, info.Artist, info.Genre, "Stored"});
				// Delete, dragging and event-driven removal all read the song back from this Tag.
				lvi.Tag = info;
				m_list.Items.Add(lvi);
			}
		}

        protected void OnKeyDownList(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
              Delete();
            }
        }

        protected void OnClickDelete(object sender, System.EventArgs e)
        {
			Delete();
        }

		private void Delete()
		{
			// With one row selected, the confirmation names the song; with several, it gives the
			// count; with none, nothing happens. Rows are not removed here but by
			// OnSongRemovedFromPlaylist when the matching event arrives.
			int selectedSongsCount = m_list.SelectedItems.Count;

			if (selectedSongsCount == 1)
			{
				SongInfo info = m_list.SelectedItems[0].Tag as SongInfo;

				if (info != null)
				{
					string message = string.Format("Are you sure you want to remove the song '{0}'?", info.Name);
					if (MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						C4System.Instance.MediaManager.RemoveSongFromPlaylist(m_playlist, info);
					}
				}
			}

			else if (selectedSongsCount > 1)
			{	
				string message = string.Format("Are you sure you want to remove the {0} selected songs?", selectedSongsCount);

				if (MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					foreach (ListViewItem item in m_list.SelectedItems)
					{
						SongInfo info = item.Tag as SongInfo;
						if (info != null)
						{
							C4System.Instance.MediaManager.RemoveSongFromPlaylist(m_playlist, info);
						}
					}
				}
			}
		}

		private void OnItemDrag(object sender, ItemDragEventArgs e)
		{
			MoveTrackInfo trackInfo = new MoveTrackInfo();
			// Rows whose Tag is not a SongInfo are skipped, and no drag starts if none remain.
			foreach (ListViewItem item in m_list.SelectedItems)
			{
				SongInfo info = item.Tag as SongInfo;
				if (info != null)
				{
					trackInfo.Tracks.Add(info);
				}
			}
			if (trackInfo.Tracks.Count > 0)
			{
				this.DoDragDrop(trackInfo, DragDropEffects.Copy);
			}
		}

		private void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// A new column always starts ascending, and clicking the same column again flips the
			// order. For example, clicking column 2 twice gives descending, and then clicking
			// column 0 gives ascending.
			if (e.Column != m_sortColumn)
			{
				m_sortColumn = e.Column;
				m_list.Sorting = SortOrder.Ascending;
			}
			else
			{
				if (m_list.Sorting == SortOrder.Ascending)
					m_list.Sorting = SortOrder.Descending;
				else
					m_list.Sorting = SortOrder.Ascending;
			}
			// Assigning a new comparer makes the ListView re-sort its rows by that column as
			// strings.
			m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting, SortType.String);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		public const string DEFAULT_COBRAND_ID = "YOUR_COBRAND_ID";

		public const string DEVELOPMENT_KEY = "YOUR_DEVELOPMENT_KEY";
		
		protected ListView m_list;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private GradientPanel m_subHeader;
        protected Button m_deleteButton;
		private GradientPanel m_header;
		protected ContextMenu m_contextMenu;
        protected MenuItem m_deleteMenu;

		/// <summary>
		/// This is the copy last fetched by LoadPlaylist; the song handlers update its Songs
		/// together with the rows.
		/// </summary>
		private PlaylistInfo m_playlist = null;

		/// <summary>
		/// The playlist passed to the constructor; its ID is used for every reload.
		/// </summary>
		private PlaylistInfo m_requestedPlaylist = null;

		/// <summary>
		/// -1 matches no column, so the first click on any column sorts ascending.
		/// </summary>
		private int m_sortColumn = -1;
	}
}
