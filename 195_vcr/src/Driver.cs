/*
 * Describes a VCR device to a designer and mirrors the device's live state. The constructor
 * registers the commands, conditionals, events and connections, each under a numeric id.
 * OnDataFromDriver parses XML from the driver and pushes the values through the property setters.
 * The power and input setters raise their events only when the value actually changes. The Control
 * properties each build a new WinForms control bound to this instance, so the controls read state
 * and subscribe to events through it.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace vcr
{
	public class Driver : ProxyBase
	{
		/// <summary>
		/// Starts at 0; the CurrentInput setter rejects negatives, so it never goes below zero.
		/// </summary>
		private int m_input;
		private bool m_on = false;
		/// <summary>
		/// Starts at 13 and is replaced only through ChannelState, which OnDataFromDriver sets from
		/// last_channel.
		/// </summary>
		private int m_channel = 13;
		private bool m_discrete = true;
		private bool m_updown = true;
		/// <summary>
		/// Maps input name to index, both stored as raw strings from the XML. SortedList keeps the
		/// keys ordered by name, and entries are only added or overwritten here, never removed.
		/// </summary>
		private SortedList m_inputList = new SortedList();
		public event EventHandlerPowerChanged PowerChanged;
		public event EventHandlerInputChanged InputChanged;
		public event EventHandlerInputListChanged InputListChanged;
		public event EventDiscreteInputChanged DiscreteInput;
		public event EventUpDownChanged UpDown;
		
		/// <summary>
		/// Ids are set explicitly and don't follow registration order (START_CH_DOWN is 13 while
		/// START_CH_UP is 11), so an entry must keep its id when it is moved or edited.
		/// </summary>
		public Driver() : base("28", "VCR", "vcr")
		{
			Commands.Add(new DriverCommand(0, Command.ON.ToString(), "Turn on the NAME"));
			Commands.Add(new DriverCommand(1, Command.OFF.ToString(), "Turn off the NAME"));
			Commands.Add(new DriverCommand(2, Command.PLAY.ToString(), "Start playing on the NAME"));
			Commands.Add(new DriverCommand(3, Command.STOP.ToString(), "Stop the NAME"));
			Commands.Add(new DriverCommand(4, Command.PAUSE.ToString(), "Pause the NAME"));
			Commands.Add(new DriverCommand(5, Command.SKIP_FWD.ToString(), "Skip forward on the NAME"));
			Commands.Add(new DriverCommand(6, Command.SKIP_REV.ToString(), "Skip reverse on the NAME"));
			Commands.Add(new DriverCommand(13, Command.START_CH_DOWN.ToString(), "Start Channel Down on the NAME"));
			Commands.Add(new DriverCommand(11, Command.START_CH_UP.ToString(), "Start Channal Up on the NAME"));
			Commands.Add(new DriverCommand(14, Command.STOP_CH_DOWN.ToString(), "Stop Channel Down on the NAME"));
			Commands.Add(new DriverCommand(12, Command.STOP_CH_UP.ToString(), "Stop Channel Up on the  NAME"));
			Commands.Add(new DriverCommand(7, Command.SCAN_FWD.ToString(), "Scan forward on the NAME"));
			Commands.Add(new DriverCommand(8, Command.SCAN_REV.ToString(), "Scan reverse on the NAME"));
			Commands.Add(new DriverCommand(29, Command.NUMBER_0.ToString(), "Enter '0' on the NAME"));
			Commands.Add(new DriverCommand(30, Command.NUMBER_1.ToString(), "Enter '1' on the NAME"));
			Commands.Add(new DriverCommand(31, Command.NUMBER_2.ToString(), "Enter '2' on the NAME"));
			Commands.Add(new DriverCommand(32, Command.NUMBER_3.ToString(), "Enter '3' on the NAME"));
			Commands.Add(new DriverCommand(33, Command.NUMBER_4.ToString(), "Enter '4' on the NAME"));
			Commands.Add(new DriverCommand(34, Command.NUMBER_5.ToString(), "Enter '5' on the NAME"));
			Commands.Add(new DriverCommand(35, Command.NUMBER_6.ToString(), "Enter '6' on the NAME"));
			Commands.Add(new DriverCommand(36, Command.NUMBER_7.ToString(), "Enter '7' on the NAME"));
			Commands.Add(new DriverCommand(37, Command.NUMBER_8.ToString(), "Enter '8' on the NAME"));
			Commands.Add(new DriverCommand(38, Command.NUMBER_9.ToString(), "Enter '9' on the NAME"));
			Commands.Add(new DriverCommand(40, Command.HYPHEN.ToString(), "Enter '-' dash on the NAME"));
			Commands.Add(new DriverCommand(41, Command.STAR.ToString(), "Enter '*' star on the NAME"));
			Commands.Add(new DriverCommand(42, Command.POUND.ToString(), "Enter '#' pound on the NAME"));
			Commands.Add(new DriverCommand(19, Command.MENU.ToString(), "Display menu on the NAME"));
			Commands.Add(new DriverCommand(24, Command.ENTER.ToString(), "Push enter on the NAME"));
			Commands.Add(new DriverCommand(20, Command.UP.ToString(), "Push up on the NAME"));
			Commands.Add(new DriverCommand(21, Command.DOWN.ToString(), "Push down on the NAME"));
			Commands.Add(new DriverCommand(22, Command.LEFT.ToString(), "Push left on the NAME"));
			Commands.Add(new DriverCommand(23, Command.RIGHT.ToString(), "Push right on the NAME"));
			Commands.Add(new DriverCommand(28, Command.TV_VIDEO.ToString(), "TV Video on the NAME"));
			Commands.Add(new DriverCommand(9, Command.EJECT.ToString(), "Eject on the NAME"));
			Commands.Add(new DriverCommand(18, Command.RECORD.ToString(), "Start to record on the NAME"));
			Commands.Add(new DriverCommand(27, Command.INPUT_TOGGLE.ToString(), "Pulse input on the NAME"));
			Commands.Add(new DriverCommand(15, Command.PULSE_CH_UP.ToString(), "Pulse channel up on the NAME"));
			Commands.Add(new DriverCommand(16, Command.PULSE_CH_DOWN.ToString(), "Pulse channel down on the NAME"));
			Commands.Add(new DriverCommand(10, Command.SET_CHANNEL.ToString(), "Set channel to INTEGERon the NAME"));
			Commands.Add(new DriverCommand(25, Command.SET_INPUT.ToString(), "Set the input to INTEGER on the NAME"));
			Commands.Add(new DriverCommand(26, Command.RECALL.ToString(), "Recall the settings on the NAME"));
			Commands.Add(new DriverCommand(17, Command.CANCEL.ToString(), "Cancel on the NAME"));
			
			// Conditional ids run 0 to 3 and event ids 1 to 8, each registered once.
			Conditionals.Add(new DriverConditional(0, Conditional.IS_ON.ToString(), "NAME is on"));
			Conditionals.Add(new DriverConditional(1, Conditional.IS_OFF.ToString(), "NAME is off"));
			Conditionals.Add(new DriverConditional(3, Conditional.LAST_CHANNEL.ToString(), "Current channel is LOGIC the channel INTEGER on the NAME"));
			Conditionals.Add(new DriverConditional(2, Conditional.CURRENT_INPUT.ToString(), "Current input is INTEGER on the NAME"));
			
			Events.Add(new DriverEvent(1, "On", "When NAME turns on"));
			Events.Add(new DriverEvent(2, "Off", "When NAME turns off"));
			Events.Add(new DriverEvent(3, "Play", "When NAME plays"));
			Events.Add(new DriverEvent(4, "Stop", "When NAME stops"));
			Events.Add(new DriverEvent(5, "Pause", "When NAME pauses"));
			Events.Add(new DriverEvent(7, "Channel Changed", "When the channel changes on the NAME"));
			Events.Add(new DriverEvent(8, "Input Changed", "When the input changes on the NAME"));
			Events.Add(new DriverEvent(6, "Record", "When records on the NAME"));
			
			Connections.Add(new DriverConnection(5001, "VCR", 2, true, "VCR"));
            Connections.Add(new DriverConnection(7000, "Audio Only Input Selection", 7, false, "AUDIO_SELECTION"));
            Connections.Add(new DriverConnection(7001, "Video Only Input Selection", 7, false, "VIDEO_SELECTION"));
		}

		/// <summary>
		/// Repeated powerstate values from the driver raise PowerChanged only on the first change;
		/// for example, true, true, false raises it twice.
		/// </summary>
		public bool PowerState 
		{
			get 
			{
				return m_on;
			}
			set
			{
				if (value != m_on)
				{
					m_on = value;
					if (PowerChanged != null) PowerChanged();		// notify the listeners that the power state has changed!
				}
			}
		}
		/// <summary>
		/// DiscreteState and UpDownState just store the value; neither raises an event.
		/// </summary>
		public bool DiscreteState 
		{
			get 
			{
				return m_discrete;
			}
			set
			{
				if (value != m_discrete)
				{
					m_discrete = value;
				}
			}
		}
		public bool UpDownState
		{
			get 
			{
				return m_updown;
			}
			set
			{
				if (value != m_updown)
				{
					m_updown = value;
				}
			}
		}
		/// <summary>
		/// Example: from 0, setting 3 stores it and raises InputChanged(3); setting 3 again does
		/// nothing, and setting -1 is ignored.
		/// </summary>
		public int CurrentInput 
		{
			get 
			{
				return m_input;
			}
			set
			{
				// a negative value is not a valid input, so it is ignored
				if (value != m_input && 0 <= value)
				{
					m_input = value;
					if (InputChanged != null) InputChanged(m_input);		// notify the listeners that the input has changed!
				}
			}
		}
		/// <summary>
		/// Returns the same SortedList instance that OnDataFromDriver fills, so callers see later
		/// updates and any change they make lands in this list.
		/// </summary>
		public SortedList Inputs
		{
			get
			{
				return m_inputList;
			}
		}
		/// <summary>
		/// Unlike the power and input setters, this stores every value and raises no event.
		/// </summary>
		public int ChannelState
		{
			get
			{
				return m_channel;
			}
			set
			{
				m_channel = value;
			}
		}
		
		/// <summary>
		/// Sections are optional and handled in order: power, input list, current input, channel;
		/// "//" takes the first matching element anywhere in the document. LoadXml runs before the
		/// try, so its parse errors reach the caller. An error inside the try stops the remaining
		/// sections, but values already assigned stay; for example, powerstate "yes" makes
		/// Boolean.Parse throw, so nothing after it is applied.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			try
			{
				XmlNode nodePower = doc.SelectSingleNode("//powerstate");
				if (nodePower != null)
				{
					PowerState = Boolean.Parse(nodePower.InnerXml);
				}
				
				XmlNode nodeInputs = doc.SelectSingleNode("//avinputs");
				if (nodeInputs != null)
				{
					// Each child must have name and index elements. If one is missing, the indexer
					// yields null and InnerXml throws, which lands in the catch. Children read
					// before that stay in the list, and InputListChanged is not raised.
					foreach (XmlNode node in nodeInputs.ChildNodes)
					{
						m_inputList[node["name"].InnerXml] = node["index"].InnerXml;
					}
					
					// Raised once after all children are stored, even when avinputs has no
					// children.
					if (InputListChanged != null) InputListChanged();
				}
				
				XmlNode nodeCurrentInput = doc.SelectSingleNode("//current_input");
				if (nodeCurrentInput != null)
				{
					// Text such as "-2" converts fine but is then dropped by the setter's
					// non-negative rule.
					CurrentInput = Convert.ToInt32(nodeCurrentInput.InnerXml);
				}
				
				XmlNode nodeLastChannel = doc.SelectSingleNode("//last_channel");
				if (nodeLastChannel != null)
				{
					ChannelState = Convert.ToInt32(nodeLastChannel.InnerXml);
				}
				
			}
			catch (Exception e)
			{
				// The exception message is held in a local and the method returns normally.
				string s = e.Message;
			}
		}

		private void CallDiscreteChannel(bool m_discrete)
		{
			m_discrete = false;
			DiscreteInput(m_discrete);
		}

		private void CallChannelUpDown(bool m_updown)
		{
			m_updown = false;
			UpDown(m_updown);
		}
		
		/// <summary>
		/// True only when the capability exists and its value is "true" in any letter case. Any
		/// other text makes bool.Parse throw from this getter; the same applies to the two
		/// properties below.
		/// </summary>
		public bool DiscreteChannelSelect
		{
			get
			{
				return HasCapability("has_discrete_channel_select") && bool.Parse(GetCapability("has_discrete_channel_select"));
			}
		}
		
		public bool ChannelUpDown
		{
			get
			{
				return HasCapability("has_channel_up_down") && bool.Parse(GetCapability("has_channel_up_down"));
			}
		}
		
		public bool DiscreteInputSelect
		{
			get
			{
				return HasCapability("has_discrete_input_select") && bool.Parse(GetCapability("has_discrete_input_select"));
			}
		}
		
		/// <summary>
		/// Each read constructs a new control, so callers should keep the instance rather than read
		/// the property repeatedly.
		/// </summary>
		public override System.Windows.Forms.Control ControlControl
		{
			get
			{
				return new vcr.ControlControl(this);
			}
		}
		
		public override System.Windows.Forms.Control IconControl
		{
			get
			{
				return new vcr.IconControl(this);
			}
		}
		public override System.Windows.Forms.Control CommandsControl
		{
			get
			{
				return new vcr.CommandsControl(this);
			}
		}
		/// <summary>
		/// The same ConditionalsControl class serves both conditionals and loops; the CodeItemType
		/// argument is the only difference from LoopsControl below.
		/// </summary>
		public override System.Windows.Forms.Control ConditionalsControl
		{
			get
			{
				return new vcr.ConditionalsControl(this, CodeItemType.Conditional);
			}
		}
		public override System.Windows.Forms.Control LoopsControl
		{
			get
			{
				return new vcr.ConditionalsControl(this, CodeItemType.Loop);
			}
		}
		public override System.Windows.Forms.Control EventsControl
		{
			get
			{
				return new vcr.EventsControl(this);
			}
		}
	}
}
