/*
 * Describes a satellite receiver to the designer and tracks its live state. The constructor fills
 * the inherited Commands, Conditionals, Events and Connections lists, which the UI controls
 * returned at the bottom read from; EventsControl later adds event IDs 3 to 6 to that same Events
 * list on demand. OnDataFromDriver parses XML status reports and feeds them to the PowerState and
 * LastChannel setters. Those setters store a value and raise PowerChanged or ChannelChanged only
 * when the value actually changes. The capability properties read string flags through
 * GetCapability and treat an absent flag as false.
 */
using System;
using System.Xml;

namespace satellite
{
	public class Driver : Quasario.Common.Driver.ProxyBase
	{
		/// <summary>
		/// Last channel reported by the device; starts at 0 and never goes negative, because the
		/// LastChannel setter rejects negative values.
		/// </summary>
		private int m_lastChannel;
		/// <summary>
		/// Current power state; starts false, so an initial report of false raises no PowerChanged.
		/// </summary>
		private bool m_on;

		/// <summary>
		/// Raised with no arguments after PowerState changes value; repeats of the same state stay
		/// silent.
		/// </summary>
		public event EventHandlerPowerChanged PowerChanged;

		/// <summary>
		/// Raised with the newly stored channel number after LastChannel changes.
		/// </summary>
		public event EventHandlerChannelChanged ChannelChanged;

