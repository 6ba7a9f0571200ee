/*
 * Models one device's part in a scene, loaded from an XML member node that must hold the device
 * id, level and color tracking settings, color coordinates, and the flash and ignore-ramp flags,
 * along with element nodes that become SceneElement objects. Driver capability strings are read to
 * decide whether the device counts as a light, dimmer, fan or blind. The setters for the tracking
 * settings send an EDIT_MEMBER command through the shared static agent and keep the new value only
 * when the reply XML is a success node. The add and delete element commands go to the driver
 * without touching the local list, which NewElementList or AddElement rebuild from returned XML.
 */
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using System;
using System.Reflection;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using Quasario.Common.Driver;

namespace jalsalia
{
    public class SceneMember
    {
        /// <summary>
        /// Parameter name that identifies the device in every driver command built here.
        /// </summary>
        public const string ID_TAG = "MEMBER_ID";
        public const string REDUCED_ALS = "reduced_als_support";
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by every member; informDirector, RemoveElement, NewElement and applySettingsTo
        /// call it with no null check, so it must be assigned before any of them runs.
        /// </summary>
        public static Agent agent = null;

        private int memberID;
        private Device device;
        private MemberTrackLevelTracking trackLevelTracking;
        private int trackLvl;
        private MemberTrackColorTracking trackColorTracking;
        private C4ColorMode trackColorMode;
        private double trackColorX;
        private double trackColorY;

        /// <summary>
        /// Element position matches the element id given at creation, since each is created with
        /// the list count before it is added.
        /// </summary>
        public List<SceneElement> elements;
		private int parentSceneID;
        private bool flash;
        private bool ignoreRamping;

		public SceneMember(int parentID, XmlNode memberNode)
		{
			parentSceneID = parentID;

			elements = new List<SceneElement>();

			XmlNode xmlID = memberNode.SelectSingleNode("device_id");
			if (xmlID == null)
				throw new MissingParamException("device_id");
			// int.Parse throws FormatException on non-numeric text; an id that resolves to no
			// Device raises MissingParamException the same way a missing node does.
			memberID = int.Parse(xmlID.InnerXml);
			device = C4System.Instance.ItemManager.ItemFromID(int.Parse(xmlID.InnerXml)) as Device;
			if (device == null)
				throw new MissingParamException("device_id");

			xmlID = memberNode.SelectSingleNode("track_level_tracking");
			if (xmlID == null)
				throw new MissingParamException("track_level_tracking");
			trackLevelTracking = (MemberTrackLevelTracking)int.Parse(xmlID.InnerXml);

			// track_level is optional unless tracking is SPECIFIC_LVL; when absent, trackLvl keeps
			// its default of 0.
			xmlID = memberNode.SelectSingleNode("track_level");
			if (xmlID != null)
				trackLvl = int.Parse(xmlID.InnerXml);
			else if (trackLevelTracking == MemberTrackLevelTracking.SPECIFIC_LVL)
				throw new MissingParamException("track_level");

			xmlID = memberNode.SelectSingleNode("track_color_tracking");
			if (xmlID == null)
				throw new MissingParamException("track_color_tracking");
			trackColorTracking = (MemberTrackColorTracking)int.Parse(xmlID.InnerXml);

			xmlID = memberNode.SelectSingleNode("track_color_mode");
			if (xmlID == null)
				throw new MissingParamException("track_color_mode");
			trackColorMode = (C4ColorMode)int.Parse(xmlID.InnerXml);

			xmlID = memberNode.SelectSingleNode("track_color_x");
			if (xmlID == null)
				throw new MissingParamException("track_color_x");
			// The TryParse result is ignored, so unparseable text leaves trackColorX at 0 instead
			// of throwing as the integer fields do.
			double.TryParse(xmlID.InnerXml, NumberStyles.Any, CultureInfo.InvariantCulture, out trackColorX); 

			xmlID = memberNode.SelectSingleNode("track_color_y");
			if (xmlID == null)
				throw new MissingParamException("track_color_y");
			double.TryParse(xmlID.InnerXml, NumberStyles.Any, CultureInfo.InvariantCulture, out trackColorY); 

			xmlID = memberNode.SelectSingleNode("flash");
			if (xmlID == null)
				throw new MissingParamException("flash");
			// bool.Parse accepts only "true" or "false" in any case, so a value such as "1" throws
			// FormatException.
			flash = bool.Parse(xmlID.InnerXml);

			xmlID = memberNode.SelectSingleNode("ignore_ramp");
			if (xmlID == null)
				throw new MissingParamException("ignore_ramp");
			ignoreRamping = bool.Parse(xmlID.InnerXml);

			foreach (XmlNode node in memberNode.SelectNodes("all_elements/element"))
			{
                // Elements are numbered 0, 1, 2 in document order, because the count is read
                // before each Add.
                SceneElement element = new SceneElement(parentSceneID, device.ID, elements.Count, node);
				elements.Add(element);
			}
		}

