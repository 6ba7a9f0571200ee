// Missing part code, written from its caller (CommandsControl's group call, used when the
// device's own architecture is not known): the architecture of a plain IP intercom, which has
// none of the known hardware kinds of Arch_Type.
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
