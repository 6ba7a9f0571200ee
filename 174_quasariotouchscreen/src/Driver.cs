/*
 * Defines a touchscreen driver that publishes its buttons, registers a press and a release event
 * for each one, and maps two stereo outputs to AV binding ids. The constructor seeds the button
 * list with the shortcut. Initialize may append four more buttons, then builds events from the
 * whole list, so those events must follow the appends. Initialize ends by sending a GET_PROPERTIES
 * command through DataToDriver.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;

namespace quasario_touchscreen {

	public class Driver : TouchscreenBase {

        // Some general list stuff
        public override List<ButtonSelectionInfo> Buttons { get { return m_buttons; } }
        /// <summary>
        /// Backs Buttons, which returns this same list rather than a copy, so its contents can grow
        /// after construction.
        /// </summary>
        private List<ButtonSelectionInfo> m_buttons = new List<ButtonSelectionInfo>();

        // Some enums for our stuff
        public enum TSButtons
        {
            /// <summary>
            /// These values become event ids in Initialize, and each released value is its pressed
            /// value plus one, e.g. BUTTON2 uses 11 and 12.
            /// </summary>
            SHORTCUT_PRESSED = 1,
            SHORTCUT_RELEASED = 2,
            BUTTON1_PRESSED = 9,
            BUTTON1_RELEASED = 10,
            BUTTON2_PRESSED = 11,
            BUTTON2_RELEASED = 12,
            BUTTON3_PRESSED = 13,
            BUTTON3_RELEASED = 14,
            BUTTON4_PRESSED = 15,
            BUTTON4_RELEASED = 16
        }

        private enum AV
        {
            /// <summary>
            /// GetAVBinding returns these ids for outputs 0 and 1.
            /// </summary>
            STEREO_OUT_1 = 4000,
            STEREO_OUT_2 = 4001
        }

		public Driver() : base ("100060", "quasario_touchscreen")
		{
            

            // Added in the constructor, so the shortcut is first in the list and is present even
            // before Initialize runs.
            m_buttons.Add(new ButtonSelectionInfo("Shortcut", (int)TSButtons.SHORTCUT_PRESSED,
                                                             (int)TSButtons.SHORTCUT_RELEASED));

            

		}

		public override void Initialize()
		{
			// The four extra buttons are added only when Proxies lacks "quasario_touchscreen"; the
			// shortcut button is always present.
			if (!Proxies.Contains ("quasario_touchscreen"))
			{
                //Adding our buttons
                m_buttons.Add(new ButtonSelectionInfo("Button 1", (int)TSButtons.BUTTON1_PRESSED,
                                                              (int)TSButtons.BUTTON1_RELEASED));

                m_buttons.Add(new ButtonSelectionInfo("Button 2", (int)TSButtons.BUTTON2_PRESSED,
                                                               (int)TSButtons.BUTTON2_RELEASED));

                m_buttons.Add(new ButtonSelectionInfo("Button 3", (int)TSButtons.BUTTON3_PRESSED,
                                                               (int)TSButtons.BUTTON3_RELEASED));

                m_buttons.Add(new ButtonSelectionInfo("Button 4", (int)TSButtons.BUTTON4_PRESSED,
                                                               (int)TSButtons.BUTTON4_RELEASED));

			}

			// Create Event objects that other drivers can Bind to.

            

            foreach (ButtonSelectionInfo buttonInfo in m_buttons)
            {
                // The Contains check means an id already in Events is not added a second time.
                int eventValue = buttonInfo.PressEvent;
                if (!Events.Contains(eventValue))
                {
                    Events.Add(new DriverEvent(eventValue, "When NAME " + buttonInfo + " is pressed"));
                }

                eventValue = buttonInfo.ReleaseEvent;
                if (!Events.Contains(eventValue))
                {
                    Events.Add(new DriverEvent(eventValue, "When NAME " + buttonInfo + " is released"));
                }
            }



            //Send info to the driver to get things rolling
            DriverCommand data = new DriverCommand("GET_PROPERTIES");
            // Sent only after every button's events are registered.
            DataToDriver(data.Data);
            
		}
#region Control Discovery

        /// <summary>
        /// This property allows the Composer "Identify" button to use an appropriate image when the touchscreen's address is discovered.
        /// </summary>
        public override Control IdentifyControl
        {
            get
            {
                System.Drawing.Image img;

                // The resource name must match the embedded resource path exactly. The image is
                // loaded and a new control is built on every read of this property.
                img = System.Drawing.Image.FromStream(GetType().Assembly.GetManifestResourceStream(
                                                      "quasario_touchscreen.res.touchscreen_identify.gif"));

                string messageToUser = "Press the enter button on the front of the Touchscreen, or type the network address below.";
                return new IdentifyControl(img, messageToUser);
            }
        }

#endregion

        public override int GetAVBinding(int outputNumber) {
            // For example, outputNumber 1 gives 4001, while 2 or any negative number gives -1.
            switch (outputNumber) {
                case 0: return (int)AV.STEREO_OUT_1;
                case 1: return (int)AV.STEREO_OUT_2;
                default: return -1;
            }
        }

        public override bool HasAVBindings {
            // Always true, matching the two outputs that GetAVBinding maps.
            get { return true; }
        }
    }
}