		/// <summary>
		/// Equality depends only on the scene and device ids; tracking, flash and elements are
		/// ignored.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if (obj == null || !(obj is SceneMember))
				return false;
			SceneMember otherMember = (SceneMember)obj;
			return (otherMember.parentSceneID == parentSceneID && otherMember.device.ID == device.ID);
		}

		public override int GetHashCode()
		{
			// Built from the same two ids as Equals, so equal members hash alike; scene 5 with
			// device 12 hashes the string "5-12".
			return (parentSceneID.ToString() + "-" + device.ID.ToString()).GetHashCode();
		}

		// basic info methods
		public Device Device
		{
			get { return device; }
		}

        /// <summary>
        /// Fans yield null even when their driver implements ILightProxy.
        /// </summary>
        public ILightProxy LightProxy
        {
            get
            {
                // Protect against casting non-lights
                if (isFan || !isLight)
                    return null;
                else
                    return device.Driver as ILightProxy;
            }
        }

		public bool isDimmer
		{
			get
			{
                // Attempt to determine if item is dimmer
                //  First check for driver support for ILightProxy
                ILightProxy driver;
                // The light proxy's brightness Dimmer flag wins when it exists; after that comes
                // the "dimmer" capability, then reduced support combined with a true "set_level"
                // capability.
                if (isLight)
                {
                    driver = LightProxy;
                    if (driver != null)
                        return driver.GetLightBrightness().Dimmer;
                }

                // If we didn't have the above to use...
                //    Check for basic dimmer capabilities
                IDriver iDriv = device.Driver;

				if (iDriv.HasCapability("dimmer"))
					return bool.Parse(iDriv.GetCapability("dimmer"));
				else if (reducedSupport && (iDriv.HasCapability("set_level") && bool.Parse(iDriv.GetCapability("set_level"))))
					return true;
				else
					return false;
			}
		}
        /// <summary>
        /// Returns the "fixed_ramp_rate" number when present, 0 when "ramp_level" is explicitly
        /// false, and -1 otherwise, so a driver reporting "ramp_level" as "true" gives -1.
        /// </summary>
        public int fixedRampRate
        {
            get
            {
                IDriver iDriv = device.Driver;

                if (iDriv.HasCapability("fixed_ramp_rate"))
                    return int.Parse( iDriv.GetCapability("fixed_ramp_rate"));
                else if ((iDriv.HasCapability("ramp_level") ) && (!(bool.Parse(iDriv.GetCapability("ramp_level")))))
                    return 0;
                else
                    return -1;
            }
        }


		public bool isLight
		{
			get
			{
				IDriver iDriv = device.Driver;
				if (iDriv is ILightProxy)
					return true;
				else
					return false;
			}
		}

