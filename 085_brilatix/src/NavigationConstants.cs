/*
 * Fixed values that NavigationPresenter copies into the view: the camera config file type, texts
 * for the browse dialogs, timeout choices and the navigator include and exclude lists.
 */
namespace brilatix
{
    public static class NavigationConstants
    {
        /// <summary>
        /// A plain static field, not readonly. Changing it changes which devices the camera browser
        /// lists and accepts.
        /// </summary>
        public static string DeviceType = "camera.c4i";

        public static class UI
        {
            public static readonly string SELECT_CAMERA_DESCRIPTION = "Select the camera device to jump to.";
            public static readonly string SELECT_DEVICES_DESCRIPTION = "Select the devices to apply the Home Screen settings to.";
            /// <summary>
            /// Each entry pairs a label with seconds sent as TIMEOUT. The first entry becomes the
            /// default because SetupTimeoutCombo selects index 0.
            /// </summary>
            public static readonly TimeInterval[] TIMEOUT_OPTIONS = new TimeInterval[]{
              new TimeInterval("30 seconds", "30"),
              new TimeInterval("45 seconds", "45"),
              new TimeInterval("1 minute", "60"),
              new TimeInterval("2 minutes", "120"),
              new TimeInterval("3 minutes", "180"),
              new TimeInterval("5 minutes", "300"),
              new TimeInterval("10 minutes", "600")
            };
            /// <summary>
            /// Protocol-device config files whose proxies NavigatorDevicesFilter hides from the
            /// navigator browser.
            /// </summary>
            public static readonly string[] UNSUPPORTED_FILTER = new string[]{
                "uidevice_vellelor7.c4i",
                "uidevice_vellelor7p.c4i",
                "quasario_touchscreen_c5.c4i",
                "quasario_touchscreen_c7.c4i",
                "uidevice_c5.c4i",
                "uidevice_c7.c4i"
            };

            /// <summary>
            /// Passed to the browser as DeviceTypes; NavButton_Click then keeps only the
            /// "uidevice.c4i" items.
            /// </summary>
            public static readonly string[] DEVICE_FILTER = new string[]
            {
                "uidevice_glassedge7p.c4i",
                "uidevice_glassedge7.c4i",
                "uidevice_glassedge10p.c4i",
                "uidevice_glassedge10.c4i",
                "uidevice_ts_t4_inwall10.c4i",
                "uidevice_ts_t4_inwall8.c4i",
                "uidevice_ts_t4_tabletop10.c4i",
                "uidevice_ts_t4_tabletop8.c4i",
				"quasario_ea1.c4i",
				"quasario_ea3.c4i",
				"quasario_ea5.c4i",
				"uidevice.c4i"
            };
        }
    }
}
