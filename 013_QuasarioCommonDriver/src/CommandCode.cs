/*
 * Holds one device command code, either an IR pulse pattern or serial data, and converts it to and
 * from XML. It can be built from fields directly, where the shorter overloads chain to the full
 * constructor with delay 0, repeat 1 and empty patterns. It can also be read from an ircode or
 * serialcode node through FromXml, and ToXml writes the same element names back, choosing the
 * layout by ControlMethod. IR codes are compared pattern against pattern with a per-word tolerance
 * of ERROR_MARGIN. Serial content is built through the AddSerial methods, which forward to the
 * SerialData that each instance owns.
 */
namespace Quasario.Common.Driver
{
	using System;
	using System.Xml;

	//
	// commanded code class.  This class represents a single command code in
	// a virtual or standard device.  This code may represent a pulse, a <Make> or a <Break>
	// for IR the inherent aspect of the data is IR, but this Object also represents Serial and Ethernet types
	//
	public class CommandCode
	{
		/// <summary>
		/// This is the largest difference in raw word units that WordMatch still treats as equal.
		/// For example, 0x006D and 0x0066 differ by 7 and match, while 0x006D and 0x0064 differ by
		/// 9 and do not.
		/// </summary>
		public static readonly int ERROR_MARGIN = 8;

		/// <summary>
		/// The CommandCodeId overload casts the enum to its int value; all the short forms set
		/// Transmit to PULSE.
		/// </summary>
		public	CommandCode(CommandCodeId ID, string Name) : this((int)ID, Name, "PULSE", 0, 1, "", "") {}
		public	CommandCode(int ID, string Name) : this(ID, Name, "PULSE", 0, 1, "", "") {}
		public CommandCode(int ID, string Name, string Type, int Repeat, string Pattern) : this(ID, Name, Type, 0, Repeat, Pattern, "") {}

		public CommandCode(int ID, string Name, string Type, int Delay, int Repeat,	string Pattern,	string AltPattern)
		{
			this.ID = ID;
			this.Name = Name;
			Transmit = Type;
			DelayAfter = Delay;
			// A repeat count of 0 is stored as 1, so every code is sent at least once.
			if(Repeat == 0)
				Repeat = 1;
			DefaultRepeat = Repeat;
			this.Pattern = Pattern;
			this.AltPattern = AltPattern;
			m_serialData = new SerialData();
		}

		/// <summary>
		/// SerialData is created before FromXml so that a serialdata element has somewhere to load
		/// into. Fields missing from the node keep their defaults, such as ProxyBindingID -1 and
		/// DefaultRepeat 0.
		/// </summary>
		public CommandCode(XmlNode Node)
		{
			m_serialData = new SerialData();
			FromXml(Node);
		}



		private bool m_verified;
		private decimal m_controlrating;

		/// <summary>
		/// -1 means no proxy binding, and ToXml then omits the proxybindingid attribute.
		/// </summary>
		private int m_proxyBindingID = -1;

		private int m_id;
		private string m_name;
		private string m_transmit;
		private int m_repeat;
		private int m_delay;
		private string m_pattern;
		private string m_altPattern;

		private SerialData m_serialData;

		public override string ToString()
		{
			return Name;
		}

		public void ToXml(System.Xml.XmlWriter writer, ControlMethod controlMethod)
		{
			ToXml(writer, controlMethod, false);
		}

		public void ToXml(System.Xml.XmlWriter writer, ControlMethod controlMethod, bool macroCode)
		{
			if (controlMethod == ControlMethod.IR)
			{
				writer.WriteStartElement("ircode");
				// A macro code refers to the code by id alone, so the attributes and every element
				// except id are skipped.
				if (!macroCode)
				{
					writer.WriteAttributeString("verified", m_verified.ToString());
					if (m_proxyBindingID != -1)
					{
						writer.WriteAttributeString("proxybindingid", m_proxyBindingID.ToString());
					}
					writer.WriteAttributeString("controlrating", m_controlrating.ToString());
				}
				writer.WriteElementString("id", ID.ToString());
				if (!macroCode)
				{
					writer.WriteElementString("name", Name);
					writer.WriteElementString("transmit", Transmit);
					writer.WriteElementString("repeatcount", DefaultRepeat.ToString());
					writer.WriteElementString("delayafter", DelayAfter.ToString());
					writer.WriteElementString("pattern", Pattern);
					writer.WriteElementString("altpattern", AltPattern);
				}
				writer.WriteEndElement();
			}
			else if (controlMethod == ControlMethod.Serial)
			{
				// Serial codes ignore macroCode and always write verified, name and the serial
				// data; any ControlMethod other than IR or Serial writes nothing.
				writer.WriteStartElement("serialcode");
				writer.WriteAttributeString("verified", Verified.ToString());

				if (m_proxyBindingID != -1)
				{
					writer.WriteAttributeString("proxybindingid", ProxyBindingID.ToString());
				}
				writer.WriteElementString("id", ID.ToString());
				writer.WriteElementString("name", Name);
				m_serialData.ToXml(writer);

				writer.WriteEndElement();
			}

		}

