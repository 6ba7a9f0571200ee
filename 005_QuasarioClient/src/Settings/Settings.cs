using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client.Settings
{
	/// <summary>
	/// The user's settings, kept in settings.xml in the program's application data folder
	/// (FileManager.AppDataPath):
	///   &lt;settings&gt;&lt;setting name="DirectorPort"&gt;5020&lt;/setting&gt;
	///     &lt;setting name="DirectorsIP"&gt;&lt;item&gt;127.0.0.1&lt;/item&gt;&lt;/setting&gt; ...&lt;/settings&gt;
	/// A value is a text, or a list of items. Read once, on first use; written by Save.
	/// </summary>
	public sealed class Settings
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string FILE_NAME = "settings.xml";
		public const int DEFAULT_DIRECTOR_PORT = 5020;

		private static readonly Settings s_instance = new Settings(Path.Combine(FileManager.AppDataPath, FILE_NAME));

		private readonly object m_lock = new object();
		private readonly string m_path;
		private readonly Dictionary<string, string> m_values = new Dictionary<string, string>(StringComparer.Ordinal);
		private readonly Dictionary<string, StringCollection> m_lists = new Dictionary<string, StringCollection>(StringComparer.Ordinal);

		public static Settings Instance
		{
			get { return s_instance; }
		}

		public static Settings Default
		{
			get { return s_instance; }
		}

		private Settings(string path)
		{
			m_path = path;
			Load();
		}

		/// <summary>
		/// The file the settings are kept in.
		/// </summary>
		public string FilePath
		{
			get { return m_path; }
		}

		/// <summary>
		/// A text setting by name; null when it is not set. Setting null removes it.
		/// </summary>
		public string this[string name]
		{
			get
			{
				lock (m_lock)
				{
					string value;
					return m_values.TryGetValue(name, out value) ? value : null;
				}
			}
			set
			{
				lock (m_lock)
				{
					if (value == null)
					{
						m_values.Remove(name);
					}
					else
					{
						m_values[name] = value;
					}
				}
			}
		}

		/// <summary>
		/// The Director's TCP port; 5020 unless set.
		/// </summary>
		public int DirectorPort
		{
			get
			{
				int port;
				string text = this["DirectorPort"];
				return text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out port) && port > 0 && port < 65536
					? port : DEFAULT_DIRECTOR_PORT;
			}
			set { this["DirectorPort"] = value.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Names of the Directors connected to before, the same order as DirectorsIP.
		/// </summary>
		public StringCollection DirectorsHostname
		{
			get { return List("DirectorsHostname"); }
			set { SetList("DirectorsHostname", value); }
		}

		/// <summary>
		/// Addresses of the Directors connected to before, the same order as DirectorsHostname.
		/// </summary>
		public StringCollection DirectorsIP
		{
			get { return List("DirectorsIP"); }
			set { SetList("DirectorsIP", value); }
		}

		/// <summary>
		/// The saved column layout of the account list, as Base64 text.
		/// </summary>
		public string AccountListColumns
		{
			get { return this["AccountListColumns"] ?? ""; }
			set { this["AccountListColumns"] = value; }
		}

		internal StringCollection List(string name)
		{
			lock (m_lock)
			{
				StringCollection list;
				if (!m_lists.TryGetValue(name, out list))
				{
					list = new StringCollection();
					m_lists[name] = list;
				}
				return list;
			}
		}

		private void SetList(string name, StringCollection value)
		{
			lock (m_lock)
			{
				m_lists[name] = value ?? new StringCollection();
			}
		}

		/// <summary>
		/// Reads the file again, dropping unsaved changes. A missing or unreadable file gives no settings.
		/// </summary>
		public void Load()
		{
			lock (m_lock)
			{
				m_values.Clear();
				m_lists.Clear();
				if (!File.Exists(m_path))
				{
					return;
				}
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(m_path);
					foreach (XmlElement setting in doc.SelectNodes("/settings/setting"))
					{
						string name = setting.GetAttribute("name");
						if (name.Length == 0)
						{
							continue;
						}
						XmlNodeList items = setting.SelectNodes("item");
						if (setting.GetAttribute("list") == "true" || items.Count > 0)
						{
							StringCollection list = new StringCollection();
							foreach (XmlNode item in items)
							{
								list.Add(item.InnerText);
							}
							m_lists[name] = list;
						}
						else
						{
							m_values[name] = setting.InnerText;
						}
					}
				}
				catch (Exception ex)
				{
					log.Error("Unable to read the settings file " + m_path, ex);
				}
			}
		}

		/// <summary>
		/// Writes the settings to the file.
		/// </summary>
		public void Save()
		{
			lock (m_lock)
			{
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(m_path));
					XmlWriterSettings writerSettings = new XmlWriterSettings();
					writerSettings.Indent = true;
					string temp = m_path + ".tmp";
					using (XmlWriter writer = XmlWriter.Create(temp, writerSettings))
					{
						writer.WriteStartElement("settings");
						foreach (KeyValuePair<string, string> pair in m_values)
						{
							writer.WriteStartElement("setting");
							writer.WriteAttributeString("name", pair.Key);
							writer.WriteString(pair.Value);
							writer.WriteEndElement();
						}
						foreach (KeyValuePair<string, StringCollection> pair in m_lists)
						{
							writer.WriteStartElement("setting");
							writer.WriteAttributeString("name", pair.Key);
							writer.WriteAttributeString("list", "true");
							foreach (string item in pair.Value)
							{
								writer.WriteElementString("item", item);
							}
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
					if (File.Exists(m_path))
					{
						File.Delete(m_path);
					}
					File.Move(temp, m_path);
				}
				catch (Exception ex)
				{
					log.Error("Unable to write the settings file " + m_path, ex);
				}
			}
		}
	}
}
