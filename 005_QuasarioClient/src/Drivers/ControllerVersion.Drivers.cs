using System;

namespace Quasario.Client
{
	public partial class ControllerVersion
	{
		/// <summary>
		/// Compares the major parts; another ControllerVersion or a version text.
		/// </summary>
		public int CompareMajorTo(object other)
		{
			ControllerVersion version = other as ControllerVersion;
			if (version == null && other != null)
			{
				version = new ControllerVersion(other.ToString());
			}
			return Compare(version, 1);
		}

		/// <summary>
		/// True when a driver (or agent) needs a newer controller than this version: its minimum
		/// controller version (ConfigInfo.MinimumOSVersion, "" for any) is above this one. The
		/// name and type only name it in the log.
		/// </summary>
		public bool IsDriverOSVersionNotCompatible(string name, C4DriverType type, string minimumOSVersion)
		{
			if (string.IsNullOrEmpty(minimumOSVersion))
			{
				return false;
			}
			bool tooOld = CompareMajorMinorRevisionTo(new ControllerVersion(minimumOSVersion)) < 0;
			if (tooOld)
			{
				log.InfoFormat("The {0} {1} needs controller version {2}; the controller runs {3}", type, name, minimumOSVersion, m_version);
			}
			return tooOld;
		}

		private static readonly Quasario.Designer.Interfaces.IConfiguredLogger log = Logger.LogManager.GetLogger(typeof(ControllerVersion));
	}
}