		public bool isFan
		{
			get
			{
				bool retVal;
				// The comparison is exact and case-sensitive against the config file name.
				if (device.ConfigDataFile == "fan_speed_controller.c4i")
					retVal = true;
				else
					retVal = false;
				return retVal;
			}
		}

		public bool isBlind
		{
			get
			{
				bool retVal;
				if (device.ConfigDataFile == "blindV2.c4i")
					retVal = true;
				else
					retVal = false;
				return retVal;
			}
		}
		/// <summary>
		/// True only when the device is a blind and its driver reports the capability as "true";
		/// non-blinds never query the driver.
		/// </summary>
		public bool setBlindLevel
		{
			get
			{
				if (isBlind)
				{
					IDriver iDriv = device.Driver;
					if (iDriv.HasCapability("can_designate_blinds_level"))
						return bool.Parse(iDriv.GetCapability("can_designate_blinds_level"));
				}
				return false;
			}
		}
        // Does the device support the limited set of commands?  (OnCommand, OffCommand, and DesignateLevel)
        public bool reducedSupport
        {
            get
            {
                IDriver iDriv = device.Driver;
                // The capability overrides the config file check, so a light.c4i device whose
                // capability reads "false" returns false.
                if (iDriv.HasCapability(REDUCED_ALS))
                    return bool.Parse(iDriv.GetCapability(REDUCED_ALS));
                else
                {
                    // Check conf file for legacy compatibility + common values
                    if (device.ConfigDataFile == "light.c4i")
                        return true;
                    else
                        return false;
                }
            }
        }

		public string Name
		{
			get
			{
				if (device == null)
					return "";
				// Proxy devices use their own name; anything else is treated as a ProtocolDevice
				// and takes the name of its first proxy.
				ProxyDevice proxy = device as ProxyDevice;
				if (proxy != null)
					return proxy.Name;
				else
					return (device as ProtocolDevice).Proxies[0].Name;
			}
		}

		public string RoomName
		{
			get
			{
				string retVal = "";
				if ((device != null) && (device.Room != null))
				{
					retVal = device.Room.Name;
				}
				return retVal;
			}
		}

		public int RoomID
		{
			get
			{
				// -1 signals that there is no device or no room.
				int retVal = -1;
				if ((device != null)&&(device.Room != null))
				{
					retVal = device.Room.ID;
				}
				return retVal;
			}
		}
		
		public int MemberID
		{
			get { return memberID; }
		}

		public MemberTrackLevelTracking LevelTracking
		{
			get { return trackLevelTracking; }
			set
			{
				int val = (int)(value);
				// Setters in this class follow one rule: an unchanged value is skipped, and a
				// changed one is sent to the director first and stored only when the reply is
				// success, so a failed call keeps the old state.
				if ((trackLevelTracking != value) && informDirector<int>("track_level_tracking", val))
				{
					trackLevelTracking = value;
					// Switching to SPECIFIC_LVL seeds the level from the first element, mapping
					// level 0 to 1; with no elements it uses 100. Each seed passes through
					// TrackLvl and so sends its own EDIT_MEMBER.
					if (trackLevelTracking == MemberTrackLevelTracking.SPECIFIC_LVL)
					{
						if (elements.Count > 0)
						{
							SceneElement element = elements[0];
							TrackLvl = (element.Level != 0)? element.Level : 1;
						}
						else
							TrackLvl = 100;
					}

				}
			}
		} 

		public int TrackLvl
		{
			get  { return trackLvl; }
			set 
			{ 
				if ((trackLvl != value) && informDirector<int>("track_level", value))
				{
					trackLvl = value;
				}
			}
		}
		
