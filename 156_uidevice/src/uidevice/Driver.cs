/*
 * Keeps a local model of a UI device's capabilities and settings, fills it from data the device
 * sends back, and turns property writes into commands for the device. The constructor pairs each
 * incoming data name with a handler. QueryUIDeviceSetup requests GET_SETUP and then GET_STATE and
 * passes each response to OnDataFromDriver. The handlers parse the text and assign properties.
 * Most setters act only when the value changes; several check GettingFromDevice to choose between
 * refreshing the display and sending a command. Button and sensor collections are dictionaries
 * keyed by int ID, and every entry removed here has Drop called on it first.
 */
using Quasario.Designer.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using uidevice;

namespace uidevice
{
	public class Driver : Quasario.Common.Driver.ProxyBase
	{
        /// <summary>
        /// These strings are sent unchanged as the MODE parameter of SET_SCREENSAVER_MODE, and
        /// IsCustomScreenSaver and ScreenSaverOn compare against them with ordinal string equality.
        /// </summary>
        public const string c_ScreenSaverNone = "none";
        public const string c_ScreenSaverBlank = "blank";
        public const string c_ScreenSaverMedia = "media";
        public const string c_ScreenSaverTimeDate = "time/date";
        public const string c_ScreenSaverCustom = "custom";

		/// <summary>
		/// Sentinels stored in m_WiFiSignalStrength beside real strengths: 0 to 100 means WiFi, -1
		/// means Ethernet and -2 means not connected; the setter clamps anything below -2 up to -2.
		/// </summary>
		private const int c_NotConnected = -2;
		private const int c_ConnectedByEthernet = -1;

		//-----------------------------------------------------------------------------------------
		//This is the constructor

		public Driver() : base("20140219", "UIDevice", "uidevice")
		{
			//Initialize the Virtual buttons list to empty
			m_VirtualButtonsList = new Dictionary<int, VirtualButton>();

			//Initialize the Physical Buttons list to empty
			m_PhysicalButtonsList = new Dictionary<int, PhysicalButton>();

			//Initialize the UIDevSensor list to empty
			m_UIDeviceSensorList = new Dictionary<int, UIDeviceSensor>();

			//Build the Times lists
			m_BacklightTime = new UIDevTimeIntervalList();
			// Backlight and suspend lists use the parameterless constructor, while the screensaver
			// and photo lists pass an explicit list type.
			m_UIIntervalTime = new UIDevTimeIntervalList();
			m_ScreensaverTime = new UIDevTimeIntervalList(UIDevTimeIntervalList.IntervalListTypes.NEVER_NEVER);
			m_PhotoIntervalTime = new UIDevTimeIntervalList(UIDevTimeIntervalList.IntervalListTypes.SHUFFLE_INTERVAL);

			//Initialize the bookmark list to empty
			m_BookmarkList = new List<Bookmark>();

			// Set up the screensaver mode list
			m_ScreenSaverModesList = new List<string> {c_ScreenSaverNone,
														c_ScreenSaverBlank,
														c_ScreenSaverMedia,
														c_ScreenSaverTimeDate,
														c_ScreenSaverCustom
													   };
			// Field initializers run before this body, so the "" default on
			// m_CurrentScreenSaverMode is replaced here; ScreenSaverOn therefore starts false.
			m_CurrentScreenSaverMode = uidevice.Driver.c_ScreenSaverNone;

			//Register data handlers
			RegisterDeviceDataHandler("has_backlight", OnDriverData_HasBacklight);
			// Every handler below parses strictly: bool.Parse accepts only "true" or "false" in
			// any case, and int.Parse throws on non-numeric or out-of-range text, so malformed
			// device data raises an exception inside the handler.
			RegisterDeviceDataHandler("has_network", OnDriverData_HasNetwork);
			RegisterDeviceDataHandler("has_manual_brightness", OnDriverData_HasManualBrightness);
			RegisterDeviceDataHandler("has_adaptive_brightness", OnDriverData_HasAdaptiveBrightness);
			RegisterDeviceDataHandler("has_suspend", OnDriverData_HasSuspend);
			RegisterDeviceDataHandler("has_screensaver_legacy", OnDriverData_HasScreenSaverLegacy);
			RegisterDeviceDataHandler("num_physical_buttons", OnDriverData_NumPhysicalButtons);
			RegisterDeviceDataHandler("has_navigator", OnDriverData_HasNavigator);
			RegisterDeviceDataHandler("has_wifi", OnDriverData_HasWiFi);
			RegisterDeviceDataHandler("wifi_signal_strength", OnDriverData_WiFiSignalStrength);
			RegisterDeviceDataHandler("brightness", OnDriverData_Brightness);
			RegisterDeviceDataHandler("adaptive_brightness", OnDriverData_AdaptiveBrightness);
			// The "suspend_timeout" data is stored in UIIntervalTimeout, the same value that
			// SET_SUSPEND_TIMEOUT writes back.
			RegisterDeviceDataHandler("suspend_timeout", OnDriverData_UIIntervalTimeout);
			RegisterDeviceDataHandler("backlight_timeout", OnDriverData_BacklightTimeout);
			RegisterDeviceDataHandler("navigator_state", OnDriverData_NavigatorState);
			RegisterDeviceDataHandler("has_side_buttons", OnDriverData_HasSideButtons);
			RegisterDeviceDataHandler("has_virtual_buttons", OnDriverData_HasVirtualButtons);
			RegisterDeviceDataHandler("virtual_button_count", OnDriverData_VirtualButtonCount);
			RegisterDeviceDataHandler("virtual_buttons", OnDriverData_VirtualButtons);
			// Only "bookmarks" is registered as a hook; its handler just empties the list, so the
			// per-bookmark handler must run after it to end up with a fresh list.
			RegisterDeviceDataHook("bookmarks", OnDriverData_Bookmarks);
			RegisterDeviceDataHandler("bookmark", OnDriverData_Bookmark);
			RegisterDeviceDataHandler("all_sensors", OnDriverData_AllSensors);

            // Build the events
            Events.Clear();
            // Clearing first removes any events already in the collection, leaving only event ID
            // 1.
            Events.Add(new Quasario.Common.Driver.DriverEvent(1, "Brightness Changed", "When the brightness changes on NAME"));
        }

