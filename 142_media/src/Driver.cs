/*
 * Models a media device reached over one RS-232 serial connection, and gives the designer its
 * capabilities, modes, status and events. The constructor ties each incoming message key to a
 * handler. Capability flags come from the has_* messages or from config in OnLoadConfigData. Mode
 * lists are rebuilt as FlexMode objects, and status values go out unchanged through
 * OnPropertyChanged. Outgoing traffic goes through SendCommandToDriver or DataToDriver, for
 * example SET_SHUFFLE when CurrentShuffleMode is set outside a device update. The three designer
 * controls each get this driver in their constructor.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace media
{
	/// <summary>
	/// Summary description for Driver.
	/// </summary>
	public class Driver : ProxyBase, IDriverProperties
	{
		/// <summary>
		/// Each RegisterDeviceDataHandler call ties one message key, such as has_shuffle or
		/// elapsed, to one handler below. A key with no entry here has no handler in this class.
		/// </summary>
		public Driver()
			: base("18ceeb37-4bf0-4807-94e6-a87c5df5adab", "media", "media")
		{
			// These three fields back the DesignerV1 properties iPortName, Busy and RepeatMode.
			// The port name starts empty, busy starts false and the repeat mode starts at 0.
			this.repeat_mode = 0;
			this.iportName = "";
			this.busy = false;
			this.Connections.Add(new DriverConnection((int)Connection.SERIAL, "Serial 232", (int)DriverConnection.ConnectionClass.CONTROL,true, "RS_232"));
			this.Conditionals.Add(new DriverConditional((int)Conditional.ONLINE, Conditional.ONLINE.ToString(), "NAME is Online"));
			RegisterDeviceDataHandler("has_shuffle", new DataFromUIHandler(OnDriverData_HasShuffle));
			RegisterDeviceDataHandler("has_repeat", new DataFromUIHandler(OnDriverData_HasRepeat));
			RegisterDeviceDataHandler("has_play", new DataFromUIHandler(OnDriverData_HasPlay));
			RegisterDeviceDataHandler("has_pause", new DataFromUIHandler(OnDriverData_HasPause));
			RegisterDeviceDataHandler("has_stop", new DataFromUIHandler(OnDriverData_HasStop));
			RegisterDeviceDataHandler("has_skip_fwd", new DataFromUIHandler(OnDriverData_HasSkipFwd));
			RegisterDeviceDataHandler("has_skip_rev", new DataFromUIHandler(OnDriverData_HasSkipRev));
			RegisterDeviceDataHandler("has_scan_fwd", new DataFromUIHandler(OnDriverData_HasScanFwd));
			RegisterDeviceDataHandler("has_scan_rev", new DataFromUIHandler(OnDriverData_HasScanRev));
			RegisterDeviceDataHandler("has_menu", new DataFromUIHandler(OnDriverData_HasMenu));
			RegisterDeviceDataHandler("has_search", new DataFromUIHandler(OnDriverData_HasSearch));
			RegisterDeviceDataHandler("has_browse", new DataFromUIHandler(OnDriverData_HasBrowse));
			RegisterDeviceDataHandler("menu_list", new DataFromUIHandler(OnDriverData_MenuList));
			RegisterDeviceDataHandler("list", new DataFromUIHandler(OnDriverData_List));
			RegisterDeviceDataHandler("shuffle_modes", new DataFromUIHandler(OnDriverData_ShuffleModes));
			RegisterDeviceDataHandler("repeat_modes", new DataFromUIHandler(OnDriverData_RepeatModes));
			RegisterDeviceDataHandler("media_labels", new DataFromUIHandler(OnDriverData_MediaLabels));
			RegisterDeviceDataHandler("shuffle_mode", new DataFromUIHandler(OnDriverData_ShuffleMode));
			RegisterDeviceDataHandler("repeat_mode", new DataFromUIHandler(OnDriverData_RepeatMode));
			RegisterDeviceDataHandler("play_status", new DataFromUIHandler(OnDriverData_PlayStatus));
			RegisterDeviceDataHandler("elapsed", new DataFromUIHandler(OnDriverData_ElapsedTime));
			RegisterDeviceDataHandler("remaining", new DataFromUIHandler(OnDriverData_RemainingTime));
			RegisterDeviceDataHandler("current_song", new DataFromUIHandler(OnDriverData_CurrentSong));
			RegisterDeviceDataHandler("total_songs", new DataFromUIHandler(OnDriverData_TotalSongs));
			RegisterDeviceDataHandler("media_info_1", new DataFromUIHandler(OnDriverData_MediaInfo1));
			RegisterDeviceDataHandler("media_info_2", new DataFromUIHandler(OnDriverData_MediaInfo2));
			RegisterDeviceDataHandler("media_info_3", new DataFromUIHandler(OnDriverData_MediaInfo3));

			// EventsControl looks these up as Events[(int)Event.PLAY], Events[(int)Event.STOP] and
			// Events[(int)Event.PAUSE]. Any change to how they are added must keep each lookup
			// landing on the matching entry.
			this.Events.Add(new DriverEvent((int)Event.PLAY, "Play,", "When NAME starts playing"));
			this.Events.Add(new DriverEvent((int)Event.STOP, "Stop,", "When NAME is stopped"));
			this.Events.Add(new DriverEvent((int)Event.PAUSE, "Pause", "When NAME is paused"));
		}
		#region Overrides for driver loading and capabilities

		/// <summary>
		/// The base runs first, so capabilities are read after it has handled the node. A flag
		/// changes only when the config has that key, so a missing key keeps the field's default
		/// (true for most, false for browse). Boolean.Parse accepts true or false in any case, with
		/// surrounding spaces allowed. "False" gives false, while "yes" throws FormatException.
		/// </summary>
		protected override void OnLoadConfigData(XmlNode node)
		{
			base.OnLoadConfigData (node);
			if (HasCapability("has_shuffle"))
			{ m_HasShuffle = Boolean.Parse(this.GetCapability("has_shuffle"))	; }
			if (HasCapability("has_repeat"))
			{ m_HasRepeat = Boolean.Parse(this.GetCapability("has_repeat")); }
			if (HasCapability("has_play"))
			{ m_HasPlay = Boolean.Parse(this.GetCapability("has_play")); }
			if (HasCapability("has_play"))
			{ m_HasPlay = Boolean.Parse(this.GetCapability("has_play")); }
			if (HasCapability("has_pause"))
			{ m_HasPause = Boolean.Parse(this.GetCapability("has_pause")); }
			if (HasCapability("has_stop"))
			{ m_HasStop = Boolean.Parse(this.GetCapability("has_stop")); }
			if (HasCapability("has_skip_fwd"))
			{ m_HasSkipFwd = Boolean.Parse(this.GetCapability("has_skip_fwd")); }
			if (HasCapability("has_skip_rev"))
			{ m_HasSkipRev = Boolean.Parse(this.GetCapability("has_skip_rev")); }
			if (HasCapability("has_scan_fwd"))
			{ m_HasScanFwd = Boolean.Parse(this.GetCapability("has_scan_fwd")); }
			if (HasCapability("has_scan_rev"))
			{ m_HasScanRev = Boolean.Parse(this.GetCapability("has_scan_rev")); }
			if (HasCapability("has_menu"))
			{ m_HasMenu = Boolean.Parse(this.GetCapability("has_menu")); }
			if (HasCapability("has_search"))
			{ m_HasSearch = Boolean.Parse(this.GetCapability("has_search")); }
			if (HasCapability("has_browse"))
			{ m_HasBrowse = Boolean.Parse(this.GetCapability("has_browse")); }
		}

		#endregion Overrides for driver loading and capabilities

		#region IDriverProperties functions

		/// <summary>
		/// Filled only by subscribers inside this assembly, and it supplies the text that
		/// IDriverProperties.GetProperties returns.
		/// </summary>
		internal event GetPropertiesEventHandler OnGetProperties;
		public event EventHandlerProperty OnPropertyChanged;
		/// <summary>
		/// Returns the first subscriber's string through OnGetProperties, or null when nobody has
		/// subscribed.
		/// </summary>
		string IDriverProperties.GetProperties()
		{
			if (OnGetProperties != null)
			{
				return (OnGetProperties());
			}
			else
			{
				return null;
			}
		}
		string[] IDriverProperties.GetDeviceTypes()
		{
			return null;
		}
		/// <summary>
		/// Applies nothing itself. It sends QUERY_CURRENT_SETTINGS so the device reports its
		/// settings again.
		/// </summary>
		public void SetProperties(string properties)
		{
			this.QueryCurrentSettings();
		}
		/// <summary>
		/// Builds a GET_PROPERTIES DriverCommand and passes its Data straight to DataToDriver, not
		/// through SendCommandToDriver.
		/// </summary>
		public void GetProperties()
		{
			DriverCommand c = new DriverCommand("GET_PROPERTIES");
			this.DataToDriver(c.Data);
		}

		#endregion IDriverProperties functions

		#region DataFromUI Handlers

		/// <summary>
		/// The has_* handlers parse their payload the same way OnLoadConfigData parses config, so a
		/// device message can change a flag at runtime. Any text other than true or false makes
		/// Boolean.Parse throw.
		/// </summary>
		private void OnDriverData_HasShuffle(string xml,
										  XmlAttributeCollection Attributes)
		{
			m_HasShuffle = Boolean.Parse(xml);
		}
		private void OnDriverData_HasRepeat(string xml,
										  XmlAttributeCollection Attributes)
		{
			m_HasRepeat = Boolean.Parse(xml);
		}
		private void OnDriverData_HasPlay(string xml,
										  XmlAttributeCollection Attributes)
		{
			m_HasPlay = Boolean.Parse(xml);
		}
		private void OnDriverData_HasPause(string xml,
										  XmlAttributeCollection Attributes)
		{
			m_HasPause = Boolean.Parse(xml);
		}
		private void OnDriverData_HasStop(string xml,
										  XmlAttributeCollection Attributes)
		{
			m_HasStop = Boolean.Parse(xml);
		}
		private void OnDriverData_HasSkipFwd(string xml,
										  XmlAttributeCollection Attributes)
		{
			m_HasSkipFwd = Boolean.Parse(xml);
		}
		private void OnDriverData_HasSkipRev(string xml,
											XmlAttributeCollection Attributes)
		{
			m_HasSkipRev = Boolean.Parse(xml);
		}
		private void OnDriverData_HasScanFwd(string xml,
											XmlAttributeCollection Attributes)
		{
			m_HasScanFwd = Boolean.Parse(xml);
		}
		private void OnDriverData_HasScanRev(string xml,
											XmlAttributeCollection Attributes)
		{
			m_HasScanRev = Boolean.Parse(xml);
		}
		private void OnDriverData_HasMenu(string xml,
										  XmlAttributeCollection Attributes)
		{
			m_HasMenu = Boolean.Parse(xml);
		}
		private void OnDriverData_HasSearch(string xml,
											XmlAttributeCollection Attributes)
		{
			m_HasSearch = Boolean.Parse(xml);
		}
		private void OnDriverData_HasBrowse(string xml,
											XmlAttributeCollection Attributes)
		{
			m_HasBrowse = Boolean.Parse(xml);
		}
		/// <summary>
		/// The raw payload is wrapped in a root element without escaping. For example,
		/// "&lt;item/&gt;" becomes "&lt;menu_list&gt;&lt;item/&gt;&lt;/menu_list&gt;". With no
		/// OnPropertyChanged subscriber, the payload is dropped.
		/// </summary>
		private void OnDriverData_MenuList(string xml,
											XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				xml = String.Format("<{0}>{1}</{0}>", "menu_list", xml);
				OnPropertyChanged(Property.MenuItems, xml);
			}
		}
		/// <summary>
		/// Same wrapping as the menu list, but under a list root, reported as Property.ListItems.
		/// </summary>
		private void OnDriverData_List(string xml,
									   XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				xml = String.Format("<{0}>{1}</{0}>", "list", xml);
				OnPropertyChanged(Property.ListItems, xml);
			}
		}
		/// <summary>
		/// This and the status handlers below pass the payload through unchanged, and only when
		/// someone has subscribed to OnPropertyChanged.
		/// </summary>
		private void OnDriverData_MediaInfo1(string xml,
											 XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.media_info_1, xml);
			}
		}
		private void OnDriverData_MediaInfo2(string xml,
											 XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.media_info_2, xml);
			}
		}
		private void OnDriverData_MediaInfo3(string xml,
											 XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.media_info_3, xml);
			}
		}
		private void OnDriverData_PlayStatus(string xml,
											 XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.play_status, xml);
			}
		}
		private void OnDriverData_ElapsedTime(string xml,
											  XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.ElapsedTime, xml);
			}
		}
		private void OnDriverData_RemainingTime(string xml,
											    XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.RemainingTime, xml);
			}
		}
		private void OnDriverData_CurrentSong(string xml,
											  XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.CurrentSong, xml);
			}
		}
		private void OnDriverData_TotalSongs(string xml,
											 XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.TotalSongs, xml);
			}
		}
		/// <summary>
		/// Each message builds a new FlexMode from the payload and replaces the old one, along with
		/// whatever current mode it held.
		/// </summary>
		private void OnDriverData_ShuffleModes(string xml,
											   XmlAttributeCollection Attributes)
		{
			m_ShuffleMode = new FlexMode(xml);
		}
		private void OnDriverData_RepeatModes(string xml,
											 XmlAttributeCollection Attributes)
		{
			m_RepeatMode = new FlexMode(xml);
		}
		private void OnDriverData_MediaLabels(string xml,
											  XmlAttributeCollection Attributes)
		{
			m_MediaLabel = new FlexMode(xml);
		}
		/// <summary>
		/// Only forwards the value. m_ShuffleMode.CurrentMode changes only through the
		/// CurrentShuffleMode setter.
		/// </summary>
		private void OnDriverData_ShuffleMode(string xml,
											  XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.shuffle_mode, xml);
			}
		}
		private void OnDriverData_RepeatMode(string xml,
											 XmlAttributeCollection Attributes)
		{
			if (OnPropertyChanged != null)
			{
				OnPropertyChanged(Property.repeat_mode, xml);
			}
		}

		#endregion DataFromUI Handlers

		#region ShuffleMode

		/// <summary>
		/// Stays 0 until a shuffle_modes message has built m_ShuffleMode. HasShuffleModes is false
		/// until then.
		/// </summary>
		public uint ShuffleModeCount
		{
			get { return (this.m_ShuffleMode == null) ? 0 : m_ShuffleMode.ModeCount; }
		}
		public bool HasShuffleModes
		{
			get { return (this.ShuffleModeCount != 0); }
		}
		public string[] ShuffleModeArray
		{
			get { return (this.m_ShuffleMode == null) ? null : m_ShuffleMode.ModeArray; }
		}
		/// <summary>
		/// Reads as an empty string until shuffle modes have arrived.
		/// </summary>
		public string CurrentShuffleMode
		{
			get 
			{
				return (this.m_ShuffleMode == null) ? "" : m_ShuffleMode.CurrentMode;
			}
			set
			{
				// An assignment is ignored while the mode count is 0, whether m_ShuffleMode is
				// null or simply empty.
				if (HasShuffleModes)
				{
					this.m_ShuffleMode.CurrentMode = value;
					// While GettingFromDevice is true, only the display is refreshed and no
					// SET_SHUFFLE is sent, so a value being loaded is not sent back out. Otherwise
					// the command carries the CurrentMode read back from FlexMode after the
					// assignment, not the raw value.
					if (GettingFromDevice)
					{
						DoUpdateDisplay();
					}
					else
					{
						SendCommandToDriver(Command.SET_SHUFFLE.ToString(),
											"SHUFFLE_MODE",
											m_ShuffleMode.CurrentMode);
					}
				}
			}
		}

		#endregion ShuffleMode

		#region RepeatMode

		public uint RepeatModeCount
		{
			get { return (this.m_RepeatMode == null) ? 0 : m_RepeatMode.ModeCount; }
		}
		public bool HasRepeatModes
		{
			get { return (this.RepeatModeCount != 0); }
		}
		public string[] RepeatModeArray
		{
			get { return (this.m_RepeatMode == null) ? null : m_RepeatMode.ModeArray; }
		}
		/// <summary>
		/// Follows the same rules as CurrentShuffleMode: empty until repeat_modes arrives, ignored
		/// with no modes, and SET_REPEAT with REPEAT_MODE when not getting from the device.
		/// </summary>
		public string CurrentRepeatMode
		{
			get
			{
				return (this.m_RepeatMode == null) ? "" : m_RepeatMode.CurrentMode;
			}
			set
			{
				if (HasRepeatModes)
				{
					this.m_RepeatMode.CurrentMode = value;
					if (GettingFromDevice)
					{
						DoUpdateDisplay();
					}
					else
					{
						SendCommandToDriver(Command.SET_REPEAT.ToString(),
											"REPEAT_MODE",
											m_RepeatMode.CurrentMode);
					}
				}
			}
		}

		#endregion RepeatMode

		#region MediaLabel

		/// <summary>
		/// Media labels only have a count and an array, with no current selection. They are filled
		/// by the media_labels message.
		/// </summary>
		public uint MediaLabelCount
		{
			get { return (this.m_MediaLabel == null) ? 0 : m_MediaLabel.ModeCount; }
		}
		public bool HasMediaLabels
		{
			get { return (this.MediaLabelCount != 0); }
		}
		public string[] MediaLabelArray
		{
			get { return (this.m_MediaLabel == null) ? null : m_MediaLabel.ModeArray; }
		}

		#endregion MediaLabel

		#region Public functions

		/// <summary>
		/// SetProperties also calls this method.
		/// </summary>
		public void QueryCurrentSettings()
		{
			this.SendCommandToDriver("QUERY_CURRENT_SETTINGS");
		}

		#endregion Public functions

		#region Drawable Controls

		public bool HasShuffle { get { return m_HasShuffle; } }
		public bool HasRepeat { get { return m_HasRepeat; } }
		public bool HasPlay { get { return m_HasPlay; } }
		public bool HasPause { get { return m_HasPause; } }
		public bool HasStop { get { return m_HasStop; } }
		public bool HasSkipFwd { get { return m_HasSkipFwd; } }
		public bool HasSkipRev { get { return m_HasSkipRev; } }
		public bool HasScanFwd { get { return m_HasScanFwd; } }
		public bool HasScanRev { get { return m_HasScanRev; } }
		public bool HasMenu { get { return m_HasMenu; } }
		public bool HasSearch { get { return m_HasSearch; } }
		public bool HasBrowse { get { return m_HasBrowse; } }
		/// <summary>
		/// True if any one of the seven transport flags is set. Shuffle, repeat, menu, search and
		/// browse are not counted, so a device with only HasMenu true gives false.
		/// </summary>
		public bool HasTransport
		{
			get
			{
				return (m_HasPlay
				|| m_HasPause
				|| m_HasStop
				|| m_HasSkipFwd
				|| m_HasSkipRev
				|| m_HasScanFwd
				|| m_HasScanRev);
			}
		}

		/// <summary>
		/// Every capability starts true before config or device messages arrive.
		/// </summary>
		private bool m_HasShuffle = true;
		private bool m_HasRepeat = true;
		private bool m_HasPlay = true;
		private bool m_HasPause = true;
		private bool m_HasStop = true;
		private bool m_HasSkipFwd = true;
		private bool m_HasSkipRev = true;
		private bool m_HasScanFwd = true;
		private bool m_HasScanRev = true;
		private bool m_HasMenu = true;
		private bool m_HasSearch = true;

		#endregion Drawable Controls

		#region Stuff not ready to be ported yet
		private FlexMode m_ShuffleMode;
		private FlexMode m_RepeatMode;
		private FlexMode m_MediaLabel;

		/// <summary>
		/// Has no initializer, so browse starts false, unlike the other flags.
		/// </summary>
		private bool m_HasBrowse;
		#endregion Stuff not ready to be ported yet

		#region DesignerV2 support
		/// <summary>
		/// Each read builds a new control around this driver, so callers get a fresh instance every
		/// time.
		/// </summary>
		public override Control ControlControl
		{ get { return new ControlControl(this); } }
		public override Control CommandsControl
		{ get { return new CommandsControl(this); } }
		public override Control EventsControl
		{ get { return new EventsControl(this); } }
		#endregion DesignerV2 support

		#region DesignerV1 Support
		int repeat_mode;
		string iportName;
		bool busy;
		/// <summary>
		/// Sends three requests in a fixed order: GET_SHUFFLE, then GET_REPEAT, then
		/// GET_IPORT_NAME.
		/// </summary>
		public void LoadState()
		{
			Quasario.Common.Driver.DriverCommand c1 = new Quasario.Common.Driver.DriverCommand("GET_SHUFFLE");
			this.DataToDriver(c1.Data);
			c1 = new Quasario.Common.Driver.DriverCommand("GET_REPEAT");
			this.DataToDriver(c1.Data);
			c1 = new Quasario.Common.Driver.DriverCommand("GET_IPORT_NAME");
			this.DataToDriver(c1.Data);		
		}
		public string iPortName
		{
			get { return this.iportName; }
		}
		public bool Busy
		{
			get { return this.busy; }
		}
		/// <summary>
		/// Raises OnPropertyChanged only when the value changes, and passes the int itself. Setting
		/// 2 twice in a row raises the event once.
		/// </summary>
		public int RepeatMode
		{
			get { return this.repeat_mode; }
			set
			{
				if (value != this.repeat_mode)
				{
					this.repeat_mode = value;
					if (this.OnPropertyChanged != null) this.OnPropertyChanged(Property.repeat_mode, this.repeat_mode);
				}
			}
		}
		#endregion
	}
}
