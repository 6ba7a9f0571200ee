// The list of known Directors kept in the user's application data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Known Directors by name, saved as XML in the application data folder.
	/// </summary>
	public class ControllerList : Dictionary<string, ControllerLocation>
	{
		private const string FileName = "Controllers.xml";

		public ControllerList() : base(StringComparer.OrdinalIgnoreCase)
		{
		}

		private static string FilePath
		{
			get { return Path.Combine(FileManager.AppDataPath, FileName); }
		}

		/// <summary>
		/// The saved list; empty when there is none or it cannot be read.
		/// </summary>
		public static ControllerList Load()
		{
			var list = new ControllerList();
			try
			{
				if (File.Exists(FilePath))
				{
					var serializer = new XmlSerializer(typeof(List<ControllerLocation>));
					using (var stream = File.OpenRead(FilePath))
					{
						var locations = (List<ControllerLocation>)serializer.Deserialize(stream);
						foreach (ControllerLocation location in locations)
						{
							if (!string.IsNullOrEmpty(location.Name))
								list[location.Name] = location;
						}
					}
				}
			}
			catch (Exception)
			{
				// An unreadable file counts as no saved Directors.
			}
			return list;
		}

		/// <summary>
		/// Writes the list over the saved one.
		/// </summary>
		public static void Save(ControllerList list)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			var serializer = new XmlSerializer(typeof(List<ControllerLocation>));
			using (var stream = File.Create(FilePath))
			{
				serializer.Serialize(stream, new List<ControllerLocation>(list.Values));
			}
		}
	}
}
