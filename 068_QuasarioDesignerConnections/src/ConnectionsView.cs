/*
 * Hosts a connections designer view: a devices navigation panel on one side and a client area that
 * shows either the control/AV connections panel or a network control supplied by the caller.
 * Selecting a system item picks its connections control, disposes the previous one if it differs,
 * and re-shows the last tab. Tab and panel changes raise events that this view handles itself, so
 * the network and ZigBee binding panels are switched on only while the matching panel is shown.
 * Initialize must run before any member that uses the devices panel or client panel, since it
 * creates them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Telemetry;
using TabPage = Quasario.Designer.Controls.TabPage;

namespace Quasario.Designer.Connections
{
	public class ConnectionsView : DesignerView
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private BaseConnectionsControl m_currentControlPanel;
		private Panel m_clientPanel;
		private DevicesPanel m_devicesPanel;
		/// <summary>
		/// Holds whichever instance was constructed last. Instance returns it, and ActiveTabChanged
		/// uses it as the sender.
		/// </summary>
		static private ConnectionsView m_this;
		/// <summary>
		/// Empty until the first panel switch. While empty, SelectedItemChanged falls back to
		/// "Control/AV".
		/// </summary>
		private string m_LastSelectedTab = string.Empty;
		private TabPage m_ActiveTab;

		public delegate void ActivePanelChangedHandler(object sender, ActivePanelChangedArgs e);
		public event ActivePanelChangedHandler ActivePanelChanged;

		public delegate void ActiveTabChangedHandler(object sender, ActiveTabChangedArgs e);
		public event ActiveTabChangedHandler ActiveTabChanged;

		/// <summary>
		/// Compares by reference and raises ActiveTabChanged only on a real change, so setting the
		/// same tab again does not rerun UpdatePanelState.
		/// </summary>
		internal void SetActiveTab(TabPage tab)
		{
			if (m_ActiveTab != tab)
			{
				m_ActiveTab = tab;
				ActiveTabChanged?.Invoke(m_this, new ActiveTabChangedArgs(m_ActiveTab));
			}
		}

		private Control m_ActivePanel;

		/// <summary>
		/// Like SetActiveTab, this raises ActivePanelChanged only when the control reference
		/// differs. A null control counts as a value, so passing null after a real control
		/// deactivates both binding panels.
		/// </summary>
		internal void SetActivePanel(Control panel)
		{
			if (m_ActivePanel != panel)
			{
				m_ActivePanel = panel;
				ActivePanelChanged?.Invoke(this, new ActivePanelChangedArgs(m_ActivePanel));
			}
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		public ConnectionsView()
		{
			Name = "Connections";
			m_this = this;

			// Subscribe to events that update the active state of the network panels
			m_this.ActiveViewChangedEvent += new ActiveViewChangedEventHandler(UpdatePanelState);
			m_this.ActiveTabChanged += new ActiveTabChangedHandler(UpdatePanelState);
			m_this.ActivePanelChanged += new ActivePanelChangedHandler(UpdatePanelState);
		}

		/// <summary>
		/// Shared handler for view, tab and panel changes. The two checks are independent and each
		/// needs an active view plus a tab whose text is "Network". For example, a shown control
		/// named "ZigBeeBindingPanel" deactivates the network panel and activates the ZigBee one;
		/// any other state deactivates both.
		/// </summary>
		private void UpdatePanelState(object sender, object e)
		{
			bool isActiveView = ActiveView;
			string activeTab = m_ActiveTab?.Text;
			string activePanel = m_ActivePanel?.Name;

			if(isActiveView && activeTab == "Network" && activePanel == typeof(NetworkBindingPanel).Name)
			{
				m_devicesPanel.networkPanel.Activate();
			}
			else
			{
				m_devicesPanel.networkPanel.Deactivate();
			}

			if (isActiveView && activeTab == "Network" && activePanel == typeof(ZigBeeBindingPanel).Name)
			{
				m_devicesPanel.zigbeePanel.Activate();
			}
			else
			{
				m_devicesPanel.zigbeePanel.Deactivate();
			}
		}

		/// <summary>
		/// Gets the active instance of the Connections View.
		/// </summary>
		static internal ConnectionsView Instance
		{
			get
			{
				return m_this;
			}
		}

		/// <summary>
		/// Write-only pass-through to the devices panel, so it needs Initialize to have run.
		/// </summary>
		public Dictionary<string, Dictionary<string, string>> DeviceTreeSearchSettings
		{
			set
			{
				m_devicesPanel.DeviceTreeSearchSettings = value;
			}
		}

		public event SettingsChangedEventHandler SettingsChanged;
		public event ExpandedObjectsChangedEventHandler ExpandedObjectsChanged; 

		public override void Initialize(int flags)
		{
			m_clientPanel = new Panel();

			// Initially, set to control
			m_currentControlPanel = new ControlBindingPanel();

			m_devicesPanel = new DevicesPanel(Name);
			m_devicesPanel.SettingsChanged += m_devicesPanel_SettingsChanged;
			m_devicesPanel.ExpandedObjectsChanged += m_devicesPanel_ExpandedObjectsChanged;

			NavControl = m_devicesPanel;
			ClientControl = m_clientPanel;

			// The last tab starts empty, so this first switch also records a navigation telemetry
			// event.
			SetActivePanel("Control/AV", null);

			// The same embedded icon is loaded twice. Each bitmap is copied from a temporary one,
			// so the copy no longer depends on the stream and the stream can be closed.
			System.IO.Stream iconStream = this.GetType().Assembly.
				GetManifestResourceStream("Quasario.Designer.Connections.icon-connections.png");
			using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(iconStream)) LargeImage = new System.Drawing.Bitmap(bmp);
			iconStream.Close();

			iconStream = this.GetType().Assembly.
				GetManifestResourceStream("Quasario.Designer.Connections.icon-connections.png");
			using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(iconStream)) SmallImage = new System.Drawing.Bitmap(bmp);
			iconStream.Close();
		}

		public string CVActiveTab
		{
			get
			{
				return m_devicesPanel.ActiveTab;
			}
			set
			{
				m_devicesPanel.ActiveTab = value;
			}
		}

		public override void SelectObject(object selectObject)
		{
			m_devicesPanel.SelectedObject = selectObject;
		}

		public override void SetExpandedObjects(ArrayList expandedObjects)
		{
			m_devicesPanel.ExpandedObjects = expandedObjects;
		}

		public void ClearFiltering()
		{
			m_devicesPanel.ClearFiltering();
		}

		public void ClearSearches()
		{
			m_devicesPanel.ClearSearches();
		}

		/// <summary>
		/// Handle panel switching
		/// </summary>
		/// <param name="panel">The tab string value</param>
		internal void SetActivePanel( string panel, Control control )
		{
			// Generate telemetry for tab switching events
			try
			{
				// Telemetry is recorded only when the panel string changes. Any failure is logged
				// and swallowed, so the switch below still happens.
				if (this.m_LastSelectedTab != panel)
					Collector.RecordEvent("navigation_" + Util.ToUnderscoreCase(this.Name) + "_to_" + Util.ToUnderscoreCase(panel));
			}
			catch (Exception generalEx)
			{
				log.Error(generalEx);
			}

			// Save the current selected tab page
			m_LastSelectedTab = panel;

			// Clear current controls
			m_clientPanel.Controls.Clear();

			// "Network" shows the given control only when it is not null. That string, or any
			// string other than "Control/AV", can leave the client area empty.
			if(panel == "Network")
			{
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					m_clientPanel.Controls.Add(control);
				}
			}
			else if (panel == "Control/AV")
			{
				m_currentControlPanel.Dock = DockStyle.Fill;
				m_clientPanel.Controls.Add(m_currentControlPanel);
			}

			// Redraw the new panel
			m_clientPanel.Refresh();
			m_devicesPanel.Invalidate(true);
			// Reports the control argument, not what was added. After a "Control/AV" switch with
			// null, the active panel is null and both binding panels are deactivated.
			m_this.SetActivePanel(control);
		}


		/// <summary>
		/// A System Item was selected.
		/// </summary>
		internal void SelectedItemChanged(SystemItem item)
		{
			// Set the current cursor to WaitCursor until the connection is made
			Cursor.Current = Cursors.WaitCursor;

			// Get the current control panel first
			BaseConnectionsControl controlPanel = null;
			// track the item so we can pass it in SetActiveSystemItem
			SelectedObject = item;

			// Proxy/Project
			if (item is ProxyDevice)
			{
				// Get the selected control panel
				ProxyDevice proxyDevice = item as ProxyDevice;
				// Priority order: the protocol device's control, then the proxy's own control,
				// then a new ControlBindingPanel.
				if (proxyDevice.ProtocolDevice != null && proxyDevice.ProtocolDevice.HasConnectionsControl)
				{
					// The "as" cast yields null if the control is not a BaseConnectionsControl.
					// The block below is then skipped and the previous panel stays in place.
					controlPanel = proxyDevice.ProtocolDevice.ConnectionsControl as BaseConnectionsControl;
				}
				else if (proxyDevice.HasConnectionsControl)
				{
					controlPanel = proxyDevice.ConnectionsControl as BaseConnectionsControl;
				}
				else
				{
					controlPanel = new ControlBindingPanel();
				}
			}
			// ProtocolDevice
			else if (item is ProtocolDevice && (item as ProtocolDevice).HasConnectionsControl)
			{
				controlPanel = (item as ProtocolDevice).ConnectionsControl as BaseConnectionsControl;
			}
			// Empty
			else
			{
				controlPanel = new ControlBindingPanel();
			}

			// If the control is new, setup new panel
			if (controlPanel != null)
			{
				// If there is a current control panel, clean it up
				if (m_currentControlPanel != null && m_currentControlPanel != controlPanel)
				{
					// Disposed only when it differs, so a device's reused control is not disposed
					// while it is being shown again.
					m_currentControlPanel.Dispose();
				}

				m_currentControlPanel = controlPanel;

				// This re-shows the last tab. For "Network" it passes null, so the client area
				// stays empty until a caller supplies a control.
				if(string.IsNullOrEmpty(m_LastSelectedTab))
					SetActivePanel("Control/AV", null);
				else
					SetActivePanel(m_LastSelectedTab, null);

				// The item is assigned after the panel has been placed in the client area.
				m_currentControlPanel.SelectedItem = item;

			}

			// Log the device type we've selected
			Collector.UpdateItemContext(item.ID, item.GetDeviceTypeString());

			// Set the cursor back to default, since connection should be made
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Relays the devices panel's settings to this view's subscribers. Nothing happens when
		/// there are none.
		/// </summary>
		private void m_devicesPanel_SettingsChanged(Dictionary<string, Dictionary<string, string>> settings)
		{
			if (SettingsChanged != null)
				SettingsChanged.Invoke(settings);
		}

		/// <summary>
		/// Relays the expanded-object list in the same way as the settings.
		/// </summary>
		private void m_devicesPanel_ExpandedObjectsChanged(ArrayList expandedObjects)
		{
			if (ExpandedObjectsChanged != null)
				ExpandedObjectsChanged.Invoke(expandedObjects);
		}

		public override void Dispose()
		{			
		}
	}

	/// <summary>
	/// Carries the tab passed to SetActiveTab. Its property is read-only once built.
	/// </summary>
	public class ActiveTabChangedArgs
	{
		public ActiveTabChangedArgs( TabPage tab )
		{
			ActiveTab = tab;
		}

		public TabPage ActiveTab { get; }
	}

	/// <summary>
	/// Carries the control passed to SetActivePanel, which may be null.
	/// </summary>
	public class ActivePanelChangedArgs
	{
		public ActivePanelChangedArgs(Control control)
		{
			ActivePanel = control;
		}

		public Control ActivePanel { get; }
	}
}
