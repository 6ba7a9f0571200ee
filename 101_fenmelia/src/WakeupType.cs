/*
 * Holds the settings of a wakeup made of two scenes, each with media, light, temperature and macro
 * parts, and converts the wakeup to and from a fixed XML layout. Wakeup.ToXml walks both scenes
 * and writes each setting as a child element, with booleans as "1"/"0" and the temperature type as
 * its integer value. Wakeup.FromXml reads the same element paths back through the internal
 * XmlConvert helpers. Those helpers turn a missing or empty element into 0, false or an empty
 * string, so partial XML loads without a format error.
 */
#region Imports

namespace fenmelia
{
	using Quasario.Common;
	using Quasario.Designer.Controls;
	using System;
	using System.IO;
	using System.Xml;

	#endregion // Imports

	/// <summary>
	/// Summary description for WakeupType.
	/// </summary>
	public class MacroSettings
	{
		public bool Enabled;
		/// <summary>
		/// FromXml also assigns -1 when the macroid element is absent, so a fresh object and one
		/// loaded without that element hold the same id.
		/// </summary>
		public int ID = -1;
	}

	public class MediaSettings
	{
		public bool Enabled;
		public int VolumeLevel;
		public bool Repeat;
		public bool Shuffle;
		public MediaInfo MediaInfo;
	}

	public class LightSettings
	{
		public bool Enabled;
		public int Level;
		/// <summary>
		/// These defaults only hold for a newly built object: FromXml overwrites them with 0 when
		/// their elements are missing, because XmlConvert.ToInt32 returns 0 for an absent node.
		/// </summary>
		public int RampRate = 2;
		public int TimeType = 2;
	}

	public class TemperatureSettings
	{
		public bool Enabled;
		public TemperatureType Type;
		public int Offset;
		public int FirstSetPoint = 50;
		public int SecondSetPoint = 50;
	}

	public class Scene
	{
		public string ID;
		public MediaSettings Media = new MediaSettings();
		public LightSettings Light = new LightSettings();
		public TemperatureSettings Temperature = new TemperatureSettings();
		public MacroSettings Macro = new MacroSettings();
	}

	/// <summary>
	/// ToXml and FromXml share every element path, so renaming or adding an element in one must be
	/// mirrored in the other, or that value silently loads as 0 or false.
	/// </summary>
	public class Wakeup
	{
		public int ID;
		public string Name;
		public bool SecondSceneEnabled;
		/// <summary>
		/// Serialized under delay/timerate rather than directly under the root.
		/// </summary>
		public int SecondSceneDelay = 1;
		/// <summary>
		/// Both scenes and their nested settings are created up front, so ToXml and FromXml
		/// dereference them without null checks; only MediaInfo can be null.
		/// </summary>
		public Scene FirstScene = new Scene();
		public Scene SecondScene = new Scene();
		
