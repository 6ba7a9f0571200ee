using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

// Callers name this class Quasario.Common.Driver.Controller.ControllerBase, so it lives in that namespace.
namespace Quasario.Common.Driver.Controller
{
	public partial class ControllerBase : DriverBase, IController, IZServerDriver, IDriver, IFileBasedMediaDriver
	{
		#region Controller Constants
			
		#region Protected Constants
		protected const int c_DefaultAudioVolume = 0;
		protected const int c_AudioVolumeMax = 100;
		protected const int c_AudioVolumeMin = 0;
		#endregion //Protected Constants
		#endregion Controller Constants

		#region Controller Members
		/// <summary>
		/// Invalid ZServer channel value to return if unable to read ZServer channel
		/// </summary>
        public const int INVALID_ZSERVER_CHANNEL = -1;

		//variables that store the current volume levels
		protected readonly List<int> m_audioOutputBindings = new List<int> ();
		protected int m_AudioVolume1;
		protected int m_AudioVolume2;
		protected int m_AudioVolume3;
		protected int m_AudioVolume4;
		protected int m_audioOutputCount;
		protected bool m_supportsIr = true;
		protected bool m_supportsIrCapture = true;
		protected bool m_supportsVideo = true;
		protected bool m_supportsZServer2 = true;
		protected bool m_supportsZap = true;
		protected bool m_HasMediaStorage;
		private DirectorState m_directorState;
		private bool m_bMountOnline;
		#endregion Controller Members

		#region String Constants for HAL conection
		public const string c_OutputParamString = "OUTPUT";
		public const string c_LevelParamString = "LEVEL";
		public const string c_MessageParamString = "MESSAGE";
		public const string c_DelayParamString = "DELAY";
		public const string c_ImageParamString = "IMGURL";
		public const string c_ImageSizeString = "SIZE";
		public const string c_OKButtonString = "SHOWOK";

		public const string ShowPopupString = "SHOW_POPUP";
		public const string HidePopupString = "HIDE_POPUP";
		public const string SetStatusMessageString = "SET_STATUS";
		public const string ClearStatusMessageString = "CLEAR_STATUS";
		public const string c_ParamStateStr = "STATE";
		public const string c_ModeParamString = "MODE";
		public const string c_TimeParamString = "TIME";
		public const string ScreenSaverModeString = "SET_SCREENSAVER_MODE";
		public const string ScreenSaverStartTimeString = "SET_SCREENSAVER_START_TIME";
		public const string CustomDisplayMediaString = "CUSTOM_DISPLAY_MEDIA";
		public const string CustomDisplayTimeString = "CUSTOM_DISPLAY_TIME";
		public const string CustomDisplayDateString = "CUSTOM_DISPLAY_DATE";
		public const string CustomDisplayTempString = "CUSTOM_DISPLAY_TEMP";
		public const string CustomDisplayPhotoString = "CUSTOM_DISPLAY_PHOTO";
		public const string CustomPhotoShuffleString = "CUSTOM_PHOTO_SHUFFLE";
		public const string CustomPhotoIntervalString = "CUSTOM_PHOTO_INTERVAL";
		#endregion

		#region Controller Events
		public event ZServerStatusChangedHandler ZServerStatusChanged;
		public event EventHandlerDisplayUpdate UpdateDisplay;
		public event EventHandlerProperties OnPropertyChange;
		public event EventVideoModeChange OnVideoModeChange;
		#endregion Controller Events

		#region Controller Constructors
		//Default driver constructor, sets up default property
		//and driver UI
		public ControllerBase( string DriverID, string Control )
			: base( DriverID, Control, Control )
		{
		}
		#endregion Controller Constructors

		#region Controller Proprties
		/// <summary>
		/// True if the driver is a controller
		/// </summary>
		public override bool IsController
		{
			get { return true; }
		}
		
		/// <summary>
		/// Groups the number of audio output bindings on the driver
		/// </summary>
		public int AudioOutputCount
		{
			get{ return m_audioOutputCount; }
		}

