/*
 * Reads the BUTTON_INFO child elements of a given XML node into a list of button descriptions.
 * Each description holds a name and on and off colors, which Utility.stringToColor converts from
 * text. Parse clears Values first, so each call replaces the earlier result rather than adding to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace light_v2
{
    public class ButtonListInfoParser
    {
        /// <summary>
        ///  Logging
        /// </summary>
        protected static readonly IConfiguredLogger log = Quasario.Common.C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public List<Buttons.ButtonInfo> Values { get; private set; } = new List<Buttons.ButtonInfo>();

        public bool Parse(XmlNode xmlNode)
        {
            Int32 index = 0;
            this.Values.Clear();

            XmlNodeList buttonNodeList = xmlNode.SelectNodes("BUTTON_INFO");
            foreach (XmlNode child in buttonNodeList)
            {
                Buttons.ButtonInfo info = new Buttons.ButtonInfo();

                //Parse xml files
                XmlNode name = child.SelectSingleNode("NAME");
                // NAME, ON_COLOR and OFF_COLOR must all be present. SelectSingleNode returns null
                // for a missing child, and reading InnerXml on null throws, which ends the parse.
                info.name = name.InnerXml;

                XmlNode onColor = child.SelectSingleNode("ON_COLOR");
                info.onColor = Utility.stringToColor(onColor.InnerXml);

                XmlNode offColor = child.SelectSingleNode("OFF_COLOR");
                info.offColor = Utility.stringToColor(offColor.InnerXml);

                this.Values.Add(info);
                index++;
            }
            return true;
        }

    }
}
