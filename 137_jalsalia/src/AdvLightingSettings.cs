/*
 * Holds named settings in a process-wide singleton and saves them to an XML file. The file path
 * comes from the SettingsPath key of the AdvancedLightingScenes configuration section, joined to
 * the application data folder. Without that section the path is null and loading and saving do
 * nothing, so values live only in memory. Each setting is stored as an element named after its
 * key, with a type attribute and an XmlSerializer body, and ReLoadSettings reads that same shape
 * back.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace jalsalia
{
    class AdvLightingSettings
    {
        /// <summary>
        /// Created when the class is first used; the constructor reads the file once at that point.
        /// </summary>
        public static readonly AdvLightingSettings Instance = new AdvLightingSettings();

        private string m_path;
        /// <summary>
        /// Maps setting names to deserialized objects; reading a name that is not present returns
        /// null.
        /// </summary>
        private Hashtable m_settingsTable;

        // Default constructor
        private AdvLightingSettings()
        {
            System.Collections.Specialized.NameValueCollection localSettings = (System.Collections.Specialized.NameValueCollection) System.Configuration.ConfigurationManager.GetSection("AdvancedLightingScenes");

            if (localSettings != null)
            {
                m_path = System.IO.Path.Combine(Quasario.Client.FileManager.AppDataPath, localSettings["SettingsPath"]);
            }
            else
            {
                m_path = null;
            }

            m_settingsTable = new Hashtable();
            ReLoadSettings();
        }

        //
        // Loads settings in from disk.
        //
        public void ReLoadSettings()
        {
            //
            // If we don't have a path, don't even bother loading settings.
            //
            if (m_path != null)
            {
                XmlTextReader reader = null;

                try
                {
                    // A missing file leaves the table as it was.
                    if (System.IO.File.Exists(m_path))
                    {
                        reader = new XmlTextReader(m_path);
                        reader.XmlResolver = null;
                        XmlDocument doc = new XmlDocument();
                        doc.Load(reader);

                        XmlNode settingsnode = doc.SelectSingleNode("./settings");
                        if (settingsnode != null)
                        {
                            foreach (XmlNode node in settingsnode.ChildNodes)
                            {
                                // Parse out the name, type, and value
                                string name = node.Name;
                                // Any failure here, such as a child without a type attribute or a
                                // type name that Type.GetType cannot resolve, lands in the empty
                                // catch below. Entries read before the failure stay in the table
                                // and the rest are skipped.
                                string type = node.Attributes["type"].Value;

                                // Parse the object
                                XmlTextReader localReader = new XmlTextReader(node.InnerXml, XmlNodeType.Element, null);
                                localReader.XmlResolver = null;
                                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(System.Type.GetType(type));
                                object value = serializer.Deserialize(localReader);

                                // The table is not cleared first, so a reload overwrites keys
                                // found in the file but keeps any others already set.
                                m_settingsTable[name] = value;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (reader != null) 
                        reader.Close();
                }
            }
        }

        /*  Indexed on the name of the setting in question, and returns the value 
            associated with it. */
        public object this[string name]
        {
            get
            {
                return m_settingsTable[name];
            }
            set
            {
                m_settingsTable[name] = value;
            }
        }

        public void SaveSettings()
        {
            //
            // If we don't have a path, there's no point in saving settings.
            //
            if (m_path != null)
            {
                XmlTextWriter writer = null;

                try
                {
                    // Overwrites the whole file with the current table, encoded as UTF-8.
                    writer = new XmlTextWriter(m_path, new System.Text.UTF8Encoding(false));
                    writer.Formatting = System.Xml.Formatting.Indented;
                    writer.WriteStartElement("settings");

                    IDictionaryEnumerator iter = m_settingsTable.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        writer.WriteStartElement(iter.Key as string);
                        // ReLoadSettings passes this full type name to Type.GetType, so a saved
                        // string is read back as a string.
                        writer.WriteAttributeString("type", iter.Value.GetType().ToString());
                        // Each key must be a valid XML element name. An exception partway through,
                        // from a bad name or a value XmlSerializer cannot handle, is swallowed and
                        // the file is left as written up to that point.
                        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(iter.Value.GetType());
                        serializer.Serialize(writer, iter.Value);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (writer != null)
                        writer.Close();
                }
            }
        }
    }
}
