/*
 * Wizard section that lists devices which have network bindings and builds one NetworkIdentifyPage
 * per device as the user moves through the list. A system change rebuilds the list from all
 * bindings, and item add, change and remove events keep it current. The section's button is
 * enabled only while the list has rows. CurrentNetworkDevice records the device whose page is
 * showing and selects its row, and the next-page logic reads that selection to choose the
 * following row.
 */
using System;
using System.Collections;

using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Summary description for NetworkSection.
	/// </summary>
	public class NetworkSection : DesignerWizardSection
	{
		private Device m_currentNetworkDevice = null;

		public NetworkSection(WizardForm wizard) : base(wizard, true, true)
		{
			BackgroundImage = "Quasario.Designer.Wizard.resources.screen_network.png";
			ButtonNormalImage = "Quasario.Designer.Wizard.resources.btn_network.png";
			ButtonHotImage = "Quasario.Designer.Wizard.resources.btn_network_2.png";
			ButtonPressedImage = "Quasario.Designer.Wizard.resources.btn_network_3.png";
			ButtonCheckedImage = "Quasario.Designer.Wizard.resources.btn_network_4.png";
			ButtonDisabledImage = "Quasario.Designer.Wizard.resources.btn_network_5.png";

			ListHeight = 130;
		}

		/// <summary>
		/// Skips a device already listed by reference, or a proxy that shares a non-null
		/// ProtocolDevice with a listed proxy. This means several proxies of one protocol device
		/// appear as a single row.
		/// </summary>
		private void AddDevice(Device device)
		{
			foreach (System.Windows.Forms.ListViewItem item in List.Items)
			{
				// stop adding dupilcates
				ProxyDevice itemProxyDevice = item.Tag as ProxyDevice;
				if (itemProxyDevice == device)
				{	
					return;
				}
				else if (itemProxyDevice != null && device is ProxyDevice)
				{
					ProtocolDevice protocolDevice = ((ProxyDevice)device).ProtocolDevice;
					if (protocolDevice != null && itemProxyDevice.ProtocolDevice == protocolDevice)
					{
						return;
					}
				}
			}

			System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem();
			listItem.Text = ((SystemItem)device).Name;
			listItem.Tag = device;
			List.Items.Add(listItem);
		}

		#region System Event Handlers
		public override void OnSystemChanged()
		{
			// Rebuilds the list from scratch, clearing it and then adding each binding's device
			// through AddDevice so that duplicates collapse into one row.
			ArrayList bindings = C4System.Instance.BindingManager.GetNetworkBindings(AddressType.Unknown);
			List.Items.Clear();
			foreach (NetworkBinding binding in bindings)
			{
				if (binding.Device != null)
				{
						Device device = binding.Device as Device;
						if (device != null)
						{
							AddDevice(device);
						}
				}
			}
			// The section button is enabled only while at least one device row exists.
			Button.Enabled = List.Items.Count > 0;
		}

		public override void OnItemAdded(SystemItem item)
		{
			// Only proxy devices that already have at least one network binding are added.
			if (item is ProxyDevice)
			{
				ArrayList bindings = C4System.Instance.BindingManager.GetNetworkBindingsByDevice(item as Device);
				if (bindings.Count > 0)
				{
					AddDevice(item as Device);
				}
			}
			Button.Enabled = List.Items.Count > 0;
		}

		public override void OnItemChanged(SystemItem item)
		{
			if (item is Device)
			{
				foreach (System.Windows.Forms.ListViewItem listItem in List.Items)
				{
					// Rows are matched by reference to the changed item, and only their text is
					// updated.
					if (listItem.Tag == item)
					{
						listItem.Text = item.Name;
					}
				}
			}
		}
			

		public override void OnItemRemoved(SystemItem item)
		{
			if (item is Device)
			{
				foreach (System.Windows.Forms.ListViewItem listItem in List.Items)
				{
					if (listItem.Tag == item)
					{
						listItem.Remove();
					}
				}
			}

			// Re-evaluated after removal so the button is disabled once the list becomes empty.
			Button.Enabled = List.Items.Count > 0;
		}

		#endregion

		/// <summary>
		/// The setter selects the first row whose Tag is the device and scrolls it into view.
		/// OnGetNextPage depends on this selection. If no row matches, the selection is left
		/// unchanged.
		/// </summary>
		private Device CurrentNetworkDevice
		{
			get {return m_currentNetworkDevice;}
			set 
			{ 
				m_currentNetworkDevice = value;
					foreach (System.Windows.Forms.ListViewItem item in List.Items)
					{
						if (item.Tag == value)
						{
							item.Selected = true;
							List.EnsureVisible(item.Index);
							break;
						}
					}
			}
		}

		#region WizardSection Overrides
		protected override WizardPage OnGetFirstPage()
		{
			WizardPage page = null;
			// An empty list yields no first page.
			if (List.Items.Count > 0)
			{
				CurrentNetworkDevice = List.Items[0].Tag as Device;
				page = new NetworkIdentifyPage(CurrentNetworkDevice);
			}

			if (page != null)
			{
				// Tag carries the device so that OnBeforePageDisplayed can restore
				// CurrentNetworkDevice when this page is shown again.
				page.Tag = CurrentNetworkDevice;
			}

			return page;
		}

		protected override WizardPage OnGetNextPage(WizardPage currentPage)
		{
			WizardPage page = null;
			// The next row is taken from the selected row. For example, with row 1 of 3 selected,
			// row 2's device gets the page; with row 2 selected, index 3 is not less than Count 3,
			// so null is returned.
			if (currentPage.GetType() == typeof(NetworkIdentifyPage) && List.SelectedItems.Count > 0 )
			{
				int index = List.SelectedItems[0].Index;
				if (index + 1 < List.Items.Count)
				{
					CurrentNetworkDevice = List.Items[index+1].Tag as Device;
					page = new NetworkIdentifyPage(CurrentNetworkDevice);
				}
			}

			if (page != null)
			{
				page.Tag = CurrentNetworkDevice;
			}

			return page;
		}

		protected override WizardPage OnGetPageForListItem(System.Windows.Forms.ListViewItem item)
		{
			WizardPage page = null;
			Device device = item.Tag as Device;
			// Clicking the row of the device already showing returns null, so no new page is
			// built.
			if (device != CurrentNetworkDevice)
			{
				CurrentNetworkDevice = device;
				page = new NetworkIdentifyPage(CurrentNetworkDevice);
			}

			if (page != null)
			{
				page.Tag = CurrentNetworkDevice;
			}

			return page;
		}

		public override void OnBeforePageDisplayed(WizardPage page)
		{
			// Pages whose Tag is not a Device leave the current device unchanged.
			Device device = page.Tag as Device;
			if (device != null)
			{ 
				CurrentNetworkDevice = device;
			}
		}
		#endregion
	}
}
