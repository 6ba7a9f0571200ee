// One room of the List View tab.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// A header with the room's place ("Home > Ground Floor > Living Room") over a tile for each
	/// of the room's devices (DeviceControl). Follows devices added to, removed from and moved
	/// into or out of the room; its height is that of its tiles.
	/// </summary>
	public class RoomControl : UserControl
	{
		private const int TILE_HEIGHT = 40;

		private readonly Room m_room;
		// The devices that have tiles, to tell which removals concern this room.
		private readonly System.Collections.Generic.List<SystemItem> m_shown = new System.Collections.Generic.List<SystemItem>();
		private GradientPanel m_header;
		private Panel m_devicePanel;

		public RoomControl(Room room)
		{
			m_room = room;
			InitializeComponent();
			m_header.Text = room.Name;
			BuildDevices();

			// Subscribes to the system singleton, so Dispose unsubscribes or the system keeps this
			// control alive.
			C4System.Instance.ItemAdded += new ItemAddedEventHandler(OnItemAdded);
			C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
			C4System.Instance.ItemMoved += new ItemMovedEventHandler(OnItemMoved);
			C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
		}

		public Room Room
		{
			get { return m_room; }
		}

		/// <summary>
		/// The text of the room's header.
		/// </summary>
		public string HeaderText
		{
			get { return m_header.Text; }
			set { m_header.Text = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				C4System.Instance.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
				C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
				C4System.Instance.ItemMoved -= new ItemMovedEventHandler(OnItemMoved);
				C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
				ClearDevices();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_header = new Quasario.Designer.Controls.GradientPanel();
			this.m_devicePanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// m_header
			// 
			this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Name = "m_header";
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_header.Size = new System.Drawing.Size(320, 23);
			this.m_header.TabIndex = 0;
			// 
			// m_devicePanel
			// 
			this.m_devicePanel.BackColor = System.Drawing.SystemColors.Window;
			this.m_devicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_devicePanel.Name = "m_devicePanel";
			this.m_devicePanel.TabIndex = 1;
			// 
			// RoomControl
			// 
			this.Controls.Add(this.m_devicePanel);
			this.Controls.Add(this.m_header);
			this.Name = "RoomControl";
			this.Size = new System.Drawing.Size(320, 23);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// One tile per device shown for the room: each protocol device stands as its first proxy.
		/// </summary>
		private void BuildDevices()
		{
			SuspendLayout();
			ClearDevices();

			ItemList<Device> devices = m_room.Devices;
			// Docked at the top, the control added last sits uppermost, so the last device goes in
			// first.
			for (int i = devices.Count - 1; i >= 0; --i)
			{
				Device device = devices[i].DisplayItem as Device;
				if (device == null)
				{
					continue;
				}
				m_shown.Add(devices[i]);
				m_shown.Add(device);
				DeviceControl tile = new DeviceControl(device);
				tile.Dock = DockStyle.Top;
				tile.Height = TILE_HEIGHT;
				m_devicePanel.Controls.Add(tile);
			}
			Height = m_header.Height + m_devicePanel.Controls.Count * TILE_HEIGHT;
			ResumeLayout(true);
		}

		private void ClearDevices()
		{
			m_shown.Clear();
			while (m_devicePanel.Controls.Count > 0)
			{
				Control tile = m_devicePanel.Controls[0];
				m_devicePanel.Controls.Remove(tile);
				tile.Dispose();
			}
		}

		/// <summary>
		/// Whether the item is one of the devices of this room (or under one).
		/// </summary>
		private bool IsOurs(SystemItem item)
		{
			return item is Device && item.Room == m_room;
		}

		private void OnItemAdded(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemAddedEventHandler(OnItemAdded), new object[] { item });
				return;
			}
			if (!IsDisposed && IsOurs(item))
			{
				BuildDevices();
			}
		}

		private void OnItemRemoved(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemRemovedEventHandler(OnItemRemoved), new object[] { item });
				return;
			}
			if (IsDisposed)
			{
				return;
			}
			if (m_shown.Contains(item))
			{
				BuildDevices();
			}
		}

		private void OnItemMoved(SystemItem item, SystemItem oldParent, SystemItem before)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemMovedEventHandler(OnItemMoved), new object[] { item, oldParent, before });
				return;
			}
			if (!IsDisposed && item is Device && (oldParent == m_room || IsOurs(item)))
			{
				BuildDevices();
			}
		}

		private void OnItemChanged(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemChangedEventHandler(OnItemChanged), new object[] { item });
				return;
			}
			if (!IsDisposed && item == m_room)
			{
				m_header.Text = ReplaceRoomName(m_header.Text, item.Name);
			}
		}

		/// <summary>
		/// The header ends with the room's name; a renamed room keeps the path before it.
		/// </summary>
		private static string ReplaceRoomName(string header, string name)
		{
			int last = header.LastIndexOf(" > ", StringComparison.Ordinal);
			return last < 0 ? name : header.Substring(0, last + 3) + name;
		}
	}
}
