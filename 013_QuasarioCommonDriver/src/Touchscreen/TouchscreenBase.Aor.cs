// Missing framework code, written from its caller (the door station driver, 011 jalnorix, overrides it):
// the intercom address (AOR) of the panel's n-th intercom device.
namespace Quasario.Common.Driver.Touchscreen
{
	public partial class TouchscreenBase
	{
		/// <summary>
		/// A panel without intercom devices has no address to give: empty.
		/// </summary>
		public virtual string GetAOR(int index)
		{
			return "";
		}
	}
}