		/// <summary>
		/// Requests setup and state only once unless ForceIt is true. Setup is read before state,
		/// and each response is handled before the next request is sent.
		/// </summary>
		public void QueryUIDeviceSetup(bool ForceIt)
		{
			//
			//there is no on screen call since there is no information to be "setup"
			//
			//the state is initialized on POWER ON, but the setup information must be
			//explicitly requested
			//
			//we may have been called for an update from a user interface, if we
			//have not been initialized, then we try to get the state and setup.
			//

			if (ForceIt || !m_HaveBeenInitialized)
			{
				//ask uidevice for its setup info
                string lResponse = SendRequestToDriver("GET_SETUP");
                // The response text is handled synchronously here, so all setup handlers have run
                // before GET_STATE is sent.
                OnDataFromDriver(lResponse);

				//ask uidevice for its state info
                lResponse= SendRequestToDriver("GET_STATE");
                OnDataFromDriver(lResponse);

				// Set only after both responses are handled; if a handler throws, the flag stays
				// false and the next call asks again.
				m_HaveBeenInitialized = true;
			}
		}

            //--------------------general stuff about features
            void OnDriverData_HasBacklight(string xml, XmlAttributeCollection Attributes)
            {
                // Goes through the property setter, which refreshes the display only when the
                // value actually changes.
                HasBacklight = bool.Parse(xml);
            }

            void OnDriverData_HasNetwork(string xml, XmlAttributeCollection Attributes)
            {
                HasNetwork = bool.Parse(xml);
            }

            void OnDriverData_HasManualBrightness(string xml, XmlAttributeCollection Attributes)
            {
                HasManualBrightness = bool.Parse(xml);
            }

            void OnDriverData_HasAdaptiveBrightness(string xml, XmlAttributeCollection Attributes)
            {
                HasAdaptiveBrightness = bool.Parse(xml);
            }

            void OnDriverData_HasSuspend(string xml, XmlAttributeCollection Attributes)
            {
                HasSuspend = bool.Parse(xml);
            }

            void OnDriverData_NumPhysicalButtons(string xml, XmlAttributeCollection Attributes)
            {
                // The NumberPhysicalButtons setter adds or drops PhysicalButton entries to match
                // this count.
                NumberPhysicalButtons = int.Parse(xml);
            }

            void OnDriverData_HasNavigator(string xml, XmlAttributeCollection Attributes)
            {
                HasNavigator = bool.Parse(xml);
            }

			#region "WiFi"
			void OnDriverData_HasWiFi(string xml, XmlAttributeCollection Attributes)
			{
				// Written straight to the field with no display refresh, unlike the capability
				// flags that go through setters.
				m_HasWiFi = bool.Parse(xml);		
			}

			void OnDriverData_WiFiSignalStrength(string xml, XmlAttributeCollection Attributes)
			{
				// Passes through the clamping setter, so for example 150 is stored as 100 and -7
				// as -2.
				WiFiSignalStrength = int.Parse(xml);
			}
			#endregion

			void OnDriverData_Brightness(string xml, XmlAttributeCollection Attributes)
			{
				// Whether this also sends SET_BRIGHTNESS back depends on GettingFromDevice inside
				// the setter.
				CurrentBrightness = int.Parse(xml);
			}

			void OnDriverData_AdaptiveBrightness(string xml, XmlAttributeCollection Attributes)
			{
				AdaptiveBrightness = bool.Parse(xml);
			}

			void OnDriverData_HasScreenSaverLegacy(string xml, XmlAttributeCollection Attributes)
			{
				// Field only: there is no setter and no display refresh.
				m_HasScreenSaverLegacy = bool.Parse(xml);
			}

