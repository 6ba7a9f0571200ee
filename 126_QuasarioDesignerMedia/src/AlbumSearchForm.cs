/*
 * Runs a two-step dialog that looks up an album through a web service and merges a chosen result
 * into the AlbumInfo given to the constructor. In the search step, Search starts an asynchronous
 * AlbumSearch from the two text boxes, a timer cycles the progress bar, and OnSearchResults fills
 * the list on the UI thread. Selecting one row enables Next, and Next (or activating a row) calls
 * ShowEditPanel, which fills the edit panel from that row's tag. Pressing the same button again,
 * now labelled "Finished", copies every checked field and track into m_album and closes with OK.
 * An attribution URL requested at construction is shown in the logo box and stored on the album at
 * the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Media
{
	public class AlbumSearchForm : SizeManagedForm
	{
		public enum SearchType
		{
			Artist,
			Album,
			None
		};
		#region Controls
			private System.Windows.Forms.Panel m_searchPanel;
			private System.Windows.Forms.Button m_searchButton;
			private System.Windows.Forms.Label label1;
			private System.Windows.Forms.ListView m_list;
			private System.Windows.Forms.ImageList m_imageList;
			private System.Windows.Forms.ColumnHeader columnHeader1;
			private System.Windows.Forms.ColumnHeader columnHeader2;
			private System.Windows.Forms.ColumnHeader columnHeader3;
			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.ProgressBar m_progressBar;
			private System.Windows.Forms.Timer m_searchTimer;
			private System.Windows.Forms.Button m_cancelButton;
			private System.Windows.Forms.Button m_nextButton;
			private System.Windows.Forms.Button m_backButton;
			private System.Windows.Forms.Panel m_editPanel;
			private System.Windows.Forms.CheckBox m_nameCheck;
			private System.Windows.Forms.CheckBox m_artistCheck;
			private System.Windows.Forms.CheckBox m_labelCheck;
			private System.Windows.Forms.CheckBox m_genreCheck;
			private System.Windows.Forms.CheckBox m_artCheck;
			private System.Windows.Forms.CheckBox m_yearCheck;
			private System.Windows.Forms.CheckBox m_notesCheck;
			private System.Windows.Forms.TextBox m_nameBox;
			private System.Windows.Forms.TextBox m_artistBox;
			private System.Windows.Forms.TextBox m_labelBox;
			private System.Windows.Forms.TextBox m_genreBox;
			private System.Windows.Forms.PictureBox m_artBox;
			private System.Windows.Forms.TextBox m_yearBox;
			private System.Windows.Forms.TextBox m_notesBox;
			private System.Windows.Forms.Panel m_tracksPanel;
			private System.Windows.Forms.Label label2;
			/// <summary>
			/// Handle of the pending album search; Search aborts it before replacing it, and
			/// Dispose aborts it through the media manager's service.
			/// </summary>
			private System.IAsyncResult m_asyncResult = null;
			/// <summary>
			/// Handle of the attribution URL request, aborted on dispose through m_webService
			/// rather than the media manager's service that runs searches.
			/// </summary>
			private System.IAsyncResult m_asyncResultAttribLogo = null;
			private System.Windows.Forms.CheckBox m_tracksCheckBox;
			private System.Windows.Forms.Label m_noResultsLabel;
			private System.Windows.Forms.TextBox m_artistTextBox;
			private System.Windows.Forms.TextBox m_albumTextBox;
			private System.Windows.Forms.Label label3;
			private System.Windows.Forms.Label label4;
            private System.Windows.Forms.PictureBox m_logoBox;

		#endregion
        WebService m_webService;

        /// <summary>
        /// Set by urlCallback; if the callback has not run, OnClickNext stores "{}" because a null
        /// string concatenates as empty.
        /// </summary>
        string m_attribUrl;
		#region Private Member Variables
			/// <summary>
			/// -1 matches no column, so the first header click always sorts ascending.
			/// </summary>
			private int	m_sortColumn = -1;
			/// <summary>
			/// Caller's album, changed in place only when Finished is pressed; Cancel leaves it
			/// untouched.
			/// </summary>
			private AlbumInfo m_album = null;
		#endregion

		#region Constructors and Destructor
            public AlbumSearchForm(AlbumInfo info, string artist, string album)
			{
				InitializeComponent();
                m_webService = new WebService();
                m_asyncResultAttribLogo = m_webService.GetMusicAttributionUrl(new ImageUrlResultCallback(urlCallback));
				
				m_noResultsLabel.Hide();

				m_album = info;
				// Next stays disabled until exactly one row is selected; Back is enabled only in
				// the edit step.
				m_backButton.Enabled = false;
				m_nextButton.Enabled = false;

				m_searchPanel.Show();
				m_editPanel.Hide();

				m_artistTextBox.Text = artist;
				m_albumTextBox.Text = album;
			}
			
            /// <summary>
            /// Setting ImageLocation makes the PictureBox load the image from the URL itself.
            /// </summary>
            public void urlCallback(string url)
            {
                this.m_logoBox.ImageLocation = url;
                m_attribUrl = url;
            }

			private void OnLoad(object sender, EventArgs e)
			{
				// Deferring with BeginInvoke lets Load return and the form appear before the first
				// search runs with the constructor's artist and album text.
				BeginInvoke(new MethodInvoker(Search));
			}

			protected override void Dispose( bool disposing )
			{
				if (disposing)
				{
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
		#endregion

		#region Designer
			/// <summary>
			/// Both panels share location (16,16) and size 720x472, so the code switches steps with
			/// Show and Hide; the timer ticks every 1000 ms.
			/// </summary>
			private void InitializeComponent()
			{	
				this.components = new System.ComponentModel.Container();
				this.m_searchPanel = new System.Windows.Forms.Panel();
				this.label4 = new System.Windows.Forms.Label();
				this.label3 = new System.Windows.Forms.Label();
				this.m_albumTextBox = new System.Windows.Forms.TextBox();
				this.m_noResultsLabel = new System.Windows.Forms.Label();
				this.m_progressBar = new System.Windows.Forms.ProgressBar();
				this.m_list = new System.Windows.Forms.ListView();
				this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
				this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
				this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
				this.m_imageList = new System.Windows.Forms.ImageList(this.components);
				this.label1 = new System.Windows.Forms.Label();
				this.m_searchButton = new System.Windows.Forms.Button();
				this.m_artistTextBox = new System.Windows.Forms.TextBox();
				this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
				this.m_cancelButton = new System.Windows.Forms.Button();
				this.m_nextButton = new System.Windows.Forms.Button();
				this.m_backButton = new System.Windows.Forms.Button();
				this.m_editPanel = new System.Windows.Forms.Panel();
				this.m_tracksCheckBox = new System.Windows.Forms.CheckBox();
				this.label2 = new System.Windows.Forms.Label();
				this.m_tracksPanel = new System.Windows.Forms.Panel();
				this.m_notesBox = new System.Windows.Forms.TextBox();
				this.m_yearBox = new System.Windows.Forms.TextBox();
				this.m_artBox = new System.Windows.Forms.PictureBox();
				this.m_genreBox = new System.Windows.Forms.TextBox();
				this.m_labelBox = new System.Windows.Forms.TextBox();
				this.m_artistBox = new System.Windows.Forms.TextBox();
				this.m_nameBox = new System.Windows.Forms.TextBox();
				this.m_notesCheck = new System.Windows.Forms.CheckBox();
				this.m_yearCheck = new System.Windows.Forms.CheckBox();
				this.m_artCheck = new System.Windows.Forms.CheckBox();
				this.m_genreCheck = new System.Windows.Forms.CheckBox();
				this.m_labelCheck = new System.Windows.Forms.CheckBox();
				this.m_artistCheck = new System.Windows.Forms.CheckBox();
				this.m_nameCheck = new System.Windows.Forms.CheckBox();
				this.m_logoBox = new System.Windows.Forms.PictureBox();
				this.m_searchPanel.SuspendLayout();
				this.m_editPanel.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.m_artBox)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).BeginInit();
				this.SuspendLayout();
				
				this.m_searchPanel.BackColor = System.Drawing.Color.White;
				this.m_searchPanel.Controls.Add(this.label4);
				this.m_searchPanel.Controls.Add(this.label3);
				this.m_searchPanel.Controls.Add(this.m_albumTextBox);
				this.m_searchPanel.Controls.Add(this.m_noResultsLabel);
				this.m_searchPanel.Controls.Add(this.m_progressBar);
				this.m_searchPanel.Controls.Add(this.m_list);
				this.m_searchPanel.Controls.Add(this.label1);
				this.m_searchPanel.Controls.Add(this.m_searchButton);
				this.m_searchPanel.Controls.Add(this.m_artistTextBox);
				this.m_searchPanel.Location = new System.Drawing.Point(16, 16);
				this.m_searchPanel.Name = "m_searchPanel";
				this.m_searchPanel.Size = new System.Drawing.Size(720, 472);
				this.m_searchPanel.TabIndex = 0;
				this.m_searchPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanel);
				
				this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.label4.Location = new System.Drawing.Point(224, 8);
				this.label4.Name = "label4";
				this.label4.Size = new System.Drawing.Size(72, 23);
				this.label4.TabIndex = 1;
				this.label4.Text = "Album:";
				this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				
				this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.label3.Location = new System.Drawing.Point(16, 8);
				this.label3.Name = "label3";
				this.label3.Size = new System.Drawing.Size(72, 23);
				this.label3.TabIndex = 0;
				this.label3.Text = "Artist:";
				this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				
				this.m_albumTextBox.Location = new System.Drawing.Point(224, 32);
				this.m_albumTextBox.Name = "m_albumTextBox";
				this.m_albumTextBox.Size = new System.Drawing.Size(200, 20);
				this.m_albumTextBox.TabIndex = 3;
				this.m_albumTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownSearch);
				
				this.m_noResultsLabel.BackColor = System.Drawing.Color.White;
				this.m_noResultsLabel.Location = new System.Drawing.Point(24, 120);
				this.m_noResultsLabel.Name = "m_noResultsLabel";
				this.m_noResultsLabel.Size = new System.Drawing.Size(672, 24);
				this.m_noResultsLabel.TabIndex = 2;
				this.m_noResultsLabel.Text = "No results found";
				this.m_noResultsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				
				this.m_progressBar.Location = new System.Drawing.Point(144, 68);
				this.m_progressBar.Name = "m_progressBar";
				this.m_progressBar.Size = new System.Drawing.Size(560, 16);
				this.m_progressBar.TabIndex = 6;
				this.m_progressBar.Visible = false;
				
				this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.columnHeader1,
						this.columnHeader2,
						this.columnHeader3});
				this.m_list.FullRowSelect = true;
				this.m_list.HideSelection = false;
				this.m_list.Location = new System.Drawing.Point(16, 96);
				this.m_list.MultiSelect = false;
				this.m_list.Name = "m_list";
				this.m_list.Size = new System.Drawing.Size(688, 360);
				this.m_list.SmallImageList = this.m_imageList;
				this.m_list.TabIndex = 7;
				this.m_list.UseCompatibleStateImageBehavior = false;
				this.m_list.View = System.Windows.Forms.View.Details;
				this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
				this.m_list.ItemActivate += new System.EventHandler(this.OnItemActivate);
				this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedAlbumChanged);
				this.columnHeader1.Text = "Title";
				this.columnHeader1.Width = 306;
				this.columnHeader2.Text = "Artist";
				this.columnHeader2.Width = 190;
				this.columnHeader3.Text = "Genre";
				this.columnHeader3.Width = 99;
				this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;

                this.m_imageList.ImageSize = new System.Drawing.Size(48, 48);

				this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
				
				this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.label1.Location = new System.Drawing.Point(16, 64);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(128, 24);
				this.label1.TabIndex = 5;
				this.label1.Text = "Search Results";
				this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
				
				this.m_searchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_searchButton.Location = new System.Drawing.Point(432, 31);
				this.m_searchButton.Name = "m_searchButton";
				this.m_searchButton.Size = new System.Drawing.Size(75, 23);
				this.m_searchButton.TabIndex = 4;
				this.m_searchButton.Text = "Search";
				this.m_searchButton.Click += new System.EventHandler(this.OnClickSearch);
				
				this.m_artistTextBox.Location = new System.Drawing.Point(16, 32);
				this.m_artistTextBox.Name = "m_artistTextBox";
				this.m_artistTextBox.Size = new System.Drawing.Size(200, 20);
				this.m_artistTextBox.TabIndex = 2;
				this.m_artistTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownSearch);
				
				this.m_searchTimer.Interval = 1000;
				this.m_searchTimer.Tick += new System.EventHandler(this.OnSearchTimerTick);
				
				this.m_cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
				this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_cancelButton.Location = new System.Drawing.Point(664, 518);
				this.m_cancelButton.Name = "m_cancelButton";
				this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
				this.m_cancelButton.TabIndex = 1;
				this.m_cancelButton.Text = "Cancel";
				
				this.m_nextButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
				this.m_nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_nextButton.Location = new System.Drawing.Point(584, 518);
				this.m_nextButton.Name = "m_nextButton";
				this.m_nextButton.Size = new System.Drawing.Size(75, 23);
				this.m_nextButton.TabIndex = 2;
				this.m_nextButton.Text = "Next >";
				this.m_nextButton.Click += new System.EventHandler(this.OnClickNext);
				
				this.m_backButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
				this.m_backButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_backButton.Location = new System.Drawing.Point(504, 518);
				this.m_backButton.Name = "m_backButton";
				this.m_backButton.Size = new System.Drawing.Size(75, 23);
				this.m_backButton.TabIndex = 3;
				this.m_backButton.Text = "< Back";
				this.m_backButton.Click += new System.EventHandler(this.OnClickBack);
				
				this.m_editPanel.BackColor = System.Drawing.Color.White;
				this.m_editPanel.Controls.Add(this.m_tracksCheckBox);
				this.m_editPanel.Controls.Add(this.label2);
				this.m_editPanel.Controls.Add(this.m_tracksPanel);
				this.m_editPanel.Controls.Add(this.m_notesBox);
				this.m_editPanel.Controls.Add(this.m_yearBox);
				this.m_editPanel.Controls.Add(this.m_artBox);
				this.m_editPanel.Controls.Add(this.m_genreBox);
				this.m_editPanel.Controls.Add(this.m_labelBox);
				this.m_editPanel.Controls.Add(this.m_artistBox);
				this.m_editPanel.Controls.Add(this.m_nameBox);
				this.m_editPanel.Controls.Add(this.m_notesCheck);
				this.m_editPanel.Controls.Add(this.m_yearCheck);
				this.m_editPanel.Controls.Add(this.m_artCheck);
				this.m_editPanel.Controls.Add(this.m_genreCheck);
				this.m_editPanel.Controls.Add(this.m_labelCheck);
				this.m_editPanel.Controls.Add(this.m_artistCheck);
				this.m_editPanel.Controls.Add(this.m_nameCheck);
				this.m_editPanel.Location = new System.Drawing.Point(16, 16);
				this.m_editPanel.Name = "m_editPanel";
				this.m_editPanel.Size = new System.Drawing.Size(720, 472);
				this.m_editPanel.TabIndex = 0;
				this.m_editPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanel);
				
				this.m_tracksCheckBox.BackColor = System.Drawing.Color.White;
				this.m_tracksCheckBox.Checked = true;
				this.m_tracksCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_tracksCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_tracksCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_tracksCheckBox.Location = new System.Drawing.Point(336, 216);
				this.m_tracksCheckBox.Name = "m_tracksCheckBox";
				this.m_tracksCheckBox.Size = new System.Drawing.Size(328, 24);
				this.m_tracksCheckBox.TabIndex = 15;
				this.m_tracksCheckBox.Text = "New Track Number and Title";
				this.m_tracksCheckBox.UseVisualStyleBackColor = false;
				this.m_tracksCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckAllTracksChanged);
				
				this.label2.BackColor = System.Drawing.Color.Transparent;
				this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.label2.Location = new System.Drawing.Point(24, 216);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(240, 23);
				this.label2.TabIndex = 14;
				this.label2.Text = "Current Track Number and Title";
				this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label2.UseMnemonic = false;
				
				this.m_tracksPanel.AutoScroll = true;
				this.m_tracksPanel.BackColor = System.Drawing.Color.White;
				this.m_tracksPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.m_tracksPanel.Location = new System.Drawing.Point(16, 240);
				this.m_tracksPanel.Name = "m_tracksPanel";
				this.m_tracksPanel.Padding = new System.Windows.Forms.Padding(2);
				this.m_tracksPanel.Size = new System.Drawing.Size(688, 216);
				this.m_tracksPanel.TabIndex = 13;
				
				this.m_notesBox.AcceptsReturn = true;
				this.m_notesBox.Location = new System.Drawing.Point(416, 32);
				this.m_notesBox.Multiline = true;
				this.m_notesBox.Name = "m_notesBox";
				this.m_notesBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
				this.m_notesBox.Size = new System.Drawing.Size(288, 168);
				this.m_notesBox.TabIndex = 12;

				this.m_yearBox.Location = new System.Drawing.Point(288, 176);
				this.m_yearBox.Name = "m_yearBox";
				this.m_yearBox.Size = new System.Drawing.Size(112, 20);
				this.m_yearBox.TabIndex = 10;

				this.m_artBox.BackColor = System.Drawing.Color.White;
				this.m_artBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.m_artBox.Location = new System.Drawing.Point(288, 32);
				this.m_artBox.Name = "m_artBox";
				this.m_artBox.Size = new System.Drawing.Size(112, 112);
				this.m_artBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				this.m_artBox.TabIndex = 11;
				this.m_artBox.TabStop = false;

				this.m_genreBox.Location = new System.Drawing.Point(32, 176);
				this.m_genreBox.Name = "m_genreBox";
				this.m_genreBox.Size = new System.Drawing.Size(240, 20);
				this.m_genreBox.TabIndex = 7;

				this.m_labelBox.Location = new System.Drawing.Point(32, 128);
				this.m_labelBox.Name = "m_labelBox";
				this.m_labelBox.Size = new System.Drawing.Size(240, 20);
				this.m_labelBox.TabIndex = 5;

				this.m_artistBox.Location = new System.Drawing.Point(32, 80);
				this.m_artistBox.Name = "m_artistBox";
				this.m_artistBox.Size = new System.Drawing.Size(240, 20);
				this.m_artistBox.TabIndex = 3;

				this.m_nameBox.Location = new System.Drawing.Point(32, 32);
				this.m_nameBox.Name = "m_nameBox";
				this.m_nameBox.Size = new System.Drawing.Size(240, 20);
				this.m_nameBox.TabIndex = 0;

				this.m_notesCheck.BackColor = System.Drawing.Color.White;
				this.m_notesCheck.Checked = true;
				this.m_notesCheck.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_notesCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_notesCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_notesCheck.Location = new System.Drawing.Point(416, 8);
				this.m_notesCheck.Name = "m_notesCheck";
				this.m_notesCheck.Size = new System.Drawing.Size(104, 24);
				this.m_notesCheck.TabIndex = 11;
				this.m_notesCheck.Text = "Notes";
				this.m_notesCheck.UseVisualStyleBackColor = false;

				this.m_yearCheck.BackColor = System.Drawing.Color.White;
				this.m_yearCheck.Checked = true;
				this.m_yearCheck.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_yearCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_yearCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_yearCheck.Location = new System.Drawing.Point(288, 152);
				this.m_yearCheck.Name = "m_yearCheck";
				this.m_yearCheck.Size = new System.Drawing.Size(104, 24);
				this.m_yearCheck.TabIndex = 9;
				this.m_yearCheck.Text = "Year";
				this.m_yearCheck.UseVisualStyleBackColor = false;

				this.m_artCheck.BackColor = System.Drawing.Color.White;
				this.m_artCheck.Checked = true;
				this.m_artCheck.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_artCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_artCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_artCheck.Location = new System.Drawing.Point(288, 8);
				this.m_artCheck.Name = "m_artCheck";
				this.m_artCheck.Size = new System.Drawing.Size(104, 24);
				this.m_artCheck.TabIndex = 8;
				this.m_artCheck.Text = "Art";
				this.m_artCheck.UseVisualStyleBackColor = false;

				this.m_genreCheck.BackColor = System.Drawing.Color.White;
				this.m_genreCheck.Checked = true;
				this.m_genreCheck.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_genreCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_genreCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_genreCheck.Location = new System.Drawing.Point(16, 152);
				this.m_genreCheck.Name = "m_genreCheck";
				this.m_genreCheck.Size = new System.Drawing.Size(104, 24);
				this.m_genreCheck.TabIndex = 6;
				this.m_genreCheck.Text = "Genre";
				this.m_genreCheck.UseVisualStyleBackColor = false;

				this.m_labelCheck.BackColor = System.Drawing.Color.White;
				this.m_labelCheck.Checked = true;
				this.m_labelCheck.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_labelCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_labelCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_labelCheck.Location = new System.Drawing.Point(16, 104);
				this.m_labelCheck.Name = "m_labelCheck";
				this.m_labelCheck.Size = new System.Drawing.Size(104, 24);
				this.m_labelCheck.TabIndex = 4;
				this.m_labelCheck.Text = "Label";
				this.m_labelCheck.UseVisualStyleBackColor = false;

				this.m_artistCheck.BackColor = System.Drawing.Color.White;
				this.m_artistCheck.Checked = true;
				this.m_artistCheck.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_artistCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_artistCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_artistCheck.Location = new System.Drawing.Point(16, 56);
				this.m_artistCheck.Name = "m_artistCheck";
				this.m_artistCheck.Size = new System.Drawing.Size(128, 24);
				this.m_artistCheck.TabIndex = 2;
				this.m_artistCheck.Text = "Artist/Composer";
				this.m_artistCheck.UseVisualStyleBackColor = false;

				this.m_nameCheck.BackColor = System.Drawing.Color.White;
				this.m_nameCheck.Checked = true;
				this.m_nameCheck.CheckState = System.Windows.Forms.CheckState.Checked;
				this.m_nameCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.m_nameCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.m_nameCheck.Location = new System.Drawing.Point(16, 8);
				this.m_nameCheck.Name = "m_nameCheck";
				this.m_nameCheck.Size = new System.Drawing.Size(104, 24);
				this.m_nameCheck.TabIndex = 0;
				this.m_nameCheck.Text = "Name";
				this.m_nameCheck.UseVisualStyleBackColor = false;
				this.m_logoBox.InitialImage = null;
				this.m_logoBox.Location = new System.Drawing.Point(16, 494);
				this.m_logoBox.Name = "m_logoBox";
				this.m_logoBox.Size = new System.Drawing.Size(161, 50);
				this.m_logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				this.m_logoBox.TabIndex = 5;
				this.m_logoBox.TabStop = false;
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(746, 548);
				this.Controls.Add(this.m_logoBox);
				this.Controls.Add(this.m_searchPanel);
				this.Controls.Add(this.m_backButton);
				this.Controls.Add(this.m_nextButton);
				this.Controls.Add(this.m_cancelButton);
				this.Controls.Add(this.m_editPanel);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "AlbumSearchForm";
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

		#region Event Handlers
			/// <summary>
			/// Enter in either search box runs the same search as the Search button.
			/// </summary>
			private void OnKeyDownSearch(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Return)
				{
					OnClickSearch(null, null);
				}
			}

			private void OnClickSearch(object sender, EventArgs e)
			{
				Search();
			}

			private void OnSelectedAlbumChanged(object sender, EventArgs e)
			{
				// MultiSelect is off, so the count is 0 or 1.
				m_nextButton.Enabled = (m_list.SelectedItems.Count == 1);
			}
			
			private void OnPaintPanel(object sender, PaintEventArgs e)
			{
				Color borderColor = Scheme.BorderColor;

				Control panel = sender as Control;
				Color topColor = Color.FromArgb(252, 252, 254);
				Color bottomColor = Color.FromArgb(244, 243, 238);
				using (Brush backBrush = new LinearGradientBrush(ClientRectangle, topColor, bottomColor, LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(backBrush, panel.ClientRectangle);
				}
				// Draws a one-pixel solid border on all four sides in the scheme's border colour
				// over the gradient fill.
				ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle, borderColor, 1, ButtonBorderStyle.Solid, borderColor, 1, ButtonBorderStyle.Solid, borderColor, 1, ButtonBorderStyle.Solid, borderColor, 1, ButtonBorderStyle.Solid);
			}

			/// <summary>
			/// A new column sorts ascending and the same column toggles: Title, Title, Artist gives
			/// ascending, descending, ascending.
			/// </summary>
			private void OnColumnClick(object sender, ColumnClickEventArgs e)
			{
				Cursor.Current = Cursors.WaitCursor;
				if (e.Column != m_sortColumn)
				{
					m_sortColumn = e.Column;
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
				// Assigning ListViewItemSorter makes the ListView re-sort at once with the new
				// comparer.
				m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting);
				Cursor.Current = Cursors.Default;
			}

			private void OnClickNext(object sender, EventArgs e)
			{
				// The button text holds the step: "Next >" means the search step, ShowEditPanel
				// sets "Finished", and OnClickBack restores it.
				if (m_nextButton.Text == "Next >")
				{
					BeginInvoke(new MethodInvoker(ShowEditPanel));
					return;
				}
				
				// Each checkbox gates one field; unchecked fields keep the values m_album already
				// had.
				if (m_nameCheck.Checked)
				{
					m_album.Title = m_nameBox.Text;
				}
				if (m_artistCheck.Checked)
				{
					m_album.Artist = m_artistBox.Text;
				}
				if (m_labelCheck.Checked)
				{
					m_album.RecordLabel = m_labelBox.Text;
				}
				if (m_yearCheck.Checked)
				{
					m_album.ReleaseDate = m_yearBox.Text;
				}
				if (m_genreCheck.Checked)
				{
					m_album.Genre = m_genreBox.Text;
				}
				if (m_notesCheck.Checked)
				{
					m_album.Description = m_notesBox.Text;
				}
				if (m_artCheck.Checked)
				{
					m_album.Image = m_artBox.Image;
				}
				// With no existing songs, the track controls hold fresh copies of the result's
				// songs. Controls enumerate in add order, last track first, so inserting each at 0
				// restores track order: for tracks 0,1,2 the list grows [2], [1,2], [0,1,2].
				bool fForceMergeSongs = false;
				if ( m_album.Songs.Count == 0 )
					fForceMergeSongs = true;
				foreach (MergeTrackControl control in m_tracksPanel.Controls)
				{
					if (control.Checked)
					{
						// Overwrites the caller's SongInfo in place with the matched result's
						// track number and name.
						control.SongInfo.Track = control.NewSongInfo.Track;
						control.SongInfo.Name = control.NewSongInfo.Name;
						if (m_artistCheck.Checked)
						{
							control.SongInfo.Artist = m_album.Artist;
						}
						if ( fForceMergeSongs == true )
							m_album.Songs.Insert( 0, control.SongInfo);
					}
				}
                m_album.attribUrl = "{" + this.m_attribUrl + "}";
				DialogResult = DialogResult.OK;
				Close();
			}

			private void OnClickBack(object sender, EventArgs e)
			{
				// Returns to the search step; the list and its selection are kept, so Next keeps
				// its enabled state.
				m_nextButton.Text = "Next >";
				m_backButton.Enabled = false;
				m_searchPanel.Show();
				m_searchPanel.Focus();
				m_editPanel.Hide();
			}

			private void OnItemActivate(object sender, EventArgs e)
			{
				// Acts like Next, so activating a row in the search step opens the edit panel.
				OnClickNext(null, null);
			}

			/// <summary>
			/// Web service callback. The IsDisposed check skips a form that has already closed, and
			/// off the UI thread it re-posts itself through BeginInvoke. On null it hides the
			/// progress bar and stops the timer but leaves the "No results" label hidden.
			/// </summary>
			private void OnSearchResults(ArrayList albums)
			{
				if (!IsDisposed)
				{
					if (InvokeRequired)
					{
						BeginInvoke(new MediaCallback(OnSearchResults), new object[]{ albums });
						return;
					}

					Cursor.Current = Cursors.WaitCursor;
					m_progressBar.Hide();
					m_searchTimer.Enabled = false;
					m_list.Sorting = SortOrder.None;
					if (albums == null)
					{
						return;
					}
					foreach (AMGAlbumInfo album in albums)
					{
						ListViewItem view = new ListViewItem(new string[] { album.Title, album.Artist, album.Genre });
						if (album.Image != null)
						{
							// Each result's art is added to the shared image list and the returned
							// index links the row to it.
							view.ImageIndex=m_list.SmallImageList.Images.Add(album.Image, Color.Transparent);
						}
						view.Tag = album;
						m_list.Items.Add(view);
					}
					m_noResultsLabel.Visible = (m_list.Items.Count == 0);
					Cursor.Current = Cursors.Default;
				}
			}

			private void OnSearchTimerTick(object sender, EventArgs e)
			{
				// Advances one step per tick and wraps to Minimum at Maximum; with the designer's
				// defaults (0 to 100) one cycle takes about 100 seconds.
				if (m_progressBar.Value < m_progressBar.Maximum)
				{
					m_progressBar.Value++;
					return;
				}
				m_progressBar.Value = m_progressBar.Minimum;
			}

			/// <summary>
			/// The master checkbox sets every track control to its own state.
			/// </summary>
			private void OnCheckAllTracksChanged(object sender, EventArgs e)
			{
				foreach (MergeTrackControl c in m_tracksPanel.Controls)
				{
					c.Checked = m_tracksCheckBox.Checked;
				}
			}
		#endregion

		#region Private Member Functions
			private void Search()
			{
				// With both boxes empty nothing happens and the previous results stay listed.
				if (m_albumTextBox.Text == "" && m_artistTextBox.Text == "")
				{
					return;
				}

				m_progressBar.Show();
				m_progressBar.Value = m_progressBar.Minimum;
				m_searchTimer.Enabled = true;
				m_list.Items.Clear();
				// Clearing the images with the rows restarts image indexes at 0 for the new
				// results.
				m_list.SmallImageList.Images.Clear();
				// Next stays disabled until a row is selected again, because
				// OnSelectedAlbumChanged enables it only while a row is selected.
				m_nextButton.Enabled = false;
				m_noResultsLabel.Hide();
				// Only one search handle is kept, so the previous request is aborted before its
				// handle is overwritten.
				if (m_asyncResult != null)
				{
					C4System.Instance.MediaManager.Webservice.Abort(m_asyncResult, true);
				}
				string artist = m_artistTextBox.Text;
				string album = m_albumTextBox.Text;
				m_asyncResult = C4System.Instance.MediaManager.Webservice.AlbumSearch(album, artist, new MediaCallback(OnSearchResults));
			}

			/// <summary>
			/// Fills the edit panel from the selected result, fetching details first if the result
			/// lacks them. If m_album has songs, each gets a control matched against the result's
			/// songs. If it has none but a non-empty Location, controls are built over copies of
			/// the result's songs. Otherwise the track panel stays empty. Controls are added from
			/// the last index down, each with TabIndex set to its song's index.
			/// </summary>
			private void PopulateEditPanel()
			{
				if (m_list.SelectedItems.Count == 1)
				{
					AMGAlbumInfo info = m_list.SelectedItems[0].Tag as AMGAlbumInfo;
					if (info != null)
					{
						if (!info.HasDetails)
						{
							C4System.Instance.MediaManager.Webservice.PopulateAlbumDetails(info);
						}
						m_nameBox.Text = info.Title;
						m_artistBox.Text = info.Artist;
						m_labelBox.Text = info.RecordLabel;
						m_genreBox.Text = info.Genre;
						m_yearBox.Text = info.ReleaseDate;
						m_notesBox.Text = info.Description;
						m_artBox.Image = info.Image;
						m_tracksPanel.Controls.Clear();
						
						int songCountTotal = m_album.Songs.Count;
						if (songCountTotal > 0)
						{
							for (int i = songCountTotal - 1; i >= 0; i--)
							{
								MergeTrackControl control = new MergeTrackControl(m_album.Songs[i] as SongInfo, info.Songs);
								control.Dock = DockStyle.Top;
								control.TabIndex = i;
								m_tracksPanel.Controls.Add(control);
							}
						}
						else if (songCountTotal == 0 && m_album.Location.Length > 0)
						{
							for (int i = info.Songs.Count - 1; i >= 0; i--)
							{
								SongInfo song = info.Songs[i] as SongInfo;
								SongInfo tempSong = new SongInfo();
								tempSong.Track = song.Track;
								tempSong.Name = song.Name;
								MergeTrackControl control = new MergeTrackControl(tempSong, info.Songs);
								control.Dock = DockStyle.Top;
								control.TabIndex = i;
								m_tracksPanel.Controls.Add(control);
							}
						}
					}
				}
			}

			/// <summary>
			/// Runs through BeginInvoke from OnClickNext; the wait cursor covers PopulateEditPanel,
			/// which may fetch album details.
			/// </summary>
			private void ShowEditPanel()
			{
				Cursor.Current = Cursors.WaitCursor;
				PopulateEditPanel();
				// Turn off redrawing.
				ListViewAPI.SetRedraw(this, false);
				// Show edit panel
				m_editPanel.Show();
				m_editPanel.Focus();
				m_searchPanel.Hide();
				// Update buttons
				m_nextButton.Text = "Finished";
				m_backButton.Enabled = true;
				// Turn redrawing back on.
				ListViewAPI.SetRedraw(this, true);
				// Redraw the entire form at once to prevent flicker.
				Refresh();
				Cursor.Current = Cursors.Default;
			}
		#endregion
	}
}
