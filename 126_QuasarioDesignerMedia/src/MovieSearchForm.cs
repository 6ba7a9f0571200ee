/*
 * Runs a modal dialog that searches a movie web service by title, lists the matches with
 * thumbnails and then copies the fields the user picks into the MovieInfo given by the caller.
 * Load posts Search, which starts an async MovieSearch and keeps its handle in m_asyncResult.
 * OnSearchResults moves to the UI thread and starts one task per result to fetch details. Each
 * task posts its row only if that handle is still current, so rows from a replaced search are
 * dropped. The first Next click swaps in the edit panel, filled from the selected row. The second
 * click, captioned "Finished", writes the checked fields back and closes with OK, while a separate
 * request fetches an attribution logo URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
using System.Threading.Tasks;

using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Both panels sit at the same location and size, so the form switches steps by showing one
	/// panel and hiding the other.
	/// </summary>
	public class MovieSearchForm : SizeManagedForm
	{
        private System.Windows.Forms.Panel m_searchPanel;
        private System.Windows.Forms.Button m_searchButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView m_list;
        private System.Windows.Forms.ImageList m_imageList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar m_progressBar;
		private System.Windows.Forms.TextBox m_searchTextBox;
		private System.Windows.Forms.ComboBox m_searchComboBox;
        private System.Windows.Forms.Timer m_searchTimer;
		private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_nextButton;
        private System.Windows.Forms.Button m_backButton;
        private System.Windows.Forms.Panel m_editPanel;
        private System.Windows.Forms.CheckBox m_nameCheck;
        private System.Windows.Forms.CheckBox m_genreCheck;
		private System.Windows.Forms.CheckBox m_artCheck;
		private System.Windows.Forms.CheckBox m_yearCheck;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.TextBox m_genreBox;
		private System.Windows.Forms.PictureBox m_artBox;
		private System.Windows.Forms.TextBox m_yearBox;
        /// <summary>
        /// Handle of the latest title search; Search and Dispose abort it, and detail tasks compare
        /// against it to drop superseded results.
        /// </summary>
        private IAsyncResult m_asyncResult;
		private System.Windows.Forms.TextBox m_studioBox;
		private System.Windows.Forms.TextBox m_directorBox;
		private System.Windows.Forms.CheckBox m_studioCheck;
		private System.Windows.Forms.CheckBox m_directorCheck;
		private System.Windows.Forms.TextBox m_castBox;
		private System.Windows.Forms.CheckBox m_castCheck;
		private System.Windows.Forms.TextBox m_ratingBox;
        private NumericTextBox m_timeBox;
        private System.Windows.Forms.TextBox m_synopsisBox;
        private System.Windows.Forms.CheckBox m_synopsisCheck;
        private System.Windows.Forms.CheckBox m_timeCheck;
        private System.Windows.Forms.CheckBox m_ratingCheck;
        private System.Windows.Forms.Label m_noResultsLabel;
        private System.Windows.Forms.PictureBox m_logoBox;
        /// <summary>
        /// Own service instance, used here only for the attribution logo request that Dispose
        /// aborts.
        /// </summary>
        private WebService m_webService;
        private IAsyncResult m_asyncResultAttribLogo;
        /// <summary>
        /// Set by urlCallback; if it is not empty when finishing, it is stored on the movie wrapped
        /// in braces.
        /// </summary>
        private string m_attribUrl;

        /// <summary>
        /// Title is the only member, which matches the single "Title" entry in the search combo
        /// box.
        /// </summary>
        public enum SearchType
        {
            Title
        };

        /// <summary>
        /// A value of -1 means no column is sorted yet, so the first click on any header sorts
        /// ascending.
        /// </summary>
        private int m_sortColumn = -1;
        /// <summary>
        /// The caller's object; it is changed only when Finished is clicked, and only in checked
        /// fields.
        /// </summary>
        private MovieInfo m_movie;

        public MovieSearchForm(MovieInfo info, SearchType type, string text)
        {
            InitializeComponent();
            m_webService = new WebService();
            // The logo request starts at construction; its callback sets both the logo image and
            // m_attribUrl.
            m_asyncResultAttribLogo = m_webService.GetMovieAttributionUrl(new ImageUrlResultCallback(urlCallback));
            m_noResultsLabel.Hide();
            m_movie = info;
			m_backButton.Enabled = false;
			m_nextButton.Enabled = false;
			m_searchPanel.Show();
			m_editPanel.Hide();

			// Both branches select index 0 because the combo has one entry; only a Title search
			// prefills the text.
			if (type == SearchType.Title)
			{
				m_searchComboBox.SelectedIndex = 0;
				m_searchTextBox.Text = text;
			}
			else
			{
				m_searchComboBox.SelectedIndex = 0;
			}
		}

		private void OnLoad(Object sender, EventArgs e)
		{
			// Posting the search lets Load finish first; Search itself returns early when the text
			// is empty.
			BeginInvoke(new MethodInvoker(Search));
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
				// Outstanding search and logo requests are aborted before the components are
				// disposed.
				if (m_asyncResult != null)
				{
					C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true);
				}
                if (m_asyncResultAttribLogo != null)
                {
                    m_webService.Abort(m_asyncResultAttribLogo, true);
                }
                if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        public void urlCallback(string url)
        {
            // ImageLocation makes the PictureBox load the logo from the URL.
            m_logoBox.ImageLocation = url;
            m_attribUrl = url;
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
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.m_searchButton = new System.Windows.Forms.Button();
            this.m_searchComboBox = new System.Windows.Forms.ComboBox();
            this.m_searchTextBox = new System.Windows.Forms.TextBox();
            this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_nextButton = new System.Windows.Forms.Button();
            this.m_backButton = new System.Windows.Forms.Button();
            this.m_editPanel = new System.Windows.Forms.Panel();
            this.m_synopsisCheck = new System.Windows.Forms.CheckBox();
            this.m_synopsisBox = new System.Windows.Forms.TextBox();
            this.m_ratingCheck = new System.Windows.Forms.CheckBox();
            this.m_timeCheck = new System.Windows.Forms.CheckBox();
            this.m_ratingBox = new System.Windows.Forms.TextBox();
            this.m_timeBox = new Quasario.Designer.Media.MovieSearchForm.NumericTextBox();
            this.m_castBox = new System.Windows.Forms.TextBox();
            this.m_yearBox = new System.Windows.Forms.TextBox();
            this.m_artBox = new System.Windows.Forms.PictureBox();
            this.m_genreBox = new System.Windows.Forms.TextBox();
            this.m_studioBox = new System.Windows.Forms.TextBox();
            this.m_directorBox = new System.Windows.Forms.TextBox();
            this.m_nameBox = new System.Windows.Forms.TextBox();
            this.m_castCheck = new System.Windows.Forms.CheckBox();
            this.m_yearCheck = new System.Windows.Forms.CheckBox();
            this.m_artCheck = new System.Windows.Forms.CheckBox();
            this.m_genreCheck = new System.Windows.Forms.CheckBox();
            this.m_studioCheck = new System.Windows.Forms.CheckBox();
            this.m_directorCheck = new System.Windows.Forms.CheckBox();
            this.m_nameCheck = new System.Windows.Forms.CheckBox();
            this.m_logoBox = new System.Windows.Forms.PictureBox();
            this.m_searchPanel.SuspendLayout();
            this.m_editPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_artBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_searchPanel
            // 
            this.m_searchPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_searchPanel.Controls.Add(this.m_noResultsLabel);
            this.m_searchPanel.Controls.Add(this.m_progressBar);
            this.m_searchPanel.Controls.Add(this.m_list);
            this.m_searchPanel.Controls.Add(this.label1);
            this.m_searchPanel.Controls.Add(this.m_searchButton);
            this.m_searchPanel.Controls.Add(this.m_searchComboBox);
            this.m_searchPanel.Controls.Add(this.m_searchTextBox);
            this.m_searchPanel.Location = new System.Drawing.Point(16, 16);
            this.m_searchPanel.Name = "m_searchPanel";
            this.m_searchPanel.Size = new System.Drawing.Size(720, 472);
            this.m_searchPanel.TabIndex = 0;
            this.m_searchPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanel);
            // 
            // m_noResultsLabel
            // 
            this.m_noResultsLabel.BackColor = System.Drawing.Color.White;
            this.m_noResultsLabel.Location = new System.Drawing.Point(24, 96);
            this.m_noResultsLabel.Name = "m_noResultsLabel";
            this.m_noResultsLabel.Size = new System.Drawing.Size(672, 24);
            this.m_noResultsLabel.TabIndex = 14;
            this.m_noResultsLabel.Text = "No results found";
            this.m_noResultsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(144, 53);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(560, 16);
            this.m_progressBar.TabIndex = 4;
            this.m_progressBar.Visible = false;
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
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.Location = new System.Drawing.Point(16, 72);
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.Size = new System.Drawing.Size(688, 384);
            this.m_list.SmallImageList = this.m_imageList;
            this.m_list.TabIndex = 5;
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_list.ItemActivate += new System.EventHandler(this.OnItemActivate);
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAlbumChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Title";
            this.columnHeader1.Width = 306;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Genre";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Released Date";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Rating";
            this.columnHeader4.Width = 50;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Director";
            this.columnHeader5.Width = 200;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Actors";
            this.columnHeader6.Width = 200;
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_imageList.ImageSize = new System.Drawing.Size(48, 48);
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 48);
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
            "Title"});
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
            // m_searchTimer
            // 
            this.m_searchTimer.Interval = 1000;
            this.m_searchTimer.Tick += new System.EventHandler(this.OnSearchTimerTick);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(664, 518);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 1;
            this.m_cancelButton.Text = "Cancel";
            // 
            // m_nextButton
            // 
            this.m_nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_nextButton.Location = new System.Drawing.Point(584, 518);
            this.m_nextButton.Name = "m_nextButton";
            this.m_nextButton.Size = new System.Drawing.Size(75, 23);
            this.m_nextButton.TabIndex = 2;
            this.m_nextButton.Text = "Next >";
            this.m_nextButton.Click += new System.EventHandler(this.OnClickNext);
            // 
            // m_backButton
            // 
            this.m_backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_backButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_backButton.Location = new System.Drawing.Point(504, 518);
            this.m_backButton.Name = "m_backButton";
            this.m_backButton.Size = new System.Drawing.Size(75, 23);
            this.m_backButton.TabIndex = 3;
            this.m_backButton.Text = "< Back";
            this.m_backButton.Click += new System.EventHandler(this.OnClickBack);
            // 
            // m_editPanel
            // 
            this.m_editPanel.BackColor = System.Drawing.Color.White;
            this.m_editPanel.Controls.Add(this.m_synopsisCheck);
            this.m_editPanel.Controls.Add(this.m_synopsisBox);
            this.m_editPanel.Controls.Add(this.m_ratingCheck);
            this.m_editPanel.Controls.Add(this.m_timeCheck);
            this.m_editPanel.Controls.Add(this.m_ratingBox);
            this.m_editPanel.Controls.Add(this.m_timeBox);
            this.m_editPanel.Controls.Add(this.m_castBox);
            this.m_editPanel.Controls.Add(this.m_yearBox);
            this.m_editPanel.Controls.Add(this.m_artBox);
            this.m_editPanel.Controls.Add(this.m_genreBox);
            this.m_editPanel.Controls.Add(this.m_studioBox);
            this.m_editPanel.Controls.Add(this.m_directorBox);
            this.m_editPanel.Controls.Add(this.m_nameBox);
            this.m_editPanel.Controls.Add(this.m_castCheck);
            this.m_editPanel.Controls.Add(this.m_yearCheck);
            this.m_editPanel.Controls.Add(this.m_artCheck);
            this.m_editPanel.Controls.Add(this.m_genreCheck);
            this.m_editPanel.Controls.Add(this.m_studioCheck);
            this.m_editPanel.Controls.Add(this.m_directorCheck);
            this.m_editPanel.Controls.Add(this.m_nameCheck);
            this.m_editPanel.Location = new System.Drawing.Point(16, 16);
            this.m_editPanel.Name = "m_editPanel";
            this.m_editPanel.Size = new System.Drawing.Size(720, 472);
            this.m_editPanel.TabIndex = 1;
            this.m_editPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanel);
            // 
            // m_synopsisCheck
            // 
            this.m_synopsisCheck.BackColor = System.Drawing.Color.White;
            this.m_synopsisCheck.Checked = true;
            this.m_synopsisCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_synopsisCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_synopsisCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_synopsisCheck.Location = new System.Drawing.Point(16, 248);
            this.m_synopsisCheck.Name = "m_synopsisCheck";
            this.m_synopsisCheck.Size = new System.Drawing.Size(104, 24);
            this.m_synopsisCheck.TabIndex = 17;
            this.m_synopsisCheck.Text = "Synopsis";
            this.m_synopsisCheck.UseVisualStyleBackColor = false;
            // 
            // m_synopsisBox
            // 
            this.m_synopsisBox.AcceptsReturn = true;
            this.m_synopsisBox.Location = new System.Drawing.Point(16, 272);
            this.m_synopsisBox.Multiline = true;
            this.m_synopsisBox.Name = "m_synopsisBox";
            this.m_synopsisBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_synopsisBox.Size = new System.Drawing.Size(688, 184);
            this.m_synopsisBox.TabIndex = 18;
            // 
            // m_ratingCheck
            // 
            this.m_ratingCheck.BackColor = System.Drawing.Color.White;
            this.m_ratingCheck.Checked = true;
            this.m_ratingCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ratingCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ratingCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ratingCheck.Location = new System.Drawing.Point(288, 200);
            this.m_ratingCheck.Name = "m_ratingCheck";
            this.m_ratingCheck.Size = new System.Drawing.Size(104, 24);
            this.m_ratingCheck.TabIndex = 12;
            this.m_ratingCheck.Text = "Rating:";
            this.m_ratingCheck.UseVisualStyleBackColor = false;
            // 
            // m_timeCheck
            // 
            this.m_timeCheck.BackColor = System.Drawing.Color.White;
            this.m_timeCheck.Checked = true;
            this.m_timeCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_timeCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_timeCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_timeCheck.Location = new System.Drawing.Point(16, 200);
            this.m_timeCheck.Name = "m_timeCheck";
            this.m_timeCheck.Size = new System.Drawing.Size(104, 24);
            this.m_timeCheck.TabIndex = 8;
            this.m_timeCheck.Text = "Run Time:";
            this.m_timeCheck.UseVisualStyleBackColor = false;
            // 
            // m_ratingBox
            // 
            this.m_ratingBox.Location = new System.Drawing.Point(296, 224);
            this.m_ratingBox.Name = "m_ratingBox";
            this.m_ratingBox.Size = new System.Drawing.Size(104, 20);
            this.m_ratingBox.TabIndex = 13;
            // 
            // m_timeBox
            // 
            this.m_timeBox.Location = new System.Drawing.Point(32, 224);
            this.m_timeBox.Name = "m_timeBox";
            this.m_timeBox.Size = new System.Drawing.Size(112, 20);
            this.m_timeBox.TabIndex = 9;
            // 
            // m_castBox
            // 
            this.m_castBox.AcceptsReturn = true;
            this.m_castBox.Location = new System.Drawing.Point(416, 32);
            this.m_castBox.Multiline = true;
            this.m_castBox.Name = "m_castBox";
            this.m_castBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_castBox.Size = new System.Drawing.Size(288, 208);
            this.m_castBox.TabIndex = 16;
            // 
            // m_yearBox
            // 
            this.m_yearBox.Location = new System.Drawing.Point(168, 224);
            this.m_yearBox.Name = "m_yearBox";
            this.m_yearBox.Size = new System.Drawing.Size(104, 20);
            this.m_yearBox.TabIndex = 11;
            // 
            // m_artBox
            // 
            this.m_artBox.BackColor = System.Drawing.Color.White;
            this.m_artBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_artBox.Location = new System.Drawing.Point(296, 32);
            this.m_artBox.Name = "m_artBox";
            this.m_artBox.Size = new System.Drawing.Size(106, 144);
            this.m_artBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_artBox.TabIndex = 11;
            this.m_artBox.TabStop = false;
            // 
            // m_genreBox
            // 
            this.m_genreBox.Location = new System.Drawing.Point(32, 176);
            this.m_genreBox.Name = "m_genreBox";
            this.m_genreBox.Size = new System.Drawing.Size(240, 20);
            this.m_genreBox.TabIndex = 7;
            // 
            // m_studioBox
            // 
            this.m_studioBox.Location = new System.Drawing.Point(32, 128);
            this.m_studioBox.Name = "m_studioBox";
            this.m_studioBox.Size = new System.Drawing.Size(240, 20);
            this.m_studioBox.TabIndex = 5;
            // 
            // m_directorBox
            // 
            this.m_directorBox.Location = new System.Drawing.Point(32, 80);
            this.m_directorBox.Name = "m_directorBox";
            this.m_directorBox.Size = new System.Drawing.Size(240, 20);
            this.m_directorBox.TabIndex = 3;
            // 
            // m_nameBox
            // 
            this.m_nameBox.Location = new System.Drawing.Point(32, 32);
            this.m_nameBox.Name = "m_nameBox";
            this.m_nameBox.Size = new System.Drawing.Size(240, 20);
            this.m_nameBox.TabIndex = 1;
            // 
            // m_castCheck
            // 
            this.m_castCheck.BackColor = System.Drawing.Color.White;
            this.m_castCheck.Checked = true;
            this.m_castCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_castCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_castCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_castCheck.Location = new System.Drawing.Point(416, 8);
            this.m_castCheck.Name = "m_castCheck";
            this.m_castCheck.Size = new System.Drawing.Size(104, 24);
            this.m_castCheck.TabIndex = 15;
            this.m_castCheck.Text = "Cast";
            this.m_castCheck.UseVisualStyleBackColor = false;
            // 
            // m_yearCheck
            // 
            this.m_yearCheck.BackColor = System.Drawing.Color.White;
            this.m_yearCheck.Checked = true;
            this.m_yearCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_yearCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_yearCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_yearCheck.Location = new System.Drawing.Point(160, 200);
            this.m_yearCheck.Name = "m_yearCheck";
            this.m_yearCheck.Size = new System.Drawing.Size(104, 24);
            this.m_yearCheck.TabIndex = 10;
            this.m_yearCheck.Text = "Released:";
            this.m_yearCheck.UseVisualStyleBackColor = false;
            // 
            // m_artCheck
            // 
            this.m_artCheck.BackColor = System.Drawing.Color.White;
            this.m_artCheck.Checked = true;
            this.m_artCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_artCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_artCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_artCheck.Location = new System.Drawing.Point(288, 8);
            this.m_artCheck.Name = "m_artCheck";
            this.m_artCheck.Size = new System.Drawing.Size(104, 24);
            this.m_artCheck.TabIndex = 14;
            this.m_artCheck.Text = "Art";
            this.m_artCheck.UseVisualStyleBackColor = false;
            // 
            // m_genreCheck
            // 
            this.m_genreCheck.BackColor = System.Drawing.Color.White;
            this.m_genreCheck.Checked = true;
            this.m_genreCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_genreCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_genreCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_genreCheck.Location = new System.Drawing.Point(16, 152);
            this.m_genreCheck.Name = "m_genreCheck";
            this.m_genreCheck.Size = new System.Drawing.Size(104, 24);
            this.m_genreCheck.TabIndex = 6;
            this.m_genreCheck.Text = "Genre";
            this.m_genreCheck.UseVisualStyleBackColor = false;
            // 
            // m_studioCheck
            // 
            this.m_studioCheck.BackColor = System.Drawing.Color.White;
            this.m_studioCheck.Checked = true;
            this.m_studioCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_studioCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_studioCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_studioCheck.Location = new System.Drawing.Point(16, 104);
            this.m_studioCheck.Name = "m_studioCheck";
            this.m_studioCheck.Size = new System.Drawing.Size(104, 24);
            this.m_studioCheck.TabIndex = 4;
            this.m_studioCheck.Text = "Studio:";
            this.m_studioCheck.UseVisualStyleBackColor = false;
            // 
            // m_directorCheck
            // 
            this.m_directorCheck.BackColor = System.Drawing.Color.White;
            this.m_directorCheck.Checked = true;
            this.m_directorCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_directorCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_directorCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_directorCheck.Location = new System.Drawing.Point(16, 56);
            this.m_directorCheck.Name = "m_directorCheck";
            this.m_directorCheck.Size = new System.Drawing.Size(128, 24);
            this.m_directorCheck.TabIndex = 2;
            this.m_directorCheck.Text = "Director";
            this.m_directorCheck.UseVisualStyleBackColor = false;
            // 
            // m_nameCheck
            // 
            this.m_nameCheck.BackColor = System.Drawing.Color.White;
            this.m_nameCheck.Checked = true;
            this.m_nameCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_nameCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_nameCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_nameCheck.Location = new System.Drawing.Point(16, 8);
            this.m_nameCheck.Name = "m_nameCheck";
            this.m_nameCheck.Size = new System.Drawing.Size(104, 24);
            this.m_nameCheck.TabIndex = 0;
            this.m_nameCheck.Text = "Title";
            this.m_nameCheck.UseVisualStyleBackColor = false;
            // 
            // m_logoBox
            // 
            this.m_logoBox.InitialImage = null;
            this.m_logoBox.Location = new System.Drawing.Point(16, 494);
            this.m_logoBox.Name = "m_logoBox";
            this.m_logoBox.Size = new System.Drawing.Size(161, 50);
            this.m_logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_logoBox.TabIndex = 4;
            this.m_logoBox.TabStop = false;
            // 
            // MovieSearchForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(746, 548);
            this.Controls.Add(this.m_logoBox);
            this.Controls.Add(this.m_backButton);
            this.Controls.Add(this.m_nextButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_editPanel);
            this.Controls.Add(this.m_searchPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MovieSearchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search";
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_searchPanel.ResumeLayout(false);
            this.m_searchPanel.PerformLayout();
            this.m_editPanel.ResumeLayout(false);
            this.m_editPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_artBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void OnKeyDownSearch(object sender, KeyEventArgs e)
		{
			// Pressing Return in the text box or the combo runs the same path as the Search
			// button.
			if (e.KeyCode == Keys.Return)
			{
				OnClickSearch(null, null);
			}
		}

		private void OnClickSearch(object sender, EventArgs e)
		{
			Search();
		}

		/// <summary>
		/// Search everything
		/// </summary>
		private void Search()
		{
			// Check input first
            if (m_searchTextBox.Text == "")
            {
                // Empty text leaves the previous results, progress bar and buttons as they were.
                return;
            }

            m_progressBar.Show();
			m_progressBar.Value = m_progressBar.Minimum;
			// The timer steps the bar once per 1000 ms interval, so the bar shows activity rather
			// than real progress.
			m_searchTimer.Enabled = true;
            m_list.Items.Clear();
            // Clearing the images together with the items keeps indices consistent, since each row
            // stores the index returned by Images.Add.
            m_list.SmallImageList.Images.Clear();
            m_nextButton.Enabled = false;
            m_noResultsLabel.Hide();
            if (m_asyncResult != null)//abort when we see a new search event
            {
                // A new search aborts the old request; replacing m_asyncResult below also makes
                // the old search's detail tasks skip their rows.
                C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true);
            }
            m_asyncResult = C4System.Instance.MediaManager.Webservice.MovieSearch(m_searchTextBox.Text, false, new MediaCallback(OnSearchResults));
		}

		private void OnSearchTimerTick(Object sender, EventArgs e)
		{
			// With the default range of 0 to 100, the bar fills over about 100 ticks and then
			// restarts at zero.
			if (m_progressBar.Value < m_progressBar.Maximum)
			{
				m_progressBar.Value++;
			}
			else
			{
				m_progressBar.Value = m_progressBar.Minimum;
			}
		}

        private delegate void AddItemToDisplayDelegate(MovieInfo info);

        /// <summary>
        /// Posts itself to the UI thread when called from another thread. Each row's six cells
        /// follow the column order Title, Genre, Released Date, Rating, Director, Actors.
        /// </summary>
        private void AddItemToDisplay(MovieInfo info)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new AddItemToDisplayDelegate(AddItemToDisplay), new object[] { info });
                return;
            }

            ListViewItem item = new ListViewItem(new String[] { info.Title, info.Genre, info.ReleaseDate, info.Rating, info.Directors, info.Cast });
            if (info.Image != null)
            {
                item.ImageIndex = m_list.SmallImageList.Images.Add(info.Image, Color.Transparent);
            }

            // The row keeps its MovieInfo so PopulateEditPanel can read it back from the
            // selection.
            item.Tag = info;
            m_list.Items.Add(item);
        }

        private void OnSearchResults(ArrayList movies)
        {
            if (this.InvokeRequired)
            {
                // The callback may arrive off the UI thread, so it is re-posted before touching
                // any controls.
                BeginInvoke(new MediaCallback(OnSearchResults), new object[] { movies });
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            m_progressBar.Hide();
            m_searchTimer.Enabled = false;
            // Sorting is reset so that new rows appear in arrival order until a header is clicked
            // again.
            m_list.Sorting = SortOrder.None;
            if (movies == null)
            {
                // A null result stops the search with the list empty and the no-results label
                // still hidden.
                return;
            }

            ArrayList tasks = new ArrayList();
            ArrayList infoList = new ArrayList();
            IAsyncResult request = m_asyncResult;
            foreach (MovieInfo info in movies)
            {
                // Results without a MovieID get no detail fetch and are never shown.
                if (!string.IsNullOrEmpty(info.MovieID))
                {
                    // Details are fetched on pool threads, and each finished movie is posted back
                    // to the UI thread for display.
                    Task t = Task.Factory.StartNew(() =>
                    {
                        C4System.Instance.MediaManager.Webservice.PopulateMovieDetails(info);
                        infoList.Add(info);
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            if (request == m_asyncResult)
                            {
                                AddItemToDisplay(info);
                            }
                        }));
                    });
                    tasks.Add(t);
                }
            }
            foreach (Task t in tasks)
            {
                // Waiting in 100 ms slices with DoEvents lets the posted rows run and keeps the
                // dialog responsive; the wait cursor is set again after each pump.
                bool isCompleted = false;
                while (isCompleted == false)
                {
                    isCompleted = t.Wait(100);
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                }
                t.Dispose();
            }
            // The label is checked only after every task has ended, so it shows when no row was
            // added at all.
            m_noResultsLabel.Visible = (m_list.Items.Count == 0);

            Cursor.Current = Cursors.Default;
        }

        private void OnColumnClick(Object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Clicking a new column sorts it ascending, and clicking the same column again toggles
            // the order. For example, Genre, Genre, Title gives ascending, descending, ascending.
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
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object.
            m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting);

            Cursor.Current = Cursors.Default;
        }

        private void OnItemActivate(Object sender, EventArgs e)
        {
            // Double-clicking or pressing Enter on a row behaves like clicking Next.
            OnClickNext(null, null);
        }

        private void OnSelectedAlbumChanged(Object sender, EventArgs e)
        {
            // Next needs exactly one selected row; the list does not allow multi-select.
            if (m_list.SelectedItems.Count == 1)
            {
                m_nextButton.Enabled = true;
            }
            else
            {
                m_nextButton.Enabled = false;
            }
        }

        private void PopulateEditPanel()
        {
            if (m_list.SelectedItems.Count == 1)
            {
                MovieInfo info = m_list.SelectedItems[0].Tag as MovieInfo;
                if (info != null)
                {
                    // Details are fetched here, synchronously, when the background fetch has not
                    // filled them in.
                    if (!info.HasDetails)
                    {
                        C4System.Instance.MediaManager.Webservice.PopulateMovieDetails(info);
                    }
                    m_nameBox.Text = info.Title;
                    // Semicolons become commas for display, e.g. "A;B" shows as "A,B", and
                    // OnClickNext converts them back.
                    m_directorBox.Text = ReplaceSemiColons(info.Directors);
                    m_studioBox.Text = info.ReleaseCompany;
                    m_genreBox.Text = info.Genre;
                    m_yearBox.Text = info.ReleaseDate;
                    m_synopsisBox.Text = info.Description;
                    m_ratingBox.Text = info.Rating;
                    m_castBox.Text = ReplaceSemiColons(info.Cast);
                    m_timeBox.Text = info.Length;
                    m_artBox.Image = info.Image;
                }
            }
        }

        private void ShowEditPanel()
        {
            Cursor.Current = Cursors.WaitCursor;
            PopulateEditPanel();
            Cursor.Current = Cursors.WaitCursor;
            // Redraw is off while the panels swap, then a full refresh paints the new step at
            // once.
            ListViewAPI.SetRedraw(this, false);
            m_editPanel.Show();
            m_editPanel.Focus();
            m_searchPanel.Hide();
            // The caption doubles as the step marker that OnClickNext tests.
            m_nextButton.Text = "Finished";
            m_backButton.Enabled = true;
            ListViewAPI.SetRedraw(this, true);
            this.Refresh();
            Cursor.Current = Cursors.Default;
        }

        private void OnClickNext(Object sender, EventArgs e)
        {
            // This compares the exact caption text, so any change to the button text must be
            // matched here and in OnClickBack.
            if (m_nextButton.Text == "Next >")
            {
                // Posting defers the panel switch until the current click or activate handler has
                // returned.
                BeginInvoke(new MethodInvoker(ShowEditPanel));
            }
            else
            {
                if (m_nameCheck.Checked) { m_movie.Title = m_nameBox.Text; }
                // Only checked fields are copied; commas go back to semicolons, so "A, B" is
                // stored as "A; B".
                if (m_directorCheck.Checked) { m_movie.Directors = ReplaceCommas( m_directorBox.Text); }
                if (m_studioCheck.Checked) { m_movie.ReleaseCompany = m_studioBox.Text; }
                if (m_yearCheck.Checked) { m_movie.ReleaseDate = m_yearBox.Text; }
                if (m_genreCheck.Checked) { m_movie.Genre = m_genreBox.Text; }
                if (m_ratingCheck.Checked) { m_movie.Rating = m_ratingBox.Text; }
                if (m_synopsisCheck.Checked) { m_movie.Description = m_synopsisBox.Text; }
                if (m_castCheck.Checked) { m_movie.Cast = ReplaceCommas( m_castBox.Text); }
                if (m_timeCheck.Checked) { m_movie.Length = m_timeBox.Text; }
                if (m_artCheck.Checked) { m_movie.Image = m_artBox.Image; }
                if (!String.IsNullOrEmpty(m_attribUrl))
                {
                    m_movie.attribUrl = "{" + m_attribUrl + "}";
                }
                // Setting DialogResult to OK tells the caller that the movie was updated.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private void OnClickBack(Object sender, EventArgs e)
        {
            // Back restores the search step and keeps the list and its selection, so Next can be
            // used again.
            m_nextButton.Text = "Next >";
            m_backButton.Enabled = false;
            m_searchPanel.Show();
            m_searchPanel.Focus();
            m_editPanel.Hide();
        }

        /// <summary>
        /// Both panels share this handler: it fills a vertical light gradient, then draws a
        /// one-pixel Scheme.BorderColor line on each side.
        /// </summary>
        private void OnPaintPanel(Object sender, PaintEventArgs e)
        {
            // Draw a border around the panel
            Color borderColor = Scheme.BorderColor;
            Control control = sender as Control;
            Color gradientStart = Color.FromArgb(252, 252, 254);
            Color gradientEnd = Color.FromArgb(244, 243, 238);
            using (Brush brush = new LinearGradientBrush(ClientRectangle, gradientStart, gradientEnd, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, control.ClientRectangle);
            }

            ControlPaint.DrawBorder(e.Graphics, control.ClientRectangle, borderColor, 1, ButtonBorderStyle.Solid,
                                                                         borderColor, 1, ButtonBorderStyle.Solid,
                                                                         borderColor, 1, ButtonBorderStyle.Solid,
                                                                         borderColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Turns every semicolon into a comma, e.g. "Smith;Jones" becomes "Smith,Jones"; text
        /// without semicolons is returned unchanged.
        /// </summary>
        public static string ReplaceSemiColons(string badString)
        {
            if (badString.Contains(";"))
            {
                return badString.Replace(";", ",");
            }
            return badString;
        }
        /// <summary>
        /// Reverses ReplaceSemiColons, e.g. "Smith,Jones" becomes "Smith;Jones".
        /// </summary>
        public static string ReplaceCommas(string badString)
        {
            if (badString.Contains(","))
            {
                return badString.Replace(",", ";");
            }
            return badString;
        }
        /// <summary>
        /// The ES_NUMBER edit style makes the Win32 edit control accept only digit keystrokes,
        /// which is what the run time box uses.
        /// </summary>
        class NumericTextBox : TextBox
        {
            private const int ES_NUMBER = 0x2000;
            public NumericTextBox() : base() { }

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams p = base.CreateParams;
                    p.Style |= ES_NUMBER;
                    return p;
                }
            }
        }
	}
}
