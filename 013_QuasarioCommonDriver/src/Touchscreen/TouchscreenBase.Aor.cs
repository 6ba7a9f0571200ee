// The intercom address (AOR) of the panel's n-th intercom device (the door station driver, 011
// jalnorix, overrides it).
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
