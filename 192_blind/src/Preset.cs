/*
 * Plain data record for one named preset, shaped like Level but without a settable flag;
 * buttonLinkBindingId starts at 0.
 */
namespace blind
{
    public class Preset
    {
        public uint id;
        public string name;
        public int level;

        public int buttonLinkBindingId = 0;

        public string activeText;
        public System.Drawing.Color activeColor;
        public string inactiveText;
        public System.Drawing.Color inactiveColor;
    }
}
