/*
 * Client-side proxy for a camera driver. Property setters and command methods turn calls into
 * named commands sent through the ProxyBase helpers, while handlers registered in the constructor
 * parse XML coming back from the driver into cached fields and raise events. Request methods wait
 * for a reply: GetCameraProperties passes it to OnDataFromDriver, the query-string methods unwrap
 * its text, and GetCameraCapabilities fills the Has*, *Readonly and preset fields. Outgoing values
 * go only through setters; incoming values are written straight to fields, so nothing is echoed
 * back to the driver. The receivingFromDriver flag marks the span in which camera properties are
 * being applied.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;

namespace camera
{
	#region Driver class
	/************************************************************************
	 *                         DRIVER CLASS
	 ***********************************************************************/
	public class Driver : ProxyBase
	{
		#region Constants
		// Camera capabilities
		public static int MAX_PRESETS = 8;

		/// <summary>
		/// Returned by the query-string methods when the request or the parsing of its reply
		/// throws, which is distinct from the empty string they return when the reply has no text.
		/// </summary>
		public static string FAILED = "FAILED";
		#endregion

		#region Constructor/Destructor	
		/// <summary>
		/// Each element name from the driver is routed to one private handler. Properties,
		/// diagnostic results and capture status fill fields or raise events, and each of the four
		/// *_changed names updates one cached value and raises its *Changed event.
		/// </summary>
		public Driver() : base( @"9DC55D31-A0A5-42bb-927B-E89FBD2A0FE1", "Camera", "camera")
		{
			// Register for the UI messages we support
			RegisterDeviceXMLHandler(@"camera_properties", new DataFromUIXMLHandler( OnDriverData_CameraProperties ) );
			RegisterDeviceXMLHandler(@"diagnostic_result", new DataFromUIXMLHandler( OnDriverData_DiagnosticResult ) );
			RegisterDeviceXMLHandler(@"capture_status", new DataFromUIXMLHandler( OnDriverData_CaptureStatus ) );

			// Register for the updated property handlers
			RegisterDeviceXMLHandler(@"address_changed", new DataFromUIXMLHandler( OnDriverData_AddressChanged ) );
			RegisterDeviceXMLHandler(@"http_port_changed", new DataFromUIXMLHandler( OnDriverData_HttpPortChanged ) );
			RegisterDeviceXMLHandler(@"https_port_changed", new DataFromUIXMLHandler( OnDriverData_HttpsPortChanged ) );
			RegisterDeviceXMLHandler(@"rtsp_port_changed", new DataFromUIXMLHandler( OnDriverData_RtspPortChanged ) );
		}
		#endregion

		#region Properties
		/// <summary>
		/// Each read builds a new control bound to this driver, so callers get a fresh instance
		/// every time.
		/// </summary>
		public override Control PropertiesControl { get { return new PropertiesControl( this ); } }
		public override Control ControlControl { get { return new ControlControl( this ); } }
		public override Control CommandsControl { get { return new CommandsControl( this ); } }

		/// <summary>
		/// These read through to Protocol on every call; nothing is cached here.
		/// </summary>
		public string Name { get { return Protocol.Name; } }
		public string Manufacturer { get { return Protocol.Manufacturer; } }
		public string Model { get { return Protocol.Model; } }

		/// <summary>
		/// Sends SET_ADDRESS before caching the value, so if the send throws, the cached address
		/// keeps its old value. The other setters below follow the same send-then-store order.
		/// </summary>
		public string Address
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_ADDRESS.ToString(),
									 "ADDRESS", value );
				address = value;
			}
			get { return address; }
		}

		public int HttpPort
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_HTTP_PORT.ToString(),
									 "PORT", value.ToString() );
				httpPort = value;
			}
			get { return httpPort; }
		}

		public int HttpsPort
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_HTTPS_PORT.ToString(),
									 "PORT", value.ToString() );
				httpsPort = value;
			}
			get { return httpsPort; }
		}

		public int RtspPort
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_RTSP_PORT.ToString(),
									 "PORT", value.ToString() );
				rtspPort = value;
			}
			get { return rtspPort; }
		}

		public int SnapshotRefreshRate
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_SNAPSHOT_REFRESH_RATE.ToString(),
									 "RATE", value.ToString() );
				snapshotRefreshRate = value;
			}
			get { return snapshotRefreshRate; }
		}

		/// <summary>
		/// bool.ToString sends "True" or "False".
		/// </summary>
		public bool AuthRequired
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_AUTHENTICATION_REQUIRED.ToString(),
									 "REQUIRED", value.ToString() );
				authRequired = value;
			}
			get { return authRequired; }
		}

		/// <summary>
		/// The enum name is upper-cased, so Basic goes out as BASIC and Digest as DIGEST.
		/// </summary>
		public AuthType CamAuthType
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_AUTHENTICATION_TYPE.ToString(),
									 "TYPE", value.ToString().ToUpper() );
				camAuthType = value;
			}
			get { return camAuthType; }
		}

		public string Username
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_USERNAME.ToString(),
									 "USERNAME", value );
				username = value;
			}
			get { return username; }
		}

		/// <summary>
		/// The value is sent as given and also kept in a field so the getter can return it.
		/// </summary>
		public string Password
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_PASSWORD.ToString(),
									 "PASSWORD", value );
				password = value;
			}
			get { return password; }
		}

		public bool PubliclyAccessible
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_PUBLICLY_ACCESSIBLE.ToString(),
									 "PUBLICLY_ACCESSIBLE", value.ToString() );
				publiclyAccessible = value;
			}
			get { return publiclyAccessible; }
		}

		public bool UseHttps
		{
			set
			{
				SendCommandToDriver( SetCommand.SET_USE_HTTPS.ToString(),
									 "USE_HTTPS", value.ToString() );
				useHttps = value;
			}
			get { return useHttps; }
		}

		/// <summary>
		/// These are filled only by GetCameraCapabilities and stay false or zero until it has read
		/// them.
		/// </summary>
		public bool HasPan { get { return hasPan; } }
		public bool HasPanScan { get { return hasPanScan; } }
		public bool HasTilt { get { return hasTilt; } }
		public bool HasTiltScan { get { return hasTiltScan; } }
		public bool HasZoom { get { return hasZoom; } }
		public bool HasHome { get { return hasHome; } }
		public bool HasNightMode { get { return hasNightMode; } }
		public int NumberPresets { get { return numberPresets; } }
		/// <summary>
		/// A bit set of ImageMode flags built by SetModesFromString.
		/// </summary>
		public uint ImageModes { get { return imageModes; } }

		/// <summary>
		/// These come from the driver's capabilities and are false until GetCameraCapabilities
		/// reads them.
		/// </summary>
		public bool AddressReadonly { get { return addressReadonly; } }
		public bool HttpPortReadonly { get { return httpPortReadonly; } }
		public bool HttpsPortReadonly { get { return httpsPortReadonly; } }
		public bool UseHttpsReadonly { get { return useHttpsReadonly; } }

		/// <summary>
		/// Set from the capture_file element of camera properties and empty until one arrives.
		/// </summary>
		public string CaptureFile { get { return captureFile; } }
		public bool ShowTestUrl { get { return showTestUrl; } }

		public bool UseHttpForH264 { get { return useHttpForH264; } }

		/// <summary>
		/// Setting the same ratio again does nothing. A new ratio is always cached, but it is sent
		/// as SET_ASPECT_RATIO only when receivingFromDriver is false, so a set made while camera
		/// properties are being applied does not bounce back to the driver.
		/// </summary>
		public string AspectRatio
		{
			set
			{
				if( aspectRatio != value) // don't rebroadcast the same command
				{
					if (!receivingFromDriver)
					{
						// make sure we're responding to this specific UI's request
						SendCommandToDriver(SetCommand.SET_ASPECT_RATIO.ToString(),
											 "RATIO", value.ToString());

					}
					aspectRatio = value;
				}
			}
			get { return aspectRatio; }
		}

		/// <summary>
		/// A comma-separated list, "16x9,4x3" by default, replaced as a whole by the
		/// aspect_ratios_list element.
		/// </summary>
		public string AspectRatiosList { get { return aspectRatiosList; } }
		#endregion

		#region Private member variables
		private string address = "";
		private int httpPort;
		private int httpsPort;
		private int rtspPort;
		/// <summary>
		/// This default holds until the driver reports snapshot_refresh_rate.
		/// </summary>
		private int snapshotRefreshRate = 60;
		private bool authRequired;
		private AuthType camAuthType;
		private string username = "";
		private string password = "";
		private bool publiclyAccessible;
		private bool useHttps;

		private bool hasPan;
		private bool hasPanScan;
		private bool hasTilt;
		private bool hasTiltScan;
		private bool hasZoom;
		private bool hasHome;
		private bool hasNightMode;
		private int numberPresets;
		private uint imageModes;

		private bool addressReadonly;
		private bool httpPortReadonly;
		private bool httpsPortReadonly;
		private bool useHttpsReadonly;

		private string captureFile = "";
		private bool showTestUrl = true;
		private bool useHttpForH264;

		private string aspectRatio = "16x9";
		private string aspectRatiosList = "16x9,4x3";

		/// <summary>
		/// True only while OnDriverData_CameraProperties walks its nodes; the AspectRatio setter
		/// reads it.
		/// </summary>
		private bool receivingFromDriver;
		#endregion


		#region Events
		/// <summary>
		/// The driver handlers below raise these once the cached field holds the new value.
		/// </summary>
		public event AddressChangedHandler AddressChanged;
		public delegate void AddressChangedHandler(string address);

		public event HttpPortChangedHandler HttpPortChanged;
		public delegate void HttpPortChangedHandler(int port);

		public event HttpsPortChangedHandler HttpsPortChanged;
		public delegate void HttpsPortChangedHandler(int port);

		public event RtspPortChangedHandler RtspPortChanged;
		public delegate void RtspPortChangedHandler(int port);

		/// <summary>
		/// Raised once per diagnostic_result message, with defaults filled in for any missing
		/// element.
		/// </summary>
		public event ResultReceivedHandler ResultReceived;
		public delegate void ResultReceivedHandler(ProxyCommand command, DiagnosticResult result, string message);

		public event StatusReceivedHandler StatusReceived;
		public delegate void StatusReceivedHandler(CaptureStatus status, string message);
		#endregion


		#region Driver to Proxy commands
		/* Commands that the driver can sent to the proxy */
		public enum Command
		{
			PAN_LEFT,
			PAN_RIGHT,
			PAN_SCAN,
			TILT_UP,
			TILT_DOWN,
			TILT_SCAN,
			ZOOM_IN,
			ZOOM_OUT,
			MOVE_TO,
			PRESET,
			HOME
		}

		/// <summary>
		/// Sends the enum name itself, such as ZOOM_IN, with no parameters. PRESET and MOVE_TO have
		/// their own methods because they need parameters.
		/// </summary>
		public void SendCommand(Command command)
		{
			SendCommandToDriver(command.ToString());
		}

		/// <summary>
		/// The index is sent as decimal text and is not checked against NumberPresets here.
		/// </summary>
		public void SendPresetCommand(int index)
		{
			SendCommandToDriver(Command.PRESET.ToString(),
								"INDEX", index.ToString());
		}

		/// <summary>
		/// Built with DriverCommand because four parameters are needed, each sent as decimal text.
		/// </summary>
		public void SendMoveToCommand(int width, int height, int x, int y)
		{
			DriverCommand cmd = new DriverCommand(Command.MOVE_TO.ToString());
			cmd.AddStaticParameter("WIDTH", width.ToString());
			cmd.AddStaticParameter("HEIGHT", height.ToString());
			cmd.AddStaticParameter("X_INDEX", x.ToString());
			cmd.AddStaticParameter("Y_INDEX", y.ToString());
			DataToDriver(cmd.Data);
		}

		public void SendUseDefaultsCommand()
		{
			// Sent as a literal name, not taken from an enum.
			SendCommandToDriver("USE_DEFAULTS");
		}

		public void SendCheckAddressPortCommand(string address, int port)
		{
			SendCommandToDriver(ProxyCommand.CHECK_ADDRESS_PORT.ToString(),
								"ADDRESS", address,
								"PORT", port.ToString());
		}

		public void SendCheckURLCommand(ImageMode mode, string url)
		{
			try
			{
				Uri uri = new Uri(url);
				DriverCommand cmd = new DriverCommand(ProxyCommand.CHECK_URL.ToString());
				cmd.AddStaticParameter("MODE", mode.ToString().ToUpper());
				cmd.AddStaticParameter("ADDRESS", uri.Host);
				cmd.AddStaticParameter("PORT", uri.Port.ToString());
				cmd.AddStaticParameter("QUERY", uri.PathAndQuery);
				cmd.AddStaticParameter("USE_HTTPS", (uri.Scheme == "https").ToString());
				DataToDriver(cmd.Data);
			}
			catch(Exception) {}
		}

		public void SendCaptureOnCommand()
		{
			SendCommandToDriver(ProxyCommand.CAPTURE_ON.ToString());
		}

		public void SendCaptureOffCommand()
		{
			SendCommandToDriver(ProxyCommand.CAPTURE_OFF.ToString());
		}
		#endregion


		#region Driver to Proxy requests
		/* Requests that the driver can send to the proxy */
		private enum Request
		{
			GET_PROPERTIES,
			GET_SNAPSHOT_QUERY_STRING,
			GET_MJPEG_QUERY_STRING,
			GET_RTSP_H264_QUERY_STRING
		}

		public void GetCameraProperties()
		{
			string xmlResult = SendRequestToDriver(Request.GET_PROPERTIES.ToString());
			OnDataFromDriver(xmlResult);
		}

		/// <summary>
		/// Sends the requested size and unwraps the reply with SecurityElement.FromString,
		/// returning the root element's text. A reply with no text gives "", and any exception
		/// while requesting or parsing leaves FAILED as the result.
		/// </summary>
		public string GetSnapshotQueryString(int x, int y)
		{
			/* DRV-256 */
			string responseStr = FAILED;
			try 
			{
				responseStr = System.Security.SecurityElement.FromString(SendRequestToDriver(Request.GET_SNAPSHOT_QUERY_STRING.ToString(),
												"SIZE_X", x.ToString(),
												"SIZE_Y", y.ToString())).Text;
				if(responseStr == null) /* DRV-704 */
				{
					responseStr = ""; //*** DRV-555
				}
			}
			catch(Exception) {}
			return responseStr;
		}

		/// <summary>
		/// The frame rate becomes a delay of 10000 / (int)(fps*10). For fps 5 that is 10000/50 =
		/// 200. Zero becomes 1 (delay 1000), and anything under 0.1, negatives included, becomes
		/// 0.1 (delay 10000). The reply is then unwrapped as in GetSnapshotQueryString.
		/// </summary>
		public string GetMjpegQueryString(int x, int y, float fps)
		{
			if (fps == 0) fps = 1;
			if (fps < 0.1) fps = 0.1f;
			int delay = 10000 / (int)(fps * 10d);
			/* DRV-256 */
			string responseStr = FAILED;
			try 
			{
				responseStr = System.Security.SecurityElement.FromString(SendRequestToDriver(Request.GET_MJPEG_QUERY_STRING.ToString(),
												"SIZE_X", x.ToString(),
												"SIZE_Y", y.ToString(),
												"DELAY", delay.ToString())).Text;
				if(responseStr == null) /* DRV-704 */
				{
					responseStr = ""; //*** DRV-555
				}
			}
			catch(Exception) {}
			return responseStr;
		}

		/// <summary>
		/// Uses the same delay rule and reply handling as GetMjpegQueryString; only the request
		/// name differs.
		/// </summary>
		public string GetRtspH264QueryString(int x, int y, float fps)
		{
			if (fps == 0) fps = 1;
			if (fps < 0.1) fps = 0.1f;
			int delay = 10000 / (int)(fps * 10d);
			/* DRV-256 */
			string responseStr = FAILED;
			try 
			{
				responseStr = System.Security.SecurityElement.FromString(SendRequestToDriver(Request.GET_RTSP_H264_QUERY_STRING.ToString(),
												"SIZE_X", x.ToString(),
												"SIZE_Y", y.ToString(),
												"DELAY", delay.ToString())).Text;
				if(responseStr == null) /* DRV-704 */
				{
					responseStr = ""; //*** DRV-555
				}
			}
			catch(Exception) {}
			return responseStr;
		}

		/// <summary>
		/// Each capability is read with a default for when it is absent. All reads share one try,
		/// so the first value that fails to convert stops the rest, and those keep their previous
		/// values. number_presets is parsed as an unsigned 16-bit value and then clamped, so "12"
		/// gives 8 (MAX_PRESETS), while "-1" throws and is dropped.
		/// </summary>
		public void GetCameraCapabilities()
		{
			try
			{
				SetModesFromString(GetCapability("modes", ""));
				hasPan = Convert.ToBoolean(GetCapability("has_pan", "false"));
				hasPanScan = Convert.ToBoolean(GetCapability("has_pan_scan", "false"));
				hasTilt = Convert.ToBoolean(GetCapability("has_tilt", "false"));
				hasTiltScan = Convert.ToBoolean(GetCapability("has_tilt_scan", "false"));
				hasZoom = Convert.ToBoolean(GetCapability("has_zoom", "false"));
				hasHome = Convert.ToBoolean(GetCapability("has_home", "false"));
				hasNightMode = Convert.ToBoolean(GetCapability("has_night_mode", "false"));
				addressReadonly = Convert.ToBoolean(GetCapability("address_readonly", "false"));
				httpPortReadonly = Convert.ToBoolean(GetCapability("http_port_readonly", "false"));
				httpsPortReadonly = Convert.ToBoolean(GetCapability("https_port_readonly", "false"));
				useHttpsReadonly = Convert.ToBoolean(GetCapability("use_https_readonly", "false"));
				// This is the only capability that defaults to true, matching the field's initial
				// value.
				showTestUrl = Convert.ToBoolean(GetCapability("show_test_url", "true"));
				useHttpForH264 = Convert.ToBoolean(GetCapability("use_http_for_h264", "false"));
				numberPresets = Convert.ToUInt16(GetCapability("number_presets", "0"));
				if (numberPresets > MAX_PRESETS) numberPresets = MAX_PRESETS;
			}
			catch(Exception) {}
		}

		/// <summary>
		/// Matches each comma-separated entry against the ImageMode names after trimming, ignoring
		/// case, and ORs in the matching flag. For "snapshot, MJPEG,,foo" it sets Snapshot and
		/// Mjpeg: the empty entry is dropped by the split, and foo matches nothing.
		/// </summary>
		private void SetModesFromString(string modes)
		{
			string[] modeList = modes.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for (int i=0; i<modeList.Length; i++)
			{
				if(modeList[i].Trim().ToUpper().Equals(ImageMode.Snapshot.ToString().ToUpper()))
				{
					imageModes |= (uint)ImageMode.Snapshot;
				}
				else if(modeList[i].Trim().ToUpper().Equals(ImageMode.Mjpeg.ToString().ToUpper()))
				{
					imageModes |= (uint)ImageMode.Mjpeg;
				}
				else if(modeList[i].Trim().ToUpper().Equals(ImageMode.H264.ToString().ToUpper()))
				{
					imageModes |= (uint)ImageMode.H264;
				}
				else if(modeList[i].Trim().ToUpper().Equals(ImageMode.H264I.ToString().ToUpper()))
				{
					imageModes |= (uint)ImageMode.H264I;
				}
			}
		}
		#endregion


        #region Support enums
        /// <summary>
        /// Any text other than basic, in any casing, maps to Digest, including an empty string.
        /// </summary>
        public static AuthType GetAuthTypeFromString(string authType)
		{
			if(authType.ToUpper().Equals(AuthType.Basic.ToString().ToUpper()))
			{
				return AuthType.Basic;
			}
			return AuthType.Digest;
		}
		/// <summary>
		/// Index 0 is Basic; every other index, negatives included, is Digest.
		/// </summary>
		public static AuthType GetAuthTypeFromIndex(int index)
		{
			if (index == 0)
			{
				return AuthType.Basic;
			}
			return AuthType.Digest;
		}

		/// <summary>
		/// Unmatched text falls back to CHECK_ADDRESS, which is also the result for the text
		/// CHECK_ADDRESS itself.
		/// </summary>
		public static ProxyCommand GetDiagnosticCommandFromString(string command)
		{
			ProxyCommand cmd = ProxyCommand.CHECK_ADDRESS;
			if(command.Trim().ToUpper().Equals(ProxyCommand.CHECK_ADDRESS_PORT.ToString().ToUpper()))
			{
				cmd = ProxyCommand.CHECK_ADDRESS_PORT;
			}
			else if(command.Trim().ToUpper().Equals(ProxyCommand.CHECK_URL.ToString().ToUpper()))
			{
				cmd = ProxyCommand.CHECK_URL;
			}
			return cmd;
		}

		/// <summary>
		/// Matches the enum names after trimming, ignoring case. Anything else, such as NONE or an
		/// empty string, gives NONE.
		/// </summary>
		public static DiagnosticResult GetDiagnosticResultFromString(string result)
		{
			DiagnosticResult res = DiagnosticResult.NONE;
			if(result.Trim().ToUpper().Equals(DiagnosticResult.FAILED.ToString().ToUpper()))
			{
				res = DiagnosticResult.FAILED;
			}
			else if(result.Trim().ToUpper().Equals(DiagnosticResult.SUCCESS.ToString().ToUpper()))
			{
				res = DiagnosticResult.SUCCESS;
			}
			else if(result.Trim().ToUpper().Equals(DiagnosticResult.TIMEOUT.ToString().ToUpper()))
			{
				res = DiagnosticResult.TIMEOUT;
			}
			return res;
		}

		/// <summary>
		/// Uses the same matching rule as GetDiagnosticResultFromString and falls back to
		/// CaptureStatus.NONE.
		/// </summary>
		public static CaptureStatus GetCaptureStatusFromString(string result)
		{
			CaptureStatus res = CaptureStatus.NONE;
			if(result.Trim().ToUpper().Equals(CaptureStatus.ON.ToString().ToUpper()))
			{
				res = CaptureStatus.ON;
			}
			else if(result.Trim().ToUpper().Equals(CaptureStatus.OFF.ToString().ToUpper()))
			{
				res = CaptureStatus.OFF;
			}
			else if(result.Trim().ToUpper().Equals(CaptureStatus.ERROR.ToString().ToUpper()))
			{
				res = CaptureStatus.ERROR;
			}
			return res;
		}

		public enum DiagnosticResult
		{
			NONE,
			FAILED,
			TIMEOUT,
			SUCCESS
		}

		public enum CaptureStatus
		{
			NONE,
			ON,
			OFF,
			ERROR
		}

		/// <summary>
		/// These names leave the class only as command strings sent by the property setters.
		/// </summary>
		private enum SetCommand
		{
			SET_ADDRESS,
			SET_HTTP_PORT,
			SET_HTTPS_PORT,
			SET_USE_HTTPS,
			SET_RTSP_PORT,
			SET_AUTHENTICATION_REQUIRED,
			SET_AUTHENTICATION_TYPE,
			SET_USERNAME,
			SET_PASSWORD,
			SET_PUBLICLY_ACCESSIBLE,
			SET_SNAPSHOT_REFRESH_RATE,
			SET_ASPECT_RATIO
		}

		/* Diagnostic Commands */
		public enum ProxyCommand
		{
			CHECK_ADDRESS,
			CHECK_ADDRESS_PORT,
			CHECK_URL,
			CAPTURE_ON,
			CAPTURE_OFF
		}
		#endregion


		#region Driver.xml Handlers

		/* Driver Handlers */
		private void OnDriverData_CameraProperties(XmlNode xml)
		{
			// Set before any field changes, so the AspectRatio setter holds back sends for the
			// whole pass.
			receivingFromDriver = true;
			// Each child element updates one cached field directly, bypassing the setters so
			// nothing is sent back to the driver. Unknown elements are ignored. Each element has
			// its own try, so a value that fails to parse (for example http_port "abc") leaves
			// only that field unchanged.
			foreach( XmlNode node in xml)
			{
				try
				{
					if(node.Name.Equals("address"))
					{
						address = node.InnerText;
					}
					else if(node.Name.Equals("http_port"))
					{
						httpPort = System.Int32.Parse(node.InnerText);
					}
					else if(node.Name.Equals("https_port"))
					{
						httpsPort = System.Int32.Parse(node.InnerText);
					}
					else if(node.Name.Equals("use_https"))
					{
						useHttps = System.Boolean.Parse(node.InnerText);
					}
					else if(node.Name.Equals("rtsp_port"))
					{
						rtspPort = System.Int32.Parse(node.InnerText);
					}
					else if(node.Name.Equals("snapshot_refresh_rate"))
					{
						snapshotRefreshRate = System.Int32.Parse(node.InnerText);
					}
					else if(node.Name.Equals("authentication_required"))
					{
						authRequired = System.Boolean.Parse(node.InnerText);
					}
					else if(node.Name.Equals("authentication_type"))
					{
						// Goes through GetAuthTypeFromString, so any unrecognised text becomes
						// Digest.
						camAuthType = GetAuthTypeFromString(node.InnerText);
					}
					else if(node.Name.Equals("username"))
					{
						username = node.InnerText;
					}
					else if(node.Name.Equals("password"))
					{
						password = node.InnerText;
					}
					else if(node.Name.Equals("publicly_accessible"))
					{
						publiclyAccessible = System.Boolean.Parse(node.InnerText);
					}
					else if(node.Name.Equals("capture_file"))
					{
						captureFile = node.InnerText;
					}
					else if (node.Name.Equals("aspect_ratios_list"))
					{
						aspectRatiosList = node.InnerText;
					}					
					else if (node.Name.Equals("aspect_ratio"))
					{
						aspectRatio = node.InnerText;
					}
				}
				catch(Exception) {}
			}
			receivingFromDriver = false;
		}

		private void OnDriverData_DiagnosticResult(XmlNode xml)
		{
			// These defaults are used when an element is absent or unparsable; the event is raised
			// even when no child matched.
			ProxyCommand command = ProxyCommand.CHECK_ADDRESS;
			DiagnosticResult result = DiagnosticResult.NONE;
			string message = "";
			foreach( XmlNode node in xml)
			{
				try
				{
					if(node.Name.Equals("diagostic_command"))
					{
						command = GetDiagnosticCommandFromString(node.InnerText);
					}
					else if(node.Name.Equals("result"))
					{
						result = GetDiagnosticResultFromString(node.InnerText);
					}
					else if(node.Name.Equals("message"))
					{
						message = node.InnerText;
					}
				}
				catch(Exception) {}
			}
			if(ResultReceived != null)
			{
				ResultReceived(command, result, message);
			}
		}

		private void OnDriverData_CaptureStatus(XmlNode xml)
		{
			// Status stays NONE and the message stays empty unless the status and message elements
			// are present.
			CaptureStatus status = CaptureStatus.NONE;
			string message = "";
			foreach( XmlNode node in xml)
			{
				try
				{
					if(node.Name.Equals("status"))
					{
						status = GetCaptureStatusFromString(node.InnerText);
					}
					else if(node.Name.Equals("message"))
					{
						message = node.InnerText;
					}
				}
				catch(Exception) {}
			}
			if(StatusReceived != null)
			{
				StatusReceived(status, message);
			}
		}

		/// <summary>
		/// The whole node's text becomes the address, with no parsing, and AddressChanged is raised
		/// with it.
		/// </summary>
		private void OnDriverData_AddressChanged(XmlNode xml)
		{
			address = xml.InnerText;
			if(AddressChanged != null)
			{
				AddressChanged(address);
			}
		}

		/// <summary>
		/// If the text is not an integer, the old port is kept, and HttpPortChanged is still raised
		/// with that old value.
		/// </summary>
		private void OnDriverData_HttpPortChanged(XmlNode xml)
		{
			try
			{
				httpPort = System.Int32.Parse(xml.InnerText);
			}
			catch(Exception) {}
			if(HttpPortChanged != null)
			{
				HttpPortChanged(httpPort);
			}
		}

		/// <summary>
		/// Handled like the HTTP port: an unparsable value keeps the old port, which is still
		/// reported.
		/// </summary>
		private void OnDriverData_HttpsPortChanged(XmlNode xml)
		{
			try
			{
				httpsPort = System.Int32.Parse(xml.InnerText);
			}
			catch(Exception) {}
			if(HttpsPortChanged != null)
			{
				HttpsPortChanged(httpsPort);
			}
		}

		/// <summary>
		/// Handled like the HTTP port: an unparsable value keeps the old port, which is still
		/// reported.
		/// </summary>
		private void OnDriverData_RtspPortChanged(XmlNode xml)
		{
			try
			{
				rtspPort = System.Int32.Parse(xml.InnerText);
			}
			catch(Exception) {}
			if(RtspPortChanged != null)
			{
				RtspPortChanged(rtspPort);
			}
		}
		#endregion
	}
	#endregion
}
