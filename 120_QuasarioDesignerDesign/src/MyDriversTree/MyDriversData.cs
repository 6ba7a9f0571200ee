// The searches of the My Drivers list that ItemDriversTree's one-time upgrades use (FindFile,
// FindFolder, InsertIntoDrivers).
using System;
using System.Collections;
using System.IO;

namespace Quasario.Designer.Design.MyDriversTree
{
	/// <summary>
	/// Finds drivers and containers in a My Drivers list (folders holding proxies, proxies holding
	/// devices) and copies entries of the default list into a user's list.
	/// </summary>
	public static class MyDriversData
	{
		/// <summary>
		/// The first driver (proxy or device) at or under root whose driver file is fileName,
		/// searching depth first; foundInParent is set to the folder or proxy that holds it. Null,
		/// with foundInParent unchanged, when there is none.
		/// </summary>
		public static ItemData FindFile(string fileName, ItemData root, ref ItemData foundInParent)
		{
			if (root == null || string.IsNullOrEmpty(fileName))
			{
				return null;
			}

			foreach (ItemData child in ChildrenOf(root))
			{
				if (child is DeviceData && IsFile((DeviceData)child, fileName))
				{
					foundInParent = root;
					return child;
				}

				ItemData found = FindFile(fileName, child, ref foundInParent);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The first folder or proxy under root (root itself excluded) named name, searching depth
		/// first; null when there is none.
		/// </summary>
		public static ItemData FindFolder(string name, ItemFolder root)
		{
			return FindContainer(name, root);
		}

		/// <summary>
		/// Puts the default list's entry for fileName at the top of the container of the same name
		/// in drivers, unless that container already holds the file. A folder missing from drivers
		/// is added at its end first; a file the default list does not have is left out.
		/// </summary>
		public static void InsertIntoDrivers(string fileName, ItemFolder drivers, ItemFolder defaultList)
		{
			if (drivers == null || defaultList == null)
			{
				return;
			}

			ItemData defaultParent = null;
			ItemData defaultFile = FindFile(fileName, defaultList, ref defaultParent);
			if (defaultFile == null || defaultParent == null)
			{
				return;
			}

			ItemData container = defaultParent == defaultList ? drivers : FindFolder(defaultParent.Name, drivers);
			if (container == null)
			{
				if (!(defaultParent is ItemFolder))
				{
					return;
				}
				ItemFolder folder = new ItemFolder();
				folder.Name = defaultParent.Name;
				drivers.Children.Add(folder);
				container = folder;
			}

			ArrayList children = ChildrenOf(container);
			foreach (ItemData child in children)
			{
				if (child is DeviceData && IsFile((DeviceData)child, fileName))
				{
					return;
				}
			}
			children.Insert(0, defaultFile);
		}

		private static ItemData FindContainer(string name, ItemData root)
		{
			foreach (ItemData child in ChildrenOf(root))
			{
				if ((child is ItemFolder || child is ProxyData) && child.Name == name)
				{
					return child;
				}

				ItemData found = FindContainer(name, child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// A folder's children or a proxy's devices; an empty list for anything else.
		/// </summary>
		private static ArrayList ChildrenOf(ItemData data)
		{
			if (data is ItemFolder)
			{
				return ((ItemFolder)data).Children ?? new ArrayList();
			}
			if (data is ProxyData)
			{
				return ((ProxyData)data).Devices;
			}
			return new ArrayList();
		}

		/// <summary>
		/// Whether the driver's file is fileName: its installed file, or the name it was listed
		/// under when the file is missing.
		/// </summary>
		private static bool IsFile(DeviceData data, string fileName)
		{
			string file = data.ConfigFile != null ? Path.GetFileName(data.ConfigFile) : data.Filename;
			return string.Equals(file, fileName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
