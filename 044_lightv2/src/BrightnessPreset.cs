/*
 * Plain data record for one brightness preset: its name, level and level type, bound button, two
 * colors and a rate.
 */
using System.Drawing;
using System.Windows.Forms;

namespace light_v2
{
	public class BrightnessPreset
	{
		public string name;
		public bool setable;
		public double level;
		public LevelTypes levelType;
		public Binding buttonLinkBindingID;
		public Color activeColor;
		public Color inactiveColor;
		public int rate;
	}
}
