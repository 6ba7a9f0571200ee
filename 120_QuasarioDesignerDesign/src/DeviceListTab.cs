using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Quasario.Client;

namespace Quasario.Designer.Design
{
	/// <summary>
	/// Summary description for DeviceListTab.
	/// </summary>
	public class DeviceListTab : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The item whose rooms are listed. It is never a Device, because the setter swaps a device
		/// for its room.
		/// </summary>
		private Quasario.Client.SystemItem m_systemItem;
		private System.ComponentModel.Container components = null;

		public DeviceListTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Register for system events
			C4System.Instance.ItemAdded += new ItemAddedEventHandler(this.OnItemAdded);
			C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(this.OnItemRemoved);
			C4System.Instance.ItemMoved += new ItemMovedEventHandler(this.OnItemMoved);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The constructor subscribes to the C4System singleton, which keeps this control
			// reachable until these handlers are removed. Removing a freshly built delegate works
			// because delegates compare by target and method.
			if (disposing)
			{
				// Unregister for system events
				C4System.Instance.ItemAdded -= new ItemAddedEventHandler(this.OnItemAdded);
				C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(this.OnItemRemoved);
				C4System.Instance.ItemMoved -= new ItemMovedEventHandler(this.OnItemMoved);
				
				if(components != null)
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
			// 
			// DeviceListTab
			// 
			this.AutoScroll = true;
			this.Name = "DeviceListTab";
			this.Size = new System.Drawing.Size(192, 152);

		}
		#endregion

		//================

		public SystemItem SystemItem
		{
			get { return m_systemItem; }
			set
			{
				// If we selected a device, use its room as our SystemItem
				SystemItem parent = value;
				// Selecting any device shows its room. Picking a second device in the same room
				// causes no rebuild.
				if (parent is Device) {
					parent = ((Device)parent).Room;
				}
				
				if (m_systemItem != parent)
				{
					m_systemItem = parent;
					RebuildList();
				}
			}
		}

		private void RebuildList()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.SuspendLayout();
			
			// Remove old rooms
			while (this.Controls.Count > 0)
			{
				// Only RoomControl children are disposed; any other child is just detached.
				Control c = this.Controls[0];
				this.Controls.Remove(c);
				if (c is RoomControl)
					c.Dispose();
			}
			
			// Get new rooms
			ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem(m_systemItem);
			// With DockStyle.Top, the control added last is docked at the very top. Adding in
			// reverse keeps the first room uppermost.
			for (int i = rooms.Count - 1; i >= 0; --i)
			{
				Room room = rooms[i] as Room;
				AddRoom(room);
			}

			this.ResumeLayout();
			this.PerformLayout();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void AddRoom(Room room)
		{
			RoomControl ctrl = new RoomControl(room);
			ctrl.Dock = DockStyle.Top;
			SystemItem parent = room;
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			// The room must lie under m_systemItem for this walk to end. Example: m_systemItem
			// "Home", floor "Upstairs", room "Bed" gives "Home > Upstairs > Bed".
			while (parent != m_systemItem)
			{
				s.Insert(0, parent.Name);
				s.Insert(0, " > ");
				parent = parent.Parent;
			}
			s.Insert(0, m_systemItem.Name);
			ctrl.HeaderText = s.ToString();
			Controls.Add(ctrl);
		}
		
		private void OnItemAdded(SystemItem item)
		{
			// System events may be raised off the UI thread, so they are re-posted to this
			// control's thread.
			if (InvokeRequired)
			{
				BeginInvoke(new ItemAddedEventHandler(OnItemAdded), new object[] {item});
				return;
			}
			
			Room room = item as Room;
			if (room != null)
			{
				// Search up to see if this room belongs to us
				for (SystemItem parent = room; parent.Parent != null; parent = parent.Parent)
				{
					if (parent.Parent == m_systemItem)
					{
						// New room, add it
						AddRoom(room);
						return;
					}
				}
			}
		}

		private void OnItemRemoved(SystemItem item)
		{
		}

		private void OnItemMoved(SystemItem item, SystemItem oldParent, SystemItem before)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ItemMovedEventHandler(OnItemMoved), new object[] {item, oldParent, before});
				return;
			}

			// A move rebuilds the whole list when either the old parent chain or the new position
			// is at or below m_systemItem.
			if (item is Room)
			{
				bool bRebuild = false;
				
				// See if this room is moving into or out of our tree
				for (SystemItem parent = oldParent; parent != null; parent = parent.Parent)
				{
					if (parent == m_systemItem)
					{
						bRebuild = true;
						break;
					}
				}
				if (!bRebuild)
				{
					// See if it's moving in
					for (SystemItem parent = item; parent != null; parent = parent.Parent)
					{
						if (parent == m_systemItem)
						{
							bRebuild = true;
							break;
						}
					}
				}
				
				if (bRebuild)
				{
					RebuildList();
				}
			}
		}
	}
}