		/// <summary>
		/// convert the object to XML
		/// </summary>
		/// <returns></returns>
		public string ToXml()
		{
			// No WriteStartDocument is called, so the result is a bare element fragment with no
			// XML declaration.
			StringWriter sw = new StringWriter();
			XmlTextWriter xml = new XmlTextWriter(sw);

			// start
			xml.WriteStartElement("scene");
			// The root element is named "scene" even though it holds the whole wakeup, and
			// Wakeup.ID travels as "sceneid".
			xml.WriteElementString("sceneid", this.ID.ToString());
			xml.WriteElementString("name", this.Name);
			xml.WriteElementString("scene2enabled", (this.SecondSceneEnabled ? "1" : "0"));
			xml.WriteStartElement("delay");
			xml.WriteElementString("timerate", this.SecondSceneDelay.ToString());
			xml.WriteEndElement();
			xml.WriteStartElement("scene1");
			xml.WriteStartElement("media");
			xml.WriteElementString("enabled", (this.FirstScene.Media.Enabled ? "1" : "0"));
			xml.WriteStartElement("var");
			// WriteRaw inserts Variable unescaped, so it has to be well-formed XML already;
			// FromXml reads it back through InnerXml. A null MediaInfo yields an empty var
			// element, which FromXml skips.
			xml.WriteRaw(this.FirstScene.Media.MediaInfo != null ? this.FirstScene.Media.MediaInfo.Variable : "");
			xml.WriteEndElement();
			xml.WriteElementString("repeat", (this.FirstScene.Media.Repeat ? "1" : "0"));
			xml.WriteElementString("shuffle", (this.FirstScene.Media.Shuffle ? "1" : "0"));
			xml.WriteElementString("volume", this.FirstScene.Media.VolumeLevel.ToString());
			xml.WriteEndElement();
			xml.WriteStartElement("light");
			xml.WriteElementString("enabled", (this.FirstScene.Light.Enabled ? "1" : "0"));
			xml.WriteElementString("ramplevel", this.FirstScene.Light.Level.ToString());
			xml.WriteElementString("ramprate", this.FirstScene.Light.RampRate.ToString());
			xml.WriteElementString("timetype", this.FirstScene.Light.TimeType.ToString());
			xml.WriteEndElement();
			xml.WriteStartElement("temp");
			xml.WriteElementString("enabled", (this.FirstScene.Temperature.Enabled ? "1" : "0"));
			// The enum goes out as its underlying integer, for example a value of 2 is written
			// "2", and FromXml casts that integer back.
			xml.WriteElementString("type", ((int)this.FirstScene.Temperature.Type).ToString());
			xml.WriteElementString("firstpoint", this.FirstScene.Temperature.FirstSetPoint.ToString());
			xml.WriteElementString("secondpoint", this.FirstScene.Temperature.SecondSetPoint.ToString());
			// Scene one writes and reads its offset as "offset", scene two as "offsetminutes".
			xml.WriteElementString("offset", this.FirstScene.Temperature.Offset.ToString());
			xml.WriteEndElement();
			xml.WriteStartElement("macro");
			xml.WriteElementString("enabled", (this.FirstScene.Macro.Enabled ? "1" : "0"));
			xml.WriteElementString("macroid", this.FirstScene.Macro.ID.ToString());
			xml.WriteEndElement();
			xml.WriteEndElement();
			// Scene two is always written, even when SecondSceneEnabled is false, so its settings
			// survive a round-trip.
			xml.WriteStartElement("scene2");
			xml.WriteStartElement("media");
			xml.WriteElementString("enabled", (this.SecondScene.Media.Enabled ? "1" : "0"));
			xml.WriteStartElement("var");
			xml.WriteRaw(this.SecondScene.Media.MediaInfo != null ? this.SecondScene.Media.MediaInfo.Variable : "");
			xml.WriteEndElement();
			xml.WriteElementString("repeat", (this.SecondScene.Media.Repeat ? "1" : "0"));
			xml.WriteElementString("shuffle", (this.SecondScene.Media.Shuffle ? "1" : "0"));
			xml.WriteElementString("volume", this.SecondScene.Media.VolumeLevel.ToString());
			xml.WriteEndElement();
			xml.WriteStartElement("light");
			xml.WriteElementString("enabled", (this.SecondScene.Light.Enabled ? "1" : "0"));
			xml.WriteElementString("ramplevel", this.SecondScene.Light.Level.ToString());
			xml.WriteElementString("ramprate", this.SecondScene.Light.RampRate.ToString());
			xml.WriteElementString("timetype", this.SecondScene.Light.TimeType.ToString());
			xml.WriteEndElement();
			xml.WriteStartElement("temp");
			xml.WriteElementString("enabled", (this.SecondScene.Temperature.Enabled ? "1" : "0"));
			xml.WriteElementString("type", ((int)this.SecondScene.Temperature.Type).ToString());
			xml.WriteElementString("firstpoint", this.SecondScene.Temperature.FirstSetPoint.ToString());
			xml.WriteElementString("secondpoint", this.SecondScene.Temperature.SecondSetPoint.ToString());
			xml.WriteElementString("offsetminutes", this.SecondScene.Temperature.Offset.ToString());
			xml.WriteEndElement();
			xml.WriteStartElement("macro");
			xml.WriteElementString("enabled", (this.SecondScene.Macro.Enabled ? "1" : "0"));
			xml.WriteElementString("macroid", this.SecondScene.Macro.ID.ToString());
			xml.WriteEndElement();
			xml.WriteEndElement();
			xml.WriteEndElement();
			// Closing flushes the writer into sw, which must happen before sw.ToString so all
			// buffered output reaches the returned string.
			xml.Close();

			return sw.ToString();
		}

		/// <summary>
		/// populate the object from XML
		/// </summary>
		/// <param name="node">the xml in the form generated in ToXml().</param>
		/// <returns></returns>
		public string FromXml(XmlNode node)
		{
			this.ID = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("sceneid"));
			this.Name = fenmelia.XmlConvert.ToText(node.SelectSingleNode("name"));
			this.SecondSceneEnabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene2enabled"));
			this.SecondSceneDelay = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("delay/timerate"));
			this.FirstScene.Media.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene1/media/enabled"));
			XmlNode var = node.SelectSingleNode("scene1/media/var");

			// When var is missing or empty, MediaInfo keeps whatever it already held rather than
			// being reset to null; a new MediaInfo is built only for non-empty content.
			if (var != null && var.InnerXml != "")
			{
				this.FirstScene.Media.MediaInfo = new MediaInfo();
				this.FirstScene.Media.MediaInfo.FromXml(var.InnerXml);
			}