		/// <summary>
		/// Provides access to the audio bindings
		/// </summary>
		public List<int> AudioOutputBindings
		{
			get{ return m_audioOutputBindings; }
		}

		/// <summary>
		/// Returns whether or not the controller device has an IR receiver or IR port
		/// </summary>
		public bool SupportsIr
		{
			get
			{
				return m_supportsIr;
			}
		}

		/// <summary>
		/// Returns whether or not the controller device support capturing IR commands
		/// </summary>
		public bool SupportsIrCapture
		{
			get
			{
				return m_supportsIrCapture;
			}
		}

		/// <summary>
		/// Returns whether or not the controller device supports video output
		/// </summary>
		public bool SupportsVideo
		{
			get
			{
				return m_supportsVideo;
			}
		}

		/// <summary>
		/// Returns whether or not the controller device supports ZServer2 message protocol
		/// </summary>
		public bool SupportsZServer2
		{
			get
			{
				return m_supportsZServer2;
			}
		}

		/// <summary>
		/// Returns whether or not the controller device supports ZigBee Zap message protocol
		/// </summary>
		public bool SupportsZap
		{
			get
			{
				return m_supportsZap;
			}
		}

		/// <summary>
		/// Returns whether or not the controller device has a media storage device attached
		/// </summary>
		public bool HasMediaStorage
		{
			get
			{
				return m_HasMediaStorage;
			}
		}

		#endregion Controller Proprties

		#region Overloaded IDriver Methods

		/// <summary>
		/// Initialize's the driver object.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}		
		#endregion

		#region IFileBasedMediaController Methods

		string IFileBasedMediaDriver.MediaSharePath
		{
			get
			{
				return getMediaPath();
			}
		}

		string IFileBasedMediaDriver.MediaPath
		{
			get
			{
				return getMediaPath();
			}
		}

		private string getMediaPath()
		{
			// The director state is fetched only once while it is Unknown; after that the cached
			// value decides the path until OnDataFromDriver or the setter changes it.
			if (m_directorState == DirectorState.Unknown)
			{
				DriverCommand directorQuery = new DriverCommand("GET_DIRECTOR_STATE_EX");
				string directorResponse = DataToDriverEx(directorQuery.Data);
				XmlDocument xmlDirectorZServerResponse = DriverBase.CreateDocument(directorResponse);
				if (xmlDirectorZServerResponse != null)
				{
					XmlNode runningNode = xmlDirectorZServerResponse.SelectSingleNode("//director");
					if (runningNode != null)
					{
						// Any text other than exactly "running" counts as NotRunning, so case or
						// whitespace differences fall into the mount branch.
						DirectorStatus = (runningNode.InnerXml == "running") ? DirectorState.Running : DirectorState.NotRunning;
					}
				}
			}

			// Stays empty when the state is still Unknown or the mount reply has no mount node, so
			// callers get "" rather than null.
			string retPath = "";
			if (m_directorState == DirectorState.Running)
			{
				// With the director running the fixed folder is taken as reachable without asking
				// the controller.
				m_bMountOnline = true;
				return "media/audio";
			}
			else if (m_directorState == DirectorState.NotRunning)
			{
				//use media/mounted/serialnum
				DriverCommand mountQuery = new DriverCommand("GET_MOUNT_INFO_EX");
				string mountResponse = DataToDriverEx(mountQuery.Data);
				XmlDocument xmlMountZServerResponse = DriverBase.CreateDocument(mountResponse);
				if (xmlMountZServerResponse != null)
				{
					XmlNode devicenameNode = xmlMountZServerResponse.SelectSingleNode("//mount");
					if (devicenameNode != null)
					{
						retPath = "media/";
						retPath += devicenameNode.InnerXml;
						// Strips leading slashes so the path is always relative, for example a
						// mount of "/sda1" gives "media//sda1", which stays "media//sda1" here
						// since only the start is trimmed.
						retPath = retPath.TrimStart('/');
					}
					devicenameNode = xmlMountZServerResponse.SelectSingleNode("//online");
					if (devicenameNode != null)
					{
						// bool.Parse throws on anything but "true" or "false" in any case, so a
						// malformed online value escapes to the caller.
						m_bMountOnline = bool.Parse(devicenameNode.InnerXml);
					}
				}
			}

			return retPath;
		}

