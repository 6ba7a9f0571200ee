// Stand-in for the online dealer account services (no internet here): unless the setting DealerAccountLocatorUrl names another, the locator address is a loopback port where nothing listens, so every online request fails as an unreachable service does.
namespace Quasario.Client
{
	public partial class C4SystemInformation
	{
		/// <summary>
		/// Nothing listens on the discard port of this computer.
		/// </summary>
		private const string UNREACHABLE_LOCATOR_URL = "http://127.0.0.1:9/v1/rest/locator";

		public string DealerAccountLocatorUrl
		{
			get { return Settings.Settings.Instance["DealerAccountLocatorUrl"] ?? UNREACHABLE_LOCATOR_URL; }
		}
	}
}