			this.FirstScene.Media.Repeat = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene1/media/repeat"));
			this.FirstScene.Media.Shuffle = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene1/media/shuffle"));
			this.FirstScene.Media.VolumeLevel = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/media/volume"));
			this.FirstScene.Light.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene1/light/enabled"));
			this.FirstScene.Light.Level = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/light/ramplevel"));
			this.FirstScene.Light.RampRate = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/light/ramprate"));
			this.FirstScene.Light.TimeType = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/light/timetype"));
			this.FirstScene.Temperature.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene1/temp/enabled"));
			this.FirstScene.Temperature.Type = (TemperatureType)fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/temp/type"));
			this.FirstScene.Temperature.FirstSetPoint = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/temp/firstpoint"));
			this.FirstScene.Temperature.SecondSetPoint = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/temp/secondpoint"));
			this.FirstScene.Temperature.Offset = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene1/temp/offset"));
			this.FirstScene.Macro.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene1/macro/enabled"));
			XmlNode macroNode = node.SelectSingleNode("scene1/macro/macroid");
			// An absent macroid gives -1, matching the field default, while a present but empty
			// one gives 0 through ToInt32.
			this.FirstScene.Macro.ID = macroNode != null ? fenmelia.XmlConvert.ToInt32(macroNode) : -1;

			this.SecondScene.Media.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene2/media/enabled"));
			var = node.SelectSingleNode("scene2/media/var");

			if (var != null && var.InnerXml != "")
			{
				this.SecondScene.Media.MediaInfo = new MediaInfo();
				this.SecondScene.Media.MediaInfo.FromXml(var.InnerXml);
			}

			this.SecondScene.Media.Repeat = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene2/media/repeat"));
			this.SecondScene.Media.Shuffle = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene2/media/shuffle"));
			this.SecondScene.Media.VolumeLevel = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/media/volume"));
			this.SecondScene.Light.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene2/light/enabled"));
			this.SecondScene.Light.Level = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/light/ramplevel"));
			this.SecondScene.Light.RampRate = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/light/ramprate"));
			this.SecondScene.Light.TimeType = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/light/timetype"));
			this.SecondScene.Temperature.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene2/temp/enabled"));
			this.SecondScene.Temperature.Type = (TemperatureType)fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/temp/type"));
			this.SecondScene.Temperature.FirstSetPoint = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/temp/firstpoint"));
			this.SecondScene.Temperature.SecondSetPoint = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/temp/secondpoint"));
			this.SecondScene.Temperature.Offset = fenmelia.XmlConvert.ToInt32(node.SelectSingleNode("scene2/temp/offsetminutes"));
			this.SecondScene.Macro.Enabled = fenmelia.XmlConvert.ToBoolean(node.SelectSingleNode("scene2/macro/enabled"));
			macroNode = node.SelectSingleNode("scene2/macro/macroid");
			this.SecondScene.Macro.ID = macroNode != null ? fenmelia.XmlConvert.ToInt32(macroNode) : -1;
			// Every path through the method returns an empty string.
			return "";
		}
	}

	/// <summary>
	/// Null-tolerant readers used by Wakeup.FromXml: each maps a missing node to a default instead
	/// of throwing.
	/// </summary>
	internal class XmlConvert
	{
		/// <summary>
		/// Trimming means surrounding whitespace in the XML does not affect the value; a null node
		/// yields an empty string.
		/// </summary>
		public static string ToText(XmlNode node)
		{
			if (node != null)
				return node.InnerText.Trim();

			return "";
		}

		/// <summary>
		/// Examples: " 42 " gives 42, an empty or missing element gives 0, and "abc" gives 0
		/// through the FormatException handler. A number outside the int range, such as
		/// "99999999999", raises OverflowException, which is not caught here and reaches the
		/// caller.
		/// </summary>
		public static int ToInt32(XmlNode node)
		{
			try
			{
				string s = XmlConvert.ToText(node);
				return s.Length > 0 ? Convert.ToInt32(s) : 0;
			
			}
			catch (System.FormatException)
			{
				return 0;
			}
		}

		/// <summary>
		/// "1" and "0", the forms ToXml writes, are checked first; other text goes to
		/// Convert.ToBoolean, which accepts "True" or "false" in any case. Text such as "yes"
		/// throws FormatException and becomes false, as does an empty or missing element.
		/// </summary>
		public static bool ToBoolean(XmlNode node)
		{
			try
			{
				string s = XmlConvert.ToText(node);

				if (s == "1")
					return true;
				else if (s == "0")
					return false;

				return s.Length > 0 ? Convert.ToBoolean(s) : false;
			
			}
			catch (System.FormatException)
			{
				return false;
			}
		}
	}
}