		string IFileBasedMediaDriver.PicturePath
		{
			get
			{
				if (m_directorState == DirectorState.Unknown)
				{
					DriverCommand directorQuery = new DriverCommand("GET_DIRECTOR_STATE_EX");
					string directorResponse = DataToDriverEx(directorQuery.Data);
					XmlDocument xmlDirectorZServerResponse = DriverBase.CreateDocument(directorResponse);
					if (xmlDirectorZServerResponse != null)
					{
						XmlNode runningNode = xmlDirectorZServerResponse.SelectSingleNode("//director");
						if (runningNode != null)
						{
							DirectorStatus = (runningNode.InnerXml == "running") ? DirectorState.Running : DirectorState.NotRunning;
						}
					}
				}

				string retPath = "";
				if (m_directorState == DirectorState.Running)
				{
					return "media/quasario_pictures";
				}
				else if (m_directorState == DirectorState.NotRunning)
				{
					//use media/mounted/serialnum
					DriverCommand mountQuery = new DriverCommand("GET_MOUNT_PATH");
					// Asks for the mount path without the audio part, so the pictures folder is
					// appended to the bare mount.
					mountQuery.AddStaticParameter("ADD_AUDIO", "BOOL", "False");
					string mountResponse = DataToDriverEx(mountQuery.Data);
					XmlDocument xmlMountZServerResponse = DriverBase.CreateDocument(mountResponse);
					if (xmlMountZServerResponse != null)
					{
						string returnText = xmlMountZServerResponse.InnerText;
						if ( !string.IsNullOrEmpty(returnText) )
						{
							retPath = "media/";
							retPath += returnText;
							retPath += "/quasario_pictures";
							// Collapses the double slash left when the reply starts with "/", for
							// example "/sda1" gives "media//sda1/quasario_pictures", then
							// "media/sda1/quasario_pictures".
							retPath = retPath.Replace("//", "/");
							retPath = retPath.TrimStart('/');
						}
					}
				}

				return retPath;
			}
		}

		/// <summary>
		/// Signals whether or not the mount is online
		/// </summary>
		public bool IsOnline
		{
			get
			{
				// Read only for its side effect: resolving the media path refreshes m_bMountOnline
				// before it is returned.
				string ignore = ((IFileBasedMediaDriver)this).MediaPath;
				return m_bMountOnline;
			}
		}

		/// <summary>
		/// starts the scan on controller for media files
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="audioExts"></param>
		/// <param name="videoExts"></param>
		/// <param name="useLookup"></param>
		/// <param name="removeStaleMedia"></param>
		/// <param name="syncFromTags"></param>
		public void StartScan(string directory, List<string> audioExts, List<string> videoExts, bool useLookup, bool removeStaleMedia, bool syncFromTags)
		{
			DriverCommand dcScan = Quasario.Common.Driver.Utilities.CommonDriverMethods.MakeStartScan(directory, audioExts, videoExts, useLookup, removeStaleMedia, syncFromTags);
			DataToDriverEx(dcScan.Data);
		}

		/// <summary>
		/// stops the scan on controller for media files
		/// </summary>
		public void StopScan()
		{
			DriverCommand dcScan = new DriverCommand("STOP_SCAN");
			DataToDriverEx(dcScan.Data);
		}

		#endregion IFileBasedMediaController Methods

		#region Overloaded Base Driver Methods
		
