/*
 * Shows a device's albums and movies in a top list and the details of one selected item in a
 * bottom panel. LoadMedia fills the list from the media manager without thumbnails, then a
 * thread-pool worker walks a snapshot of the rows and marshals each thumbnail assignment back to
 * the UI thread. Selection changes go through the SelectedMedia property, which switches between a
 * CD panel and a DVD panel and re-evaluates which commands are enabled. Media-manager
 * notifications add, replace or remove rows, and an "updating..." marker placed before a
 * modification blocks editing of that row until it is replaced.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Displays a list-based view of movie/album media.
	/// </summary>
	public class DigitalMediaView : Quasario.Designer.Media.MediaViewBase
	{
		/// <summary>
		/// Delegate used to queue updates of list item information.
		/// </summary>
		private delegate void LoadImageInvoker(ListViewItem item);
		
		#region Controls

        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private System.ComponentModel.IContainer components;
		private Quasario.Designer.Media.DVDPanel m_dvdPanel;
		private Quasario.Designer.Media.CDPanel m_cdPanel;

		#endregion
		#region Fields

		/// <summary>
		/// Get the selected media object.
		/// </summary>
		private Quasario.Client.MediaInfo m_info = null;
        /// <summary>
        /// The column to sort by on the top list.
        /// </summary>
        private int m_sortColumnTop = -1;
		#endregion

		/// <summary>
		/// Required for designer/serialization support.
		/// </summary>
		public DigitalMediaView()
		{
		}

		/// <summary>
		/// Construct a view.
		/// </summary>
		public DigitalMediaView( Quasario.Client.Device device )
			: base(device)
		{
            // InitializeComponent has to run first because it adds the Art, Type and Title columns
            // to the base list and wires the selection and column-click handlers used below.
            InitializeComponent();
			m_contextMenu.MenuItems.Remove( m_addMenu );
			m_contextMenu.MenuItems.Remove( m_newMenu );
			m_contextMenu.MenuItems.Remove( m_searchMenu );
			// After the three named removals, this also drops whatever item is now last in the
			// context menu.
			m_contextMenu.MenuItems.RemoveAt( m_contextMenu.MenuItems.Count - 1 );
			// The DVD panel is anchored rather than docked, so it keeps its own height and the
			// auto-scrolling client panel can scroll it; the CD panel fills the client area
			// instead.
			m_dvdPanel = new DVDPanel();
			m_dvdPanel.Left = 1;
			m_dvdPanel.Width = m_clientPanel.Width - 1;
			m_dvdPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_dvdPanel.Visible = false;
			m_cdPanel = new CDPanel();
			m_cdPanel.Dock = DockStyle.Fill;
			m_cdPanel.Visible = false;

			m_clientPanel.Controls.Add( m_dvdPanel );
			m_clientPanel.Controls.Add( m_cdPanel );
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing ) // only managed objects
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Initialize the designer controls.
		/// </summary>
		private void InitializeComponent()
		{
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedDiscChanged);
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
            // 
            // m_editButton
            // 
            this.m_editButton.Location = new System.Drawing.Point(310, 2);
            this.m_editButton.Visible = false;
            // 
            // m_deleteButton
            // 
            this.m_deleteButton.Location = new System.Drawing.Point(516, 2);
            // 
            // m_newButton
            // 
            this.m_newButton.Location = new System.Drawing.Point(446, 2);
            this.m_newButton.Size = new System.Drawing.Size(64, 19);
            this.m_newButton.Text = "New CD...";
            this.m_newButton.Visible = false;
            // 
            // m_addButton
            // 
            this.m_addButton.Location = new System.Drawing.Point(370, 2);
            this.m_addButton.Size = new System.Drawing.Size(72, 19);
            this.m_addButton.Text = "New DVD...";
            this.m_addButton.Visible = false;
            // 
            // m_searchButton
            // 
            this.m_searchButton.Location = new System.Drawing.Point(248, 2);
            this.m_searchButton.Visible = false;
            // 
            // m_scanButton
            // 
            this.m_scanButton.Visible = true;
            // 
            // m_clientPanel
            // 
            this.m_clientPanel.AutoScroll = true;
            this.m_clientPanel.BackColor = System.Drawing.Color.White;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Art";
            this.columnHeader1.Width = 32;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Title";
            this.columnHeader3.Width = 350;
            // 
            // DigitalMediaView
            // 
            this.BottomSubHeaderText = "Selected Media";
            this.Name = "DigitalMediaView";
            this.TopSubHeaderText = "Media";
            this.ResumeLayout(false);

        }

		/// <summary>
        /// Handle when a new disc in the top list is selected.  Create the bottom panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSelectedDiscChanged( object sender, EventArgs e)
		{
			// Zero or several selected rows clear the details, and UpdateCommandState then decides
			// from the selection count.
			if (m_list.SelectedItems.Count == 1 )
			{
				AlbumInfo info = m_list.SelectedItems[0].Tag as AlbumInfo;
				
				// A row whose album has no songs is treated as a summary and fetched in full once;
				// the fetched object replaces the row's Tag, so reselecting the row skips the
				// fetch. If the fetch returns null, the summary is kept and shown.
				if( info != null && info.Songs.Count == 0 )
				{
					info = C4System.Instance.MediaManager.GetAlbumMediaInfo( info.ID ) as AlbumInfo;
					if( info != null )
					{
						m_list.SelectedItems[0].Tag = info;
					}
				}

				SelectedMedia = m_list.SelectedItems[0].Tag as MediaInfo;
			}
			else
			{
                SelectedMedia = null;
			}
		}

		/// <summary>
		/// Gets/sets the selected media info object being displayed on the right side.
		/// </summary>
		private Quasario.Client.MediaInfo SelectedMedia
		{
			get
			{
				return m_info;
			}
			set
			{
				// Details are rebuilt only when the object changes, but command state is refreshed
				// on every set, because the selection count can change while the value stays null,
				// for example going from two selected rows to none.
				if( !Object.ReferenceEquals( m_info, value ))
				{
					m_info = value;
					RefreshDetails();
				}
				UpdateCommandState();
			}
		}

		/// <summary>
		/// Updates the enabled state of the user interface command menus.
		/// </summary>
		protected override void UpdateCommandState()
		{
			// Edit and Delete both on when one media object is selected; both off for one row
			// without media; only Delete on for several rows; both off for no selection.
			if( SelectedMedia != null )
			{
				m_editButton.Enabled = m_editMenu.Enabled = true;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
			}
			else if ( m_list.SelectedItems.Count == 1 )
			{
				m_editButton.Enabled = m_editMenu.Enabled = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
			}
			else if( m_list.SelectedItems.Count > 1 )
			{
				m_editButton.Enabled = m_editMenu.Enabled = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
			}
			else
			{
				m_editButton.Enabled = m_editMenu.Enabled = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
			}
		}
		
		/// <summary>
		/// Add the given info to the list.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="loadThumbnail"></param>
		private void AddMediaInfo( MediaInfo info, bool loadThumbnail )
		{
			// The row is added first with placeholder cells in grey text, then its cells are
			// replaced by type and title.
			ListViewItem lvi = new ListViewItem( new string[] { " ", "", "empty" } );
			lvi.ForeColor = SystemColors.GrayText;

			m_list.Items.Add(lvi);
			
			Cursor.Current = Cursors.WaitCursor;
			lvi.SubItems.Clear();
			if( info is MovieInfo )
			{
				MovieInfo movie = info as MovieInfo; 
				lvi.SubItems.AddRange( new string[] { "Movie", movie.Title } );
				// With loadThumbnail false, the image is left for the background LoadImages pass;
				// notifications pass true and load it immediately.
				if( loadThumbnail )
				{
					if (movie.Thumbnail != null)
					{
						lvi.Text = "";
						lvi.ImageIndex = m_list.SmallImageList.Images.Add( movie.Thumbnail, Color.Transparent );
					}
					else
					{
						lvi.Text = " ";
						lvi.ImageIndex = -1;
					}
				}
				lvi.Tag = movie;
			}
			else if( info is AlbumInfo )
			{
				AlbumInfo album = info as AlbumInfo;
				lvi.SubItems.AddRange( new string[] { "Album", album.Title } );
				if (loadThumbnail)
				{
					if (album.Thumbnail != null)
					{
						lvi.Text = "";
						lvi.ImageIndex = m_list.SmallImageList.Images.Add(album.Thumbnail, Color.Transparent);
					}
					else
					{
						lvi.Text = " ";
						lvi.ImageIndex = -1;
					}
				}

				lvi.Tag = album;
			}

			// Only if the new row is already the single selected row does the details panel switch
			// to it.
			if (m_list.SelectedItems.Count == 1 && lvi.Selected)
			{
				SelectedMedia = lvi.Tag as MediaInfo;
			}

			Cursor.Current = Cursors.Default;
		}

		
		/// <summary>
		/// Load the list of assigned media files for the device.
		/// </summary>
		protected override void LoadMedia()
		{
			Cursor.Current = Cursors.WaitCursor;
			ClearList();

			// Scanning is offered only when the controller is not emulated.
			m_scanButton.Enabled = m_scanMenu.Enabled = !C4System.Instance.Controller.Emulated;

			SelectedMedia = null;

            // Painting stays off while rows are added in bulk, so each exit path, including the
            // early return below, has to turn redraw back on or the list stays frozen.
            Quasario.Designer.Controls.ListViewAPI.SetRedraw( m_list, false );
			if( Device != null )
			{
				ArrayList albumInfos = C4System.Instance.MediaManager.GetAlbumMediaByDevice( Device.ID, true );
				ArrayList movieInfos = C4System.Instance.MediaManager.GetMovieMediaByDevice( Device.ID );

				// If either query returns null, the list is left empty and the user is told the
				// manager is not responding.
				if( albumInfos == null || movieInfos == null )
				{
					Quasario.Designer.Controls.ListViewAPI.SetRedraw( m_list, true );
					Cursor.Current = Cursors.Default;
					MessageBox.Show( this, "Media Manager is not responding.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				foreach( AlbumInfo item in albumInfos )
				{
					AddMediaInfo( item, false );
				}

				foreach( MovieInfo item in movieInfos )
				{
					AddMediaInfo( item, false );
				}
			}

			if( m_list.Items.Count > 0 )
			{
				// The worker gets a copied array of rows rather than the live collection, so later
				// adds or removals on the UI thread do not change what it iterates.
				ListViewItem[] items = new ListViewItem[m_list.Items.Count];
				m_list.Items.CopyTo( items, 0 );
                ThreadPool.QueueUserWorkItem( new WaitCallback( LoadImages ), items );
			}
            Quasario.Designer.Controls.ListViewAPI.SetRedraw( m_list, true );

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Load the image for the given item.
		/// </summary>
		/// <param name="item"></param>
		private void LoadImage( ListViewItem item )
		{
			// Runs on the UI thread via BeginInvoke from LoadImages. Every thumbnail found is
			// appended to the shared small image list and the row takes the new index; with no
			// thumbnail the row shows a single space and no image.
			MediaInfo media = item.Tag as MediaInfo;

			if( media != null )
			{
				Image thumbnail = null;
				if( media is AlbumInfo )
				{
					thumbnail = (media as AlbumInfo).Thumbnail;
				}
				else if( media is MovieInfo )
				{
					thumbnail = (media as MovieInfo).Thumbnail;
				}

				if (thumbnail != null)
				{
					item.Text = "";
					item.ImageIndex = m_list.SmallImageList.Images.Add(thumbnail, Color.Transparent);
				}
				else
				{
					item.Text = " ";
					item.ImageIndex = -1;
				}
			}
			m_list.Update();
		}


		/// <summary>
		/// Load the images for the list.
		/// </summary>
		/// <param name="state"></param>
		private void LoadImages( object state )
		{
			// Runs on a thread-pool thread and never touches the list directly; each row with
			// MediaInfo in its Tag is posted to LoadImage. Rows whose Tag is null or not MediaInfo
			// are skipped.
			ListViewItem[] items = state as ListViewItem[];

			foreach( ListViewItem item in items )
			{
				if( item.Tag != null )
				{
					MediaInfo media = item.Tag as MediaInfo;
					if( media != null )
					{
						if ( media is AlbumInfo )
						{
							Image image = (media as AlbumInfo).Thumbnail;
						}
						else if ( media is MovieInfo )
						{
							Image image = (media as MovieInfo).Thumbnail;
						}

						// The whole pass stops at the first row found while the view has no handle
						// or is being disposed, and also when BeginInvoke throws because the
						// handle was destroyed meanwhile.
						if( this.IsHandleCreated && !this.Disposing && !this.IsDisposed )
						{
							try
							{
								this.BeginInvoke( new LoadImageInvoker( LoadImage ), new object[] {item} );
							}
							catch( InvalidOperationException )
							{
								return;
							}
						}
						else
						{
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when new media is added.
		/// </summary>
		protected override void OnMediaAdded( MediaInfo media )
		{
			// Only albums and movies are shown; other media types are ignored.
			if( media is AlbumInfo || media is MovieInfo )
			{
				AddMediaInfo( media, true );
			}
		}

		/// <summary>
		/// Called when media has been modified.
		/// </summary>
		protected override void OnMediaModified( MediaInfo media )
		{
			if( media is AlbumInfo || media is MovieInfo )
			{
				// An existing row with the same ID is removed and a fresh row is appended, so the
				// modified item moves to the end of the unsorted list. If no row matches, the item
				// is simply added.
				foreach (ListViewItem item in m_list.Items )
				{
					MediaInfo info = item.Tag as MediaInfo;
					if (info != null && info.ID == media.ID)
					{
						OnMediaRemoved(media.ID, media is AlbumInfo ? "ALBUM" : "MOVIE");
						break;
					}
				}
				AddMediaInfo( media, true );
			}
		}

		/// <summary>
		/// Called before media is modified.
		/// </summary>
		/// <param name="media"></param>
		protected override void OnBeginMediaModified( MediaInfo media )
		{
			// Rows are matched by object reference, not by ID. The first match gets "updating..."
			// in its third cell, which OnEdit checks, and the details panels are hidden.
			foreach( ListViewItem item in m_list.Items )
			{
				if( item.Tag == media )
				{
					item.SubItems[2].Text = "updating...";
					Image = null;
					m_dvdPanel.Hide();
					m_cdPanel.Hide();
					return;
				}
			}
		}

		/// <summary>
		/// Called when media has been removed.
		/// </summary>
		protected override void OnMediaRemoved( int mediaID, string type )
		{
			// Only the first row with a matching ID is removed, and the selection is cleared
			// whether or not a row was found.
			foreach( ListViewItem item in m_list.Items )
			{
				MediaInfo info = item.Tag as MediaInfo;
				if( info != null && info.ID == mediaID )
				{
					m_list.Items.Remove( item );
					break;
				}
			}
			SelectedMedia = null;
		}

		/// <summary>
		/// Called when all albums should be reloaded.
		/// </summary>
		protected override void OnAllMediaRemoved( string type )
		{
			// "ALL" just empties the list; any other type reloads everything from the media
			// manager.
			if( type == "ALL" )
			{
				m_list.Items.Clear();
			}
			else
			{
				LoadMedia();
			}
		}
		
		#region Button/Menu actions.

		/// <summary>
		/// Implementation of the Edit button/menu action.
		/// </summary>
		protected override void OnEdit()
		{
			AlbumInfo album = SelectedMedia as AlbumInfo;
			MovieInfo movie = SelectedMedia as MovieInfo;

			// The third cell of the first selected row still showing "updating..." means a
			// modification is in progress, so editing is refused.
			if( album != null && m_list.SelectedItems.Count > 0 )
			{
				if( m_list.SelectedItems[0].SubItems[2].Text != "updating..." )
				{
					EditAlbumForm dlg = new EditAlbumForm( Device.ID, album, false, null, InitialDirectory );
					dlg.ShowDialog( this );
					// The dialog's last-used folder is carried back so the next edit dialog opens
					// in the same place.
					InitialDirectory = dlg.InitialDirectory;
					dlg.Dispose();
				}
				else
				{
					MessageBox.Show( this, "Please wait to edit media until the item is done updating.", Application.ProductName );
				}
			}
			else if( movie != null && m_list.SelectedItems.Count > 0 )
			{
				if( m_list.SelectedItems[0].SubItems[2].Text != "updating..." )
				{
					EditMovieForm dlg = new EditMovieForm( Device.ID, movie, false, true, InitialDirectory );
					dlg.ShowDialog( this );
					InitialDirectory = dlg.InitialDirectory;
					dlg.Dispose();
				}
				else
				{
					MessageBox.Show( this, "Please wait to edit media until the item is done updating.", Application.ProductName );
				}
			}
		}

		protected override void OnScan()
		{
			Scan( null );
		}

		/// <summary>
		/// Scan has been pressed while a scan is being performed.
		/// </summary>
		protected override void OnStopScan()
		{
			(Device.Driver as IFileBasedMediaDriver).StopScan();
		}
		

		/// <summary>
		/// Implementation of the delte button/menu action.
		/// </summary>
		protected override void OnDelete()
		{
			// Only a single selection gets a prompt naming the item; any other count, including
			// zero, gets the generic prompt and removes each selected album or movie in turn.
			if( m_list.SelectedItems.Count == 1 )
			{
				ListViewItem lvi = m_list.SelectedItems[0];
				MovieInfo movie = lvi.Tag as MovieInfo;
				AlbumInfo album = lvi.Tag as AlbumInfo;
				if( movie != null )
				{
					if( DialogResult.Yes == MessageBox.Show( this, 
						String.Format("Are you sure you want to delete \"{0}\"?", movie.Title), 
						Application.ProductName, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Exclamation ) )
					{
						C4System.Instance.MediaManager.RemoveMovieInfo(Device.ID, movie );
					}
				}
				else if( album != null )
				{
					if( DialogResult.Yes == MessageBox.Show( this, 
						String.Format("Are you sure you want to delete \"{0}\"?", album.Title), 
						Application.ProductName, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Exclamation ) )
					{
						C4System.Instance.MediaManager.RemoveAlbumInfo(Device.ID, album );
					}
				}
			}
			else
			{
				if( DialogResult.Yes == MessageBox.Show( this, 
					String.Format("Are you sure you want to delete the selected items?"),
					Application.ProductName, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Exclamation ) )
				{
					Cursor.Current = Cursors.WaitCursor;
					foreach( ListViewItem item in m_list.SelectedItems )
					{
						if( item.Tag is AlbumInfo )
						{
							C4System.Instance.MediaManager.RemoveAlbumInfo(Device.ID, item.Tag as AlbumInfo );
						}
						else if( item.Tag is MovieInfo )
						{
							C4System.Instance.MediaManager.RemoveMovieInfo(Device.ID, item.Tag as MovieInfo );
						}
					}
					Cursor.Current = Cursors.Default;
				}
			}
		}

		private void RefreshDetails()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Null hides both panels and resets the header; an album fills the CD panel and a
			// movie fills the DVD panel, each showing its title and image.
			if (SelectedMedia == null)
			{
				BottomSubHeaderText = "Selected Media";
				Image = null;
				m_dvdPanel.Hide();
				m_cdPanel.Hide();
			}
			else if ( SelectedMedia is AlbumInfo )
			{
				AlbumInfo album = SelectedMedia as AlbumInfo;
				
				BottomSubHeaderText = album.Title;
				Image = album.Image;
				m_cdPanel.SetInfo( album );
				m_cdPanel.Show();
				m_dvdPanel.Hide();
			}
			else if ( SelectedMedia is MovieInfo )
			{
				MovieInfo movie = SelectedMedia as MovieInfo;
				
				BottomSubHeaderText = movie.Title;
				Image = movie.Image;
				m_dvdPanel.SetInfo(movie);
				// Turning AutoScroll off and on again makes the client panel recompute its scroll
				// range for the DVD panel's new contents.
				m_clientPanel.AutoScroll = false;
				m_clientPanel.AutoScroll = true;
				m_dvdPanel.Show();
				m_cdPanel.Hide();
			}
			Cursor.Current = Cursors.Default;
		}
        /// <summary>
        /// Sort the top list according to the given column
        /// </summary>
        private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

            // Clicking a new column sorts it ascending; clicking the same column again toggles the
            // order, so two clicks on Title give ascending then descending.
            if( e.Column != m_sortColumnTop )
            {
                m_sortColumnTop = e.Column;
                m_list.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (m_list.Sorting == SortOrder.Ascending)
                {
                    m_list.Sorting = SortOrder.Descending;
                }
                else
                {
                    m_list.Sorting = SortOrder.Ascending;
                }
            }

            // Set the ListViewItemSorter property to a new ListViewItemComparer object.
            m_list.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer( e.Column, m_list.Sorting, Quasario.Designer.Controls.SortType.Normal );

			Cursor.Current = Cursors.Default;
		}
		#endregion
	}
}