			void OnDriverData_UIIntervalTimeout(string xml, XmlAttributeCollection Attributes)
			{
				UIIntervalTimeout = int.Parse(xml);
			}

			void OnDriverData_BacklightTimeout(string xml, XmlAttributeCollection Attributes)
			{
                BacklightTimeout = int.Parse(xml);
			}

			void OnDriverData_NavigatorState(string xml, XmlAttributeCollection Attributes)
			{
				// The raw text is kept as is and compared as a string in the setter.
				NavigatorState = xml;
			}

			//--------------------virtual button stuff
			void OnDriverData_HasVirtualButtons(string xml, XmlAttributeCollection Attributes)
			{
                // Field only. Unlike the other flags it never triggers a display refresh.
                m_HasVirtualButtons = bool.Parse(xml);
			}

			void OnDriverData_VirtualButtonCount(string xml, XmlAttributeCollection Attributes)
			{
				// In device context the setter adds or removes placeholder buttons with IDs
				// counted from 1.
				VirtualButtonCount = int.Parse(xml);
			}

			/// <summary>
			/// Replaces the whole virtual button dictionary with the entries in the array. It does
			/// not change m_VirtualButtonCount, so the dictionary size can differ from
			/// VirtualButtonCount.
			/// </summary>
			void OnDriverData_VirtualButtons(string xml, XmlAttributeCollection Attributes)
			{
				//the incoming xml should looks like
				// <array>...<array><The count of items is determined by m_VirtualButtonCount>
				// 		<VirtualButton>.....</VirtualButton>
				//		one of these for each virtual button
				// 	</array>

				foreach (VirtualButton lButton in m_VirtualButtonsList.Values)
					lButton.Drop();
				// Drop runs on every old button before the dictionary forgets it, so no discarded
				// button skips its Drop call.
				m_VirtualButtonsList.Clear();

				XmlDocument lDoc = new System.Xml.XmlDocument();
				lDoc.LoadXml(xml);
				// Iterates the children of the document's first node, which is the array element
				// in the expected shape.
				foreach (XmlNode lButtonNode in lDoc.FirstChild.ChildNodes)
				{
					// A missing child element makes the indexer return null and throws; a repeated
					// id makes Dictionary.Add throw, which leaves the list partly rebuilt and
					// skips the display refresh.
					int lButtonID = int.Parse(lButtonNode["id"].InnerText);
					int lPressEvent = int.Parse(lButtonNode["press_event"].InnerText);
					int lReleaseEvent = int.Parse(lButtonNode["release_event"].InnerText);
					string lButtonName = lButtonNode["name"].InnerText;
					m_VirtualButtonsList.Add(lButtonID, new VirtualButton(this, lButtonID, lButtonName, lPressEvent, lReleaseEvent));
				}

				// Refreshes once after the whole list is built, not once per button.
				DoUpdateDisplay();
			}

			//--------------------physical button stuff
			void OnDriverData_HasSideButtons(string xml, XmlAttributeCollection Attributes)
			{
				// Acts only on a real change, so repeating the same value leaves the existing
				// buttons alone.
				var lHasSideButtons = bool.Parse(xml);
				if (lHasSideButtons != m_HasSideButtons)
				{
					m_HasSideButtons = lHasSideButtons;

					//fire this off to re-load the number of physical buttons
					m_PhysicalButtonListValid = false;
					// Assigning the property to itself forces a rebuild because the list is now
					// invalid. For example, with 4 buttons all four are dropped, the count is
					// reset to 0, and buttons 1 to 4 are recreated with the new HasSideButtons
					// flag.
					NumberPhysicalButtons = NumberPhysicalButtons;
				}
			}

			//-----------------------------bookmark stuff-------------------------
			public List<Bookmark> BookmarkList
			{
				get { return m_BookmarkList; }
			}

			public bool HasBookmarks
			{
				// True once at least one bookmark handler has run since the last clear.
				get { return (m_BookmarkList.Count > 0); }
			}

			/// <summary>
			/// Empties the list so that the bookmark entries that follow replace the old set
			/// instead of being appended to it.
			/// </summary>
			void OnDriverData_Bookmarks(string xml, XmlAttributeCollection Attributes)
			{
				//the incoming will generate a incoming call to OnDriverData_Bookmark for each bookmark
				//first we clear the list
				m_BookmarkList.Clear();
			}

