/*
 * Defines plain data holders for per-device status and per-type update totals, all as public
 * fields. It also defines VersionCategory, which wraps a version category string. VersionCategory
 * maps that string to a display name through the "VersionSuffixes" configuration section and sorts
 * by a group rank, then by display name.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Configuration;
using System.Collections.Specialized;

using Quasario.Client;
using Quasario.Common;

using Ionic.Zip;

namespace garvador
{
	public class DeviceStatus
	{
		public Quasario.Client.Device Device;
		public string State;
		public string Version;
		public string TargetVersion;
		public string FailedInfo;
		public string IssueInfo;
		public bool Online;
		public int ProgressTotal;
		public int ProgressCurrent;
		public string ValueInfo;
		public UpdateState UpdateState;
		public int UpdateTotal;
		public int UpdateCurrent;
		public string CurrentPackage;
		public long TotalBytesDownload;
		public long DownloadedBytes;
		public long TotalBytesUpdate;
		public long UpdatedBytes;
		public string Address;
		public string DeviceType;
        public bool IsInstallingPackage;
        public bool IsNewUpdate;
	}

	public class DeviceUpdateInfo
	{

        public DeviceUpdateInfo(String typeName, string targetVersion, int packages, long bytes)
        {
            TypeName = typeName;
            TargetVersion = targetVersion;
            Packages = packages;
            TotalBytes = bytes;
        }

		public String TypeName;
		public string TargetVersion;
		public int Packages;
		public long TotalBytes;
		public long RetrievedBytes;
        public bool IsUpdateType;

	}


	/// <summary>
	/// Easy class to wrap the version category to make it a little easier to deal with
	/// </summary>
	public class VersionCategory : IComparable
	{
		public VersionCategory(string cat)
		{
			m_category = cat;
			// The display name and group are fixed at construction, so later configuration changes
			// do not affect existing instances.
			m_displayName = GetDisplayName(cat, out m_group);
		}

		/// <summary>
		/// Returns the underlying category
		/// </summary>
		public string Category
		{
			get { return m_category; }
		}

		public override string ToString()
		{
			return m_displayName;
		}

		/// <summary>
		/// Categories named in configuration (group 0) sort before unlisted ones (group 1), which
		/// sort before the empty category (group 2); for example, a configured name comes before an
		/// unlisted one regardless of spelling.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is VersionCategory)
			{
				VersionCategory vc = obj as VersionCategory;
				int cmp = m_group.CompareTo(vc.m_group);
				if (cmp == 0)
				{
					cmp = m_displayName.CompareTo(vc.ToString());
				}
				return cmp;
			}

			return m_displayName.CompareTo(obj);
		}

		private string GetDisplayName(string cat, out int group)
		{
			NameValueCollection nv = (NameValueCollection)ConfigurationManager.GetSection("VersionSuffixes");
			group = 0;

			// The empty category is ranked last and shown under the "none" entry, or "(Other)" by
			// default, but only when the section exists.
			if (cat == "")
			{
				group = 2;
				if (nv != null)
				{
					return nv["none"] != null ? nv["none"] : "(Other)";
				}
			}

			if (nv != null)
			{
				string name = nv[cat];
				if (name != null)
				{
					group = 0;
					return name;
				}
			}

			// A category missing from configuration is shown as its raw text.
			group = 1;
			return cat;
		}


		

		private string m_category;
		private string m_displayName;
		private int m_group;
	}
}
