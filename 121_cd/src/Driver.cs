/*
 * Driver is a proxy for a CD player. It turns XML messages from the device into power and track
 * events, and it hands out a new UI control for each designer capability. OnDataFromDriver feeds
 * PowerState, whose setter raises PowerChanged only when the value flips. It also raises
 * TrackChanged with the parsed track number. IconControl listens to PowerChanged so it can
 * repaint. EventsControl casts Event enum values to index the driver's Events collection.
 */
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace cd
{
	/// <summary>
	/// Template Code for Driver
	/// </summary>
	public partial class Driver : ProxyBase
	{
		private bool m_on;
		public Driver() : base("15", "CD", "cd")
		{
			AddCommandsConditionalsAndEvents();
		}
		public event EventHandlerPowerChanged PowerChanged;
		public event EventHandlerTrackChanged TrackChanged;
		#region driver
		public bool PowerState
		{
			get {return m_on;}
			set
			{
				// Comparing first means repeated reports of the same state, such as two messages
				// that both say true, raise PowerChanged only once.
				if (value != m_on)
				{
					m_on = value;
					if (PowerChanged != null)
						PowerChanged();
				}
			}
		}

		/// <summary>
		/// Reads one XML message, where powerstate and last_track are each optional and may appear
		/// anywhere in the document. bool.Parse accepts only true or false in any case, so a value
		/// like 1 throws. The empty catch then drops the rest of the message, including last_track.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			try
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.LoadXml(xml);
				XmlNode	xNode = xDoc.SelectSingleNode("//powerstate");
				if (xNode != null)
					PowerState = bool.Parse(xNode.InnerXml);

				// Unlike power, TrackChanged fires on every message that carries last_track, even
				// when the track has not changed; for example, <last_track>3</last_track> raises
				// TrackChanged(3).
				xNode = xDoc.SelectSingleNode("//last_track");
				if (xNode != null)
				{
					int track = int.Parse(xNode.InnerXml);
					if (TrackChanged != null)
						TrackChanged(track);
				}
			}
			catch{}		
		}
		#endregion


		#region Capability Functions

		/// <summary>
		/// Each get builds a new control bound to this driver, so the caller receives a distinct
		/// instance every time.
		/// </summary>
		public override Control ControlControl{get{return new ControlControl(this);}}
		public override Control IconControl{get{return new IconControl(this);}}



		/************************************************************
		 * 
		 *  Control Direct
		 * 
		 * **********************************************************/

		public override Control CommandsControl{get{return new CommandsControl(this);}}


		/************************************************************
		 * 
		 *  Conditionals
		 * 
		 * **********************************************************/

		public override Control ConditionalsControl
		{
			get
			{
				return new ConditionalsControl(this, CodeItemType.Condition);
			}
		}

		/************************************************************
		 * 
		 *  Loops
		 * 
		 * **********************************************************/

		public override Control LoopsControl
		{
			get
			{
				// Loops reuse the conditionals control, and CodeItemType tells it which kind of
				// item it is building.
				return new ConditionalsControl(this, CodeItemType.Loop);
			}
		}

		public override Control EventsControl{get{return new EventsControl(this);}}


		#endregion
		
		/// <summary>
		/// Returns false when the capability is absent; when it is present, its string must parse
		/// as a bool or the getter throws.
		/// </summary>
		public bool DiscreteTrackAccess
		{
			get
			{
				if (HasCapability("has_direct_track_access"))
					return bool.Parse(GetCapability("has_direct_track_access"));
				return false;
			}
		}
	}

	internal enum Command
	{
		ON,
		OFF,
		PLAY,
		STOP,
		PAUSE,
		SKIP_FWD,
		SKIP_REV,
		SCAN_FWD,
		SCAN_REV,
		OPEN_CLOSE,
		NUMBER_0,
		NUMBER_1,
		NUMBER_2,
		NUMBER_3,
		NUMBER_4,
		NUMBER_5,
		NUMBER_6,
		NUMBER_7,
		NUMBER_8,
		NUMBER_9,
		GO_TO_TRACK,
		HYPHEN,
		STAR,
		POUND
	}
	internal enum Conditional 
	{
		IS_ON,
		IS_OFF
	}
	internal enum Event 
	{
		/// <summary>
		/// Values start at 1 and skip 6. EventsControl casts them to index m_driver.Events, so
		/// renumbering changes which event each button sends.
		/// </summary>
		ON = 1,
		OFF,
		PLAY,
		STOP,
		PAUSE,
		TRACK_CHANGED = 7
	}

	public delegate void EventHandlerPowerChanged();
	public delegate void EventHandlerTrackChanged(int Track);


}
