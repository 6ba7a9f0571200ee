using Quasario.Common;
using System.Windows.Forms;

namespace puck_keypad
{
    /// <summary>
    /// Properties that can be get/set - corresponds to the Properties of the node
    /// </summary>
    public enum PuckProperties
    {
        /// <summary>
        /// Names and order mirror the node's property list; renaming one breaks lookups by name.
        /// </summary>
        NUM_BUTTONS,
        BACKLIGHT_COLOR,
        MIN_BACKLIGHT_LVL,
        MAX_BACKLIGHT_LVL,
        CONTACT_STATUS,
        BUTTON_STATUS,
        SELECTED_BUTTON,
        firmware_version,
        aux_firmware_version,
        mac_address
    }
}
