// The settings MenuForm keeps between runs: the device list layout, e-mail options, update
// locations and window placement.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace garvador
{
	/// <summary>
	/// The update manager's settings: named values kept in an XML file, the "SettingsPath" of the
	/// "UpdateManager" configuration section (relative to FileManager.AppDataPath). Without that
	/// setting they live in memory only.
	/// </summary>
	public class UpdateManagerSettings
	{
		public static readonly UpdateManagerSettings Instance = new UpdateManagerSettings();

		private readonly string m_path;
		private readonly Hashtable m_settings = new Hashtable();

		private UpdateManagerSettings()
		{
			NameValueCollection config = (NameValueCollection)ConfigurationManager.GetSection("UpdateManager");
			if (config != null && !String.IsNullOrEmpty(config["SettingsPath"]))
			{
				m_path = Path.Combine(Quasario.Client.FileManager.AppDataPath, config["SettingsPath"]);
			}
			LoadSettings();
		}

		/// <summary>
		/// The value stored under the name; null when there is none.
		/// </summary>
		public object this[string name]
		{
			get { return m_settings[name]; }
			set { m_settings[name] = value; }
		}

		// Each setting is an element named after it, its type in the type attribute and its value
		// XML-serialized inside. A file that cannot be read leaves the settings read so far.
		private void LoadSettings()
		{
			if (m_path == null || !File.Exists(m_path))
				return;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(m_path);
				foreach (XmlNode node in doc.SelectNodes("/settings/*"))
				{
					Type type = Type.GetType(node.Attributes["type"].Value);
					using (XmlNodeReader reader = new XmlNodeReader(node.FirstChild))
					{
						m_settings[node.Name] = new XmlSerializer(type).Deserialize(reader);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes the settings to the settings file, when there is one.
		/// </summary>
		public void SaveSettings()
		{
			if (m_path == null)
				return;
			try
			{
				using (XmlTextWriter writer = new XmlTextWriter(m_path, System.Text.Encoding.UTF8))
				{
					writer.Formatting = Formatting.Indented;
					writer.WriteStartElement("settings");
					foreach (DictionaryEntry entry in m_settings)
					{
						if (entry.Value == null)
							continue;
						writer.WriteStartElement((string)entry.Key);
						writer.WriteAttributeString("type", entry.Value.GetType().FullName);
						new XmlSerializer(entry.Value.GetType()).Serialize(writer, entry.Value);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
