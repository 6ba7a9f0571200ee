/*
 * Hosts a two-tab panel, with a device tree search on the "Control/AV" tab and, on the "Network"
 * tab, a list of the IP, Zigbee and optional Z-Wave networks plus every device that has its own
 * network control. Tab and selection changes are forwarded to ConnectionsView.Instance, which gets
 * the active tab and, for the network tab, the control held in the selected list item's Tag. The
 * network list is rebuilt on system-change events and appended to on item-added events, with
 * handlers re-queued onto the UI thread by BeginInvoke. Subscriptions to C4System.Instance events
 * start in OnLoad and end in Dispose, and settings and expanded-object changes from the tree are
 * re-raised as this panel's own events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Telemetry;

using TabControl = Quasario.Designer.Controls.TabControl;
using TabPage = Quasario.Designer.Controls.TabPage;

namespace Quasario.Designer.Connections
{
	public class DevicesPanel : UserControl
	{
		/// <summary>
		/// Used only to record exceptions thrown by the telemetry calls in
		/// OnSelectedNetworkChanged.
		/// </summary>
		private static readonly IConfiguredLogger log = Quasario.Client.Logger.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private TabControl m_tabControl;
		private TabPage m_controlTab;
		private TabPage m_networkTab;
		private DeviceTreeSearch m_deviceTreeSearch;
		private ListView m_networkList;
		public event SettingsChangedEventHandler SettingsChanged;
		public event ExpandedObjectsChangedEventHandler ExpandedObjectsChanged;
		/// <summary>
		/// The three binding panels are created once in Initialize and reused as list item Tags, so
		/// rebuilding the list never recreates them.
		/// </summary>
		public NetworkBindingPanel networkPanel;
		public ZigBeeBindingPanel zigbeePanel;
		private ZWaveBindingPanel m_zwavePanel;
		private System.ComponentModel.Container components = null;

		public DevicesPanel()
		{
			Initialize();
			// m_deviceTreeSearch only exists once Initialize has run, so the view name can only be
			// set after it; this constructor uses an empty view name.
			m_deviceTreeSearch.ViewName = "";
		}

		public DevicesPanel(string viewName)
		{
			Initialize();
			m_deviceTreeSearch.ViewName = viewName;
		}

		void Initialize()
		{
			// Must run first because it creates m_tabControl, which the tabs are added to at the
			// end of this method.
			InitializeComponent();

			networkPanel = new NetworkBindingPanel();
			zigbeePanel = new ZigBeeBindingPanel();
			m_zwavePanel = new ZWaveBindingPanel();

			//
			// Control tab
			//
			m_deviceTreeSearch = new Quasario.Designer.Controls.DeviceTreeSearch();
			// The tab text "Control/AV" is the value ActiveTab reports and matches against.
			m_controlTab = new Quasario.Designer.Controls.TabPage("Control/AV", m_deviceTreeSearch);

			// 
			// m_deviceTreeSearch
			// 
			this.m_deviceTreeSearch.FullRowSelect = true;
			this.m_deviceTreeSearch.FillsFreeSpace = true;
			this.m_deviceTreeSearch.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_deviceTreeSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_deviceTreeSearch.ReadOnly = true;
			this.m_deviceTreeSearch.HideSelection = false;
			this.m_deviceTreeSearch.MultiSelect = false;

			this.m_deviceTreeSearch.SelectedItemChanged += new SelectedItemChangedEventHandler(OnSelectedItemChanged);
			this.m_deviceTreeSearch.SettingsChanged += new SettingsChangedEventHandler(m_deviceTreeSearch_SettingsChanged);
			this.m_deviceTreeSearch.ExpandedObjectsChanged += new ExpandedObjectsChangedEventHandler(m_deviceTreeSearch_ExpandedObjectsChanged);

			//
			// Network tab
			//
			ColumnHeader networkColumnName = new ColumnHeader();
			networkColumnName.Text = "Network";
			// The width of 150 only lasts until the first resize, when M_networkList_SizeChanged
			// sets it to the panel width.
			networkColumnName.Width = 150;

			m_networkList = new System.Windows.Forms.ListView();
			m_networkList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			m_networkList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			m_networkList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			m_networkList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { networkColumnName });
			m_networkList.View = System.Windows.Forms.View.Details;
			m_networkList.Dock = System.Windows.Forms.DockStyle.Fill;
			m_networkList.FullRowSelect = true;
			m_networkList.HideSelection = false;
			m_networkList.SelectedIndexChanged += new System.EventHandler(OnSelectedNetworkChanged);
			m_networkList.SizeChanged += new System.EventHandler(this.M_networkList_SizeChanged);
			m_networkTab = new Quasario.Designer.Controls.TabPage("Network", m_networkList);


			//
			// m_tabControl
			//
			m_tabControl.Tabs.Add(m_controlTab);
			m_tabControl.Tabs.Add(m_networkTab);
			m_tabControl.SelectedTabChanged += new SelectedTabChangedEventHandler(OnTabChanged);
		}

		public string ActiveTab
		{
			get
			{
				return m_tabControl.SelectedTab.Text;
			}

			// Matches tab text exactly and case-sensitively; a value matching no tab leaves the
			// selection unchanged and does not notify ConnectionsView.
			set 
			{
				foreach (TabPage tab in m_tabControl.Tabs)
				{
					if (tab.Text.Equals(value))
					{
						m_tabControl.SelectedTab = tab;
						ConnectionsView.Instance.SetActiveTab(tab);
						break;
					}
				}
			}
		}

		private void M_networkList_SizeChanged(object sender, EventArgs e)
		{
			// Uses the panel's width rather than the list's, so the single column spans the whole
			// row.
			m_networkList.Columns[0].Width = this.Width;
		}

		/// <summary>
		/// Sets the object associated with the selected item in this control.
		/// </summary>
		public object SelectedObject
		{
			set
			{
				m_deviceTreeSearch.SelectedObject = value;
			}
		}

		/// <summary>
		/// These write-only setters pass values straight to the tree, which reports later changes
		/// back through the events re-raised at the end of this class.
		/// </summary>
		public ArrayList ExpandedObjects
		{
			set
			{
				m_deviceTreeSearch.ExpandedObjects = value;
			}
		}

		public Dictionary<string, Dictionary<string, string>> DeviceTreeSearchSettings
		{
			set
			{
				this.m_deviceTreeSearch.DeviceTreeSearchSettings = value;
			}
		}

		public void ClearFiltering()
		{
			m_deviceTreeSearch.ClearFiltering();
		}
		public void ClearSearches()
		{
			m_deviceTreeSearch.ClearSearches();
		}

		/// <summary>
		/// Update forces a repaint under the wait cursor before the tree's Initialize runs, and
		/// OnSystemChanged is called directly to build the network list the first time.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			C4System.Instance.SystemChanged +=new SystemChangedEventHandler(OnSystemChanged);
			C4System.Instance.ItemAdded +=new ItemAddedEventHandler(OnItemAdded);
			C4System.Instance.ItemChanged += new Quasario.Client.ItemChangedEventHandler(OnItemChanged);

			m_tabControl.SelectedTab = m_controlTab;  // default to this view
			ConnectionsView.Instance.SetActiveTab(m_controlTab);

			Cursor.Current = Cursors.WaitCursor;
			this.Update();

			m_deviceTreeSearch.Initialize(ItemFilter.Devices, null, null, true);
			OnSystemChanged();
			Cursor.Current = Cursors.Default;
		}

		private void OnSystemChanged()
		{
			// System events can arrive off the UI thread; BeginInvoke queues the same call on the
			// UI thread and returns without waiting for it.
			if (InvokeRequired)
			{	// This method will need to be invoked if it was (re)loaded from the device tree "Connections" context menu command
				BeginInvoke(new SystemChangedEventHandler(OnSystemChanged));
				return;
			}

			m_networkList.BeginUpdate();

			// The list is rebuilt from scratch on every call, so clearing first keeps repeated
			// rebuilds from duplicating entries.
			m_networkList.Items.Clear();

			// add ip network item
			ListViewItem item = new ListViewItem(new string[] { "IP Network" });
			item.Tag = networkPanel;
			m_networkList.Items.Add(item);
			// Preselecting the IP network means SetActivePanel has an item to resolve when the
			// network tab is first opened.
			item.Selected = true;

			// add zigbee network item
			item = new ListViewItem(new string[] { "Zigbee Network" });
			item.Tag = zigbeePanel;
			m_networkList.Items.Add(item);

			//check z-wave
			foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
			{
				// Only the first loaded agent with this assembly name gets a Z-Wave item, because
				// the break stops the search.
				if (agent.AssemblyName.Equals("cylazo") && agent.Loaded)
				{
					m_zwavePanel.ZwaveAgent = agent.Agent as IZWaveAgent;

					item = new ListViewItem(new string[] { "Z-Wave Network" });
					// The Name is what lets OnItemChanged find this item with ContainsKey.
					item.Name = item.Text;
					item.Tag = m_zwavePanel;
					m_networkList.Items.Add(item);
					break;
				}
			}

			// add wired device items
			foreach (Device device in C4System.Instance.ItemManager.GetAllDevices())
			{
				if (device.HasNetworkControl)
				{
					ListViewItem devItem = new ListViewItem(new string[] { device.Name });
					devItem.Tag = device;
					m_networkList.Items.Add(devItem);
				}
			}

			m_networkList.EndUpdate();

			// Every rebuild switches back to the control tab, whichever tab was showing before.
			m_tabControl.SelectedTab = m_controlTab;  // default to this view
			ConnectionsView.Instance.SetActiveTab(m_controlTab);
		}


		private void OnItemAdded(SystemItem item)
		{
			if (InvokeRequired)
			{	// This method will need to be invoked if it was (re)loaded from the device tree "Connections" context menu command
				BeginInvoke(new ItemAddedEventHandler(OnItemAdded), new object[] { item });
				return;
			}

			// Appends instead of rebuilding; items that are not devices, or devices without
			// network control, are ignored.
			Device device = item as Device;
			if (device != null && device.HasNetworkControl)
			{
				ListViewItem lvItem = new ListViewItem(new string[] { device.Name });
				lvItem.Tag = device;
				m_networkList.Items.Add(lvItem);
			}
		}

		/// <summary>
		/// The Z-Wave agent loaded after the list was built adds its network.
		/// </summary>
		private void OnItemChanged(SystemItem item)
		{
			SystemAgent agent = item as SystemAgent;
			// Rebuilds only while no Z-Wave item exists: an agent that loads after the list was
			// built triggers one rebuild, and later change events find the key and skip it.
			if (agent != null && agent.Loaded && agent.AssemblyName.Equals("cylazo") && !m_networkList.Items.ContainsKey("Z-Wave Network"))
			{
				OnSystemChanged();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removal with new delegate instances works because delegate equality compares the
				// target and the method.
				C4System.Instance.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
				C4System.Instance.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
				C4System.Instance.ItemChanged -= new Quasario.Client.ItemChangedEventHandler(OnItemChanged);

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_tabControl = new Quasario.Designer.Controls.TabControl();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tabControl.HasTopBorder = false;
			this.m_tabControl.Location = new System.Drawing.Point(0, 0);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedTab = null;
			this.m_tabControl.Size = new System.Drawing.Size(240, 312);
			this.m_tabControl.TabIndex = 0;
			this.m_tabControl.TabType = Quasario.Designer.Controls.TabControlType.HighVisibility;
			// 
			// DevicesPanel
			// 
			this.Controls.Add(this.m_tabControl);
			this.Name = "DevicesPanel";
			this.Size = new System.Drawing.Size(240, 312);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}

		private void OnSelectedNetworkChanged(object sender, EventArgs e)
		{
			// List selection changes made while the control tab is showing do not switch the
			// active panel.
			if (m_tabControl.SelectedTab == m_networkTab)
			{
				Control control = SetActivePanel();
				if (control != null)
				{
					ConnectionsView.Instance.SetActivePanel(m_networkTab.Text, control);
					// Log event 
					try
					{
						Collector.RecordEvent("navigation_" + Util.ToUnderscoreCase(this.Name) + "_to_" + Util.ToUnderscoreCase(control.Name));
						Collector.UpdateItemContext(0, control.Name);
					}
					catch (Exception ex)
					{
						log.Error(ex);
					}
				}
			}
		}

		/// <summary>
		/// Returns the control for the first selected item without showing it. Built-in panels get
		/// UpdatePanelSettings, with exceptions swallowed so the panel is still returned; a Device
		/// Tag yields its NetworkControl; no selection or an unknown Tag gives null.
		/// </summary>
		private Control SetActivePanel()
		{
			Control control = null;
			if (m_networkList.SelectedItems.Count > 0)
			{
				ListViewItem item = m_networkList.SelectedItems[0];
				if (item != null)
				{
					if (item.Tag is NetworkBindingPanel)
					{
						control = item.Tag as NetworkBindingPanel;
						try
						{
							(control as NetworkBindingPanel).UpdatePanelSettings();
						}
						catch { }
					}
					else if (item.Tag is ZigBeeBindingPanel)
					{
						control = item.Tag as ZigBeeBindingPanel;
						try
						{
							(control as ZigBeeBindingPanel).UpdatePanelSettings();
						}
						catch { }
					}
					else if (item.Tag is ZWaveBindingPanel)
					{
						control = item.Tag as ZWaveBindingPanel;
						try
						{
							(control as ZWaveBindingPanel).UpdatePanelSettings();
						}
						catch { }
					}
					else
					{
						Device device = item.Tag as Device;
						if (device != null)
						{
							control = device.NetworkControl;
						}
					}
				}
			}
			return control;
		}

		//
		// Event handlers
		//

		private void OnSelectedItemChanged(SystemItem item)
		{
			ConnectionsView.Instance.SelectedItemChanged(item);
			if (m_tabControl.SelectedTab == m_networkTab)
			{
				// The sender passed here is ignored by OnSelectedNetworkChanged, which reads the
				// list selection itself.
				OnSelectedNetworkChanged(m_networkList.SelectedItems.Count > 0 ? m_networkList.SelectedItems[0] : null, null);
			}
		}

		private void OnTabChanged(TabPage tab)
		{
			ConnectionsView.Instance.SetActiveTab(tab);
			// On the network tab nothing is sent when no control resolves; any other tab clears
			// the active panel by passing null.
			if (m_tabControl.SelectedTab == m_networkTab)
			{
				Control control = SetActivePanel();
				if (control != null)
				{
					ConnectionsView.Instance.SetActivePanel(tab.Text, control);
				}
			}
			else
			{
				ConnectionsView.Instance.SetActivePanel(tab.Text, null);
			}
		}

		private void m_deviceTreeSearch_SettingsChanged(Dictionary<string, Dictionary<string, string>> settings)
		{
			// Re-raised only when there are subscribers, since invoking a null event would throw.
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
	}
}
