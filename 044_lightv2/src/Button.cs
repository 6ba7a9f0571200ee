/*
 * Names three buttons, top, bottom and toggle, fixed to integer values 0, 1 and 2.
 */
namespace light_v2
{
	public enum Button 
	{
		TOP = 0,
		BOTTOM = 1,
		TOGGLE = 2
	}
}
