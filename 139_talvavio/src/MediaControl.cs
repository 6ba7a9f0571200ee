/*
 * Shows an agent's photos as a thumbnail list read from a share on the controller, previews the
 * selected photo, and lets the user add, delete, configure storage and check resolutions. The
 * constructor subscribes to the agent's storage-device event, and OnLoad defers LoadMedia through
 * BeginInvoke so the control paints before the folder scan. LoadMedia builds a UNC path from the
 * controller's IP address and the agent's picture path, then turns each *.jpg in the
 * thumbnail-resolution subfolder into a PhotoInfo list item. Selecting items drives SelectedPhoto,
 * which refreshes the bottom preview and the Delete commands. Adds are scaled into a temporary
 * folder and copied to the controller, and deletes remove the file from every subfolder of the
 * photo's path.
 */
using Quasario;
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace talvavio
{
	/// <summary>
	/// Each list item holds its PhotoInfo in Tag, and its ImageIndex points into
	/// m_list.SmallImageList, so ClearList empties the items and the images together to keep those
	/// indexes aligned.
	/// </summary>
	public class MediaControl : UserControl
	{
		GradientPanel m_header;
		GradientPanel m_subHeader;
		protected ListView m_list;
		/// <summary>
		/// -1 matches no real column, so the first click on any column always starts a fresh
		/// ascending sort.
		/// </summary>
		private int m_sortColumnTop = -1;
		DoubleBufferedPanel m_topPanel;
		DoubleBufferedPanel m_bottomPanel;
		GradientPanel m_bottomSubHeader;
		Splitter m_splitter;
		protected Button m_deleteButton;
		protected Button m_addButton;
		protected DoubleBufferedPanel m_clientPanel;
		protected Label m_image;
		protected ContextMenu m_contextMenu;
		protected MenuItem m_deleteMenu;
		protected MenuItem m_addMenu;
		private StatusBar m_statusBar;
		private StatusBarPanel m_stopPanel;
		private StatusBarPanel m_statusPanel;
		private StatusBarPanel m_progressPanel;
		private ProgressBar m_progressBar;
		private Button m_stopButton;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		/// <summary>
		/// Set once in the constructor; supplies the picture path, screen resolutions and device
		/// name, and its event subscription is removed in Dispose.
		/// </summary>
		private Agent m_agent;
		protected Button m_ConfigButton;
		protected Button m_CheckResButton;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// InitializeComponent must run first because it creates every designer field used below.
		/// The progress bar and stop button become children of the status bar and are positioned
		/// later by OnStatusBarDrawItem.
		/// </summary>
		public MediaControl( Agent agent )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_agent = agent;	
			// Dispose removes this with a new delegate instance, which works because delegates
			// compare equal by target and method.
			m_agent.StorageDeviceChanged += new StorageDeviceChangedEventHandler( OnStorageDeviceChanged );

			m_header.Text = agent.Name;

			// Status bar
			m_progressBar = new ProgressBar();
			m_stopButton = new Button();
			m_stopButton.Text = "Stop";
			m_stopButton.FlatStyle = FlatStyle.Popup;
			m_statusBar.Controls.Add( m_progressBar );
			m_statusBar.Controls.Add( m_stopButton );
			// The status bar starts hidden.
			m_statusBar.Hide();

			// Add image lists
			m_list.SmallImageList = new ImageList();
			// ImageList scales every added thumbnail to 16x16.
			m_list.SmallImageList.ImageSize = new Size( 16, 16 );

			// Passing null through the Image setter shows the "No Artwork Available" placeholder
			// from the start.
			this.Image = null;

			// Add the command delete/add context menu
			m_deleteMenu = new MenuItem( "&Delete", new EventHandler( OnClickDelete ) );
			m_addMenu = new MenuItem( "&Add...", new EventHandler( OnClickAdd ) );
			// The menu items share their handlers with the Add and Delete buttons, so both paths
			// behave the same.
			m_contextMenu.MenuItems.AddRange( new MenuItem[] { m_addMenu, m_deleteMenu } );

			// With no items selected yet, this disables Delete.
			UpdateCommandState();
		}

		/// <summary>
		/// Update paints the control immediately, and BeginInvoke queues LoadMedia behind pending
		/// messages so the slow network scan runs after that paint. The flag then lets
		/// OnParentChanged reload later.
		/// </summary>
		private void OnLoad(
			object sender,
			EventArgs e )
		{
			Update();
			BeginInvoke( new MethodInvoker( LoadMedia ) );
			double_check_enabled = true;
		}

		protected override void OnParentChanged( EventArgs e )
		{
			base.OnParentChanged( e );

			// The flag is only set after Load, so re-parenting before the first load triggers no
			// extra scan; after that, an empty list is reloaded when the control is placed into a
			// parent again.
			if ( Parent != null && m_list.Items.Count == 0 && double_check_enabled == true )
			{
				LoadMedia();
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Without this the agent would keep calling LoadMedia on a disposed control.
				m_agent.StorageDeviceChanged -= new StorageDeviceChangedEventHandler( OnStorageDeviceChanged );
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Before reloading, the picture folder is created when its parent exists but it does not.
		/// The parent is found by deleting "quasario_pictures" from the path, so
		/// \\host\share\quasario_pictures is checked as \\host\share\.
		/// </summary>
		private void OnStorageDeviceChanged()
		{
			// Make sure the directory exists before we try to access it, or we go into a crash loop
			if ( this.Agent != null )
			{
				string controllerpath = System.IO.Path.Combine( String.Format( @"\\{0}", C4System.Instance.Controller.IPAddress ), this.Agent.GetPicturePath() );
				if ( System.IO.Directory.Exists( controllerpath.Replace( @"quasario_pictures", @"" ) ) && !System.IO.Directory.Exists( controllerpath ) )
					System.IO.Directory.CreateDirectory( controllerpath );
			}

			// LoadMedia marshals itself onto the UI thread, so this handler may be raised from any
			// thread.
			LoadMedia();
		}

		private void OnStatusBarDrawItem(
			object sender, 
			StatusBarDrawItemEventArgs sbdevent)
		{
			// Both panels are OwnerDraw; the progress bar fills the progress panel's bounds, and
			// the stop button sits at x 0 with the stop panel's width because that panel is first
			// in the bar.
			if ( m_progressPanel == sbdevent.Panel )
			{
				m_progressBar.Location = new Point( sbdevent.Bounds.X, sbdevent.Bounds.Y );
				m_progressBar.Size = new Size( sbdevent.Bounds.Width, sbdevent.Bounds.Height );
				m_stopButton.Location = new Point( 0, sbdevent.Bounds.Y );
				m_stopButton.Size = new Size( m_stopPanel.Width, sbdevent.Bounds.Height );
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_header = new GradientPanel();
			this.m_subHeader = new GradientPanel();
			this.m_CheckResButton = new System.Windows.Forms.Button();
			this.m_ConfigButton = new System.Windows.Forms.Button();
			this.m_addButton = new System.Windows.Forms.Button();
			this.m_deleteButton = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.m_contextMenu = new System.Windows.Forms.ContextMenu();
			this.m_topPanel = new Quasario.Designer.Controls.DoubleBufferedPanel();
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.m_stopPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_statusPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_progressPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_bottomPanel = new Quasario.Designer.Controls.DoubleBufferedPanel();
			this.m_clientPanel = new Quasario.Designer.Controls.DoubleBufferedPanel();
			this.m_image = new System.Windows.Forms.Label();
			this.m_bottomSubHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_subHeader.SuspendLayout();
			this.m_topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_stopPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_statusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_progressPanel)).BeginInit();
			this.m_bottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_header
			// 
			this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Location = new System.Drawing.Point(1, 1);
			this.m_header.Name = "m_header";
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			this.m_header.Size = new System.Drawing.Size(738, 23);
			this.m_header.TabIndex = 0;
			this.m_header.Text = "Header";
			// 
			// m_subHeader
			// 
			this.m_subHeader.Controls.Add(this.m_CheckResButton);
			this.m_subHeader.Controls.Add(this.m_ConfigButton);
			this.m_subHeader.Controls.Add(this.m_addButton);
			this.m_subHeader.Controls.Add(this.m_deleteButton);
			this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_subHeader.HasBottomBorder = true;
			this.m_subHeader.HasTopBorder = false;
			this.m_subHeader.Location = new System.Drawing.Point(1, 24);
			this.m_subHeader.Name = "m_subHeader";
			this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_subHeader.Size = new System.Drawing.Size(738, 23);
			this.m_subHeader.TabIndex = 1;
			this.m_subHeader.Text = "SubHeader";
			// 
			// m_CheckResButton
			// 
			this.m_CheckResButton.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_CheckResButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckResButton.Location = new System.Drawing.Point(411, 2);
			this.m_CheckResButton.Name = "m_CheckResButton";
			this.m_CheckResButton.Size = new System.Drawing.Size(104, 19);
			this.m_CheckResButton.TabIndex = 5;
			this.m_CheckResButton.TabStop = false;
			this.m_CheckResButton.Text = "Check Resolutions";
			this.m_CheckResButton.Click += new System.EventHandler(this.onClickCheckRes);
			// 
			// m_ConfigButton
			// 
			this.m_ConfigButton.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_ConfigButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ConfigButton.Location = new System.Drawing.Point(337, 2);
			this.m_ConfigButton.Name = "m_ConfigButton";
			this.m_ConfigButton.Size = new System.Drawing.Size(56, 19);
			this.m_ConfigButton.TabIndex = 4;
			this.m_ConfigButton.TabStop = false;
			this.m_ConfigButton.Text = "Configure";
			this.m_ConfigButton.Click += new System.EventHandler(this.onClickConfig);
			// 
			// m_addButton
			// 
			this.m_addButton.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_addButton.Location = new System.Drawing.Point(676, 2);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new System.Drawing.Size(56, 19);
			this.m_addButton.TabIndex = 3;
			this.m_addButton.TabStop = false;
			this.m_addButton.Text = "Add...";
			this.m_addButton.Click += new System.EventHandler(this.OnClickAdd);
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteButton.Location = new System.Drawing.Point(605, 2);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.Size = new System.Drawing.Size(56, 19);
			this.m_deleteButton.TabIndex = 1;
			this.m_deleteButton.TabStop = false;
			this.m_deleteButton.Text = "Delete";
			this.m_deleteButton.Click += new System.EventHandler(this.OnClickDelete);
			// 
			// m_list
			// 
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.m_list.ContextMenu = this.m_contextMenu;
			this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(1, 47);
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(738, 206);
			this.m_list.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_list.TabIndex = 2;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ItemActivate += new System.EventHandler(this.OnActivate);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedPhotoChanged);
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
			this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownList);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Photo";
			this.columnHeader1.Width = 45;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Photo Name";
			this.columnHeader2.Width = 274;
			// 
			// m_topPanel
			// 
			this.m_topPanel.Controls.Add(this.m_list);
			this.m_topPanel.Controls.Add(this.m_subHeader);
			this.m_topPanel.Controls.Add(this.m_header);
			this.m_topPanel.Controls.Add(this.m_statusBar);
			this.m_topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_topPanel.Location = new System.Drawing.Point(0, 0);
			this.m_topPanel.Name = "m_topPanel";
			this.m_topPanel.Padding = new System.Windows.Forms.Padding(1);
			this.m_topPanel.Size = new System.Drawing.Size(740, 276);
			this.m_topPanel.TabIndex = 3;
			this.m_topPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintBorder);
			// 
			// m_statusBar
			// 
			this.m_statusBar.Location = new System.Drawing.Point(1, 253);
			this.m_statusBar.Name = "m_statusBar";
			this.m_statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.m_stopPanel,
            this.m_statusPanel,
            this.m_progressPanel});
			this.m_statusBar.ShowPanels = true;
			this.m_statusBar.Size = new System.Drawing.Size(738, 22);
			this.m_statusBar.SizingGrip = false;
			this.m_statusBar.TabIndex = 4;
			this.m_statusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.OnStatusBarDrawItem);
			// 
			// m_stopPanel
			// 
			this.m_stopPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_stopPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.m_stopPanel.Name = "m_stopPanel";
			this.m_stopPanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.m_stopPanel.Width = 60;
			// 
			// m_statusPanel
			// 
			this.m_statusPanel.Name = "m_statusPanel";
			this.m_statusPanel.Text = "Scanning 100,000 of 100,000";
			this.m_statusPanel.Width = 175;
			// 
			// m_progressPanel
			// 
			this.m_progressPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.m_progressPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.m_progressPanel.Name = "m_progressPanel";
			this.m_progressPanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.m_progressPanel.Width = 503;
			// 
			// m_bottomPanel
			// 
			this.m_bottomPanel.Controls.Add(this.m_clientPanel);
			this.m_bottomPanel.Controls.Add(this.m_image);
			this.m_bottomPanel.Controls.Add(this.m_bottomSubHeader);
			this.m_bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_bottomPanel.Location = new System.Drawing.Point(0, 280);
			this.m_bottomPanel.Name = "m_bottomPanel";
			this.m_bottomPanel.Padding = new System.Windows.Forms.Padding(1);
			this.m_bottomPanel.Size = new System.Drawing.Size(740, 240);
			this.m_bottomPanel.TabIndex = 4;
			this.m_bottomPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintBorder);
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_clientPanel.Location = new System.Drawing.Point(321, 24);
			this.m_clientPanel.Name = "m_clientPanel";
			this.m_clientPanel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.m_clientPanel.Size = new System.Drawing.Size(418, 215);
			this.m_clientPanel.TabIndex = 2;
			this.m_clientPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintClientPanel);
			// 
			// m_image
			// 
			this.m_image.BackColor = System.Drawing.Color.Black;
			this.m_image.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_image.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.m_image.ForeColor = System.Drawing.SystemColors.GrayText;
			this.m_image.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_image.Location = new System.Drawing.Point(1, 24);
			this.m_image.Name = "m_image";
			this.m_image.Size = new System.Drawing.Size(320, 215);
			this.m_image.TabIndex = 3;
			this.m_image.Text = "No Artwork Available";
			this.m_image.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_bottomSubHeader
			// 
			this.m_bottomSubHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_bottomSubHeader.HasBottomBorder = true;
			this.m_bottomSubHeader.HasTopBorder = false;
			this.m_bottomSubHeader.Location = new System.Drawing.Point(1, 1);
			this.m_bottomSubHeader.Name = "m_bottomSubHeader";
			this.m_bottomSubHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_bottomSubHeader.Size = new System.Drawing.Size(738, 23);
			this.m_bottomSubHeader.TabIndex = 0;
			this.m_bottomSubHeader.Text = "Selected Photo";
			// 
			// m_splitter
			// 
			this.m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_splitter.Location = new System.Drawing.Point(0, 276);
			this.m_splitter.MinExtra = 100;
			this.m_splitter.MinSize = 100;
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.Size = new System.Drawing.Size(740, 4);
			this.m_splitter.TabIndex = 5;
			this.m_splitter.TabStop = false;
			// 
			// MediaControl
			// 
			this.Controls.Add(this.m_topPanel);
			this.Controls.Add(this.m_splitter);
			this.Controls.Add(this.m_bottomPanel);
			this.Name = "MediaControl";
			this.Size = new System.Drawing.Size(740, 520);
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_subHeader.ResumeLayout(false);
			this.m_topPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_stopPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_statusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_progressPanel)).EndInit();
			this.m_bottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Draws a 1-pixel border on all four sides of the top and bottom panels; their Padding of
		/// 1 keeps docked children inside that line.
		/// </summary>
		private void OnPaintBorder( object sender, PaintEventArgs e )
		{
			Color color = Scheme.BorderColor;
			Control control = sender as Control;
			
			ControlPaint.DrawBorder( e.Graphics, control.ClientRectangle,
				color, 1, ButtonBorderStyle.Solid,
				color, 1, ButtonBorderStyle.Solid,
				color, 1, ButtonBorderStyle.Solid,
				color, 1, ButtonBorderStyle.Solid );
		}

		/// <summary>
		/// Only the left edge has width 1, which draws a divider between the image label and the
		/// client panel; the panel's left padding of 1 keeps its children off that line.
		/// </summary>
		private void OnPaintClientPanel( object sender, PaintEventArgs e )
		{
			Color color = Scheme.BorderColor;
			Control control = sender as Control;
			
			ControlPaint.DrawBorder( e.Graphics, control.ClientRectangle,
				color, 1, ButtonBorderStyle.Solid,
				color, 0, ButtonBorderStyle.Solid,
				color, 0, ButtonBorderStyle.Solid,
				color, 0, ButtonBorderStyle.Solid );
		}

		public string SubHeaderText
		{
			set
			{
				m_subHeader.Text = value;
			}
			get
			{
				return m_subHeader.Text;
			}
		}

		public string BottomSubHeaderText
		{
			set
			{
				m_bottomSubHeader.Text = value;
			}
			get
			{
				return m_bottomSubHeader.Text;
			}
		}

		/// <summary>
		/// Set-only; a non-null image removes the placeholder text and uses a light gray
		/// background, while null restores the black background and text. The two leading newlines
		/// push that text down, since the label aligns it to the top center.
		/// </summary>
		public Image Image
		{
			set
			{
				if ( null != value )
				{
					m_image.Image = value;
					m_image.Text = "";
					m_image.BackColor = Color.LightGray;
				}
				else
				{
					m_image.Image = null;
					m_image.Text = "\n\nNo Artwork Available";
					m_image.BackColor = Color.Black;
				}
			}
		}

		PhotoInfo SelectedPhoto
		{
			get
			{
				return m_photo;
			}
			set
			{
				// The preview only refreshes when the reference changes, but the command state is
				// updated on every set so Delete follows the selection count.
				if ( m_photo != value )
				{
					m_photo = value;
					RefreshPhotos();
				}

				UpdateCommandState();
			}
		}

		protected void ClearList()
		{
			m_list.Items.Clear();
			m_list.SmallImageList.Images.Clear();
		}


		/// <summary>
		/// Delete is enabled whenever at least one item is selected and disabled when none are;
		/// OnDelete decides between the single and multiple prompts.
		/// </summary>
		protected virtual void UpdateCommandState()
		{
			if ( 1 == m_list.SelectedItems.Count )
			{
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
			}
			else if ( 1 < m_list.SelectedItems.Count )
			{
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
			}
			else
			{
				m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
			}
		}

		/// <summary>
		/// Shows the selected photo's name and image in the bottom area, or the default header and
		/// placeholder when nothing is selected.
		/// </summary>
		private void RefreshPhotos()
		{
			Cursor.Current = Cursors.WaitCursor;
			ListViewAPI.SetRedraw( m_list, false );

			if ( null == SelectedPhoto )
			{
				BottomSubHeaderText = "Selected Photo";
				this.Image = null;
			}
			else
			{
				BottomSubHeaderText = SelectedPhoto.ImageName;
				this.Image = SelectedPhoto.Image;
			}
			ListViewAPI.SetRedraw( m_list, true );
			Cursor.Current = Cursors.Default;
		}

		public Agent Agent
		{
			get
			{
				return m_agent;
			}
		}

		/// <summary>
		/// Items whose ImageName is null are skipped. The first column shows the thumbnail and the
		/// second shows ImageName.
		/// </summary>
		private void AddPhotoInfo(PhotoInfo info)
		{
			// Test for good photo to add
			if ( info.ImageName != null )
			{
				ListViewItem item = new ListViewItem();

				item.Tag = info;

				if ( null != info)
				{
					item.SubItems.Clear();
					item.SubItems.Add( info.ImageName );
				}

				try
				{
					// Images.Add returns the new image's index, which becomes the item's
					// ImageIndex; if loading the thumbnail throws, the item is not added and the
					// error is logged.
					item.ImageIndex = m_list.SmallImageList.Images.Add( info.Thumbnail, Color.Transparent );
					// Add the item to the list
					m_list.Items.Add( item );
				}
				catch ( System.Exception ex )
				{
					log.Error(
						String.Format( "Error getting thumbnail image: {0}",
						info.Thumbnail ),
						ex );
				}
			}
		}

		protected void OnClickDelete( object sender, EventArgs e )
		{
			OnDelete();
		}

		protected void OnClickAdd( object sender, EventArgs e )
		{
			// Runs the resolution check without messages before opening the add flow; the Check
			// Resolutions button runs it with messages.
			OnCheckRes();
			OnAdd();
		}

		private void onClickConfig( object sender, EventArgs e )
		{
			OnConfig();
		}

		private void onClickCheckRes( object sender, EventArgs e )
		{
			OnCheckRes(true);
		}

        protected void OnKeyDownList(object sender, KeyEventArgs e)
        {
            // Handle the deletion of objects
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key follows the same path as the Delete button and menu item.
                OnDelete();
            }
        }

        private void OnActivate( object sender, EventArgs e )
		{
		}
        
		// Done async to update the ui first
		protected virtual void LoadMedia()
		{
			// Without a window handle there is nothing to invoke onto, so calls from
			// OnParentChanged before handle creation do nothing.
			if ( !IsHandleCreated )
				return;

			if ( InvokeRequired )
			{
				// Storage-device events can arrive off the UI thread; Invoke reruns this method on
				// the UI thread and waits for it to finish.
				Invoke( new MethodInvoker( LoadMedia ) );
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			ListViewAPI.SetRedraw( m_list, false );

			// An emulated controller has no share to upload to, so Add is disabled there.
			m_addButton.Enabled = m_addMenu.Enabled = C4System.Instance.Controller.Emulated ? false : true;

			SubHeaderText = m_agent.GetDeviceDisplayName();
			ClearList();

			// Use a generic screen size directory to obtain photo info
			if ( this.Agent != null )
			{
				// CheckPicturePath already showed its warning; redraw must be restored here
				// because it was suspended above, or the list would stay frozen.
				if ( !CheckPicturePath( this.Agent ) )
				{
					ListViewAPI.SetRedraw( m_list, true );
					Cursor.Current = Cursors.Default;
					return;
				}

				string filepath = this.Agent.GetPicturePath();
				string controllerpath = System.IO.Path.Combine( String.Format( @"\\{0}", C4System.Instance.Controller.IPAddress ), filepath );
				// For example, \\host\share\pics plus a thumbnail resolution whose ToString is
				// "160x120" gives \\host\share\pics\160x120.
				string tumbnailfolder = System.IO.Path.Combine( controllerpath, this.Agent.ScreenResolutions.Thumbnail.ToString() );

				// An unreachable path shows a warning, while a reachable path with no thumbnail
				// folder leaves the list empty without a message.
				if ( !System.IO.Directory.Exists( controllerpath ) )
				{
					System.Windows.Forms.MessageBox.Show( this, "The Photo Screensaver location is either undefined or the location is not reachable on the network.\nCheck to see if the file storage device is connected properly and try again.", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				else if ( System.IO.Directory.Exists( tumbnailfolder ) )
				{
					string[] files = System.IO.Directory.GetFiles( tumbnailfolder, "*.jpg" );

					// Create and add a PhotoInfo object to m_list for each file found
					foreach ( string imgfile in files )
					{
						// Only the bare name is kept, so "beach.jpg" becomes "beach", and each
						// PhotoInfo is rooted at the controller path rather than the thumbnail
						// folder.
						PhotoInfo info = new PhotoInfo( System.IO.Path.GetFileNameWithoutExtension( imgfile ), controllerpath );
						AddPhotoInfo( info );
					}
				}
			}
			ListViewAPI.SetRedraw( m_list, true );
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Returns false without a message for a null agent, and false with a warning for an empty
		/// picture path. It does not check whether the path is reachable.
		/// </summary>
		private bool CheckPicturePath( Agent agent )
		{
			bool pathSet = false;

			if ( agent != null )
			{
				if ( agent.GetPicturePath() == "" )
					System.Windows.Forms.MessageBox.Show( this, "The Photo Screensaver location is either undefined or the location is not reachable on the network.\nCheck to see if the file storage device is connected properly and try again.", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				else
					pathSet = true;
			}
            return pathSet;
		}

		/// <summary>
		/// Does nothing for a null image; otherwise it creates the target folder if needed and
		/// writes the image there as JPEG.
		/// </summary>
		private void SavePicture( Image image, string path, string filename )
		{
			if ( image != null )
			{
				if ( !System.IO.Directory.Exists( path ) )
					System.IO.Directory.CreateDirectory( path );

				string fullpath = System.IO.Path.Combine( path, filename );
				image.Save( fullpath, ImageFormat.Jpeg );
			}
		}

		protected virtual void OnDelete()
		{
			// A single selection gets a confirmation naming the photo; any other count goes to the
			// generic prompt below.
			if ( 1 == m_list.SelectedItems.Count )
			{
				ListViewItem item = m_list.SelectedItems[ 0 ];
				PhotoInfo photoInfo = item.Tag as PhotoInfo;
							
				if ( null != photoInfo )
				{
					if ( DialogResult.Yes == MessageBox.Show( this, String.Format( "Are you sure you want to delete \"{0}\"?", photoInfo.ImageName ), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) )
					{
						Cursor.Current = Cursors.WaitCursor;

						string controlpath = photoInfo.ImagePath;

						// The file is deleted by name from every subdirectory of the photo's path,
						// so each stored size of that photo is removed, not just the thumbnail
						// shown.
						foreach ( string path in System.IO.Directory.GetDirectories( controlpath ) )
						{
							C4System.Instance.FileManager.DeletePhotoOnController( path, photoInfo.ImageFileName );
						}
																
						item.Remove();
						// The agent is told once after the deletion completes.
						Agent.PictureRemoved();

						Cursor.Current = Cursors.Default;
					}
				}
			}
			// Multiple files selected
			else if ( DialogResult.Yes == MessageBox.Show( this, String.Format( "Are you sure you want to delete the selected items?" ), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) )
			{
				Cursor.Current = Cursors.WaitCursor;

				foreach ( ListViewItem item in m_list.SelectedItems )
				{
					PhotoInfo photoInfo = item.Tag as PhotoInfo;
				
					if ( null != photoInfo )
					{
						string controlpath = photoInfo.ImagePath;

						foreach ( string path in System.IO.Directory.GetDirectories( controlpath ) )
						{
							C4System.Instance.FileManager.DeletePhotoOnController( path, photoInfo.ImageFileName );
						}

						item.Remove();
					}
				}

				// Important because many photos may be removed at this point. 
				Agent.PictureRemoved();

				Cursor.Current = Cursors.Default;
			}
		}

		// Convert the images to the right size before uploading them
		protected virtual void OnAdd()
		{
			// The open dialog allows several files. ScaleImageForm writes scaled copies into a
			// unique temporary folder, and that folder is copied to the controller before the new
			// items are listed.
			if ( this.Agent != null )
			{
				if ( !CheckPicturePath( this.Agent ))
					return;

				OpenFileDialog openDialog = new OpenFileDialog();
			
				openDialog.Filter = "All Image files(*.bmp;*.gif;*.jpg,*.jpeg,*.tif,*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.tif;*.png";
				openDialog.Title = "Select Image file";
				openDialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.MyPictures );
				openDialog.Multiselect = true;

				DialogResult dialogResult = DialogResult.Cancel;

				try
				{
					dialogResult = openDialog.ShowDialog( this );
				}
				catch ( System.Exception ex )
				{
					MessageBox.Show( this, ex.Message, "Exception" );
				}

				if ( DialogResult.OK == dialogResult )
				{
					string controllerpath = this.Agent.GetPicturePath();

					// Create a temp path in order to create resized and ajusted images before uploading them
					string temppath = System.IO.Path.Combine( System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString() );
					// A picture path "share/pics" gives "<temp>\<guid>\share/pics", and the
					// replace below turns it into "<temp>\<guid>\share\pics" so the local tree
					// mirrors the controller layout.
					string temppicpath = System.IO.Path.Combine( temppath, controllerpath );
					temppicpath = temppicpath.Replace( @"/", @"\" );
					System.IO.Directory.CreateDirectory( temppicpath );
								
					ScaleImageForm scaleform = new ScaleImageForm();
					scaleform.m_tempPath = temppicpath;
					scaleform.FileNames = openDialog.FileNames;
					// Boolean.Parse throws a FormatException unless the agent returns "True" or
					// "False" (case-insensitive).
					scaleform.m_useGrayLetterbox = Boolean.Parse( this.Agent.UseGrayLetterBoxBackground() );
					scaleform.AgentScreenResolutions = this.Agent.ScreenResolutions;

					// The photos can't be copied until they are scaled
					if ( scaleform.ShowDialog( this ) == DialogResult.OK && C4System.Instance.FileManager.CopyDirectoryToController( temppicpath, System.IO.Path.GetDirectoryName( controllerpath ), true ) )
					{
						string controlpath = System.IO.Path.Combine( String.Format( @"\\{0}", C4System.Instance.Controller.IPAddress ) , this.Agent.GetPicturePath() );

						foreach ( string photoname in scaleform.m_pictureArray )
						{
							PhotoInfo info = new PhotoInfo( System.IO.Path.GetFileNameWithoutExtension( photoname ), controlpath );
							AddPhotoInfo( info );
						}

						Agent.PictureAdded();
					}

					scaleform.Dispose();

					// Delete the local path
					try
					{
						// The temporary tree is removed whether or not the upload succeeded; a
						// failure here is only logged.
						System.IO.Directory.Delete( temppath, true );
					}
					catch ( System.Exception ex )
					{
						log.Error( String.Format( "Error deleting temp path: {0}", temppath ), ex );
					}
				}
			}
		}

		protected virtual void OnConfig()
		{
			EditStorageDevice editStorage = new EditStorageDevice();

			editStorage.StorageDevices = this.Agent.GetStorageDevices();
			// int.Parse throws if the agent's device ID is not numeric.
			editStorage.StorageDeviceID = int.Parse( m_agent.GetDeviceID() );

			if ( editStorage.ShowDialog() == DialogResult.OK )
			{
                // Save it via the driver
				m_agent.SaveScreensaver(editStorage.StorageDevice, false);
			}

			editStorage.Dispose();
		}

		// Option to verify photo conversions
		protected virtual void OnCheckRes()
		{
			OnCheckRes( false );
		}

		/// <summary>
		/// With no agent this does nothing; otherwise the agent performs the check and decides what
		/// to report.
		/// </summary>
		protected virtual void OnCheckRes( bool showMessages )
		{
			if ( this.Agent != null )
				this.Agent.CheckRes( showMessages );
		}

		private void OnSelectedPhotoChanged( object sender, EventArgs e )
		{
			Cursor.Current = Cursors.WaitCursor;
			// Only a single selection is previewed; zero or several selected items clear the
			// preview through a null SelectedPhoto.
			if ( m_list.SelectedItems.Count == 1 )
			{
				PhotoInfo photo = m_list.SelectedItems[ 0 ].Tag as PhotoInfo;
				if ( null != photo)
				{
					// Change it just to be safe, in case that list item isn't the one active
					m_list.SelectedItems[ 0 ].Tag = photo;
				}
				SelectedPhoto = photo;
			}
			else
			{
				SelectedPhoto = null;
			}
			Cursor.Current = Cursors.Default;
		}

		private void OnColumnClick( object sender, ColumnClickEventArgs e )
		{
			Cursor.Current = Cursors.WaitCursor;

			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column != m_sortColumnTop )
			{
				// Set the sort column to the new column.
				m_sortColumnTop = e.Column;
				// Set the sort order to ascending by default.
				m_list.Sorting = SortOrder.Ascending;
			}
			else
			{
				// Determine what the last sort order was and change it.
				if ( m_list.Sorting == SortOrder.Ascending )
				{
					m_list.Sorting = SortOrder.Descending;
				}
				else
				{
					m_list.Sorting = SortOrder.Ascending;
				}
			}

			// Call the sort method to manually sort.
			m_list.ListViewItemSorter = new ListViewItemComparer( e.Column, m_list.Sorting, ( e.Column == 4 ) ? SortType.Numeric : SortType.String );

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Scans linearly and returns the first device with a matching ID, or null if none match;
		/// foreach casts each element to Device, so any other element type throws.
		/// </summary>
		private Device SelectDeviceByID( int deviceID, ArrayList devices )
		{
			foreach ( Device device in devices )
			{
				if ( deviceID == device.ID )
					return device;
			}

			return null;
		}

		/// <summary>
		/// One logger is shared by all instances and named after this class.
		/// </summary>
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		/// <summary>
		/// Backing field for SelectedPhoto; null means nothing is previewed.
		/// </summary>
		private PhotoInfo m_photo;
		/// <summary>
		/// False until OnLoad runs, which keeps OnParentChanged from loading before the first
		/// deferred load.
		/// </summary>
		private bool double_check_enabled;
	}
}
