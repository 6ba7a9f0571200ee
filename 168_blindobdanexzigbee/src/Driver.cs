// The driver of the two-port ZigBee shade motor controller. What the device reports it sends as
// plain elements:
//   <status><online>True</online><last_checkin>text</last_checkin><motor_state>0,1</motor_state>
//           <position_abs>0,1200</position_abs><position_pct>0,45</position_pct></status>
//   <parameters><motor_type>1,2</motor_type><signal_mode>2,4</signal_mode>
//               <led_enabled>True</led_enabled><sync_pending>False</sync_pending></parameters>
//   <network_channel>, <network_gateway>, <firmware_version>, <mac_address>, <reflash>: text.
// Pairs are port A, port B.
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;

namespace blind_obdanex_zigbee
{
	/// <summary>
	/// Driver of the ZigBee shade motor controller with two motor ports (A and B).
	/// </summary>
	public class Driver : ProtocolBase
	{
		public event EventHandlerProperty PropertyChanged;

		// Names and midpoint counts by MotorTypes value.
		public readonly string[] motorTypeText = { "Unknown", "IQMLC", "WhisperTrack", "Somfy" };
		public readonly int[] motorNumMidpoints = { 0, 4, 0, 1 };
		public readonly int c_MaxMidpoints = 4;

		public string m_last_checkin = "";
		public bool m_online;
		public bool m_ledEnabled;
		// True while property changes wait for the unit's next check-in.
		public bool m_syncprops;
		public int[] m_motorType = new int[2];
		public int[] m_motorSignalMode = new int[2];
		public int[] m_motorState = new int[2];
		public int[] m_motorPositionAbs = new int[2];
		public int[] m_motorPositionPct = new int[2];

		public Driver()
			: base("100168", "blind_obdanex_zigbee", "blind")
		{
		}

		public override Control CommandsControl
		{
			get { return new CommandsControl(this); }
		}

		public override Control PropertiesControl
		{
			get { return new PropertiesControl(this); }
		}

		public void GetStatus()
		{
			DataToDriver(new DriverCommand("GET_STATUS").Data);
		}

		public void GetProperties()
		{
			DataToDriver(new DriverCommand("GET_PROPERTIES").Data);
		}

		/// <summary>
		/// Asks the driver to send the unit its properties at its next check-in.
		/// </summary>
		public void SetProperties()
		{
			DataToDriver(new DriverCommand("SET_PROPERTIES").Data);
		}

		/// <summary>
		/// Sends a shade command to a motor port (0 is A, 1 is B); value is the preset number of
		/// PRESET and the value of the other commands that take one (0 for none).
		/// </summary>
		public void ShadeCommand(int port, string command, int value)
		{
			DriverCommand cmd = new DriverCommand("SHADE_COMMAND");
			cmd.AddStaticParameter("PORT", "INTEGER", port.ToString());
			cmd.AddStaticParameter("COMMAND", "STRING", command);
			if (command == Command.PRESET.ToString())
				cmd.AddStaticParameter("PRESET", "INTEGER", value.ToString());
			else if (value != 0)
				cmd.AddStaticParameter("VALUE", "INTEGER", value.ToString());
			DataToDriver(cmd.Data);
		}

		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(xml);
			}
			catch (XmlException)
			{
				return;
			}
			XmlElement root = doc.DocumentElement;
			switch (root.Name)
			{
				case "status":
					m_online = Text(root, "online", m_online.ToString()) == bool.TrueString;
					m_last_checkin = Text(root, "last_checkin", m_last_checkin);
					Pair(root, "motor_state", m_motorState);
					Pair(root, "position_abs", m_motorPositionAbs);
					Pair(root, "position_pct", m_motorPositionPct);
					Raise(Property.status, null);
					break;
				case "parameters":
					Pair(root, "motor_type", m_motorType);
					Pair(root, "signal_mode", m_motorSignalMode);
					m_ledEnabled = Text(root, "led_enabled", m_ledEnabled.ToString()) == bool.TrueString;
					m_syncprops = Text(root, "sync_pending", m_syncprops.ToString()) == bool.TrueString;
					Raise(Property.parameters, null);
					break;
				default:
					Property prop;
					if (Enum.TryParse(root.Name, out prop))
						Raise(prop, root.InnerText);
					break;
			}
		}

		private void Raise(Property prop, object val)
		{
			if (PropertyChanged != null)
				PropertyChanged(prop, val);
		}

		private static string Text(XmlElement root, string name, string defaultValue)
		{
			XmlNode node = root.SelectSingleNode(name);
			return node == null ? defaultValue : node.InnerText.Trim();
		}

		// Reads "a,b" into values; motor types outside the known ones count as unknown (0).
		private void Pair(XmlElement root, string name, int[] values)
		{
			string[] parts = Text(root, name, "").Split(',');
			for (int i = 0; i < 2 && i < parts.Length; i++)
			{
				int value;
				if (int.TryParse(parts[i], out value))
					values[i] = (values == m_motorType && (value < 0 || value >= motorTypeText.Length)) ? 0 : value;
			}
		}
	}
}
