/*
 * Runs a dialog that searches a web service for CD albums or DVD movies and lets the user drag a
 * result onto a slot of one device's disc list, which then records the media for that device. The
 * constructor fills the disc list from a mixed list of albums, movies and plain slot labels, and
 * starts fetching an attribution logo URL. Search starts an asynchronous query, and a timer
 * animates the progress bar until OnSearchResults fills the result list on the UI thread. Dragging
 * carries a result's Tag, OnDragOver accepts only album or movie data over an existing slot, and
 * OnDragDrop stores it against that slot. Pending requests are aborted before a new search and
 * when the form is disposed.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

#endregion

namespace Quasario.Designer.Media
{
    public class DiscSearchForm : SizeManagedForm
    {
        
        /// <summary>
        /// media may hold AlbumInfo, MovieInfo or String entries. Any entry that is neither an
        /// album nor a movie becomes a grey label row, and its Tag is the entry cast to string,
        /// which is null for a non-string entry.
        /// </summary>
        public DiscSearchForm(Device device, ArrayList media)
        {
            InitializeComponent();
            
            m_webService = new WebService();
            // The logo URL arrives later through urlCallback. The handle is kept so that Dispose
            // can abort the request if it is still pending.
            m_asyncResultAttribLogo = m_webService.GetMusicAttributionUrl( new ImageUrlResultCallback (this.urlCallback) );
            
            m_noResultsLabel.Hide();
            // Index 2 is "DVD - Title", the third entry added to the combo box in
            // InitializeComponent.
            m_searchComboBox.SelectedIndex = 2;
            
            m_device = device;
            m_deviceLabel.Text = m_device.Name;
            
            for (int i = 0; i < media.Count; i++)
            {
                AlbumInfo album = media[i] as AlbumInfo;
                if (album != null)
                {
                    ListViewItem item = new ListViewItem(
                        new String[]{album.Location,"CD", album.Title});
                    // The Tag holds the slot's Location string, and OnDragDrop copies it into the
                    // dropped album or movie.
                    item.Tag = album.Location;
                    m_discList.Items.Add(item);
                    continue;
                }

                MovieInfo movie = media[i] as MovieInfo;
                if (movie != null)
                {
                    ListViewItem item = new ListViewItem(
                        new String[]{movie.Location,"DVD", movie.Title});
                    item.Tag = movie.Location;
                    m_discList.Items.Add(item);
                    continue;
                }

                // Just a label
                String s = media[i] as String;
                // Empty slots show "empty" in the Type column in grey text. OnDragDrop sets the
                // text back to WindowText once a disc is dropped on the slot.
                ListViewItem labelItem = new ListViewItem(new String[]{s,"empty",""});
                labelItem.Tag = s;
                labelItem.ForeColor = SystemColors.GrayText;
                m_discList.Items.Add(labelItem);
            }
            
            // Sort the list
            m_discList.Sorting = SortOrder.Ascending;
            // Recording column 0 as the sort column means the first click on "#" in
            // OnColumnClickDiscList flips the list to descending rather than restarting at
            // ascending. Column 0 keeps SortType.Numeric there as well.
            m_discSortColumn = 0;
            m_discList.ListViewItemSorter = new ListViewItemComparer(m_discSortColumn,
                                                 m_discList.Sorting, SortType.Numeric);           
        }
        
        /// <summary>
        /// The search request is aborted through the shared MediaManager web service, while the
        /// logo request is aborted through this form's own WebService instance, because each was
        /// started on that object.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (m_asyncResult != null)
                {
                    C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true); 	
                }
                if (m_asyncResultAttribLogo != null) {
                    m_webService.Abort(m_asyncResultAttribLogo, true);
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Setting ImageLocation makes the PictureBox load the image from the given URL.
        /// </summary>
        public void urlCallback(string url)
        {
            m_logoBox.ImageLocation = url;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_searchPanel = new System.Windows.Forms.Panel();
            this.m_noResultsLabel = new System.Windows.Forms.Label();
            this.m_discList = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.m_deviceLabel = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.m_searchButton = new System.Windows.Forms.Button();
            this.m_searchComboBox = new System.Windows.Forms.ComboBox();
            this.m_searchTextBox = new System.Windows.Forms.TextBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
            this.m_dvdImages = new System.Windows.Forms.ImageList(this.components);
            this.m_cdImages = new System.Windows.Forms.ImageList(this.components);
            this.m_logoBox = new System.Windows.Forms.PictureBox();
            this.m_searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_searchPanel
            // 
            this.m_searchPanel.BackColor = System.Drawing.Color.White;
            this.m_searchPanel.Controls.Add(this.m_noResultsLabel);
            this.m_searchPanel.Controls.Add(this.m_discList);
            this.m_searchPanel.Controls.Add(this.m_deviceLabel);
            this.m_searchPanel.Controls.Add(this.m_progressBar);
            this.m_searchPanel.Controls.Add(this.m_list);
            this.m_searchPanel.Controls.Add(this.label1);
            this.m_searchPanel.Controls.Add(this.m_searchButton);
            this.m_searchPanel.Controls.Add(this.m_searchComboBox);
            this.m_searchPanel.Controls.Add(this.m_searchTextBox);
            this.m_searchPanel.Location = new System.Drawing.Point(13, 16);
            this.m_searchPanel.Name = "m_searchPanel";
            this.m_searchPanel.Size = new System.Drawing.Size(720, 472);
            this.m_searchPanel.TabIndex = 1;
            this.m_searchPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanel);
            // 
            // m_noResultsLabel
            // 
            this.m_noResultsLabel.BackColor = System.Drawing.Color.White;
            this.m_noResultsLabel.Location = new System.Drawing.Point(232, 96);
            this.m_noResultsLabel.Name = "m_noResultsLabel";
            this.m_noResultsLabel.Size = new System.Drawing.Size(464, 24);
            this.m_noResultsLabel.TabIndex = 15;
            this.m_noResultsLabel.Text = "No results found";
            this.m_noResultsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_discList
            // 
            this.m_discList.AllowDrop = true;
            this.m_discList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.m_discList.FullRowSelect = true;
            this.m_discList.HideSelection = false;
            this.m_discList.Location = new System.Drawing.Point(16, 72);
            this.m_discList.MultiSelect = false;
            this.m_discList.Name = "m_discList";
            this.m_discList.Size = new System.Drawing.Size(200, 384);
            this.m_discList.TabIndex = 7;
            this.m_discList.UseCompatibleStateImageBehavior = false;
            this.m_discList.View = System.Windows.Forms.View.Details;
            this.m_discList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickDiscList);
            this.m_discList.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.m_discList.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "#";
            this.columnHeader4.Width = 32;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Type";
            this.columnHeader5.Width = 41;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Title";
            this.columnHeader6.Width = 101;
            // 
            // m_deviceLabel
            // 
            this.m_deviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_deviceLabel.Location = new System.Drawing.Point(16, 48);
            this.m_deviceLabel.Name = "m_deviceLabel";
            this.m_deviceLabel.Size = new System.Drawing.Size(200, 24);
            this.m_deviceLabel.TabIndex = 6;
            this.m_deviceLabel.Text = "Device";
            this.m_deviceLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.m_deviceLabel.UseMnemonic = false;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(352, 53);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(352, 16);
            this.m_progressBar.TabIndex = 4;
            this.m_progressBar.Visible = false;
            // 
            // m_list
            // 
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.Location = new System.Drawing.Point(224, 72);
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(480, 384);
            this.m_list.TabIndex = 5;
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_list.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Title";
            this.columnHeader1.Width = 215;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Artist";
            this.columnHeader2.Width = 137;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Genre";
            this.columnHeader3.Width = 99;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(224, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 24);
            this.label1.TabIndex = 3;
            this.label1.Text = "Search Results";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_searchButton
            // 
            this.m_searchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_searchButton.Location = new System.Drawing.Point(416, 16);
            this.m_searchButton.Name = "m_searchButton";
            this.m_searchButton.Size = new System.Drawing.Size(75, 23);
            this.m_searchButton.TabIndex = 2;
            this.m_searchButton.Text = "Search";
            this.m_searchButton.Click += new System.EventHandler(this.OnClickSearch);
            // 
            // m_searchComboBox
            // 
            this.m_searchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_searchComboBox.Items.AddRange(new object[] {
            "CD - Artist",
            "CD - Album",
            "DVD - Title"});
            this.m_searchComboBox.Location = new System.Drawing.Point(280, 16);
            this.m_searchComboBox.Name = "m_searchComboBox";
            this.m_searchComboBox.Size = new System.Drawing.Size(128, 21);
            this.m_searchComboBox.TabIndex = 1;
            this.m_searchComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownSearch);
            // 
            // m_searchTextBox
            // 
            this.m_searchTextBox.Location = new System.Drawing.Point(16, 16);
            this.m_searchTextBox.Name = "m_searchTextBox";
            this.m_searchTextBox.Size = new System.Drawing.Size(256, 20);
            this.m_searchTextBox.TabIndex = 0;
            this.m_searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownSearch);
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_okButton.Location = new System.Drawing.Point(659, 514);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 2;
            this.m_okButton.Text = "Finished";
            this.m_okButton.Click += new System.EventHandler(this.OnClickFinished);
            // 
            // m_searchTimer
            // 
            this.m_searchTimer.Interval = 1000;
            this.m_searchTimer.Tick += new System.EventHandler(this.OnSearchTimerTick);
            // 
            // m_dvdImages
            // 
            this.m_dvdImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_dvdImages.ImageSize = new System.Drawing.Size(55, 75);
            this.m_dvdImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_cdImages
            // 
            this.m_cdImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_cdImages.ImageSize = new System.Drawing.Size(75, 75);
            this.m_cdImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_logoBox
            // 
            this.m_logoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_logoBox.InitialImage = null;
            this.m_logoBox.Location = new System.Drawing.Point(13, 495);
            this.m_logoBox.Name = "m_logoBox";
            this.m_logoBox.Size = new System.Drawing.Size(161, 50);
            this.m_logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_logoBox.TabIndex = 4;
            this.m_logoBox.TabStop = false;
            // 
            // DiscSearchForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(746, 549);
            this.Controls.Add(this.m_logoBox);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_searchPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscSearchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search";
            this.m_searchPanel.ResumeLayout(false);
            this.m_searchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel m_searchPanel;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.ListView m_list;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_searchButton;
        private System.Windows.Forms.TextBox m_searchTextBox;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Timer m_searchTimer;
        private System.Windows.Forms.ComboBox m_searchComboBox;
        private System.Windows.Forms.ImageList m_dvdImages;
        private System.Windows.Forms.ImageList m_cdImages;
        private System.Windows.Forms.Label m_deviceLabel;
        private System.Windows.Forms.ListView m_discList;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_noResultsLabel;
        private System.Windows.Forms.PictureBox m_logoBox;

        private IAsyncResult m_asyncResult = null;
        private IAsyncResult m_asyncResultAttribLogo = null;

        private int m_sortColumn = -1;
        private int m_discSortColumn = -1;

        private WebService m_webService = null;
        private Device m_device = null;
        

        /// <summary>
        /// Fills the panel with a vertical gradient from a near-white top to a warm grey bottom,
        /// then draws a one-pixel solid border in Scheme.BorderColor on all four sides.
        /// </summary>
        private void OnPaintPanel(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Color borderColor = Scheme.BorderColor;
            Control control = sender as Control;

            // Paint gradient
            Color gradienttop = Color.FromArgb(252, 252, 254);
            Color gradientbottom = Color.FromArgb(244, 243, 238);
            using( Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                       ClientRectangle, gradienttop, gradientbottom, System.Drawing.Drawing2D.LinearGradientMode.Vertical) )
            {
                e.Graphics.FillRectangle(brush, control.ClientRectangle);
            }
            
            ControlPaint.DrawBorder(e.Graphics, control.ClientRectangle,
                borderColor, 1, ButtonBorderStyle.Solid,borderColor,
                1, ButtonBorderStyle.Solid, borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1,ButtonBorderStyle.Solid );                  
        }

        /// <summary>
        /// Pressing Enter in either the text box or the combo box runs the same search as the
        /// button. Null arguments are passed because OnClickSearch ignores them.
        /// </summary>
        private void OnKeyDownSearch(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnClickSearch( null, null );
            }
        }

        private void OnClickSearch(object sender, System.EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Does nothing when the text box is empty. Otherwise it clears the results and both image
        /// lists, so the indices returned by Images.Add in OnSearchResults start again at 0. It
        /// then picks the query from the combo box text: artist text goes in the second AlbumSearch
        /// argument, album text in the first, and DVD titles go to MovieSearch.
        /// </summary>
        private void Search()
        {

            if (m_searchTextBox.Text == "")
                return;

            m_progressBar.Show();
            m_progressBar.Value = m_progressBar.Minimum;
            m_searchTimer.Enabled = true;

            m_list.Items.Clear();
            m_dvdImages.Images.Clear();
            m_cdImages.Images.Clear();
            m_noResultsLabel.Hide();

            // A request still held from an earlier search is aborted before m_asyncResult is
            // replaced by the new handle.
            if (m_asyncResult != null)
            {
                C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true); 	
            }

            if (m_searchComboBox.Text == "CD - Artist")
            { 
                m_list.SmallImageList = m_cdImages;

                m_asyncResult = C4System.Instance.MediaManager.Webservice.AlbumSearch(
                    "", m_searchTextBox.Text,
                    new MediaCallback(OnSearchResults));
            }
            else if (m_searchComboBox.Text == "CD - Album")
            { 
                m_list.SmallImageList = m_cdImages;

                m_asyncResult = C4System.Instance.MediaManager.Webservice.AlbumSearch(
                    m_searchTextBox.Text, "",
                    new MediaCallback(OnSearchResults));
            }
            else if (m_searchComboBox.Text == "DVD - Title")
            { 
                m_list.SmallImageList = m_dvdImages;

                m_asyncResult = C4System.Instance.MediaManager.Webservice.MovieSearch(
                    m_searchTextBox.Text, true,
                    new MediaCallback(OnSearchResults));
            }
        }

        /// <summary>
        /// Runs once every 1000 ms while a search is pending. The bar advances one step per tick
        /// and resets to Minimum after reaching Maximum, so with ProgressBar's default range of 0
        /// to 100 a full cycle takes 101 ticks.
        /// </summary>
        private void OnSearchTimerTick(object sender, System.EventArgs e)
        {
            if (m_progressBar.Value < m_progressBar.Maximum)
            {
                m_progressBar.Value++;
                return;
            }
            m_progressBar.Value = m_progressBar.Minimum;
        }

        /// <summary>
        /// Callers may invoke this on another thread. In that case it reposts itself to the UI
        /// thread with BeginInvoke and does no work on the calling thread. When items is null it
        /// returns right after stopping the progress display, leaving the no-results label hidden.
        /// </summary>
        private void OnSearchResults(ArrayList items)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MediaCallback(OnSearchResults), new object[]{items});
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                m_progressBar.Hide();
                m_searchTimer.Enabled = false;
                // Sorting is set to None so that new rows are not ordered by the previous
                // column-click setting.
                m_list.Sorting = SortOrder.None;
                if (items == null)
                    return;

                if (items.Count > 0)
                {
                    for (int i = 0; i < items.Count; ++i)
                    {
                        AlbumInfo album = items[i] as AlbumInfo;
                        MovieInfo movie = items[i] as MovieInfo;
                        if (album != null)
                        {
                            ListViewItem item = new ListViewItem(
                                new String[] { album.Title, album.Artist, album.Genre });

                            if (album.Image != null)
                            {
                                // Images.Add returns the new image's index, which becomes the
                                // row's ImageIndex. A row with no image keeps its default
                                // ImageIndex.
                                item.ImageIndex = m_cdImages.Images.Add(
                                    album.Image, Color.Transparent);
                            }
                        
                            // OnItemDrag drags this Tag, which lets the drop handlers recognise
                            // the album or movie by its type.
                            item.Tag = album;
                            m_list.Items.Add(item);
                        }
                        else if (movie != null)
                        {
                            // For movies, the Cast field fills the column headed "Artist".
                            ListViewItem item = new ListViewItem(
                                new String[] { movie.Title, movie.Cast, movie.Genre });

                            if (movie.Image != null)
                            {
                                item.ImageIndex = m_dvdImages.Images.Add(
                                    movie.Image, Color.Transparent);
                            }
                            item.Tag = movie;
                            m_list.Items.Add(item);
                        }
                    }                        
                }
                // Also shows the label when the list held only entries that are neither albums nor
                // movies.
                m_noResultsLabel.Visible = (m_list.Items.Count == 0) ? true : false;
                Cursor.Current = Cursors.Default;
            }
        }

        private void OnClickFinished(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clicking a new column sorts it ascending, and clicking the same column again toggles the
        /// direction. For example, clicking Title, Title, Artist gives Title ascending, then Title
        /// descending, then Artist ascending. Assigning a new comparer triggers the re-sort.
        /// </summary>
        private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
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

            m_list.ListViewItemSorter = new ListViewItemComparer(e.Column,
                m_list.Sorting);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Uses the same toggling as OnColumnClick, but the "#" column compares numerically and the
        /// other columns use the default comparison.
        /// </summary>
        private void OnColumnClickDiscList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (e.Column != m_discSortColumn)
            {
                m_discSortColumn = e.Column;
                m_discList.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (m_discList.Sorting == SortOrder.Ascending) 
                    m_discList.Sorting = SortOrder.Descending; 
                else 
                    m_discList.Sorting = SortOrder.Ascending;
            }

            m_discList.ListViewItemSorter = new ListViewItemComparer(e.Column,
                m_discList.Sorting, e.Column == 0 ? SortType.Numeric : SortType.Default);

            Cursor.Current = Cursors.Default;
        }

        private void OnItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            ListViewItem item = e.Item as ListViewItem;
            if (item == null)
                return;

            // For result rows the payload is the AlbumInfo or MovieInfo stored in the Tag.
            DoDragDrop(item.Tag, DragDropEffects.Copy);
        }

        /// <summary>
        /// bottomOfList is the pointer's distance from the bottom of the list. In the lower half (0
        /// &lt; d &lt; H/2) the next item is scrolled into view, and in the upper half (H/2 &lt; d
        /// &lt; H) the previous item is. For example, with H = 384 and the pointer at y = 300, d is
        /// 84, which is below 192, so the next item is revealed.
        /// </summary>
        private void OnDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            //Scroll list up and down if near the top or bottom of the list
            Point pt = m_discList.PointToClient(new Point(e.X,e.Y));
            int bottomOfList = m_discList.Height - pt.Y;

            if(bottomOfList < m_discList.Height/2 && bottomOfList > 0)
            {
                ListViewItem listViewItemAt = m_discList.GetItemAt(pt.X,pt.Y);
                if(listViewItemAt != null && m_discList.Items.Count > listViewItemAt.Index + 1)
                    m_discList.Items[listViewItemAt.Index + 1].EnsureVisible();
            }
            if(bottomOfList > m_discList.Height/2 && bottomOfList < m_discList.Height)
            {
                ListViewItem listViewItemAt = m_discList.GetItemAt(pt.X,pt.Y);
                if(listViewItemAt != null && listViewItemAt.Index > 0)
                    m_discList.Items[listViewItemAt.Index - 1].EnsureVisible();
            }

            // The effect stays None unless the pointer is over an existing slot and the data is a
            // movie or an album.
            e.Effect = DragDropEffects.None;
            Point pt2 = m_discList.PointToClient(new Point(e.X,e.Y));
            ListViewItem listViewItemAt2 = m_discList.GetItemAt(pt2.X,pt2.Y);
            if(listViewItemAt2 != null) 
            {
                MovieInfo movie = e.Data.GetData(typeof(MovieInfo)) as MovieInfo;
                AlbumInfo album = e.Data.GetData(typeof(AlbumInfo)) as AlbumInfo;
                if (movie != null || album != null)
                {
                    e.Effect = DragDropEffects.Copy;
                }
    			
                // The hovered slot is focused and selected even when the data is refused, so it
                // marks where a drop would land.
                m_discList.Focus();
                listViewItemAt2.Selected = true;
            }
        }

        /// <summary>
        /// Ignores drops that miss a slot. Details are fetched first only when HasDetails is false.
        /// The slot's Tag then becomes the media's Location before the media is added for
        /// m_device's ID, and the row's Type and Title columns are updated. The movie and album
        /// branches are checked independently of each other.
        /// </summary>
        private void OnDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            Point pt = m_discList.PointToClient(new Point(e.X,e.Y));
            ListViewItem listViewItemAt = m_discList.GetItemAt(pt.X,pt.Y);
            if(listViewItemAt != null) 
            {
                MovieInfo movie = e.Data.GetData(typeof(MovieInfo)) as MovieInfo;
                AlbumInfo album = e.Data.GetData(typeof(AlbumInfo)) as AlbumInfo;
                if (movie != null)
                {
                    if (!movie.HasDetails)
                    {
                        C4System.Instance.MediaManager.Webservice.PopulateMovieDetails(movie);
                    }

                    movie.Location = listViewItemAt.Tag as string;
                    C4System.Instance.MediaManager.AddMovieMedia(m_device.ID, movie);
                    listViewItemAt.SubItems[1].Text = "DVD";
                    listViewItemAt.SubItems[2].Text = movie.Title;
                }
                if (album != null)
                {
                    if (!album.HasDetails)
                    {
                        C4System.Instance.MediaManager.Webservice.PopulateAlbumDetails(album);
                    }

                    album.Location = listViewItemAt.Tag as string;
                    C4System.Instance.MediaManager.AddAlbumMedia(m_device.ID, album);
                    listViewItemAt.SubItems[1].Text = "CD";
                    listViewItemAt.SubItems[2].Text = album.Title;
                }

                // Restores normal text colour, replacing the grey used for empty slots.
                listViewItemAt.ForeColor = SystemColors.WindowText;
            }

            Cursor.Current = Cursors.Default;
        }

    }
}
