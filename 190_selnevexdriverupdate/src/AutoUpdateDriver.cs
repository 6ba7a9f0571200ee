/*
 * Holds one driver entry read from XML. The constructor copies the non-empty filename, name,
 * model, manufacturer and version child elements into properties, and reads an "include" attribute
 * that defaults to true when it is absent. Display, hashing and equality all rest on Filename
 * alone, so two entries with the same file name count as the same driver.
 */
using System;
using System.Xml.Linq;

namespace selnevex_driverupdate
{
    public class AutoUpdateDriver
    {
        public string Filename { get; set;}
        public string Name { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Version { get; set; }
        public bool Include { get; set; }


        public AutoUpdateDriver()
        {

        }

        /// <summary>
        /// A null element gives an object with every string unset and Include false, because
        /// FromXml is skipped.
        /// </summary>
        public AutoUpdateDriver(XElement driverxml)
        {
            if (driverxml != null)
            {
                FromXml(driverxml);
            }
        }

        /// <summary>
        /// Returns null when the child is missing or its text is empty, so FromXml leaves that
        /// property untouched.
        /// </summary>
        private string getChildValue(XElement parent, string name)
        {
            string rfield = null;
             XElement element = parent.Element(name);
             if (element != null)
             {
                 string value = element.Value;

                 if (!string.IsNullOrEmpty(value))
                 {
                     rfield = value;
                 }
             }
             return rfield;
        }
        private void FromXml(XElement driverxml)
        {
            if (driverxml == null)
            {
                return;
            }

            string val = getChildValue(driverxml, "filename");
            if (!string.IsNullOrEmpty(val))
            {
                Filename = val;
            }
            val = getChildValue(driverxml, "name");
            if (!string.IsNullOrEmpty(val))
            {
                Name = val;
            }

            val = getChildValue(driverxml, "model");
            if (!string.IsNullOrEmpty(val))
            {
                Model = val;
            }

            val = getChildValue(driverxml, "manufacturer");
            if (!string.IsNullOrEmpty(val))
            {
                Manufacturer = val;
            }

            val = getChildValue(driverxml, "version");
            if (!string.IsNullOrEmpty(val))
            {
                Version = val;
            }

            // It's possible that we don't have this field (likely if we haven't managed drivers yet).
            // so therefore, it'll be true by default
            if (driverxml.Attribute("include") == null)
            {
                Include = true;
                return;
            }
            else
            {
                XAttribute include = driverxml.Attribute("include");
                if (include != null)
                {
                    val = include.Value;

                    // An attribute that is present but empty leaves Include false, unlike a
                    // missing attribute, which gives true.
                    if (!string.IsNullOrEmpty(val))
                    {
                        // Accepts "true" or "false" in any letter case; other text such as "1"
                        // throws FormatException out of the constructor.
                        Include = Convert.ToBoolean(val);
                    }
                }
            }
        }
        
        public override string ToString()
        {
            return this.Filename;
        }

        public override int GetHashCode()
        {
            // Hashes only Filename, matching Equals, so equal entries land in the same bucket.
            return this.Filename.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Ordinal, case-sensitive comparison, so "Driver.c4z" and "driver.c4z" are not equal.
            return Filename.Equals(((AutoUpdateDriver)obj).Filename);
        }
    }
}