			void OnDriverData_Bookmark(string xml, XmlAttributeCollection Attributes)
			{
				// Both attributes must be present, because a missing one throws; bookmark_id must
				// be an int. Duplicate IDs are kept as separate entries.
				Bookmark lBookmark = new Bookmark(int.Parse(Attributes["bookmark_id"].Value), Attributes["bookmark_name"].Value);
				m_BookmarkList.Add(lBookmark);
				// The display is refreshed after each bookmark, so a list of n bookmarks triggers
				// n refreshes.
				DoUpdateDisplay();
			}
			//-----------------------------senosr stuff-------------------------
			void OnDriverData_AllSensors(string xml, XmlAttributeCollection Attributes)
			{
				//the incoming xml should looks like::
				//<array>
				//	<COMMAND>
				//			<DEVID>5002</DEVID>
				//			<SensorName>{0D89F8C9-E1F8-4A83-A58B-8FBEC1E02328}</SensorName>
				//			<SensorID>69</SensorID>
				//			<StartEventID>201900</StartEventID>
				//			<EndEventID>201901</EndEventID>
				//	</COMMAND>
				//</array>

				foreach (UIDeviceSensor lSensor in m_UIDeviceSensorList.Values)
					lSensor.Drop();
				// Same drop-then-clear rebuild as the virtual buttons, so each old sensor gets its
				// Drop call.
				m_UIDeviceSensorList.Clear();

				XmlDocument lDoc = new System.Xml.XmlDocument();
				lDoc.LoadXml(xml);
				// Each COMMAND child becomes one sensor keyed by SensorID; a DEVID element, if
				// present, is not read.
				foreach (XmlNode lSensorNode in lDoc.FirstChild.ChildNodes)
				{
					string lSensorName = lSensorNode["SensorName"].InnerText;
					int lSensorID = int.Parse(lSensorNode["SensorID"].InnerText);
					int lStartEventID = int.Parse(lSensorNode["StartEventID"].InnerText);
					int lEndEventID = int.Parse(lSensorNode["EndEventID"].InnerText);
					// A repeated SensorID makes Add throw, which leaves the sensor list partly
					// rebuilt.
					m_UIDeviceSensorList.Add(lSensorID, new UIDeviceSensor(this, lSensorName, lSensorID, lStartEventID, lEndEventID));
				}
				DoUpdateDisplay();
			}
			//
			//------------------Time Interval Lists ---------------------
			//

			//Backlight Timeout
			public UIDevTimeIntervalList BacklightTimeoutSelection
			{
				// Returns the list object itself, so callers can change the stored entries
				// directly.
				get { return m_BacklightTime; }
			}

			public UIDevTimeInterval CurrentBacklightSelection
			{
				get { return m_BacklightTime.CurrentEntry; }

				set
				{
					// Reselecting the current entry sends nothing; a new entry's
					// UIIntervalTimeSeconds is sent as decimal text.
					if (m_BacklightTime.CurrentEntry != value)
					{
						m_BacklightTime.CurrentEntry = value;
						// m_BacklightTimeout is not updated here, so BacklightTimeout and this
						// selection are tracked separately.
						SendCommandToDriver("SET_BACKLIGHT_TIMEOUT", "TIME", m_BacklightTime.CurrentEntry.UIIntervalTimeSeconds.ToString());
					}
				}
			}
			// Screensaver Modes
			public List<string> ScreenSaverModesList
			{
				// Fixed order: none, blank, media, time/date, custom.
				get { return m_ScreenSaverModesList; }
			}

			public string CurrentScreenSaverMode
			{
				get { return m_CurrentScreenSaverMode; }
				set
				{
					// The value is not checked against ScreenSaverModesList; any string is stored
					// and sent as the mode, and the display is refreshed after the command.
					if (m_CurrentScreenSaverMode != value)
					{
						m_CurrentScreenSaverMode = value;
							SendCommandToDriver("SET_SCREENSAVER_MODE", "MODE", m_CurrentScreenSaverMode);
							
						DoUpdateDisplay();
					}
				}
			}
			public bool IsCustomScreenSaver
			{
				get{ return (m_CurrentScreenSaverMode == uidevice.Driver.c_ScreenSaverCustom);}
			}

			public bool ScreenSaverOn
			{
				// Any mode other than "none" counts as on, including strings outside the mode
				// list.
				get{ return (m_CurrentScreenSaverMode!= uidevice.Driver.c_ScreenSaverNone);}
			}

			// Screensaver Timeout
			public UIDevTimeIntervalList ScreensaverTimeoutSelection
			{
				get { return m_ScreensaverTime; }
			}

			public UIDevTimeInterval CurrentScreensaverTimeoutSelection
			{
				get { return m_ScreensaverTime.CurrentEntry; }

				set
				{
					if (m_ScreensaverTime.CurrentEntry != value)
					{
						m_ScreensaverTime.CurrentEntry = value;
						// Sends the seconds of the newly chosen entry as TIME.
						SendCommandToDriver("SET_SCREENSAVER_START_TIME", "TIME", m_ScreensaverTime.CurrentEntry.UIIntervalTimeSeconds.ToString());
					}
				}
			}
			//PhotoInterval
			public UIDevTimeIntervalList PhotoIntervalSelection
			{
				get { return m_PhotoIntervalTime; }
			}

