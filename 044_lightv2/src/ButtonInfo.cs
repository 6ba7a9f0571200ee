/*
 * Holds a button's display name together with the colors used for its on and off states.
 */
using System.Drawing;

namespace light_v2
{
	public class ButtonInfo
	{
		public string name;
		public Color onColor;
		public Color offColor;
	}
}
