/*
 * Defines a touchscreen driver that exposes four fixed buttons, each with its own press and
 * release event number. The constructor fills the button list, and Initialize turns each button
 * into driver events before asking itself for its properties. IdentifyControl builds an
 * identification panel whose image depends on whether a "quasario_touchscreen_c5" proxy is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;

namespace quasario_touchscreen_c57
{
    public class Driver:TouchscreenBase
    {
        public override List<ButtonSelectionInfo> Buttons
        {
            get
            {
                return m_buttons;
            }
        }

        /// <summary>
        /// Members take the default values 0 to 3, which become the base of every button's event
        /// numbers.
        /// </summary>
        private enum C57Button
        {
            BUTTON1,
            BUTTON2,
            BUTTON3,
            BUTTON4,
        }

        private List<ButtonSelectionInfo> m_buttons = new List<ButtonSelectionInfo>();

        public Driver():base("100160", "quasario_touchscreen_c57")
        {
            // Press events are the enum value plus 100 and release events are the value plus 200,
            // so Button 3 (BUTTON3 = 2) gets press 102 and release 202, and no two buttons share a
            // number.
            m_buttons.Add(new ButtonSelectionInfo("Button 1", (int)C57Button.BUTTON1 + 100, (int)C57Button.BUTTON1 + 200));
            m_buttons.Add(new ButtonSelectionInfo("Button 2", (int)C57Button.BUTTON2 + 100, (int)C57Button.BUTTON2 + 200));
            m_buttons.Add(new ButtonSelectionInfo("Button 3", (int)C57Button.BUTTON3 + 100, (int)C57Button.BUTTON3 + 200));
            m_buttons.Add(new ButtonSelectionInfo("Button 4", (int)C57Button.BUTTON4 + 100, (int)C57Button.BUTTON4 + 200));
        }

        public override void Initialize()
        {
            //add named button events
            int eventNumber;

            foreach (ButtonSelectionInfo button in m_buttons)
            {
                eventNumber = button.PressEvent;
                // The Contains check keeps a repeated Initialize call from adding a second event
                // with the same number.
                if (!(Events.Contains(eventNumber)))
                {
                    Events.Add(new DriverEvent(eventNumber, @"When NAME " + button + " is pressed"));
                }

                eventNumber = button.ReleaseEvent;
                if (!(Events.Contains(eventNumber)))
                {
                    Events.Add(new DriverEvent(eventNumber, @"When NAME " + button + " is released"));
                }
            }            
                        
            //tell us to send ourselves our properties            
            DriverCommand getPropsCmd = new DriverCommand ("GET_PROPERTIES");                        
            // The properties request is sent only after the button events have been registered.
            DataToDriver(getPropsCmd.Data);
        }

        public override Control IdentifyControl
        {
            get
            {
                Image identifyImage=null;
                string identifyString;
                
                // The check picks between the c5 and c7 images, while the instruction text is the
                // same in both branches.
                if (Proxies.Contains("quasario_touchscreen_c5"))
                {
                    // Each read of this property loads a new Image from the embedded resource.
                    identifyImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream(@"quasario_touchscreen_c57.res.touchscreen_identify_c5.gif"));                    
                    identifyString = @"Press the right-most button on the bottom edge of the In-Wall Touch Screen, or type the network address below.";
                }
                else
                {
                    identifyImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream(@"quasario_touchscreen_c57.res.touchscreen_identify_c7.gif"));                    
                    identifyString = @"Press the right-most button on the bottom edge of the In-Wall Touch Screen, or type the network address below.";
                }
                return new IdentifyControl(identifyImage, identifyString);
            }

        }
    }
}
