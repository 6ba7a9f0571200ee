/*
 * Hosts a device's media browser: a list with a command toolbar and context menu on top, a
 * splitter, and an artwork and details area below. Subclasses fill and act on the list through the
 * protected virtual hooks, which the buttons, menu items, keys and list activation call.
 * System-wide media events are filtered to this view's device, moved onto the UI thread, and
 * passed to the same hooks. Scan progress events drive a status bar with an embedded progress bar
 * and Stop button. The bottom panel's height is stored in shared settings on every resize and
 * restored when a device view is built.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Base view for browsing and editing the media of a device.
	/// </summary>
	public class MediaViewBase : System.Windows.Forms.UserControl
	{
		private Quasario.Designer.Controls.GradientPanel m_header;
		private Quasario.Designer.Controls.GradientPanel m_subHeader;
		protected System.Windows.Forms.ListView m_list;
		private Quasario.Designer.Controls.DoubleBufferedPanel m_topPanel;
		private Quasario.Designer.Controls.DoubleBufferedPanel m_bottomPanel;
		private Quasario.Designer.Controls.GradientPanel m_bottomSubHeader;
		private System.Windows.Forms.Splitter m_splitter;
		protected System.Windows.Forms.Button m_editButton;
		protected System.Windows.Forms.Button m_deleteButton;
		protected System.Windows.Forms.Button m_newButton;
		protected System.Windows.Forms.Button m_addButton;
		protected System.Windows.Forms.Button m_searchButton;
		protected System.Windows.Forms.Button m_scanButton;
		protected Quasario.Designer.Controls.DoubleBufferedPanel m_clientPanel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starting folder offered to callers through InitialDirectory; it is only stored here,
		/// never used in this class.
		/// </summary>
		private string m_initialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.MyPictures );
		protected System.Windows.Forms.ContextMenu m_contextMenu;
		protected System.Windows.Forms.MenuItem m_editMenu;
		protected System.Windows.Forms.MenuItem m_newMenu;
		protected System.Windows.Forms.MenuItem m_searchMenu;
		protected System.Windows.Forms.MenuItem m_deleteMenu;
		protected System.Windows.Forms.MenuItem m_addMenu;
		protected System.Windows.Forms.MenuItem m_scanMenu;
		private Device m_device;
		protected System.Windows.Forms.Label m_image;
		private System.Windows.Forms.StatusBar m_statusBar;
		private System.Windows.Forms.StatusBarPanel m_stopPanel;
		private System.Windows.Forms.StatusBarPanel m_statusPanel;
		private System.Windows.Forms.StatusBarPanel m_progressPanel;
		private System.Windows.Forms.ProgressBar m_progressBar;
		private System.Windows.Forms.Button m_stopButton;
		/// <summary>
		/// One logger shared by every instance, keyed to the declaring type.
		/// </summary>
		static readonly IConfiguredLogger log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		public MediaViewBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor builds the context menu items and the status bar extras, so it
		/// must run before UpdateCommandState, which sets the Enabled state of the menu items.
		/// </summary>
		public MediaViewBase(Quasario.Client.Device device) : this()
		{
			string heightStr;
			if( MediaView.Instance.Settings.TryGetValue( "BottomPanelHeight", out heightStr ) )
			{
				int height = Convert.ToInt32( heightStr );
				// A stored height that would fill the whole control, or leave the panel at 100
				// pixels or less, is replaced by 40% of the current height. For the designer
				// height of 520 that gives 208.
				if (height >= Height || height <= 100)
				{
					m_bottomPanel.Height = (int)(Height * .40);
				}
				else
				{
					// Setting Height raises Resize, and m_bottomPanel_Resize then writes the value
					// back to the settings.
					m_bottomPanel.Height = height;
				}
			}

			m_device = device;
			m_header.Text = m_device.Name;

			// The progress bar and Stop button are not part of the designer layout. They are
			// placed over the owner-drawn status bar panels by OnStatusBarDrawItem.
			m_progressBar = new System.Windows.Forms.ProgressBar();
			m_stopButton = new System.Windows.Forms.Button();
			m_stopButton.Text = "Stop";
			m_stopButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			m_stopButton.Click += new System.EventHandler(this.OnClickStop);

			m_statusBar.Controls.Add(m_progressBar);
			m_statusBar.Controls.Add(m_stopButton);
			// Stays hidden until OnMediaScanProgress reports a scan in progress.
			m_statusBar.Hide();

			m_list.SmallImageList = new ImageList();
			m_list.SmallImageList.ImageSize = new System.Drawing.Size(16,16);

			// Shows the no-artwork placeholder text until a subclass sets an image.
			Image = null;

			m_editMenu   = new MenuItem( "&Edit...",   new EventHandler( OnClickEdit   ) );
			m_newMenu    = new MenuItem( "&New...",    new EventHandler( OnClickNew    ) );
			m_searchMenu = new MenuItem( "&Search...", new EventHandler( OnClickSearch ) );
			m_deleteMenu = new MenuItem( "&Delete",    new EventHandler( OnClickDelete ) );
			m_addMenu    = new MenuItem( "&Add...",    new EventHandler( OnClickAdd    ) );
			m_scanMenu   = new MenuItem( "&Scan...",   new EventHandler( OnClickScan   ) );

			m_contextMenu.MenuItems.AddRange(new MenuItem[] { m_editMenu, m_newMenu, m_searchMenu, new MenuItem("-"), m_deleteMenu, new MenuItem("-"), m_addMenu, m_scanMenu } );

			UpdateCommandState();
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Event wiring is skipped in design mode, so the designer can host the control without
			// the live system.
			if( !DesignMode )
			{
				C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
				C4System.Instance.MediaDeviceChanged += new MediaDeviceChangedHandler(OnMediaDeviceChangedHandler);
				C4System.Instance.MediaAdded += new MediaAddedEventHandler(OnMediaAddedHandler);
				C4System.Instance.MediaModified += new MediaModifiedEventHandler(OnMediaModifiedHandler);
				C4System.Instance.BeginMediaModified += new BeginMediaModifiedEventHandler(OnBeginMediaModifiedHandler);
				C4System.Instance.MediaRemoved += new MediaRemovedEventHandler(OnMediaRemovedHandler);
				C4System.Instance.AllMediaRemoved +=new AllMediaRemovedEventHandler(OnAllMediaRemovedHandler);
				C4System.Instance.MediaScanProgress += new MediaScanProgressEventHandler(OnMediaScanProgress);
			}

			// Paints the control now, and BeginInvoke queues LoadMedia behind the Load handler, so
			// the empty view appears before a possibly slow load.
			Update();

			BeginInvoke( new MethodInvoker(LoadMedia) );
		}

		private void m_bottomPanel_Resize(object sender, EventArgs e)
		{
			// Persists on every resize, including splitter drags and the restore done in the
			// constructor.
			MediaView.Instance.Settings["BottomPanelHeight"] = m_bottomPanel.Height.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Each new delegate equals the one added in OnLoad because it has the same target
				// and method, so these removals detach the handlers.
				C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
				C4System.Instance.MediaDeviceChanged -= new MediaDeviceChangedHandler(OnMediaDeviceChangedHandler);
				C4System.Instance.MediaAdded -= new MediaAddedEventHandler(OnMediaAddedHandler);
				C4System.Instance.MediaModified -= new MediaModifiedEventHandler(OnMediaModifiedHandler);
				C4System.Instance.BeginMediaModified -= new BeginMediaModifiedEventHandler(OnBeginMediaModifiedHandler);
				C4System.Instance.MediaRemoved -= new MediaRemovedEventHandler(OnMediaRemovedHandler);
				C4System.Instance.AllMediaRemoved -=new AllMediaRemovedEventHandler(OnAllMediaRemovedHandler);
				C4System.Instance.MediaScanProgress -= new MediaScanProgressEventHandler(OnMediaScanProgress);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void OnStatusBarDrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
			// Both owner-drawn panels raise this event, but layout is done only on the progress
			// panel's pass. The progress bar takes that panel's bounds, and the Stop button takes
			// the left edge at the stop panel's width (60 by default).
			if( m_progressPanel == sbdevent.Panel )
			{
				m_progressBar.Location = new System.Drawing.Point( sbdevent.Bounds.X, sbdevent.Bounds.Y );
				m_progressBar.Size = new System.Drawing.Size( sbdevent.Bounds.Width, sbdevent.Bounds.Height );
				m_stopButton.Location = new System.Drawing.Point( 0, sbdevent.Bounds.Y );
				m_stopButton.Size = new System.Drawing.Size( m_stopPanel.Width, sbdevent.Bounds.Height );
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_header = new Quasario.Designer.Controls.GradientPanel();
			this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_scanButton = new System.Windows.Forms.Button();
			this.m_searchButton = new System.Windows.Forms.Button();
			this.m_addButton = new System.Windows.Forms.Button();
			this.m_newButton = new System.Windows.Forms.Button();
			this.m_deleteButton = new System.Windows.Forms.Button();
			this.m_editButton = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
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
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Basic;
			this.m_header.Size = new System.Drawing.Size(738, 23);
			this.m_header.TabIndex = 0;
			this.m_header.Text = "Header";
			// 
			// m_subHeader
			// 
			this.m_subHeader.Controls.Add(this.m_scanButton);
			this.m_subHeader.Controls.Add(this.m_searchButton);
			this.m_subHeader.Controls.Add(this.m_addButton);
			this.m_subHeader.Controls.Add(this.m_newButton);
			this.m_subHeader.Controls.Add(this.m_deleteButton);
			this.m_subHeader.Controls.Add(this.m_editButton);
			this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_subHeader.HasBottomBorder = true;
			this.m_subHeader.HasTopBorder = false;
			this.m_subHeader.Location = new System.Drawing.Point(1, 24);
			this.m_subHeader.Name = "m_subHeader";
			this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Subbed;
			this.m_subHeader.Size = new System.Drawing.Size(738, 23);
			this.m_subHeader.TabIndex = 1;
			this.m_subHeader.Text = "SubHeader";
			// 
			// m_scanButton
			// 
			this.m_scanButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_scanButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_scanButton.Location = new System.Drawing.Point(676, 2);
			this.m_scanButton.Name = "m_scanButton";
			this.m_scanButton.Size = new System.Drawing.Size(56, 19);
			this.m_scanButton.TabIndex = 5;
			this.m_scanButton.TabStop = false;
			this.m_scanButton.Text = "Scan...";
			this.m_scanButton.Click += new System.EventHandler(OnClickScan);
			// 
			// m_searchButton
			// 
			this.m_searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_searchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_searchButton.Location = new System.Drawing.Point(440, 2);
			this.m_searchButton.Name = "m_searchButton";
			this.m_searchButton.Size = new System.Drawing.Size(56, 19);
			this.m_searchButton.TabIndex = 4;
			this.m_searchButton.TabStop = false;
			this.m_searchButton.Text = "Search...";
			this.m_searchButton.Click += new System.EventHandler(OnClickSearch);
			// 
			// m_addButton
			// 
			this.m_addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_addButton.Location = new System.Drawing.Point(616, 2);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new System.Drawing.Size(56, 19);
			this.m_addButton.TabIndex = 3;
			this.m_addButton.TabStop = false;
			this.m_addButton.Text = "Add...";
			this.m_addButton.Click += new System.EventHandler(OnClickAdd);
			// 
			// m_newButton
			// 
			this.m_newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_newButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_newButton.Location = new System.Drawing.Point(380, 2);
			this.m_newButton.Name = "m_newButton";
			this.m_newButton.Size = new System.Drawing.Size(56, 19);
			this.m_newButton.TabIndex = 2;
			this.m_newButton.TabStop = false;
			this.m_newButton.Text = "New...";
			this.m_newButton.Click += new System.EventHandler(this.OnClickNew);
			// 
			// m_deleteButton
			// 
			this.m_deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_deleteButton.Location = new System.Drawing.Point(528, 2);
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.Size = new System.Drawing.Size(56, 19);
			this.m_deleteButton.TabIndex = 1;
			this.m_deleteButton.TabStop = false;
			this.m_deleteButton.Text = "Delete";
			this.m_deleteButton.Click += new System.EventHandler(OnClickDelete);
			// 
			// m_editButton
			// 
			this.m_editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_editButton.Location = new System.Drawing.Point(320, 2);
			this.m_editButton.Name = "m_editButton";
			this.m_editButton.Size = new System.Drawing.Size(56, 19);
			this.m_editButton.TabIndex = 0;
			this.m_editButton.TabStop = false;
			this.m_editButton.Text = "Edit...";
			this.m_editButton.Click += new System.EventHandler(OnClickEdit);
			// 
			// m_list
			// 
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.ContextMenu = this.m_contextMenu;
			this.m_list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(1, 47);
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(738, 206);
			this.m_list.TabIndex = 2;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ItemActivate += new System.EventHandler(OnActivate);
			this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(OnKeyDownList);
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
			this.m_bottomPanel.Resize += new System.EventHandler(this.m_bottomPanel_Resize);
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_clientPanel.Location = new System.Drawing.Point(149, 24);
			this.m_clientPanel.Name = "m_clientPanel";
			this.m_clientPanel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.m_clientPanel.Size = new System.Drawing.Size(590, 215);
			this.m_clientPanel.TabIndex = 2;
			this.m_clientPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintClientPanel);
			// 
			// m_image
			// 
			this.m_image.BackColor = System.Drawing.Color.Black;
			this.m_image.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_image.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_image.ForeColor = System.Drawing.SystemColors.GrayText;
			this.m_image.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_image.Location = new System.Drawing.Point(1, 24);
			this.m_image.Name = "m_image";
			this.m_image.Size = new System.Drawing.Size(148, 215);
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
			this.m_bottomSubHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Subbed;
			this.m_bottomSubHeader.Size = new System.Drawing.Size(738, 23);
			this.m_bottomSubHeader.TabIndex = 0;
			this.m_bottomSubHeader.Text = "BottomSubHeader";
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
			// MediaViewBase
			// 
			this.Controls.Add(this.m_topPanel);
			this.Controls.Add(this.m_splitter);
			this.Controls.Add(this.m_bottomPanel);
			this.Name = "MediaViewBase";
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
		/// Draws a one-pixel frame on all four sides of the panel that raised Paint, in the
		/// scheme's border colour.
		/// </summary>
		private void OnPaintBorder( object sender, PaintEventArgs e )
		{
			Color clr = Scheme.BorderColor;
			Control c = sender as Control;

			ControlPaint.DrawBorder( e.Graphics, c.ClientRectangle, clr, 1, ButtonBorderStyle.Solid, 
				clr, 1, ButtonBorderStyle.Solid, 
				clr, 1, ButtonBorderStyle.Solid, 
				clr, 1, ButtonBorderStyle.Solid );
		}

		private void OnPaintClientPanel( object sender, PaintEventArgs e )
		{
			Color clr = Scheme.BorderColor;
			Control c = sender as Control;

			// Only the left edge gets a one-pixel line, dividing the details area from the artwork
			// label. This matches the panel's one-pixel left padding.
			ControlPaint.DrawBorder( e.Graphics, c.ClientRectangle, clr, 1, ButtonBorderStyle.Solid, 
				clr, 0, ButtonBorderStyle.Solid, 
				clr, 0, ButtonBorderStyle.Solid, 
				clr, 0, ButtonBorderStyle.Solid );
		}

		public String TopSubHeaderText
		{
			get { return m_subHeader.Text; }
			set { m_subHeader.Text = value; }
		}

		public String BottomSubHeaderText
		{
			get { return m_bottomSubHeader.Text; }
			set { m_bottomSubHeader.Text = value; }
		}

		/// <summary>
		/// Given an image, scale it so that it best fits within our maximum width and height
		/// </summary>
		/// <param name="img"></param>
		/// <returns></returns>
		public static Image MakeScaledImage( Image img, int maxWidth, int maxHeight )
		{
			// To help us scale the image, we'll use this value to check which dimension is the best gauge
			double tooWide = (double)maxWidth / (double)img.Width;
			double tooTall = (double)maxHeight / (double)img.Height;
			double tooBig = Math.Min( tooWide, tooTall );  // This is the proper scaling factor for the image
			                                               // since the smaller factor keeps both dimensions
			                                               // within the maximum size

			// Create new size using our restricting scaling factor
			int newWidth = (int)(img.Width * tooBig);
			int newHeight = (int)(img.Height * tooBig);

			// A new bitmap is returned each call, and the source image is left as it is.
			Bitmap bm = new Bitmap( newWidth, newHeight );

			// Apply the new size to the image 
			Graphics.FromImage( bm ).DrawImage( img, 0, 0, newWidth, newHeight );

			return bm;
		}

		/// <summary>
		/// Sets the current album art image
		/// </summary>
		public Image Image
		{
			// Write-only. The image is scaled to the label's size at the moment of assignment, so
			// a later label resize does not rescale it.
			set
			{
				if( value != null )
				{
					m_image.Image = MakeScaledImage( value, m_image.Size.Width, m_image.Size.Height );
					m_image.Text = "";
					m_image.BackColor = Color.Black;
				}
				else
				{
					m_image.Image = null;
					// The leading line breaks push the placeholder text down from the top-aligned
					// position.
					m_image.Text = "\n\nNo Artwork Available";
					m_image.BackColor = Color.Black;
				}
			}
		}

		protected void ClearList()
		{
			// Items and small images are cleared together, so image indices that subclasses assign
			// stay in step with a fresh list.
			m_list.Items.Clear();
			m_list.SmallImageList.Images.Clear();
		}

		protected virtual void UpdateCommandState()
		{
			// One selected item enables everything. Several selected items disable only Edit. No
			// selection disables Edit and Delete. New and Search are always enabled, and Scan and
			// Add are left to the scan progress handling.
			if (m_list.SelectedItems.Count == 1)
			{
				m_editButton.Enabled = m_editMenu.Enabled   = true;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
				m_newButton.Enabled = m_newMenu.Enabled    = true;
				m_searchButton.Enabled = m_searchMenu.Enabled = true;
			}
			else if (m_list.SelectedItems.Count > 1)
			{
				m_editButton.Enabled = m_editMenu.Enabled = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = true;
				m_newButton.Enabled = m_newMenu.Enabled    = true;
				m_searchButton.Enabled = m_searchMenu.Enabled = true;
			}
			else
			{
				m_editButton.Enabled =  m_editMenu.Enabled   = false;
				m_deleteButton.Enabled = m_deleteMenu.Enabled = false;
				m_newButton.Enabled =   m_newMenu.Enabled    = true;
				m_searchButton.Enabled =   m_searchMenu.Enabled = true;
			}

		}
		/// <summary>
		/// Gets the Device associated with this view.
		/// </summary>
		public Device Device
		{
			get { return m_device; }
		}

		public string InitialDirectory
		{
			get{ return m_initialDirectory; }
			set{ m_initialDirectory = value; }
		}

		#region C4 State Change Handlers

		// Receives notifications of changes to the device configurations
		private void OnItemChanged(SystemItem item)
		{
			// Marshals to the UI thread before comparing, then matches the device by reference and
			// refreshes the header with its current name.
			if( InvokeRequired )
			{
				BeginInvoke( new ItemChangedEventHandler(OnItemChanged), new object[] { item } );
				return;
			}
			if( item == m_device )
			{
				m_header.Text = item.Name;
			}
		}

		private void OnMediaDeviceChangedHandler(int deviceID)
		{
			// Events for other devices are dropped before any thread switch. The re-posted call
			// passes the same check again on the UI thread before reaching the virtual hook.
			if( Device != null && Device.ID == deviceID )
			{
				if( InvokeRequired )
				{
					BeginInvoke( new MediaDeviceChangedHandler(OnMediaDeviceChangedHandler), new object[] { deviceID } );
					return;
				}
				OnMediaDeviceChanged();
			}
		}

		private void OnMediaAddedHandler(int deviceID, MediaInfo media)
		{
			if( Device != null && Device.ID == deviceID )
			{
				if( InvokeRequired )
				{
					BeginInvoke( new MediaAddedEventHandler(OnMediaAddedHandler), new object[] { deviceID, media } );
					return;
				}
				OnMediaAdded( media );
			}
		}

		private void OnMediaModifiedHandler(int deviceID, MediaInfo media)
		{
			if( Device != null && Device.ID == deviceID )
			{
				if( InvokeRequired )
				{
					BeginInvoke( new MediaModifiedEventHandler(OnMediaModifiedHandler), new object[] { deviceID, media } );
					return;
				}
				OnMediaModified( media );
			}
		}

		private void OnBeginMediaModifiedHandler(int deviceID, MediaInfo media)
		{
			if( Device != null && Device.ID == deviceID )
			{
				if( InvokeRequired )
				{
					BeginInvoke( new BeginMediaModifiedEventHandler(OnBeginMediaModifiedHandler), new object[] { deviceID, media } );
					return;
				}
				OnBeginMediaModified( media );
			}
		}

		private void OnMediaRemovedHandler(int deviceID, int mediaID, string type)
		{
			if(Device != null && Device.ID == deviceID)
			{
				if( InvokeRequired )
				{
					BeginInvoke( new MediaRemovedEventHandler(OnMediaRemovedHandler), new object[] { deviceID, mediaID, type } );
					return;
				}
				OnMediaRemoved( mediaID, type );
			}
		}

		private void OnAllMediaRemovedHandler(int deviceID, string type)
		{
			if(Device != null && Device.ID == deviceID)
			{
				if( InvokeRequired )
				{
					BeginInvoke( new AllMediaRemovedEventHandler(OnAllMediaRemovedHandler), new object[] { deviceID, type } );
					return;
				}
				OnAllMediaRemoved( type );
			}
		}

		private void OnMediaScanProgress(int deviceID, int total, int current)
		{
			if (Device != null && Device.ID == deviceID)
			{
				if ( InvokeRequired )
				{
					BeginInvoke(new MediaScanProgressEventHandler(OnMediaScanProgress), new object[] { deviceID, total, current });
					return;
				}
				// Total and current both at -1 mean the scan is being prepared: the status text
				// changes but no count is known, so Stop stays disabled.
				if (total == -1 && current == -1)
				{
					m_stopButton.Enabled = false;
					m_statusPanel.Text = "Preparing to scan...";
				}
				else
				{
					// Equal counts mean the scan has finished, which includes 0 of 0. Scan and Add
					// are re-enabled and the bar is hidden, and the early return skips the Show
					// below.
					if (total == current)
					{
						m_scanButton.Enabled = m_scanMenu.Enabled = true;
						m_addButton.Enabled = m_addMenu.Enabled = true;
						m_statusBar.Hide();
						return;
					}
					else
					{
						m_stopButton.Enabled = true;
						m_scanButton.Enabled = m_scanMenu.Enabled = false;
						m_addButton.Enabled = m_addMenu.Enabled = false;

						m_progressBar.Minimum = 0;
						m_progressBar.Maximum = total;
						// Current is clamped to the maximum, which the progress bar requires: a
						// report of 250 of 200 shows 200.
						m_progressBar.Value = (current <= total) ? current : total;

						m_statusPanel.Text = String.Format("{0} of {1}", current, total);
					}
				}
				if (! m_statusBar.Visible)
					m_statusBar.Show();
			}
		}

		#endregion

		protected void OnClickEdit(object sender,EventArgs e)
		{
			OnEdit();
		}

		protected void TryToDelete()
		{
			// Any exception from a subclass's OnDelete is logged and shown in a dialog that points
			// to the log file, so a failed delete does not escape the click or key handler.
			try
			{
				OnDelete();
			}
			catch (Exception ex)
			{
				log.Fatal("Exception in TryToDelete", ex);
				string str = string.Format("An error was detected and logged.\n" + 
					"Likely, the media has not been removed properly.");
				ExceptionDialog.Show(this, System.Windows.Forms.MessageBoxIcon.Hand, 
					String.Format("{0}: Error", System.Windows.Forms.Application.ProductName), 
					str, FileManager.LogFilePath + "\\Composer.log", ex,
					MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}
		}

		protected void OnClickDelete(object sender,EventArgs e)
		{
			TryToDelete();
		}

		protected void OnClickNew(object sender,EventArgs e)
		{
			OnNew();
		}

		protected void OnClickAdd(Object sender, EventArgs e)
		{
			OnAdd();
		}

		protected void OnClickSearch(object sender,EventArgs e)
		{
			OnSearch();
		}

		protected void OnClickScan(object sender,EventArgs e)
		{
			OnScan();
		}

		private void OnClickStop(object sender, EventArgs e)
		{
			// The system-wide stop notification is raised first, and only then does the subclass
			// hook run.
			C4System.Instance.FireMediaScanStopButtonPressed();
			OnStopScan();
		}

		protected void OnKeyDownList(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The Delete key in the list follows the same guarded path as the Delete button and
			// menu item.
			if( e.KeyCode == System.Windows.Forms.Keys.Delete )
				TryToDelete();
		}

		private void OnActivate(object sender, EventArgs e)
		{
			// Activating an item, for example by double-click or Enter, opens the same edit path
			// as the Edit command.
			OnEdit();
		}

		#region virtual methods

		protected virtual void LoadMedia()
		{
		}

		protected virtual void OnEdit()
		{
		}

		protected virtual void OnDelete()
		{
		}

		protected virtual void OnNew()
		{
		}

		protected virtual void OnAdd()
		{
		}

		protected virtual void OnScan()
		{
		}

		protected virtual void OnStopScan()
		{
		}

		protected virtual void OnSearch()
		{
		}

		/// <summary>
		/// By default, a change to this device's media reloads the whole list. Subclasses may
		/// override this to do less work.
		/// </summary>
		protected virtual void OnMediaDeviceChanged()
		{
			LoadMedia();
		}

		protected virtual void OnMediaAdded( MediaInfo media )
		{
		}

		protected virtual void OnMediaModified( MediaInfo media )
		{
		}

		protected virtual void OnBeginMediaModified( MediaInfo media )
		{
		}

		protected virtual void OnMediaRemoved( int mediaID, string type )
		{
		}

		protected virtual void OnAllMediaRemoved( string type )
		{
		}

		#endregion

		/// <summary>
		/// Checks to see if the current device is online such that the MediaPath can be treated as a file path.
		/// If the device is not online we show a messagebox indicating that fact, and return false.
		/// </summary>
		/// <returns>
		/// true if the device is online (thus making the MediaPath valid, and can be used as a file path), false otherwise.
		/// </returns>
		protected bool CheckMediaPath()
		{
			bool bRet = false;

			// With no device this returns false without a message. A device is treated as offline
			// when its MediaPath is null, and then the user is warned.
			if(Device != null)
			{
				if(Device.MediaPath == null)
				{
					MessageBox.Show(this, "The device you are trying to access appears to be offline.\n"
						+ "Check its connections and try again.", Application.ProductName
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					bRet = true;
				}
			}

			return bRet;
		}

		/// <summary>
		/// Allows the user to pick options while scanning a directory
		/// </summary>
		/// <param name="directory">Directory to scan</param>
		protected void Scan(string directory)
		{
			// The lookup flag is set on the shared media manager before the path check and the
			// options dialog. Declining the warning returns before any of those run.
			if(!C4System.Instance.AccountServicesManager.IsAllowed(AccountServiceTypes.SongMetadataLookup))
			{
				if(MessageBox.Show(this, "Your system has not been registered on my.quasario.com. Media files will\n"+
					"be scanned based only on the data included in the files. To enable\n" +
					"full media tagging and cover art downloads, please register at my.quasario.com.\n\n" +
					"Would you like to continue with the media scan?",
					"My.Quasario.com Registration Recommended",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					return; // the user chose not to scan
				}

				// Without the account service, the scan goes ahead using only the data in the
				// files.
				C4System.Instance.MediaManager.AllowMediaLookup = false;
			}
			else
			{
				C4System.Instance.MediaManager.AllowMediaLookup = true;
			}

			// Make sure we've got a way to scan the directory
			if( !CheckMediaPath() )
				return;

			ScanOptionsDialog dlg = new ScanOptionsDialog();

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				List<string> audioExts = new List<string>();
				List<string> videoExts = new List<string>();
				// Each chosen extension goes into exactly one list: video if flagged, otherwise
				// audio.
				foreach (Extension ext in dlg.Extensions)
				{
					if (ext.Video)
						videoExts.Add(ext.Ext);
					else
						audioExts.Add(ext.Ext);
				}

				((Device.Driver as IFileBasedMediaDriver)).StartScan(directory, audioExts, videoExts,
					dlg.Lookup, dlg.SetImageFromLookup, dlg.RemoveFiles, dlg.SyncFromTags, dlg.Playlists, dlg.iTunes);
			}
			else
			{
				// Cancelling the options dialog re-enables the Scan and Add buttons, since no
				// progress events will arrive to do it.
				m_scanButton.Enabled = true;
				m_addButton.Enabled = true;
			}
			// The dialog is disposed whether the scan was started or cancelled, but not on the
			// earlier return paths, where it is never created.
			dlg.Dispose();
		}
	}
}