		/// <summary>
		/// Allows us to receive information back from the driver.
		/// </summary>
		/// <param name="xml">Xml data from C-driver.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification="Calling Dispose is a recommended pattern in this case")]
		public override void OnDataFromDriver(string xml)
		{
			// Base handling runs first, then each known node below is checked on its own, so one
			// message may update several values.
			base.OnDataFromDriver(xml);

			//create an XML document out of the string
			XmlDocument xmlDoc = DriverBase.CreateDocument(xml);

			if (xmlDoc != null)
			{
				XmlNode xmlNode = xmlDoc.SelectSingleNode("//zserver");

				if (xmlNode != null)
				{
					// Inform listener
					if (ZServerStatusChanged != null)
					{
						ZServerStatusChanged((xmlNode.InnerText));
					}
				}

				xmlNode = xmlDoc.SelectSingleNode("//director");
				if (xmlNode != null)
				{
					DirectorStatus = (xmlNode.InnerXml == "running") ? DirectorState.Running : DirectorState.NotRunning;
				}

				//if the data contains a video mode
				xmlNode = xmlDoc.SelectSingleNode("//videomode");
				if (xmlNode != null)
				{
					string videoMode = xmlNode.InnerText;
					//tell the listeners that the video mode has changed
					if (OnVideoModeChange != null)
					{
						OnVideoModeChange(GetVideoModeType(videoMode));
					}
				}

				xmlNode = xmlDoc.SelectSingleNode("//online");
				if (xmlNode != null)
				{
					// Throws on anything but "true" or "false", which stops the rest of this
					// message, including the volume and display updates.
					m_bMountOnline = bool.Parse(xmlNode.InnerXml);
				}

				xmlNode = xmlDoc.SelectSingleNode("//VolumeLevels");
				if (xmlNode != null)
				{
					// inspect each child of the tag looking for volume levels
					XmlNode levelNode = xmlNode.FirstChild;
					while (levelNode != null)
					{
						//get the current element name and it's volume level
						string elementName = levelNode.LocalName;
						string levelString = levelNode.InnerXml;
						// int.Parse throws on a non-numeric level, so one bad child aborts the
						// remaining levels and the display update.
						int levelValue = int.Parse( levelString );

						//set the member variable to the correct volume
						switch (elementName)
						{
							case "Volume1":
								// Out-of-range levels are dropped by the property setter, keeping
								// the previous value.
								AudioVolume1 = levelValue;
								break;
							case "Volume2":
								AudioVolume2 = levelValue;
								break;
							case "Volume3":
								AudioVolume3 = levelValue;
								break;
							case "Volume4":
								AudioVolume4 = levelValue;
								break;
							default:
								break;
						}

						//go to next node in document
						levelNode = levelNode.NextSibling;
					}
				}

				// Raised for every well-formed message, even when none of the nodes above were
				// present.
				if (UpdateDisplay != null)
				{
					UpdateDisplay();
				}
			}
		}
		#endregion Overloaded Base Driver Methods
			
		#region ZigBee and ZServer

		/// <summary>
		/// Gets/Sets whether or not the ZigBee network is turned on
		/// </summary>
		public bool ZServerEnabled
		{
			get
			{
				// Only the exact text "Running" counts as enabled; "Unknown" and any other status
				// read as off.
				return (this.ZServerStatus == "Running");
			}
			set
			{
				DriverCommand dcSetZServerOnOff = new DriverCommand("SET_ZSERVER_STATE");
				// Sent without waiting for a reply, so ZServerEnabled may not reflect the change
				// when read straight after.
				dcSetZServerOnOff.AddStaticParameter("enable", value ? "1" : "0");

				// Send the ZServer state request.
				DataToDriver(dcSetZServerOnOff.Data);

			}
		}