		public bool IsEqual(CommandCode match) 
		{
			if(match == this)
				return true;
			// Reference equality returns true at once; otherwise the patterns are compared word by
			// word with tolerance. A null match throws when it reaches match.Pattern.
			return HexPatternMatch (this.Pattern, match.Pattern);
		}

		public bool IsAltCodeEqual(CommandCode match)
		{
			if(match == this)
				return true;
			// Compares this code's alternate pattern with the other code's primary pattern, not
			// with its alternate.
			return HexPatternMatch (this.AltPattern, match.Pattern);
		}

		private void FromXml(XmlNode codeNode)
		{
			if(codeNode.Name == "ircode")
			{
				foreach(XmlNode Attrib in codeNode.Attributes)
				{
					if(Attrib.Name == "verified")
					{
						try
						{ 
							// A verified value that bool.Parse rejects leaves Verified unchanged.
							// The proxybindingid and controlrating conversions have no such catch
							// and throw on malformed numbers.
							Verified = bool.Parse(Attrib.Value);
						}
						catch(System.FormatException)
						{
							// nothing happens here, default
						}
					}
					else if (Attrib.Name == "proxybindingid" && Attrib.Value.Length > 0)
					{
						m_proxyBindingID = System.Convert.ToInt32(Attrib.Value);
					}
					else if (Attrib.Name == "controlrating" && Attrib.Value.Length > 0)
					{
						m_controlrating = System.Convert.ToDecimal(Attrib.Value);
					}
				}
				XmlNode element;
				element = codeNode.SelectSingleNode("name");
				if(element != null) { Name = element.InnerText.Trim();}
				element = codeNode.SelectSingleNode("id");
				// Int32.Parse throws on a non-numeric id, so the whole construction fails.
				if(element != null) { ID = Int32.Parse(element.InnerText);}
				element = codeNode.SelectSingleNode("transmit");
				if(element != null) { Transmit = element.InnerText.Trim(); }
				element = codeNode.SelectSingleNode("repeatcount");
				if(element != null) 
				{
					// A repeatcount of 0 is stored as 1, the same rule the constructor applies.
					DefaultRepeat = Int32.Parse(element.InnerText);
					if(DefaultRepeat == 0)
						DefaultRepeat = 1;
				}
				element = codeNode.SelectSingleNode("delayafter");
				if(element != null) { DelayAfter = Int32.Parse(element.InnerText);}
				element = codeNode.SelectSingleNode("pattern");
				if(element != null) { Pattern = element.InnerText.Trim();}
				element = codeNode.SelectSingleNode("altpattern");
				if(element != null) { AltPattern = element.InnerText.Trim();}
			}
			else if (codeNode.Name == "serialcode")
			{
				foreach(XmlNode Attrib in codeNode.Attributes)
				{
					if(Attrib.Name == "verified")
					{
						try
						{ 
							m_verified = bool.Parse(Attrib.Value);
						}
						catch(System.FormatException)
						{
							// nothing happens here, default
						}
					}
					else if (Attrib.Name == "proxybindingid" && Attrib.Value.Length > 0)
					{
						m_proxyBindingID = System.Convert.ToInt32(Attrib.Value);
					}
				}
				XmlNode element;
				element = codeNode.SelectSingleNode("name");
				if(element != null) 
				{
				  Name = element.InnerText.Trim();
				}
				element = codeNode.SelectSingleNode("id");
				if(element != null) 
				{
				  ID = Int32.Parse(element.InnerText);
				}
				element = codeNode.SelectSingleNode("serialdata");
				if(element != null) 
				{
					// The nested serialdata element is parsed by SerialData itself into the
					// instance created in the constructor.
					m_serialData.FromXml(element);
				}
			}
		}