		public MemberTrackColorTracking ColorTracking
		{
			get { return trackColorTracking; }
			set
			{
				int val = (int)(value);

				if ((trackColorTracking != value ) && informDirector<int>("track_color_tracking", val) )
				{
					trackColorTracking = value;
					// Switching to SPECIFIC_COLOR seeds both coordinates from the first element,
					// or 0.1/0.1 when there are none; each goes through its setter and makes its
					// own director call.
					if (trackColorTracking == MemberTrackColorTracking.SPECIFIC_COLOR)
					{
						if (elements.Count > 0)
						{
							SceneElement element = elements[0];
							TrackColorX = element.ColorX;
							TrackColorY = element.ColorY;
						}
						else
						{
							TrackColorX = 0.1;
							TrackColorY = 0.1;
						}
					}
				}
			}
		}

		public C4ColorMode ColorMode
		{
			get { return trackColorMode; }
			set
			{
				int val = (int)(value);
				if ((trackColorMode != value) && informDirector<int>("track_color_mode", val))
				{
					trackColorMode = value;
				}
			}
		}

		public double TrackColorX
		{
			get { return trackColorX; }
			set
			{
				if ((trackColorX != value) && informDirector<double>("track_color_x", value))
				{
					trackColorX = value;
				}
			}
		}

		public double TrackColorY
		{
			
			get { return trackColorY; }
			set
			{
				if ((trackColorY != value) && informDirector<double>("track_color_y", value))
				{
					trackColorY = value;
				}
			}
		}

		public bool Flash
		{
			
			get { return flash; }
			set
			{
				if ((flash != value) && informDirector<bool>("flash", value))
				{
					flash = value;
				}
			}
		}

		public bool IgnoreRamping
		{
			get { return ignoreRamping; }
			set
			{
				if ((ignoreRamping != value) && informDirector<bool>("ignore_ramp", value))
				{
					ignoreRamping = value;
				}
			}
		}

		/// <summary>
		/// Sums delay plus level rate over all elements; elements (delay 0, rate 500) and (delay
		/// 200, rate 1000) give 1700.
		/// </summary>
		public int TotalLength
		{
			get 
			{ 
				int length = 0;
				foreach (SceneElement elem in elements)
				{
					length += (elem.Delay + elem.LevelRate);
				}
				return length;
			}
		}

