// The tuner's power states, numbered from 1 as the constructor's comment says ("passing id of 1").
namespace tunerXM
{
	public partial class Driver
	{
		internal enum State
		{
			ON = 1,
			OFF = 2
		}
	}
}
