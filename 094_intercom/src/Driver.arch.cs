// The architecture of a plain IP intercom, which has none of the known hardware kinds of Arch_Type
// (CommandsControl's group call uses it when the device's own architecture is not known).
namespace intercom
{
	public partial class Driver
	{
		public static class arch
		{
			public const int IP = (int)Arch_Type.UNK;
		}
	}
}