		/// <summary>
		/// Gets/Sets the ZigBee channel the Zigbee Comm port is using.
		/// </summary>
		public int ZServerChannel
		{
			get
			{
				DriverCommand dcGetZServerChannel = new DriverCommand("GET_ZSERVER_CHANNEL_EX");

				// Request the ZSever channel number, parse the response for error.
				string zServerChannelResponse = DataToDriverEx(dcGetZServerChannel.Data);

				XmlDocument xmlZServerResponse = DriverBase.CreateDocument(zServerChannelResponse);

				if (xmlZServerResponse != null)
				{
					XmlNode zServerChannelNode = xmlZServerResponse.SelectSingleNode("//zserverchannel");
					// Check to see if we have the status node we are looking for.
					if (zServerChannelNode != null)
					{
						try
						{
							int channel = Convert.ToInt32(zServerChannelNode.InnerText);
							// Channels 0 to 26 are accepted; anything else, including a negative
							// number, becomes INVALID_ZSERVER_CHANNEL.
							if (channel >= 0 && channel <= 26)
							{
								return channel;
							}
							// Otherwise we don't know what value it is, returning -1.
							return INVALID_ZSERVER_CHANNEL;
						}
						// Something happened and we have thrown an exception.
						catch (Exception)
						{
							// unable to capture the channel as a number, returning -1.
							return INVALID_ZSERVER_CHANNEL;
						}
					}
					else
					{

						// Unable to find the specified channel value, returning -1.
						return INVALID_ZSERVER_CHANNEL;
					}
				}
					// We have a null doc, returning -1.
				else
				{
					return INVALID_ZSERVER_CHANNEL;
				}
			}
			set
			{
				DriverCommand dcSetZServerCahnnel = new DriverCommand("SET_ZSERVER_CHANNEL");
				// The value is sent unchecked, so a channel outside 0 to 26 reaches the controller
				// as given.
				dcSetZServerCahnnel.AddStaticParameter("channel", value);
				DataToDriver(dcSetZServerCahnnel.Data);
			}
		}

		/// <summary>
		/// Restarts the ZServer2 daemon on the controller
		/// </summary>
		public void RestartZServer2()
		{
			DriverCommand dcRestartZServer2 = new DriverCommand("RESTART_ZSERVER2");
			DataToDriver(dcRestartZServer2.Data);
		}


