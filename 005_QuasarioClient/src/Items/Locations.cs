using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// The project: the root of the item tree (type 1). Its children are sites and agents.
	/// </summary>
	public partial class SystemRoot : LocationItem
	{
		internal SystemRoot(ItemManager manager) : base(manager, ItemManager.TYPE_ROOT)
		{
		}

		public ItemList<Site> Sites
		{
			get { return ChildrenOfKind<Site>(this); }
		}

		public override string GetDeviceTypeString()
		{
			return "Project";
		}

		protected override string DefaultSmallImagePath
		{
			get { return "locations_sm/house.gif"; }
		}

		protected override string DefaultLargeImagePath
		{
			get { return "locations_lg/house.gif"; }
		}

		internal static ItemList<T> ChildrenOfKind<T>(SystemItem item) where T : SystemItem
		{
			ItemList<T> list = new ItemList<T>();
			lock (item.Manager.SyncRoot)
			{
				foreach (SystemItem child in item.Children)
				{
					if (child is T)
					{
						list.Add(child);
					}
				}
			}
			return list;
		}
	}

	/// <summary>
	/// A site (type 2); its children are buildings.
	/// </summary>
	public class Site : LocationItem
	{
		internal Site(ItemManager manager) : base(manager, ItemManager.TYPE_SITE)
		{
		}

		public ItemList<Building> Buildings
		{
			get { return SystemRoot.ChildrenOfKind<Building>(this); }
		}

		public override string GetDeviceTypeString()
		{
			return "Site";
		}

		protected override string DefaultSmallImagePath
		{
			get { return "locations_sm/site.gif"; }
		}

		protected override string DefaultLargeImagePath
		{
			get { return "locations_lg/site.gif"; }
		}
	}

	/// <summary>
	/// A building (type 3); its children are floors.
	/// </summary>
	public class Building : LocationItem
	{
		internal Building(ItemManager manager) : base(manager, ItemManager.TYPE_BUILDING)
		{
		}

		public ItemList<Floor> Floors
		{
			get { return SystemRoot.ChildrenOfKind<Floor>(this); }
		}

		public override string GetDeviceTypeString()
		{
			return "Building";
		}

		protected override string DefaultSmallImagePath
		{
			get { return "locations_sm/building.gif"; }
		}

		protected override string DefaultLargeImagePath
		{
			get { return "locations_lg/building.gif"; }
		}
	}

	/// <summary>
	/// A floor (type 4); its children are rooms.
	/// </summary>
	public class Floor : LocationItem
	{
		internal Floor(ItemManager manager) : base(manager, ItemManager.TYPE_FLOOR)
		{
		}

		public ItemList<Room> Rooms
		{
			get { return SystemRoot.ChildrenOfKind<Room>(this); }
		}

		public override string GetDeviceTypeString()
		{
			return "Floor";
		}

		protected override string DefaultSmallImagePath
		{
			get { return "locations_sm/floor.gif"; }
		}

		protected override string DefaultLargeImagePath
		{
			get { return "locations_lg/floor.gif"; }
		}
	}

	/// <summary>
	/// A room (type 8); its children are devices. A room is also a device on the Director: it
	/// takes commands (SendToDevice) and has a driver when the project names one.
	/// </summary>
	public partial class Room : LocationItem
	{
		internal Room(ItemManager manager) : base(manager, ItemManager.TYPE_ROOM)
		{
		}

		/// <summary>
		/// The devices right in this room: its proxies (a protocol device stands outside the rooms).
		/// </summary>
		public ItemList<Device> Devices
		{
			get { return SystemRoot.ChildrenOfKind<Device>(this); }
		}

		/// <summary>
		/// The floor the room is on; null when the room is not under a floor.
		/// </summary>
		public Floor Floor
		{
			get { return Parent as Floor; }
		}

		public override string GetDeviceTypeString()
		{
			return "Room";
		}

		protected override string DefaultSmallImagePath
		{
			get { return "locations_sm/room.gif"; }
		}

		protected override string DefaultLargeImagePath
		{
			get { return "locations_lg/room.gif"; }
		}
	}
}