		/// <summary>
		/// Passes three fixed identification strings to the base constructor, then registers the
		/// metadata. Command IDs run 0 to 43 in list order, and each name is the matching enum
		/// member's ToString, such as "SKIP_FWD".
		/// </summary>
		public Driver()
			: base("19", "Satellite", "satellite")
		{
			Commands.Add(new Quasario.Common.Driver.DriverCommand(0, Command.ON.ToString(), "Turn on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(1, Command.OFF.ToString(), "Turn off the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(2, Command.PLAY.ToString(), "Start playing on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(3, Command.STOP.ToString(), "Stop the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(4, Command.PAUSE.ToString(), "Pause the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(5, Command.SKIP_FWD.ToString(), "Skip forward on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(6, Command.SKIP_REV.ToString(), "Skip reverse on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(7, Command.SCAN_FWD.ToString(), "Scan forward on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(8, Command.SCAN_REV.ToString(), "Scan reverse on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(9, Command.MENU.ToString(), "Display menu on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(10, Command.UP.ToString(), "Push up on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(11, Command.DOWN.ToString(), "Push down on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(12, Command.LEFT.ToString(), "Push left on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(13, Command.RIGHT.ToString(), "Push right on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(14, Command.ENTER.ToString(), "Push enter on the NAME"));
			// The only command built with the extra true argument, and the only one whose
			// description carries an INTEGER placeholder.
			Commands.Add(new Quasario.Common.Driver.DriverCommand(15, Command.SET_CHANNEL.ToString(), "Go to channel INTEGER on the NAME", true));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(16, Command.START_CH_UP.ToString(), "Push and hold channel up on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(17, Command.STOP_CH_UP.ToString(), "Release channel up on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(18, Command.START_CH_DOWN.ToString(), "Push and hold channel down on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(19, Command.STOP_CH_DOWN.ToString(), "Release channel down on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(20, Command.PULSE_CH_UP.ToString(), "Push channel up on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(21, Command.PULSE_CH_DOWN.ToString(), "Push the channel down on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(22, Command.RECORD.ToString(), "Start recording on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(23, Command.PAGE_UP.ToString(), "Page up on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(24, Command.PAGE_DOWN.ToString(), "Page down on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(25, Command.TV_VIDEO.ToString(), "Toggle TV/Video on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(26, Command.INFO.ToString(), "Display info on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(27, Command.CANCEL.ToString(), "Cancel the current action on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(28, Command.RECALL.ToString(), "Recall the previous action on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(29, Command.PVR.ToString(), "Select PVR on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(30, Command.GUIDE.ToString(), "Display guide on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(31, Command.NUMBER_0.ToString(), "Enter '0' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(32, Command.NUMBER_1.ToString(), "Enter '1' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(33, Command.NUMBER_2.ToString(), "Enter '2' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(34, Command.NUMBER_3.ToString(), "Enter '3' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(35, Command.NUMBER_4.ToString(), "Enter '4' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(36, Command.NUMBER_5.ToString(), "Enter '5' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(37, Command.NUMBER_6.ToString(), "Enter '6' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(38, Command.NUMBER_7.ToString(), "Enter '7' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(39, Command.NUMBER_8.ToString(), "Enter '8' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(40, Command.NUMBER_9.ToString(), "Enter '9' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(41, Command.HYPHEN.ToString(), "Enter '-' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(42, Command.STAR.ToString(), "Enter '*' on the NAME"));
			Commands.Add(new Quasario.Common.Driver.DriverCommand(43, Command.POUND.ToString(), "Enter '#' on the NAME"));
			Conditionals.Add(new Quasario.Common.Driver.DriverConditional(0, Conditional.IS_ON.ToString(), "NAME is on"));
			Conditionals.Add(new Quasario.Common.Driver.DriverConditional(1, Conditional.IS_OFF.ToString(), "NAME is off"));
			Conditionals.Add(new Quasario.Common.Driver.DriverConditional(2, Conditional.LAST_CHANNEL.ToString(), "last channel is LOGIC INTEGER on the NAME"));
			// Only event IDs 1, 2 and 7 are registered here; EventsControl adds IDs 3 to 6 the
			// first time their buttons are clicked.
			Events.Add(new Quasario.Common.Driver.DriverEvent(1, "On", "When NAME turns on"));
			Events.Add(new Quasario.Common.Driver.DriverEvent(2, "Off", "When NAME turns off"));
			Events.Add(new Quasario.Common.Driver.DriverEvent(7, "Channel Changed", "When the channel changes on the NAME"));
			Connections.Add(new Quasario.Common.Driver.DriverConnection(5001, "Satelitte Receiver", 2, true, "SATELLITE"));
			Connections.Add(new Quasario.Common.Driver.DriverConnection(7000, "Video Only Input Selection", 7, false, "VIDEO_SELECTION"));
			Connections.Add(new Quasario.Common.Driver.DriverConnection(7001, "Audio Only Input Selection", 7, false, "AUDIO_SELECTION"));
			Connections.Add(new Quasario.Common.Driver.DriverConnection(7002, "Audio Only Volume", 7, false, "AUDIO_VOLUME"));
		}

		public bool PowerState
		{
			get
			{
				return m_on;
			}
			set
			{
				// Comparing before assigning keeps repeated reports of the same state from firing
				// PowerChanged; the event fires after m_on is updated, so handlers reading
				// PowerState see the new value.
				if (value != m_on)
				{
					m_on = value;
					if (PowerChanged != null)
					{
						PowerChanged();
					}
				}
			}
		}

		public int LastChannel
		{
			get
			{
				return m_lastChannel;
			}
			set
			{
				// Drops unchanged and negative values. Example: with 5 stored, reports of 5 or -1
				// do nothing, while a report of 12 stores 12 and raises ChannelChanged(12).
				if (value != m_lastChannel && 0 <= value)
				{
					m_lastChannel = value;
					if (ChannelChanged != null)
					{
						ChannelChanged(m_lastChannel);
					}
				}
			}
		}

		/// <summary>
		/// True only when the has_discrete_channel_select capability exists and parses as true;
		/// Convert.ToBoolean accepts "true" or "False" in any case and throws FormatException for
		/// other text such as "1".
		/// </summary>
		public bool CanDiscreteChannelSelect
		{
			get
			{
				string capability = GetCapability("has_discrete_channel_select");
				if (capability == null)
				{
					return false;
				}
				return Convert.ToBoolean(capability);
			}
		}

		/// <summary>
		/// Same missing-means-false rule as CanDiscreteChannelSelect, for the has_channel_up_down
		/// capability.
		/// </summary>
		public bool CanChannelUpDown
		{
			get
			{
				string capability = GetCapability("has_channel_up_down");
				if (capability == null)
				{
					return false;
				}
				return Convert.ToBoolean(capability);
			}
		}

		/// <summary>
		/// Same rule again, for the can_be_dvr capability.
		/// </summary>
		public bool CanDVR
		{
			get
			{
				string capability = GetCapability("can_be_dvr");
				if (capability == null)
				{
					return false;
				}
				return Convert.ToBoolean(capability);
			}
		}

		/// <summary>
		/// Applies a status report in which the first powerstate element and the first last_channel
		/// element found anywhere in the document are each optional. For
		/// &lt;status&gt;&lt;powerstate&gt;true&lt;/powerstate&gt;&lt;last_channel&gt;42&lt;/last_channel&gt;&lt;/status&gt;,
		/// PowerState becomes true and LastChannel becomes 42, each raising its event only if the
		/// value changed.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			// Any exception, such as malformed XML, a non-boolean powerstate or a non-numeric
			// channel, ends processing without being rethrown. Because power is applied first, a
			// bad channel still leaves a valid power change in place.
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(xml);
				XmlNode xmlNode = xmlDocument.SelectSingleNode("//powerstate");
				if (xmlNode != null)
				{
					PowerState = bool.Parse(xmlNode.InnerXml);
				}
				XmlNode xmlNode2 = xmlDocument.SelectSingleNode("//last_channel");
				if (xmlNode2 != null)
				{
					// Convert.ToInt32 throws on non-numeric or out-of-range text; a negative
					// result is ignored by the setter.
					LastChannel = Convert.ToInt32(xmlNode2.InnerXml);
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				string message = ex2.Message;
			}
		}

		/// <summary>
		/// Each of these properties builds a new control on every read and passes this driver so
		/// the control can reach its lists and state.
		/// </summary>
		public override System.Windows.Forms.Control ControlControl => new ControlControl(this);

		public override System.Windows.Forms.Control IconControl => new IconControl(this);

		public override System.Windows.Forms.Control CommandsControl => new CommandsControl(this);

		public override System.Windows.Forms.Control ConditionalsControl => new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.Conditional);

		/// <summary>
		/// Loops reuse ConditionalsControl, told apart only by the CodeItemType passed in.
		/// </summary>
		public override System.Windows.Forms.Control LoopsControl => new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.Loop);

		public override System.Windows.Forms.Control EventsControl => new EventsControl(this);
	}
}
