/*
 * Shows a device's albums in the inherited top list and the selected album's tracks in a second
 * list below it, with menus to edit, delete, play, combine, add and scan media. Selecting exactly
 * one album fetches its full song list when the row's album has no songs yet, stores the result
 * back in the row's Tag, and the SelectedAlbum setter rebuilds the track rows. LoadMedia fills
 * album rows without thumbnails and hands a snapshot of them to a thread-pool pass, which reads
 * each thumbnail off the UI thread and marshals the row update back with BeginInvoke. Media
 * notifications (added, modified, removed) patch single rows. Drag and drop moves tracks between
 * albums, and a BackgroundWorker merges several albums into one compilation while a modal progress
 * dialog waits.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Lists the albums and tracks of an audio media device.
	/// </summary>
	public class AudioPlayerView : MediaViewBase
	{
		#region Variables

		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListView m_trackList;
		/// <summary>
		/// Album whose tracks the bottom list shows; it is assigned only through SelectedAlbum, so
		/// the track rows are rebuilt whenever it changes.
		/// </summary>
		private AlbumInfo m_album;
		private SongInfo m_track;
		/// <summary>
		/// Folder that OnAdd's folder browser opens at first; it is replaced by each folder the
		/// user accepts.
		/// </summary>
		private string m_lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);

		private ColumnHeader columnHeader7;
		private ColumnHeader columnHeader8;
		private ColumnHeader columnHeader9;
		private ColumnHeader columnHeader10;
		private ContextMenu m_tracksMenu;
		private MenuItem m_playMenu;
		private MenuItem m_editTrackMenu;
		private MenuItem m_deleteTrackMenu;
		private MenuItem m_combineMenu;
		/// <summary>
		/// List that last received focus, set by OnEnterList for both lists; OnDelete uses it to
		/// choose between deleting albums and deleting tracks.
		/// </summary>
		private ListView m_activeList;
		/// <summary>
		/// Column the album list is sorted by, -1 until a header is clicked; clicking the same
		/// column again flips the order.
		/// </summary>
		int m_sortColumnTop = -1;
		int m_sortColumnBottom = -1;

		#endregion
		
		#region Constructors
		//---------------------------------------------------------
		public AudioPlayerView( Device device )
			: base(device)
		{
			// Required for designer support.
			InitializeComponent();

			// Lets tracks dragged from the track list be dropped on an album row; OnDragOverAlbum
			// and OnDropAlbum handle the drop.
			m_list.AllowDrop = true;

			// add context menu options
			m_combineMenu = new MenuItem("Create &Compilation...", new EventHandler( OnClickCombine ) );
			// Inserts the compilation command directly after the inherited New item in the album
			// context menu.
			m_contextMenu.MenuItems.Add(m_newMenu.Index + 1, m_combineMenu);
			
			m_editTrackMenu = new MenuItem("&Edit...", new EventHandler( OnClickEditTrack ) );
			m_playMenu = new MenuItem("&Play...", new EventHandler( OnClickPlay ) );
			m_deleteTrackMenu = new MenuItem("&Delete...", new EventHandler( OnClickDelete ) );
			m_tracksMenu.MenuItems.AddRange( new MenuItem[]{
				m_editTrackMenu, 
				new MenuItem("-"),
				m_deleteTrackMenu,
				new MenuItem("-"),
				m_playMenu
			});

			// Nothing is selected yet, so these calls disable every track command and the combine
			// command.
			UpdateTrackCommandState();
			UpdateCommandState();
			// The search command is dropped from the album menu, just as InitializeComponent hides
			// the search button.
			m_contextMenu.MenuItems.Remove(m_searchMenu);
		}	
		//---------------------------------------------------------
		#endregion
		
		#region Component Designer generated code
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
		}//--------------------------------------------------------
		//---------------------------------------------------------
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.m_trackList = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.m_tracksMenu = new System.Windows.Forms.ContextMenu();
			this.m_clientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_list
			// 
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader1,
																					 this.columnHeader2,
																					 this.columnHeader3,
																					 this.columnHeader4,
																					 this.columnHeader5});
			this.m_list.SelectedIndexChanged += new System.EventHandler( this.OnSelectedAlbumChanged );
			this.m_list.Enter += new System.EventHandler( this.OnEnterList );
			this.m_list.DragDrop +=new DragEventHandler(OnDropAlbum);
			this.m_list.ColumnClick +=new ColumnClickEventHandler(OnColumnClickTopList);
			this.m_list.ItemDrag +=new ItemDragEventHandler(OnItemDrag);
			this.m_list.DragOver +=new DragEventHandler(OnDragOverAlbum);
			// 
			// m_editButton
			// 
			this.m_editButton.Location = new System.Drawing.Point(392, 2);
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.Location = new System.Drawing.Point(516, 2);
			// 
			// m_newButton
			// 
			this.m_newButton.Location = new System.Drawing.Point(454, 2);
			// 
			// m_searchButton
			// 
			this.m_searchButton.Location = new System.Drawing.Point(248, 2);
			this.m_searchButton.Visible = false;
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.Controls.Add(this.m_trackList);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Art";
			this.columnHeader1.Width = 35;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Album Title";
			this.columnHeader2.Width = 274;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Artist";
			this.columnHeader3.Width = 212;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Genre";
			this.columnHeader4.Width = 86;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Tracks";
			this.columnHeader5.Width = 55;
			// 
			// m_trackList
			// 
			this.m_trackList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_trackList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader7,
																						  this.columnHeader8,
																						  this.columnHeader9,
																						  this.columnHeader10});
			this.m_trackList.ContextMenu = this.m_tracksMenu;
			this.m_trackList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_trackList.FullRowSelect = true;
			this.m_trackList.HideSelection = false;
			this.m_trackList.Location = new System.Drawing.Point(1, 0);
			this.m_trackList.Name = "m_trackList";
			this.m_trackList.Size = new System.Drawing.Size(589, 215);
			this.m_trackList.TabIndex = 2;
			this.m_trackList.UseCompatibleStateImageBehavior = false;
			this.m_trackList.View = System.Windows.Forms.View.Details;
			this.m_trackList.ItemActivate += new System.EventHandler( this.OnActivateTrack );
			this.m_trackList.SelectedIndexChanged += new System.EventHandler( this.OnSelectedTrackChanged );
			this.m_trackList.Enter += new System.EventHandler( this.OnEnterList );
			this.m_trackList.ColumnClick += new ColumnClickEventHandler(OnColumnClickBottomList);
			this.m_trackList.ItemDrag += new ItemDragEventHandler(OnTrackDrag);
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "#";
			this.columnHeader7.Width = 32;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Track";
			this.columnHeader8.Width = 212;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Artist";
			this.columnHeader9.Width = 295;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "File";
			this.columnHeader10.Width = 241;
			// 
			// BottomSubHeaderText
			// 
			this.BottomSubHeaderText = "Selected Album";
			// 
			// AudioPlayerView
			// 
			this.Name = "AudioPlayerView";
			this.TopSubHeaderText = "Albums";
			this.m_clientPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Implementation	
		//---------------------------------------------------------
		protected override void UpdateCommandState()
		{
			// The base updates its own commands first; combining is then enabled only for two or
			// more selected albums, one target plus at least one source.
			base.UpdateCommandState();

			// The combine item is created in the constructor after InitializeComponent, so it can
			// still be null on earlier calls.
			if ( m_combineMenu != null )
			{
				if ( m_list.SelectedItems.Count > 1 )
				{
					m_combineMenu.Enabled = true;
				}
				else
				{
					m_combineMenu.Enabled = false;
				}
			}
		}
		//---------------------------------------------------------
		private void OnSelectedAlbumChanged(object sender, System.EventArgs e)
		{
			// The wait cursor covers the album fetch below, which can block.
			Cursor.Current = Cursors.WaitCursor;
			// Only a single selection shows tracks; zero or several selected albums clear the
			// bottom list.
			if ( m_list.SelectedItems.Count == 1 )
			{
				AlbumInfo item = m_list.SelectedItems[0].Tag as AlbumInfo;

				// An album with no songs is treated as not yet loaded: its full record is
				// requested and, if one comes back, stored in the row's Tag so later selections
				// reuse it. If the request returns null, the row keeps its old object but
				// SelectedAlbum becomes null.
				if ( item != null && item.Songs.Count == 0 )
				{
					item = C4System.Instance.MediaManager.GetAlbumMediaInfo( item.ID );
					if ( item != null )
					{
						m_list.SelectedItems[0].Tag = item;
					}
				}

				// The setter rebuilds the track list only if this is a different album object.
				SelectedAlbum = item;
			}
			else
			{
				SelectedAlbum = null;
			}
			Cursor.Current = Cursors.Default;
		}
		//---------------------------------------------------------
		private void OnSelectedTrackChanged(object sender, System.EventArgs e)
		{
			// Play acts on this single track; with several rows selected SelectedTrack is null,
			// while UpdateTrackCommandState still enables edit and delete from the selection
			// count.
			if ( m_trackList.SelectedItems.Count == 1 )
			{
				SelectedTrack = m_trackList.SelectedItems[0].Tag as SongInfo;
			}
			else
			{
				SelectedTrack = null;
			}
		}
		//---------------------------------------------------------
		private AlbumInfo SelectedAlbum
		{
			get
			{
				return m_album;
			}
			set
			{
				// Reassigning the same album skips the track rebuild but still refreshes the
				// command state.
				if ( m_album != value )
				{
					m_album = value;

					RefreshTracks();
				}
				UpdateCommandState();
			}	
		}
		//---------------------------------------------------------
		private SongInfo SelectedTrack
		{
			get
			{
				return m_track;
			}
			set
			{
				// The command state is refreshed even when the same track is assigned again.
				if ( m_track != value )
				{
					m_track = value;
				}
				UpdateTrackCommandState();
			}	
		}
		//---------------------------------------------------------
		//---------------------------------------------------------
		protected void UpdateTrackCommandState()
		{
			// One selected track enables edit, delete and play; several keep edit and delete but
			// disable play; none disables all three.
			if ( m_trackList.SelectedItems.Count == 1 )
			{
				m_editTrackMenu.Enabled = true;
				m_deleteTrackMenu.Enabled = true;
				m_playMenu.Enabled = true;
			}
			else if ( m_trackList.SelectedItems.Count > 1 )
			{
				m_editTrackMenu.Enabled = true;
				m_deleteTrackMenu.Enabled = true;
				m_playMenu.Enabled = false;
			}
			else
			{
				m_editTrackMenu.Enabled = false;
				m_deleteTrackMenu.Enabled = false;
				m_playMenu.Enabled = false;
			}
		}
		//---------------------------------------------------------
		//---------------------------------------------------------
		private void SetAlbumItemText( ListViewItem item, bool loadThumbnail )
		{
			// Rebuilds a row from the AlbumInfo in its Tag; rows whose Tag is not an AlbumInfo are
			// left unchanged.
			AlbumInfo info = item.Tag as AlbumInfo;
			if ( info != null )
			{
				item.SubItems.Clear();
				// Column zero (Art) holds the image, so these values land at sub-items 1 to 4:
				// Title, Artist, Genre, Tracks. OnBeginMediaModified, OnEdit and OnClickCombine
				// read the title from sub-item 1.
				item.SubItems.AddRange( new string[]{
					info.Title,
					info.Artist,
					info.Genre,
					info.Tracks.ToString()
				});

				// When false, the image is left for LoadImages and LoadAlbumImage to fill later.
				if ( loadThumbnail )
				{
					Image image = info.Thumbnail;
					if ( image != null )
					{
						item.Text = "";
						// Each thumbnail is appended to the list's shared small image list, and
						// the row points at the index that Add returns.
						item.ImageIndex = m_list.SmallImageList.Images.Add( image,Color.Transparent );
					}
					else
					{
						item.Text = " ";
						item.ImageIndex = -1;
					}
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void AddAlbumInfo( AlbumInfo info, bool loadThumbnail )
		{
			ListViewItem item = new ListViewItem();
			// The Tag must be set before SetAlbumItemText, which reads the album from it.
			item.Tag = info;

			SetAlbumItemText(item,loadThumbnail);

			m_list.Items.Add( item );
		}
		//---------------------------------------------------------
		//---------------------------------------------------------
		private void AddSongInfo( SongInfo info )
		{
			// Values follow the track headers: number, name, artist, and only the file name part
			// of Location.
			ListViewItem item = new ListViewItem( new string[] {
				info.Track,
				info.Name,
				info.Artist,
				Path.GetFileName(info.Location)
			});
			item.Tag = info;

			m_trackList.Items.Add( item );
		}
		//---------------------------------------------------------

		//---------------------------------------------------------
		protected override void LoadMedia()
		{
			Cursor.Current = Cursors.WaitCursor;

			// Redraw stays off while the list is cleared and refilled and is turned back on at the
			// end.
			ListViewAPI.SetRedraw( m_list, false );

			ClearList();
			// Scan and add are disabled when the controller is emulated and enabled otherwise.
			m_scanButton.Enabled = m_scanMenu.Enabled = !C4System.Instance.Controller.Emulated;
			m_addButton.Enabled = m_addMenu.Enabled = !C4System.Instance.Controller.Emulated;

			// If an album was selected, this empties the track list through the setter.
			SelectedAlbum = null;
			if ( Device != null )
			{
				ArrayList list = C4System.Instance.MediaManager.GetAlbumMediaByDevice( Device.ID, true );
				// A null result is treated as the media manager not answering; an empty list just
				// shows no albums.
				if ( list != null )
				{
					foreach ( AlbumInfo album in list )
					{
						// Thumbnails are skipped here so the rows appear quickly; they are loaded
						// below on a worker thread.
						AddAlbumInfo( album, false );
					}
				}
				else
				{
					MessageBox.Show( this,
						"Media Manager is not responding.",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error );
				}
			}

			if ( m_list.Items.Count > 0 )
			{
				// The rows are copied into an array so the worker iterates a fixed snapshot rather
				// than the live collection, which the UI thread may change in the meantime.
				ListViewItem[] items = new ListViewItem[m_list.Items.Count];
				m_list.Items.CopyTo( items, 0 );
				ThreadPool.QueueUserWorkItem( new WaitCallback(LoadImages), items );
			}

			ListViewAPI.SetRedraw( m_list, true );

			Cursor.Current = Cursors.Default;
		}
		//---------------------------------------------------------
		//---------------------------------------------------------
		private delegate void LoadAlbumImageInvoker( ListViewItem item );
		/// <summary>
		/// Runs on the UI thread through BeginInvoke from LoadImages, so changing the row and the
		/// image list here happens on the thread that owns the control.
		/// </summary>
		private void LoadAlbumImage( ListViewItem item )
		{
			AlbumInfo info = item.Tag as AlbumInfo;
			if ( info != null )
			{
				Image image = info.Thumbnail;
				if ( image != null )
				{
					item.Text = "";
					item.ImageIndex = m_list.SmallImageList.Images.Add( image,Color.Transparent );
				}
				else
				{
					item.Text = " ";
					item.ImageIndex = -1;
				}
			}
			// Repaints at once so each thumbnail shows as soon as it arrives.
			m_list.Update();
		}
		//---------------------------------------------------------
		//---------------------------------------------------------
		private void LoadImages(Object state)
		{
			// Runs on a thread-pool thread and touches no control directly; each row update is
			// posted to the UI thread.
			ListViewItem[] items = state as ListViewItem[];

			foreach ( ListViewItem item in items )
			{
				AlbumInfo info = item.Tag as AlbumInfo;
				if ( info != null )
				{
					Image image = info.Thumbnail;//forces it to load
					
					// Stops once the view has no window handle or is being disposed, because
					// BeginInvoke needs a live handle. The check comes after the thumbnail read
					// because the view can close during that read.
					if ( !this.IsHandleCreated ||
						this.Disposing ||
						this.IsDisposed )
					{
						break;
					}

					// The handle can still go away between the check and the call; BeginInvoke
					// then throws InvalidOperationException, which ends the loop.
					try
					{
						this.BeginInvoke( new LoadAlbumImageInvoker(LoadAlbumImage),
							new object[] { item }
						);
					}
					catch ( InvalidOperationException )
					{
						break;
					}
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void RefreshTracks()
		{
			Cursor.Current = Cursors.WaitCursor;
			m_trackList.Items.Clear();

			ListViewAPI.SetRedraw( m_list, false );
			// The old track selection no longer applies; clearing it also disables the track
			// commands.
			SelectedTrack = null;
			if ( SelectedAlbum == null )
			{
				// With no album selected, the header and image revert to their defaults; otherwise
				// they follow the album.
				BottomSubHeaderText = "Selected Album";
				this.Image = null;
			}
			else
			{
				BottomSubHeaderText = SelectedAlbum.Title;
				this.Image = SelectedAlbum.Image;
				foreach ( SongInfo song in SelectedAlbum.Songs )
				{
					AddSongInfo( song );
				}
			}
			ListViewAPI.SetRedraw( m_list, true );

			Cursor.Current = Cursors.Default;
		}//--------------------------------------------------------

		//---------------------------------------------------------
		protected override void OnMediaAdded( MediaInfo media )
		{
			// Albums flagged as play lists are not shown here. Other albums are added with their
			// thumbnail loaded at once, unlike in LoadMedia.
			if ( media is AlbumInfo )
			{
				AlbumInfo album = media as AlbumInfo;
				if ( !album.PlayList )
				{
					AddAlbumInfo( album, true );
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnBeginMediaModified( MediaInfo media )
		{
			// Deselects rows up to and including the matching row, then puts a placeholder in its
			// text columns; OnEdit refuses to open a row whose title shows this placeholder.
			foreach ( ListViewItem item in m_list.Items )
			{
				item.Selected = false;
				if ( item.Tag == media )
				{
					item.SubItems[1].Text = "updating...";
					item.SubItems[2].Text = "updating...";
					item.SubItems[3].Text = "updating...";
					if ( item.SubItems.Count > 4 )
					{
						item.SubItems[4].Text = "updating...";
					}
					break;
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnMediaModified( MediaInfo media )
		{
			// Rows are matched by ID because the notification carries a new object; it replaces
			// the Tag, and the row's text and thumbnail are redrawn from it.
			if ( media is AlbumInfo )
			{
				foreach ( ListViewItem item in m_list.Items )
				{
					AlbumInfo album = item.Tag as AlbumInfo;
					if ( album != null && album.ID == media.ID )
					{
						item.Tag = media;
						SetAlbumItemText(item, true);
						if ( item.Selected )
						{
							// The new object differs by reference from the stored one, so
							// assigning it rebuilds the track list with the updated songs.
							SelectedAlbum = item.Tag as AlbumInfo;
						}
						break;
					}
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnMediaRemoved( int mediaID, string type )
		{
			// The type string chooses between album rows and rows in the current track list; any
			// other type is ignored, and the break stops at the first row with that ID.
			if ( type == "ALBUM" )
			{
				foreach ( ListViewItem item in m_list.Items )
				{
					AlbumInfo album = item.Tag as AlbumInfo;
					if ( album != null && album.ID == mediaID )
					{
						item.Remove();
						break;//Since there should only be one
					}
				}
			}
			else if ( type == "SONG" )
			{
				foreach ( ListViewItem item in m_trackList.Items )
				{
					SongInfo song = item.Tag as SongInfo;
					if ( song != null && song.ID == mediaID )
					{
						item.Remove();
						break;//Since there should only be one
					}
				}
			}
		}//--------------------------------------------------------

		//---------------------------------------------------------
		protected override void OnAllMediaRemoved( string type )
		{
			// The type is not checked: every album row is cleared, and the selection reset empties
			// the tracks.
			ClearList();
			SelectedAlbum = null;
		}//--------------------------------------------------------
		#endregion

		//---------------------------------------------------------
		private void OnItemDrag(object sender, ItemDragEventArgs e)
		{
			// Dragging albums carries all their songs, fetched on demand as in
			// OnSelectedAlbumChanged. OldAlbum stays null, so OnDragOverAlbum and OnDropAlbum do
			// not accept this drag on the album list.
			MoveTrackInfo moveInfo = new MoveTrackInfo();
			foreach ( ListViewItem item in m_list.SelectedItems )
			{
				AlbumInfo album = item.Tag as AlbumInfo;	
				if ( album.Songs.Count == 0 )
				{
					album = C4System.Instance.MediaManager.GetAlbumMediaInfo( album.ID );
					if ( album != null )
					{
						item.Tag = album;
					}
				}

				if ( album != null )
				{
					foreach ( SongInfo song in album.Songs )
					{
						moveInfo.Tracks.Add(song);
					}
				}
			}

			DoDragDrop( moveInfo, DragDropEffects.Copy );
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void OnTrackDrag(object sender, ItemDragEventArgs e)
		{
			if ( SelectedAlbum != null )
			{
				// A track drag records its source album in OldAlbum, and that is what makes it
				// droppable on another album row.
				MoveTrackInfo moveInfo = new MoveTrackInfo();
				foreach ( ListViewItem item in m_trackList.SelectedItems )
				{
					SongInfo song = item.Tag as SongInfo;
					if ( song != null )
					{
						moveInfo.Tracks.Add(song);
					}
				}

				// Nothing is dragged if no selected row holds a SongInfo.
				if ( moveInfo.Tracks.Count > 0 )
				{
					moveInfo.OldAlbum = SelectedAlbum;
					DoDragDrop( moveInfo, DragDropEffects.Copy | DragDropEffects.Move );
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void OnDragOverAlbum(object sender, DragEventArgs e)
		{
			MoveTrackInfo moveInfo = e.Data.GetData( typeof(MoveTrackInfo) ) as MoveTrackInfo;

			// The event gives screen coordinates, so they are converted to list coordinates to
			// find the row under the cursor.
			Point client = m_list.PointToClient( new Point(e.X, e.Y) );
			ListViewItem item = m_list.GetItemAt(client.X, client.Y);

			if ( moveInfo != null && item != null )
			{
				m_list.Focus();
				// Move is offered only over a row other than the source album; over the source
				// album, empty space or other data, Effect is not set here.
				if ( moveInfo.OldAlbum != null && item.Tag != moveInfo.OldAlbum )
				{
					item.Focused = true;
					e.Effect = DragDropEffects.Move;
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void OnDropAlbum(object sender, DragEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			MoveTrackInfo moveInfo = e.Data.GetData( typeof(MoveTrackInfo) ) as MoveTrackInfo;

			Point client = m_list.PointToClient( new Point(e.X, e.Y) );
			ListViewItem item = m_list.GetItemAt(client.X, client.Y);

			// Only drags carrying a source album, dropped on a row, are handled, which in this
			// view means track drags from OnTrackDrag.
			if ( moveInfo != null && item != null && moveInfo.OldAlbum != null )
			{
				AlbumInfo newAlbum = item.Tag as AlbumInfo;
				if ( newAlbum != null )
				{
					bool remove = false;
					// The tracks are first removed from the old album with a false final flag, the
					// flag DeleteTracks sets true only for a database-and-files delete. Each track
					// is then added to the target one by one.
					C4System.Instance.MediaManager.RemoveSongsFromAlbum( Device.ID, moveInfo.OldAlbum, moveInfo.Tracks, remove );
					foreach ( SongInfo song in moveInfo.Tracks )
					{
						C4System.Instance.MediaManager.AddSongToAlbum( newAlbum, song );
					}
				}
			}
			Cursor.Current = Cursors.Default;
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void OnEnterList(object sender, EventArgs e)
		{ 
			// Both lists share this handler, so the sender identifies which one gained focus.
			m_activeList = (sender as ListView);
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected void OnClickCombine( object sender, EventArgs e )
		{
			if ( m_list.SelectedItems.Count <= 1 )
			{
				return;
			}

			if ( Device == null )
			{
				return;
			}

			// The first selected album is the target; every other selected album is merged into
			// it.
			AlbumInfo info = m_list.SelectedItems[0].Tag as AlbumInfo;
			// The target's songs are loaded if it has none yet, as when an album is selected.
			if ( info.Songs.Count == 0 )
			{
				info = C4System.Instance.MediaManager.GetAlbumMediaInfo( info.ID );
				m_list.SelectedItems[0].Tag = info;
			}

			int totalTracks = 0;
			// The artist starts as the target's and becomes Various Artists once any source album
			// differs. Example: target A with sources A and B gives Various Artists; target A with
			// sources A and A keeps A.
			string artist = info.Artist;

			List<AlbumInfo> itemsToCombine = new List<AlbumInfo>();
			List<string> invalidItems = new List<string>();

			foreach ( ListViewItem item in m_list.SelectedItems )
			{
				AlbumInfo album = item.Tag as AlbumInfo;	

				if ( album != info )
				{
					if ( album == null )
					{
						// A row without an AlbumInfo is listed by its title column, and any such
						// row cancels the whole merge before anything changes.
						invalidItems.Add( item.SubItems[1].Text );
						continue;
					}

					if ( album.Songs.Count == 0 )
					{
						album = C4System.Instance.MediaManager.GetAlbumMediaInfo( album.ID );
						item.Tag = album;
					}

					// At this point totalTracks counts only the songs from the source albums.
					totalTracks += album.Songs.Count;
					itemsToCombine.Add( album );
					if ( string.Compare( album.Artist, artist ) != 0 )
					{
						artist = "Various Artists";
					}
				}
			}

			if ( invalidItems.Count > 0 )
			{
				StringWriter sw = new StringWriter();
				sw.WriteLine("One or more selected items cannot be combined:");
				foreach ( string itemText in invalidItems )
				{
					sw.WriteLine(itemText);
				}

				MessageBox.Show( this,
					sw.ToString(),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );

				return;
			}

			using ( Designer.Media.CombineForm form = new Quasario.Designer.Media.CombineForm() )
			{
				form.AlbumName = info.Title;
				form.Artist = artist;
				form.Genre = info.Genre;

				if ( form.ShowDialog(this) == DialogResult.OK )
				{
					Refresh();
					Cursor.Current = Cursors.WaitCursor;
					// Adds one progress step for each source album removal plus one for the final
					// album edit. Example: two sources with 10 and 5 songs give 15 + 3 = 18 steps.
					totalTracks += (itemsToCombine.Count+1);
					// The target's row index is kept and selected again once the worker has
					// finished or stopped.
					int selection = m_list.SelectedIndices[0];
					m_list.SelectedItems.Clear();

					ProgressDialog dialog = new ProgressDialog();
					dialog.Text = "Creating Compilation...";

					using ( BackgroundWorker worker = new BackgroundWorker() )
					{
						worker.WorkerSupportsCancellation = true;
						worker.DoWork +=new DoWorkEventHandler(combineWorker);
						// The array order must match the unpacking order in combineWorker.
						worker.RunWorkerAsync( new object[]{ totalTracks, info, itemsToCombine, form, dialog } );

						// This modal dialog blocks until the worker calls Complete or the user
						// cancels. Cancelling sets the cancellation flag, which combineWorker
						// checks between steps, and waits for the worker to stop.
						DialogResult result = dialog.ShowDialog( this );
						if ( result == DialogResult.Cancel )
						{
							//cancel
							worker.CancelAsync();
							// Messages are pumped while polling every 10 ms until the worker has
							// really stopped, so the window keeps painting during the wait.
							while ( worker.IsBusy )
							{
								Application.DoEvents();
								Thread.Sleep( 10 );
							}
						}

						// Selecting the target again fires OnSelectedAlbumChanged, which reloads
						// its songs when the album has none.
						m_list.SelectedIndices.Add( selection );

						Cursor.Current = Cursors.Default;
					}
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void combineWorker( object sender,DoWorkEventArgs dwea )
		{
			// Runs on the BackgroundWorker thread. First every source song is added to the target,
			// then the source albums are removed, then name, artist and genre from the form are
			// applied. Cancellation is checked before each step, so a cancel can leave songs added
			// while the source albums are still present.
			object[] args = dwea.Argument as object[];
			int totalTracks = (int)args[0];
			AlbumInfo info = args[1] as AlbumInfo;
			List<AlbumInfo> itemsToCombine = args[2] as List<AlbumInfo>;
			CombineForm form = args[3] as CombineForm;
			ProgressDialog dialog = args[4] as ProgressDialog;
			BackgroundWorker worker = sender as BackgroundWorker;

			Decimal progress = 0;

			foreach ( AlbumInfo album in itemsToCombine )
			{
				foreach ( SongInfo song in album.Songs )
				{
					if ( worker.CancellationPending )
					{
						dwea.Cancel = true;
						return;
					}
					C4System.Instance.MediaManager.AddSongToAlbum( info, song );
					// Decimal keeps the fraction; Decimal.ToInt32 then truncates, and Min caps the
					// value at 100. Example: step 5 of 18 gives 27.77, shown as 27.
					Decimal percent = Math.Min(((++progress)/totalTracks)*100, 100);
					dialog.ShowProgress( Decimal.ToInt32(percent) );
				}
			}

			foreach ( AlbumInfo album in itemsToCombine )
			{
				if ( worker.CancellationPending )
				{
					dwea.Cancel = true;
					return;
				}
				// Sources are removed only after all their songs have been added to the target.
				C4System.Instance.MediaManager.RemoveAlbumInfo( Device.ID, album, false ); //don't remove from file system
				Decimal percent = Math.Min(((++progress) / totalTracks) * 100, 100);
				dialog.ShowProgress( Decimal.ToInt32(percent) );
			}

			if ( worker.CancellationPending )
			{
				dwea.Cancel = true;
				return;
			}

			//set album name, artist, genre if we need to
			bool updateAlbum = false;
			// A form value changes the album only if it is non-empty and differs; an empty field
			// keeps the current value.
			if (!string.IsNullOrEmpty(form.AlbumName) &&
				form.AlbumName != info.Title)
			{
				info.Title = form.AlbumName;
				updateAlbum = true;
			}
			if (!string.IsNullOrEmpty(form.Artist) &&
				form.Artist != info.Artist)
			{
				info.Artist = form.Artist;
				updateAlbum = true;
			}
			if (!string.IsNullOrEmpty(form.Genre) &&
				form.Genre != info.Genre)
			{
				info.Genre = form.Genre;
				updateAlbum = true;
			}
			// The album edit is sent only if at least one field changed, and only then does it
			// count as the last progress step.
			if ( updateAlbum )
			{
				info.Songs.Clear();
				C4System.Instance.MediaManager.EditAlbumMedia( Device.ID, info );

				Decimal percent = Math.Min(((++progress) / totalTracks) * 100, 100);
				dialog.ShowProgress( Decimal.ToInt32(percent) );
			}

			dialog.Complete(); //forces dialog closed
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnEdit()
		{
			// Editing needs one selected row and a loaded album, and is refused while the row
			// shows the placeholder from OnBeginMediaModified.
			if ( m_list.SelectedItems.Count == 1 && SelectedAlbum != null )
			{
				if ( m_list.SelectedItems[0].SubItems[1].Text != "updating..." )
				{
					using ( EditAlbumForm form = new EditAlbumForm( Device.ID, SelectedAlbum, false, null, this.InitialDirectory ) )
					{
						form.ShowDialog(this);
						// The form can change the starting folder, which is carried over to the
						// next form.
						this.InitialDirectory = form.InitialDirectory;
					}
				}
				else
				{
					MessageBox.Show( this,
						"Please wait to edit media until the item is done updating.",
						Application.ProductName );
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnAdd()
		{
			// Copies a chosen local folder to the controller's audio path and then scans under
			// that folder's name.
			if ( !CheckMediaPath() )
				return;

			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "Select the folder containing the MP3 files you would like to copy.";
			dialog.SelectedPath = m_lastDirectory;
			dialog.ShowNewFolderButton = false;
			if ( dialog.ShowDialog(this) == DialogResult.OK )
			{
				// Scan and add are disabled before the copy starts.
				m_scanButton.Enabled = m_scanMenu.Enabled = false;
				m_addButton.Enabled = m_addMenu.Enabled = false;
				m_lastDirectory = dialog.SelectedPath;
				if ( Device != null )
				{
					string remotePath = C4System.Instance.MediaManager.GetNormalizeAudioPath( Device.MediaPath );
					C4System.Instance.FileManager.CopyDirectoryToController( dialog.SelectedPath, remotePath );
				}

				DirectoryInfo info = new DirectoryInfo(dialog.SelectedPath);
				// Only the folder's last path segment is passed to Scan, whereas OnScan passes
				// null.
				Scan( info.Name );
			}
			dialog.Dispose();
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnScan()
		{
			Scan( null );
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnStopScan()
		{
			(this.Device.Driver as IFileBasedMediaDriver).StopScan();
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnNew()
		{
			AlbumInfo album = new AlbumInfo();
			if ( album != null )
			{
				// A blank album is opened with the flag true, while editing an existing album
				// passes false.
				using ( EditAlbumForm form = new EditAlbumForm( Device.ID, album, true, null, this.InitialDirectory ) )
				{
					form.ShowDialog(this);
					this.InitialDirectory = form.InitialDirectory;
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected override void OnDelete()
		{
			// Deletes from the list that last had focus; if neither list has been entered yet,
			// nothing happens.
			if ( m_activeList == m_list )
			{
				DeleteAlbums();
			}
			else if ( m_activeList == m_trackList )
			{
				DeleteTracks();
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void OnActivateTrack(object sender, EventArgs e)
		{
			EditTrack();
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected void OnClickEditTrack( object sender, EventArgs e )
		{
			EditTrack();
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected void EditTrack()
		{
			// Only the first selected track is passed to the form, even when several are selected.
			if ( m_trackList.SelectedItems.Count > 0 )
			{
				ListViewItem item = m_trackList.SelectedItems[0];
				if ( item != null )
				{
					using ( EditAlbumForm form = new EditAlbumForm( Device.ID, SelectedAlbum, false, item.Tag as SongInfo, this.InitialDirectory ) )
					{
						form.ShowDialog(this);
						this.InitialDirectory = form.InitialDirectory;
					}
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		protected void OnClickPlay( object sender, EventArgs e )
		{
			// Needs a single selected track with a non-empty location. The path is made absolute,
			// normalized and opened through the shell with the program registered for its type;
			// any failure is shown in a message box.
			if ( SelectedTrack != null && SelectedTrack.Location.Length > 0 )
			{
				try
				{
					string localPath = C4System.Instance.MediaManager.GetAbsoluteAudioPath( Device, SelectedTrack.Location );
					localPath = C4System.Instance.MediaManager.GetNormalizeAudioPath( localPath );
					ProcessStartInfo info = new ProcessStartInfo();
					info.FileName = localPath;
					info.UseShellExecute = true;

					Process process = new Process();
					process.StartInfo = info;
					process.Start();
				}
				catch(Exception ex)
				{
					MessageBox.Show( this,
						ex.Message,
						"Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error );
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void DeleteAlbums()
		{
			int numSelected = m_list.SelectedItems.Count;
			if ( numSelected == 1 )
			{
				if ( SelectedAlbum != null )
				{
					// File deletion is offered unless the driver reports that it cannot edit
					// content; a non-file-based driver keeps the full scope.
					ModifyDeleteDialog.Scope allowedScope = ModifyDeleteDialog.Scope.DatabaseAndFiles;
					IFileBasedMediaDriver driver = Device.Driver as IFileBasedMediaDriver;
					if ( driver != null && driver.CanEditContent == false )
					{
						allowedScope = ModifyDeleteDialog.Scope.DatabaseOnlyFilesDisabled;
					}

					using ( ModifyDeleteDialog dialog = new ModifyDeleteDialog(
							  ModifyDeleteDialog.Mode.Delete,
							  allowedScope,
							  string.Format("the album '{0}' and all its tracks", SelectedAlbum.Title),
							  Device.Name
							  )
						  )
					{
						DialogResult result = dialog.ShowDialog( this );
						if ( result == DialogResult.OK )
						{
							// When file deletion is chosen but the device path is null, the user
							// must confirm a database-only outcome or the delete is abandoned.
							if ( dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles
								 && Device.MediaPath == null )
							{
								//MediaPath is set to null if the backend is offline
								if ( MessageBox.Show( this, 
										"The device you are trying to access appears to be offline.\n" +
										"The media will not be removed from the device.\n\n" +
										"Do you want to continue?", 
										Application.ProductName,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Warning )
									== DialogResult.No )
								{
									return;
								}
							}

							Cursor.Current = Cursors.WaitCursor;

							// The final flag is true only for a database-and-files delete.
							C4System.Instance.MediaManager.RemoveAlbumInfo(
								Device.ID,
								SelectedAlbum,
								dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles );

							Cursor.Current = Cursors.Default;
						}
					}
				}
			}
			else if ( numSelected > 1 )
			{
				// The dialog for several albums is created with database-only scope, and it is
				// narrowed further after OK if the driver cannot edit content.
				using ( ModifyDeleteDialog dialog = new ModifyDeleteDialog(
						  ModifyDeleteDialog.Mode.Delete,
						  ModifyDeleteDialog.Scope.DatabaseOnly,
						  string.Format("the {0} selected albums and their tracks", numSelected),
						  Device.Name
						  )
					  )
				{
					DialogResult result = dialog.ShowDialog( this );
					if ( result == DialogResult.OK )
					{
						IFileBasedMediaDriver driver = Device.Driver as IFileBasedMediaDriver;
						if ( driver != null && driver.CanEditContent == false )
						{
							dialog.ModifyScope = ModifyDeleteDialog.Scope.DatabaseOnlyFilesDisabled;
						}

						if ( dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles
							 && Device.MediaPath == null )
						{
							//MediaPath is set to null if the backend is offline
							if ( MessageBox.Show( this, 
									"The device you are trying to access appears to be offline.\n" +
									"The media will not be removed from the device.\n\n" +
									"Do you want to continue?", 
									Application.ProductName,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Warning )
								== DialogResult.No )
							{
								return;
							}
						}

						foreach ( ListViewItem item in m_list.SelectedItems )
						{
							AlbumInfo album = item.Tag as AlbumInfo;
							if ( album != null )
							{
								Cursor.Current = Cursors.WaitCursor;
								album.Songs.Add( new SongInfo() );
								// Each album is removed in its own call with the scope the dialog
								// returned.
								C4System.Instance.MediaManager.RemoveAlbumInfo(
									Device.ID,
									album,
									dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles );
								Cursor.Current = Cursors.Default;
							}
						}
					}
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void DeleteTracks()
		{
			int numTracks = m_trackList.SelectedItems.Count;
			if ( numTracks == 1 )
			{
				SongInfo track = m_trackList.SelectedItems[0].Tag as SongInfo;
				if ( track != null )
				{
					// The track dialogs are created with database-only scope for one track and for
					// several.
					using ( ModifyDeleteDialog dialog = new ModifyDeleteDialog(
							  ModifyDeleteDialog.Mode.Delete,
							  ModifyDeleteDialog.Scope.DatabaseOnly,
							  string.Format("the track '{0}'", track.Name),
							  Device.Name
							  )
						  )
					{
						DialogResult result = dialog.ShowDialog( this );
						if ( result == DialogResult.OK )
						{
							if ( dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles
								 && Device.MediaPath == null )
							{
								//MediaPath is set to null if the backend is offline
								if ( MessageBox.Show( this, 
										"The device you are trying to access appears to be offline.\n" +
										"The media will not be removed from the device.\n\n" +
										"Do you want to continue?", 
										Application.ProductName,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Warning )
									== DialogResult.No )
								{
									return;
								}
							}

							Cursor.Current = Cursors.WaitCursor;

							C4System.Instance.MediaManager.RemoveSongFromAlbum(
								Device.ID,
								SelectedAlbum,
								track,
								dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles );

							Cursor.Current = Cursors.Default;
						}
					}
				}
			}
			else if ( numTracks > 1 )
			{
				using ( ModifyDeleteDialog dialog = new ModifyDeleteDialog(
						  ModifyDeleteDialog.Mode.Delete,
						  ModifyDeleteDialog.Scope.DatabaseOnly,
						  string.Format("the {0} selected tracks", numTracks),
						  Device.Name
						  )
					  )
				{
					DialogResult result = dialog.ShowDialog( this );
					if ( result == DialogResult.OK )
					{
						if ( dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles
							 && Device.MediaPath == null )
						{
							//MediaPath is set to null if the backend is offline
							if ( MessageBox.Show( this, 
									"The device you are trying to access appears to be offline.\n" +
									"The media will not be removed from the device.\n\n" +
									"Do you want to continue?", 
									Application.ProductName,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Warning )
								== DialogResult.No )
							{
								return;
							}
						}

						// All selected tracks are collected so they are removed from the album in
						// one call.
						ArrayList songs = new ArrayList();
						foreach ( ListViewItem item in m_trackList.SelectedItems )
						{
							SongInfo track = item.Tag as SongInfo;
							if ( track != null )
							{
								songs.Add( track );
							}
						}

						Cursor.Current = Cursors.WaitCursor;
						C4System.Instance.MediaManager.RemoveSongsFromAlbum(
							Device.ID,
							SelectedAlbum,
							songs,
							dialog.ModifyScope == ModifyDeleteDialog.Scope.DatabaseAndFiles );

						Cursor.Current = Cursors.Default;
					}
				}
			}
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// A new column sorts ascending, and clicking the same column again toggles the order.
			// Example: Artist, Artist, Genre gives ascending, descending, ascending.
			if (e.Column != m_sortColumnTop)
			{
				m_sortColumnTop = e.Column;
				m_list.Sorting = SortOrder.Ascending;
			}
			else if (m_list.Sorting == SortOrder.Ascending)
			{
				m_list.Sorting = SortOrder.Descending;
			}
			else
			{
				m_list.Sorting = SortOrder.Ascending;
			}
			// Column 4 (Tracks) compares as numbers and the others as text; assigning a new
			// comparer re-sorts the list.
			m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting, e.Column == 4 ? SortType.SortTypeNumeric : SortType.SortTypeAlpha);

			Cursor.Current = Cursors.Default;
		}//--------------------------------------------------------
		//---------------------------------------------------------
		private void OnColumnClickBottomList(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// Same toggle rule as the album list, tracked separately in m_sortColumnBottom.
			if (e.Column != m_sortColumnBottom)
			{
				m_sortColumnBottom = e.Column;
				m_trackList.Sorting = SortOrder.Ascending;
			}
			else if (m_trackList.Sorting == SortOrder.Ascending)
			{
				m_trackList.Sorting = SortOrder.Descending;
			}
			else
			{
				m_trackList.Sorting = SortOrder.Ascending;
			}
			// Column 0 (#) compares as numbers and the others as text.
			m_trackList.ListViewItemSorter = new ListViewItemComparer(e.Column, m_trackList.Sorting, e.Column == 0 ? SortType.SortTypeNumeric : SortType.SortTypeAlpha);

			Cursor.Current = Cursors.Default;
		}//--------------------------------------------------------
	}
}
