// SerialData and its parts, the serial form of a CommandCode.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Thrown when serial text holds a malformed escape.
	/// </summary>
	public class SerialDataException : Exception
	{
		public SerialDataException(string message) : this(message, "")
		{
		}

		public SerialDataException(string message, string exceptionItem) : base(message)
		{
			ExceptionItem = exceptionItem;
		}

		/// <summary>
		/// The malformed escape as typed, from its backslash, so an editor can select it.
		/// </summary>
		public string ExceptionItem { get; private set; }
	}

	/// <summary>
	/// A value filled in when the code is sent, for example a channel number.
	/// </summary>
	public class SerialParameter
	{
		public SerialParameter(string name, DataType type, int length, EndianType endian)
		{
			Name = name;
			Type = type;
			Length = length;
			Endian = endian;
		}

		public string Name { get; private set; }
		public DataType Type { get; private set; }
		public int Length { get; private set; }
		public EndianType Endian { get; private set; }

		public override string ToString()
		{
			return "{" + Name + "}";
		}
	}

	/// <summary>
	/// A checksum over the bytes from Start to End, computed when the code is sent.
	/// </summary>
	public class SerialCrc
	{
		public SerialCrc(string type, int start, int end)
		{
			Type = type;
			Start = start;
			End = end;
		}

		public string Type { get; private set; }
		public int Start { get; private set; }
		public int End { get; private set; }

		public override string ToString()
		{
			return "[" + Type + "]";
		}
	}

	/// <summary>
	/// A pause in milliseconds between parts of the code.
	/// </summary>
	public class SerialDelay
	{
		public SerialDelay(int milliseconds)
		{
			Milliseconds = milliseconds;
		}

		public int Milliseconds { get; private set; }

		public override string ToString()
		{
			return "<" + Milliseconds + "ms>";
		}
	}

	/// <summary>
	/// The parts of a serial code in order: literal text (escapes \r, \n, \t, \\ and \xHH
	/// decoded), parameters, checksums and delays.
	/// </summary>
	public class SerialData
	{
		private readonly ArrayList m_parts = new ArrayList();
		private string m_macroName = "";

		public ICollection Parts
		{
			get { return m_parts; }
		}

		/// <summary>
		/// Adds literal text given with escapes. A bad escape throws SerialDataException and adds
		/// nothing.
		/// </summary>
		public void AddData(string data, string macroName)
		{
			m_parts.Add(Unescape(data ?? ""));
			m_macroName = macroName ?? "";
		}

		public void AddParameter(SerialParameter parameter)
		{
			m_parts.Add(parameter);
		}

		public void AddCRC(SerialCrc crc)
		{
			m_parts.Add(crc);
		}

		public void AddDelay(SerialDelay delay)
		{
			m_parts.Add(delay);
		}

		public void Clear()
		{
			m_parts.Clear();
		}

		private static string Unescape(string text)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				if (i + 1 >= text.Length)
					throw new SerialDataException("Escape at the end of \"" + text + "\"", "\\");
				char e = text[++i];
				switch (e)
				{
					case 'r': sb.Append('\r'); break;
					case 'n': sb.Append('\n'); break;
					case 't': sb.Append('\t'); break;
					case '\\': sb.Append('\\'); break;
					case 'x':
						int value;
						if (i + 2 >= text.Length || !int.TryParse(text.Substring(i + 1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
							throw new SerialDataException("Bad hex escape in \"" + text + "\"", text.Substring(i - 1, Math.Min(4, text.Length - i + 1)));
						sb.Append((char)value);
						i += 2;
						break;
					default:
						throw new SerialDataException("Unknown escape \\" + e + " in \"" + text + "\"", "\\" + e);
				}
			}
			return sb.ToString();
		}

		private static string Escape(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text)
			{
				switch (c)
				{
					case '\r': sb.Append("\\r"); break;
					case '\n': sb.Append("\\n"); break;
					case '\t': sb.Append("\\t"); break;
					case '\\': sb.Append("\\\\"); break;
					default:
						if (c < 0x20 || c > 0x7e)
							sb.Append("\\x").Append(((int)c).ToString("X2"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The code as the installer types it: text escaped, other parts in their short forms.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (object part in m_parts)
			{
				string text = part as string;
				sb.Append(text != null ? Escape(text) : part.ToString());
			}
			return sb.ToString();
		}

		public void ToXml(XmlWriter writer)
		{
			writer.WriteStartElement("serialdata");
			if (m_macroName.Length > 0)
				writer.WriteAttributeString("macro", m_macroName);
			foreach (object part in m_parts)
			{
				if (part is string)
					writer.WriteElementString("data", Escape((string)part));
				else if (part is SerialParameter)
				{
					SerialParameter p = (SerialParameter)part;
					writer.WriteStartElement("param");
					writer.WriteAttributeString("name", p.Name);
					writer.WriteAttributeString("type", p.Type.ToString());
					writer.WriteAttributeString("length", p.Length.ToString());
					writer.WriteAttributeString("endian", p.Endian.ToString());
					writer.WriteEndElement();
				}
				else if (part is SerialCrc)
				{
					SerialCrc crc = (SerialCrc)part;
					writer.WriteStartElement("crc");
					writer.WriteAttributeString("type", crc.Type);
					writer.WriteAttributeString("start", crc.Start.ToString());
					writer.WriteAttributeString("end", crc.End.ToString());
					writer.WriteEndElement();
				}
				else if (part is SerialDelay)
				{
					writer.WriteElementString("delay", ((SerialDelay)part).Milliseconds.ToString());
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads what ToXml wrote, replacing the current parts.
		/// </summary>
		public void FromXml(XmlNode node)
		{
			m_parts.Clear();
			XmlAttribute macro = node.Attributes == null ? null : node.Attributes["macro"];
			m_macroName = macro == null ? "" : macro.Value;
			foreach (XmlNode child in node.ChildNodes)
			{
				switch (child.Name)
				{
					case "data":
						m_parts.Add(Unescape(child.InnerText));
						break;
					case "param":
						m_parts.Add(new SerialParameter(Attr(child, "name"),
							ParseEnum<DataType>(Attr(child, "type")), ParseInt(Attr(child, "length")),
							ParseEnum<EndianType>(Attr(child, "endian"))));
						break;
					case "crc":
						m_parts.Add(new SerialCrc(Attr(child, "type"), ParseInt(Attr(child, "start")), ParseInt(Attr(child, "end"))));
						break;
					case "delay":
						m_parts.Add(new SerialDelay(ParseInt(child.InnerText)));
						break;
				}
			}
		}

		private static string Attr(XmlNode node, string name)
		{
			XmlAttribute a = node.Attributes[name];
			return a == null ? "" : a.Value;
		}

		private static int ParseInt(string text)
		{
			int value;
			return int.TryParse(text, out value) ? value : 0;
		}

		private static T ParseEnum<T>(string text) where T : struct
		{
			T value;
			return Enum.TryParse(text, true, out value) ? value : default(T);
		}
	}
}
