// The project's information pages (owner, dealer, installation notes), kept in the project item's
// data as <projectinfo><tab name="System Owner"><entry name="Name">text</entry>...</tab>...</projectinfo>.
// FileManager.ProjectInfo gives the pages and entries a project has (projectinfo.xml in the
// program folder, in the same form, or else the built-in ones below), empty; Combine fills them in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Quasario.Client
{
	public class ProjectInfoEntry
	{
		public ProjectInfoEntry(string name, string value)
		{
			Name = name ?? "";
			Value = value ?? "";
		}

		public string Name { get; private set; }
		public string Value { get; set; }
	}

	public class ProjectInfoTab
	{
		private readonly List<ProjectInfoEntry> m_entries = new List<ProjectInfoEntry>();

		public ProjectInfoTab(string name)
		{
			Name = name ?? "";
		}

		public string Name { get; private set; }

		public List<ProjectInfoEntry> Entries
		{
			get { return m_entries; }
		}

		internal ProjectInfoEntry Entry(string name)
		{
			return m_entries.Find(delegate(ProjectInfoEntry e) { return string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase); });
		}
	}

	/// <summary>
	/// The project's information pages (see the top of this file).
	/// </summary>
	public class ProjectInfo
	{
		private static readonly string[][] s_defaultTabs = new string[][]
		{
			new string[] { "System Owner", "Name", "Address", "City", "State", "Zip Code", "Phone", "Email" },
			new string[] { "Dealer", "Name", "Primary Contact", "Address", "Phone", "Email" },
			new string[] { "Installation Notes", "Notes" }
		};

		private readonly List<ProjectInfoTab> m_tabs = new List<ProjectInfoTab>();

		public List<ProjectInfoTab> Tabs
		{
			get { return m_tabs; }
		}

		private ProjectInfoTab Tab(string name)
		{
			return m_tabs.Find(delegate(ProjectInfoTab t) { return string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase); });
		}

		/// <summary>
		/// Takes the other's values: each of its entries sets the entry of that name in the tab of
		/// that name, added when missing.
		/// </summary>
		public void Combine(ProjectInfo other)
		{
			if (other == null)
			{
				return;
			}
			foreach (ProjectInfoTab otherTab in other.m_tabs)
			{
				ProjectInfoTab tab = Tab(otherTab.Name);
				if (tab == null)
				{
					tab = new ProjectInfoTab(otherTab.Name);
					m_tabs.Add(tab);
				}
				foreach (ProjectInfoEntry otherEntry in otherTab.Entries)
				{
					ProjectInfoEntry entry = tab.Entry(otherEntry.Name);
					if (entry == null)
					{
						tab.Entries.Add(new ProjectInfoEntry(otherEntry.Name, otherEntry.Value));
					}
					else
					{
						entry.Value = otherEntry.Value;
					}
				}
			}
		}

		internal static ProjectInfo FromXml(XmlElement node)
		{
			ProjectInfo info = new ProjectInfo();
			if (node == null)
			{
				return info;
			}
			foreach (XmlNode tabNode in node.ChildNodes)
			{
				XmlElement tabElement = tabNode as XmlElement;
				if (tabElement == null || tabElement.Name != "tab")
				{
					continue;
				}
				ProjectInfoTab tab = new ProjectInfoTab(tabElement.GetAttribute("name"));
				foreach (XmlNode entryNode in tabElement.ChildNodes)
				{
					XmlElement entry = entryNode as XmlElement;
					if (entry != null && entry.Name == "entry")
					{
						tab.Entries.Add(new ProjectInfoEntry(entry.GetAttribute("name"), entry.InnerText));
					}
				}
				info.m_tabs.Add(tab);
			}
			return info;
		}

		/// <summary>
		/// The pages and entries a project has, empty: projectinfo.xml of the program folder, or
		/// the built-in ones.
		/// </summary>
		internal static ProjectInfo Template()
		{
			string path = Path.Combine(FileManager.StartupPath, "projectinfo.xml");
			if (File.Exists(path))
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(path);
					return FromXml(doc.DocumentElement);
				}
				catch (Exception ex)
				{
					Logger.LogManager.GetLogger(typeof(ProjectInfo)).Error("Unable to read " + path, ex);
				}
			}
			ProjectInfo info = new ProjectInfo();
			foreach (string[] names in s_defaultTabs)
			{
				ProjectInfoTab tab = new ProjectInfoTab(names[0]);
				for (int i = 1; i < names.Length; i++)
				{
					tab.Entries.Add(new ProjectInfoEntry(names[i], ""));
				}
				info.m_tabs.Add(tab);
			}
			return info;
		}
	}

	public partial class FileManager
	{
		/// <summary>
		/// A new copy of the project information pages, empty (see ProjectInfo.cs).
		/// </summary>
		public ProjectInfo ProjectInfo
		{
			get { return ProjectInfo.Template(); }
		}
	}
}
