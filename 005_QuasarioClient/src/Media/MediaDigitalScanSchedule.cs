using System;
using System.Collections.Generic;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// When the Director scans the digital media devices by itself, which devices, and how
	/// (MediaManager.GetDigitalScanSchedule, SetDigitalScanSchedule). A new schedule scans never,
	/// once a day, at midnight, no device. XML:
	/// &lt;schedule&gt;&lt;mode/&gt;&lt;frequency/&gt;&lt;days/&gt;&lt;timeofday/&gt;&lt;devices&gt;&lt;id/&gt;...&lt;/devices&gt;
	/// &lt;audioextensions&gt;&lt;ext/&gt;...&lt;/audioextensions&gt;&lt;videoextensions/&gt;&lt;uselookup/&gt;... &lt;/schedule&gt;.
	/// </summary>
	public class MediaDigitalScanSchedule
	{
		public enum ScheduleMode
		{
			None,
			/// <summary>Every Frequency hours.</summary>
			Hourly,
			/// <summary>Every Frequency days on the DaysOfWeek, at TimeOfDay.</summary>
			Daily
		}

		[Flags]
		public enum Days
		{
			None = 0,
			Sunday = 0x01,
			Monday = 0x02,
			Tuesday = 0x04,
			Wednesday = 0x08,
			Thursday = 0x10,
			Friday = 0x20,
			Saturday = 0x40
		}

		public ScheduleMode Mode = ScheduleMode.None;
		/// <summary>
		/// Hours (Hourly) or days (Daily) between scans.
		/// </summary>
		public int Frequency = 1;
		public Days DaysOfWeek = Days.None;
		public TimeSpan TimeOfDay = TimeSpan.Zero;
		public List<int> DeviceIds = new List<int>();
		public List<string> AudioExtensions = new List<string>();
		public List<string> VideoExtensions = new List<string>();
		public bool UseMediaLookup;
		public bool SetImageFromLookup;
		public bool RemoveStaleMedia;
		public bool SyncFromTags;
		public bool Playlists;
		public bool iTunes;
		public bool mqaEnabled;

		internal string ToXml()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("schedule");
			Add(root, "mode", Mode.ToString());
			Add(root, "frequency", Frequency.ToString());
			Add(root, "days", ((int)DaysOfWeek).ToString());
			Add(root, "timeofday", ((long)TimeOfDay.TotalSeconds).ToString());
			XmlElement devices = Add(root, "devices", null);
			foreach (int id in DeviceIds)
			{
				Add(devices, "id", id.ToString());
			}
			XmlElement audio = Add(root, "audioextensions", null);
			foreach (string ext in AudioExtensions)
			{
				Add(audio, "ext", ext);
			}
			XmlElement video = Add(root, "videoextensions", null);
			foreach (string ext in VideoExtensions)
			{
				Add(video, "ext", ext);
			}
			Add(root, "uselookup", UseMediaLookup.ToString());
			Add(root, "setimagefromlookup", SetImageFromLookup.ToString());
			Add(root, "removestale", RemoveStaleMedia.ToString());
			Add(root, "syncfromtags", SyncFromTags.ToString());
			Add(root, "playlists", Playlists.ToString());
			Add(root, "itunes", iTunes.ToString());
			Add(root, "mqa", mqaEnabled.ToString());
			return root.OuterXml;
		}

		private static XmlElement Add(XmlElement parent, string name, string text)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(name);
			if (text != null)
			{
				element.InnerText = text;
			}
			parent.AppendChild(element);
			return element;
		}

		/// <summary>
		/// The schedule a &lt;schedule&gt; element holds; a new schedule for null.
		/// </summary>
		internal static MediaDigitalScanSchedule FromXml(XmlNode node)
		{
			MediaDigitalScanSchedule schedule = new MediaDigitalScanSchedule();
			if (node == null)
			{
				return schedule;
			}
			string mode = XmlConvert.ToText(node["mode"]);
			foreach (ScheduleMode value in Enum.GetValues(typeof(ScheduleMode)))
			{
				if (value.ToString() == mode)
				{
					schedule.Mode = value;
				}
			}
			if (node["frequency"] != null)
			{
				schedule.Frequency = XmlConvert.ToInt(node["frequency"]);
			}
			schedule.DaysOfWeek = (Days)(XmlConvert.ToInt(node["days"]) & 0x7F);
			schedule.TimeOfDay = TimeSpan.FromSeconds(XmlConvert.ToInt(node["timeofday"]));
			if (node["devices"] != null)
			{
				foreach (XmlNode id in node["devices"].SelectNodes("id"))
				{
					schedule.DeviceIds.Add(XmlConvert.ToInt(id));
				}
			}
			if (node["audioextensions"] != null)
			{
				foreach (XmlNode ext in node["audioextensions"].SelectNodes("ext"))
				{
					schedule.AudioExtensions.Add(ext.InnerText);
				}
			}
			if (node["videoextensions"] != null)
			{
				foreach (XmlNode ext in node["videoextensions"].SelectNodes("ext"))
				{
					schedule.VideoExtensions.Add(ext.InnerText);
				}
			}
			schedule.UseMediaLookup = XmlConvert.ToBoolean(node["uselookup"]);
			schedule.SetImageFromLookup = XmlConvert.ToBoolean(node["setimagefromlookup"]);
			schedule.RemoveStaleMedia = XmlConvert.ToBoolean(node["removestale"]);
			schedule.SyncFromTags = XmlConvert.ToBoolean(node["syncfromtags"]);
			schedule.Playlists = XmlConvert.ToBoolean(node["playlists"]);
			schedule.iTunes = XmlConvert.ToBoolean(node["itunes"]);
			schedule.mqaEnabled = XmlConvert.ToBoolean(node["mqa"]);
			return schedule;
		}
	}
}
