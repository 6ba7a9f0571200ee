using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer
{
    /// <summary>
    /// Manages user-level storage of values. This class uses XML to store the
    /// values and uses the .NET Framework XML Serialization to read/write
    /// any .NET Framework object that an be serialized.
    /// </summary>
    public class ApplicationSettings
    {
        #region Private Attributes

        /// <summary>
        /// Storage for the setting values.
        /// </summary>
        private Hashtable m_settingsTable;

        private string m_path;

        #endregion Private Attributes

        #region Instance

        public static readonly ApplicationSettings Instance = new ApplicationSettings();

        #endregion Instance

        #region Private Methods

        /// <summary>
        /// Initialize with the user level store.
        /// </summary>
        private ApplicationSettings()
        {
            // Load the configuration section
            NameValueCollection config = (NameValueCollection)ConfigurationManager.GetSection("AppSettings");
            if (config != null)
            {
                // Without an AppSettings section the path stays null and load, save and erase all
                // do nothing.
                m_path = Path.Combine(FileManager.AppDataPath, config["Path"]);
            }
            else
            {
                m_path = null;
            }

            // The table must exist before loading, since a missing or unreadable file leaves it
            // empty rather than null.
            m_settingsTable = new Hashtable();
            ReLoadSettings();
        }

        #endregion Private Methods

        #region Public Methods

        public void ReLoadSettings()
        {
            if (String.IsNullOrEmpty(m_path))
            {
                return;
            }

            XmlTextReader reader = null;

            try
            {
                if (System.IO.File.Exists(m_path))
                {
                    // The reader is opened before the try body can fail, so the finally block
                    // closes it even when parsing throws.
                    reader = new XmlTextReader(m_path);
                    // DTDs are refused and no resolver is set, so the file cannot pull in external
                    // entities or other files.
                    reader.DtdProcessing = DtdProcessing.Prohibit;
                    reader.XmlResolver = null;
                    XmlDocument root = new XmlDocument();
                    root.XmlResolver = null;
                    root.Load(reader);

                    XmlNode settings = root.SelectSingleNode("./settings");

                    if (settings != null)
                    {
                        // Load all serialized values into memory
                        foreach (XmlNode entry in settings.ChildNodes)
                        {
                            string name = entry.Name;
                            // An entry without a type attribute throws here, and the catch below
                            // then abandons every entry after it.
                            string typename = entry.Attributes["type"].Value;

                            XmlTextReader read = new XmlTextReader(entry.InnerXml, XmlNodeType.Element, null);
                            read.DtdProcessing = DtdProcessing.Prohibit;
                            read.XmlResolver = null;
                            // The stored type name must resolve through Type.GetType; a null type
                            // makes the serializer throw and ends the whole load.
                            XmlSerializer serializer = new XmlSerializer(Type.GetType(typename));
                            Object o = serializer.Deserialize(read);

                            // Old controller entries are not kept in the table; they are merged
                            // into the newer controller list, adding only names it lacks, so
                            // existing entries win over saved ones.
                            if (name == "UserControllers")
                            {
                                ControllerList controllerList = (ControllerList)o;
                                Controls.ControllerList ccl = Controls.ControllerList.Load();
                                foreach (ControllerLocation cl in controllerList)
                                    if (!ccl.ContainsKey(cl.Name))
                                        ccl[cl.Name] = new Controls.ControllerLocation(cl.Name, cl.Address);
                                // The merged list is saved on every load that meets this entry,
                                // and the entry stays in the file until the settings are saved
                                // again.
                                Controls.ControllerList.Save(ccl);
                            }
                            else
                                m_settingsTable[name] = o;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // we could not load the file, don't worry about it.
                // when we go to save the settings,
                // the file will automatically be recreated.
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary> Setting a value </summary>
        public object this[string name]
        {
            get { return m_settingsTable[name]; }
            set { m_settingsTable[name] = value; }
        }

        /// <summary> Save all values out to the file. </summary>
        public void SaveSettings()
        {
            if (String.IsNullOrEmpty(m_path))
            {
                return;
            }

            XmlTextWriter writer = null;

            try
            {
                // The file is overwritten from the start, so anything not in the table is lost; a
                // failure part way leaves a partial file.
                writer = new XmlTextWriter(m_path, new System.Text.UTF8Encoding(false));
                writer.Formatting = Formatting.Indented;

                // Write the root element
                writer.WriteStartElement("settings");

                // Serialize each object with it's name and type for creation.
                IDictionaryEnumerator ide = m_settingsTable.GetEnumerator();
                while (ide.MoveNext())
                {
                    writer.WriteStartElement(ide.Key as string);
                    // The type name written here is what load passes to Type.GetType, so both
                    // sides must agree on it.
                    writer.WriteAttributeString("type", ide.Value.GetType().ToString());
                    // A null value throws here and the catch stops the save, leaving the rest
                    // unwritten.
                    XmlSerializer serializer = new XmlSerializer(ide.Value.GetType());
                    serializer.Serialize(writer, ide.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            catch (Exception)
            {
                // we could not save the file, don't worry about it.
                // nothing we can do
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Remove all data in the store.
        /// </summary>
        public void EraseSettings()
        {
            if (String.IsNullOrEmpty(m_path))
            {
                return;
            }

            try
            {
                System.IO.File.Delete(m_path);
            }
            catch
            {
            }

            // Reloading after the delete reads nothing if it succeeded, and the table is emptied
            // first.
            m_settingsTable.Clear();
            ReLoadSettings();
        }

        #endregion Public Methods
    }
}