		/// <summary>
		/// Returns the version of ZServer the system is running
		/// </summary>
		public int ZServerVersion
		{
			get
			{
				DriverCommand dcGetZServerLevel = new DriverCommand("GET_ZSERVER_ENABLED_EX");

				// Request the ZSever status value, parse the response for error.
				string zServerEnabledResponse = DataToDriverEx(dcGetZServerLevel.Data);

				XmlDocument xmlZServerResponse = DriverBase.CreateDocument(zServerEnabledResponse);

				if (xmlZServerResponse != null)
				{
					// The old zserver node is checked first, so a reply holding both nodes reports
					// version 1.
					XmlNode zServerStatusNode = xmlZServerResponse.SelectSingleNode("//zserver");
					XmlNode zServer2StatusNode;

					// Check to see if we have the old status node.
					if (zServerStatusNode != null)
					{
						// ZServer1, return 1.
						return 1;
					}
					// We don't have the status value from the ZServer command, so we may be running ZServer v.2.
					else
					{
						// Check to see if we have the new status node.
						zServer2StatusNode = xmlZServerResponse.SelectSingleNode("//zserver2");

						if (zServer2StatusNode != null)
						{
							// ZServer2, return 2.
							return 2;
						}
						// Neither option was obtained, returning 0
						else
						{
							return 0;
						}
					}
				}
					// We have a null doc, returning 0.
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Gets the current state of the Zigbee network
		/// </summary>
		/// <returns>One of the predefined strings representing the state of the Zigbee network</returns>
		public string ZServerStatus
		{
			get
			{
				// Same query as ZServerVersion; the old node wins if both are present.
				DriverCommand dcGetZServerLevel = new DriverCommand("GET_ZSERVER_ENABLED_EX");

				// Request the ZSever status value, parse the response for error.
				string zServerEnabledResponse = DataToDriverEx(dcGetZServerLevel.Data);

				XmlDocument xmlZServerResponse = DriverBase.CreateDocument(zServerEnabledResponse);

				if (xmlZServerResponse != null)
				{
					XmlNode zServerStatusNode = xmlZServerResponse.SelectSingleNode("//zserver");

					// Check to see if we have the old status node.
					if (zServerStatusNode == null)
					{
						// We don't have the old node, try the new status node.
						zServerStatusNode = xmlZServerResponse.SelectSingleNode("//zserver2");
					}
					
					// Check to see if we have a status node (either old or new)
					if (zServerStatusNode != null)
					{
						//return the contents of the node
						return zServerStatusNode.InnerText;
					}
					// We don't have the status value from the ZServer command, returning UNKNOWN status.
					return "Unknown";
				}
					// We have a null doc, returning UNKNOWN status.
				else
				{
					return "Unknown";
				}
			}
		}

		/// <summary>
		/// Gets user's ZigBee state
		/// </summary>
		/// <returns>Status of ZigBee network</returns>
		public string ZServerUserState
		{
			get
			{
				DriverCommand dcGetUserLevel = new DriverCommand("GET_ZSERVER_USER_STATE_EX");

				// Request the ZSever status value, parse the response for error.
				string zServerUserStateResponse = DataToDriverEx(dcGetUserLevel.Data);

				XmlDocument xmlZServerResponse = DriverBase.CreateDocument(zServerUserStateResponse);

				if (xmlZServerResponse != null)
				{
					XmlNode zServerStatusNode = xmlZServerResponse.SelectSingleNode("//zserver2");

					// Check to see if we have the new status node.
					if (zServerStatusNode != null)
					{
						// ZServer2, return the status, which we can just put
						// directly into the return string.
						return zServerStatusNode.InnerText;
					}
					// We don't have the status value from the ZServer command, returning NOT RUNNING.
					return "Not Running";
				}
					// We have a null doc, returning NOT RUNNING.
				else
				{
					return "Not Running";
				}
			}
		}

		/// <summary>
		/// Gets whether or not the ZigBee Zap daemon is enabled
		/// </summary>
		public bool ZapEnabled
		{
			get
			{
				DriverCommand dcGetZApEnabledStatus = new DriverCommand("GET_ZAP_ENABLED_EX");

				// Request the ZSever status value, parse the response for error.
				string zApEnabledResponse = DataToDriverEx(dcGetZApEnabledStatus.Data);

				XmlDocument xmlZApResponse = DriverBase.CreateDocument(zApEnabledResponse);

				if (xmlZApResponse != null)
				{
					XmlNode xmlZApEnabledNode = xmlZApResponse.SelectSingleNode("//zap");

					// Check to see if we have the zap node.
					if (xmlZApEnabledNode != null)
					{
						// if enabled node is 1, return true, else return false
						return (xmlZApEnabledNode.InnerText == "1");
					}
				}
				//our XML document was null or the status node wasn't found, return false
				return false;
			}
		}

		/// <summary>
		/// Gets whether or not the ZigBee Zap daemon is the network coordinator
		/// </summary>
		public bool ZapIsCoordinator
		{
			get
			{
				DriverCommand dcGetZapEnabledStatus = new DriverCommand("GET_ZAP_IS_COORDINATOR_EX");

				// Request the ZSever status value, parse the response for error.
				string zApIsCoordinatorResponse = DataToDriverEx(dcGetZapEnabledStatus.Data);

				XmlDocument xmlZApResponse = DriverBase.CreateDocument(zApIsCoordinatorResponse);

				if (xmlZApResponse != null)
				{
					XmlNode xmlZApEnabledNode = xmlZApResponse.SelectSingleNode("//coordinator");

					// Check to see if we have the zap node.
					if (xmlZApEnabledNode != null)
					{
						// if enabled node is 1, return true, else return false
						return (xmlZApEnabledNode.InnerText == "1");
					}
				}
				//our XML document was null or the status node wasn't found, return false
				return false;
			}
		}

		/// <summary>
		/// Gets the device ID of the ZServer for this Zigbee network
		/// </summary>
		public int ZServerId
		{
			get
			{
				DriverCommand dcGetZapInfo = new DriverCommand("GET_ZAP_INFO");

				// Request the ZSever status value, parse the response for error.
				string zApInfoResponse = DataToDriverEx(dcGetZapInfo.Data);

				XmlDocument xmlZApInfoResponse = DriverBase.CreateDocument(zApInfoResponse);

				if (xmlZApInfoResponse != null)
				{
					// Unlike the other queries this path has no leading "//", so the zap node must
					// be the document element.
					XmlNode zApInfoNode = xmlZApInfoResponse.SelectSingleNode("zap");

					// Check to see if we have the zap node.
					if (zApInfoNode != null)
					{
						//Get the owner attribute
						XmlAttribute ownerAttribute = zApInfoNode.Attributes["owner"];
						int outPut;
						if (ownerAttribute != null && int.TryParse(ownerAttribute.Value, out outPut))
						{
							//return the output value of the parse
							return outPut;
						}
					}
				}

				//error in the driver / xml - return 0
				return 0;
			}
		}

		/// <summary>
		/// Enables the Zap daemon for controller to zigbee communication
		/// </summary>
		/// <param name="zServerDeviceId"></param>
		/// <param name="isCoordinator"></param>
		public void EnableZap(int zServerDeviceId, bool isCoordinator)
		{
			DriverCommand dcEnableZap = new DriverCommand("ENABLE_ZAP");
			dcEnableZap.AddStaticParameter("idowner", zServerDeviceId);
			dcEnableZap.AddStaticParameter("coordinator", isCoordinator ? "1" : "0");

			DataToDriver(dcEnableZap.Data);
		}

		/// <summary>
		/// Disables the Zap daemon
		/// </summary>
		public void DisableZap()
		{
			DriverCommand dcDisableZap = new DriverCommand("DISABLE_ZAP");

			DataToDriver(dcDisableZap.Data);
		}
		#endregion

		#region Helpers for Video Mode
		/// <summary>
		/// Unknown modes fall back to "NTSC", matching GetVideoModeType, so a round trip of an
		/// unlisted mode ends up as SD_NTSC.
		/// </summary>
		protected string GetVideoModeString(VideoModes videoMode)
		{
			switch(videoMode)
			{
				case VideoModes.SD_NTSC:
					return "NTSC";
				case VideoModes.SD_PAL:
					return "PAL";
				case VideoModes.HD_720p:
					return "720p";
				default:
					return "NTSC";
			}
		}

		/// <summary>
		/// Matching is exact and case-sensitive; any other text, such as "ntsc", maps to SD_NTSC.
		/// </summary>
		protected VideoModes GetVideoModeType(string videoMode)
		{
			switch(videoMode)
			{
				case "NTSC":
					return VideoModes.SD_NTSC;
				case "PAL":
					return VideoModes.SD_PAL;
				case "720p":
					return VideoModes.HD_720p;
				default:
					return VideoModes.SD_NTSC;
			}
		}
		#endregion //#region Helpers for Video Mode

		#region Video
		/// <summary>
		/// Gets/Sets the video output mode (NTSC, PAL, etc.)
		/// </summary>
		public VideoModes VideoMode
		{
			get
			{
				DriverCommand videoModeQuery = new DriverCommand("GET_VIDEO_MODE");
				string videoModeResponse = DataToDriverEx(videoModeQuery.Data);
				XmlDocument xmlVideoModeResponse = DriverBase.CreateDocument(videoModeResponse);

				if ( xmlVideoModeResponse != null )
				{
					XmlNode videoModeNode = xmlVideoModeResponse.SelectSingleNode("//videomode");
					if ( videoModeNode != null )
					{
						return GetVideoModeType(videoModeNode.InnerText);
					}
					else
					{
						// A missing node and a failed reply both read as SD_NTSC, so NTSC cannot
						// be told apart from an error here.
						return VideoModes.SD_NTSC;
					}
				}
				else
				{
					return VideoModes.SD_NTSC;
				}
			}
			set
			{
				string videoMode = GetVideoModeString(value);
				DriverCommand changeVideoModeCommand = new DriverCommand("SET_VIDEO_MODE");
				changeVideoModeCommand.AddStaticParameter(c_ModeParamString, "STRING", videoMode);
				DataToDriver(changeVideoModeCommand.Data);
			}
		}
		#endregion Video

		#region Audio
		
		/// <summary>
		/// Gets/Sets the director state
		/// </summary>
		public DirectorState DirectorStatus
		{
			get
			{
				//if we don't know the director state, request it
				if (m_directorState == DirectorState.Unknown)
				{
					DriverCommand getDirector = new DriverCommand("GET_DIRECTOR_STATE");
					// The request's reply is discarded; the state changes only when the answer
					// arrives through OnDataFromDriver, so this call still returns Unknown.
					DataToDriverEx(getDirector.Data);
				}
				
				//otherwise, return the current state
				return m_directorState;
			}
			set
			{
				// Listeners are notified only on a real change, so repeated identical reports
				// raise no event.
				if ( m_directorState != value )
				{
					m_directorState = value;

					//notify the a controller variable change has occurred
					if ( OnPropertyChange != null  )
					{
						OnPropertyChange();
					}
				}
				
			}
		}

		/// <summary>
		/// Requests the volume levels for audio outputs 1,2,3 & 4.
		/// </summary>
		public void GetStereoVolumes()
		{
			DriverCommand getVolumeLevels = new DriverCommand("GET_VOLUME_LEVELS");
			// Fire and forget: the levels arrive later in a VolumeLevels message handled by
			// OnDataFromDriver.
			DataToDriver(getVolumeLevels.Data);
		}

		#region Individual access to audio volume values
		/// <summary>
		/// Gets/Sets the volume level for audio channel 1
		/// </summary>
		public int AudioVolume1
		{
			get
			{
				return m_AudioVolume1;
			}
			set
			{
				//if the value is in the valid range, save it locally
				if (value >= c_AudioVolumeMin && value <= c_AudioVolumeMax)
				{
					m_AudioVolume1 = value;
				}
			}
		}
		/// <summary>
		/// Gets/Sets the volume level for audio channel 2
		/// </summary>
		public int AudioVolume2
		{
			get
			{
				return m_AudioVolume2;
			}
			set
			{
				//if the value is in the valid range, save it locally
				if (value >= c_AudioVolumeMin && value <= c_AudioVolumeMax)
				{
					m_AudioVolume2 = value;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the volume level for audio channel 3
		/// </summary>
		public int AudioVolume3
		{
			get
			{
				return m_AudioVolume3;
			}
			set
			{
				//if the value is in the valid range, save it locally
				if (value >= c_AudioVolumeMin && value <= c_AudioVolumeMax)
				{
					m_AudioVolume3 = value;
				}
			}
		}
		/// <summary>
		/// Gets/Sets the volume level for audio channel 4
		/// </summary>
		public int AudioVolume4
		{
			get
			{
				return m_AudioVolume4;
			}
			set
			{
				//if the value is in the valid range, save it locally
				if (value >= c_AudioVolumeMin && value <= c_AudioVolumeMax)
				{
					m_AudioVolume4 = value;
				}
			}
		}
		#endregion //#region Individual access to audio volume values
		#endregion //#region Audio 

		#region IDriverHost Members

		/// <summary>
		/// The UI to display in the driver properties tab
		/// </summary>
		public override Control PropertiesControl
		{
			get
			{
				// A new control is built on every read, so callers should keep the instance they
				// place rather than reading again.
				return new PropertiesControl(this);
			}
		}

		/// <summary>
		/// The UI to display on the controller UI tree
		/// </summary>
		public override Control ControlControl
		{
			get
			{
				return new ControlControl(this);
			}
		}
		/// <summary>
		/// The UI to display in the events tab for controllers
		/// </summary>
		public override Control EventsControl
		{
			get
			{
				// Unlike the other panels this one is built without a reference to the driver.
				return new EventsControl();
			}
		}

		/// <summary>
		/// The UI to display in the commands tab for controllers
		/// </summary>
		public override Control CommandsControl
		{
			get
			{
				return new CommandsControl(this);
			}
		}
		#endregion
	}	
}
