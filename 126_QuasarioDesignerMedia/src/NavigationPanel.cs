/*
 * Shows a tree of media sources and tells MediaView which control to display for the selected
 * node. The sources are scanning options, stored-media devices and agents, broadcast devices, and
 * playlists. BuildTree clears the tree and rebuilds it from ItemManager's devices and agents.
 * After that, C4System item and media events are marshaled onto the UI thread and add, rename or
 * remove single nodes. m_items maps each device, agent or playlist ID to its tree node and is the
 * shared lookup for those updates. Context-menu and main-menu commands hand user actions to
 * MediaManager, with file imports run on the thread pool; created and deleted playlists reach the
 * tree only through the media events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using taglib=TagLib;

using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Hosts a docked header and a tree view whose node Tags carry either a NodeInfo (devices,
	/// agents, playlists) or a bare Control (the scanning-options node and, on a virtual
	/// controller, the Stored node).
	/// </summary>
	public class NavigationPanel : System.Windows.Forms.UserControl
	{
		private TreeView		m_mediaTree;
		private GradientPanel	m_devicesHeader;

		/// <summary>
		/// Lookup from Device, SystemAgent or boxed playlist ID to its TreeNode; every value's Tag
		/// is a NodeInfo, which AddPlaylist relies on when it casts each entry.
		/// </summary>
		private Hashtable		m_items = new Hashtable();
		/// <summary>
		/// Fixed top-level folders created by BuildTree; AddDevice, AddAgent and AddPlaylist attach
		/// children to them, so BuildTree must run before any of those.
		/// </summary>
		private TreeNode		m_scanningOptionsNode;
		private TreeNode		m_storedNode;
		private TreeNode		m_broadcastNode;
		private TreeNode		m_playlistNode;
		/// <summary>
		/// The first non-proxy device whose ConfigDataFile is "MyMusic.c4z"; while it is null,
		/// every playlist command and media event handler does nothing.
		/// </summary>
		private Device			m_playListDevice;
		/// <summary>
		/// Image list slot for playlist nodes, set when the playlist device is found; -1 until
		/// then.
		/// </summary>
		private int				playlistImageIndex = -1;
		/// <summary>
		/// Node currently highlighted as a drag-and-drop target; change it only through DropTarget
		/// so the old node's colors are restored.
		/// </summary>
		private TreeNode		m_dropTarget;

		private NoMediaView		m_noMediaPanel = new NoMediaView();

		private ContextMenu		m_contextMenu = new System.Windows.Forms.ContextMenu();
		/// <summary>
		/// Two parallel menu sets with the same handlers: the unsuffixed items go in the tree's
		/// context menu, the "2" items in m_menu, which the Menu property exposes to a host menu
		/// bar.
		/// </summary>
		private MenuItem		m_exportMenu;
		private MenuItem		m_importMenu;
		private MenuItem		m_clearMenu;
		private MenuItem		m_newPlaylistMenu;
		private MenuItem		m_deletePlaylistMenu;
		private MenuItem		m_editPlaylistMenu;
		private MenuItem		m_importDvdLocationMenu;
		private MenuItem		m_exportPlaylistsMenu;
		private MenuItem		m_importPlaylistsMenu;
		private MenuItem		m_menu = new MenuItem("&Media");
		private MenuItem		m_exportMenu2;
		private MenuItem		m_importMenu2;
		private MenuItem		m_clearMenu2;
		private MenuItem		m_newPlaylistMenu2;
		private MenuItem		m_deletePlaylistMenu2;
		private MenuItem		m_editPlaylistMenu2;
		private MenuItem		m_importDvdLocationMenu2;
		private MenuItem		m_exportPlaylistsMenu2;
		private MenuItem		m_importPlaylistsMenu2;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The image list is created here, after InitializeComponent, so BuildTree can clear it and
		/// refill it on each rebuild.
		/// </summary>
		public NavigationPanel()
		{
			InitializeComponent();
			m_mediaTree.ImageList = new ImageList();
			m_mediaTree.ImageList.ImageSize = new Size(16,16);
			BuildMenus();
		}

		/// <summary>
		/// Subscribes to C4System only once the control loads; Dispose removes the same handlers,
		/// which works because delegate removal matches on target and method rather than on the
		/// delegate instance.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			// hook into C4System events
			C4System.Instance.SystemChanged += new SystemChangedEventHandler(OnSystemChanged);
			C4System.Instance.ItemAdded += new ItemAddedEventHandler(OnItemAdded);
			C4System.Instance.ItemRemoved+=new ItemRemovedEventHandler(OnItemRemoved);
			C4System.Instance.ItemChanged+=new ItemChangedEventHandler(OnItemChanged);
			C4System.Instance.MediaAdded += new MediaAddedEventHandler(OnMediaAddedHandler);
			C4System.Instance.MediaModified += new MediaModifiedEventHandler(OnMediaModifiedHandler);
			C4System.Instance.MediaRemoved += new MediaRemovedEventHandler(OnMediaRemovedHandler);
			C4System.Instance.AllMediaRemoved += new AllMediaRemovedEventHandler(OnAllMediaRemovedHandler);
			// BeginInvoke queues the first build behind the pending load messages instead of
			// building the tree inside the Load event.
			this.BeginInvoke(new MethodInvoker(BuildTree));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// release C4System events
				C4System.Instance.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
				C4System.Instance.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
				C4System.Instance.ItemRemoved-=new ItemRemovedEventHandler(OnItemRemoved);
				C4System.Instance.ItemChanged-=new ItemChangedEventHandler(OnItemChanged);
				C4System.Instance.MediaAdded -= new MediaAddedEventHandler(OnMediaAddedHandler);
				C4System.Instance.MediaModified -= new MediaModifiedEventHandler(OnMediaModifiedHandler);
				C4System.Instance.MediaRemoved -= new MediaRemovedEventHandler(OnMediaRemovedHandler);
				C4System.Instance.AllMediaRemoved -= new AllMediaRemovedEventHandler(OnAllMediaRemovedHandler);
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
			this.m_mediaTree = new System.Windows.Forms.TreeView();
			this.m_devicesHeader = new GradientPanel();
			this.SuspendLayout();
			// 
			// m_mediaTree
			// 
			this.m_mediaTree.AllowDrop = true;
			this.m_mediaTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_mediaTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_mediaTree.HideSelection = false;
			this.m_mediaTree.HotTracking = true;
			this.m_mediaTree.ImageIndex = -1;
			this.m_mediaTree.Location = new System.Drawing.Point(0, 23);
			this.m_mediaTree.Name = "m_mediaTree";
			this.m_mediaTree.SelectedImageIndex = -1;
			this.m_mediaTree.ShowRootLines = false;
			this.m_mediaTree.Size = new System.Drawing.Size(216, 353);
			this.m_mediaTree.TabIndex = 1;
			this.m_mediaTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.m_mediaTree.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
			this.m_mediaTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelectTree);
			this.m_mediaTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeSelectTree);
			this.m_mediaTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnAfterLabelEdit);
			this.m_mediaTree.DragLeave += new System.EventHandler(this.OnDragLeave);
			this.m_mediaTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.m_mediaTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			
			// 
			// m_devicesHeader
			// 
			this.m_devicesHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_devicesHeader.HasBottomBorder = true;
			this.m_devicesHeader.HasTopBorder = false;
			this.m_devicesHeader.Location = new System.Drawing.Point(0, 0);
			this.m_devicesHeader.Name = "m_devicesHeader";
			this.m_devicesHeader.PanelType = GradientPanelType.SingleGradient;
			this.m_devicesHeader.Size = new System.Drawing.Size(216, 23);
			this.m_devicesHeader.TabIndex = 1;
			this.m_devicesHeader.Text = "Media";
			// 
			// NavigationPanel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.m_mediaTree,
																			  this.m_devicesHeader});
			this.Name = "NavigationPanel";
			this.Size = new System.Drawing.Size(216, 376);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Per-node payload. Control is what MediaView shows for the node; Playlist is set only on
		/// playlist nodes, and UpdateMenuState, drag-and-drop and the playlist commands use it to
		/// tell playlist nodes apart.
		/// </summary>
		private class NodeInfo
		{
			public Device Device;
			public SystemAgent Agent;
			public Control Control;
			public PlaylistInfo Playlist;
		}

		/// <summary>
		/// Keyboard shortcuts for the playlist commands; each handler checks for a playlist device
		/// and a selected playlist itself, so pressing the keys elsewhere has no effect.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if( e.KeyCode == Keys.F2)
				OnClickEditPlaylist(sender,null);
			if ( e.KeyCode == Keys.Delete)
				OnClickDeletePlaylist(sender,null);

			if( e.KeyCode == Keys.Insert)
				OnClickNewPlaylist(sender,null);
		}

		/// <summary>
		/// Shortcut captions are set only on the context-menu items; the main-menu copies get the
		/// same handlers but no shortcut text.
		/// </summary>
		private void BuildMenus()
		{
			m_exportMenu = new MenuItem("&Export Media List...", new EventHandler(OnClickExport));
			m_importMenu = new MenuItem("&Import Media List...", new EventHandler(OnClickImport));
			m_clearMenu = new MenuItem("&Clear Media List", new EventHandler(OnClickClear));
			m_newPlaylistMenu = new MenuItem("New &Playlist", new EventHandler(OnClickNewPlaylist));
			m_deletePlaylistMenu = new MenuItem("&Delete Playlist", new EventHandler(OnClickDeletePlaylist));
			m_editPlaylistMenu = new MenuItem("Re&name Playlist", new EventHandler(OnClickEditPlaylist));
			m_exportPlaylistsMenu = new MenuItem("E&xport Playlists...", new EventHandler(OnClickExportPlaylists));
			m_importPlaylistsMenu = new MenuItem("I&mport Playlists...", new EventHandler(OnClickImportPlaylists));
			m_importDvdLocationMenu = new MenuItem("Import DVD &List from File...", new EventHandler(OnClickImportDvdLocations));

			m_contextMenu.MenuItems.AddRange( new MenuItem[] { 	m_clearMenu,
															   	new MenuItem("-"),
																m_exportMenu, 
																m_importMenu,
																m_exportPlaylistsMenu,
																m_importPlaylistsMenu,
																m_importDvdLocationMenu,
															   	new MenuItem( "-") ,
																m_newPlaylistMenu,
																m_deletePlaylistMenu,
																m_editPlaylistMenu} );

			m_exportMenu2 = new MenuItem("&Export Media List...", new EventHandler(OnClickExport));
			m_importMenu2 = new MenuItem("&Import Media List...", new EventHandler(OnClickImport));
			m_clearMenu2 = new MenuItem("&Clear Media List", new EventHandler(OnClickClear));
			m_newPlaylistMenu2 = new MenuItem("New &Playlist", new EventHandler(OnClickNewPlaylist));
			m_newPlaylistMenu.Shortcut = Shortcut.Ins;
			m_newPlaylistMenu.ShowShortcut = true;
			m_deletePlaylistMenu2 = new MenuItem("&Delete Playlist", new EventHandler(OnClickDeletePlaylist));
			m_deletePlaylistMenu.Shortcut = Shortcut.Del;
			m_deletePlaylistMenu.ShowShortcut = true;
			m_editPlaylistMenu2 = new MenuItem("Re&name Playlist", new EventHandler(OnClickEditPlaylist));
			m_editPlaylistMenu.Shortcut = Shortcut.F2;
			m_editPlaylistMenu.ShowShortcut = true;
			m_exportPlaylistsMenu2 = new MenuItem("E&xport Playlists...", new EventHandler(OnClickExportPlaylists));
			m_importPlaylistsMenu2 = new MenuItem("I&mport Playlists...", new EventHandler(OnClickImportPlaylists));
			m_importDvdLocationMenu2 = new MenuItem("Import DVD &List from File...", new EventHandler(OnClickImportDvdLocations));

			m_menu.MenuItems.AddRange( new MenuItem[] { 	m_clearMenu2,
																new MenuItem("-"),
																m_exportMenu2, 
																m_importMenu2,
																m_exportPlaylistsMenu2,
																m_importPlaylistsMenu2,
																m_importDvdLocationMenu2,
															   	new MenuItem( "-") ,
																m_newPlaylistMenu2,
																m_deletePlaylistMenu2,
																m_editPlaylistMenu2} );
		}

		internal MenuItem Menu
		{
			get
			{
				return m_menu;
			}
		}

		/// <summary>
		/// Enables both menu sets from the node kind. A playlist node allows new, rename and
		/// delete. A device at the tree root disables all device and playlist items. A device under
		/// a folder allows export, import and clear, plus DVD-list import when its ConfigDataFile
		/// contains "discchanger". No node, or a node without a NodeInfo, allows only New Playlist.
		/// </summary>
		private void UpdateMenuState(TreeNode node)
		{
			NodeInfo info = null;
			if (node != null)
				info = node.Tag as NodeInfo;

			// The playlist import and export items depend only on whether a playlist device
			// exists, so they are set before the node checks.
			m_importPlaylistsMenu.Enabled = m_importPlaylistsMenu2.Enabled = PlayListsEnabled;
			m_exportPlaylistsMenu.Enabled = m_exportPlaylistsMenu2.Enabled = PlayListsEnabled;

			// A NodeInfo that holds only an Agent matches neither inner branch and leaves the
			// remaining items as they were.
			if (info != null)
			{
				if(info.Playlist != null)
				{
					m_exportMenu.Enabled = m_exportMenu2.Enabled = false;
					m_importMenu.Enabled = m_importMenu2.Enabled = false;
					m_clearMenu.Enabled = m_clearMenu2.Enabled = false;
					m_newPlaylistMenu.Enabled = m_newPlaylistMenu2.Enabled = PlayListsEnabled;
					m_deletePlaylistMenu.Enabled = m_deletePlaylistMenu2.Enabled = true;
					m_editPlaylistMenu.Enabled = m_editPlaylistMenu2.Enabled = true;
					m_importDvdLocationMenu.Enabled = m_importDvdLocationMenu2.Enabled = false;
				}
				else if(null != info.Device)
				{
					// Only devices with their own MediaControl are placed at the tree root, so a
					// parentless device node is one of those.
					if(node.Parent == null)
					{
						m_exportMenu.Enabled = m_exportMenu2.Enabled = false;
						m_importMenu.Enabled = m_importMenu2.Enabled = false;
						m_clearMenu.Enabled = m_clearMenu2.Enabled = false;
						m_newPlaylistMenu.Enabled = m_newPlaylistMenu2.Enabled = false;
						m_deletePlaylistMenu.Enabled = m_deletePlaylistMenu2.Enabled = false;
						m_editPlaylistMenu.Enabled = m_editPlaylistMenu2.Enabled = false;
						m_importDvdLocationMenu.Enabled = m_importDvdLocationMenu2.Enabled = false;
					}
					else
					{
						m_exportMenu.Enabled = m_exportMenu2.Enabled = true;
						m_importMenu.Enabled = m_importMenu2.Enabled = true;
						m_clearMenu.Enabled = m_clearMenu2.Enabled = true;
						m_newPlaylistMenu.Enabled = m_newPlaylistMenu2.Enabled = false;
						m_deletePlaylistMenu.Enabled = m_deletePlaylistMenu2.Enabled = false;
						m_editPlaylistMenu.Enabled = m_editPlaylistMenu2.Enabled = false;
						bool dvdDevice = info.Device.ConfigDataFile.Contains("discchanger");
						m_importDvdLocationMenu.Enabled = m_importDvdLocationMenu2.Enabled = dvdDevice;

					}
				}
			}
			else
			{
				m_exportMenu.Enabled = m_exportMenu2.Enabled = false;
				m_importMenu.Enabled = m_importMenu2.Enabled = false;
				m_clearMenu.Enabled = m_clearMenu2.Enabled = false;
				m_newPlaylistMenu.Enabled = m_newPlaylistMenu2.Enabled = PlayListsEnabled;
				m_deletePlaylistMenu.Enabled = m_deletePlaylistMenu2.Enabled = false;
				m_editPlaylistMenu.Enabled = m_editPlaylistMenu2.Enabled = false;
				m_importDvdLocationMenu.Enabled = m_importDvdLocationMenu2.Enabled = false;
			}
		}

		/// <summary>
		/// Proxy devices get a node and a view chosen in priority order: own MediaControl (root),
		/// CD or DVD with at least one disc (disc changer), DigitalMedia (with Audio and Video
		/// children), JukeBox unless HideInMedia, Azio (Broadcast). For example, a device flagged
		/// DVD and DigitalMedia with MediaCount 3 gets a DiscChangerView under Stored; with
		/// MediaCount 0 it falls through to DigitalMediaView.
		/// </summary>
		private void AddDevice(Device device)
		{
			if(device is ProxyDevice)
			{
				NodeInfo info = null;			//For the main device contol
				NodeInfo audioInfo = null;		//For the audio media info
				NodeInfo videoInfo = null;		//For the video media info
				TreeNode parentNode = null;		//Which folder the device should be in
				
				if (device.HasMediaControl)				//This takes precdence over the device-defined ones
				{
					info = new NodeInfo();
					info.Device = device;
					info.Control = device.MediaControl;
					parentNode = null;
				}
				else
				{
					if(((device.MediaTypes & MediaTypes.CD) == MediaTypes.CD
						|| (device.MediaTypes & MediaTypes.DVD) == MediaTypes.DVD)
						&& device.MediaCount > 0 )
					{
						info = new NodeInfo();
						info.Device = device;
						info.Control = new DiscChangerView(device);
						parentNode = m_storedNode;
					}
					else if((device.MediaTypes & MediaTypes.DigitalMedia) == MediaTypes.DigitalMedia)
					{
						//Add the digitalmedia driver to the main tree
						info = new NodeInfo();
						info.Device = device;
						info.Control = new DigitalMediaView(device);

						//Add a child in the tree for audio
						audioInfo = new NodeInfo();
						audioInfo.Device = device;
						audioInfo.Control = new AudioPlayerView(device);

						//Add a child in the tree for video movies
						videoInfo = new NodeInfo();
						videoInfo.Device = device;
						videoInfo.Control = new DigitalMoviesView(device);

						parentNode = m_storedNode;
					}

					else if((device.MediaTypes & MediaTypes.JukeBox) == MediaTypes.JukeBox)
					{
						if (!device.HideInMedia)
						{
							info = new NodeInfo();
							info.Device = device;
							info.Control = new AudioPlayerView(device);
							parentNode = m_storedNode;
						}
					}
					else if((device.MediaTypes & MediaTypes.Azio) == MediaTypes.Azio)
					{
						info = new NodeInfo();
						info.Device = device;
						info.Control = new BroadcastView(device);
						parentNode = m_broadcastNode;
					}
				}

				if(info != null)
				{
					TreeNode deviceNode = new TreeNode(info.Device.Name);
					// Naming the node by device ID is what the ContainsKey checks below use to
					// skip a device already in that folder.
					deviceNode.Name = info.Device.ID.ToString();
					deviceNode.Tag = info;
					// Each call adds a fresh image to the list, even for a device seen before.
					deviceNode.SelectedImageIndex = deviceNode.ImageIndex = m_mediaTree.ImageList.Images.Add(info.Device.SmallImage, Color.Transparent );

					if (parentNode == null)
					{
						if (!m_mediaTree.Nodes.ContainsKey(info.Device.ID.ToString()))
						{
							try
							{
								m_mediaTree.Nodes.Add(deviceNode);
							}
							catch (ArgumentException){}
						}
					}
					else
					{
						if (!parentNode.Nodes.ContainsKey(info.Device.ID.ToString()))
						{
							try
							{
								parentNode.Nodes.Add(deviceNode);
							}
							catch (ArgumentException){}
						}

						// The audio and video children reuse the parent's device and image but
						// carry their own views, so selecting them shows a different control.
						if(info.Control as DigitalMediaView != null)
						{
							//Add the children
							TreeNode audioChild = new TreeNode("Audio Media");
							audioChild.Tag = audioInfo;
							audioChild.SelectedImageIndex = audioChild.ImageIndex = m_mediaTree.ImageList.Images.Add(audioInfo.Device.SmallImage, Color.Transparent );

							try
							{
								deviceNode.Nodes.Add(audioChild);
							}
							catch (ArgumentException){}

							TreeNode videoChild = new TreeNode("Video Media");
							videoChild.Tag = videoInfo;
							videoChild.SelectedImageIndex = videoChild.ImageIndex = m_mediaTree.ImageList.Images.Add(videoInfo.Device.SmallImage, Color.Transparent );

							try
							{
								deviceNode.Nodes.Add(videoChild);
							}
							catch (ArgumentException){}
						}
					}

					// m_items is updated only when the new node was inserted. When the tree already
					// had a node with that ID, the existing entry for the device is kept.
					if (deviceNode.TreeView != null)
					{
						if (m_items.ContainsKey(info.Device))
						{
							m_items.Remove(info.Device);
						}

						m_items.Add(info.Device,deviceNode);
					}
				}
			}
			else if(device.ConfigDataFile == "MyMusic.c4z" && m_playListDevice == null)
			{
				Cursor.Current = Cursors.WaitCursor;

				m_playListDevice = device;
				playlistImageIndex = m_mediaTree.ImageList.Images.Add( C4System.Instance.FileManager.LoadImage( "devices_sm\\cd.gif", false, "" ), Color.Transparent );

				// Loads every stored playlist through AddPlaylist, which needs m_playlistNode;
				// BuildTree creates that folder before it adds devices.
				System.Collections.Generic.List<PlaylistInfo> playlists = C4System.Instance.MediaManager.GetAllPlaylists();
				if(playlists != null)
				{
					foreach(PlaylistInfo info in playlists)
						AddPlaylist(info); 
				}
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Agents are shown only when visible, loaded and able to create a Media control, and
		/// always under Stored. Unlike devices, no ContainsKey check is made, and m_items is
		/// overwritten even if the Add threw.
		/// </summary>
		private void AddAgent(SystemAgent agent)
		{
			NodeInfo info = null;
			TreeNode parentNode = null;

			if (agent.VisibleInAgentsView && agent.Loaded && agent.HasControl( DriverControlType.Media ))
			{
				info = new NodeInfo();
				info.Agent = agent;
				info.Control = agent.CreateControl( DriverControlType.Media );
				parentNode = m_storedNode;
			}

			if(info != null)
			{
				TreeNode agentNode = new TreeNode(info.Agent.Name);
				// Agent nodes are keyed by display name rather than ID.
				agentNode.Name = agentNode.Text;
				agentNode.Tag = info;
				agentNode.ImageIndex = agentNode.SelectedImageIndex = m_mediaTree.ImageList.Images.Add(info.Agent.SmallImage, Color.Transparent );

				if (parentNode == null)
				{
					try
					{
						m_mediaTree.Nodes.Add(agentNode);
					}
					catch (ArgumentException){}
				}
				else
				{
					try
					{
						parentNode.Nodes.Add(agentNode);
					}
					catch (ArgumentException){}
				}
				if (m_items.ContainsKey(info.Agent))
				{
					m_items.Remove(info.Agent);
				}

				m_items.Add(info.Agent,agentNode);
			}
		}

		#region Playlists

		/// <summary>
		/// Besides the label, swaps the NodeInfo's PlaylistInfo for the newer one, so later rename,
		/// delete and drop use the latest object.
		/// </summary>
		private void SetPlaylistNodeText(TreeNode node, PlaylistInfo info)
		{
			node.Text = string.Format("{0}", info.Title);
			NodeInfo ni = node.Tag as NodeInfo;

			if (ni != null && ni.Playlist != info)
			{
				ni.Playlist = info;
			}
		}

		/// <summary>
		/// Registers the playlist node in m_items under its ID, replacing any earlier node for that
		/// ID. It then rebuilds the Playlists folder by re-adding every m_items node whose NodeInfo
		/// has a Playlist.
		/// </summary>
		private void AddPlaylist(PlaylistInfo info)
		{
			if (m_playlistNode != null && m_playListDevice != null)
			{
				NodeInfo ni = new NodeInfo();
				ni.Device = m_playListDevice;
				ni.Control = new PlaylistView(info);
				ni.Playlist = info;

				TreeNode node = new TreeNode();
				node.Tag = ni;
				node.ImageIndex = node.SelectedImageIndex = playlistImageIndex;
				SetPlaylistNodeText(node, info);

				if (m_items.ContainsKey(info.ID))
				{
					m_items.Remove(info.ID);
				}

				m_items.Add(info.ID, node);

				m_playlistNode.TreeView.BeginUpdate();
				// Child order after the rebuild follows Hashtable enumeration, not the order
				// playlists were added.
				m_playlistNode.Nodes.Clear();
				foreach(DictionaryEntry entry in m_items)
				{
					if (((NodeInfo)((TreeNode)entry.Value).Tag).Playlist != null)
					{
						m_playlistNode.Nodes.Add((TreeNode)entry.Value);
					}
				}
				m_playlistNode.TreeView.EndUpdate();
				m_playlistNode.Expand();
			}
		}

		#endregion

		/// <summary>
		/// Drops every node, image and m_items entry and rebuilds from C4System on the UI thread.
		/// The four folders are added first, then devices and agents unless the controller is
		/// virtual. The playlist device is rediscovered while devices are added.
		/// </summary>
		public void BuildTree()
		{
			if (C4System.Instance.SystemRoot == null && this.IsDisposed && m_mediaTree.IsDisposed)
			{
				return;
			}

			this.PerformLayout();
			this.Update();

			Cursor.Current = Cursors.WaitCursor;
			lock(m_mediaTree)
			{
				// Reset so AddDevice can pick up the playlist device again; otherwise the
				// "MyMusic.c4z" branch is skipped on every rebuild.
				m_playListDevice = null;
				m_mediaTree.BeginUpdate();
				m_mediaTree.Nodes.Clear();
				m_mediaTree.ImageList.Images.Clear();
				m_items.Clear();
				// Because the image list was just cleared, this resource image lands at index 0,
				// which is why the Playlists folder can use ImageIndex 0 directly.
				Stream stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Media.audio.gif");
				Image image = new Bitmap(stream);
				stream.Close();

				//We MUST do this first so that the NoVirtualDirectory screen can find the [index] of the image
				int index = m_mediaTree.ImageList.Images.Add(image, Color.Transparent);

				#region Media Scanning options

				string text = "Media Scanning Options";
				// Right after Nodes.Clear these ContainsKey checks are always false, so each
				// folder node is recreated and its field reassigned on every build.
				if (!m_mediaTree.Nodes.ContainsKey(text))
				{
					m_scanningOptionsNode = new TreeNode(text);
					m_scanningOptionsNode.Name = text;
					m_scanningOptionsNode.ImageIndex = index;
					// A virtual controller gets a placeholder panel instead of the scan options;
					// because this Tag is a Control and not a NodeInfo, OnAfterSelectTree shows it
					// through its top-level branch.
					if (C4System.Instance.Controller.isVirtual())
					{
						m_scanningOptionsNode.Tag = new NoVirtualDirectorSupport(text);
					}
					else
					{
						m_scanningOptionsNode.Tag = new ScanOptionsControl();
					}
					try
					{
						m_mediaTree.Nodes.Add(m_scanningOptionsNode);
					}
					catch (ArgumentException){}
				}
				#endregion
        
				text = "Stored";
				if (!m_mediaTree.Nodes.ContainsKey(text))
				{
					m_storedNode = new TreeNode(text);
					m_storedNode.Name = text;
					m_storedNode.ImageIndex = index;
					// Stored gets a Tag only on a virtual controller; otherwise its Tag stays null
					// and OnBeforeSelectTree refuses to select it, as with Broadcast and
					// Playlists.
					if (C4System.Instance.Controller.isVirtual())
					{
						m_storedNode.Tag = new NoVirtualDirectorSupport("Media Storage");
					}
					try
					{
						m_mediaTree.Nodes.Add(m_storedNode);
					}
					catch (ArgumentException){}
				}

				text = "Broadcast";
				if (!m_mediaTree.Nodes.ContainsKey(text))
				{
					m_broadcastNode = new TreeNode(text);
					m_broadcastNode.Name = text;
					m_broadcastNode.ImageIndex = index;
					try
					{
						m_mediaTree.Nodes.Add(m_broadcastNode);
					}
					catch (ArgumentException){}
				}

				text = "Playlists";
				if (!m_mediaTree.Nodes.ContainsKey(text))
				{
					m_playlistNode = new TreeNode(text);
					m_playlistNode.Name = text;
					m_playlistNode.ImageIndex = 0;
					try
					{
						m_mediaTree.Nodes.Add(m_playlistNode);
					}
					catch (ArgumentException){}
				}

				if(!C4System.Instance.Controller.isVirtual())
				{
					foreach(Device device in C4System.Instance.ItemManager.GetAllDevices())
					{
						AddDevice(device);
					}

		
					foreach(SystemAgent agent in C4System.Instance.ItemManager.Agents)
					{
						AddAgent(agent);
					}
				}

				// EndUpdate is inside the try so that a control disposed during the rebuild does
				// not throw out of BuildTree.
				try
				{
					m_mediaTree.ExpandAll();
					m_mediaTree.EndUpdate();
				}
				catch (ObjectDisposedException){}

			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Restores the previous target's window colors before highlighting the new one; setting
		/// the same node again, or null twice, does nothing.
		/// </summary>
		public TreeNode DropTarget
		{
			get
			{
				return m_dropTarget;
			}
			set
			{
				if (m_dropTarget != value)
				{
					if (m_dropTarget != null)
					{
						m_dropTarget.BackColor = SystemColors.Window;
						m_dropTarget.ForeColor = SystemColors.WindowText;
					}
					m_dropTarget = value;
					if (m_dropTarget != null)
					{
						m_dropTarget.BackColor = SystemColors.Highlight;
						m_dropTarget.ForeColor = SystemColors.HighlightText;
					}
				}
			}
		}

		/// <summary>
		/// Starts in-place editing of the playlist's node. LabelEdit is switched on only for this
		/// edit and OnAfterLabelEdit turns it off again, so users cannot rename other nodes.
		/// </summary>
		internal void RenamePlaylist(PlaylistInfo info)
		{
			if (info != null)
			{
				TreeNode node = m_items[info.ID] as TreeNode;
				if (node != null)
				{
					m_mediaTree.LabelEdit = true;
					node.BeginEdit();
				}
			}
		}

		#region C4Sytem events

		/// <summary>
		/// Each C4System handler re-posts itself with BeginInvoke when called off the UI thread,
		/// because the tree may only be changed on the thread that created it.
		/// </summary>
		private void OnSystemChanged()
		{
			if (this.InvokeRequired)
				{
				this.BeginInvoke(new SystemChangedEventHandler(OnSystemChanged));
				return;
				}
			BuildTree();
			// After a full rebuild the old selection is gone, so MediaView is told to show
			// nothing.
			MediaView.Instance.SelectedItemChanged(null);
		}

		private void OnItemChanged(SystemItem item)
		{
			if (this.InvokeRequired)
				{
				this.BeginInvoke(new ItemChangedEventHandler(OnItemChanged), new object[] {item});
				return;
				}
			if(item is Device)
			{
				TreeNode deviceNode = m_items[item] as TreeNode;
				if (deviceNode != null)
				{
					deviceNode.Text = item.Name;

					// Adds a new image instead of replacing the old one, so the image list grows
					// with each change event for a shown device.
					int index = m_mediaTree.ImageList.Images.Add(item.SmallImage, Color.Transparent);
					deviceNode.ImageIndex = deviceNode.SelectedImageIndex = index;
				}
			}
		}

		private void OnItemAdded(SystemItem item)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ItemAddedEventHandler(OnItemAdded), new object[] {item});
				return;
			}
			if(item is Device)
			{
				AddDevice(item as Device);
				m_mediaTree.ExpandAll();
			}
			else if(item is SystemAgent)
			{
				AddAgent(item as SystemAgent);
				m_mediaTree.ExpandAll();
			}
		
		}

		/// <summary>
		/// Removes the node for a device or agent and clears MediaView first if that node was
		/// selected.
		/// </summary>
		private void OnItemRemoved(SystemItem item)
		{
			if (this.InvokeRequired)
				{
				this.BeginInvoke(new ItemRemovedEventHandler(OnItemRemoved), new object[] {item});
				return;
				}

			if (item is Device || item is SystemAgent)
			{
				TreeNode node = m_items[item] as TreeNode;
				if (node != null )
				{
					m_items.Remove(item);
					if (m_mediaTree.SelectedNode == node)
					{
						m_mediaTree.SelectedNode = null;
						MediaView.Instance.SelectedItemChanged(null);
					}

					// if we removed the device, dispose of its media control
					NodeInfo ni = node.Tag as NodeInfo;
					if (ni != null)
					{
						Control c = ni.Control;
						// A control that still has a parent is being shown by MediaView and is
						// left alone; only detached controls are disposed here.
						if (c.Parent == null)
						{
							c.Dispose();
						}
					}

					// remove node
					node.Remove();
				}
			}
		}
		#endregion

		#region PlaylistEvents

		/// <summary>
		/// Events are filtered by the playlist device's ID before marshaling, so media events for
		/// other devices are dropped on the calling thread.
		/// </summary>
		private void OnMediaAddedHandler(int deviceID, MediaInfo media)
		{
			if (m_playListDevice != null && m_playListDevice.ID == deviceID)
			{	
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new MediaAddedEventHandler(OnMediaAddedHandler), new object[] {deviceID, media});
					return;
				}

				AlbumInfo album = media as AlbumInfo;
				// A playlist created by OnClickNewPlaylist appears here. It is added and put
				// straight into rename mode so the user can replace the "New" title.
				if (album != null && album.PlayList)
				{
					PlaylistInfo info = new PlaylistInfo(album);
					AddPlaylist(info);
					RenamePlaylist(info);
				}
			}
		}

		private void OnMediaModifiedHandler(int deviceID, MediaInfo media)
		{
			if (m_playListDevice != null && m_playListDevice.ID == deviceID)
			{	
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new MediaModifiedEventHandler(OnMediaModifiedHandler), new object[] {deviceID, media});
					return;
				}
				AlbumInfo album = media as AlbumInfo;
				if (album != null)
				{
					// Looks up the node by album ID, the same key AddPlaylist uses for playlist
					// IDs; albums with no playlist node are ignored.
					TreeNode node = m_items[album.ID] as TreeNode;
					if (node != null)
					{
						SetPlaylistNodeText(node, new PlaylistInfo(album));
					}
				}
            }
        }

        private void OnMediaRemovedHandler(int deviceID, int mediaID, string type)
        {
            if (m_playListDevice != null && m_playListDevice.ID == deviceID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MediaRemovedEventHandler(OnMediaRemovedHandler), new object[] { deviceID, mediaID, type });
                    return;
                }
                // Only removals of type "PLAYLIST" touch the tree; other media on the playlist
                // device are not shown here.
                if (type == "PLAYLIST")
                {
                    TreeNode node = m_items[mediaID] as TreeNode;
                    if (node != null)
                    {
                        m_items.Remove(mediaID);
                        if (m_mediaTree.SelectedNode == node)
                        {
                            m_mediaTree.SelectedNode = null;
                            MediaView.Instance.SelectedItemChanged(null);
                        }
                        node.Remove();
                    }
                }
            }
        }

		/// <summary>
		/// Clears the whole Playlists folder whatever the media type. It always takes Nodes[0],
		/// because each Remove shifts the remaining children down.
		/// </summary>
		private void OnAllMediaRemovedHandler(int deviceID, string type)
		{
			if (m_playListDevice != null && m_playListDevice.ID == deviceID)
			{	
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new AllMediaRemovedEventHandler(OnAllMediaRemovedHandler), new object[] {deviceID, type});
					return;
				}
				while (m_playlistNode.Nodes.Count > 0)
				{
					TreeNode node = m_playlistNode.Nodes[0];
					NodeInfo ni = node.Tag as NodeInfo;

					if (ni != null && ni.Playlist != null)
					{
						m_items.Remove(ni.Playlist.ID);
					}

					if (m_mediaTree.SelectedNode == node)
					{
						m_mediaTree.SelectedNode = null;
						MediaView.Instance.SelectedItemChanged(null);
					}

					// remove node
					node.Remove();
				}
			}
		}
		#endregion

		/// <summary>
		/// Nodes without a Tag are folders with nothing to show, so selecting them is cancelled and
		/// the current view stays.
		/// </summary>
		private void OnBeforeSelectTree(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.Tag == null)
			{
				e.Cancel = true;
				return;
			}
			e.Cancel = false;
		}

		/// <summary>
		/// Shows the node's own Control when it has a NodeInfo. A top-level node whose Tag is a
		/// bare Control (scanning options, virtual Stored) shows that Control. Anything else clears
		/// the view.
		/// </summary>
		private void OnAfterSelectTree(object sender, TreeViewEventArgs e)
		{
			TreeNode node = m_mediaTree.SelectedNode;
			UpdateMenuState(node);
			NodeInfo info = node.Tag as NodeInfo;
			if (info != null)
			{
				MediaView.Instance.SelectedItemChanged(info.Control);
			}
			else if (node.Tag != null && node.Level == 0)
			{
				MediaView.Instance.SelectedItemChanged(node.Tag as Control  );
			}
			else
			{
				MediaView.Instance.SelectedItemChanged(null);
			}
		}

		private bool PlayListsEnabled
		{
			get
			{
				return (m_playListDevice != null);
			}
		}

		/// <summary>
		/// Right-clicking selects the node under the pointer before the menu opens, so commands act
		/// on that node. Clicking empty space leaves the selection as it is but updates the menu as
		/// if no node were selected.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right && m_contextMenu != null)
			{
				Point ptContext = new Point( e.X, e.Y );
				TreeNode node = m_mediaTree.GetNodeAt(ptContext);
				if (node != null)
				{
					m_mediaTree.SelectedNode = node;
				}

				UpdateMenuState(node);
				m_contextMenu.Show( m_mediaTree, ptContext );
			}
		}

		/// <summary>
		/// Only asks MediaManager to create a playlist titled "New"; the tree gains its node when
		/// the MediaAdded event arrives.
		/// </summary>
		internal void OnClickNewPlaylist(object sender, EventArgs e)
		{
			if (m_playListDevice != null)
			{
				AlbumInfo info = new AlbumInfo();
				info.PlayList = true;
				info.Title = "New";
				C4System.Instance.MediaManager.AddPlaylistMedia(m_playListDevice.ID, info);
			}
		}

		/// <summary>
		/// e.Label is null when the edit was cancelled or left unchanged. Empty or null labels, or
		/// a missing playlist device, cancel the edit and keep the old text.
		/// </summary>
		private void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			m_mediaTree.LabelEdit = false;
			if (m_playListDevice != null)
			{
				if (e.Label != null && e.Label.Length > 0)
				{
					NodeInfo ni = e.Node.Tag as NodeInfo;
					if (ni != null && ni.Playlist != null)
					{
						C4System.Instance.MediaManager.RenamePlaylist(m_playListDevice.ID, ni.Playlist,e.Label);
					}
				}
				else
				{
					e.CancelEdit = true;
					return;
				}
			}
			else
			{
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// Deletes after a Yes confirmation; the node itself goes away in OnMediaRemovedHandler
		/// when MediaManager reports the removal.
		/// </summary>
		internal void OnClickDeletePlaylist(object sender, EventArgs e)
		{
			if (m_playListDevice != null && m_mediaTree.SelectedNode != null)
			{
				NodeInfo ni = m_mediaTree.SelectedNode.Tag as NodeInfo;
				if (ni != null && ni.Playlist != null)
				{
					string message = string.Format("Are you sure you want to delete the playlist '{0}'?",ni.Playlist.Title); 
					if (DialogResult.Yes == MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					{
						Cursor.Current = Cursors.WaitCursor;
						C4System.Instance.MediaManager.RemovePlaylistInfo(m_playListDevice.ID,ni.Playlist);
						Cursor.Current = Cursors.Default;
					}
				}
			}
		}

		internal void OnClickEditPlaylist(object sender, EventArgs e)
		{
			if (m_playListDevice != null && m_mediaTree.SelectedNode != null)
			{
				NodeInfo ni = m_mediaTree.SelectedNode.Tag as NodeInfo;
				if (ni != null && ni.Playlist != null)
				{
					RenamePlaylist(ni.Playlist);
				}
			}
		}

		internal void OnClickExport(object sender, EventArgs e)
		{
			if (m_mediaTree.SelectedNode != null)
			{
				NodeInfo ni = m_mediaTree.SelectedNode.Tag as NodeInfo;
				if (ni != null && ni.Device != null)
				{
					C4System.Instance.MediaManager.ExportDeviceMedia(ni.Device);
				}
			}
		}

		/// <summary>
		/// The file dialog runs on the UI thread; the import itself is queued on the thread pool,
		/// and the resulting media events reach the tree through the InvokeRequired handlers.
		/// </summary>
		internal void ImportPlaylistToDevice(Device device)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "XML Files(*.xml)|*.xml";
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;

			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				ImportDeviceData data = new ImportDeviceData(dlg.FileName, device);
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoImportPlaylist), data);
			}
			dlg.Dispose();
		}

		internal void ImportToDevice(Device device)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "XML Files(*.xml)|*.xml";
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;

			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				ImportDeviceData data = new ImportDeviceData(dlg.FileName, device);
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoImport), data);
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Takes the target device from the selected node's NodeInfo, so a node holding a Device
		/// must be selected when the dialog returns OK.
		/// </summary>
		private void ImportToDeviceDvdLocations(Device device)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "CSV Files(*.csv)|*.csv|All Files(*.*)|*.*";
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;

			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				NodeInfo ni = m_mediaTree.SelectedNode.Tag as NodeInfo;
				ImportDeviceData data = new ImportDeviceData(dlg.FileName, ni.Device);
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoImportDvdLocation), data);
			}
		}

		/// <summary>
		/// For Importing inidividual device media away from the playlist area
		/// Accesses member fields to determine what device is selected 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void OnClickImport(object sender, EventArgs e)
		{
			if (m_mediaTree.SelectedNode != null)
			{
				NodeInfo ni = m_mediaTree.SelectedNode.Tag as NodeInfo;
				if (ni != null && ni.Device != null)
				{
					ImportToDevice(ni.Device);
				}
			}
		}

		internal void OnClickExportPlaylists(object sender, EventArgs e)
		{
			if (m_playListDevice != null)
			{
				C4System.Instance.MediaManager.ExportDeviceMedia(m_playListDevice);
			}
		}

		internal void OnClickImportPlaylists(object sender, EventArgs e)
		{
			if (m_playListDevice != null)
			{
				ImportPlaylistToDevice(m_playListDevice);
			}
		}

		/// <summary>
		/// Also requires a playlist device and the ControlAdvanced account permission; without the
		/// permission a denial dialog is shown instead.
		/// </summary>
		internal void OnClickImportDvdLocations(object sender, EventArgs e)
		{
			if (m_playListDevice != null)
			{
				if(C4System.Instance.AccountServicesManager.IsAllowed(AccountServiceTypes.ControlAdvanced))
				{
					ImportToDeviceDvdLocations(m_playListDevice);
				}
				else
				{
					AccountServicesManager.ShowAccountServicesDeniedDialog(this);
				}
			}
		}

		/// <summary>
		/// Carries the chosen file and target device to a thread-pool callback, which receives it
		/// as a single object.
		/// </summary>
		private class ImportDeviceData
        {
			public string m_filename;
			public Device m_device;

			public ImportDeviceData(string filename, Device  device)
			{
				m_filename = filename;
				m_device = device;
			}
		}

        /// <summary>
        /// Thread-pool callbacks: they call MediaManager and the importer directly and do not touch
        /// the tree, which changes only through the marshaled events.
        /// </summary>
        private void DoImport(object o)
        {
			ImportDeviceData data = o as ImportDeviceData;
            C4System.Instance.MediaManager.ImportDeviceMedia(data.m_filename, data.m_device, true);
        }


        private void DoImportPlaylist(object o)
        {
			ImportDeviceData data = o as ImportDeviceData;
            // Playlist import first removes every playlist, then imports with false as the last
            // argument, where DoImport passes true.
            C4System.Instance.MediaManager.RemoveAllPlaylists();
            C4System.Instance.MediaManager.ImportDeviceMedia(data.m_filename, data.m_device, false);
        }
		
        private void DoImportDvdLocation(object o)
        {
			ImportDeviceData data = o as ImportDeviceData;
            new DvdLocationInfoImporter(data.m_device).parseFile(data.m_filename);
        }

        /// <summary>
        /// Clears all media of the selected node's device after a Yes confirmation; any tree
        /// changes follow from the resulting media events.
        /// </summary>
        internal void OnClickClear(object sender, EventArgs e)
		{
			if (m_mediaTree.SelectedNode != null)
			{
				NodeInfo ni = m_mediaTree.SelectedNode.Tag as NodeInfo;
				if (ni != null && ni.Device != null)
				{
					string message = string.Format("Are you sure you want to clear all media associated with the selected device?"); 
					if (DialogResult.Yes == MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					{
						C4System.Instance.MediaManager.RemoveMediaByDevice(ni.Device.ID);
					}
				}
			}
		}

		/// <summary>
		/// Uses the node highlighted during DragOver rather than the drop point. Each dragged track
		/// is added to the target playlist, with 0 passed as the last argument.
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			TreeNode node = DropTarget;
			if (node != null)
			{
				MoveTrackInfo info = e.Data.GetData(typeof(MoveTrackInfo)) as MoveTrackInfo;
				if (info != null)
				{
					NodeInfo dropNode = node.Tag as NodeInfo;
					if (dropNode != null && dropNode.Playlist != null)
					{
						foreach(SongInfo song in info.Tracks)
						{
							C4System.Instance.MediaManager.AddSongToPlayList(dropNode.Playlist, song, 0);
						}
					}
				}
			}
			// Resets the highlight on every drop, including drops that added nothing.
			DropTarget = null;
			Cursor.Current = Cursors.Default;
		}

		private void OnDragOver(object sender, DragEventArgs e)
		{
			// Drag coordinates are in screen space and must be converted before hit-testing the
			// tree.
			Point ptClient = m_mediaTree.PointToClient(new Point(e.X, e.Y));
			TreeNode node = m_mediaTree.GetNodeAt(ptClient);
			DropTarget = node;
			// Defaults to no drop; only MoveTrackInfo data over a playlist node allows Copy,
			// though any node under the pointer is still highlighted.
			e.Effect = DragDropEffects.None;

			if (node == null)
			{
				return;
			}
			if( e.Data.GetData(typeof(MoveTrackInfo)) is MoveTrackInfo )
			{
				//see if the node is a playlist
				NodeInfo ni = node.Tag as NodeInfo;
				if (ni != null && ni.Playlist != null)
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		private void OnDragLeave(object sender, EventArgs e)
		{
			DropTarget = null;
		}
	}
}
