// The list of restricted drivers and agents this program reads: restrictions.xml in the drivers
// folder (FileManager.ConfigDataLocation), then in the user's driver folder
// (FileManager.UserConfigDataLocation); no file means no restrictions.
//
//   <restrictions>
//     <restriction>
//       <identifier>tv.c4i</identifier>        driver file name, agent name, or controller model
//       <type>DEVICE</type>                    DEVICE, PROXY, AGENT, DRIVER or DRIVER_C4_EX_MODEL
//       <condition>END_OF_SUPPORT</condition>  FORBIDDEN, END_OF_SUPPORT, END_OF_LIFE, SLAVE_ONLY,
//                                              CUSTOMER_AGREEMENT or PROJ_REQUIRES_DISCONT
//       <result>ON_ADD</result>                optional: ON_ADD, ITEM_DISABLED or CONNECTION_LOST
//       <version>3.0.0</version>               optional: the controller version from which on it holds
//       <minimumversion>2.10.0</minimumversion> optional: the oldest version to update from
//       <message>text</message>                optional
//     </restriction>
//   </restrictions>
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// What a restriction applies to.
	/// </summary>
	public enum ProjectRestrictionType
	{
		DEVICE,
		PROXY,
		AGENT,
		DRIVER,
		DRIVER_C4_EX_MODEL
	}

	/// <summary>
	/// Why an item is restricted.
	/// </summary>
	public enum ProjectRestrictionCondition
	{
		FORBIDDEN,
		END_OF_SUPPORT,
		END_OF_LIFE,
		SLAVE_ONLY,
		CUSTOMER_AGREEMENT,
		PROJ_REQUIRES_DISCONT
	}

	/// <summary>
	/// What happens to a restricted item.
	/// </summary>
	public enum ProjectRestrictionResult
	{
		NONE,
		ON_ADD,
		ITEM_DISABLED,
		CONNECTION_LOST
	}

	/// <summary>
	/// One entry of the restrictions list (see the top of this file).
	/// </summary>
	public class ProjectRestriction
	{
		public string Identifier { get; internal set; }
		public ProjectRestrictionType Type { get; internal set; }
		public ProjectRestrictionCondition Condition { get; internal set; }
		public ProjectRestrictionResult Result { get; internal set; }

		/// <summary>
		/// The controller version from which on the restriction holds; null for every version.
		/// </summary>
		public ControllerVersion Version { get; internal set; }

		/// <summary>
		/// The oldest controller version that can be updated to Version; "" when not given.
		/// </summary>
		public string MinimumVersion { get; internal set; }

		public string Message { get; internal set; }

		internal bool AppliesTo(ControllerVersion version)
		{
			return Version == null || version == null || version.CompareTo(Version) >= 0;
		}

		public override string ToString()
		{
			return Identifier;
		}
	}

	/// <summary>
	/// A project item that a restriction applies to (C4System.CheckForSystemRestrictions).
	/// </summary>
	public class DeviceRestriction
	{
		public DeviceRestriction(ProjectRestriction restriction, SystemItem systemItem)
		{
			Restriction = restriction;
			SystemItem = systemItem;
		}

		public ProjectRestriction Restriction { get; private set; }
		public SystemItem SystemItem { get; private set; }
	}

	/// <summary>
	/// The restricted drivers, agents and controllers (C4System.Instance.SystemRestrictionsManager).
	/// Identifiers compare without case; driver identifiers match with or without ".c4i".
	/// </summary>
	public class SystemRestrictionsManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string RESTRICTIONS_FILE = "restrictions.xml";

		private List<ProjectRestriction> m_restrictions;

		internal SystemRestrictionsManager()
		{
		}

		/// <summary>
		/// All restrictions, read on first use.
		/// </summary>
		public List<ProjectRestriction> Restrictions
		{
			get
			{
				if (m_restrictions == null)
				{
					m_restrictions = Read();
				}
				return m_restrictions;
			}
		}

		/// <summary>
		/// Reads the restrictions list again.
		/// </summary>
		public void Reload()
		{
			m_restrictions = null;
		}

		private static List<ProjectRestriction> Read()
		{
			List<ProjectRestriction> list = new List<ProjectRestriction>();
			foreach (string folder in new string[] { FileManager.ConfigDataLocation, FileManager.UserConfigDataLocation })
			{
				string path = Path.Combine(folder, RESTRICTIONS_FILE);
				if (!File.Exists(path))
				{
					continue;
				}
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(path);
					foreach (XmlElement node in doc.SelectNodes("restrictions/restriction"))
					{
						ProjectRestriction restriction = new ProjectRestriction();
						restriction.Identifier = XmlConvert.ToText(node["identifier"]).Trim();
						restriction.Type = Parse(node["type"], ProjectRestrictionType.DEVICE);
						restriction.Condition = Parse(node["condition"], ProjectRestrictionCondition.FORBIDDEN);
						restriction.Result = Parse(node["result"], ProjectRestrictionResult.NONE);
						string version = XmlConvert.ToText(node["version"]).Trim();
						restriction.Version = version.Length > 0 ? new ControllerVersion(version) : null;
						restriction.MinimumVersion = XmlConvert.ToText(node["minimumversion"]).Trim();
						restriction.Message = XmlConvert.ToText(node["message"]).Trim();
						if (restriction.Identifier.Length > 0)
						{
							list.Add(restriction);
						}
					}
				}
				catch (Exception ex)
				{
					log.Error("Unable to read the restrictions list " + path, ex);
				}
			}
			return list;
		}

		private static T Parse<T>(XmlNode node, T fallback) where T : struct
		{
			T value;
			return Enum.TryParse(XmlConvert.ToText(node).Trim(), true, out value) ? value : fallback;
		}

		private static string Bare(string identifier)
		{
			identifier = (identifier ?? "").Trim();
			return identifier.EndsWith(".c4i", StringComparison.OrdinalIgnoreCase) ? identifier.Substring(0, identifier.Length - 4) : identifier;
		}

		internal static bool SameIdentifier(string a, string b)
		{
			return string.Equals(Bare(a), Bare(b), StringComparison.OrdinalIgnoreCase);
		}

		private static bool SameType(ProjectRestrictionType wanted, ProjectRestrictionType type)
		{
			// A driver restriction covers devices and proxies alike.
			if (wanted == ProjectRestrictionType.DRIVER || type == ProjectRestrictionType.DRIVER)
			{
				return wanted != ProjectRestrictionType.AGENT && type != ProjectRestrictionType.AGENT && wanted != ProjectRestrictionType.DRIVER_C4_EX_MODEL && type != ProjectRestrictionType.DRIVER_C4_EX_MODEL;
			}
			return wanted == type;
		}

		private ProjectRestriction Find(string identifier, ProjectRestrictionType type, ProjectRestrictionCondition condition)
		{
			return Restrictions.Find(delegate(ProjectRestriction r)
			{
				return r.Condition == condition && SameType(type, r.Type) && SameIdentifier(r.Identifier, identifier);
			});
		}

		private List<ProjectRestriction> All(ProjectRestrictionCondition condition, Predicate<ProjectRestriction> also)
		{
			return Restrictions.FindAll(delegate(ProjectRestriction r) { return r.Condition == condition && also(r); });
		}

		/// <summary>
		/// The end-of-support restriction of the item; null when it has none.
		/// </summary>
		public ProjectRestriction GetEndOfSupport(string identifier, ProjectRestrictionType type)
		{
			return Find(identifier, type, ProjectRestrictionCondition.END_OF_SUPPORT);
		}

		/// <summary>
		/// The end-of-life restriction of the item; null when it has none.
		/// </summary>
		public ProjectRestriction GetEndOfLife(string identifier, ProjectRestrictionType type)
		{
			return Find(identifier, type, ProjectRestrictionCondition.END_OF_LIFE);
		}

		/// <summary>
		/// The forbidding restriction of the item; null when it is allowed.
		/// </summary>
		public ProjectRestriction GetForbiddenItem(string identifier, ProjectRestrictionType type)
		{
			return Find(identifier, type, ProjectRestrictionCondition.FORBIDDEN);
		}

		/// <summary>
		/// The driver files that may not be in a project.
		/// </summary>
		public List<string> ForbiddenDevices()
		{
			return Identifiers(All(ProjectRestrictionCondition.FORBIDDEN, delegate(ProjectRestriction r) { return r.Type != ProjectRestrictionType.AGENT; }));
		}

		/// <summary>
		/// The agents that may not be in a project.
		/// </summary>
		public List<string> ForbiddenAgents()
		{
			return Identifiers(All(ProjectRestrictionCondition.FORBIDDEN, delegate(ProjectRestriction r) { return r.Type == ProjectRestrictionType.AGENT; }));
		}

		/// <summary>
		/// The agents at their end of support.
		/// </summary>
		public List<ProjectRestriction> EndOfSupportAgents()
		{
			return All(ProjectRestrictionCondition.END_OF_SUPPORT, delegate(ProjectRestriction r) { return r.Type == ProjectRestrictionType.AGENT; });
		}

		/// <summary>
		/// The controller models that can only be secondary controllers.
		/// </summary>
		public List<string> SlaveOnlyControllers()
		{
			return Identifiers(All(ProjectRestrictionCondition.SLAVE_ONLY, delegate(ProjectRestriction r) { return true; }));
		}

		/// <summary>
		/// The devices at their end of life by the given controller version: identifier to message.
		/// </summary>
		public Dictionary<string, string> EndOfLifeDevicesByVersion(string version)
		{
			ControllerVersion target = new ControllerVersion(version);
			Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (ProjectRestriction r in All(ProjectRestrictionCondition.END_OF_LIFE, delegate(ProjectRestriction r) { return r.Type != ProjectRestrictionType.AGENT && r.AppliesTo(target); }))
			{
				result[r.Identifier] = r.Message;
			}
			return result;
		}

		/// <summary>
		/// The devices at their end of support by the given controller version, by identifier.
		/// </summary>
		public Dictionary<string, ProjectRestriction> EndOfSupportDevicesByVersion(string version)
		{
			ControllerVersion target = new ControllerVersion(version);
			return ByIdentifier(All(ProjectRestrictionCondition.END_OF_SUPPORT, delegate(ProjectRestriction r) { return r.Type != ProjectRestrictionType.AGENT && r.AppliesTo(target); }));
		}

		/// <summary>
		/// The devices at their end of support at any version, by identifier.
		/// </summary>
		public Dictionary<string, ProjectRestriction> EndOfSupportDevicesEx()
		{
			return ByIdentifier(All(ProjectRestrictionCondition.END_OF_SUPPORT, delegate(ProjectRestriction r) { return r.Type != ProjectRestrictionType.AGENT; }));
		}

		/// <summary>
		/// The oldest controller version that can be updated to the given one; "" when any can.
		/// </summary>
		public string MinimumVersionByVersion(string version)
		{
			ControllerVersion target = new ControllerVersion(version);
			ControllerVersion minimum = null;
			foreach (ProjectRestriction r in Restrictions)
			{
				if (!string.IsNullOrEmpty(r.MinimumVersion) && r.AppliesTo(target))
				{
					ControllerVersion one = new ControllerVersion(r.MinimumVersion);
					if (minimum == null || one.CompareTo(minimum) > 0)
					{
						minimum = one;
					}
				}
			}
			return minimum != null ? minimum.ShortVersion : "";
		}

		/// <summary>
		/// The restrictions that hold at the target version for the items of the project: devices
		/// and proxies by driver file, agents by name.
		/// </summary>
		internal List<DeviceRestriction> Check(ItemManager items, ControllerVersion target)
		{
			List<DeviceRestriction> results = new List<DeviceRestriction>();
			List<ProjectRestriction> restrictions = Restrictions.FindAll(delegate(ProjectRestriction r) { return r.AppliesTo(target); });
			if (restrictions.Count == 0 || items.Root == null)
			{
				return results;
			}
			// A combo's protocol device too: the combo is a device, its proxy a proxy.
			foreach (SystemItem item in items.GetDevicesInItem(items.Root))
			{
				ProjectRestrictionType type = item is ProxyDevice ? ProjectRestrictionType.PROXY : ProjectRestrictionType.DEVICE;
				foreach (ProjectRestriction r in restrictions)
				{
					if (r.Type != ProjectRestrictionType.AGENT && SameType(type, r.Type) && SameIdentifier(r.Identifier, item.ConfigDataFile))
					{
						results.Add(new DeviceRestriction(r, item));
					}
				}
			}
			foreach (SystemAgent agent in items.Agents)
			{
				foreach (ProjectRestriction r in restrictions)
				{
					if (r.Type == ProjectRestrictionType.AGENT && (SameIdentifier(r.Identifier, agent.AssemblyName) || SameIdentifier(r.Identifier, agent.ConfigDataFile)))
					{
						results.Add(new DeviceRestriction(r, agent));
					}
				}
			}
			return results;
		}

		private static List<string> Identifiers(List<ProjectRestriction> restrictions)
		{
			List<string> list = new List<string>();
			foreach (ProjectRestriction r in restrictions)
			{
				list.Add(r.Identifier);
			}
			return list;
		}

		private static Dictionary<string, ProjectRestriction> ByIdentifier(List<ProjectRestriction> restrictions)
		{
			Dictionary<string, ProjectRestriction> result = new Dictionary<string, ProjectRestriction>(StringComparer.OrdinalIgnoreCase);
			foreach (ProjectRestriction r in restrictions)
			{
				result[r.Identifier] = r;
			}
			return result;
		}
	}
}
