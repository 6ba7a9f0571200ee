using System;
using System.Xml;
using Quasario.Common.Driver;
using System.Text.RegularExpressions;

namespace uibutton
{
    internal enum Command
    {
        Select
    }

    internal enum Event
    {
        Selected = 1
    }

    internal enum Variable
    {
        // Enum value starts at 0x03E8 and iterates upwards
        State = 1000
    }

    internal enum Conditional
    {
        IsState
    }

    internal enum ProxyConnection
    {
        // Enum value starts at 0x1389 and iterates upwards
        UIButton = 5001
    }

    /// <summary>
    /// Summary description for Driver.
    /// </summary>
    public class Driver : ProxyBase
    {
        /// <summary>
        /// "default" means no id filter, so any icon under display_icons can be chosen.
        /// </summary>
        private string _icon="default";
        private string _iconDescription="";

        public Driver() :
            base("2016212", "UIBUTTON", "uibutton")
        {
            // .ini file commands
            Commands.Add(new DriverCommand((int)Command.Select, Command.Select.ToString(), "Select the UI Button: NAME"));

            // Events
            Events.Add(new DriverEvent((int)Event.Selected, "UI Button selected", "When NAME is selected"));

            // Connections
            Connections.Add(new DriverConnection((int)ProxyConnection.UIButton, "UIButton", 2, true, "UIBUTTON"));


            // Variables
            RegisterDeviceDataHandler("icon", OnDriverData_StateChanged);
            RegisterDeviceDataHandler("icon_description", OnDriverData_DescChanged);
            // State is fetched at construction, so the first control built already shows an icon.
            GetState();
        }

        private void OnDriverData_StateChanged(string xml, XmlAttributeCollection Attributes)
        {
            _icon = xml;
            DoUpdateDisplay();
        }

        private void OnDriverData_DescChanged(string xml, XmlAttributeCollection Attributes)
        {
            _iconDescription = xml;
            DoUpdateDisplay();
        }

         public String icon
        {
            get
            {
                return _icon;
            }
        }
       
        public String iconDescription
        {
            get
            {
                return _iconDescription;
            }
        }
 


        public String getIconForSize(int pixelSize)
        {
            XmlNode cap = GetCapabilityNode("navigator_display_option");
            // Without the capability node the result is "", and callers treat that as nothing to
            // load.
            if (cap == null)
            {
                return "";
            }

            XmlNode iconNode;

            // With pixelSize 300, the first query takes the first Icon in document order that is
            // at least 300x300, not the smallest such one.
            if (_icon == null || _icon == "default")
            {
                iconNode = cap.SelectSingleNode("//display_icons/Icon[@width >= " + pixelSize +"][@height >=" +pixelSize +"]");
                // if we didn't find a icon that is pixelSize or larger x pixelSize or larger, retreat to just 1 pixel size or larger
                if(iconNode == null)
                {
                    // The fallback takes the first Icon below 300 in both width and height, so an
                    // icon that is at least 300 in only one dimension matches neither query.
                    iconNode = cap.SelectSingleNode("//display_icons/Icon[@width<" + pixelSize + "][@height <" + pixelSize + "]");
                }


            }
            else
            {
                // The id may sit on any element nested under display_icons, and its Icon children
                // are filtered by the same size rules.
                iconNode = cap.SelectSingleNode("//display_icons//*[@id='" + _icon + "']/Icon[@width >= " + pixelSize + "][@height >=" + pixelSize + "]");
                // if we didn't find a icon that is pixelSize or larger x pixelSize or larger, retreat to just 1 pixel size or larger
                if(iconNode == null)
                {
                    iconNode = cap.SelectSingleNode("//display_icons//*[@id='" + _icon + "']/Icon[@width<" + pixelSize + "][@height <" + pixelSize + "]");
                }
            }

            String iconURL = iconNode != null ? iconNode.FirstChild.Value : "";
            
            // need to regex out "controller:[0-9]*//"
            string strRegex = @"controller:([0-9]*)//";
            Match m = Regex.Match(iconURL, strRegex);
            if(m.Success)
            {
                string port = m.Groups[1].Value != "" ? ":" + m.Groups[1].Value : "";
                iconURL = Regex.Replace(iconURL, strRegex, "http://" + GetDirectorIP() + port +"/");
            }

            return iconURL;
        }

        public void Select()
        {
            SendCommandToDriver(Command.Select.ToString());
        }
        
        public void GetState()
        {
            string resultXml = SendRequestToDriver("GetState");
            // A null reply leaves both fields unchanged and skips the display update.
            if (resultXml == null)
                return;

            XmlDocument state = new XmlDocument();
            state.LoadXml(resultXml);
            XmlNodeList nl = state.GetElementsByTagName("icon");

            // A missing element keeps the current value, and an empty element resets it to
            // "default" or "".
            if (nl.Count > 0)
            {
                if (nl[0].FirstChild != null)
                {
                    _icon = nl[0].FirstChild.Value;
                }
                else
                {
                    _icon = "default";
                }
            }

            nl = state.GetElementsByTagName("icon_description");

             if (nl.Count > 0)
            {
                if (nl[0].FirstChild != null)
                {
                    _iconDescription = nl[0].FirstChild.Value;
                }
                else
                {
                    _iconDescription="";
                }
            }

            DoUpdateDisplay();
        }

        /// <summary>
        /// Controls for inserting code items into montage apps for this driver (when the driver is inserted in an app)
        /// </summary>
        public override System.Windows.Forms.Control CommandsControl
        {
            get
            {
                // Each get builds a fresh control bound to this driver.
                return new uibutton.CommandsControl(this);
            }
        }

        /// <summary>
        /// Controls for implementing driver events into montage apps for this driver (when the driver is inserted in an app)
        /// </summary>
        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new uibutton.EventsControl(this);
            }
        }

        /// <summary>
        /// The base control (facade) of the driver that will appear in Composer.
        /// </summary>
        public override System.Windows.Forms.Control ControlControl
        {
            get
            {
                return new uibutton.ControlControl(this);
            }
        }
    }
}
