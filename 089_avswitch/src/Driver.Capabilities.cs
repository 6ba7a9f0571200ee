// The driver's capability getters read an absent capability as null (and fall back to their
// defaults), while the common driver base answers "".
namespace avswitch
{
	public partial class Driver
	{
		/// <summary>
		/// The capability's text, or null when the driver file does not name it.
		/// </summary>
		public new string GetCapability(string key)
		{
			return GetCapability(key, null);
		}
	}
}
