// CommandCodeList, CommandCodeMacro, CommandCodeMacroList, Digit and MacroNames, the IR/serial codes and macros of a protocol driver.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Command codes by ID; an unknown ID gives null.
	/// </summary>
	public class CommandCodeList : DictionaryBase
	{
		public CommandCode this[int id]
		{
			get { return (CommandCode)Dictionary[id]; }
			set { Dictionary[id] = value; }
		}

		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		public ICollection Values
		{
			get { return Dictionary.Values; }
		}

		/// <summary>
		/// Adds the code under its ID, replacing one with the same ID.
		/// </summary>
		public void Add(CommandCode code)
		{
			Dictionary[code.ID] = code;
		}

		public bool Contains(int id)
		{
			return Dictionary.Contains(id);
		}

		public void Remove(int id)
		{
			Dictionary.Remove(id);
		}
	}

	/// <summary>
	/// A digit entry step of a macro: the macro's argument (for example CHANNEL) sent digit by
	/// digit, Length digits padded on the Align side, with InterDelay milliseconds between them.
	/// </summary>
	public class Digit
	{
		public Digit(string type, string length, int interDelay, string separator, string align)
		{
			Type = type;
			Length = length;
			InterDelay = interDelay;
			Separator = separator ?? "";
			Align = align;
		}

		public string Type { get; set; }
		public string Length { get; set; }
		public int InterDelay { get; set; }
		public string Separator { get; set; }
		public string Align { get; set; }

		public void ToXml(XmlWriter writer)
		{
			writer.WriteStartElement("digit");
			writer.WriteAttributeString("type", Type);
			writer.WriteAttributeString("length", Length);
			writer.WriteAttributeString("interdelay", InterDelay.ToString());
			writer.WriteAttributeString("separator", Separator);
			writer.WriteAttributeString("align", Align);
			writer.WriteEndElement();
		}

		public static Digit FromXml(XmlNode node)
		{
			int delay;
			int.TryParse(Attr(node, "interdelay"), out delay);
			return new Digit(Attr(node, "type"), Attr(node, "length"), delay, Attr(node, "separator"), Attr(node, "align"));
		}

		internal static string Attr(XmlNode node, string name)
		{
			XmlAttribute a = node.Attributes == null ? null : node.Attributes[name];
			return a == null ? "" : a.Value;
		}

		public override string ToString()
		{
			return Type;
		}
	}

	/// <summary>
	/// A named sequence sent for one command: command codes, digit entries, serial data and
	/// waits (a string of milliseconds).
	/// </summary>
	public class CommandCodeMacro
	{
		private readonly string m_name;
		private readonly ArrayList m_codes = new ArrayList();
		private int m_proxyBindingID = -1;

		public CommandCodeMacro(string name)
		{
			m_name = name;
		}

		public string Name
		{
			get { return m_name; }
		}

		private string m_displayName;

		/// <summary>
		/// The name shown to the installer; by default made from the macro's name.
		/// </summary>
		public string DisplayName
		{
			get { return m_displayName ?? MacroNames.GetDisplayName(m_name); }
			set { m_displayName = value; }
		}

		/// <summary>
		/// The proxy the macro belongs to, -1 for none.
		/// </summary>
		public int ProxyBindingID
		{
			get { return m_proxyBindingID; }
			set { m_proxyBindingID = value; }
		}

		public ArrayList Codes
		{
			get { return m_codes; }
		}

		public void Add(object code)
		{
			if (code != null)
				m_codes.Add(code);
		}

		public void Clear()
		{
			m_codes.Clear();
		}

		public override string ToString()
		{
			return DisplayName;
		}

		/// <summary>
		/// Writes the macro as stored in the configuration.
		/// </summary>
		public void ToXml(XmlWriter writer, ControlMethod controlMethod)
		{
			writer.WriteStartElement("macro");
			writer.WriteAttributeString("name", m_name);
			if (m_proxyBindingID != -1)
				writer.WriteAttributeString("proxybindingid", m_proxyBindingID.ToString());
			foreach (object code in m_codes)
			{
				if (code is CommandCode)
					((CommandCode)code).ToXml(writer, controlMethod, true);
				else if (code is Digit)
					((Digit)code).ToXml(writer);
				else if (code is SerialData)
					((SerialData)code).ToXml(writer);
				else if (code is string)
					writer.WriteElementString("wait", (string)code);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the macro's steps as full IR codes, so a controller can emit it: each command
		/// code is looked up in the driver (a code the driver lacks is skipped), waits become
		/// delay elements, digit entries are written as they are.
		/// </summary>
		public void toXmlIrCode(ProtocolBase driver, XmlWriter writer)
		{
			writer.WriteStartElement("irmacro");
			writer.WriteAttributeString("name", m_name);
			foreach (object code in m_codes)
			{
				if (code is CommandCode)
				{
					CommandCode full = driver.CommandCodes[((CommandCode)code).ID] ?? (CommandCode)code;
					full.ToXml(writer, ControlMethod.IR, false);
				}
				else if (code is Digit)
					((Digit)code).ToXml(writer);
				else if (code is string)
					writer.WriteElementString("delay", (string)code);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads a macro element; command code steps are resolved against the codes given.
		/// </summary>
		public static CommandCodeMacro FromXml(XmlNode node, CommandCodeList codes)
		{
			CommandCodeMacro macro = new CommandCodeMacro(Digit.Attr(node, "name"));
			int binding;
			if (int.TryParse(Digit.Attr(node, "proxybindingid"), out binding))
				macro.ProxyBindingID = binding;
			foreach (XmlNode child in node.ChildNodes)
			{
				switch (child.Name)
				{
					case "ircode":
					case "serialcode":
						XmlNode idNode = child.SelectSingleNode("id");
						int id;
						if (idNode != null && int.TryParse(idNode.InnerText, out id) && codes[id] != null)
							macro.Add(codes[id]);
						else
							macro.Add(new CommandCode(child));
						break;
					case "digit":
						macro.Add(Digit.FromXml(child));
						break;
					case "serialdata":
						SerialData data = new SerialData();
						data.FromXml(child);
						macro.Add(data);
						break;
					case "wait":
						macro.Add(child.InnerText);
						break;
				}
			}
			return macro;
		}
	}

	/// <summary>
	/// Macros by name.
	/// </summary>
	public class CommandCodeMacroList : DictionaryBase
	{
		public CommandCodeMacro this[string name]
		{
			get { return (CommandCodeMacro)Dictionary[name]; }
			set { Dictionary[name] = value; }
		}

		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		public ICollection Values
		{
			get { return Dictionary.Values; }
		}

		/// <summary>
		/// Adds the macro under its name, replacing one with the same name.
		/// </summary>
		public void Add(CommandCodeMacro macro)
		{
			Dictionary[macro.Name] = macro;
		}

		public bool Contains(string name)
		{
			return Dictionary.Contains(name);
		}

		public void Remove(string name)
		{
			Dictionary.Remove(name);
		}
	}

	/// <summary>
	/// Display names of macro commands and the arguments they take.
	/// </summary>
	public static class MacroNames
	{
		/// <summary>
		/// Macros that take a number entered digit by digit, with the argument's name.
		/// </summary>
		private static readonly string[][] s_params =
		{
			new string[] { "SET_CHANNEL", "CHANNEL" },
			new string[] { "SET_VOLUME", "LEVEL" },
			new string[] { "SET_VOLUME_LEVEL", "LEVEL" },
			new string[] { "SET_BASS", "LEVEL" },
			new string[] { "SET_BASS_LEVEL", "LEVEL" },
			new string[] { "SET_TREBLE", "LEVEL" },
			new string[] { "SET_TREBLE_LEVEL", "LEVEL" },
			new string[] { "SET_BALANCE", "LEVEL" },
			new string[] { "SET_DISC", "DISC" },
			new string[] { "SET_TRACK", "TRACK" },
		};

		/// <summary>
		/// The argument names of the macro, null when it takes none.
		/// </summary>
		public static string[] GetParamNames(string macroName)
		{
			foreach (string[] entry in s_params)
			{
				if (entry[0] == macroName)
					return new string[] { entry[1] };
			}
			return null;
		}

		/// <summary>
		/// "SET_CHANNEL" reads "Set Channel"; extra names are added in parentheses, for example
		/// ("SET_INPUT", "DVD") reads "Set Input (DVD)".
		/// </summary>
		public static string GetDisplayName(string macroName, params string[] names)
		{
			string text = TitleCase(macroName ?? "");
			if (names != null && names.Length > 0)
				text += " (" + string.Join(", ", names) + ")";
			return text;
		}

		private static string TitleCase(string name)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string word in name.Split(new char[] { '_', ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(char.ToUpper(word[0], CultureInfo.InvariantCulture));
				sb.Append(word.Substring(1).ToLower(CultureInfo.InvariantCulture));
			}
			return sb.ToString();
		}
	}
}