		//
		// check whether codes word matches
		//
		private bool WordMatch(ushort First, ushort Second)
		{
			// The ushort operands are promoted to int, so First - ERROR_MARGIN cannot wrap below
			// zero. The result is true exactly when the absolute difference is at most
			// ERROR_MARGIN.
			if(First > Second)
			{
				if((First - ERROR_MARGIN) <= Second)
					return (true);
				return(false);
			}
			if(First < Second)
			{
				if((Second - ERROR_MARGIN) <= First)
					return(true);
				return(false);
			}
			return(true);
		}

		//
		// Check whether 2 pulse hex patterns match allowing for a tolerance
		//
		private bool HexPatternMatch(string csFirst, string csSecond)
		{
			int nChars;
			int nWords;
			ushort [] nFirst;
			ushort [] nSecond;

			// Patterns are read at a stride of five characters, four hex digits per word plus one
			// separator. Both strings must have the same length and give at least four words; a
			// 19-character pattern, for instance, gives 3 words and fails.
			if((nChars = csFirst.Length) != csSecond.Length)
				return(false);
			nWords = nChars / 5;
			if(nWords < 4)
				return(false);
			nFirst = new ushort [nWords];
			nSecond = new ushort [nWords];

			try
			{
				for(int i = 0; i < nWords; i++)
				{
					nFirst[i] = UInt16.Parse(csFirst.Substring(i * 5, 4), System.Globalization.NumberStyles.AllowHexSpecifier);
					nSecond[i] = UInt16.Parse(csSecond.Substring(i * 5, 4), System.Globalization.NumberStyles.AllowHexSpecifier);
				}
			}
			catch
			{
				// Any word that is not valid hex makes the patterns unequal instead of throwing.
				return(false);
			}
			// Words 0 and 3 are never compared. Word 1 and words from 4 on allow the tolerance,
			// while word 2 must match exactly.
			if(! WordMatch(nFirst[1], nSecond[1]))
				return(false);
			if(nFirst[2] != nSecond[2])
				return(false);
			for(int i = 4; i < nWords; i++)
			{
				if(! WordMatch(nFirst[i], nSecond[i]))
					return(false);
			}
			return(true);
		}

		/// <summary>
		/// The serial builders only change the owned SerialData, which ToXml writes only for Serial
		/// codes.
		/// </summary>
		public void AddSerialData(string data, string macroName)
		{
			m_serialData.AddData(data, macroName);
		}

		public void AddSerialParameter(SerialParameter parameter)
		{
			m_serialData.AddParameter(parameter);
		}

		public void AddSerialCrc(SerialCrc crc)
		{
			m_serialData.AddCRC(crc);
		}

		public void AddSerialDelay(SerialDelay delay)
		{
			m_serialData.AddDelay(delay);
		}

		public string SerialDataToString()
		{
			return m_serialData.ToString();
		}

		public int ID
		{
			get{ return m_id; }
			set{ m_id = value;}
		}

		public string Name
		{
			get{return m_name; }
			set{m_name = value;}
		}

		public string Transmit
		{
			get{return m_transmit; }
			set{m_transmit = value;}
		}

		public int DelayAfter
		{
			get{return m_delay; }
			set{m_delay = value;}
		}

		public int DefaultRepeat
		{
			get{return m_repeat; }
			// Assigning 0 through the property also stores 1, so DefaultRepeat reads 0 only on an
			// instance built from a node with no repeatcount.
			set
			{
				m_repeat = value;
				if(m_repeat == 0)
					m_repeat = 1;
			}
		}

		public string Pattern
		{
			get{return m_pattern; }
			set{m_pattern = value;}
		}

		public string AltPattern
		{
			get{return m_altPattern; }
			set{m_altPattern = value;}
		}

		public bool Verified
		{
			get{return m_verified; }
			set{m_verified = value;}
		}

		public int ProxyBindingID
		{
			get{return m_proxyBindingID; }
			set{m_proxyBindingID = value;}
		}

		public decimal ControlRating
		{
			get{ return m_controlrating; }
			set{ m_controlrating = value; }
		}
	}
}
