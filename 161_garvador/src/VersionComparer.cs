// Agent.GetVersions sorts each category's versions with it; MenuForm takes the first of a category
// as the latest.
using System.Collections;
using Quasario.Client;

namespace garvador
{
	/// <summary>
	/// Orders update versions newest first by their version numbers.
	/// </summary>
	public class VersionComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			ControllerVersion versionX = new ControllerVersion(((Version)x).Number);
			ControllerVersion versionY = new ControllerVersion(((Version)y).Number);
			return versionY.CompareTo(versionX);
		}
	}
}
