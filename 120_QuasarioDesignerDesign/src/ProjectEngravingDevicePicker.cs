// The device list of the Apply Lighting Styles dialog (ApplyEngravingForm puts a check-box DeviceTree
// in it, then calls SetupDisplay and follows Devices.CollectionChanged).
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// Shows the project's lighting devices that take engravings in the DeviceTree put in it, each
	/// with a check box; Devices holds the ones checked, in the order they were checked.
	/// </summary>
	public class ProjectEngravingDevicePicker : Panel
	{
		private readonly ObservableCollection<Device> m_devices = new ObservableCollection<Device>();
		private DeviceTree m_tree;
		private Func<Device, string> m_deviceName;

		public ProjectEngravingDevicePicker()
		{
			Name = "ProjectEngravingDevicePicker";
		}

		/// <summary>
		/// The devices checked; a device is added when checked and removed when unchecked.
		/// </summary>
		public ObservableCollection<Device> Devices
		{
			get { return m_devices; }
		}

		/// <summary>
		/// Fills the tree with the engraving devices and the locations that hold them; deviceName
		/// gives the text of each device's row.
		/// </summary>
		public void SetupDisplay(Func<Device, string> deviceName)
		{
			m_deviceName = deviceName;
			if (m_tree == null)
			{
				foreach (Control control in Controls)
				{
					m_tree = control as DeviceTree;
					if (m_tree != null)
					{
						break;
					}
				}
				if (m_tree == null)
				{
					return;
				}
				m_tree.ItemChecked += new ItemCheckedEventHandler(OnItemChecked);
			}

			// Devices are named as the dialog wants (it marks the ones whose engravings need a
			// review); other rows keep their names.
			m_tree.TreeColumn.AspectGetter = delegate (object model)
			{
				Device device = model as Device;
				if (device != null && m_deviceName != null)
				{
					return m_deviceName(device);
				}
				return model == null ? string.Empty : model.ToString();
			};

			m_tree.Initialize(ItemFilter.ItemFilterEngraving, null, new AddItemCallback(HoldsEngravingDevice), false);
			m_tree.DTExpandAll();
		}

		private static bool IsEngravingDevice(SystemItem item)
		{
			return item is ProxyDevice && ItemManager.GetEngravingDevice(item) != null;
		}

		private static bool HoldsEngravingDevice(SystemItem item)
		{
			if (IsEngravingDevice(item))
			{
				return true;
			}
			foreach (object child in item.Children)
			{
				SystemItem childItem = child as SystemItem;
				if (childItem != null && HoldsEngravingDevice(childItem))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Locations have no check box to speak of: only devices are picked.
		/// </summary>
		private void OnItemChecked(object sender, ItemCheckedEventArgs e)
		{
			OLVListItem row = e.Item as OLVListItem;
			Device device = row != null ? row.RowObject as Device : null;
			if (device == null || !IsEngravingDevice(device))
			{
				return;
			}

			if (row.Checked && !m_devices.Contains(device))
			{
				m_devices.Add(device);
			}
			else if (!row.Checked && m_devices.Contains(device))
			{
				m_devices.Remove(device);
			}
			m_tree.RefreshObject(device);
		}
	}
}
