/*
 * Shows a disc changer as one list row per slot and fills the rows with CD (album) or DVD (movie)
 * info from the media manager. Column 1 of each row holds the slot number, and the code uses it to
 * find rows by location. A row's Tag holds its MediaInfo, or null for an empty slot. Selecting
 * exactly one row sets SelectedMedia, which shows the CD or DVD detail panel and re-enables the
 * buttons and menus. Thumbnails are read on a pool thread and applied on the UI thread through
 * BeginInvoke. Add, modify and remove notifications update rows in place, by slot number or by
 * media ID.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Summary description for DiscChangerView.
	/// </summary>
	public class DiscChangerView : MediaViewBase
	{
		/// <summary>
		/// Top list columns in order: Art, #, Type, Title, Artist(s), Genre. Sub-item 1 is the slot
		/// number, 2 is the type or "empty", and 3 onward hold the details that
		/// OnBeginMediaModified and OnMediaRemoved overwrite.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Only one of the two detail panels is visible at a time, chosen by RefreshDetails from
		/// the runtime type of SelectedMedia.
		/// </summary>
		private DVDPanel m_dvdPanel;
		private CDPanel m_cdPanel;
		/// <summary>
		/// Backing field for SelectedMedia; null when no single filled slot is selected.
		/// </summary>
		private MediaInfo m_info;
		/// <summary>
		/// Starts at -1 so the first header click counts as a new column and sorts ascending.
		/// </summary>
		private int m_sortColumnTop = -1;

		/// <summary>
		/// The list, buttons, menus and client panel are inherited; InitializeComponent adds the
		/// columns and wires the list's column-click and selection handlers.
		/// </summary>
		public DiscChangerView(Device device) : base(device)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// change base menu item labels to be more specific
			m_addMenu.Text = "New DVD...";
			// The inherited menu pair is reused: m_addMenu creates a DVD (OnAdd) and m_newMenu
			// creates a CD (OnNew).
			m_newMenu.Text = "New CD...";
			m_contextMenu.MenuItems.Remove(m_addMenu);
			// m_addMenu is removed first and then inserted at m_newMenu's current index, so the
			// DVD item appears just before the CD item.
			m_contextMenu.MenuItems.Add(m_newMenu.Index, m_addMenu);

			// create panels based on content type
			m_dvdPanel = new DVDPanel();
			m_dvdPanel.Left = 1;
			// The DVD panel is not docked: it is anchored left, right and top and keeps its own
			// height, so the auto-scrolling client panel can scroll it vertically.
			m_dvdPanel.Width = m_clientPanel.Width - 1;
			m_dvdPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_dvdPanel.Visible = false;

			m_cdPanel = new CDPanel();
			// The CD panel fills the client area, and its own track list does the scrolling.
			m_cdPanel.Dock = DockStyle.Fill;
			m_cdPanel.Visible = false;

			// Both panels start hidden; RefreshDetails shows at most one of them.
			m_clientPanel.Controls.Add(m_dvdPanel);
			m_clientPanel.Controls.Add(m_cdPanel);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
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
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader1,
																					  this.columnHeader2,
																					  this.columnHeader3,
																					  this.columnHeader4,
																					  this.columnHeader5,
																					  this.columnHeader6});
			this.m_list.Name = "m_list";
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedDiscChanged);
			this.m_editButton.Location = new System.Drawing.Point(300, 2);
			this.m_editButton.Name = "m_editButton";
			this.m_deleteButton.Location = new System.Drawing.Point(504, 2);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_newButton.Location = new System.Drawing.Point(436, 2);
			this.m_newButton.Name = "m_newButton";
			this.m_newButton.Size = new System.Drawing.Size(64, 19);
			this.m_newButton.Text = "New CD...";
			this.m_addButton.Location = new System.Drawing.Point(360, 2);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new System.Drawing.Size(72, 19);
			this.m_addButton.Text = "New DVD...";
			this.m_searchButton.Location = new System.Drawing.Point(592, 2);
			this.m_searchButton.Name = "m_searchButton";		
			this.m_scanButton.Name = "m_scanButton";			
			this.m_clientPanel.AutoScroll = true;
			this.m_clientPanel.BackColor = System.Drawing.Color.White;
			this.m_clientPanel.DockPadding.Left = 1;
			this.m_clientPanel.Name = "m_clientPanel";
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Art";
			this.columnHeader1.Width = 32;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "#";
			this.columnHeader2.Width = 32;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Type";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Title";
			this.columnHeader4.Width = 232;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Artist(s)";
			this.columnHeader5.Width = 267;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Genre";
			this.columnHeader6.Width = 90;
			this.BottomSubHeaderText = "Selected Disc";
			// 
			// Name
			// 
			this.Name = "DiscChangerView";
			this.TopSubHeaderText = "Discs";

		}
		#endregion

		private void OnSelectedDiscChanged(object sender, EventArgs e)
		{
			// A multi-selection, an empty selection, or one empty slot (Tag null) all map to null.
			if (m_list.SelectedItems.Count == 1) 
			{
				SelectedMedia = m_list.SelectedItems[0].Tag as MediaInfo;
			} 
			else 
			{
				SelectedMedia = null;
			}
		}

		/// <summary>
		/// The setter refreshes the details only when the reference changes, but it always updates
		/// the command state. For example, going from one empty slot to two leaves the value null
		/// yet still changes which commands apply.
		/// </summary>
		private MediaInfo SelectedMedia 
		{
			get 
			{
				return m_info;
			}
			set 
			{
				if (m_info != value) 
				{
					m_info = value;
					RefreshDetails();
				}

				UpdateCommandState();
			}
		}

		/// <summary>
		/// Four cases. Media selected: edit, delete and search. One empty slot: new CD, new DVD and
		/// search. Several rows: delete and search. Nothing selected: only search. For example,
		/// selecting an empty slot on a CD-only changer first enables both new commands, then the
		/// MediaTypes check below turns off the DVD one.
		/// </summary>
		protected override void UpdateCommandState() 
		{
			// update enabled state of toolbar buttons and menu items
			if (SelectedMedia != null) 
			{
				m_editButton.Enabled = m_editMenu.Enabled = true;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
				m_newButton.Enabled = m_newMenu.Enabled = false;
				m_addButton.Enabled = m_addMenu.Enabled = false;
				m_searchButton.Enabled = m_searchMenu.Enabled = true;
			}
			else if (m_list.SelectedItems.Count == 1) 
			{
				m_editButton.Enabled = m_editMenu.Enabled = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
				m_newButton.Enabled = m_newMenu.Enabled = true;
				m_addButton.Enabled = m_addMenu.Enabled = true;
				m_searchButton.Enabled = m_searchMenu.Enabled = true;
			}
			else if (m_list.SelectedItems.Count > 1) 
			{
				m_editButton.Enabled = m_editMenu.Enabled = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
				m_newButton.Enabled = m_newMenu.Enabled = false;
				m_addButton.Enabled = m_addMenu.Enabled = false;
				m_searchButton.Enabled = m_searchMenu.Enabled = true;
			} 
		    else 
			{
				m_editButton.Enabled = m_editMenu.Enabled = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
				m_newButton.Enabled = m_newMenu.Enabled = m_list.SelectedItems.Count == 1;
				m_addButton.Enabled = m_addMenu.Enabled = m_list.SelectedItems.Count == 1;
				m_searchButton.Enabled = m_searchMenu.Enabled = true;
			}

			if (Device != null) 
			{
				// MediaTypes is a flag set; each creation command stays enabled only if the
				// changer supports that disc type.
				if ((Device.MediaTypes & MediaType.DVD) != MediaType.DVD)
					m_addButton.Enabled = m_addMenu.Enabled = false;

				if ((Device.MediaTypes & MediaType.CD) != MediaType.CD)
					m_newButton.Enabled = m_newMenu.Enabled = false;
			}
		}

		/// <summary>
		/// Linear scan for the first row whose column 1 parses to the given slot. A row whose text
		/// does not parse is compared as 0. Returns null if no row matches.
		/// </summary>
		private ListViewItem GetItemAtLocation(int location) 
		{
			foreach (ListViewItem item in m_list.Items) 
			{
				int itemLocation = 0;

				try 
				{
					itemLocation = Convert.ToInt32(item.SubItems[1].Text);
				}
				catch (Exception) 
				{ }

				if (itemLocation == location)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Fills the existing row for info's slot; it never adds rows. A Location that does not
		/// parse becomes 0. The rows from LoadMedia are numbered from 1, so such info matches none
		/// of them and is not shown.
		/// </summary>
		private void AddMediaInfo(MediaInfo info, bool loadThumbnail) 
		{
			int location = 0;

			try 
			{
				location = Convert.ToInt32(info.Location);
			}
			catch (Exception) 
			{
				location = 0;
			}

			ListViewItem item = GetItemAtLocation(location);

			if (item != null) 
			{
				Cursor.Current = Cursors.WaitCursor;

				// The old values are cleared before the fresh sub-items are added. The row keeps
				// its gray ForeColor.
				item.SubItems.Clear();

				if (info is MovieInfo) 
				{
					MovieInfo movie = info as MovieInfo;
					item.SubItems.AddRange(
						new string[] { movie.Location, "DVD", movie.Title, movie.Cast, movie.Genre });

					// LoadMedia passes false because LoadImages fills thumbnails later;
					// notifications pass true and set the art at once.
					if (loadThumbnail) 
					{
						if (movie.Thumbnail != null) 
						{
							// An empty text shows only the image; a single space with ImageIndex
							// -1 leaves the Art cell blank.
							item.Text = "";
							// Images.Add returns the index of the newly added image in the small
							// image list.
							item.ImageIndex = m_list.SmallImageList.Images.Add(movie.Thumbnail, Color.Transparent);
						} 
					    else 
						{
							item.Text = " ";
							item.ImageIndex = -1;
						}
					}

					item.Tag = movie;
				}
				else if (info is AlbumInfo) 
				{
					AlbumInfo album = info as AlbumInfo;
					item.SubItems.AddRange(
						new string[] { album.Location, "CD", album.Title, album.Artist, album.Genre });

					if (loadThumbnail) 
					{
						if (album.Thumbnail != null) 
						{
							item.Text = "";
							item.ImageIndex = m_list.SmallImageList.Images.Add(album.Thumbnail, Color.Transparent);
						} 
					    else 
						{
							item.Text = " ";
							item.ImageIndex = -1;
						}
					}

					item.Tag = album;
				}

				// If the updated row is the sole selection, SelectedMedia is reassigned. A new
				// MediaInfo object differs by reference, so the detail panel refreshes with it.
				if ( m_list.SelectedItems.Count == 1 && item.Selected ) {					
					this.SelectedMedia = item.Tag as MediaInfo;
				}

				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Rebuilds the list from scratch: one placeholder row per slot, then album and movie data
		/// laid over them by slot. Redraw is suspended while rows are added and restored on both
		/// exit paths.
		/// </summary>
		protected override void LoadMedia() 
		{
			Cursor.Current = Cursors.WaitCursor;

			ClearList();
			SelectedMedia = null;
			
			ListViewAPI.SetRedraw(m_list, false);

			if (Device != null) 
			{
				// update command state
				m_scanButton.Enabled = m_scanMenu.Enabled = (!C4System.Instance.Controller.Emulated && Device.CanIdentifyMedia);

				// start with basic discchanger data
				int mediaCount = Device.MediaCount;

				// get album info associated with this device
				ArrayList albums = C4System.Instance.MediaManager.GetAlbumMediaByDevice(Device.ID);
				// A null from either lookup is treated as a failure of the media manager, and the
				// list is left empty.
				ArrayList movies = C4System.Instance.MediaManager.GetMovieMediaByDevice(Device.ID);

				if ((albums == null) || (movies == null)) 
				{
					MessageBox.Show(this, "Media Manager is not responding.", Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					ListViewAPI.SetRedraw(m_list, true);
					Cursor.Current = Cursors.Default;
					return;
				}

				// load up list with empty entries
				for (int index = 1; index <= mediaCount; index++) 
				{
					// Placeholder row: blank art, the 1-based slot number, "empty", and blank
					// details, grayed, with a null Tag. For example, a MediaCount of 3 gives rows
					// "1", "2" and "3".
					ListViewItem item = new ListViewItem(
						new string[] { " ", index.ToString(), "empty", "", "", "" });
					item.ForeColor = SystemColors.GrayText;

					m_list.Items.Add(item);
				}

				// load up names into the list
				foreach (AlbumInfo album in albums) 
				{
					// Albums are applied before movies, so if both name the same slot, the movie's
					// data overwrites the album's.
					AddMediaInfo(album, false);
				}

				foreach (MovieInfo movie in movies) 
				{
					AddMediaInfo(movie, false);
				}
			}

			// kick off loading images
			if (m_list.Items.Count > 0) 
			{
				// The pool thread works on this array copy rather than the live Items collection.
				ListViewItem[] items = new ListViewItem[m_list.Items.Count];
				m_list.Items.CopyTo(items, 0);

				ThreadPool.QueueUserWorkItem(new WaitCallback(LoadImages), items);
			}
			
			ListViewAPI.SetRedraw(m_list, true);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Signature used to marshal LoadImage onto the UI thread.
		/// </summary>
		private delegate void LoadImageInvoker(ListViewItem item);

		/// <summary>
		/// Runs on the UI thread. Rows without a MediaInfo tag are left as they are; the others get
		/// a thumbnail or a blank Art cell.
		/// </summary>
		private void LoadImage(ListViewItem item)
		{
			MediaInfo mediaInfo = item.Tag as MediaInfo;

			if (mediaInfo != null)
			{
				Image thumbnail = null;

				if (mediaInfo is AlbumInfo)
				{
					thumbnail = ((AlbumInfo)mediaInfo).Thumbnail;
				}
				else if (mediaInfo is MovieInfo)
				{
					thumbnail = ((MovieInfo)mediaInfo).Thumbnail;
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
		/// Runs on a pool thread. Items without a MediaInfo tag are skipped. The loop stops
		/// entirely once the control has no handle, is disposing or disposed, or BeginInvoke
		/// throws.
		/// </summary>
		private void LoadImages(object state)
		{
			foreach (ListViewItem item in state as ListViewItem[]) 
			{
				if (item.Tag != null) 
				{
					if (item.Tag is MediaInfo mediaInfo)
					{
						if (mediaInfo is AlbumInfo)
						{
							// The getter is evaluated here on the pool thread and its value is
							// discarded; LoadImage reads it again on the UI thread.
							_ = ((AlbumInfo)mediaInfo).Thumbnail;
						}
						else if (mediaInfo is MovieInfo)
						{
							_ = ((MovieInfo)mediaInfo).Thumbnail;
						}

						// Invoke to main thread
						if (this.IsHandleCreated && !this.Disposing && !this.IsDisposed)
						{
							try
							{
								this.BeginInvoke(new LoadImageInvoker(LoadImage), new object[] { item });
							}
							catch (InvalidOperationException)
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
		/// Other media types are ignored; the row at the media's location is filled, with its
		/// thumbnail.
		/// </summary>
		protected override void OnMediaAdded(MediaInfo media) 
		{
			if (media is AlbumInfo || media is MovieInfo) 
			{
				AddMediaInfo(media, true);
			}
		}

		/// <summary>
		/// Finds the row by media ID. If that row's slot text differs from the new Location, the
		/// old row is reset to empty first. For example, album 7 moving from "3" to "5" empties row
		/// 3, and AddMediaInfo then fills row 5.
		/// </summary>
		protected override void OnMediaModified(MediaInfo media) 
		{
			if (media is AlbumInfo || media is MovieInfo) 
			{
				// if the media location changes we need to remove the 
				// previous media info and re-add it
				foreach (ListViewItem item in m_list.Items) 
				{
					if (item.Tag != null) 
					{
						MediaInfo oldItem = item.Tag as MediaInfo;

						if (oldItem != null && oldItem.ID == media.ID ) 
						{
							if (item.SubItems[1].Text != media.Location)
							{
								// The type strings match those checked in OnMediaRemoved, which
								// also clears SelectedMedia if it held this media.
								OnMediaRemoved(media.ID, ((media is AlbumInfo) ? "ALBUM" : "MOVIE"));								
							} 

							break;
						}
					}
				}

				// add updated copy to list
				AddMediaInfo(media, true);
			}
		}

		/// <summary>
		/// Matches the row by reference. Its detail columns are set to "updating...", which OnEdit
		/// checks to refuse edits, and the image and detail panels are cleared.
		/// </summary>
		protected override void OnBeginMediaModified(MediaInfo media) 
		{
			foreach (ListViewItem item in m_list.Items) 
			{
				if (item.Tag == media) 
				{
					for (int index = 3; index < item.SubItems.Count; index++)
						item.SubItems[index].Text = "updating...";
					Image = null;

					m_dvdPanel.Hide();
					m_cdPanel.Hide();

					break;
				}
			}

		}

		/// <summary>
		/// A row is emptied only when both the ID and the type string match, so an album and a
		/// movie with the same ID are told apart. The row keeps its slot number and returns to the
		/// gray "empty" placeholder.
		/// </summary>
		protected override void OnMediaRemoved(int mediaID, string type) 
		{
			foreach (ListViewItem item in m_list.Items) 
			{
				if (item.Tag != null) 
				{
					MediaInfo oldItem = item.Tag as MediaInfo;

					if (oldItem != null && oldItem.ID == mediaID) 
					{
						if ((type == "ALBUM" && item.Tag is AlbumInfo) ||
							(type == "MOVIE" && item.Tag is MovieInfo)) 
						{
							item.ImageIndex = -1;
							item.SubItems[0].Text = " ";
							item.SubItems[1].Text = oldItem.Location;
							item.SubItems[2].Text = "empty";
							for (int index = 3; index < item.SubItems.Count; index++)
								item.SubItems[index].Text = "";
							item.ForeColor = SystemColors.GrayText;
							item.Tag = null;
							break;
						}
					}
				}
			}
			// Clears the selection details if the removed media was the one shown.
			if (SelectedMedia != null)
			{
				if (mediaID == SelectedMedia.ID)
				{
					if ((SelectedMedia is AlbumInfo && type == "ALBUM") ||
						(SelectedMedia is MovieInfo && type == "MOVIE"))
						SelectedMedia = null;
				}
			}
		}

		protected override void OnAllMediaRemoved(string type) 
		{
			// A bulk removal is handled by rebuilding the whole list.
			LoadMedia();
		}

		/// <summary>
		/// Editing is refused while the first selected row shows the "updating..." marker in column
		/// 3. InitialDirectory is read back from the form so the next dialog starts in the same
		/// folder.
		/// </summary>
		protected override void OnEdit() 
		{
			AlbumInfo albumInfo = SelectedMedia as AlbumInfo;
			MovieInfo movieInfo = SelectedMedia as MovieInfo;

			if (albumInfo != null && m_list.SelectedItems.Count > 0 )
			{
				if (m_list.SelectedItems[0].SubItems[3].Text != "updating...")
				{
					EditAlbumForm form = new EditAlbumForm(Device.ID, albumInfo, false, null, InitialDirectory);
					form.ShowDialog(this);
					InitialDirectory = form.InitialDirectory;
					form.Dispose();
				} 
				else 
				{
					MessageBox.Show(this, "Please wait to edit media until the item is done updating.", Application.ProductName);
				}
			}
			else if (movieInfo != null && m_list.SelectedItems.Count > 0 )
			{
				if (m_list.SelectedItems[0].SubItems[3].Text != "updating...")
				{
					EditMovieForm form = new EditMovieForm(Device.ID, movieInfo, false, false, InitialDirectory);
					form.ShowDialog(this);
					InitialDirectory = form.InitialDirectory;
					form.Dispose();
				} 
				else 
				{
					MessageBox.Show(this, "Please wait to edit media until the item is done updating.", Application.ProductName);
				}
			}
		}

		/// <summary>
		/// Requires the video-disc service permission. The dialog is given the selection count, and
		/// its choice decides between the selected slots and all slots.
		/// </summary>
		protected override void OnScan() 
		{

			// Video Disc Service access control item check
			if ( !C4System.Instance.AccountServicesManager.IsAllowed( AccountServiceTypes.VideoDiscs ) )
			{
				AccountServicesManager.ShowAccountServicesDeniedDialog( this );
				return;
			}

			BeginScanForm form = new BeginScanForm(m_list.SelectedItems.Count);

			if (form.ShowDialog(this) == DialogResult.OK) 
			{
				ArrayList locations = new ArrayList();

				if (form.ScanSelected) 
				{
					foreach (ListViewItem item in m_list.SelectedItems) 
					{
						try 
						{
							// Slot text that is not numeric is skipped.
							locations.Add(Convert.ToInt32(item.SubItems[1].Text));
						}
						catch (FormatException) 
						{ }
					}
				} 
				else 
				{
					foreach (ListViewItem item in m_list.Items) 
					{
						try 
						{
							locations.Add(Convert.ToInt32(item.SubItems[1].Text));
						}
						catch (FormatException) 
						{ }
					}
				}

				// The slot numbers are boxed integers, so the sort is numeric and ascending.
				locations.Sort();

				C4System.Instance.MediaManager.ScanDiscChanger(Device, locations);
			}
			form.Dispose();
		}

		protected override void OnStopScan() 
		{
			C4System.Instance.MediaManager.StopScanningDiscChanger(Device);
		}

		/// <summary>
		/// Only acts on a single empty slot. It creates an album whose Location is that slot's text
		/// and passes true where OnEdit passes false.
		/// </summary>
		protected override void OnNew() 
		{
			if (m_list.SelectedItems.Count == 1)
			{
				ListViewItem item = m_list.SelectedItems[0];

				if (item.Tag == null) 
				{
					// create empty song info to edit
					AlbumInfo info = new AlbumInfo() ;
					info.Location = item.SubItems[1].Text;

					if (info != null) 
					{
						EditAlbumForm form = new EditAlbumForm(Device.ID, info, true, null, InitialDirectory);
						form.ShowDialog(this);
						InitialDirectory = form.InitialDirectory;
						form.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Same as OnNew, but creates a movie for the selected empty slot.
		/// </summary>
		protected override void OnAdd() 
		{
			if (m_list.SelectedItems.Count == 1)
			{
				ListViewItem item = m_list.SelectedItems[0];

				if (item.Tag == null) 
				{
					// create empty movie info to edit
					MovieInfo info = new MovieInfo();
					info.Location = item.SubItems[1].Text;

					if (info != null) 
					{
						EditMovieForm form = new EditMovieForm(Device.ID, info, true, false, InitialDirectory);
						form.ShowDialog(this);
						InitialDirectory = form.InitialDirectory;
						form.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Requires the media-services permission. Builds one entry per row in list order: the
		/// MediaInfo for a filled slot, or the slot-number string for an empty one.
		/// </summary>
		protected override void OnSearch() 
		{
			// Media Service access control item check
			if ( !C4System.Instance.AccountServicesManager.IsAllowed( AccountServiceTypes.MediaServices ) )
			{
				AccountServicesManager.ShowAccountServicesDeniedDialog( this );
				return;
			}

			ArrayList locations = new ArrayList();

			foreach (ListViewItem item in m_list.Items) 
			{
				if (item.Tag != null) 
				{
					locations.Add(item.Tag);
				} 
				else 
				{
					locations.Add(item.SubItems[1].Text);
				}
			}

			DiscSearchForm form = new DiscSearchForm(Device, locations);
			form.ShowDialog(this);
			form.Dispose();
		}

		/// <summary>
		/// One selected row asks with its title; several ask once and then remove each album or
		/// movie. Rows are not changed here.
		/// </summary>
		protected override void OnDelete() 
		{
			if (m_list.SelectedItems.Count == 1) 
			{
				ListViewItem item = m_list.SelectedItems[0];

				MovieInfo movieInfo = item.Tag as MovieInfo;
				AlbumInfo albumInfo = item.Tag as AlbumInfo;

				if (movieInfo != null) 
				{
					if (DialogResult.Yes == MessageBox.Show(
						this, 
						String.Format("Are you sure you want to delete \"{0}\"?", movieInfo.Title), 
						Application.ProductName,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning)) 
					{
						C4System.Instance.MediaManager.RemoveMovieInfo(Device.ID, movieInfo);
					}
				}
				else if (albumInfo != null) 
				{
					if (DialogResult.Yes == MessageBox.Show(
						this, 
						String.Format("Are you sure you want to delete \"{0}\"?", albumInfo.Title), 
						Application.ProductName,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning)) 
					{
						C4System.Instance.MediaManager.RemoveAlbumInfo(Device.ID, albumInfo);
					}
				}
			}
			else if (DialogResult.Yes == MessageBox.Show(
				this, 
				String.Format("Are you sure you want to delete the selected items?"), 
				Application.ProductName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning)) 
			{
				Cursor.Current = Cursors.WaitCursor;

				foreach (ListViewItem item in m_list.SelectedItems) 
				{
					if (item.Tag is AlbumInfo) 
					{
						C4System.Instance.MediaManager.RemoveAlbumInfo(Device.ID, item.Tag as AlbumInfo);
					} 
					else if (item.Tag is MovieInfo) 
					{
						C4System.Instance.MediaManager.RemoveMovieInfo(Device.ID, item.Tag as MovieInfo);
					}
				}

				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Null hides both panels and resets the header. An album fills and shows the CD panel; a
		/// movie fills and shows the DVD panel.
		/// </summary>
		private void RefreshDetails() 
		{
			Cursor.Current = Cursors.WaitCursor;

			if (SelectedMedia == null) 
			{
				BottomSubHeaderText = "Selected Disc";
				Image = null;

				m_dvdPanel.Hide();
				m_cdPanel.Hide();
			}
			else if (SelectedMedia is AlbumInfo) 
			{
				AlbumInfo info = SelectedMedia as AlbumInfo;

				BottomSubHeaderText = info.Title;
				Image = info.Image;
				m_cdPanel.SetInfo(info);
				m_cdPanel.Show();
				m_dvdPanel.Hide();
			}
			else if (SelectedMedia is MovieInfo) 
			{
				MovieInfo info = SelectedMedia as MovieInfo;

				BottomSubHeaderText = info.Title;
				Image = info.Image;
				m_dvdPanel.SetInfo(info);

				// force auto-scroll refresh
                m_clientPanel.AutoScroll = false;
                // The DVD panel is not docked, so toggling AutoScroll makes the client panel
                // recompute its scroll range for the new contents.
                m_clientPanel.AutoScroll = true;

				m_dvdPanel.Show();
				m_cdPanel.Hide();
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Event handler for column headers on top list.  Sorts the selected
		/// list based on the column that was clicked on.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
		{
			// Clicking a new column sorts it ascending, and clicking the same column again flips
			// the order. Column 1 (slot #) compares as numbers and the others as text. For
			// example, clicking Title twice sorts ascending, then descending.
			Cursor.Current = Cursors.WaitCursor;
			if (e.Column != m_sortColumnTop)
			{
				m_sortColumnTop = e.Column;

				m_list.Sorting = SortOrder.Ascending;
			}
			else
			{
				if (m_list.Sorting == SortOrder.Ascending)
					m_list.Sorting = SortOrder.Descending;
				else
					m_list.Sorting = SortOrder.Ascending;
			}

			m_list.ListViewItemSorter = new ListViewItemComparer(
				e.Column, m_list.Sorting, (e.Column == 1) ? SortType.NUMERIC : SortType.TEXT);

			Cursor.Current = Cursors.Default;
		}
	}
}