			/// <summary>
			/// Sends CUSTOM_PHOTO_INTERVAL only when the chosen entry changes.
			/// </summary>
			public UIDevTimeInterval CurrentPhotoIntervalSelection
			{
				get { return m_PhotoIntervalTime.CurrentEntry; }

				set
				{
					if (m_PhotoIntervalTime.CurrentEntry != value)
					{
						m_PhotoIntervalTime.CurrentEntry = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("CUSTOM_PHOTO_INTERVAL", "TIME", m_PhotoIntervalTime.CurrentEntry.UIIntervalTimeSeconds.ToString());
					}
				}
			}
			//CustomDisplayMedia
			public bool CustomDisplayMedia
			{
				get { return m_CustomDisplayMedia; }

				set
				{
					if (m_CustomDisplayMedia != value)
					{
						// bool.ToString yields "True" or "False", and that is the STATE text sent
						// by all the custom display flags.
						m_CustomDisplayMedia = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("CUSTOM_DISPLAY_MEDIA", "STATE", m_CustomDisplayMedia.ToString());
					}
				}
			}
			//CustomDisplayTime
			public bool CustomDisplayTime
			{
				get { return m_CustomDisplayTime; }

				set
				{
					if (m_CustomDisplayTime != value)
					{
						m_CustomDisplayTime = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("CUSTOM_DISPLAY_TIME", "STATE", m_CustomDisplayTime.ToString());
					}
				}
			}
			//CustomDisplayDate
			public bool CustomDisplayDate
			{
				get { return m_CustomDisplayDate; }

				set
				{
					if (m_CustomDisplayDate != value)
					{
						m_CustomDisplayDate = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("CUSTOM_DISPLAY_DATE", "STATE", m_CustomDisplayDate.ToString());
					}
				}
			}
			//CustomDisplayTemp
			public bool CustomDisplayTemperature
			{
				get { return m_CustomDisplayTemperature; }

				set
				{
					if (m_CustomDisplayTemperature != value)
					{
						m_CustomDisplayTemperature = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("CUSTOM_DISPLAY_TEMP", "STATE", m_CustomDisplayTemperature.ToString());
					}
				}
			}
			//CustomDisplayPhoto
			public bool CustomDisplayPhotos
			{
				get { return m_CustomDisplayPhotos; }

				set
				{
					if (m_CustomDisplayPhotos != value)
					{
						m_CustomDisplayPhotos = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("CUSTOM_DISPLAY_PHOTO", "STATE", m_CustomDisplayPhotos.ToString());
						// Among the custom display flags, only the photo flag refreshes the
						// display after sending.
						DoUpdateDisplay();
					}
				}
			}
			//CustomPhotoShuffle
			public bool CustomPhotoShuffle
			{
				get { return m_CustomPhotoShuffle; }

				set
				{
					if (m_CustomPhotoShuffle != value)
					{
						m_CustomPhotoShuffle = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("CUSTOM_PHOTO_SHUFFLE", "STATE", m_CustomPhotoShuffle.ToString());
					}
				}
			}
			//UIIntervalTimeout
			public UIDevTimeIntervalList UIIntervalTimeoutSelection
			{
				get { return m_UIIntervalTime; }
			}

			/// <summary>
			/// Sends the same SET_SUSPEND_TIMEOUT command as the UIIntervalTimeout setter but
			/// leaves m_UIIntervalTimeout unchanged.
			/// </summary>
			public UIDevTimeInterval CurrentSuspendSelection
			{
				get { return m_UIIntervalTime.CurrentEntry; }

				set
				{
					if (m_UIIntervalTime.CurrentEntry != value)
					{
						m_UIIntervalTime.CurrentEntry = value;
						//
						//I need to make this a string so the xml will include the attribute name
						//
						SendCommandToDriver("SET_SUSPEND_TIMEOUT", "TIME", m_UIIntervalTime.CurrentEntry.UIIntervalTimeSeconds.ToString());
					}
				}
			}

			//
			//-------------------Status Messages--------------------
			//
			//CURRENT STATUS *****************************************
			
			public void ShowPopup(string Message, string ImageURL, int Delay, int SizeScale, bool ShowOK)
			{
				// Builds the command by hand so that int parameters can be added beside the string
				// ones, then passes its Data to DataToDriver.
				Quasario.Common.Driver.DriverCommand CommandString = new Quasario.Common.Driver.DriverCommand("SHOW_POPUP");
				CommandString.AddStaticParameter("MESSAGE",	Message);
				CommandString.AddStaticParameter("IMGURL",	ImageURL);
				// Delay is multiplied by 1000, so 5 becomes "5000"; because the arithmetic is
				// unchecked, values above 2147483 wrap around.
				CommandString.AddStaticParameter("DELAY",	(Delay * 1000).ToString());
				CommandString.AddStaticParameter("SIZE",	SizeScale.ToString());
				CommandString.AddStaticParameter("SHOWOK",	ShowOK.ToString());
				// These two parameters are passed as int 0 here, while SET_STATUS passes them as
				// the string "0".
				CommandString.AddStaticParameter("VAR_DEVICE_ID", 0);
				CommandString.AddStaticParameter("VAR_VARIABLE_ID", 0);
				DataToDriver(CommandString.Data);
				
			}
			public void HidePopup()
			{
				SendCommandToDriver("HIDE_POPUP");
			}

