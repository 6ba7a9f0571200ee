using System;
using System.Xml;

namespace light_v2
{
    /// <summary>
    /// Provides methods to read strongly typed data from XML files.
    /// </summary>
    public class XmlParseHelper
    {
        /// <summary>
        /// Read a decimal from an XmlNode
        /// </summary>
        /// <param name="node">The XmlNode to read from</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="defaultValue">The default value to return if the attribute doesn't exist or a conversion couldn't be performed</param>
        /// <returns></returns>
        public static decimal DecimalFromAttribute(XmlNode node, string attributeName, decimal defaultValue)
        {
            // A node with no attributes, such as a text node, gives null from Attributes and would
            // throw here; every reader in this class shares that rule.
            XmlAttribute attrib = node.Attributes[attributeName];
            if (attrib != null)
            {
                decimal d;
                // InvariantCulture makes "1.5" parse the same on every machine, and
                // NumberStyles.Any also accepts currency signs, thousands separators and
                // exponents, so "1,000" reads as 1000.
                if (Decimal.TryParse(attrib.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
            }
            // A missing attribute and a value that does not parse both give the default, so
            // callers cannot tell the two apart.
            return defaultValue;
        }

        /// <summary>
        /// Read a 32-bit integer from an XmlNode
        /// </summary>
        /// <param name="node">The XmlNode to read from</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="defaultValue">The default value to return if the attribute doesn't exist or a conversion couldn't be performed</param>
        /// <returns></returns>
        public static int Int32FromAttribute(XmlNode node, string attributeName, int defaultValue)
        {
            XmlAttribute attrib = node.Attributes[attributeName];
            if (attrib != null)
            {
                int i;
                // This uses the current culture and integer styles only, so "1.0", "1e3" or a
                // value beyond the Int32 range gives the default.
                if (Int32.TryParse(attrib.Value, out i))
                {
                    return i;
                }
            }
            return defaultValue;
        }


        /// <summary>
        /// Read an unsigned 32-bit integer from an XmlNode
        /// </summary>
        /// <param name="node">The XmlNode to read from</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="defaultValue">The default value to return if the attribute doesn't exist or a conversion couldn't be performed</param>
        /// <returns></returns>
        public static uint UInt32FromAttribute(XmlNode node, string attributeName, uint defaultValue)
        {
            XmlAttribute attrib = node.Attributes[attributeName];
            if (attrib != null)
            {
                uint i;
                // A negative value such as "-1" does not parse as unsigned, so it gives the
                // default rather than wrapping round.
                if (UInt32.TryParse(attrib.Value, out i))
                {
                    return i;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Read a boolean from an XmlNode
        /// </summary>
        /// <param name="node">The XmlNode to read from</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="defaultValue">The default value to return if the attribute doesn't exist or a conversion couldn't be performed</param>
        /// <returns></returns>
        public static bool BoolFromAttribute(XmlNode node, string attributeName, bool defaultValue)
        {
            XmlAttribute attrib = node.Attributes[attributeName];
            if (attrib != null)
            {
                bool b;
                // Only "true" or "false" parse, in any case and with surrounding spaces; "1", "0",
                // "yes" and "no" all give the default.
                if (Boolean.TryParse(attrib.Value, out b))
                {
                    return b;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Read a double from an XmlNode
        /// </summary>
        /// <param name="node">The XmlNode to read from</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="defaultValue">The default value to return if the attribute doesn't exist or a conversion couldn't be performed</param>
        /// <returns></returns>
        public static double DoubleFromAttribute(XmlNode node, string attributeName, double defaultValue)
        {
            XmlAttribute attrib = node.Attributes[attributeName];
            if (attrib != null)
            {
                double d;
                // As with decimals, InvariantCulture makes the dot the only decimal separator, so
                // "2,5" reads as 25 rather than 2.5.
                if (Double.TryParse(attrib.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Read an integer from an XmlNode
        /// </summary>
        /// <param name="node">The XmlNode to read from</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="defaultValue">The default value to return if the attribute doesn't exist or a conversion couldn't be performed</param>
        /// <returns></returns>
        public static int IntFromAttribute(XmlNode node, string attributeName, int defaultValue)
        {
            XmlAttribute attrib = node.Attributes[attributeName];
            if (attrib != null)
            {
                int i;
                // This reads exactly as Int32FromAttribute does, so a change to one should be made
                // to both.
                if (Int32.TryParse(attrib.Value, out i))
                {
                    return i;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Read a string from an XmlNode
        /// </summary>
        /// <param name="node">The XmlNode to read from</param>
        /// <param name="attributeName">The attribute name to read</param>
        /// <param name="defaultValue">The default value to return if the attribute doesn't exist or a conversion couldn't be performed</param>
        /// <returns></returns>
        public static string StringFromAttribute(XmlNode node, string attributeName, string defaultValue)
        {
            XmlAttribute attrib = node.Attributes[attributeName];
            if (attrib != null)
            {
                // The attribute text is returned as it is, so an empty value gives an empty string
                // and not the default.
                return attrib.Value;
            }
            return defaultValue;
        }
    }
}
