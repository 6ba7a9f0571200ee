/*
 * Lists one device's movie discs in a list view, shows the selected movie's details in a panel
 * below it, and keeps the list in step with media-manager notifications and with the device's scan
 * status. LoadMedia fills the rows from the media manager without art. A thread-pool worker then
 * walks a snapshot of the rows and marshals each thumbnail update back to the UI thread. Rows are
 * matched to media by their Location column, and selection changes flow through SelectedMedia,
 * which refreshes the details panel and which buttons and menus are enabled. Scan status is asked
 * of the device with an XML command, once at construction and then every second for as long as a
 * scan is reported.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Logger;

using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;


namespace Quasario.Designer.Media
{
    /// <summary>
    /// View for movie media. It builds on MediaViewBase's list, buttons, menus and client panel,
    /// and reacts to its overridable media notifications and command hooks.
    /// </summary>
    public class DigitalMoviesView : MediaViewBase
    {
        /// <summary>
        /// Six list columns: Art, Location, Type, Title, Cast and Genre. Sub-item indexes 1, 3, 4
        /// and 5 are used elsewhere as Location, Title, Cast and Genre, so the order matters.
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
        /// Details panel for the selected movie; it is shown only while a MovieInfo is selected.
        /// </summary>
        private Quasario.Designer.Media.DVDPanel m_dvdPanel;
        /// <summary>
        /// Created, docked and hidden alongside the DVD panel, but never filled here;
        /// RefreshDetails only hides it.
        /// </summary>
        private Quasario.Designer.Media.CDPanel m_cdPanel;

        /// <summary>
        /// Parameterless constructor. It skips InitializeComponent and the base device setup, so
        /// none of the panels or handlers exist after it.
        /// </summary>
        public DigitalMoviesView()
        {
        }

        private static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Column the list is currently sorted on. -1 means no column yet, so the first click on
        /// any column, including column 0, starts an ascending sort.
        /// </summary>
        private int m_sortColumnTop = -1;
        /// <summary>
        /// Lets the worker thread hand LoadImage to BeginInvoke, so each row is updated on the
        /// thread that owns the list.
        /// </summary>
        private delegate void LoadImageInvoker(ListViewItem item);
        /// <summary>
        /// Backing field of SelectedMedia; null when no single media row is selected.
        /// </summary>
        private Quasario.Client.MediaInfo m_info = null;
        /// <summary>
        /// Polls the scan status once a second, but only between SetButtonToScanning and
        /// SetButtonToScan.
        /// </summary>
        private System.Windows.Forms.Timer m_scanningTimer;

        /// <summary>
        /// Builds the view for one device. It retitles the inherited add and new menus, moves the
        /// add menu into the context menu, adds both detail panels, subscribes to the global
        /// stop-scan event and reads the current scan state.
        /// </summary>
        public DigitalMoviesView(Quasario.Client.Device device) : base(device)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add the "new dvd" menu item
            m_addMenu.Text = "New DVD...";
            // The inherited m_newMenu is reused for CDs; its button is hidden by
            // InitializeComponent.
            m_newMenu.Text = "New CD...";
            
            // Add the "new dvd" item to the context menu
            m_contextMenu.MenuItems.Remove(m_addMenu);
            // Menu.Add(index, item) inserts at that position, so the add item lands just before
            // the new item rather than at the end.
            m_contextMenu.MenuItems.Add(m_newMenu.Index, m_addMenu);

            // Create the DVD panel (for displaying the selected movie's info)
            m_dvdPanel = new DVDPanel();
            // Left 1 and width one less than the client panel, anchored left and right, so the
            // panel stretches with the view while keeping a one-pixel margin.
            m_dvdPanel.Left = 1;
            m_dvdPanel.Width = base.m_clientPanel.Width - 1;
            m_dvdPanel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            m_dvdPanel.Visible = false;

            m_cdPanel = new CDPanel();
            m_cdPanel.Dock = DockStyle.Fill;
            m_cdPanel.Visible = false;

            // Both panels are children of the client panel, so its AutoScroll covers a DVD panel
            // taller than the visible area.
            base.m_clientPanel.Controls.Add(m_dvdPanel);
            base.m_clientPanel.Controls.Add(m_cdPanel);

            // The stop-scan event is raised globally through C4System.Instance;
            // Instance_MediaScanStopButtonPressed answers it by telling this view's device to stop
            // scanning video files.
            C4System.Instance.MediaScanStopButtonPressed +=new MediaScanStopButtonPressedHandler(Instance_MediaScanStopButtonPressed);
            // Sets the scan button's initial state; if the device reports a scan in progress this
            // also starts the polling timer.
            CheckIfScanning();
        }

        /// <summary>
        /// Releases designer components and detaches the global stop-scan handler, so the
        /// long-lived event source stops calling into a disposed view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // -= with a new delegate for the same target and method removes the handler added
                // in the constructor.
                C4System.Instance.MediaScanStopButtonPressed -= new MediaScanStopButtonPressedHandler(Instance_MediaScanStopButtonPressed);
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
            this.components = new System.ComponentModel.Container();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.m_scanningTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedDiscChanged);
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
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
            this.m_newButton.Location = new System.Drawing.Point(178, 2);
            this.m_newButton.Size = new System.Drawing.Size(64, 19);
            this.m_newButton.Text = "New CD...";
            this.m_newButton.Visible = false;
            // 
            // m_addButton
            // 
            this.m_addButton.Location = new System.Drawing.Point(454, 2);
            this.m_addButton.Text = "New...";
            // 
            // m_searchButton
            // 
            this.m_searchButton.Location = new System.Drawing.Point(248, 2);
            this.m_searchButton.Visible = false;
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
            this.columnHeader2.Text = "Location";
            this.columnHeader2.Width = 80;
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
            this.columnHeader5.Text = "Cast";
            this.columnHeader5.Width = 267;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Genre";
            this.columnHeader6.Width = 90;
            // 
            // m_scanningTimer
            // 
            this.m_scanningTimer.Interval = 1000;
            this.m_scanningTimer.Tick += new System.EventHandler(this.ScanningTimer_Tick);
            // 
            // DigitalMoviesView
            // 
            this.BottomSubHeaderText = "Selected Movie";
            this.Name = "DigitalMoviesView";
            this.TopSubHeaderText = "Movies";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// With exactly one row selected, that row's tag becomes the selected media; zero or
        /// several rows clear it.
        /// </summary>
        private void OnSelectedDiscChanged(Object sender, EventArgs e)
        {
            if (m_list.SelectedItems.Count == 1)
            {
                // Untagged placeholder rows ("empty" locations) give null here, which the command
                // state treats as a single selection with nothing to edit.
                this.SelectedMedia = m_list.SelectedItems[0].Tag as MediaInfo;
            }
            else
            {
                this.SelectedMedia = null;
            }
        }
        /// <summary>
        /// Setter refreshes the details panel only when the reference changes, but always
        /// recomputes command state. Example: going from one empty row to two selected rows leaves
        /// the value null, so details are not redrawn, yet Delete becomes enabled for the
        /// multi-selection.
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
        /// Enables commands from the selection. A selected media allows edit, delete and search. A
        /// single untagged row allows search only. Several rows allow delete and search. No
        /// selection allows search only.
        /// </summary>
        protected override void UpdateCommandState()
        {
            if (SelectedMedia != null)
            {
                m_editButton.Enabled = m_editMenu.Enabled = true;
                m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
                m_newButton.Enabled = m_newMenu.Enabled = false;
                m_searchButton.Enabled = m_searchMenu.Enabled = true;
            }
            else if (m_list.SelectedItems.Count == 1) 
            {
                m_editButton.Enabled = m_editMenu.Enabled = false;
                m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
                m_newButton.Enabled = m_newMenu.Enabled = (m_list.SelectedItems.Count == 1);
                m_searchButton.Enabled = m_searchMenu.Enabled = true;
            }
            else if (m_list.SelectedItems.Count > 1) 
            {
                m_editButton.Enabled = m_editMenu.Enabled = false;
                m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
                m_newButton.Enabled = m_newMenu.Enabled = false;
                m_searchButton.Enabled = m_searchMenu.Enabled = true;
            }
            else 
            {
                m_editButton.Enabled = m_editMenu.Enabled = false;
                m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
                m_newButton.Enabled = m_newMenu.Enabled = (m_list.SelectedItems.Count == 1);
                m_searchButton.Enabled = m_searchMenu.Enabled = true;
            }
        }

        /// <summary>
        /// Linear search on the Location sub-item that returns the first match, or null when no row
        /// has that location.
        /// </summary>
        private ListViewItem GetItemAtLocation(string location)
        {
            foreach(ListViewItem item in m_list.Items)
            {
                if (location == item.SubItems[1].Text)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Puts a movie into the row for its location, creating a grey placeholder row first if
        /// that location is not listed. loadThumbnail is false during a bulk load, where art comes
        /// later from LoadImages.
        /// </summary>
        private void AddMediaInfo(MediaInfo info, bool loadThumbnail)
        {
            ListViewItem item = GetItemAtLocation(info.Location);
            if (item == null)
            {
                // Create a blank row item for emtpy DVD locations
                item = new ListViewItem(new string[]{" ", "", "empty", "", "", ""});
                item.ForeColor = SystemColors.GrayText;
                m_list.Items.Add(item);
            }

            if (item != null)
            {
                Cursor.Current = Cursors.WaitCursor;

                // Sub-items are rebuilt, not edited in place, so a reused placeholder row loses
                // its "empty" text. Only MovieInfo gets new columns and a tag.
                item.SubItems.Clear();
                if (info is MovieInfo)
                {
                    MovieInfo movieInfo = info as MovieInfo;
                    item.SubItems.AddRange(new string[] {movieInfo.Location, "Movie", movieInfo.Title, movieInfo.Cast, movieInfo.Genre});
                    if (loadThumbnail)
                    {
                        if (movieInfo.Thumbnail != null)
                        {
                            item.Text = "";
                            // Images.Add appends and returns the new index, so every call adds
                            // another copy to the image list.
                            item.ImageIndex = m_list.SmallImageList.Images.Add(movieInfo.Thumbnail, Color.Transparent);
                        }
                        else
                        {
                            // A single space rather than an empty string leaves the first column
                            // with visible text when there is no art.
                            item.Text = " ";
                            item.ImageIndex = -1;
                        }
                    }
                    item.Tag = movieInfo;
                }
                
                // If this row is the only one selected, reassigning the new info object makes
                // SelectedMedia see a changed reference and redraw the details.
                if (m_list.SelectedItems.Count == 1 && item.Selected)
                    this.SelectedMedia = item.Tag as MediaInfo;

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the media manager. Redraw is suspended while rows are
        /// added, the selection is cleared first, and thumbnails are loaded afterwards on a
        /// thread-pool thread.
        /// </summary>
        protected override void LoadMedia()
        {
            Cursor.Current = Cursors.WaitCursor;
            ClearList();

            this.SelectedMedia = null;

            ListViewAPI.SetRedraw(m_list, false);
            if (Device != null)
            {
                // Scanning is offered only on a real (non-emulated) controller and only for a
                // device that can identify media.
                m_scanButton.Enabled = m_scanMenu.Enabled = !C4System.Instance.Controller.Emulated && Device.CanIdentifyMedia;
                
                int discCount = Device.MediaCount;
                ArrayList movies = C4System.Instance.MediaManager.GetMovieMediaByDevice(Device.ID);
                // A null list is treated as the media manager not answering. Redraw and the cursor
                // must be restored before returning, or the list stays frozen.
                if (movies == null)
                {
                    ListViewAPI.SetRedraw(m_list, true);
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Media Manager is not responding.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                foreach (MovieInfo movieInfo in movies)
                {
                    AddMediaInfo(movieInfo, false);
                }
            }

            if (m_list.Items.Count > 0)
            {
                // The rows are copied to an array so the worker enumerates a fixed snapshot
                // instead of the live collection, which the UI thread may change meanwhile.
                ListViewItem[] items = new ListViewItem[m_list.Items.Count];
                m_list.Items.CopyTo(items, 0);
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(LoadImages), items);
            }

            ListViewAPI.SetRedraw(m_list, true);
            Cursor.Current = Cursors.Default;    
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. It reads the album or movie thumbnail from
        /// the row's tag and sets the row's image, or a blank space when there is none.
        /// </summary>
        private void LoadImage(ListViewItem item)
        {
            MediaInfo media = item.Tag as MediaInfo;
            if (media != null)
            {
                Image image = null;
                if (media is AlbumInfo)
                {
                    image = ((AlbumInfo)media).Thumbnail;
                }
                else if (media is MovieInfo)
                {
                    image = ((MovieInfo)media).Thumbnail;
                }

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

            // Forces the list to repaint the changed row now instead of waiting for the next paint
            // cycle.
            m_list.Update();
        }
        
        /// <summary>
        /// Thread-pool body. For each tagged media row it reads the thumbnail and queues LoadImage
        /// on the UI thread.
        /// </summary>
        private void LoadImages(Object state)
        {
            foreach (ListViewItem item in state as ListViewItem[])
            {
                if (item.Tag != null)
                {
                    MediaInfo media = item.Tag as MediaInfo;
                    if (media != null)
                    {
                        Image image = null;
                        if (media is AlbumInfo)
                        {
                            image = ((AlbumInfo)media).Thumbnail;
                        }
                        else if (media is MovieInfo)
                        {
                            image = ((MovieInfo)media).Thumbnail;
                        }

                        // Stops at the first row once the control has no handle or is being
                        // disposed, since BeginInvoke needs a live window handle.
                        if (IsHandleCreated && !Disposing && !IsDisposed)
                        {
                            try
                            {
                                BeginInvoke(new LoadImageInvoker(LoadImage), new object[] {item});
                            }
                            catch (InvalidOperationException)
                            {
                                // BeginInvoke can still throw if the handle goes away between the
                                // check and the call; the loop then ends quietly.
                                break;
                            }
                        }
                        else
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Non-movie media reported to this view is ignored. New movies load their thumbnail right
        /// away because no background pass follows.
        /// </summary>
        protected override void OnMediaAdded(MediaInfo media)
        {
            if (media is MovieInfo)
                AddMediaInfo(media, true);
        }

        /// <summary>
        /// Finds the row holding the same media ID, removes it if the disc now reports another
        /// location, then lets AddMediaInfo place the movie by its current location.
        /// </summary>
        protected override void OnMediaModified(MediaInfo media)
        {
            if (media is MovieInfo)
            {
                foreach (ListViewItem item in m_list.Items)
                {
                    if (item.Tag != null)
                    {
                        MediaInfo check = item.Tag as MediaInfo;
                        if (check != null && check.ID == media.ID)
                        {
                            if (item.SubItems[1].Text != media.Location)
                            {
                                // A bug in the server code has it reporting a media update notice when a disc
                                // changes (shouldn't this be an default "ChangedMediaSlot" notification?). In this case, 
                                // the media is removed and a new media is slotted in the changer.  Because the indexing
                                // is by disc ID (a constant), we can't replace it... so remove the item first and then 
                                // re-add it with the new disc.
                                OnMediaRemoved(media.ID, "MOVIE");
                            }
                            // IDs are treated as unique, so the search stops at the first match.
                            break;
                        }
                    }
                }
                // Runs even when no row matched, so a modification for an unlisted movie adds it.
                AddMediaInfo(media, true);
            }
        }

        /// <summary>
        /// Matches the row by reference to the media object and marks Title, Cast and Genre as
        /// "updating...". OnEdit checks that marker to refuse edits until the update arrives.
        /// </summary>
        protected override void OnBeginMediaModified(MediaInfo media)
        {
            foreach (ListViewItem item in m_list.Items)
            {
                if (item.Tag == media)
                {
                    item.SubItems[3].Text = "updating...";
                    item.SubItems[4].Text = "updating...";
                    item.SubItems[5].Text = "updating...";

                    // The details are cleared and hidden so stale data is not shown while the
                    // update is pending.
                    this.Image = null;
                    m_dvdPanel.Hide();
                    m_cdPanel.Hide();
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the first row whose tag has this ID; the type argument is not checked. The
        /// selection is cleared even when nothing matched.
        /// </summary>
        protected override void OnMediaRemoved(int mediaID, string type)
        {
            foreach (ListViewItem item in m_list.Items)
            {
                MediaInfo media = item.Tag as MediaInfo;
                if (media != null && media.ID == mediaID)
                {
                    m_list.Items.Remove(item);
                    break;
                }
            }
            this.SelectedMedia = null;
        }

        /// <summary>
        /// A full reload through LoadMedia also clears the selection and restarts thumbnail
        /// loading.
        /// </summary>
        protected override void OnAllMediaRemoved(string type)
        {
            // Just reload algother
            LoadMedia();
        }

        /// <summary>
        /// Opens the movie editor for the selected movie, unless its row still shows the
        /// "updating..." marker set by OnBeginMediaModified.
        /// </summary>
        protected override void OnEdit()
        {
            // Get and edit our selected movie
            MovieInfo movieInfo = this.SelectedMedia as MovieInfo;
            if (movieInfo != null && m_list.SelectedItems.Count > 0)
            {
                if (m_list.SelectedItems[0].SubItems[3].Text != "updating...")
                {
                    EditMovieForm form = new EditMovieForm(Device.ID, movieInfo, false, true, this.InitialDirectory);
                    form.ShowDialog(this);
                    // The folder last used in the editor is kept, so the next dialog opens there.
                    this.InitialDirectory = form.InitialDirectory;
                    form.Dispose();
                }
                else
                {
                    MessageBox.Show(this, "Please wait to edit media until the item is done updating.", Application.ProductName);
                }
            }
        }

        protected override void OnScan()
        {
            Scan(null);
        }

        private void SendStopScanVideoFiles()
        {
            // Fire-and-forget device command. Unlike CheckIfScanning, no response is read.
            Device.SendToDevice("<devicecommand><command>STOP_SCAN_VIDEO_FILES</command></devicecommand>");
        }

        /// <summary>
        /// Asks the media manager to stop the disc-changer scan, then raises the global event,
        /// whose handler sends the video-file stop command to the device.
        /// </summary>
        protected override void OnStopScan()
        {
            C4System.Instance.MediaManager.StopScanningDiscChanger(Device);

            C4System.Instance.FireMediaScanStopButtonPressed();
        }

        /// <summary>
        /// Opens the editor in add mode with an empty MovieInfo. Nothing is added to the list here;
        /// the new row appears when the media-added notification arrives.
        /// </summary>
        protected override void OnAdd()
        {
            // Add a new movie
            MovieInfo movieInfo = new MovieInfo();
            EditMovieForm form = new EditMovieForm(Device.ID, movieInfo, true, true, this.InitialDirectory);
            form.ShowDialog(this);
            this.InitialDirectory = form.InitialDirectory;
            form.Dispose();
        }

        /// <summary>
        /// Disc identification is an account service; without it the denied dialog is shown and no
        /// search starts.
        /// </summary>
        protected override void OnSearch()
        {
            if (!C4System.Instance.AccountServicesManager.IsAllowed (AccountServiceTypes.DiskIdentification))
            {
                AccountServicesManager.ShowAccountServicesDeniedDialog(this);
                return;
            }

            // Search
            ArrayList knownDiscs = new ArrayList();
            // The search form gets a tagged row's media object, or the location string for a
            // placeholder row.
            foreach (ListViewItem l in m_list.Items)
            {
                if (l.Tag != null)
                    knownDiscs.Add(l.Tag);
                else
                    knownDiscs.Add(l.SubItems[1].Text);
            }
            DiscSearchForm form = new DiscSearchForm(Device, knownDiscs);
            form.ShowDialog (this);
            form.Dispose ();
        }

        /// <summary>
        /// For one selected movie, the confirmation names its title. Any other selection count gets
        /// a generic confirmation and removes every selected movie row. Rows leave the list later,
        /// through OnMediaRemoved.
        /// </summary>
        protected override void OnDelete()
        {
            if (m_list.SelectedItems.Count == 1)
            {
                MovieInfo movieInfo = m_list.SelectedItems[0].Tag as MovieInfo;
                if (movieInfo != null 
                    && System.Windows.Forms.DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to delete \"{0}\"?", movieInfo.Title),
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    C4System.Instance.MediaManager.RemoveMovieInfo(this.Device.ID, movieInfo);
                }
            }
            else if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to delete the selected items?"),
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (ListViewItem item in m_list.SelectedItems)
                {
                    if (item.Tag is MovieInfo)
                        C4System.Instance.MediaManager.RemoveMovieInfo(this.Device.ID, item.Tag as MovieInfo);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Null selection resets the header and hides both panels. A movie fills the header, image
        /// and DVD panel. Other media types leave the previous details in place.
        /// </summary>
        private void RefreshDetails()
        {
            Cursor.Current = Cursors.WaitCursor;

            if (this.SelectedMedia == null)
            {
                this.BottomSubHeaderText = "Selected Movie";
                this.Image = null;
                m_dvdPanel.Hide();
                m_cdPanel.Hide();
            }
            else if (this.SelectedMedia is MovieInfo)
            {
                MovieInfo movieInfo = this.SelectedMedia as MovieInfo;
                this.BottomSubHeaderText = movieInfo.Title;
                this.Image = movieInfo.Image;
                        
                m_dvdPanel.SetInfo(movieInfo);

                // This is a hack to make sure the DVDPanel gets positioned correctly
                m_clientPanel.AutoScroll = false;
                m_clientPanel.AutoScroll = true;

                m_dvdPanel.Show();
                m_cdPanel.Hide();
            }

            Cursor.Current = Cursors.Default;
        }
        #region Top List Sorting

        /// <summary>
        /// Clicking a new column sorts it ascending; clicking the same column again flips the
        /// order. Example: Title ascending, Title again descending, then Location ascending.
        /// </summary>
        private void OnColumnClickTopList(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (e.Column != m_sortColumnTop)
            {
                // Set the sort column to the new column.
                m_sortColumnTop = e.Column;
                // Set the sort order to ascending by default.
                m_list.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (m_list.Sorting == SortOrder.Ascending)
                    m_list.Sorting = SortOrder.Descending;
                else
                    m_list.Sorting = SortOrder.Ascending;
            }

            // Call the sort method to manually sort.
            SortType type = e.Column == 1 ? SortType.Numeric : SortType.String;
            // Column 1 (Location) compares numerically, and every other column compares as text.
            // Assigning a new comparer makes the list re-sort immediately.
            m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting, type);

            Cursor.Current = Cursors.Default;
        }

        #endregion

        /// <summary>
        /// A wider button fits the longer "Scanning..." text. It is disabled so a second scan
        /// cannot start, and the timer keeps polling until the device reports idle.
        /// </summary>
        private void SetButtonToScanning()
        {
            m_scanButton.Size = new Size(84, 19);
            m_scanButton.Text = "Scanning...";
            m_scanButton.Enabled = false;
            m_scanningTimer.Start();
            
        }

        /// <summary>
        /// Restores the normal button size and text and stops polling.
        /// </summary>
        private void SetButtonToScan()
        {
            m_scanButton.Size = new Size(56, 19);
            m_scanButton.Text = "Scan...";
            m_scanButton.Enabled = true;
            m_scanningTimer.Stop();
        }

        private void ScanningTimer_Tick(object sender, EventArgs e)
        {
            CheckIfScanning();
        }

        /// <summary>
        /// Asks the device for its scan status and parses the reply as XML. A scan_status element
        /// reading "idle" resets the button, and any other value shows scanning. With no document
        /// or no element, the state is left unchanged.
        /// </summary>
        private void CheckIfScanning()
        {
            // Send a tunnel to the driver to see if it is scanning
            try
            {
                String response = Device.SendToDeviceAsync("<devicecommand><command>GET_SCAN_STATUS</command></devicecommand>");

                XmlDocument doc = Quasario.Client.XmlConvert.CreateDocument(response);               
                if (doc != null)
                {
                    XmlNode status = doc.SelectSingleNode("//scan_status");
                    if (status != null)
                    {
                        if (status.InnerXml == "idle")
                        {
                            SetButtonToScan();
                        }
                        else
                        {
                            SetButtonToScanning();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error while asking or parsing is logged, and the button falls back to its
                // normal Scan state, which also stops the timer.
                log.Error("Unable to get scanning status", ex);

                SetButtonToScan();
            }
        }

        /// <summary>
        /// Handler for the global stop-scan event; every view subscribed to that event runs its own
        /// handler.
        /// </summary>
        private void Instance_MediaScanStopButtonPressed()
        {
            SendStopScanVideoFiles();
        }
    }
}
