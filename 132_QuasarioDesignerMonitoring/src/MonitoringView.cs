/*
 * Builds a designer view whose navigation pane is a system tree and whose client area is a tab
 * control holding a device list tab and a properties tab. Selecting a tree item or switching tabs
 * pushes the current selection into the visible tab only. Controller devices are kept out of the
 * properties tab, which is cleared instead. Initialize must run before either handler fires, since
 * it creates the tree, tabs and images.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Design;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Monitoring
{
	/// <summary>
	/// This is the main monitoring View for the system.
	/// </summary>
	public class MonitoringView : DesignerView
	{
		private SystemItem m_selectedItem;
		private SystemTree m_systemTree;
		private SystemView m_systemView = new SystemView();
		private PropertiesTab m_propertiesTab;
		private DeviceListTab m_listTab;

		//singleton
		private static MonitoringView m_this = null;
		
		public MonitoringView()
		{
			Name = "Monitoring";

			// Each construction overwrites this reference, so Instance returns the most recently
			// created view.
			m_this = this;
		}
	
		internal static MonitoringView Instance
		{
			get { return m_this; }
		}
		
		public override void Initialize (int flags)
		{
			// set up our navigation pane
			m_systemTree = new SystemTree();
			m_systemTree.SelectedItemChanged+=new SelectedItemChangedEventHandler(OnSelectedItemChanged);

			// hookup the selected tab change event
			m_systemView.TabControl.SelectedTabChanged+=new SelectedTabChangedEventHandler(OnSelectedTabChanged);

			// client controls
			m_propertiesTab = new Quasario.Designer.Design.PropertiesTab();
			m_listTab = new DeviceListTab();
			m_systemView.TabControl.Tabs.Add(new TabPage("List View", m_listTab));
			m_systemView.TabControl.Tabs.Add(new TabPage("Properties", m_propertiesTab));

			NavControl = m_systemTree;
			ClientControl = m_systemView;

			// set up icons
			Stream strm;
			strm = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Monitoring.res.system_24.png");
			// The copy is needed because a GDI+ bitmap built from a stream needs that stream open;
			// copying first lets the stream be closed below.
			using (Bitmap bmp = new Bitmap(strm)) LargeImage = new Bitmap(bmp);
			strm.Close();
			strm = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Monitoring.res.system_16.png");
			using (Bitmap bmp = new Bitmap(strm)) SmallImage = new Bitmap(bmp);
			strm.Close();
		}
		
		public override void SelectObject (object selectObject)
		{
		}

		public override void SetExpandedObjects (ArrayList expandedObjects)
		{
		}

		private void OnSelectedTabChanged(TabPage tab)
		{
			// update the system view pane tab header
			m_systemView.TabControl.Text = tab.Text;
			
			// Switching to the properties tab applies the same controller check as a selection
			// change, so the tab shows the current item or nothing.
			if (tab.Control == m_propertiesTab)
			{
				if( CanShowProperties(m_selectedItem) )
					m_propertiesTab.SystemItem = m_selectedItem;
				else
					m_propertiesTab.SystemItem = null;
			}
			else if (tab.Control == m_listTab)
			{
				m_listTab.SystemItem = m_selectedItem;
			}
		}

		/// <summary>
		/// Returns false only for a Device whose Driver is set and reports IsController; a null or
		/// non-device item returns true.
		/// </summary>
		private bool CanShowProperties( SystemItem item )
		{
			bool ret = true;
			Device d = item as Device;
			if( (d != null) && (d.Driver != null) && d.Driver.IsController )
				ret = false;
			return( ret );
		}

		private void OnSelectedItemChanged(SystemItem item)
		{
			m_selectedItem = item;
			// A selection made while another tab is showing is applied later by
			// OnSelectedTabChanged.
			if (!m_propertiesTab.IsDisposed && m_systemView.TabControl.SelectedTab.Control == m_propertiesTab )
			{
				if( CanShowProperties(m_selectedItem) )
					m_propertiesTab.SystemItem = m_selectedItem;
				else
					m_propertiesTab.SystemItem = null;
			}
			else if (!m_listTab.IsDisposed && m_systemView.TabControl.SelectedTab.Control == m_listTab)
			{
				m_listTab.SystemItem = m_selectedItem;
			}
		}

		#region lifecycle

		public override void Dispose()
		{
		}

		#endregion

	}
}