			public string CurrentStatus
			{
				get { return m_CurrentStatus; }
				set
				{
					// There is no equality check, so every assignment sends SET_STATUS and
					// refreshes the display, even when the text is unchanged.
					m_CurrentStatus = value;
					SendCommandToDriver("SET_STATUS", "MESSAGE", m_CurrentStatus, "DELAY", "0", "VAR_DEVICE_ID", "0", "VAR_VARIABLE_ID", "0");
					DoUpdateDisplay();
				}
			}

			public void ClearStatus()
			{
				// The local text is cleared before the command is sent, so the getter returns ""
				// right away.
				m_CurrentStatus = "";
				SendCommandToDriver("CLEAR_STATUS");
				DoUpdateDisplay();
			}

			//------------------Setup - General Stuff--------------------

			public bool HasBacklight
			{
				get { return m_HasBacklight; }
				set
				{
					if (m_HasBacklight != value)
					{
						m_HasBacklight = value;
						DoUpdateDisplay();
					}
				}
			}

			public bool HasNetwork
			{
				get {return m_HasNetwork;}
				set
				{
					if (m_HasNetwork != value)
					{
						m_HasNetwork = value;
						DoUpdateDisplay();
					}
				}
			}

			public bool HasManualBrightness
			{
				get {return m_HasManualBrightness;}
				set
				{
					if (m_HasManualBrightness != value)
					{
						m_HasManualBrightness = value;
						DoUpdateDisplay();
					}
				}
			}

			public bool HasAdaptiveBrightness
			{
				get {return m_HasAdaptiveBrightness;}
				set
				{
					if (m_HasAdaptiveBrightness != value)
					{
						m_HasAdaptiveBrightness = value;
						DoUpdateDisplay();
					}
				}
			}

			public bool HasSuspend
			{
				get {return m_HasSuspend;}
				set
				{
					if (m_HasSuspend != value)
					{
						m_HasSuspend = value;
						DoUpdateDisplay();
					}
				}
			}

			public bool HasScreenSaverLegacy
			{
				get {return m_HasScreenSaverLegacy;}
			}

			//------------------Setup - physical buttons--------------------

			public bool HasSideButtons
			{
				get { return this.m_HasSideButtons; }
			}

			public int NumberPhysicalButtons
			{
				get
				{
					return m_NumberPhysicalButtons;
				}

				set
				{
					// While the list is invalid (at startup or after a side-button change), every
					// button is dropped and the count reset to 0 before the comparison below.
					if (!m_PhysicalButtonListValid)
					{
						m_NumberPhysicalButtons = 0;
						foreach (PhysicalButton lButton in m_PhysicalButtonsList.Values)
							lButton.Drop();
						m_PhysicalButtonsList.Clear();
					}

					// If the new value equals the count after that reset (for example 0 on an
					// invalid list), nothing is rebuilt and the list stays marked invalid.
					if (m_NumberPhysicalButtons != value)
					{
						if (m_NumberPhysicalButtons < value)
						{
							// IDs stay contiguous from 1; going from 2 to 5 adds IDs 3, 4 and 5.
							for (int x = m_NumberPhysicalButtons + 1; x <= value; x++)
							{
								//we add a new button with an ID of x and default button name
								m_PhysicalButtonsList.Add(x, new PhysicalButton(this, x, HasSideButtons));
							}
						}
						else
						{
							//we add backwards in case ever want to know /need to know n -1
							for (int x = m_NumberPhysicalButtons; x > value; x--)
							{
								// Removes from the top down, so 5 to 2 drops 5, 4 and 3. The
								// contiguous IDs ensure the indexer finds each key.
								m_PhysicalButtonsList[x].Drop();
								m_PhysicalButtonsList.Remove(x);
							}
						}

						// Count, list and validity flag are updated together, so later calls take
						// the add or remove path instead of a full rebuild.
						m_NumberPhysicalButtons = value;

						m_PhysicalButtonListValid = true;
						DoUpdateDisplay();
					}
				}
			}

			public Dictionary<int, PhysicalButton> PhysicalButtonsList
			{
				get
				{
					return m_PhysicalButtonsList;
				}
			}

			//------------------Setup - navigator--------------------

			public bool HasNavigator
			{
				get { return m_HasNavigator; }
				set
				{
					if (m_HasNavigator != value)
					{
						m_HasNavigator = value;
						DoUpdateDisplay();
					}
				}
			}

			//------------WiFi-------------------

			public bool HasWiFi
			{
				get { return m_HasWiFi; }
			}

			public bool NotConnected
			{ 
				get { return (m_WiFiSignalStrength == c_NotConnected); }
			}

			public bool UsingWiFi
			{
				// Any value from 0 to 100 counts as WiFi; with the field's initial 0 this is true
				// before any strength data arrives.
				get { return (m_WiFiSignalStrength >= 0); }
			}

