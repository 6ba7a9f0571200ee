// The navigator of the System Design view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrightIdeasSoftware;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// The project tree (site, buildings, floors, rooms, devices) over the items that can be added
	/// to it: the Locations list and the My Drivers list. Double-clicking an item of a list, or
	/// dragging it onto the tree, adds it to the project at the selected place. In the tree items
	/// are renamed (F2 or Rename), removed (Delete) and moved by dragging them onto their new
	/// place; each change is asked of the Director through the ItemManager, and the tree follows
	/// the Director's answer.
	/// </summary>
	public class SystemTree : UserControl
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string DEFAULT_DRIVERS_RESOURCE = "Quasario.Designer.Design.devices.xml";

		private GradientPanel m_projectHeader;
		private DeviceTreeSearch m_deviceTreeSearch;
		private Splitter m_splitter;
		private Panel m_itemsPanel;
		private GradientPanel m_itemsHeader;
		private Quasario.Designer.Controls.TabControl m_itemsTabs;
		private ItemDataTree m_locationsTree;
		private ItemDriversTree m_driversTree;
		private ContextMenuStrip m_treeMenu;
		private ToolStripMenuItem m_renameMenuItem;
		private ToolStripMenuItem m_deleteMenuItem;
		private ToolStripSeparator m_treeMenuSeparator;
		private ToolStripMenuItem m_lightingStylesMenuItem;
		private System.ComponentModel.IContainer components = null;

		// What is being dragged over the project tree; the drop sink's events do not carry it for
		// drags that did not start in a list view (the Locations list).
		private IDataObject m_dragData;

		public event SelectedItemChangedEventHandler SelectedItemChanged;
		public event SettingsChangedEventHandler SettingsChanged;
		public event ExpandedObjectsChangedEventHandler ExpandedObjectsChanged;

		public SystemTree(string viewName)
		{
			InitializeComponent();

			// the default windows paint causes a lot of flicker
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			m_deviceTreeSearch.ViewName = viewName;
			m_deviceTreeSearch.Initialize(ItemFilter.NoFilter);

			DeviceTree tree = m_deviceTreeSearch.GetDeviceTree();
			tree.ContextMenuStrip = m_treeMenu;
			tree.IsSimpleDragSource = true;
			tree.IsSimpleDropSink = true;
			SimpleDropSink dropSink = (SimpleDropSink)tree.DropSink;
			dropSink.CanDropOnItem = true;
			dropSink.CanDropBetween = false;
			dropSink.AcceptExternal = true;
			tree.DragEnter += new DragEventHandler(OnTreeDragOver);
			tree.DragOver += new DragEventHandler(OnTreeDragOver);
			tree.KeyDown += new KeyEventHandler(OnTreeKeyDown);

			m_locationsTree = new ItemDataTree(CreateLocations(), false);
			m_locationsTree.Name = "m_locationsTree";

			m_driversTree = new ItemDriversTree();
			m_driversTree.Name = "m_driversTree";
			m_driversTree.Dock = DockStyle.Fill;
			m_driversTree.Initialize(LoadDrivers(m_driversTree.DevicesPath));

			m_itemsTabs.Tabs.Add(new Quasario.Designer.Controls.TabPage("Locations", m_locationsTree));
			m_itemsTabs.Tabs.Add(new Quasario.Designer.Controls.TabPage("My Drivers", m_driversTree));
			m_itemsTabs.SelectedTab = m_itemsTabs.Tabs[1];
		}

		#region Properties

		public Dictionary<string, Dictionary<string, string>> DeviceTreeSearchSettings
		{
			set { m_deviceTreeSearch.DeviceTreeSearchSettings = value; }
		}

		public object SelectedObject
		{
			set { m_deviceTreeSearch.SelectedObject = value; }
		}

		public ArrayList ExpandedObjects
		{
			set { m_deviceTreeSearch.ExpandedObjects = value; }
		}

		#endregion
		#region Methods

		public void ClearFiltering()
		{
			m_deviceTreeSearch.ClearFiltering();
		}

		public void ClearSearches()
		{
			m_deviceTreeSearch.ClearSearches();
		}

		/// <summary>
		/// Holds back selection changes (while a modal dialog is open); ResumeSelection reports the
		/// last one.
		/// </summary>
		public void DelaySelection()
		{
			m_deviceTreeSearch.DelaySelection();
		}

		public void ResumeSelection()
		{
			m_deviceTreeSearch.ResumeSelection();
		}

		#endregion
		#region Lists

		/// <summary>
		/// The locations that can be added: a site, a building, a floor and a room, with the
		/// pictures the project shows for them.
		/// </summary>
		private static ItemFolder CreateLocations()
		{
			ItemFolder locations = new ItemFolder();
			locations.Name = "Locations";
			locations.Children.Add(CreateLocation(new SiteData(), "Site", "site"));
			locations.Children.Add(CreateLocation(new BuildingData(), "Building", "building"));
			locations.Children.Add(CreateLocation(new FloorData(), "Floor", "floor"));
			locations.Children.Add(CreateLocation(new RoomData(), "Room", "room"));
			return locations;
		}

		private static ItemData CreateLocation(ItemData data, string name, string image)
		{
			data.Name = name;
			data.SmallImagePath = "locations_sm/" + image + ".gif";
			data.LargeImagePath = "locations_lg/" + image + ".gif";
			return data;
		}

		/// <summary>
		/// The user's My Drivers list as it was last saved (the list saves itself when it is
		/// disposed), or the default list when there is none or it cannot be read.
		/// </summary>
		private static ItemData LoadDrivers(string userPath)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
			if (File.Exists(userPath))
			{
				try
				{
					using (StreamReader reader = new StreamReader(userPath))
					{
						ItemFolder saved = (ItemFolder)serializer.Deserialize(reader);
						if (saved != null)
						{
							return saved;
						}
					}
				}
				catch (Exception ex)
				{
					log.Error("Unable to read the My Drivers list " + userPath + "; the default list is used.", ex);
				}
			}

			using (StreamReader reader = new StreamReader(typeof(SystemTree).Assembly.GetManifestResourceStream(DEFAULT_DRIVERS_RESOURCE)))
			{
				return (ItemFolder)serializer.Deserialize(reader);
			}
		}

		#endregion
		#region Tree Commands

		/// <summary>
		/// Opens the selected item's name for editing; the tree renames the item in the project
		/// when the edit is finished.
		/// </summary>
		private void OnRenameClick(object sender, EventArgs e)
		{
			DeviceTree tree = m_deviceTreeSearch.GetDeviceTree();
			SystemItem item = tree.SelectedObject as SystemItem;
			if (item == null || tree.ReadOnly)
			{
				return;
			}

			OLVListItem row = tree.ModelToItem(item);
			if (row != null)
			{
				tree.EnsureModelVisible(item);
				tree.StartCellEdit(row, 0);
			}
		}

		/// <summary>
		/// Removes the selected item, and all it holds, from the project after asking. A proxy of a
		/// protocol device goes with its protocol device; the project itself cannot be removed.
		/// </summary>
		private void OnDeleteClick(object sender, EventArgs e)
		{
			SystemItem item = ItemToChange(m_deviceTreeSearch.GetDeviceTree().SelectedObject as SystemItem);
			if (item == null || item is SystemRoot || m_deviceTreeSearch.GetDeviceTree().ReadOnly)
			{
				return;
			}

			string question = item.Children.Count > 0
				? string.Format("Are you sure you want to remove \"{0}\"\nand everything it contains from the project?", item.Name)
				: string.Format("Are you sure you want to remove \"{0}\" from the project?", item.Name);
			if (DialogResult.Yes != MessageBox.Show(this, question, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
			{
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				C4System.Instance.ComposerModifyingProject = true;
				C4System.Instance.ItemManager.RemoveItem(item);
			}
			catch (Exception ex)
			{
				log.Error("Unable to remove " + item.Name, ex);
				ShowError(string.Format("Unable to remove {0}: {1}", item.Name, ex.Message), "Remove Item Error");
			}
			finally
			{
				C4System.Instance.ComposerModifyingProject = false;
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Applies the project's lighting style (keycap finish, engraving alignment and size) to
		/// the lighting devices picked in the dialog.
		/// </summary>
		private void OnLightingStylesClick(object sender, EventArgs e)
		{
			SystemRoot root = C4System.Instance.SystemRoot;
			if (root == null)
			{
				return;
			}

			EngravingModel settings = new EngravingModel(null, null);
			settings.Finish = root.KeycapFinish;
			settings.Alignment = root.TextAlignment;
			settings.StoredSize = root.TextSize;
			using (ApplyEngravingForm form = new ApplyEngravingForm(settings))
			{
				DelaySelection();
				try
				{
					form.ShowDialog(this);
				}
				finally
				{
					ResumeSelection();
				}
			}
		}

		private void OnTreeMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DeviceTree tree = m_deviceTreeSearch.GetDeviceTree();
			SystemItem item = tree.SelectedObject as SystemItem;
			bool connected = C4System.Instance.Connected;
			m_renameMenuItem.Enabled = connected && item != null && !tree.ReadOnly;
			m_deleteMenuItem.Enabled = connected && item != null && !(item is SystemRoot) && !tree.ReadOnly;
			m_lightingStylesMenuItem.Enabled = connected && C4System.Instance.SystemRoot != null;
		}

		private void OnTreeKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && !m_deviceTreeSearch.GetDeviceTree().IsCellEditing)
			{
				OnDeleteClick(sender, EventArgs.Empty);
				e.Handled = true;
			}
		}

		/// <summary>
		/// The item a change of item stands for: the protocol device for one of its proxies (the
		/// tree shows a protocol device's proxies, which cannot be moved or removed alone).
		/// </summary>
		private static SystemItem ItemToChange(SystemItem item)
		{
			ProxyDevice proxy = item as ProxyDevice;
			if (proxy != null && proxy.ProtocolDevice != null)
			{
				return proxy.ProtocolDevice;
			}
			return item;
		}

		/// <summary>
		/// Where item would go when dropped on target: a site into the project, a building into a
		/// site, a floor into a building, a room onto a floor and a device into a room (or into the
		/// room of the device dropped on). Null when the drop would not move it.
		/// </summary>
		private static SystemItem NewParent(SystemItem item, SystemItem target)
		{
			if (item == null || target == null || item == target || item is SystemRoot || item is SystemAgent)
			{
				return null;
			}

			SystemItem parent = null;
			if (item is Site)
			{
				parent = target as SystemRoot;
			}
			else if (item is Building)
			{
				parent = target as Site;
			}
			else if (item is Floor)
			{
				parent = target as Building;
			}
			else if (item is Room)
			{
				parent = target as Floor;
			}
			else if (item is Device)
			{
				parent = target is Device ? target.Room : target as Room;
			}

			if (parent == null || parent == item.Parent)
			{
				return null;
			}
			return parent;
		}

		#endregion
		#region Drag and Drop

		private void OnTreeDragOver(object sender, DragEventArgs e)
		{
			m_dragData = e.Data;
		}

		/// <summary>
		/// The location or driver being dragged from the item lists; null for anything else.
		/// </summary>
		private ItemData DraggedData(OlvDropEventArgs e)
		{
			ModelDropEventArgs modelDrop = e as ModelDropEventArgs;
			if (modelDrop != null)
			{
				return modelDrop.SourceModels != null && modelDrop.SourceModels.Count == 1 ? modelDrop.SourceModels[0] as ItemData : null;
			}
			if (m_dragData != null && m_dragData.GetDataPresent(typeof(ItemData)))
			{
				return m_dragData.GetData(typeof(ItemData)) as ItemData;
			}
			return null;
		}

		/// <summary>
		/// The project item being dragged within the tree; null for anything else.
		/// </summary>
		private SystemItem DraggedItem(OlvDropEventArgs e)
		{
			ModelDropEventArgs modelDrop = e as ModelDropEventArgs;
			if (modelDrop == null || modelDrop.SourceListView != m_deviceTreeSearch.GetDeviceTree() || modelDrop.SourceModels == null || modelDrop.SourceModels.Count != 1)
			{
				return null;
			}
			return ItemToChange(modelDrop.SourceModels[0] as SystemItem);
		}

		private void OnTreeCanDrop(object sender, OlvDropEventArgs e)
		{
			e.Handled = true;
			e.Effect = DragDropEffects.None;

			SystemItem target = e.DropTargetItem != null ? e.DropTargetItem.RowObject as SystemItem : null;
			if (target == null || target is SystemAgent || m_deviceTreeSearch.GetDeviceTree().ReadOnly)
			{
				return;
			}

			SystemItem item = DraggedItem(e);
			if (item != null)
			{
				if (NewParent(item, target) != null)
				{
					e.Effect = DragDropEffects.Move;
				}
				return;
			}

			ItemData data = DraggedData(e);
			if (data != null && !(data is ItemFolder) && !(data is VersionData))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void OnTreeDropped(object sender, OlvDropEventArgs e)
		{
			SystemItem target = e.DropTargetItem != null ? e.DropTargetItem.RowObject as SystemItem : null;
			SystemItem item = DraggedItem(e);
			ItemData data = item == null ? DraggedData(e) : null;
			m_dragData = null;
			if (target == null)
			{
				return;
			}

			if (item != null)
			{
				SystemItem parent = NewParent(item, target);
				if (parent == null)
				{
					return;
				}

				Cursor.Current = Cursors.WaitCursor;
				try
				{
					C4System.Instance.ComposerModifyingProject = true;
					C4System.Instance.ItemManager.MoveItem(item, parent, null);
				}
				catch (Exception ex)
				{
					log.Error("Unable to move " + item.Name + " to " + parent.Name, ex);
					ShowError(string.Format("Unable to move {0} to {1}: {2}", item.Name, parent.Name, ex.Message), "Move Item Error");
				}
				finally
				{
					C4System.Instance.ComposerModifyingProject = false;
					Cursor.Current = Cursors.Default;
				}
			}
			else if (data != null && !(data is ItemFolder))
			{
				// The data is added where it was dropped: the target is selected first, and the add
				// is posted after the selection so the view adds to the new selection.
				m_deviceTreeSearch.SelectedObject = target;
				BeginInvoke(new AddItemInvoker(DesignView.Instance.AddItem), new object[] { data });
			}
		}

		private delegate void AddItemInvoker(ItemData data);

		#endregion
		#region Event Handlers

		private void m_deviceTreeSearch_SelectedItemChanged(SystemItem item)
		{
			if (SelectedItemChanged != null)
			{
				SelectedItemChanged(item);
			}
		}

		private void m_deviceTreeSearch_SettingsChanged(Dictionary<string, Dictionary<string, string>> settings)
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(settings);
			}
		}

		private void m_deviceTreeSearch_ExpandedObjectsChanged(ArrayList expandedObjects)
		{
			if (ExpandedObjectsChanged != null)
			{
				ExpandedObjectsChanged(expandedObjects);
			}
		}

		private void ShowError(string message, string caption)
		{
			C4System.Instance.ShowMessageBox(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		}

		#endregion
		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The project tree fills what the items panel at the bottom leaves; the headers are added
		/// after the controls below them so they are docked first and take the top.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_projectHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_deviceTreeSearch = new Quasario.Designer.Controls.DeviceTreeSearch();
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_itemsPanel = new System.Windows.Forms.Panel();
			this.m_itemsHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_itemsTabs = new Quasario.Designer.Controls.TabControl();
			this.m_treeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_treeMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.m_lightingStylesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_itemsPanel.SuspendLayout();
			this.m_treeMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_projectHeader
			// 
			this.m_projectHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_projectHeader.HasBottomBorder = true;
			this.m_projectHeader.HasTopBorder = false;
			this.m_projectHeader.Name = "m_projectHeader";
			this.m_projectHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_projectHeader.Size = new System.Drawing.Size(240, 23);
			this.m_projectHeader.TabIndex = 0;
			this.m_projectHeader.Text = "Project";
			// 
			// m_deviceTreeSearch
			// 
			this.m_deviceTreeSearch.AutoEdit = false;
			this.m_deviceTreeSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_deviceTreeSearch.FullRowSelect = true;
			this.m_deviceTreeSearch.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_deviceTreeSearch.HideSelection = false;
			this.m_deviceTreeSearch.LabelWrap = false;
			this.m_deviceTreeSearch.MultiSelect = false;
			this.m_deviceTreeSearch.Name = "m_deviceTreeSearch";
			this.m_deviceTreeSearch.OwnerDraw = true;
			this.m_deviceTreeSearch.ReadOnly = false;
			this.m_deviceTreeSearch.ShowGroups = false;
			this.m_deviceTreeSearch.Size = new System.Drawing.Size(240, 300);
			this.m_deviceTreeSearch.TabIndex = 1;
			this.m_deviceTreeSearch.UseCellFormatEvents = true;
			this.m_deviceTreeSearch.UseHotItem = true;
			this.m_deviceTreeSearch.View = System.Windows.Forms.View.Details;
			this.m_deviceTreeSearch.ViewName = null;
			this.m_deviceTreeSearch.UsePersistView = true;
			this.m_deviceTreeSearch.SelectedItemChanged += new Quasario.Designer.Controls.SelectedItemChangedEventHandler(this.m_deviceTreeSearch_SelectedItemChanged);
			this.m_deviceTreeSearch.SettingsChanged += new Quasario.Designer.Controls.SettingsChangedEventHandler(this.m_deviceTreeSearch_SettingsChanged);
			this.m_deviceTreeSearch.ExpandedObjectsChanged += new Quasario.Designer.Controls.ExpandedObjectsChangedEventHandler(this.m_deviceTreeSearch_ExpandedObjectsChanged);
			this.m_deviceTreeSearch.CanDrop += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.OnTreeCanDrop);
			this.m_deviceTreeSearch.Dropped += new System.EventHandler<BrightIdeasSoftware.OlvDropEventArgs>(this.OnTreeDropped);
			// 
			// m_splitter
			// 
			this.m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_splitter.MinExtra = 80;
			this.m_splitter.MinSize = 80;
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.Size = new System.Drawing.Size(240, 4);
			this.m_splitter.TabStop = false;
			// 
			// m_itemsHeader
			// 
			this.m_itemsHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_itemsHeader.HasBottomBorder = true;
			this.m_itemsHeader.HasTopBorder = true;
			this.m_itemsHeader.Name = "m_itemsHeader";
			this.m_itemsHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_itemsHeader.Size = new System.Drawing.Size(240, 23);
			this.m_itemsHeader.TabIndex = 0;
			this.m_itemsHeader.Text = "Items";
			// 
			// m_itemsTabs
			// 
			this.m_itemsTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_itemsTabs.HasTopBorder = false;
			this.m_itemsTabs.Name = "m_itemsTabs";
			this.m_itemsTabs.TabIndex = 1;
			this.m_itemsTabs.TabType = Quasario.Designer.Controls.TabControlType.Top;
			// 
			// m_itemsPanel
			// 
			this.m_itemsPanel.Controls.Add(this.m_itemsTabs);
			this.m_itemsPanel.Controls.Add(this.m_itemsHeader);
			this.m_itemsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_itemsPanel.Name = "m_itemsPanel";
			this.m_itemsPanel.Size = new System.Drawing.Size(240, 260);
			this.m_itemsPanel.TabIndex = 3;
			// 
			// m_renameMenuItem
			// 
			this.m_renameMenuItem.Name = "m_renameMenuItem";
			this.m_renameMenuItem.ShortcutKeyDisplayString = "F2";
			this.m_renameMenuItem.Text = "Rename";
			this.m_renameMenuItem.Click += new System.EventHandler(this.OnRenameClick);
			// 
			// m_deleteMenuItem
			// 
			this.m_deleteMenuItem.Name = "m_deleteMenuItem";
			this.m_deleteMenuItem.ShortcutKeyDisplayString = "Del";
			this.m_deleteMenuItem.Text = "Delete";
			this.m_deleteMenuItem.Click += new System.EventHandler(this.OnDeleteClick);
			// 
			// m_treeMenuSeparator
			// 
			this.m_treeMenuSeparator.Name = "m_treeMenuSeparator";
			// 
			// m_lightingStylesMenuItem
			// 
			this.m_lightingStylesMenuItem.Name = "m_lightingStylesMenuItem";
			this.m_lightingStylesMenuItem.Text = "Apply Lighting Styles...";
			this.m_lightingStylesMenuItem.Click += new System.EventHandler(this.OnLightingStylesClick);
			// 
			// m_treeMenu
			// 
			this.m_treeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_renameMenuItem,
			this.m_deleteMenuItem,
			this.m_treeMenuSeparator,
			this.m_lightingStylesMenuItem});
			this.m_treeMenu.Name = "m_treeMenu";
			this.m_treeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnTreeMenuOpening);
			// 
			// SystemTree
			// 
			this.Controls.Add(this.m_deviceTreeSearch);
			this.Controls.Add(this.m_projectHeader);
			this.Controls.Add(this.m_splitter);
			this.Controls.Add(this.m_itemsPanel);
			this.Name = "SystemTree";
			this.Size = new System.Drawing.Size(240, 600);
			this.m_itemsPanel.ResumeLayout(false);
			this.m_treeMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
