/*
 * Plain data record for one named blind level, with public fields only and no behaviour;
 * buttonLinkBindingId starts at 0.
 */
namespace blind
{
    public class Level
    {
        public uint id;
        public string name;
        public int level;
        public bool level_setable;

        public int buttonLinkBindingId = 0;

        public string activeText;
        public System.Drawing.Color activeColor;
        public string inactiveText;
        public System.Drawing.Color inactiveColor;
    }
}