			public bool UsingEthernet
			{
				get { return (m_WiFiSignalStrength == c_ConnectedByEthernet); }
			}

			public int WiFiSignalStrength
			{
				get { return m_WiFiSignalStrength; }

				set
				{
					int lValue = value;

					// The value is clamped to the range -2 to 100, and the display refreshes only
					// when the clamped result differs from the stored value.
					if (lValue < c_NotConnected)
					{
						lValue = c_NotConnected;
					}

					else if (lValue > 100)
					{
						lValue = 100; ;
					}

					if (lValue != m_WiFiSignalStrength)
					{
						m_WiFiSignalStrength = lValue;
						DoUpdateDisplay();
					}
				}
			}

			public void RequestWifiSignalStrength()
			{
				// The reply is not read here; m_WiFiSignalStrength changes only through the
				// WiFiSignalStrength setter.
				SendCommandToDriver("GET_WIFI_STRENGTH");
			}

			//------------------Setup - backlight and brightness and more--------------------

			public int CurrentBrightness
			{
				get { return m_CurrentBrightness; }

				set
				{
					if (m_CurrentBrightness != value)
					{
						m_CurrentBrightness = value;
						// The field is updated in both branches. In the device branch only the
						// display is refreshed; otherwise the command is sent with no display
						// refresh.
						if (GettingFromDevice)
						{
							DoUpdateDisplay();
						}
						else
						{
							SendCommandToDriver("SET_BRIGHTNESS", "BRIGHTNESS", m_CurrentBrightness.ToString());
						}
					}
				}
			}

			public bool AdaptiveBrightness
			{
				get
				{
					return m_AdaptiveBrightness;
				}
				set
				{
					if (m_AdaptiveBrightness != value)
					{
						m_AdaptiveBrightness = value;
						if (GettingFromDevice)
						{
							DoUpdateDisplay();
						}
						else
						{
							SendCommandToDriver("SET_ADAPTIVE_BRIGHTNESS", "ADAPTIVE_BRIGHTNESS_ENABLED", m_AdaptiveBrightness.ToString());
						}
					}
				}
			}

			public int UIIntervalTimeout
			{
				get { return m_UIIntervalTimeout; }

				set
				{
					if (m_UIIntervalTimeout != value)
					{
						m_UIIntervalTimeout = value;
						if (GettingFromDevice)
						{
							DoUpdateDisplay();
						}
						else
						{
							SendCommandToDriver("SET_SUSPEND_TIMEOUT", "TIME", m_UIIntervalTimeout.ToString());
						}
					}
				}
			}

			public int BacklightTimeout
			{
				get { return m_BacklightTimeout; }

				set
				{
				if (m_BacklightTimeout != value)
					{
						m_BacklightTimeout = value;
						if (GettingFromDevice)
						{
							DoUpdateDisplay();
						}
						else
						{
							SendCommandToDriver("SET_BACKLIGHT_TIMEOUT", "TIME", m_BacklightTimeout.ToString());
						}
					}
				}
			}

			public string NavigatorState
			{
				get { return m_NavigatorState; }

				set
				{
					if (m_NavigatorState != value)
					{
						m_NavigatorState = value;
						if (GettingFromDevice)
						{
							DoUpdateDisplay();
						}
						else
						{
							SendCommandToDriver("NAVSTATE_SET", "STATE", m_NavigatorState);
						}
					}
				}
			}

			//------------------Setup - virtual buttons--------------------

			public bool HasVirtualButtons
			{
				get { return m_HasVirtualButtons; }
			}

			public int VirtualButtonCount
			{
				get { return m_VirtualButtonCount; }

				set
				{
				if (m_VirtualButtonCount != value)
					{
						// Only in device context are the dictionary and count changed. Otherwise
						// only SET_VIRTUAL_BUTTON_COUNT is sent, and the getter keeps the old
						// count until the device reports a new one.
						if (GettingFromDevice)
						{
							//see if we need to add or remove some virtual buttons
							if (m_VirtualButtonCount < value)
							{
								// Going from 2 to 4 adds buttons 3 and 4 with default names.
								for (int x = m_VirtualButtonCount + 1; x <= value; x++)
								{
									//we add a new button with an ID of x and default button name
									m_VirtualButtonsList.Add(x, new VirtualButton(this, x));
								}
							}
							else
							{
								//we add backwards in case ever want to know /need to know n -1
								for (int x = m_VirtualButtonCount; x > value; x--)
								{
									// TryGetValue is needed because a virtual_buttons rebuild may
									// have left IDs that do not match the 1..count numbering.
									if (m_VirtualButtonsList.TryGetValue(x, out VirtualButton lButton))
										lButton.Drop();
									m_VirtualButtonsList.Remove(x);
								}
							}

							m_VirtualButtonCount = value;
							DoUpdateDisplay();
						}
						else
						{
							// Sends the requested value, not m_VirtualButtonCount, which still
							// holds the old count.
							SendCommandToDriver("SET_VIRTUAL_BUTTON_COUNT", "COUNT", value.ToString());
						}
					}
				}
			}

