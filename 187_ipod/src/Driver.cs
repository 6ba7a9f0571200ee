/*
 * Acts as a proxy for an iPod device driver. The constructor registers one serial connection, one
 * conditional and five events. GetProperties and LoadState send named DriverCommand requests
 * through DataToDriver. Incoming XML is handled in OnDataFromDriver, which finds each known
 * element anywhere in the document and either stores it through a field or setter or passes it
 * straight to OnPropertyChanged tagged with a Property value. The three Control properties build
 * fresh UI controls bound to this driver, and EventsControl depends on the order in which the
 * constructor adds events.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml ;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace ipod
{
	/// <summary>
	/// Summary description for Driver.
	/// </summary>
	//
	// The complete definition of Driver is in Quasario.Common.Driver.DriverBase class
	//
	public class Driver : ProxyProtocolBase
	{
		/// <summary>
		/// Starts empty, so the first non-empty shuffle report counts as a change and raises
		/// OnPropertyChanged.
		/// </summary>
		private string _shuffleMode_;
		private string _repeatMode_;
		private string _iportName_;
		/// <summary>
		/// Written only by OnDataFromDriver from the busy element and exposed read-only through
		/// Busy; false until such an element arrives.
		/// </summary>
		private bool _busy_;	
		/// <summary>
		/// Backs HasVideo; OnDataFromDriver reports the videotype element straight through
		/// OnPropertyChanged and does not write this field.
		/// </summary>
		private bool _hasVideo_;
	
		public Driver() : base("100088","ipod")
		{
			_shuffleMode_ = "" ;
			_repeatMode_ = "" ;
			_iportName_ = "" ;
			_busy_ = false ;
			_hasVideo_ = false ;


			// IMPORTANT! Do not change the first paramter of the DriverConnection constructor because it
			// identifies 'Serial 1' - changing this will break any saved projects and reset any existing ports
			// Instead, if you want to change the Name, ConnectorType etc, use the properties of the DriverConnection object
			this.Connections.Add(new DriverConnection(1,  "Serial 232", 1, true, "RS_232") ) ;
			// The conditional's ID is the enum value cast to int and its name is the member's
			// text, "ONLINE".
			this.Conditionals.Add(new DriverConditional((int)Conditional.ONLINE, Conditional.ONLINE.ToString(), "NAME is Online"));
			// Events are stored in this order, and EventsControl picks them by position (0 Docked
			// through 4 Paused), so inserting or reordering these lines changes which event each
			// radio button sends.
			this.Events.Add(new DriverEvent((int)Event.DOCKED, "Docked", "When NAME is docked"));
			this.Events.Add(new DriverEvent((int)Event.UNDOCKED, "Undocked", "When NAME is undocked"));
			this.Events.Add(new DriverEvent((int)Event.PLAYING, "Play,", "When NAME starts playing"));
			this.Events.Add(new DriverEvent((int)Event.STOPPED, "Stop,", "When NAME is stopped"));
			this.Events.Add(new DriverEvent((int)Event.PAUSED, "Pause", "When NAME is paused"));
		}
		/// <summary>
		/// Returns as soon as DataToDriver returns; it neither waits for nor reads any reply.
		/// </summary>
		public void GetProperties()
		{
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Each read builds a new ControlControl bound to this driver, so callers get a separate
		/// instance every time; the two properties below work the same way.
		/// </summary>
		public override Control ControlControl
		{
			get {
				return new ControlControl(this);
			}
		}

		public override Control EventsControl
		{
			get {
				return new EventsControl(this);
			}
		}

		public override Control CommandsControl
		{
			get {
				return new CommandsControl(this);
			}
		}

	#region Driver properties
		/// <summary>
		/// Sends three requests in this order without waiting; ShuffleMode, RepeatMode and
		/// iPortName change only when XML carrying shufflemode, repeatmode or iportname elements
		/// reaches OnDataFromDriver.
		/// </summary>
		public void LoadState()
		{
			DriverCommand cmd_sh = new DriverCommand("GET_SHUFFLE");
			DataToDriver(cmd_sh.Data);
			DriverCommand cmd_rep = new DriverCommand("GET_REPEAT");
			DataToDriver(cmd_rep.Data);
			DriverCommand cmd_inm = new DriverCommand("GET_IPORT_NAME");
			DataToDriver(cmd_inm.Data);
		}
		// run if "online" readonly property has changed (sent from driver)
		public event EventHandlerProperty OnPropertyChanged ;
		/// <summary>
		/// The setter raises has_video only when the value actually changes; assigning the current
		/// value is silent.
		/// </summary>
		public bool HasVideo
		{
			get { return _hasVideo_ ; }
			set
			{
				if (value != _hasVideo_)
				{
					_hasVideo_ = value ;
					if (OnPropertyChanged != null )
					{
						OnPropertyChanged(Property.has_video, _hasVideo_);
					}
				}
			}
		}
		/// <summary>
		/// Compares strings by value, so receiving the same mode text twice raises shufflemode
		/// once; OnDataFromDriver assigns through this setter.
		/// </summary>
		public string ShuffleMode
		{
			get { return _shuffleMode_; }
			set {
				if (value != _shuffleMode_)
				{
					_shuffleMode_ = value ;
					if (OnPropertyChanged != null )
					{
						OnPropertyChanged(Property.shufflemode, _shuffleMode_);
					}
				}
			}
		}
		public string iPortName
		{
			get { return _iportName_; }
		}
		public bool Busy
		{
			get { return _busy_; }
		}
		public string RepeatMode
		{
			get { return _repeatMode_; }
			set {
				if (value != _repeatMode_)
				{
					_repeatMode_ = value ;
					if (OnPropertyChanged != null )
					{
						OnPropertyChanged(Property.repeatmode, _repeatMode_);
					}
				}
			}
		}
	#endregion

		/// <summary>
		/// LoadXml throws on malformed input before any property is touched. Each "//name" query
		/// takes the first matching element at any depth, and elements are checked in a fixed
		/// order, so one message can raise several OnPropertyChanged calls in sequence.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.LoadXml(xml) ;

            XmlNode xNode = xDoc.SelectSingleNode("//show_menutext");
            if ( xNode != null && OnPropertyChanged != null )
                OnPropertyChanged(ipod.Property.show_menutext, xNode.InnerXml);
            // Any nonzero integer, e.g. 2, reports has_video true and 0 reports false; non-numeric
            // text makes int.Parse throw, and the elements after it are then not handled.
            xNode = xDoc.SelectSingleNode("//videotype");
            if ( xNode != null )
            {
                if ( int.Parse(xNode.InnerXml) == 0 ) {

                    if ( OnPropertyChanged != null )
                        OnPropertyChanged(ipod.Property.has_video, false );
                } else {
                    if ( OnPropertyChanged != null )
                        OnPropertyChanged(ipod.Property.has_video, true );
                }
            }
            // Only the exact texts "TRUE" and "true" count as online; "True", "1" or an empty
            // element all report false.
            xNode = xDoc.SelectSingleNode("//online");
            if ( xNode != null )
            {
                string val = xNode.InnerXml ;
                if ( val == "TRUE" || val == "true" )
                {
                    if ( OnPropertyChanged != null )
                        OnPropertyChanged(ipod.Property.online, true );
                } else {
                    if ( OnPropertyChanged != null )
                        OnPropertyChanged(ipod.Property.online, false );
                }
            }
            // Assigned through the setter, so an unchanged mode raises nothing, unlike the
            // elements above, which raise on every message that contains them.
            xNode = xDoc.SelectSingleNode("//shufflemode");
            if ( xNode != null )
            {
                ShuffleMode = xNode.InnerXml ;
            }
            xNode = xDoc.SelectSingleNode("//repeatmode");
            if ( xNode != null )
            {
                RepeatMode = xNode.InnerXml ;
            }
            // Same true/false rule as online; the event is raised before _busy_ is updated, so a
            // handler reading Busy during the callback still sees the previous value.
            xNode = xDoc.SelectSingleNode("//busy");
            if ( xNode != null )
            {
                string val = xNode.InnerXml ;
                if ( val == "TRUE" || val == "true" )
                {
                    if ( OnPropertyChanged != null )
                        OnPropertyChanged(ipod.Property.busy, true );
                    _busy_ = true ;
                } else {
                    if ( OnPropertyChanged != null )
                        OnPropertyChanged(ipod.Property.busy, false );
                    _busy_ = false ;
                }
            }
            // The field is stored first, so handlers reading iPortName see the new name; the event
            // fires even when the name is unchanged.
            xNode = xDoc.SelectSingleNode("//iportname");
            if ( xNode != null )
            {
                _iportName_ = xNode.InnerXml ;
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.iport_name, _iportName_ );
            }
            xNode = xDoc.SelectSingleNode("//albumname");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.playing_song_album_name, xNode.InnerXml );
            }
            xNode = xDoc.SelectSingleNode("//titlename");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.playing_song_title_name, xNode.InnerXml );
            }
            xNode = xDoc.SelectSingleNode("//artistname");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.playing_song_artist_name, xNode.InnerXml );
            }
            // List, time and progress pass OuterXml, the element with its own tag and attributes,
            // so handlers receive a fragment to parse; the other elements pass only InnerXml.
            xNode = xDoc.SelectSingleNode("//list");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.ListItems, xNode.OuterXml );
            }
            xNode = xDoc.SelectSingleNode("//playstatus");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.play_status, xNode.InnerXml );
            }
            xNode = xDoc.SelectSingleNode("//time");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.Time, xNode.OuterXml );
            }
            xNode = xDoc.SelectSingleNode("//progress");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.Progress, xNode.OuterXml );
            }
            xNode = xDoc.SelectSingleNode("//page");
            if ( xNode != null )
            {
                if ( OnPropertyChanged != null )
                    OnPropertyChanged(ipod.Property.Page, xNode.InnerXml );
            }
        }
	}
}
