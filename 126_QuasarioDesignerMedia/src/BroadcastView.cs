/*
 * Shows the broadcast channels of one device in a list, with a details panel for the single
 * selected channel, and reacts to media events to add, refresh or remove rows. LoadMedia fills the
 * rows without thumbnails and hands a copy of them to a thread-pool worker, which posts each row
 * back to the UI thread through BeginInvoke so LoadImage can set its thumbnail. Every selection
 * change goes through SelectedBroadcast, which redraws the details and updates command state.
 * Edit, new, delete and search open forms or call the media manager, and the device's search type
 * decides whether searching is offered.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	public class BroadcastView : MediaViewBase
	{
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private Panel m_detailsPanel;
		private NoWrapLabel m_descriptionLabel;
		private NoWrapLabel m_nameLabel;
		private NoWrapLabel m_channelLabel;
		private Label label3;
		private Label label2;
		private Label label1;

		private Container components = null;

		private BroadcastInfo m_broadcast = null;
		/// <summary>
		/// Index of the last column used for sorting; -1 means no column has been sorted yet, so
		/// the first click on any column sorts ascending.
		/// </summary>
		private int m_sortColumnTop = -1;

		public BroadcastView(Device device) : base(device)
		{
			InitializeComponent();
			// Adding and scanning are not offered here, so their menu entries are removed; the
			// matching buttons are hidden in InitializeComponent.
			m_contextMenu.MenuItems.Remove(m_addMenu);
			m_contextMenu.MenuItems.Remove(m_scanMenu);
			// For the RadioBrowser and RadioPlayer search types, both the search button and its
			// menu entry are removed.
			if (device.BroadcastSearchType == BroadcastSearchType.RadioBrowser.ToString() || 
				device.BroadcastSearchType == BroadcastSearchType.RadioPlayer.ToString())
			{
				m_searchButton.Hide();
				m_contextMenu.MenuItems.Remove(m_searchMenu);
			}
			// The details panel stays hidden until exactly one channel is selected.
			m_detailsPanel.Hide();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.m_detailsPanel = new System.Windows.Forms.Panel();
			this.m_descriptionLabel = new NoWrapLabel();
			this.m_nameLabel = new NoWrapLabel();
			this.m_channelLabel = new NoWrapLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_clientPanel.SuspendLayout();
			this.m_detailsPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// m_list
			//
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader5,
																					 this.columnHeader1,
																					 this.columnHeader2,
																					 this.columnHeader3,
																					 this.columnHeader4});
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedBroadcastChanged);
			//
			// m_editButton
			//
			this.m_editButton.Location = new System.Drawing.Point(472, 2);
			//
			// m_deleteButton
			//
			this.m_deleteButton.Location = new System.Drawing.Point(680, 2);
			//
			// m_newButton
			//
			this.m_newButton.Location = new System.Drawing.Point(532, 2);
			//
			// m_addButton
			//
			this.m_addButton.Location = new System.Drawing.Point(128, 2);
			this.m_addButton.Visible = false;
			//
			// m_searchButton
			//
			this.m_searchButton.Location = new System.Drawing.Point(592, 2);
			//
			// m_scanButton
			//
			this.m_scanButton.Location = new System.Drawing.Point(192, 2);
			this.m_scanButton.Visible = false;
			//
			// m_clientPanel
			//
			this.m_clientPanel.BackColor = System.Drawing.Color.White;
			this.m_clientPanel.Controls.Add(this.m_detailsPanel);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Channel #";
			this.columnHeader1.Width = 69;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 103;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Description";
			this.columnHeader3.Width = 185;
			//
			// columnHeader4
			//
			this.columnHeader4.Text = "Genre";
			this.columnHeader4.Width = 80;
			//
			// columnHeader5
			//
			this.columnHeader5.Text = "Art";
			this.columnHeader5.Width = 35;
			//
			// m_detailsPanel
			//
			this.m_detailsPanel.Controls.Add(this.m_descriptionLabel);
			this.m_detailsPanel.Controls.Add(this.m_nameLabel);
			this.m_detailsPanel.Controls.Add(this.m_channelLabel);
			this.m_detailsPanel.Controls.Add(this.label3);
			this.m_detailsPanel.Controls.Add(this.label2);
			this.m_detailsPanel.Controls.Add(this.label1);
			this.m_detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_detailsPanel.Location = new System.Drawing.Point(1, 0);
			this.m_detailsPanel.Name = "m_detailsPanel";
			this.m_detailsPanel.Size = new System.Drawing.Size(589, 215);
			this.m_detailsPanel.TabIndex = 0;
			//
			// m_descriptionLabel
			//
			this.m_descriptionLabel.BackColor = System.Drawing.Color.White;
			this.m_descriptionLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_descriptionLabel.Location = new System.Drawing.Point(92, 56);
			this.m_descriptionLabel.Name = "m_descriptionLabel";
			this.m_descriptionLabel.Size = new System.Drawing.Size(492, 23);
			this.m_descriptionLabel.TabIndex = 14;
			this.m_descriptionLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.m_descriptionLabel.UseMnemonic = false;
			//
			// m_nameLabel
			//
			this.m_nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_nameLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_nameLabel.Location = new System.Drawing.Point(56, 32);
			this.m_nameLabel.Name = "m_nameLabel";
			this.m_nameLabel.Size = new System.Drawing.Size(528, 23);
			this.m_nameLabel.TabIndex = 13;
			this.m_nameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.m_nameLabel.UseMnemonic = false;
			//
			// m_channelLabel
			//
			this.m_channelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_channelLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_channelLabel.Location = new System.Drawing.Point(72, 8);
			this.m_channelLabel.Name = "m_channelLabel";
			this.m_channelLabel.Size = new System.Drawing.Size(512, 23);
			this.m_channelLabel.TabIndex = 12;
			this.m_channelLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.m_channelLabel.UseMnemonic = false;
			//
			// label3
			//
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 23);
			this.label3.TabIndex = 11;
			this.label3.Text = "Description:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			//
			// label2
			//
			this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 23);
			this.label2.TabIndex = 10;
			this.label2.Text = "Name:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			//
			// label1
			//
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 9;
			this.label1.Text = "Channel:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			//
			// BroadcastView
			//
			this.BottomSubHeaderText = "Selected Broadcast";
			this.Name = "BroadcastView";
			this.TopSubHeaderText = "Channels";
			this.m_clientPanel.ResumeLayout(false);
			this.m_detailsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Details Methods

		private void OnSelectedBroadcastChanged(object sender, EventArgs e)
		{
			// Details are shown only for a single selection; zero or several selected rows clear
			// them.
			if (m_list.SelectedItems.Count == 1)
			{
				this.SelectedBroadcast = m_list.SelectedItems[0].Tag as BroadcastInfo;
			}
			else
			{
				this.SelectedBroadcast = null;
			}
		}

		private BroadcastInfo SelectedBroadcast
		{
			get
			{
				return m_broadcast;
			}
			set
			{
				// The details and command state are refreshed even when the value is unchanged, so
				// assigning the same object again, as OnMediaModified does, still redraws them.
				if (m_broadcast != value)
				{
					m_broadcast = value;
				}
				this.RefreshDetails();
				UpdateCommandState();
			}
		}

		private void RefreshDetails()
		{
			if (SelectedBroadcast != null)
			{
				m_channelLabel.Text = SelectedBroadcast.Location;
				m_nameLabel.Text = SelectedBroadcast.Name;
				m_descriptionLabel.Text = SelectedBroadcast.Description;
				this.BottomSubHeaderText = SelectedBroadcast.Name;
				this.Image = SelectedBroadcast.Image;
				m_detailsPanel.Show();
			}
			else
			{
				this.BottomSubHeaderText = "Selected Channel";
				this.Image = null;
				m_detailsPanel.Hide();
			}
		}

		#endregion

		#region Load and Add Methods

		/// <summary>
		/// Lets LoadImage be posted from the worker thread to the control's UI thread through
		/// BeginInvoke.
		/// </summary>
		private delegate void LoadImageInvoker(ListViewItem item);

		private void SetBroadcastItemText(ListViewItem item, bool loadThumbnail)
		{
			BroadcastInfo info = item.Tag as BroadcastInfo;
			if (info != null)
			{
				// Rebuilds the row from the BroadcastInfo in Tag, so Tag must be set before this
				// is called.
				item.SubItems.Clear();
				item.SubItems.AddRange(new string[] 
				{ 
					info.Location,
					info.Name,
					info.Description,
					info.Genre });
				// When a thumbnail is loaded, a new image is added to the list's SmallImageList on
				// each call; with no image the text becomes a single space and ImageIndex is set
				// to -1 so no image is shown.
				if (loadThumbnail)
				{
					Image image = info.Thumbnail;
					if (image != null)
					{
						item.Text = "";
						item.ImageIndex = m_list.SmallImageList.Images.Add(image, Color.Transparent);
					}
					else
					{
						item.Text = " ";
						item.ImageIndex = -1;
					}
				}
			}
		}

		private void AddBroadcastInfo(BroadcastInfo info, bool loadThumbnail)
		{
			ListViewItem item = new ListViewItem();
			// Tag is set first because SetBroadcastItemText reads the info from it.
			item.Tag = info;
			SetBroadcastItemText(item, loadThumbnail);
			m_list.Items.Add(item);
		}

		protected override void LoadMedia()
		{
			Cursor.Current = Cursors.WaitCursor;
			ClearList();
			// Redraw stays off while rows are added and is turned back on at the end.
			ListViewAPI.SetRedraw(m_list, false);
			
			SelectedBroadcast = null;
			if (Device != null)
			{
				ArrayList media = Client.C4System.Instance.MediaManager.GetBroadcastMediaByDevice(Device.ID);
				if (media != null)
				{
					foreach (BroadcastInfo info in media)
					{
						// Thumbnails are not fetched here; LoadImages fills them in later off the
						// UI thread.
						AddBroadcastInfo(info, false);
					}
				}
				else
				{
					// A null list from the media manager is reported as an error and leaves the
					// list empty.
					MessageBox.Show(this, "Media Manager is not responding.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			if (m_list.Items.Count > 0)
			{
				// The worker gets its own array, so it does not enumerate the list's item
				// collection while the UI thread changes it.
				ListViewItem[] items = new ListViewItem[m_list.Items.Count];
				m_list.Items.CopyTo(items, 0);
				ThreadPool.QueueUserWorkItem(new WaitCallback(LoadImages), items);
			}

			ListViewAPI.SetRedraw(m_list, true);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Runs on the UI thread through BeginInvoke, sets the row's image the same way
		/// SetBroadcastItemText does, and repaints the list at once.
		/// </summary>
		private void LoadImage(ListViewItem item)
		{
			BroadcastInfo info = item.Tag as BroadcastInfo;
			if (info != null)
			{
				Image image = info.Thumbnail;
				if (image != null)
				{
					item.Text = "";
					item.ImageIndex = m_list.SmallImageList.Images.Add(image, Color.Transparent);
				}
				else
				{
					item.Text = " ";
					item.ImageIndex = -1;
				}
			}
			m_list.Update();
		}

		private void LoadImages(object state)
		{
			foreach(ListViewItem item in ((ListViewItem[])state))
			{
				BroadcastInfo info = item.Tag as BroadcastInfo;
				if (info != null)
				{
					// Thumbnail is read on the worker thread before LoadImage is posted; LoadImage
					// reads it again on the UI thread.
					Image image = info.Thumbnail;
					// Stops once the control has no handle or is being disposed, since BeginInvoke
					// needs a live handle.
					if (!IsHandleCreated || Disposing || IsDisposed)
					{
						return;
					}
					try
					{
						BeginInvoke(new LoadImageInvoker(LoadImage), new object[] {item});
					}
					catch (InvalidOperationException)
					{
						// BeginInvoke throws this if the handle is destroyed after the check
						// above; the worker then stops quietly.
						return;
					}
				}
			}
		}

		#endregion

		#region Media Event Handlers

		protected override void OnMediaAdded(MediaInfo media)
		{
			if (media is BroadcastInfo)
			{
				foreach (ListViewItem item in m_list.Items)
				{
					BroadcastInfo b = item.Tag as BroadcastInfo;
					// An existing row counts as the same broadcast when its Location and ID,
					// joined into one string, equal those of the added media; that row is removed
					// and the new one is added at the end with its thumbnail.
					if ((b != null) && (b.Location + b.ID == media.Location + media.ID))
					{
						item.Remove();
						break;
					}
				}
				AddBroadcastInfo(media as BroadcastInfo, true);
			}
		}


		protected override void OnBeginMediaModified(MediaInfo media)
		{
			foreach (ListViewItem item in m_list.Items)
			{
				// Clears the selection on each row it visits and stops at the matching row, whose
				// sub-items 1 to 4 (Channel #, Name, Description, Genre) show a placeholder until
				// OnMediaModified rewrites them.
				item.Selected = false;
				if (item.Tag == media)
				{
					item.SubItems[1].Text = "updating...";
					item.SubItems[2].Text = "updating...";
					item.SubItems[3].Text = "updating...";
					item.SubItems[4].Text = "updating...";
					break;
				}
			}
		}

		protected override void OnMediaModified(MediaInfo media)
		{
			if (media is BroadcastInfo)
			{
				foreach (ListViewItem item in m_list.Items)
				{
					BroadcastInfo broadcast = item.Tag as BroadcastInfo;
					// Rows match on both Location and ID; the row takes the new object as its Tag
					// and its text and thumbnail are rebuilt.
					if (broadcast != null && broadcast.Location == media.Location && broadcast.ID == media.ID)
					{
						item.Tag = media;
						SetBroadcastItemText(item, true);
						if (item.Selected)
						{
							// Setting the selection again refreshes the details panel with the
							// modified data.
							this.SelectedBroadcast = item.Tag as BroadcastInfo;
						}
						break;
					}
				}
			}
		}

		protected override void OnMediaRemoved(int mediaID, string type)
		{
			// Only these two type strings are handled, and only the first row with the given ID is
			// removed.
			if (type == "BROADCAST_AUDIO" ||
				type == "BROADCAST_VIDEO")
			{
				foreach (ListViewItem item in m_list.Items)
				{
					BroadcastInfo media = item.Tag as BroadcastInfo;
					if (media != null && media.ID == mediaID)
					{
						item.Remove();
						break;
					}
				}
			}
		}

		protected override void OnAllMediaRemoved(string type)
		{
			// The type argument is not checked; every row is cleared and the selection reset.
			this.ClearList();
			this.SelectedBroadcast = null;
		}

		#endregion

		#region Toolbar Event Handlers

		protected override void OnDelete()
		{
			int count = m_list.SelectedItems.Count;
			// One selected channel gets a confirmation that names it; several get one confirmation
			// that gives the count, after which each is removed through the media manager in turn.
			if (count == 1)
			{
				BroadcastInfo media = m_list.SelectedItems[0].Tag as BroadcastInfo;
				if (media != null)
				{
					string message = String.Format("Are you sure you want to delete the channel '{0}'?", media.Name);
					if (DialogResult.Yes == MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					{
						Cursor.Current = Cursors.WaitCursor;
						Client.C4System.Instance.MediaManager.RemoveBroadcastInfo(Device.ID, media);
						Cursor.Current = Cursors.Default;
					}
				}
			}
			else if (count > 1)
			{
				string message = String.Format("Are you sure you want to delete the {0} selected channels?", count);
				if (DialogResult.Yes == MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				{
					foreach(ListViewItem item in m_list.SelectedItems)
					{
						BroadcastInfo media = item.Tag as BroadcastInfo;
						if (media != null)
						{
							Cursor.Current = Cursors.WaitCursor;
							Client.C4System.Instance.MediaManager.RemoveBroadcastInfo(Device.ID, media);
							Cursor.Current = Cursors.Default;
						}
					}
				}
			}
		}

		protected override void OnSearch()
		{
			// Searching needs the RadioLocator account service; without it a denial dialog is
			// shown and no search form opens.
			if (!Client.C4System.Instance.AccountServicesManager.IsAllowed(AccountServiceTypes.RadioLocator))
			{
				AccountServicesManager.ShowAccountServicesDeniedDialog(this);
				return;
			}

			BroadcastSearchForm form = new BroadcastSearchForm(Device);
			form.ShowDialog(this);
			form.Dispose();
		}

		/// <summary>
		/// Returns true when any other row (compared by reference to sourceInfo) has the same
		/// Location and the same Name. Example: editing channel A to Location "5", Name "Jazz"
		/// returns true if another row already has "5" and "Jazz".
		/// </summary>
		public bool CheckForDupChannelMethod(BroadcastInfo sourceInfo, string newStationLocation, string newStationName)
		{
			foreach (ListViewItem item in m_list.Items)
			{
				BroadcastInfo m = item.Tag as BroadcastInfo;
				if (m != null && m != sourceInfo)
				{
					if (m.Location == newStationLocation && m.Name == newStationName)
						return true;
				}
			}

			return false;
		}

		protected override void OnEdit()
		{
			if (SelectedBroadcast != null && m_list.SelectedItems.Count > 0)
			{
				// Editing is refused while the row still shows the placeholder set by
				// OnBeginMediaModified.
				if (m_list.SelectedItems[0].SubItems[1].Text != "updating...")
				{
					EditBroadcastForm form = new EditBroadcastForm(Device.ID, SelectedBroadcast, false, Device.BroadcastSearchType, InitialDirectory);
					CheckForDupChannelDelegate d = new CheckForDupChannelDelegate(this.CheckForDupChannelMethod);
					// The edit form uses this callback to check for duplicate channels; the
					// new-channel form in OnNew is not given it.
					form.SetCheckForDupCallback(d);
					form.ShowDialog(this);
					// The folder last used in the form is kept for the next edit or new form.
					this.InitialDirectory = form.InitialDirectory;
					form.Dispose();
				}
				else
				{
					MessageBox.Show(this, "Please wait to edit media until the item is done updating.", Application.ProductName);
				}
			}
		}

		protected override void OnNew()
		{
			EditBroadcastForm form = new EditBroadcastForm(Device.ID, Device.AudioOnlyDefault, new BroadcastInfo(), true, Device.BroadcastSearchType, InitialDirectory);
			form.ShowDialog(this);
			this.InitialDirectory = form.InitialDirectory;
			form.Dispose();
		}

		#endregion

		private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// Clicking a new column sorts it ascending; clicking the same column again switches
			// between ascending and descending. Example: click Name, then Name again, giving
			// ascending then descending.
			if (e.Column != m_sortColumnTop)
			{
				m_sortColumnTop = e.Column;
				m_list.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}
			else
			{
				if (m_list.Sorting == System.Windows.Forms.SortOrder.Ascending)
					m_list.Sorting = System.Windows.Forms.SortOrder.Descending;
				else
					m_list.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}

			// Set the ListViewItemSorter property to a new ListViewItemComparer object.
			m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting, e.Column == 1 ? SortType.Integer : SortType.String);

			Cursor.Current = Cursors.Default;
		}
	}
}