			public void SendButtonNameCommand(VirtualButton WhichButton)
			{
				// Sends the button's current name together with its ID.
				SendCommandToDriver("SET_VIRTUAL_BUTTON_NAME", "NAME", WhichButton.ButtonName, "ID", WhichButton.ButtonID.ToString());
			}

			public Dictionary<int, VirtualButton> VirtualButtonList
			{
				get
				{
					return m_VirtualButtonsList;
				}
			}

			//------------------Setup - Sensors--------------------
			
			public bool HasSensors
			{
				get { return (m_UIDeviceSensorList.Count > 0); }
			}

			public Dictionary<int, UIDeviceSensor> UIDeviceSensorList
			{
				get
				{
					return m_UIDeviceSensorList;
				}
			}

			//------------------Designer controls--------------------

			public override Control CommandsControl
			{
				// Each read creates a new control, so callers get a separate instance every time.
				get { return new CommandsControl(this); }
			}

			public override Control PropertiesControl
			{
				get { return new PropertiesControl(this); }
			}

			public override Control ConditionalsControl
			{
				// Conditionals and loops share one control class, told apart by the CodeItemType
				// argument.
				get { return new ConditionalsControl(this, CodeItemType.Conditional); }
			}

			public override Control LoopsControl
			{
				get { return new ConditionalsControl(this, CodeItemType.Loop); }
			}

			public override Control EventsControl
			{
				get { return new EventsControl(this); }
			}

			public override Control ControlControl
			{
				get { return new ControlControl(this); }
			}

			//------------- PRIVATE MEMBER VARIABLES ------------------
			//------------------Aggregation - VirtualButtons ----------------

			private bool m_HaveBeenInitialized = false;

			/// <summary>
			/// Capability flags start as shown until GET_SETUP data overwrites them through the
			/// handlers.
			/// </summary>
			private bool m_HasAdaptiveBrightness = false;

			//plugin side of physical button
			private int m_NumberPhysicalButtons = 0;

			private bool m_HasNavigator = false;
			private bool m_HasSideButtons = false;

			//------------------Aggregation - Backlight and brightness--------------------
			private bool m_HasBacklight = true;

			private int m_CurrentBrightness = 0;
			private bool m_HasNetwork = true;
			private bool m_HasManualBrightness = true;
			private bool m_HasSuspend = true;
			private bool m_HasWiFi = true;

			private bool m_AdaptiveBrightness = true;
			/// <summary>
			/// These starting values hold only until state data arrives through the suspend_timeout
			/// and backlight_timeout handlers.
			/// </summary>
			private int m_UIIntervalTimeout = 600;
			private int m_BacklightTimeout = 300;
			private string m_NavigatorState = "";

			//------------------Aggregation - virtual button dictionaries-------------------

			private bool m_HasVirtualButtons = false;
			/// <summary>
			/// Changed only in device context; the value sent to the device is not stored here.
			/// </summary>
			private int m_VirtualButtonCount = 0;
			private Dictionary<int, VirtualButton> m_VirtualButtonsList;

			//------------------Aggregation - physical button dictionaries-------------------
			private Dictionary<int, PhysicalButton> m_PhysicalButtonsList;

			//------------------Aggregation -sensor stuff----------
			//added to hold a list of sensors received from the device
			private Dictionary<int, UIDeviceSensor> m_UIDeviceSensorList;
			//added to hold the state of physical button dictionary
			private bool m_PhysicalButtonListValid = false;

			//------------------Aggregation - Bookmarks--------------
			//added to hold a list of bookmarks received from the device
			private List<Bookmark> m_BookmarkList;
			//--------------------Aggregation - WiFi------------------------
			private int m_WiFiSignalStrength = 0;

			//-----------------------Screensavers-------
			private bool m_HasScreenSaverLegacy = false;
			/// <summary>
			/// The constructor replaces this with c_ScreenSaverNone.
			/// </summary>
			private string m_CurrentScreenSaverMode = "";
			private List<string>  m_ScreenSaverModesList;
			private UIDevTimeIntervalList m_ScreensaverTime;
			private string m_CurrentStatus = "";

			//New Setup Stuff
			private UIDevTimeIntervalList m_BacklightTime;
			private UIDevTimeIntervalList m_UIIntervalTime;
			//
			private bool m_CustomDisplayMedia = false;
			private bool m_CustomDisplayTime = false;
			private bool m_CustomDisplayDate = false;
			private bool m_CustomDisplayTemperature = false;
			private bool m_CustomDisplayPhotos = false;
			private bool m_CustomPhotoShuffle = false;
			/// <summary>
			/// Created in the constructor with the SHUFFLE_INTERVAL list type; the current entry is
			/// read through CurrentPhotoIntervalSelection.
			/// </summary>
			private UIDevTimeIntervalList m_PhotoIntervalTime;
		}
}
