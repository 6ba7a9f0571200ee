// The counts LoadEngravingDevicesAsync (Extensions.cs) gathers while it walks the project.
namespace Quasario.Designer.Design.util
{
	/// <summary>
	/// How many devices of the project take engravings, and how many of those differ from the
	/// engraving settings the scan compared them with.
	/// </summary>
	public struct ScanResults
	{
		public int TotalEngravingDevices;
		public int TotalEngravingDevicesNotMatchingSettings;
	}
}