        // Used for updating from OPC File
		public void UpdateSceneMember(string itemName, string itemValue)
		{
			// Most cases write fields directly without telling the director; ignore_ramp goes
			// through its setter and does send EDIT_MEMBER. Unknown names are only logged.
			switch (itemName)
			{
				case "track_level":
					trackLvl = int.Parse(itemValue);
					break;
				case "track_level_tracking":
					trackLevelTracking = (MemberTrackLevelTracking)(int.Parse(itemValue));
					break;
				case "ignore_ramp":
					IgnoreRamping = System.Convert.ToBoolean(itemValue);
					break;
				case "track_color_tracking":
					trackColorTracking = (MemberTrackColorTracking)int.Parse(itemValue);
					break;
				case "flash":
					flash = System.Convert.ToBoolean(itemValue);
					break;
				default:
					log.Error("Unknown scene member item, item not updated: '" + itemName + "'!");
					break;
			}
		}
        // Used for updating group from one single member
		public void UpdateSceneMember(SceneMember sm)
		{
			// Tracking is copied before level, so the copied level replaces the SPECIFIC_LVL
			// default set by the LevelTracking setter.
			if (LevelTracking != sm.LevelTracking)
			{
				LevelTracking = sm.LevelTracking;
			}
			// Color mode and coordinates are not copied from sm; a ColorTracking change to
			// SPECIFIC_COLOR seeds them from this member's own first element.
			if (TrackLvl != sm.TrackLvl)
			{
				TrackLvl = sm.TrackLvl;
			}
			if (this.flash != sm.flash)
			{
				// Flash goes through its setter, so the controller is told about it.
				this.Flash = sm.flash;
			}
			if (this.IgnoreRamping != sm.IgnoreRamping)
			{
				this.IgnoreRamping = sm.IgnoreRamping;
			}
			if (this.ColorTracking != sm.ColorTracking)
			{
				this.ColorTracking = sm.ColorTracking;
			}
		}
        // inform director of different attributes
		private bool informDirector<T>(string label, T value)
		{
			// The reply must be non-empty XML whose root element is named success; malformed XML
			// makes LoadXml throw XmlException instead of returning false.
			DriverCommand drvCmd = new DriverCommand("EDIT_MEMBER");
			drvCmd.AddStaticParameter("SCENE_ID", parentSceneID);
			drvCmd.AddStaticParameter(ID_TAG, device.ID);
			// The value is sent as text formatted with the invariant culture, matching how the
			// constructor parses colors.
			drvCmd.AddStaticParameter(label, System.Convert.ToString(value, CultureInfo.InvariantCulture));
			
			string res = agent.DataToDriverEx(drvCmd.Data);

			bool retVal = false;
			if ((res != null) && (res != ""))
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(res);
				XmlNode node = doc.SelectSingleNode("success");
				if (node != null)
					retVal = true;
			}
			return retVal;
		}

		public List<SceneElement>getElements()
		{
			// Returns a new list holding the same SceneElement objects, so callers can change the
			// list without touching elements, but not the elements themselves.
			List<SceneElement> elemList = new List<SceneElement>();
			foreach (SceneElement elem in elements)
			{
				elemList.Add(elem);
			}
			return elemList;
		}
        // delete an element based on xml response
		public bool RemoveElement(SceneElement ele)
		{
			// The local list index serves as ELEMENT_ID, in line with the creation-order
			// numbering.
			int idx = elements.IndexOf(ele);

            if (idx == -1)
            {
                return false;
            }

			DriverCommand drvCmd = new DriverCommand("DELETE_ELEMENT");
			drvCmd.AddStaticParameter("SCENE_ID", parentSceneID);
			drvCmd.AddStaticParameter(ID_TAG, device.ID);
			drvCmd.AddStaticParameter("ELEMENT_ID", idx);
			string res = agent.DataToDriverEx(drvCmd.Data);

            // Any non-empty reply counts as success, and the local list is left unchanged either
            // way.
            if (string.IsNullOrEmpty(res))
            {
                return false;
            }

            return true;
		}

        // Create new element, optionally specifying a delay
        public bool NewElement(int delay = 0)
        {
            DriverCommand drvCmd = new DriverCommand("ADD_ELEMENT");
            drvCmd.AddStaticParameter("SCENE_ID", parentSceneID);
            drvCmd.AddStaticParameter(ID_TAG, device.ID);
            drvCmd.AddStaticParameter("delay", delay);
            string res = agent.DataToDriverEx(drvCmd.Data);

            if (string.IsNullOrEmpty(res))
            {
                return false;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(res);
            // Succeeds only when the reply's root element is named element; the new element is not
            // added locally.
            XmlNode node = doc.SelectSingleNode("element");
            if (node == null)
            {
                return false;
            }

            return true;
        }

        // Reset element list while creating new elements
        public void NewElementList(int sceneID, XmlNode node)
		{
			elements.Clear();
			// The sceneID argument is not used; elements are rebuilt with parentSceneID and
			// renumbered from 0.
			foreach (XmlNode element in node.SelectNodes("all_elements/element"))
			{
                SceneElement elem = new SceneElement(parentSceneID, device.ID, elements.Count, element);
                elements.Add(elem);
			}
		}

        // Add element to a list of elements (used when loading a scene from an OPC file)
		public void AddElement(int sceneID, int elementID, XmlNode node)
		{
            // Unlike the constructor, the caller's scene id and element id are used instead of
            // parentSceneID and the list count.
            SceneElement elem = new SceneElement(sceneID, device.ID, elementID, node);
			elements.Add(elem);
		}

		internal void applySettingsTo(System.Collections.ArrayList targets)
		{
            // Hands this member's device and scene ids, together with the targets, to the agent's
            // memberTemplate.
            agent.memberTemplate(device.ID, parentSceneID, targets);
		}
	}
}
