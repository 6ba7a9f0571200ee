/*
 * Shows the user's driver list as a tree of ItemFolder, ProxyData and DeviceData models, lets the
 * user edit it, and saves it as XML in an application-data file whose name carries the
 * application's major and minor version. Initialize hands the loaded list to RebuildTree.
 * RebuildTree strips VersionData entries, prunes nameless nodes and wraps the top-level children
 * in a new root folder. It then runs one-off upgrades, most of which reread the saved file, merge
 * entries from the embedded default devices.xml, record a flag in DesignView settings, rebuild and
 * save. UpdateTree then merges default drivers the tree lacks whenever the executable's product
 * version differs from the stored Version. Context-menu handlers, drag and drop and double-click
 * change the rootFolder_ model lists directly and refresh the affected nodes, and Dispose writes
 * the tree back through SaveDeviceDataTree.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using Quasario.Client.Logger;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using Quasario.Designer.Design.MyDriversTree;
using Quasario.Telemetry;

namespace Quasario.Designer.Design
{
	public class ItemDriversTree : TreeListView
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Bitmap loaded once in the constructor from an embedded resource; ImageGetterDelegateX
		/// returns this same instance for every folder row.
		/// </summary>
		private Image folderImage_;
		/// <summary>
		/// Product version the list was last merged against. RebuildTree takes it from a
		/// VersionData child, SaveDeviceDataTree writes it as the version element, and UpdateTree
		/// compares it with the running executable's ProductVersion.
		/// </summary>
		private string version_ = "";
		/// <summary>
		/// Root created by RebuildTree. Its Children is the very ArrayList taken from the loaded
		/// data, not a copy, so every edit made through the tree changes that list.
		/// </summary>
		private ItemFolder rootFolder_;
		/// <summary>
		/// Per-instance guards for the one-off upgrades, so each Needs... check returns false
		/// without consulting settings again. _pandoraUpdate is set on entry to
		/// UpdatePandoraDriver; the other flags are set only after their merge has been built.
		/// </summary>
		private bool _updatedProductivity;
		private bool _customerAssistanceUpdate;
		private bool _pandoraUpdate;
		private bool _updatedMyDrivers;
		private bool _updatedMyDrivers2;
		/// <summary>
		/// Full path of the saved list, built in the constructor. For application version 3.2 the
		/// name is devices_32.xml under FileManager.AppDataPath.
		/// </summary>
		private string devicesPath_ = "";
		/// <summary>
		/// Designer container; Dispose disposes it together with the context menu it owns.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private BrightIdeasSoftware.OLVColumn olvColumnName_;
		private System.Windows.Forms.ContextMenuStrip contextMenu_;
		private System.Windows.Forms.ToolStripMenuItem newFolderMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem renameFolderMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem collapseFoldersMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem expandFoldersMenuItem_;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1_;
		private System.Windows.Forms.ToolStripMenuItem addDriverMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem deleteMenuItem_;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2_;
		private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem_;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3_;
		private System.Windows.Forms.ToolStripMenuItem saveListMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem loadListMenuItem_;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4_;
		private System.Windows.Forms.ToolStripMenuItem addFromDefaultsMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem restoreDefaultListMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem infoMenuItem_;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

		/// <summary>
		/// Prepares resources and delegates only. No list is loaded until Initialize is called.
		/// </summary>
		public ItemDriversTree()
		{
			InitializeComponent();

			// The resource name must match the embedded bitmap's manifest name, or the Bitmap
			// constructor receives no stream.
			Stream res = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.res.closefolder.bmp");
			folderImage_ = new Bitmap(res);

			devicesPath_ = string.Format("devices_{0}{1}.xml",
				C4System.Instance.ApplicationVersion.Major.ToString(),
				C4System.Instance.ApplicationVersion.Minor.ToString());
			devicesPath_ = Path.Combine(FileManager.AppDataPath, devicesPath_);


			// TreeListView asks these delegates for the hierarchy; both dispatch on model type, so
			// a new model type needs a branch in each.
			CanExpandGetter = CanExpandGetterDelegateX;
			ChildrenGetter = ChildrenGetterDelegateX;

			// Icons come from the name column's ImageGetter, not from an image list.
			olvColumnName_.ImageGetter = ImageGetterDelegateX;

		}

		/// <summary>
		/// Must run once with the loaded list before the control is used. It builds the tree and
		/// then lets UpdateTree merge defaults, but only when the product version has changed.
		/// </summary>
		public void Initialize(ItemData data)
		{
			// The cast relies on IsSimpleDropSink being set in InitializeComponent. Dropping is
			// allowed only onto an item, which is the only case ModelDropped handles.
			SimpleDropSink dropSink = (SimpleDropSink)DropSink;
			dropSink.CanDropBetween = false;
			dropSink.CanDropOnItem = true;

			RebuildTree(data);

			UpdateTree(false);
		}

		/// <summary>
		/// Recursive search through folders for an entry whose ConfigFile equals data's. Only
		/// data.ConfigInfo must be non-null here, so entries without ConfigInfo can still match.
		/// ProxyData is assignable to DeviceData, so proxies match as well, but their Devices lists
		/// are not searched.
		/// </summary>
		private bool DeviceExistsEx(DeviceData data, IEnumerable listItems)
		{
			bool retval = false;

			foreach (object item in listItems)
			{
				if (item is ItemFolder)
				{
					if (DeviceExistsEx(data, (item as ItemFolder).Children))
					{
						retval = true;
						break;
					}
				}
				else if (item is DeviceData)
				{
					if (data.ConfigInfo != null)
					{
						if (data.ConfigFile == (item as DeviceData).ConfigFile)
						{
							retval = true;
							break;
						}
					}
				}
			}

			return retval;
		}

		/// <summary>
		/// Same search as DeviceExistsEx, except that both sides need a ConfigInfo. An entry whose
		/// driver file is not loaded therefore never counts as present, and UpdateDevices may add
		/// it again.
		/// </summary>
		private bool DeviceExists(DeviceData data, IEnumerable listItems)
		{
			bool retval = false;

			foreach (object item in listItems)
			{
				if (item is ItemFolder)
				{
					if (DeviceExists(data, (item as ItemFolder).Children))
					{
						retval = true;
						break;
					}
				}
				else if (item is DeviceData)
				{
					DeviceData itemAsDeviceData = item as DeviceData;
					if (itemAsDeviceData.ConfigInfo != null && data.ConfigInfo != null)
					{
						if (data.ConfigFile == itemAsDeviceData.ConfigFile)
						{
							retval = true;
							break;
						}
					}
				}
			}

			return retval;
		}

		/// <summary>
		/// Accepts a loaded list only when the top node is an ItemFolder and every child other than
		/// a top-level VersionData passes validDeviceXMLEx. An empty folder is valid.
		/// </summary>
		private bool validDeviceXML(ItemData data)
		{
			bool retval = true;

			ItemFolder folder = data as ItemFolder;
			if (folder != null)
			{
				foreach (ItemData child in folder.Children)
				{
					var isExpected = (child as VersionData) != null;
					if (!isExpected && !validDeviceXMLEx(child))
					{
						retval = false;
						break;
					}
				}
			}
			else
				retval = false;

			return retval;
		}

		/// <summary>
		/// Recursive structural check: folders and proxies are valid when all their children are. A
		/// plain device is always valid, and any other type, including a nested VersionData, fails.
		/// </summary>
		private bool validDeviceXMLEx(ItemData data)
		{
			bool retval = true;

			ItemFolder folder = data as ItemFolder;
			ProxyData proxy = data as ProxyData;
			DeviceData device = data as DeviceData;
			// The proxy test must come first. ProxyData also matches the DeviceData test, which
			// would accept the proxy without checking its Devices.
			if (proxy != null)
			{
				foreach (DeviceData protocol in proxy.Devices)
				{
					if (!validDeviceXMLEx(protocol))
					{
						retval = false;
						break;
					}
				}
			}
			else if (device != null)
			{
				retval = true;
			}
			else if (folder != null)
			{
				foreach (ItemData child in folder.Children)
				{
					if (!validDeviceXMLEx(child))
					{
						retval = false;
						break;
					}
				}
			}
			else
				retval = false;

			return retval;
		}

		/// <summary>
		/// Walks one default-tree node and adds every driver the displayed tree lacks. Nameless
		/// nodes are skipped together with their subtrees. A ProxyData passes through both the
		/// proxy block and the device block, so the proxy itself and each of its devices are
		/// considered.
		/// </summary>
		private void UpdateDevices(ItemData data)
		{
			if (data.Name == null)
			{
				return;
			}

			ItemFolder folder = data as ItemFolder;
			if (folder != null)
			{
				foreach (ItemData child in folder.Children)
				{
					UpdateDevices(child);
				}
			}

			ProxyData proxy = data as ProxyData;
			if (proxy != null)
			{
				foreach (DeviceData device in proxy.Devices)
				{
					UpdateDevices(device);
				}
			}

			DeviceData dev = data as DeviceData;
			if (dev != null)
			{
				// Presence is tested against Roots, the live tree, which AddDriverOld grows during
				// the walk. A driver listed twice in the defaults is therefore added once.
				if (!DeviceExists(dev, Roots))
				{
					if (dev.ConfigInfo != null)
					{
						// Only default entries whose ControllerVersion compares at or above the
						// application version on major, minor and revision are added.
						if (dev.ControllerVersion.CompareMajorMinorRevisionTo(C4System.Instance.ApplicationVersion) >= 0)
						{
							AddDriverOld(dev.ConfigInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Merges the embedded defaults into the tree when forced or when the executable's
		/// ProductVersion differs from Version. Version is updated afterwards, but it reaches disk
		/// only with the next SaveDeviceDataTree.
		/// </summary>
		private void UpdateTree(bool forceUpdate)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Suppresses repaint while AddDriverOld refreshes and expands many nodes.
			BeginUpdate();

			ItemData devicesDefault = null;
			XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
			using (StreamReader sReader = new StreamReader(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.devices.xml")))
			{
				try
				{
					// A malformed embedded resource throws InvalidOperationException. It is
					// swallowed, devicesDefault stays null and nothing is merged.
					devicesDefault = (ItemFolder)serializer.Deserialize(sReader);
				}
				catch (InvalidOperationException) { }
			}

			if (devicesDefault != null)
			{
				System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
				if (forceUpdate || verInfo.ProductVersion != Version)
				{
					foreach (ItemData item in (devicesDefault as ItemFolder).Children)
					{
						UpdateDevices(item);
					}
					Version = verInfo.ProductVersion;
				}
			}

			EndUpdate();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Returns false only for a nameless node. For folders and proxies it removes every
		/// nameless descendant in place and then returns true.
		/// </summary>
		private bool CheckTree(ItemData data)
		{
			if (data.Name == null) return false;

			if (data is ItemFolder)
			{
				ItemFolder folder = data as ItemFolder;
				if (folder != null)
				{
					bool invalid = true;
					// An ArrayList enumerator fails after its list is modified, so each removal
					// breaks out and restarts the scan. Children [A, B, C] with B and C nameless
					// take three passes: remove B, remove C, then a clean pass.
					while (invalid)
					{
						invalid = false;
						foreach (ItemData child in folder.Children)
						{
							if (!CheckTree(child))
							{
								folder.Children.Remove(child);
								invalid = true;
								break;
							}
						}
					}
				}
			}
			else if (data is ProxyData)
			{
				ProxyData proxy = data as ProxyData;
				if (proxy != null)
				{
					bool invalid = true;
					while (invalid)
					{
						invalid = false;
						foreach (DeviceData device in proxy.Devices)
						{
							if (!CheckTree(device))
							{
								proxy.Devices.Remove(device);
								invalid = true;
								break;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Replaces the whole displayed tree with data. It then re-runs every upgrade check,
		/// including when an upgrade itself calls this method; each upgrade sets its flag before
		/// rebuilding, so the nested checks return false.
		/// </summary>
		private void RebuildTree(ItemData data)
		{
			// An edit still open on an old model would otherwise commit into an object that is no
			// longer shown.
			if (IsCellEditing)
			{
				CancelCellEdit();
			}

			Roots = null;
			ClearCachedInfo();
			ClearObjects();
			ItemFolder _folder = data as ItemFolder;
			if (_folder != null)
			{
				// Removes the first VersionData and keeps its value as Version. The break is
				// required because the list has just been modified under the enumerator.
				foreach (ItemData child in _folder.Children)
				{
					if (child is VersionData)
					{
						VersionData version = child as VersionData;
						Version = version.Value;
						_folder.Children.Remove(child);
						break;
					}
				}
				// Each remaining child is pruned of nameless descendants. CheckTree's result is
				// ignored here, so a nameless top-level child stays.
				foreach (ItemData child in _folder.Children)
				{
					if (child is VersionData)
					{
						VersionData version = child as VersionData;
						Version = version.Value;
						_folder.Children.Remove(child);
					}
					else
					{
						CheckTree(child);
					}
				}
			}

			rootFolder_ = new ItemFolder();
			rootFolder_.Name = "My Drivers";
			// Shares the loaded list instead of copying it, so the upgrade methods that pass their
			// own deserialized tree here make that tree the live one.
			rootFolder_.Children = _folder.Children;

			// rootFolder_ is the only object added with AddObject, which is why IsRoot can test
			// for a null parent.
			AddObject(rootFolder_);
			RefreshObject(rootFolder_);
			Expand(rootFolder_);

			System.Windows.Forms.ListView list = this as System.Windows.Forms.ListView;

			list?.BeginUpdate();

			// Expands every folder and collapses every proxy and device, so drivers start closed.
			ExpandFolders(Roots);

			SelectObject(rootFolder_, true);
			list?.EnsureVisible(0);
			list?.EndUpdate();

			if (NeedsProductivityUpdate())
			{
				AddProductivityFolder();
			}

			if (NeedsCustomerUpdate())
			{
				AddCustomerAssistanceFolder();
			}

			if (NeedsPandoraUpdate())
			{
				if (!_pandoraUpdate)
					UpdatePandoraDriver();
			}

			// Filenames that NeedsMyDriversUpdate checks against the tree and the UpgradedDevices
			// setting. Adding a name here makes the upgrade run again, once, for installs that
			// already stored the older list.
			var driversToAdd = new List<string> {
				"quasario_core5.c4i",
				"tornetia.c4i",
				"pellevik.c4i",
				"quasario_corelite.c4i",
				"quasario_sa1.c4i",
				"tunein-premium.c4z",
				"MyMusicDLNA.c4z"
			};

			if (NeedsMyDriversUpdate(driversToAdd, this.rootFolder_))
			{
				AddDriversToMyDriversList(driversToAdd);
			}

			if (NeedsMyDrivers2Update())
			{
				AddDriversToMyDrivers2List();
			}
		}
        /// <summary>
        /// True unless this instance already ran the upgrade or the MyFolderUpgrade2 setting is
        /// stored as "true" in any letter case. A stored null counts as not done.
        /// </summary>
        private bool NeedsMyDrivers2Update()
        {
            if (_updatedMyDrivers2)
                return false;

            if (DesignView.Instance.Settings.TryGetValue("MyFolderUpgrade2", out string
               previouslySet))
            {
                log.Info("Already upgraded with My Folder. It has been removed or renamed - NOT upgrading again");
                if (null == previouslySet)
                {
                    log.Info("Needs to update with My Folder changes version - 2!");
                    return true;
                }

                log.Debug($"Previously set: {previouslySet}");
                return previouslySet.ToLowerInvariant() != "true";

            }

            return true;
        }
        /// <summary>
        /// Adds a driver under a top-level folder for each of its categories, creating missing
        /// folders. Obsolete drivers and drivers with no categories add nothing. A protocol driver
        /// goes under its first referenced proxy, which is created if missing. A combo is stored as
        /// a ProxyData directly in the folder.
        /// </summary>
        public void AddDriverOld(Quasario.Client.ConfigInfo info)
		{
			ProxyConfigInfo proxyInfo = null;
			ProtocolConfigInfo protocolInfo = null;
			ComboConfigInfo comboInfo = null;
			List<string> categories = new List<string>();

			if (info.IsObsolete) return;

			if (info is ProxyConfigInfo)
			{
				proxyInfo = info as ProxyConfigInfo;
				categories = proxyInfo.Categories;
			}
			else if (info is ProtocolConfigInfo)
			{
				protocolInfo = info as ProtocolConfigInfo;
				categories = protocolInfo.Categories;

				// If GetProxyByFilename finds nothing, proxyInfo stays null and the protocol
				// device is not added anywhere.
				if (protocolInfo.Proxies.Count > 0)
				{
					ProxyRef pr = protocolInfo.Proxies[0];
					proxyInfo = C4System.Instance.ConfigDataManager.GetProxyByFilename(pr.ProxyName);
				}
			}
			else if (info is ComboConfigInfo)
			{
				comboInfo = info as ComboConfigInfo;
				categories = comboInfo.Categories;
			}

			foreach (string category in categories)
			{
				ItemFolder folder = null;
				// Only the root's direct children are searched, by exact name, so a category
				// folder nested deeper is not reused.
				foreach (object child in rootFolder_.Children)
				{
					if (child is ItemFolder)
					{
						if ((child as ItemFolder).Name == category)
						{
							folder = child as ItemFolder;
							break;
						}
					}
				}
				if (folder == null)
				{
					ItemFolder new_folder = new ItemFolder();
					new_folder.Name = category;
					folder = new_folder;
					rootFolder_.Children.Add(new_folder);
					RefreshObject(rootFolder_);
					Expand(rootFolder_);
					EnsureModelVisible(rootFolder_);
				}

				ProxyData proxy = null;
				if (proxyInfo != null)
				{
					foreach (object child in folder.Children)
					{
						ProxyData dev = child as ProxyData;
						if (dev == null) continue;

						// An existing proxy is reused only if its driver is loaded. A proxy entry
						// with a missing file leads to a second proxy for the same path.
						if (dev.ConfigInfo != null)
						{
							if (dev.ConfigFile == proxyInfo.Path)
							{
								proxy = child as ProxyData;
								break;
							}
						}
					}

					if (proxy == null)
					{
						ProxyData new_proxy = new ProxyData();
						new_proxy.ConfigFile = proxyInfo.Path;
						proxy = new_proxy;
						folder.Children.Add(new_proxy);
						RefreshObject(folder);
						Expand(folder);
						EnsureModelVisible(folder);
					}
				}

				DeviceData device = null;
				if (protocolInfo != null && proxy != null)
				{
					foreach (object child in proxy.Devices)
					{
						DeviceData dev = child as DeviceData;
						if (dev == null) continue;

						if (dev.ConfigFile == protocolInfo.Path)
						{
							device = child as DeviceData;
							break;
						}
					}

					if (device == null)
					{
						DeviceData new_device = new DeviceData();
						new_device.ConfigFile = protocolInfo.Path;
						device = new_device;
						proxy.Devices.Add(new_device);
						RefreshObject(proxy);
						Expand(proxy);
						EnsureModelVisible(proxy);
					}
				}

				DeviceData combo = null;
				if (comboInfo != null)
				{
					foreach (object child in folder.Children)
					{
						DeviceData dev = child as DeviceData;
						if (dev == null) continue;

						if (dev.ConfigFile == comboInfo.Path)
						{
							combo = child as DeviceData;
							break;
						}
					}

					if (combo == null)
					{
						ProxyData new_combo = new ProxyData();
						new_combo.ConfigFile = comboInfo.Path;
						combo = new_combo;
						folder.Children.Add(new_combo);
						RefreshObject(folder);
						Expand(folder);
						EnsureModelVisible(folder);
					}
				}
				// With several categories, the copy in the last category ends up selected. For a
				// plain proxy both values are null, so the selection is cleared.
				SelectedObject = (device != null) ? device : combo;
			}
		}

		/// <summary>
		/// User-driven add: the driver goes into the selected folder only and its categories are
		/// ignored. Nothing happens unless an ItemFolder is selected. Unlike AddDriverOld, obsolete
		/// drivers are accepted, and existing proxies match on ConfigFile without needing
		/// ConfigInfo.
		/// </summary>
		public void AddDriver(Quasario.Client.ConfigInfo info)
		{
			BeginUpdate();
			if (SelectedObject != null)
			{
				if (SelectedObject is ItemFolder)
				{
					ItemFolder folder = SelectedObject as ItemFolder;
					ProxyConfigInfo proxyInfo = null;
					ProtocolConfigInfo protocolInfo = null;
					ComboConfigInfo comboInfo = null;
					List<string> categories = new List<string>();

					if (info is ProxyConfigInfo)
					{
						proxyInfo = info as ProxyConfigInfo;
						categories = proxyInfo.Categories;
					}
					else if (info is ProtocolConfigInfo)
					{
						protocolInfo = info as ProtocolConfigInfo;
						categories = protocolInfo.Categories;

						if (protocolInfo.Proxies.Count > 0)
						{
							ProxyRef pr = protocolInfo.Proxies[0];
							proxyInfo = C4System.Instance.ConfigDataManager.GetProxyByFilename(pr.ProxyName);
						}
					}
					else if (info is ComboConfigInfo)
					{
						comboInfo = info as ComboConfigInfo;
						categories = comboInfo.Categories;
					}

					ProxyData proxy = null;
					if (proxyInfo != null)
					{
						foreach (object child in folder.Children)
						{
							ProxyData dev = child as ProxyData;
							if (dev == null) continue;

							if (dev.ConfigFile == proxyInfo.Path)
							{
								proxy = dev as ProxyData;
								break;
							}
						}

						if (proxy == null)
						{
							proxy = new ProxyData();
							proxy.ConfigFile = proxyInfo.Path;
							folder.Children.Add(proxy);

							RefreshObject(SelectedObject);
							Expand(SelectedObject);
						}
					}

					DeviceData device = null;
					if (protocolInfo != null && proxy != null)
					{
						foreach (object child in proxy.Devices)
						{
							DeviceData dev = child as DeviceData;
							if (dev == null) continue;

							if (dev.ConfigFile == protocolInfo.Path)
							{
								device = dev;
								break;
							}
						}

						if (device == null)
						{
							device = new DeviceData();
							device.ConfigFile = protocolInfo.Path;
							proxy.Devices.Add(device);

							RefreshObject(SelectedObject);
							Expand(proxy);
						}
					}

					DeviceData combo = null;
					if (comboInfo != null)
					{
						foreach (object child in folder.Children)
						{
							DeviceData dev = child as DeviceData;
							if (dev == null) continue;

							if (dev.ConfigFile == comboInfo.Path)
							{
								combo = dev;
								break;
							}
						}

						if (combo == null)
						{
							combo = new ProxyData();
							combo.ConfigFile = comboInfo.Path;
							folder.Children.Add(combo);

							RefreshObject(SelectedObject);
							Expand(SelectedObject);
						}
					}
					// Refreshing the folder before selecting lets the new rows exist before
					// SelectedObject looks for them.
					RefreshObject(SelectedObject);
					SelectedObject = (device != null) ? device : combo;

					// The event name comes from the protocol device when one was added, otherwise
					// from the combo; it is null for a plain proxy.
					Collector.RecordEvent("my_drivers_add_driver", new Dictionary<string, string>() {
						{"driver_name", (device != null ? device.Name : combo?.Name) }
					});
				}
			}

			EndUpdate();
		}

		/// <summary>
		/// Post-order: children are collapsed before their parent, and the root stays expanded so
		/// the top level remains visible.
		/// </summary>
		private void CollapseFolders(IEnumerable listItem)
		{
			foreach (object item in listItem)
			{
				if (item is ItemFolder)
				{
					CollapseFolders((item as ItemFolder).Children);
					if (!IsRoot(item as ItemData))
					{
						Collapse(item);
					}
				}
			}
		}

		/// <summary>
		/// Pre-order expansion of every folder. Proxies and devices are collapsed, which hides each
		/// proxy's protocol devices.
		/// </summary>
		private void ExpandFolders(IEnumerable listItem)
		{
			foreach (object item in listItem)
			{
				if (item is ItemFolder)
				{
					Expand(item);
					ExpandFolders((item as ItemFolder).Children);
				}
				else
				{
					Collapse(item);
				}
			}
		}

		/// <summary>
		/// Only rootFolder_ was added as a top-level object, so it is the only model with no
		/// parent.
		/// </summary>
		public bool IsRoot(ItemData data)
		{
			return (GetParent(data) == null);
		}



		/// <summary>
		/// One-off migration on the saved file rather than on the live tree. It decides what to
		/// change by searching rootFolder_ and applies the removals to the deserialized copy. Two
		/// drivers are replaced unless their AppVersion is "3.2.0", and several others only when
		/// they sit under "Audio Switch". Each removed filename is then reinserted from the
		/// defaults into the container of the same name.
		/// </summary>
		public void AddDriversToMyDrivers2List()
        {
            Cursor.Current = Cursors.WaitCursor;
            log.Debug("Adding drivers to My Drivers list!");

            try
            {
                ItemData devices = null;

                XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
                // A missing or unreadable file throws here, and the catch below logs it. The flag
                // stays unset, so the check runs again on the next rebuild.
                using (StreamReader reader = new StreamReader(devicesPath_))
                {
                    devices = (ItemFolder)serializer.Deserialize(reader);
                }

                if (devices == null)
                {
                    log.Warn("Device Tree does not exist. Creating one from defaults");

                    RebuildTree(devices);

                    System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                    Version = verInfo.ProductVersion;
                }
                else
                {
                    var driversToRemove = new List<string>();


                    ItemData foundInParent = null;
                    // FindFile reports the containing node through foundInParent, whose Name is
                    // then used to find the matching container in the file copy.
                    var file= MyDriversData.FindFile("triad_ams16.c4z", rootFolder_, ref foundInParent);
                    if(file!=null)
                    {
                        if((file is DeviceData && (file as DeviceData)?.AppVersion != "3.2.0") || (file is ProxyData && (file as ProxyData)?.AppVersion != "3.2.0"))
                        {
                            RemoveFile(file, foundInParent, devices);
                            driversToRemove.Add("triad_ams16.c4z");
                        }
                    }

                    file = MyDriversData.FindFile("triad_ams8_v2.c4z", rootFolder_, ref foundInParent);
                    if (file != null)
                    {
                        if ((file is DeviceData && (file as DeviceData)?.AppVersion != "3.2.0") || (file is ProxyData && (file as ProxyData)?.AppVersion != "3.2.0"))
                        {
                            RemoveFile(file, foundInParent, devices);
                            driversToRemove.Add("triad_ams8_v2.c4z");
                        }
                    }

                    file = MyDriversData.FindFile("Episode_EA-AMP-HYB-2D-X000.c4i", rootFolder_, ref foundInParent);
                    if (file != null && foundInParent.Name == "Audio Switch")
                    {
                        RemoveFile(file, foundInParent, devices);
                        driversToRemove.Add("Episode_EA-AMP-HYB-2D-X000.c4i");
                    }

                    file = MyDriversData.FindFile("episode-rsp-16d-100.c4z", rootFolder_, ref foundInParent);
                    if (file != null && foundInParent.Name == "Audio Switch")
                    {
                        RemoveFile(file, foundInParent, devices);
                        driversToRemove.Add("episode-rsp-16d-100.c4z");
                    }

                    file = MyDriversData.FindFile("episode-rsp-12d-100.c4z", rootFolder_, ref foundInParent);
                    if (file != null && foundInParent.Name == "Audio Switch")
                    {
                        RemoveFile(file, foundInParent, devices);
                        driversToRemove.Add("episode-rsp-12d-100.c4z");
                    }

                    file = MyDriversData.FindFile("episode-rsp-8d-100.c4z", rootFolder_, ref foundInParent);
                    if (file != null && foundInParent.Name == "Audio Switch")
                    {
                        RemoveFile(file, foundInParent, devices);
                        driversToRemove.Add("episode-rsp-8d-100.c4z");
                    }

                    file = MyDriversData.FindFile("episode-rsp-2d-200.c4z", rootFolder_, ref foundInParent);
                    if (file != null && foundInParent.Name == "Audio Switch")
                    {
                        RemoveFile(file, foundInParent, devices);
                        driversToRemove.Add("episode-rsp-2d-200.c4z");
                    }

                    file = MyDriversData.FindFile("episode-mini-5.1d-200.c4z", rootFolder_, ref foundInParent);
                    if (file != null && foundInParent.Name == "Audio Switch")
                    {
                        RemoveFile(file, foundInParent, devices);
                        driversToRemove.Add("episode-mini-5.1d-200.c4z");
                    }

                    // Add these drivers into the device tree where appropriate
                    var driversToAdd = driversToRemove;
                    // A fresh deserialization, so the default nodes inserted below belong to no
                    // other tree.
                    var defaultList = GetDefaultList() as ItemFolder;
                    foreach (var item in driversToAdd)
                    {
                        ItemData def_foundInParent = null;
                        ItemData def_file = MyDriversData.FindFile(item, defaultList, ref def_foundInParent);
                        if (def_file != null && def_foundInParent != null)
                        {
                            // The container is matched by name only, so the first folder or proxy
                            // with that name in the file copy receives the entry.
                            var parentContainer = MyDriversData.FindFolder(def_foundInParent.Name, (ItemFolder)devices);
                            // The default entry goes in at the top unless a child already has that
                            // ConfigInfo filename. SingleOrDefault throws if two children share
                            // it, and the outer catch logs that.
                            if (parentContainer is ItemFolder && ((ItemFolder)parentContainer).Children.Cast<ProxyData>().ToArray()
                                .SingleOrDefault(it => it.ConfigInfo?.Filename == item) == null)
                            {
                                ((ItemFolder)parentContainer).Children.Insert(0, def_file);
                            }

                            if (parentContainer is ProxyData && ((ProxyData)parentContainer).Children.Cast<DeviceData>().ToArray()
                                .SingleOrDefault(it => it?.ConfigInfo?.Filename == item) == null)
                            {
                                ((ProxyData)parentContainer).Children.Insert(0, def_file);
                            }

                            log.Info("Inserting file: " + def_file.Name + " into folder: " + parentContainer.Name);
                        }
                    }

                    // Recorded even when nothing was removed, so the migration runs once per
                    // settings store.
                    DesignView.Instance.Settings["MyFolderUpgrade2"] = "True";
                    _updatedMyDrivers2 = true;

                    // Rebuilding and saving happen only if something changed. RebuildTree then
                    // shows the file copy, which replaces the live tree.
                    if (driversToRemove != null && driversToRemove.Count() > 0)
                    {
                        RebuildTree(devices);
                        SaveDeviceDataTree();
                    }
                }

            }
            catch(Exception ex)
            {
                log.Error("Failed to add file", ex);
            }

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Removes file from the same-named container in devices, not from the displayed tree. file
        /// comes from rootFolder_, a different object graph, so a reference Remove would not match;
        /// the child is found by Name and removed by position.
        /// </summary>
        private void RemoveFile(ItemData file, ItemData foundInParent, ItemData devices)
        {
            var parentContainer = MyDriversData.FindFolder(foundInParent.Name, (ItemFolder)devices);
            ArrayList children = null;
            if (parentContainer is ItemFolder)
                children = ((ItemFolder)parentContainer).Children;
            if (parentContainer is ProxyData)
                children = ((ProxyData)parentContainer).Children;
            bool found = false;
            int index = -1;
            if (children != null)
                foreach (ItemData child in children)
                {
                    // The counter is incremented before the comparison, so on a match it holds the
                    // zero-based position; a name at position 3 gives index 3.
                    index++;
                    if (child.Name == file.Name)
                    {
                        found = true;
                        break;
                    }
                }
            // When no child has the name, found stays false and nothing is removed.
            if (parentContainer is ProxyData)
            {
                if (found)
                    ((ProxyData)parentContainer).Children.RemoveAt(index);
            }

            if (parentContainer is ItemFolder)
            {
                if (found)
                    ((ItemFolder)parentContainer).Children.RemoveAt(index);
            }
        }
        /// <summary>
        /// Once UpgradedDevices exists, returns true only when driversToAdd holds a name missing
        /// from the stored '|' list. For example, stored "a.c4i|b.c4z" against [a.c4i, b.c4z,
        /// c.c4z] leaves c.c4z and returns true. Without the setting, returns true when any listed
        /// file is absent from the tree.
        /// </summary>
        private bool NeedsMyDriversUpdate(List<string> driversToAdd, ItemFolder parent)
		{
			if (_updatedMyDrivers)
				return false;

			if (DesignView.Instance.Settings.TryGetValue("UpgradedDevices", out string
					previouslySet))
			{
				log.Info("Already upgraded with My Folder. It has been removed or renamed - NOT upgrading again");
				if (null == previouslySet)
				{
					log.Info("Needs to update with My Folder!");
					return true;
				}

				var previousList = previouslySet.Split('|');

                return driversToAdd.Except<string>(previousList).Any();
			}

			log.Debug("Checking if we need to upgrade My Drivers");

			foreach (var file in driversToAdd)
			{

				ItemData foundInParent = null;
				var found = MyDriversData.FindFile(file, parent ?? rootFolder_, ref foundInParent);
				if (found == null)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Rereads the saved file and lets MyDriversData.InsertIntoDrivers place each listed driver
		/// using the default list. It then stores the list as UpgradedDevices in the form
		/// NeedsMyDriversUpdate splits. The flag is set before RebuildTree so the nested check
		/// returns false.
		/// </summary>
		public void AddDriversToMyDriversList(List<string> driverList)
		{
			Cursor.Current = Cursors.WaitCursor;
			log.Debug("Adding drivers to My Drivers list!");

			try
			{
				ItemData devices = null;

				XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
				// Any failure while reading, inserting or saving is logged by the catch, and
				// neither the setting nor the flag is written.
				using (StreamReader reader = new StreamReader(devicesPath_))
				{
					devices = (ItemFolder)serializer.Deserialize(reader);
				}

				if (devices == null)
				{
					log.Warn("Device Tree does not exist. Creating one from defaults");

					RebuildTree(devices);

					System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
					Version = verInfo.ProductVersion;
				}
				else
				{
					// Add these drivers into the device tree where appropriate
					var defaultList = GetDefaultList() as ItemFolder;
					foreach (var item in driverList)
					{
						MyDriversData.InsertIntoDrivers(item, devices as ItemFolder, defaultList);
					}

					string settingVal = string.Join("|", driverList);
					DesignView.Instance.Settings["UpgradedDevices"] = settingVal;
					_updatedMyDrivers = true;

					RebuildTree(devices);
					SaveDeviceDataTree();
				}
			}
			catch (Exception ex)
			{
				log.Error("Failed to add file", ex);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Returns false while the flag is set or a Productivity folder exists anywhere in the
		/// tree. Otherwise the setting decides: once it reads "true", a folder the user deleted or
		/// renamed is not added back.
		/// </summary>
		private bool NeedsProductivityUpdate()
		{
			log.Debug("Checking if we need to upgrade with Productivity Folder");

			if (_updatedProductivity)
				return false;

			if (MyDriversData.FindFolder("Productivity", this.rootFolder_) != null)
			{
				log.Info("Productivity Folder already exists. Will not upgrade");
				return false;
			}

			if (DesignView.Instance.Settings.TryGetValue("ProductivityFolderUpgrade", out string
				previouslySet))
			{
				log.Info("Already upgraded with Productivity Folder. It has been removed or renamed - NOT upgrading again");
				if (null == previouslySet)
				{
					log.Info("Needs to update with Productivity Folder!");
					return true;
				}

				log.Debug($"Previously set: {previouslySet}");
				return previouslySet.ToLowerInvariant() != "true";

			}

			log.Info("Needs to update with Productivity Folder!");
			return true;
		}

		/// <summary>
		/// Runs only when a Productivity folder exists, since the new folder is inserted inside it,
		/// and only when no Customer Assistance folder exists yet.
		/// </summary>
		private bool NeedsCustomerUpdate()
		{
			if (_customerAssistanceUpdate)
				return false;

			if (MyDriversData.FindFolder("Productivity", this.rootFolder_) == null)
				return false;

			if (MyDriversData.FindFolder("Customer Assistance", this.rootFolder_) != null)
			{
				return false;
			}


			if (DesignView.Instance.Settings.TryGetValue("CustomerAssistanceFolderUpgrade", out string
					previouslySet))
			{
				log.Info("Already upgraded with Customer Assistance Folder. It has been removed or renamed - NOT upgrading again, as it will break user customization");
				if (null == previouslySet)
				{
					log.Info("Needs to update with Customer Assistance Folder!");
					return true;
				}

				log.Debug($"Previously set: {previouslySet}");
				return previouslySet.ToLowerInvariant() != "true";

			}

			return true;
		}

		/// <summary>
		/// Requires an Audio/Video folder; otherwise it returns false and neither the flag nor the
		/// setting is touched.
		/// </summary>
		private bool NeedsPandoraUpdate()
		{
			if (_pandoraUpdate)
				return false;

			if (MyDriversData.FindFolder("Audio/Video", this.rootFolder_) == null)
				return false;

			if (DesignView.Instance.Settings.TryGetValue("PandoraPremiumUpdate", out string
					previouslySet))
			{
				log.Info("Already updated the Pandora driver");
				if (null == previouslySet)
				{
					log.Info("Needs to update the Pandora Driver");
					return true;
				}

				return previouslySet.ToLowerInvariant() != "true";

			}

			return true;
		}

		/// <summary>
		/// Inserts the default Productivity folder at position 2 among the saved file's top-level
		/// folders. A file with fewer than two top-level items makes Insert throw, and the catch
		/// logs it.
		/// </summary>
		public void AddProductivityFolder()
		{
			Cursor.Current = Cursors.WaitCursor;
			log.Debug("Adding productivity folder");

			try
			{
				ItemData devices = null;

				XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
				using (StreamReader reader = new StreamReader(this.devicesPath_))
				{
					devices = (ItemFolder)serializer.Deserialize(reader);
				}

				if (devices == null)
				{
					log.Warn("Device Tree does not exist. Creating one from defaults");

					RebuildTree(devices);

					System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
					Version = verInfo.ProductVersion;
				}
				else
				{
					var productivityFolder = this.GetDefaultProductvityFolder();

					// When the defaults have no Productivity folder, only a warning is logged and
					// no setting is written, so the check repeats on later rebuilds.
					if (productivityFolder != null)
					{
						(devices as ItemFolder).Children.Insert(2, productivityFolder);
						log.Info("Inserting productivity folder");

						DesignView.Instance.Settings["ProductivityFolderUpgrade"] = "True";
						// Set before RebuildTree, whose nested NeedsProductivityUpdate call then
						// returns false.
						this._updatedProductivity = true;

						this.RebuildTree(devices);
						this.SaveDeviceDataTree();
					}
					else
					{
						log.Warn("Failed to locate productivity folder in XML file.");
					}
				}

			}
			catch (Exception ex)
			{
				log.Error("Failed to add productivity folder", ex);
			}

			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Puts the default Customer Assistance folder at the top of the Productivity folder in the
		/// saved file. If that file has no Productivity folder the null-conditional skips the
		/// insert, and the setting is still recorded and the tree rebuilt from the file.
		/// </summary>
		public void AddCustomerAssistanceFolder()
		{
			Cursor.Current = Cursors.WaitCursor;
			log.Debug("Adding customer assistance folder");

			try
			{
				ItemData devices = null;

				XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
				using (StreamReader reader = new StreamReader(this.devicesPath_))
				{
					devices = (ItemFolder)serializer.Deserialize(reader);
				}

				if (devices == null)
				{
					log.Warn("Device Tree does not exist. Creating one from defaults");

					RebuildTree(devices);

					System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
					Version = verInfo.ProductVersion;
				}
				else
				{
					var customerFolder = this.GetDefaultCustomerFolder();

					if (customerFolder != null)
					{
						(this.GetProductivityFolder(devices as ItemFolder)?.Children)?.Insert(0, customerFolder);
						log.Info("Inserting Customer Assistance folder under productivity");

						DesignView.Instance.Settings["CustomerAssistanceFolderUpgrade"] = "True";
						_customerAssistanceUpdate = true;

						RebuildTree(devices);
						SaveDeviceDataTree();
					}
				}
			}
			catch (Exception ex)
			{
				log.Error("Failed to add Customer Assistance folder", ex);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Replaces, in place in the live tree, the driver under Audio/Video &gt; Media Service
		/// whose lower-cased name contains the matched substring. It copies ConfigFile and Name
		/// from the default entry and then saves. Because the flag is set on entry, this runs at
		/// most once per instance whatever the outcome.
		/// </summary>
		public void UpdatePandoraDriver()
		{
			_pandoraUpdate = true;
			// The lookup has no try block around it, so an exception here, such as SingleOrDefault
			// finding two matches, reaches the caller, RebuildTree.
			var pandoraDevice = this.RootFolder.Children.ToArray().Where(f => f is ItemFolder).Cast<ItemFolder>().SingleOrDefault(f => f.Name == "Audio/Video")
				?.Children.ToArray().Where(f => f is ProxyData).Cast<ProxyData>().SingleOrDefault(f => f.Name == "Media Service")
				?.Children.ToArray()
				.Cast<DeviceData>()
				.SingleOrDefault(f => f.Name.ToLowerInvariant().Contains("pandora"));
			if (pandoraDevice != null)
			{
				try
				{
					ItemData devices = null;

					XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
					using (StreamReader reader = new StreamReader(this.devicesPath_))
					{
						devices = (ItemFolder)serializer.Deserialize(reader);
					}

					if (devices == null)
					{
						log.Warn("Device Tree does not exist. Creating one from defaults");

						RebuildTree(devices);

						System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
						Version = verInfo.ProductVersion;

						return;
					}

					// The returned node comes from the embedded defaults, not from the file read
					// above.
					var updatedPandora = GetUpdatedPandoraDriver(devices);

					if (updatedPandora != null)
					{
						// Only ConfigFile and Name are copied; the live device keeps its other
						// properties and its place in the tree.
						pandoraDevice.ConfigFile = ((DeviceData)updatedPandora).ConfigFile;
						pandoraDevice.Name = updatedPandora.Name;

						this.SaveDeviceDataTree();
						DesignView.Instance.Settings["PandoraPremiumUpdate"] = "True";
					}

				}
				catch (Exception ex)
				{
					log.Error("Failed to update Pandora driver", ex);
				}
			}

		}


		/// <summary>
		/// Deserializes the embedded defaults on each call and follows Audio/Video &gt; Media
		/// Service to the first child whose name contains the substring, matched case-sensitively.
		/// Cast&lt;ItemFolder&gt; over the top level requires every top-level default entry to be a
		/// folder.
		/// </summary>
		public ItemData GetUpdatedPandoraDriver(ItemData device)
		{
			ItemData defaultData = null;
			XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
			using (StreamReader sReader = new StreamReader(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.devices.xml")))
				defaultData = (ItemFolder)serializer.Deserialize(sReader);

			if (defaultData == null)
				return null;

			var pandora = ((ItemFolder)defaultData).Children.ToArray().Cast<ItemFolder>().SingleOrDefault(f => f.Name == "Audio/Video")
					.Children.ToArray().Where(f => f is ProxyData).Cast<ProxyData>().SingleOrDefault(f => f.Name == "Media Service")
					.Children.ToArray()
					.Where(f => f is ItemData)
					.Cast<ItemData>()
					.SingleOrDefault(f => f.Name.Contains("Pandora"));

			return pandora;
		}



		/// <summary>
		/// Looks only at the direct children of devices; returns null when none is named
		/// Productivity or the match is not an ItemFolder.
		/// </summary>
		public ItemFolder GetProductivityFolder(ItemFolder devices)
		{
			return (from f in devices.Children.Cast<ItemData>().ToList() where f.Name == "Productivity" select f).SingleOrDefault() as ItemFolder;
		}


		/// <summary>
		/// A fresh deserialization on each call, so the returned folder can be inserted into
		/// another tree without being shared.
		/// </summary>
		private ItemFolder GetDefaultProductvityFolder()
		{
			ItemData devicesDefault = null;

			XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
			using (StreamReader sReader = new StreamReader(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.devices.xml")))
				devicesDefault = (ItemFolder)serializer.Deserialize(sReader);
			if (devicesDefault == null)
				return null;

			var folder = ((ItemFolder)devicesDefault).Children.Cast<ItemFolder>().SingleOrDefault(f => f.Name == "Productivity");

			return folder;
		}

		/// <summary>
		/// Follows Productivity &gt; Customer Assistance in a fresh copy of the embedded defaults.
		/// </summary>
		private ItemFolder GetDefaultCustomerFolder()
		{
			ItemData devicesDefault = null;

			XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
			using (StreamReader sReader = new StreamReader(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.devices.xml")))
				devicesDefault = (ItemFolder)serializer.Deserialize(sReader);
			if (devicesDefault == null)
				return null;

			var folder = ((ItemFolder)devicesDefault).Children.Cast<ItemFolder>().SingleOrDefault(f => f.Name == "Productivity")
				.Children.ToArray()
				.Where(f => f is ItemFolder)
				.Cast<ItemFolder>()
				.SingleOrDefault(f => f.Name == "Customer Assistance");

			return folder;
		}

		/// <summary>
		/// Each call returns an independent tree, which callers insert nodes from.
		/// </summary>
		private ItemData GetDefaultList()
		{
			ItemData devicesDefault = null;

			XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
			using (StreamReader sReader = new StreamReader(this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.devices.xml")))
				devicesDefault = (ItemFolder)serializer.Deserialize(sReader);
			if (devicesDefault == null)
				return null;

			return devicesDefault;
		}

		/// <summary>
		/// Set to empty after a user loads a list; an empty value never equals a ProductVersion, so
		/// a later UpdateTree(false) merges defaults.
		/// </summary>
		public string Version
		{
			get { return version_; }
			set { version_ = value; }
		}

		public string DevicesPath
		{
			get { return devicesPath_; }
		}

		public ItemFolder RootFolder
		{
			get { return rootFolder_; }
		}

		/// <summary>
		/// The root always shows an expander, even when empty. Other folders show one only when
		/// they have children, proxies only when they have devices, and devices never.
		/// </summary>
		private bool CanExpandGetterDelegateX(object x)
		{
			bool returnValue = false;

			if (x is ItemFolder)
			{
				if (IsRoot(x as ItemData))
				{
					returnValue = true;
				}
				else
				{
					// Counts the raw list, so a folder whose children are all filtered out still
					// shows an expander.
					returnValue = (x as ItemFolder).Children.Count > 0;
				}
			}
			else if (x is ProxyData)
			{
				returnValue = (x as ProxyData).Devices.Count > 0;
			}

			return returnValue;
		}

		/// <summary>
		/// Returns a filtered copy of the child list. Models other than folders and proxies have no
		/// children.
		/// </summary>
		private IEnumerable ChildrenGetterDelegateX(object x)
		{
			if (x is ItemFolder) return TryToFilterChildrenList((x as ItemFolder).Children);
			if (x is ProxyData) return TryToFilterChildrenList((x as ProxyData).Devices);

			return null;
		}

		private IEnumerable TryToFilterChildrenList(ArrayList children)
		{
			var retVal = new ArrayList();
			foreach (var child in children)
			{
				var version = child as VersionData;
				var isVersion = version != null;
				if (isVersion)
					continue;
				var device = child as DeviceData;
				var isDevice = device != null;
				if (isDevice && (!device.AppVersion.Equals("0.0.0.0")))
				{
					var isLessThanOrEqualTo = device.ControllerVersion.CompareMajorMinorRevisionTo(C4System.Instance.ControllerVersion) <= 0;
					if (isLessThanOrEqualTo)
					{
						retVal.Add(child);
					}
				}
				else
				{
					retVal.Add(child);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Devices, proxies included, use their cached SmallImage when present, otherwise an image
		/// loaded from SmallImagePath. Models of other types get no icon.
		/// </summary>
		private Image ImageGetterDelegateX(object x)
		{
			if (x is ItemFolder) return folderImage_;
			if (x is DeviceData)
			{
				DeviceData device = x as DeviceData;
				if (device.SmallImage != null) return device.SmallImage;

				return C4System.Instance.FileManager.LoadImage(device.SmallImagePath);
			}

			return null;
		}

		/// <summary>
		/// The new folder goes to the top of the selected folder and opens for editing at once, so
		/// the user names it straight away.
		/// </summary>
		private void newFolderMenuItem_Click(object sender, EventArgs e)
		{
			if (SelectedObject != null)
			{
				if (SelectedObject is ItemFolder)
				{
					ItemFolder parent = SelectedObject as ItemFolder;
					ItemFolder _newFolder = new ItemFolder();
					_newFolder.Name = "New Folder";
					parent.Children.Insert(0, _newFolder);
					RefreshObject(parent);
					Expand(parent);
					EnsureModelVisible(_newFolder);
					EditModel(_newFolder);
				}
			}
		}

		private void renameFolderMenuItem_Click(object sender, EventArgs e)
		{
			// CellEditActivation is F2Only, so a simulated F2 starts the edit; CellEditStarting
			// then cancels it unless a folder is selected.
			System.Windows.Forms.SendKeys.Send("{F2}");
		}

		private void collapseFoldersMenuItem_Click(object sender, EventArgs e)
		{
			BeginUpdate();
			CollapseFolders(Roots);
			EndUpdate();
		}

		private void expandFoldersMenuItem_Click(object sender, EventArgs e)
		{
			BeginUpdate();
			ExpandFolders(Roots);
			EnsureModelVisible(SelectedObject);
			EndUpdate();
		}

		/// <summary>
		/// AddDriver does nothing unless a folder is selected, so a confirmed choice is dropped for
		/// any other selection.
		/// </summary>
		private void addDriverMenuItem_Click(object sender, EventArgs e)
		{
			ChooseDriverDialog dialog = new ChooseDriverDialog(null);
			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				AddDriver(dialog.ConfigInfo);
			}

			dialog.Dispose();
		}

		/// <summary>
		/// Each branch asks for confirmation before removing the item from its parent's list. The
		/// root folder is never removed. A telemetry event is recorded even when the user answers
		/// No.
		/// </summary>
		private void deleteMenuItem_Click(object sender, EventArgs e)
		{
			string driverName = string.Empty;
			if (SelectedObject != null)
			{
				if (SelectedObject is ItemFolder)
				{
					var folderName = (SelectedObject as ItemFolder).Name;
					driverName = folderName;
					if (!IsRoot(SelectedObject as ItemData))
					{
						ItemFolder folder = SelectedObject as ItemFolder;

						if (DialogResult.Yes == MessageBox.Show(this,
							string.Format("Are you sure you want to remove the folder \"{0}\"\nand all the drivers it contains?\n\nRemoved drivers will still be available from the \"Search\" tab.",
							folder.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
						{
							var foundInParent = GetParent(SelectedObject);
							if (foundInParent is ItemFolder)
							{
								var folderInParent = foundInParent as ItemFolder;

								folderInParent.Children.Remove(SelectedObject);
								RefreshObject(folderInParent);
							}
						}
					}
				}
				else if (SelectedObject is ProxyData)
				{
					ProxyData proxy = SelectedObject as ProxyData;
					driverName = proxy.Name;
					if (DialogResult.Yes == MessageBox.Show(this,
						string.Format("Are you sure you want to remove the driver \"{0}\"" + (proxy.Devices.Count > 0 ? "\nand the drivers it contains?" : "") + "\n\nRemoved drivers will still be available from the \"Search\" tab.",
						proxy.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					{
						// The cast assumes a proxy's parent is always a folder, which holds for
						// trees built by this control.
						ItemFolder folderInParent = (ItemFolder)GetParent(SelectedObject);

						folderInParent.Children.Remove(SelectedObject);
						// Collapsing an emptied folder leaves no stale open node, since
						// CanExpandGetter now reports it as not expandable.
						if (folderInParent.Children.Count == 0)
						{
							Collapse(folderInParent);
						}

						RefreshObject(folderInParent);
					}
				}
				else if (SelectedObject is DeviceData)
				{
					DeviceData device = SelectedObject as DeviceData;

					driverName = device.Name;
					if (DialogResult.Yes == MessageBox.Show(this,
						string.Format("Are you sure you want to remove the driver \"{0}\"\n\nRemoved drivers will still be available from the \"Search\" tab.",
						device.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
					{
						var foundInParent = GetParent(SelectedObject);
						if (foundInParent is ItemFolder)
						{
							var folderInParent = foundInParent as ItemFolder;

							folderInParent.Children.Remove(SelectedObject);
							if (folderInParent.Children.Count == 0)
							{
								Collapse(folderInParent);
							}

							RefreshObject(folderInParent);
						}
						else if (foundInParent is ProxyData)
						{
							var proxyInParent = foundInParent as ProxyData;

							proxyInParent.Devices.Remove(this.SelectedObject);
							if (proxyInParent.Devices.Count == 0)
							{
								Collapse(proxyInParent);
							}
							RefreshObject(foundInParent);
						}
					}
				}

				// The event type is chosen from SelectedObject after any removal, with the name
				// captured beforehand.
				if (SelectedObject is ItemFolder)
				{
					Collector.RecordEvent("my_drivers_remove_folder", new Dictionary<string, string>() {
						{"name", driverName }
					});
				}
				else
				{
					Collector.RecordEvent("my_drivers_remove_driver", new Dictionary<string, string>() {
						{"name", driverName }
					});
				}
			}
		}

		/// <summary>
		/// Swaps the item with its previous sibling, for example from position 2 to 1. An item
		/// already at position 0 is not moved, but the parent is still refreshed and the event
		/// recorded.
		/// </summary>
		private void moveUpMenuItem_Click(object sender, EventArgs e)
		{
			string driverName = string.Empty;
			if (SelectedObject != null)
			{
				ItemData item = SelectedObject as ItemData;

				ItemData parent = GetParent(SelectedObject) as ItemData;
				int index = 0;

				driverName = item.Name;

				if (parent is ItemFolder)
				{
					index = (parent as ItemFolder).Children.IndexOf(SelectedObject);
				}
				else if (parent is ProxyData)
				{
					index = (parent as ProxyData).Devices.IndexOf(SelectedObject);
				}

				if (index > 0)
				{
					if (parent is ItemFolder)
					{
						ItemFolder folder = parent as ItemFolder;
						folder.Children.Remove(SelectedObject);
						folder.Children.Insert(index - 1, item);
					}
					else if (parent is ProxyData)
					{
						ProxyData proxy = parent as ProxyData;
						proxy.Devices.Remove(SelectedObject);
						proxy.Devices.Insert(index - 1, item);
					}
				}

				RefreshObject(parent);
				if (SelectedObject is ItemFolder)
				{
					Collector.RecordEvent("my_drivers_move_up_folder", new Dictionary<string, string>() {
						{"name", driverName }
					});
				}
				else
				{
					Collector.RecordEvent("my_drivers_move_up_driver", new Dictionary<string, string>() {
						{"name", driverName }
					});
				}
			}
		}

		/// <summary>
		/// Moves the item one place down when it is not last. With 3 items and index 1, removal
		/// leaves 2 items and Insert(2) appends it, so it becomes last.
		/// </summary>
		private void moveDownMenuItem_Click(object sender, EventArgs e)
		{
			string driverName = string.Empty;
			if (SelectedObject != null)
			{
				ItemData item = SelectedObject as ItemData;

				ItemData parent = GetParent(SelectedObject) as ItemData;
				int size = 0;
				int index = 0;

				driverName = item.Name;

				if (parent is ItemFolder)
				{
					size = (parent as ItemFolder).Children.Count;
					index = (parent as ItemFolder).Children.IndexOf(SelectedObject);
				}
				else if (parent is ProxyData)
				{
					size = (parent as ProxyData).Devices.Count;
					index = (parent as ProxyData).Devices.IndexOf(SelectedObject);
				}

				if (index < (size - 1))
				{
					if (parent is ItemFolder)
					{
						ItemFolder folder = parent as ItemFolder;
						folder.Children.Remove(SelectedObject);
						folder.Children.Insert(index + 1, item);
					}
					else if (parent is ProxyData)
					{
						ProxyData proxy = parent as ProxyData;
						proxy.Devices.Remove(SelectedObject);
						proxy.Devices.Insert(index + 1, item);
					}
				}

				RefreshObject(parent);
				if (SelectedObject is ItemFolder)
				{
					Collector.RecordEvent("my_drivers_move_down_folder", new Dictionary<string, string>() {
						{"name", driverName }
					});
				}
				else
				{
					Collector.RecordEvent("my_drivers_move_down_driver", new Dictionary<string, string>() {
						{"name", driverName }
					});
				}
			}
		}

		/// <summary>
		/// Saves to devicesPath_; Dispose calls this, so the list is written whenever the control
		/// is disposed.
		/// </summary>
		private void SaveDeviceDataTree()
		{
			SaveDeviceDataTree(devicesPath_);
		}

		/// <summary>
		/// Builds the whole document in memory and writes the file only when that succeeds, so an
		/// exception during building leaves the old file untouched. Only NullReferenceException is
		/// caught; other exceptions reach the caller.
		/// </summary>
		private void SaveDeviceDataTree(string devicesPath)
		{
			XmlTextWriter writer = null;
			try
			{
				MemoryStream buffer = new MemoryStream();
				writer = new XmlTextWriter(buffer, System.Text.Encoding.UTF8);
				writer.WriteStartElement("items");

				// The version element is what RebuildTree reads back as a VersionData child.
				writer.WriteStartElement("version");
				writer.WriteAttributeString("value", this.Version);
				writer.WriteEndElement();

				// Only folders are written at the top level; ModelCanDrop also refuses to drop a
				// device onto the root.
				foreach (object item in RootFolder.Children)
				{
					if (item is ItemFolder)
					{
						ItemFolder folder = item as ItemFolder;

						writer.WriteStartElement("folder");
						writer.WriteAttributeString("name", folder.Name);

						SaveTree(writer, (item as ItemData));

						writer.WriteEndElement();
					}
				}

				writer.WriteEndElement();
				writer.Flush();
				File.WriteAllBytes(devicesPath, buffer.ToArray());
			}
			catch (NullReferenceException ex)
			{
				log.Error("Failed to save driver list", ex);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Writes a folder's children recursively: subfolders as folder elements and proxies, which
		/// include combos, as proxy elements holding device elements. A plain DeviceData directly
		/// inside a folder has no branch here and is not written.
		/// </summary>
		private void SaveTree(XmlTextWriter writer, ItemData item)
		{
			if (item is ItemFolder)
			{
				foreach (ItemData child in (item as ItemFolder).Children)
				{
					if (child is ItemFolder)
					{
						writer.WriteStartElement("folder");
						writer.WriteAttributeString("name", child.Name);
						SaveTree(writer, child);
						writer.WriteEndElement();
					}
					else if (child is ProxyData)
					{
						ProxyData proxy = child as ProxyData;
						writer.WriteStartElement("proxy");
						if (proxy.ConfigFile != null)
						{
							// Only the file name is stored, not the full path.
							writer.WriteAttributeString("configFile", Path.GetFileName(proxy.ConfigFile));
						}
						else
						{
							// A proxy without ConfigFile falls back to its Filename, which keeps
							// entries for drivers whose file is missing.
							writer.WriteAttributeString("configFile", child.Filename);
						}

						if (!proxy.AppVersion.Equals("0.0.0.0"))
						{
							writer.WriteAttributeString("appversion", proxy.AppVersion);
						}

						foreach (DeviceData device in proxy.Devices)
						{
							if (device != null)
							{
								writer.WriteStartElement("device");
								writer.WriteAttributeString("configFile", Path.GetFileName(device.ConfigFile));

								if (!device.AppVersion.Equals("0.0.0.0"))
								{
									writer.WriteAttributeString("appversion", device.AppVersion);
								}

								writer.WriteEndElement();
							}
						}
						writer.WriteEndElement();
					}
				}
			}
			else if (item is ProxyData)
			{
				// Branch for a ProxyData passed in directly; unlike the nested branch, it writes
				// no appversion attributes.
				ProxyData proxy = item as ProxyData;

				writer.WriteStartElement("proxy");
				writer.WriteAttributeString("configFile", Path.GetFileName(proxy.ConfigFile));

				foreach (DeviceData device in proxy.Devices)
				{
					if (device != null)
					{
						writer.WriteStartElement("device");
						writer.WriteAttributeString("configFile", Path.GetFileName(device.ConfigFile));
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Any failure, including one while saving, is shown to the user rather than logged.
		/// </summary>
		private void saveListMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "XML Files(*.xml)|*.xml";
				if (DialogResult.OK == sfd.ShowDialog(this))
				{
					SaveDeviceDataTree(sfd.FileName);

					Collector.RecordEvent("my_drivers_save_list");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Error");
			}
		}

		/// <summary>
		/// Loads a user-chosen list. The tree is replaced only when the file parses and passes
		/// validDeviceXML; otherwise a message is shown and the current tree stays.
		/// </summary>
		private void loadListMenuItem_Click(object sender, EventArgs e)
		{

			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "XML Files(*.xml)|*.xml";
			ofd.CheckFileExists = true;
			ofd.CheckPathExists = true;
			ofd.RestoreDirectory = true;
			ofd.InitialDirectory = FileManager.GetDocumentsPath();
			if (DialogResult.OK == ofd.ShowDialog(this))
			{
				ItemData devices = null;

				XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
				using (StreamReader reader = new StreamReader(ofd.FileName))
				{
					Cursor.Current = Cursors.WaitCursor;

					try
					{
						devices = (ItemFolder)serializer.Deserialize(reader);
						if (devices != null)
						{
							if (validDeviceXML(devices))
							{
								RebuildTree(devices);
								// Cleared after RebuildTree, which may have set it from the file.
								// The next UpdateTree(false) then sees a mismatch and merges
								// defaults.
								Version = string.Empty;
							}
							else
							{
								FileInfo info = new FileInfo(ofd.FileName);
								string msg = string.Format("Invalid XML: {0}", info.Name);
								MessageBox.Show(this, msg, "Error");
							}
						}
					}
					catch (Exception)
					{
						FileInfo info = new FileInfo(ofd.FileName);
						string msg = string.Format("Error parsing \"{0}\"", info.Name);
						MessageBox.Show(this, msg, "Exception");
						reader.Close();
					}

					Cursor.Current = Cursors.Default;
				}

				// Recorded for every confirmed dialog, including loads that failed.
				Collector.RecordEvent("my_drivers_load_list");
			}
			ofd.Dispose();
		}


		private void addFromDefaultsMenuItem_Click(object sender, EventArgs e)
		{
			// Forces the merge regardless of the stored version; only drivers not already present
			// are added.
			UpdateTree(true);
			Collector.RecordEvent("my_drivers_add_from_default");
		}

		/// <summary>
		/// After confirmation, overwrites the saved file with the embedded defaults, reloads it and
		/// marks it current. Setting Version to the executable's ProductVersion stops UpdateTree
		/// from merging again.
		/// </summary>
		private void restoreDefaultListMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Restoring the default driver list will remove user added drivers. Do you want to continue?", "Restore default driver list", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;

				File.Delete(devicesPath_);

				using (StreamReader sr = new StreamReader(GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Design.devices.xml")))
				{
					using (StreamWriter sw = new StreamWriter(devicesPath_))
					{
						sw.Write(sr.ReadToEnd());
					}
				}

				ItemData devices = null;

				XmlSerializer serializer = new XmlSerializer(typeof(ItemFolder));
				using (StreamReader reader = new StreamReader(devicesPath_))
				{
					devices = (ItemFolder)serializer.Deserialize(reader);
				}

				if (devices != null)
				{
					RebuildTree(devices);
					System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
					Version = verInfo.ProductVersion;
				}

				Collector.RecordEvent("my_drivers_restore_default_list");
				Cursor.Current = Cursors.Default;
			}
		}

		private void infoMenuItem_Click(object sender, EventArgs e)
		{
			DeviceData device = SelectedObject as DeviceData;
			if (device != null)
			{
				if (device.ConfigInfo != null)
				{
					using (DriverInfoDialog info = new DriverInfoDialog(device.ConfigInfo))
					{
						info.ShowDialog(this);
					}
				}
				else if (device.Online)
				{
					if (string.IsNullOrEmpty(device.Filename))
					{
						return;
					}

					int totalItems = 0;
					string queryDriver = string.Concat("filename:\"", device.Filename, "\"");
					// Online drivers with no local config are looked up by filename, for example
					// filename:"x.c4z". The first result feeds the info dialog, and nothing is
					// shown when the service returns none.
					List<DriverItem> info = C4System.Instance.ConfigDataManager.GetDriverInfo(queryDriver, "name,manufacturer,model,primaryProxy,creator,dateCreated,dateLastModified,controlMethod,certified,filename,version,score,replace", "", "", false, C4DriverType.driver, ref totalItems);
					if (totalItems > 0)
					{
						DriverItem driver = info[0];
						if (driver == null) return;

						using (DriverInfoDialog dialog = new DriverInfoDialog(driver))
						{
							dialog.ShowDialog(this);
						}
					}
				}
			}
		}


		/// <summary>
		/// Only folders may be renamed. The editor box is moved right past the icon and indent:
		/// with IndentCount 1, offset = 16 + 1 + 2 = 19 pixels, and the width shrinks by that much
		/// but never below 40.
		/// </summary>
		private void ItemDriversTree_CellEditStarting(object sender, CellEditEventArgs e)
		{
			if (!(SelectedObject is ItemFolder))
			{
				e.Cancel = true;
			}
			else
			{
				TextBox tb = e.Control as TextBox;

				int offset = 16 + e.ListViewItem.IndentCount + 2;

				Rectangle itemRect = new Rectangle();
				Rectangle tbRect = itemRect;
				tbRect = tb.Bounds;
				tbRect.X += offset;
				tbRect.Width = System.Math.Max((tbRect.Width - offset), 40);
				tb.Bounds = tbRect;

				tb.SelectionLength = 0;
				tb.Select(0, tb.Text.Length);
			}
		}

		private void ItemDriversTree_FormatCell(object sender, FormatCellEventArgs e)
		{
			DeviceData device = e.Model as DeviceData;

			if (device != null)
			{
				// Rows for drivers whose file is missing are drawn in red.
				if (device.FileMissing)
				{
					e.Item.ForeColor = Color.Red;
				}
			}
		}

		/// <summary>
		/// Fields are reset first because the event arguments may carry earlier values. A local
		/// ConfigInfo wins over online data, and online data wins over the missing-file text. An
		/// exception while reading driver data marks the event handled instead of propagating.
		/// </summary>
		private void ItemDriversTree_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
		{
			DeviceData device = e.Model as DeviceData;
			ItemFolder folder = e.Model as ItemFolder;

			e.Text = "";
			e.IsBalloon = false;
			e.ToolTipControl.SetMaxWidth(400);
			e.Title = "";
			e.AutoPopDelay = 15000;

			try
			{
				if (device != null)
				{
					if (device.ConfigInfo != null)
					{
						e.Title = string.Format("{0}", device.Name);
						// For a manufacturer of "Unknown", the manufacturer and model line is left
						// out and only the version is shown.
						if (device.ConfigInfo.Manufacturer == "Unknown")
						{
							e.Text = string.Format("Version: {0}", device.ConfigInfo.Version);
						}
						else
						{
							e.Text = string.Format("{0} {1}\r\nVersion: {2}", device.ConfigInfo.Manufacturer, device.ConfigInfo.Model, device.ConfigInfo.Version);
						}
					}
					else if (device.Online)
					{
						e.Title = string.Format("{0} (Online)", device.Name);
						e.Text = string.Format("{0} {1}\r\nVersion: {2}", device.Manufacturer, device.Model, device.Version);
					}
					else if (device.FileMissing)
					{
						e.Title = string.Format("{0}", device.Filename);
						e.Text = string.Format("{0}: DRIVER NOT FOUND!", device.Filename);
					}
				}

			}
			catch
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Double-clicking a driver adds it to the design through DesignView. An online driver
		/// without a local config is offered for download first, and the last downloaded ConfigInfo
		/// is attached to the device.
		/// </summary>
		private void ItemDriversTree_DoubleClick(object sender, EventArgs e)
		{
			if (!(SelectedObject is ItemFolder))
			{
				ItemData data = SelectedObject as ItemData;
				DeviceData device = data as DeviceData;
				if (device != null)
				{
					if (device.ConfigInfo == null)
					{
						if (device.Online)
						{
							if (string.IsNullOrEmpty(device.Filename))
							{
								return;
							}

							int totalItems = 0;
							string queryDriver = string.Concat("filename:\"", data.Filename, "\"");
							List<DriverItem> info = C4System.Instance.ConfigDataManager.GetDriverInfo(queryDriver, "name,small,large,filename", "", "", false, C4DriverType.driver, ref totalItems);
							if (totalItems > 0)
							{
								DriverItem driver = info[0];

								// The download form is modal, so ddf.Drivers is complete when the
								// loop reads it.
								DownloadDriversForm ddf = new DownloadDriversForm(new List<DriverItem> { driver }, C4DriverType.driver);
								ddf.ShowDialog();
								foreach (ConfigInfo downloaded in ddf.Drivers)
								{
									device.ConfigInfo = downloaded;
								}
								ddf.Dispose();
							}
						}
					}
				}

				// invoke the AddItem function in the UI thread to have access to certain properties of the window context
				// i.e. if the driver is currently being downloaded
				if (!C4System.Instance.ControllerVersion.IsDriverOSVersionNotCompatible(device?.ConfigInfo?.Name, device?.ConfigInfo?.DriverType ?? C4DriverType.driver, device?.ConfigInfo?.MinimumOSVersion))
				{
					if (device?.ConfigInfo != null)
					{
						device.ConfigInfo.View = DriverView.my_drivers;
					}
					BeginInvoke(new AddItemInvoker(DesignView.Instance.AddItem), new[] { data });
				}
			}
		}
		/// <summary>
		/// Matches DesignView.Instance.AddItem so BeginInvoke can post the call to the UI thread.
		/// </summary>
		private delegate void AddItemInvoker(ItemData data);

		/// <summary>
		/// Activating a row, for example with Enter, opens or closes it rather than adding the
		/// driver.
		/// </summary>
		private void ItemDriversTree_ItemActivate(object sender, EventArgs e)
		{
			object item = SelectedObject;
			if (item != null)
			{
				ToggleExpansion(item);
			}
		}

		/// <summary>
		/// Decides the drop effect for the first dragged model only; MultiSelect is off. Shift
		/// selects Copy, otherwise Move. Folders cannot go onto themselves or any descendant.
		/// Protocol devices cannot be dragged. Proxies cannot go onto the root, onto themselves or
		/// onto one of their own devices.
		/// </summary>
		private void ItemDriversTree_ModelCanDrop(object sender, ModelDropEventArgs e)
		{
			SimpleDropSink simpleDropSink = (SimpleDropSink)DropSink;

			ItemData itemData = e.SourceModels[0] as ItemData;
			ProxyData itemDataProxy = itemData as ProxyData;
			DeviceData itemDataDevice = itemData as DeviceData;

			ItemData item = e.TargetModel as ItemData;

			DragDropEffects dde = (DragDropEffects)(simpleDropSink.IsShiftDown ? DragDropEffects.Copy : DragDropEffects.Move);

			// Starting from None means any case not handled below refuses the drop.
			e.Handled = true;
			e.Effect = DragDropEffects.None;

			if (itemData != null)
			{
				if (itemData is ItemFolder)
				{
					e.Effect = dde;


					if (itemData == item)
					{
						e.Effect = DragDropEffects.None;
						e.InfoMessage = "Cannot drop on self";
					}

					// Walks the target's ancestors up to the root; meeting the dragged folder
					// means the target lies inside it.
					object nextParent = GetParent(item);
					while (nextParent != null)
					{
						ItemData tmp = nextParent as ItemData;
						if (itemData == tmp)
						{
							e.Effect = DragDropEffects.None;
							e.InfoMessage = "Cannot drop folder on child of self";
							break;
						}
						nextParent = GetParent(tmp);
					}
				}
				else if (itemDataProxy == null && itemDataDevice != null)
				{
					e.Effect = DragDropEffects.None;
					e.InfoMessage = "Cannot drag protocol device";
				}
				else if (IsRoot(item))
				{
					e.Effect = DragDropEffects.None;
					e.InfoMessage = "Cannot drag device onto root folder";
				}
				else
				{
					ItemData tmp = GetParent(item) as ItemData;
					if (itemData == tmp || itemData == item)
					{
						e.Effect = DragDropEffects.None;
						e.InfoMessage = "Cannot drag proxy into itself";
					}
					else
					{
						e.Effect = dde;
					}
				}
			}
		}

		/// <summary>
		/// Performs Move drops. The item is detached from its old parent first. Onto a folder,
		/// subfolders go to the top and drivers to the end. Onto any other item, it is inserted at
		/// that item's position in the item's parent, which places it just above the target.
		/// </summary>
		private void ItemDriversTree_ModelDropped(object sender, ModelDropEventArgs e)
		{
			ItemData itemData = e.SourceModels[0] as ItemData;
			ItemData itemDataParent = GetParent(itemData) as ItemData;
			ItemData target = e.TargetModel as ItemData;

			if (itemData != null && target != null && itemDataParent != null)
			{
				if (target is ItemFolder)
				{
					ItemFolder targetParentFolder = target as ItemFolder;

					if (((OlvDropEventArgs)e).Effect == DragDropEffects.Move)
					{
						if (itemDataParent is ItemFolder)
						{
							(itemDataParent as ItemFolder).Children.Remove(itemData);
						}
						else
						{
							(itemDataParent as ProxyData).Devices.Remove(itemData);
						}

						if (itemData is ItemFolder)
						{
							targetParentFolder.Children.Insert(0, itemData);
						}
						else
						{
							targetParentFolder.Children.Add(itemData);
						}
					}
				}
				else
				{
					if (((OlvDropEventArgs)e).Effect == DragDropEffects.Move)
					{
						ItemData targetParent = GetParent(target) as ItemData;
						int index = 0;

						if (itemDataParent is ItemFolder)
						{
							(itemDataParent as ItemFolder).Children.Remove(itemData);
						}
						else
						{
							(itemDataParent as ProxyData).Devices.Remove(itemData);
						}

						if (targetParent is ItemFolder)
						{
							ItemFolder tmpFolder = targetParent as ItemFolder;

							// The index is taken after the removal, so a move within one list
							// lands above the target: [A, B, C] with C dropped on A becomes [C, A,
							// B].
							index = tmpFolder.Children.IndexOf(target);
							tmpFolder.Children.Insert(index, itemData);
						}
						else if (targetParent is ProxyData)
						{
							ProxyData proxy = targetParent as ProxyData;

							index = proxy.Devices.IndexOf(target);
							proxy.Devices.Insert(index, itemData);
						}
					}
				}
			}

			e.RefreshObjects();
		}

		/// <summary>
		/// Recomputes which menu items are enabled on every mouse-up, so the context menu matches
		/// the current selection when it opens. A non-null ModelFilter, meaning a filtered view,
		/// disables structural edits and the list file commands.
		/// </summary>
		private void ItemDriversTree_MouseUp(object sender, MouseEventArgs e)
		{
			saveListMenuItem_.Enabled = true;
			loadListMenuItem_.Enabled = true;
			addFromDefaultsMenuItem_.Enabled = true;
			restoreDefaultListMenuItem_.Enabled = true;

			if (SelectedObject != null)
			{
				if (!IsRoot(SelectedObject as ItemData))
				{
					deleteMenuItem_.Enabled = true;
					collapseFoldersMenuItem_.Enabled = true;
					expandFoldersMenuItem_.Enabled = true;

					if (SelectedObject is ProxyData)
					{
						ProxyData proxyData = SelectedObject as ProxyData;
						addDriverMenuItem_.Enabled = false;
						newFolderMenuItem_.Enabled = false;
						renameFolderMenuItem_.Enabled = false;
						infoMenuItem_.Enabled = !proxyData.FileMissing;
						// In a filtered view, positions and parents seen on screen may not match
						// the full lists, so moving, deleting and file operations are turned off.
						if (ModelFilter != null)
						{
							collapseFoldersMenuItem_.Enabled = false;
							expandFoldersMenuItem_.Enabled = false;
							deleteMenuItem_.Enabled = false;
							moveUpMenuItem_.Enabled = false;
							moveDownMenuItem_.Enabled = false;
							saveListMenuItem_.Enabled = false;
							loadListMenuItem_.Enabled = false;
							addFromDefaultsMenuItem_.Enabled = false;
							restoreDefaultListMenuItem_.Enabled = false;
						}
						else
						{
							moveUpMenuItem_.Enabled = true;
							moveDownMenuItem_.Enabled = true;
						}
					}
					else if (SelectedObject is DeviceData)
					{
						newFolderMenuItem_.Enabled = false;
						renameFolderMenuItem_.Enabled = false;
						addDriverMenuItem_.Enabled = false;
						infoMenuItem_.Enabled = true;
						if (ModelFilter != null)
						{
							collapseFoldersMenuItem_.Enabled = false;
							expandFoldersMenuItem_.Enabled = false;
							deleteMenuItem_.Enabled = false;
							moveUpMenuItem_.Enabled = false;
							moveDownMenuItem_.Enabled = false;
							saveListMenuItem_.Enabled = false;
							loadListMenuItem_.Enabled = false;
							addFromDefaultsMenuItem_.Enabled = false;
							restoreDefaultListMenuItem_.Enabled = false;
						}
						else
						{
							moveUpMenuItem_.Enabled = true;
							moveDownMenuItem_.Enabled = true;
						}
					}
					else // folders
					{
						infoMenuItem_.Enabled = false;
						if (ModelFilter != null)
						{
							newFolderMenuItem_.Enabled = false;
							renameFolderMenuItem_.Enabled = false;
							addDriverMenuItem_.Enabled = false;
							collapseFoldersMenuItem_.Enabled = false;
							expandFoldersMenuItem_.Enabled = false;
							deleteMenuItem_.Enabled = false;
							moveUpMenuItem_.Enabled = false;
							moveDownMenuItem_.Enabled = false;
							saveListMenuItem_.Enabled = false;
							loadListMenuItem_.Enabled = false;
							addFromDefaultsMenuItem_.Enabled = false;
							restoreDefaultListMenuItem_.Enabled = false;
						}
						else
						{
							newFolderMenuItem_.Enabled = true;
							renameFolderMenuItem_.Enabled = true;
							addDriverMenuItem_.Enabled = true;
							moveUpMenuItem_.Enabled = true;
							moveDownMenuItem_.Enabled = true;
						}
					}
				}
				else // root 
				{
					// The root only offers new folder, collapse and expand; it cannot be renamed,
					// deleted, moved or given a driver.
					if (ModelFilter != null)
					{
						newFolderMenuItem_.Enabled = false;
						collapseFoldersMenuItem_.Enabled = false;
						expandFoldersMenuItem_.Enabled = false;

						saveListMenuItem_.Enabled = false;
						loadListMenuItem_.Enabled = false;
						addFromDefaultsMenuItem_.Enabled = false;
						restoreDefaultListMenuItem_.Enabled = false;
					}
					else
					{
						newFolderMenuItem_.Enabled = true;
						collapseFoldersMenuItem_.Enabled = true;
						expandFoldersMenuItem_.Enabled = true;
					}

					renameFolderMenuItem_.Enabled = false;
					addDriverMenuItem_.Enabled = false;
					deleteMenuItem_.Enabled = false;
					moveUpMenuItem_.Enabled = false;
					moveDownMenuItem_.Enabled = false;
					infoMenuItem_.Enabled = false;
				}
			}
			else
			{
				newFolderMenuItem_.Enabled = false;
				renameFolderMenuItem_.Enabled = false;
				collapseFoldersMenuItem_.Enabled = false;
				expandFoldersMenuItem_.Enabled = false;
				addDriverMenuItem_.Enabled = false;
				deleteMenuItem_.Enabled = false;
				moveUpMenuItem_.Enabled = false;
				moveDownMenuItem_.Enabled = false;
				infoMenuItem_.Enabled = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Saving comes before base disposal, while rootFolder_ and Version are still
			// available.
			SaveDeviceDataTree();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built menu and list setup: a single name column, single selection, simple drag
		/// and drop, F2-only editing, and the event wiring the handlers above depend on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.olvColumnName_ = new BrightIdeasSoftware.OLVColumn();
			this.contextMenu_ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.newFolderMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.renameFolderMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.collapseFoldersMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.expandFoldersMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1_ = new System.Windows.Forms.ToolStripSeparator();
			this.addDriverMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2_ = new System.Windows.Forms.ToolStripSeparator();
			this.moveUpMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.moveDownMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3_ = new System.Windows.Forms.ToolStripSeparator();
			this.saveListMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.loadListMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4_ = new System.Windows.Forms.ToolStripSeparator();
			this.addFromDefaultsMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreDefaultListMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.infoMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu_.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// olvColumnName_
			// 
			this.olvColumnName_.AspectName = "Name";
			this.olvColumnName_.FillsFreeSpace = true;
			this.olvColumnName_.ImageAspectName = "";
			// 
			// contextMenu_
			// 
			this.contextMenu_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoMenuItem_,
            this.toolStripSeparator1,
            this.newFolderMenuItem_,
            this.renameFolderMenuItem_,
            this.collapseFoldersMenuItem_,
            this.expandFoldersMenuItem_,
            this.toolStripSeparator1_,
            this.addDriverMenuItem_,
            this.deleteMenuItem_,
            this.toolStripSeparator2_,
            this.moveUpMenuItem_,
            this.moveDownMenuItem_,
            this.toolStripSeparator3_,
            this.saveListMenuItem_,
            this.loadListMenuItem_,
            this.toolStripSeparator4_,
            this.addFromDefaultsMenuItem_,
            this.restoreDefaultListMenuItem_});
			this.contextMenu_.Name = "contextMenu_";
			this.contextMenu_.ShowImageMargin = false;
			this.contextMenu_.Size = new System.Drawing.Size(151, 320);
			// 
			// newFolderMenuItem_
			// 
			this.newFolderMenuItem_.Name = "newFolderMenuItem_";
			this.newFolderMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.newFolderMenuItem_.Text = "New Folder";
			this.newFolderMenuItem_.Click += new System.EventHandler(this.newFolderMenuItem_Click);
			// 
			// renameFolderMenuItem_
			// 
			this.renameFolderMenuItem_.Name = "renameFolderMenuItem_";
			this.renameFolderMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.renameFolderMenuItem_.Text = "Rename Folder";
			this.renameFolderMenuItem_.Click += new System.EventHandler(this.renameFolderMenuItem_Click);
			// 
			// collapseFoldersMenuItem_
			// 
			this.collapseFoldersMenuItem_.Name = "collapseFoldersMenuItem_";
			this.collapseFoldersMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.collapseFoldersMenuItem_.Text = "Collapse Folders";
			this.collapseFoldersMenuItem_.Click += new System.EventHandler(this.collapseFoldersMenuItem_Click);
			// 
			// expandFoldersMenuItem_
			// 
			this.expandFoldersMenuItem_.Name = "expandFoldersMenuItem_";
			this.expandFoldersMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.expandFoldersMenuItem_.Text = "Expand Folders";
			this.expandFoldersMenuItem_.Click += new System.EventHandler(this.expandFoldersMenuItem_Click);
			// 
			// toolStripSeparator1_
			// 
			this.toolStripSeparator1_.Name = "toolStripSeparator1_";
			this.toolStripSeparator1_.Size = new System.Drawing.Size(147, 6);
			// 
			// addDriverMenuItem_
			// 
			this.addDriverMenuItem_.Name = "addDriverMenuItem_";
			this.addDriverMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.addDriverMenuItem_.Text = "Add Driver";
			this.addDriverMenuItem_.Click += new System.EventHandler(this.addDriverMenuItem_Click);
			// 
			// deleteMenuItem_
			// 
			this.deleteMenuItem_.Name = "deleteMenuItem_";
			this.deleteMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.deleteMenuItem_.Text = "Delete";
			this.deleteMenuItem_.Click += new System.EventHandler(this.deleteMenuItem_Click);
			// 
			// toolStripSeparator2_
			// 
			this.toolStripSeparator2_.Name = "toolStripSeparator2_";
			this.toolStripSeparator2_.Size = new System.Drawing.Size(147, 6);
			// 
			// moveUpMenuItem_
			// 
			this.moveUpMenuItem_.Name = "moveUpMenuItem_";
			this.moveUpMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.moveUpMenuItem_.Text = "Move Up";
			this.moveUpMenuItem_.Click += new System.EventHandler(this.moveUpMenuItem_Click);
			// 
			// moveDownMenuItem_
			// 
			this.moveDownMenuItem_.Name = "moveDownMenuItem_";
			this.moveDownMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.moveDownMenuItem_.Text = "Move Down";
			this.moveDownMenuItem_.Click += new System.EventHandler(this.moveDownMenuItem_Click);
			// 
			// toolStripSeparator3_
			// 
			this.toolStripSeparator3_.Name = "toolStripSeparator3_";
			this.toolStripSeparator3_.Size = new System.Drawing.Size(147, 6);
			// 
			// saveListMenuItem_
			// 
			this.saveListMenuItem_.Name = "saveListMenuItem_";
			this.saveListMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.saveListMenuItem_.Text = "Save List";
			this.saveListMenuItem_.Click += new System.EventHandler(this.saveListMenuItem_Click);
			// 
			// loadListMenuItem_
			// 
			this.loadListMenuItem_.Name = "loadListMenuItem_";
			this.loadListMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.loadListMenuItem_.Text = "Load List";
			this.loadListMenuItem_.Click += new System.EventHandler(this.loadListMenuItem_Click);
			// 
			// toolStripSeparator4_
			// 
			this.toolStripSeparator4_.Name = "toolStripSeparator4_";
			this.toolStripSeparator4_.Size = new System.Drawing.Size(147, 6);
			// 
			// addFromDefaultsMenuItem_
			// 
			this.addFromDefaultsMenuItem_.Name = "addFromDefaultsMenuItem_";
			this.addFromDefaultsMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.addFromDefaultsMenuItem_.Text = "Add From Defaults";
			this.addFromDefaultsMenuItem_.Click += new System.EventHandler(this.addFromDefaultsMenuItem_Click);
			// 
			// restoreDefaultListMenuItem_
			// 
			this.restoreDefaultListMenuItem_.Name = "restoreDefaultListMenuItem_";
			this.restoreDefaultListMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.restoreDefaultListMenuItem_.Text = "Restore Default List";
			this.restoreDefaultListMenuItem_.Click += new System.EventHandler(this.restoreDefaultListMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(147, 6);
			// 
			// infoMenuItem_
			// 
			this.infoMenuItem_.Name = "infoMenuItem_";
			this.infoMenuItem_.Size = new System.Drawing.Size(150, 22);
			this.infoMenuItem_.Text = "Info...";
			this.infoMenuItem_.Click += new System.EventHandler(this.infoMenuItem_Click);
			// 
			// ItemDriversTree
			// 
			this.AllColumns.Add(this.olvColumnName_);
			this.AllowDrop = true;
			this.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.F2Only;
			this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnName_});
			this.ContextMenuStrip = this.contextMenu_;
			this.FullRowSelect = true;
			this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.IsSimpleDragSource = true;
			this.IsSimpleDropSink = true;
			this.LabelWrap = false;
			this.MultiSelect = false;
			this.UseCellFormatEvents = true;
			this.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.ItemDriversTree_CellEditStarting);
			this.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.ItemDriversTree_CellToolTipShowing);
			this.FormatCell += new System.EventHandler<BrightIdeasSoftware.FormatCellEventArgs>(this.ItemDriversTree_FormatCell);
			this.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.ItemDriversTree_ModelCanDrop);
			this.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.ItemDriversTree_ModelDropped);
			this.ItemActivate += new System.EventHandler(this.ItemDriversTree_ItemActivate);
			this.DoubleClick += new System.EventHandler(this.ItemDriversTree_DoubleClick);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemDriversTree_MouseUp);
			this.contextMenu_.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

	}
}
