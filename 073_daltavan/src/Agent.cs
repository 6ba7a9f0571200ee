/*
 * Reads and writes touchscreen UI settings for a designer tool: custom wallpapers and the logo and
 * history flags kept by the agent's own driver, and system and per-room wallpapers stored as
 * preferences by a separate agent named "Identity". Driver state arrives as XML through
 * OnDataFromDriver, which fills the cached flags and the custom wallpaper list; RequestState
 * clears that list and pulls fresh state, so callers reading wallpapers should go through
 * GetCustomWallpaper. QueryUsers and QueryDevices fill caches that GetUsers and GetDeviceUsers
 * hand out as copies, so they must run first or those getters return empty or stale data. The
 * wallpaper getters and setters talk to the Identity agent directly, always under the user name
 * "primaryuser", and hold no local state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace daltavan
{
  /// <summary>
  /// Registers under the agent name "UIConfigurationAgent" and provides a picture-box control in
  /// which the settings are edited.
  /// </summary>
  public class Agent : AgentBase, IUIConfigurationAgent
  {
    /// <summary>
    /// Holds the most recent control built by CreateControl; each new picture-box request replaces
    /// it.
    /// </summary>
    ViewControl viewControl_ = null;
    
    /// <summary>
    /// Cached copy of the driver's display_logo value; it changes only when state XML is parsed,
    /// not when SetDisplayLogo sends a new value.
    /// </summary>
    bool isDisplayLogo = false;
    /// <summary>
    /// Custom wallpaper image names, in the order the driver reported or the add call appended
    /// them; duplicates are kept and Remove deletes only the first match.
    /// </summary>
    readonly List<string> dealerWallpaper = new List<string>();
    /// <summary>
    /// Starts as true, so history counts as shown until a state reply carries a parsable
    /// show_history value.
    /// </summary>
    bool isShowHistory = true;
    /// <summary>
    /// Filled by QueryUsers; after any query its first entry is always "default".
    /// </summary>
    List<string> userList = new List<string>();
    /// <summary>
    /// Maps "Room/Name" of each matching touchscreen to its default UI user, with empty or
    /// "primaryuser" answers stored as "default".
    /// </summary>
    Dictionary<string, string> deviceUserMap = new Dictionary< string, string>();

    public static readonly int MAX_CUSTOM_WALLPAPER = 10; 

    /// <summary>
    /// The three strings go to AgentBase unchanged: internal agent name, display name, and the
    /// driver name.
    /// </summary>
    public Agent()
      : base("UIConfigurationAgent",
      "UI Configuration",
      "daltavan")
    {
    }
    /// <summary>
    /// The agent exposes no driver events, so an empty list is returned on every call.
    /// </summary>
    public override DriverEventList GetEvents()
    {
      return new DriverEventList();
    }

    /// <summary>
    /// Parses a driver state reply and appends its custom wallpapers to the cached list without
    /// clearing it first, so a second parse of the same state would double every entry unless the
    /// list is cleared beforehand, as RequestState does.
    /// </summary>
    public override void OnDataFromDriver(string xml)
    {
      XmlDocument xDoc = new XmlDocument();
      xDoc.LoadXml(xml);

      // Replies whose root element is anything other than "state" are ignored and leave all cached
      // values unchanged.
      XmlNode child = xDoc.DocumentElement;
      if (child.Name == "state")
      {
        try
        {
          // The leading "//" searches the whole document, not just below the root, and takes the
          // first display_logo element found. If it is missing the null access throws, and a
          // non-boolean text makes bool.Parse throw; both are swallowed, so the old value stays.
          XmlNode variable = child.SelectSingleNode("//display_logo");
          isDisplayLogo = bool.Parse(variable.InnerText);
        }
        catch (Exception) { }

        // Same pattern as the logo flag: a missing or unparsable show_history element leaves
        // isShowHistory at its previous value, which is true on a new agent.
        try
        {
          XmlNode variable = child.SelectSingleNode("//show_history");
          isShowHistory = bool.Parse(variable.InnerText);
        }
        catch (Exception) { }

        // Enumerates the child nodes of the first custom_wallpaper element under on_screen; each
        // child's text is taken as one image name.
        foreach (XmlNode variable in child.SelectSingleNode("//on_screen/custom_wallpaper"))
        {
          string imageName = variable.InnerText;
          // Empty children, for example a self-closing element, are skipped so no blank names
          // reach the list or NumCustomWallpaper.
          if (imageName.Length > 0)
          {
            dealerWallpaper.Add(imageName);
          }
        }
      }
    }

    /// <summary>
    /// Asks each supported touchscreen for its default UI user and rebuilds deviceUserMap from the
    /// answers; devices that fail to reply or send bad XML simply get no entry.
    /// </summary>
    public void QueryDevices()
    {
      // The map is rebuilt from scratch, so a device removed since the last query drops out.
      deviceUserMap.Clear();
      
      // The device lookup is narrowed by these configuration file names before the checks below
      // run.
      string[] files = {"uidevice_glassedge7p.c4i", "uidevice_glassedge7.c4i", "uidevice_glassedge10p.c4i", "uidevice_glassedge10.c4i", "uidevice.c4i", 
                        "uidevice_ts_t4_inwall10.c4i", "uidevice_ts_t4_inwall8.c4i", "uidevice_ts_t4_tabletop10.c4i", "uidevice_ts_t4_tabletop8.c4i"};
      foreach (Device device in C4System.Instance.ItemManager.GetDevicesByFilenames(files))
      {
        // Only devices whose ConfigDataFile is exactly "uidevice.c4i" go on; devices found through
        // the other file names in the list are passed over here.
        if (device.ConfigDataFile.Equals("uidevice.c4i"))
        {
          // Eleven accepted device type names; the comparison is exact and case-sensitive, so any
          // other type name is skipped.
          if (device.DeviceTypeName.Equals("c4:uidevice_glassedge7p_touchscreen")    || device.DeviceTypeName.Equals("c4:uidevice_glassedge7_touchscreen")
          ||  device.DeviceTypeName.Equals("c4:uidevice_glassedge10p_touchscreen")   || device.DeviceTypeName.Equals("c4:uidevice_glassedge10_touchscreen") 
          ||  device.DeviceTypeName.Equals("c4:uidevice_touchscreen_t4_inwall10")    || device.DeviceTypeName.Equals("c4:uidevice_touchscreen_t4_inwall8") 
          ||  device.DeviceTypeName.Equals("c4:uidevice_touchscreen_t4_tabletop10")  || device.DeviceTypeName.Equals("c4:uidevice_touchscreen_t4_tabletop8") 
          ||  device.DeviceTypeName.Equals("c4:quasario_ea1")   || device.DeviceTypeName.Equals("c4:quasario_ea3")     || device.DeviceTypeName.Equals("c4:quasario_ea5"))
          {
            DriverCommand command = new DriverCommand("GET_DEFAULT_UI_USER");
            // The reply string is parsed right away; an empty or malformed reply makes LoadXml
            // throw, and the catch below skips just this device.
            string resp = device.SendToDeviceAsync(command.Data);
            try
            {
              XmlDocument xDoc = new XmlDocument();
              xDoc.LoadXml(resp);

              XmlNode child = xDoc.DocumentElement;
              if (child.Name == "default_ui_user")
              {
                string username = child.InnerText;
                // An empty reply text and "primaryuser" both collapse to "default", the same name
                // QueryUsers puts first, so the two lists line up.
                if (username.Equals("") || username.Equals("primaryuser"))
                {
                  username = "default";
                }
                // The key is Room and Name joined by "/". Dictionary.Add throws on a repeated key;
                // the catch swallows it, so when two devices share a room and name the first one
                // queried keeps its entry.
                deviceUserMap.Add(device.Room + "/" + device.Name, username);
              }
            }
            catch (Exception) { }
          }
        }
      }
    }

    /// <summary>
    /// Rebuilds the user list from the Identity agent's GET_USERS reply, always starting with
    /// "default" so the list is never empty even when the agent is missing or the reply fails.
    /// </summary>
    public void QueryUsers()
    {
      userList.Clear();
      userList.Add("default");
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      // With no Identity agent the list stays as just "default".
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("GET_USERS");
      // Unlike the device query, this uses SendToDeviceEx; a failure while parsing stops the loop,
      // but users added before it stay in the list.
      string resp = agent.SendToDeviceEx(command.Data);
      try
      {
        XmlDocument xDoc = new XmlDocument();
        xDoc.LoadXml(resp);

        XmlNode child = xDoc.DocumentElement;
        if (child.Name == "users")
        {
          // Each child of the users root is one user record; its username and type are read from
          // direct child elements.
          foreach(XmlNode user in child)
          {
            string id = "";
            XmlNode tidChildNode = user.SelectSingleNode("username");
            if (tidChildNode != null)
            {
                id = tidChildNode.InnerText;
            }
            XmlNode typeChildNode = user.SelectSingleNode("type");
            // A user is kept only when its username is non-empty and its type text is exactly "2";
            // records with other types, or with no type element, are left out.
            if ( (typeChildNode != null) && (id.Equals("") == false) && (typeChildNode.InnerText.Equals("2")))
            {
              userList.Add(id);
            }
          }
        }
      }
      catch (Exception) {}
    }

    /// <summary>
    /// Returns a new list, so callers may change it without affecting the cache that QueryUsers
    /// fills.
    /// </summary>
    public List<string> GetUsers()
    {
      List<string> users = new List<string>();
      users.AddRange(userList);
      return users;
    }

    /// <summary>
    /// Copies the map for the same reason; call QueryDevices first or this returns an empty or
    /// outdated map.
    /// </summary>
    public Dictionary<string, string> GetDeviceUsers()
    {
      return new Dictionary<string, string>(deviceUserMap);
    }

    #region Properties
    /// <summary>
    /// Both Allow properties return false, so the designer's add and delete actions are not
    /// available for this agent.
    /// </summary>
    public override bool AllowUserToAdd
    {
      get
      {
        return false;
      }
    }

    public override bool AllowUserToDelete
    {
      get
      {
        return false;
      }
    }

    public override string SmallImage
    {
      get
      {
        return @"devices_sm\c4.gif";
      }
    }

    public override string LargeImage
    {
      get
      {
        return @"devices_sm\c4.gif";
      }
    }

    public bool IsDisplayLogo
    {
      get
      {
        return isDisplayLogo;
      }
    }

    public bool IsShowHistory
    {
      get
      {
        return isShowHistory;
      }
    }
    #endregion

    #region Controls
    /// <summary>
    /// Returns true only for the three-dots preference and the picture box; every other control
    /// type, including image list and menu, gives false.
    /// </summary>
    public override bool HasControl(DriverControlType controlType)
    {
      bool ret = false;
      switch (controlType)
      {
        case DriverControlType.ControlThreeDotsPreference:
          ret = true;
          break;
        case DriverControlType.ControlPictureBox:
          ret = true;
          break;
        case DriverControlType.ControlImageList:
          ret = false;
          break;
        case DriverControlType.ControlMenu:
          ret = false;
          break;
        default:
          ret = false;
          break;
      }

      return ret;
    }

    /// <summary>
    /// Builds a control only for the picture-box type; every other type, the three-dots preference
    /// included, gets null.
    /// </summary>
    public override Control CreateControl(DriverControlType controlType)
    {
      Control newControl = null;

      if (controlType == DriverControlType.ControlPictureBox)
      {
        // The ViewControl gets this agent so it can call the query, wallpaper and setting methods
        // below.
        viewControl_ = new ViewControl(this);

        return viewControl_;
      }

      newControl = null;
      return newControl;
    }

    /// <summary>
    /// Counts the cached list, so the number is only as fresh as the last RequestState or local add
    /// or delete.
    /// </summary>
    public int NumCustomWallpaper
    {
      get { return dealerWallpaper.Count; }
    }

    /// <summary>
    /// Sends the add to the driver and appends the image locally at once, without waiting for new
    /// state; the navigator goes to the driver but is not kept in the cache.
    /// </summary>
    public void AddCustomWallpaper(string navigator, string image)
    {
      SendCommandToDriver("ADD_CUSTOM_WALLPAPER", "NAVIGATOR", navigator, "IMAGE", image);
      dealerWallpaper.Add(image);
    }

    /// <summary>
    /// Removes only the first matching name from the cache; if the image is not cached the local
    /// Remove does nothing, but the command is still sent.
    /// </summary>
    public void DeleteCustomWallpaper(string navigator, string image)
    {
      SendCommandToDriver("DELETE_CUSTOM_WALLPAPER", "NAVIGATOR", navigator, "IMAGE", image);
      dealerWallpaper.Remove(image);
    }

    /// <summary>
    /// Clears before parsing because OnDataFromDriver only appends; without the clear each refresh
    /// would add the same wallpapers again.
    /// </summary>
    public void RequestState()
    {
      dealerWallpaper.Clear();
      string val = SendRequestToDriver("GET_STATE");
      OnDataFromDriver(val);
    }

    /// <summary>
    /// Always refreshes from GET_STATE before copying, so the result matches the driver's latest
    /// state. The GET_STATE request carries no navigator, so the returned list is the whole custom
    /// wallpaper list from that state.
    /// </summary>
    public List<string> GetCustomWallpaper(string navigator)
    {
      RequestState();

      return new List<string>(dealerWallpaper);
    }

    /// <summary>
    /// Walks the system tree four levels down (root, Site, Building, Floor, Room) and collects the
    /// rooms; an item of the wrong type at any level is skipped along with everything below it.
    /// </summary>
    public List<Room> GetRooms()
    {
      List<Room> roomList = new List<Room>();
      SystemItem sysRoot = C4System.Instance.SystemRoot;
      if (sysRoot == null || sysRoot.Children == null)
      {
        return roomList;
      }

      // Children lists can be null at every level, so each level checks before looping and an
      // empty result is returned when the root itself is missing.
      foreach (SystemItem site in sysRoot.Children)
      {
        if (site is Site && site.Children != null)
        {
          foreach (SystemItem building in site.Children)
          {
            if (building is Building && building.Children != null)
            {
              foreach (SystemItem floor in building.Children)
              {
                if (floor is Floor && floor.Children != null)
                {
                  foreach (SystemItem room in floor.Children)
                  {
                    // Given the nesting, the three parents are the floor, building and site; a
                    // room is kept only when all four of these items have non-null names.
                    if (room is Room
                        && room.Parent.Parent.Parent.Name != null
                        && room.Parent.Parent.Name != null
                        && room.Parent.Name != null
                        && room.Name != null)
                    {
                      roomList.Add(room as Room);
                    }
                  }
                }
              }
            }
          }
        }
      }

      return roomList;
    }

    /// <summary>
    /// Reads the system-wide wallpaper settings of "primaryuser" from the Identity agent and always
    /// returns a WallpaperData, falling back to default values for anything that could not be read.
    /// </summary>
    public WallpaperData getSystemWallpaper()
    {
      string wallpaper = "";
      string userWallpaper = "";
      int x = 0;
      int y = 0;
      // Width, height and both portrait positions default to -1 and offsets to 0, and these are
      // what the caller sees when a value is missing or unparsable; for example, a width text of
      // "abc" makes Int32.Parse throw and width stays -1.
      int width = -1;
      int height = -1;
      int userX = 0;
      int userY = 0;
      int userWidth = -1;
      int userHeight = -1;
      int portraitXPos = -1; 
      int userPortraitXPos = -1;
      bool useUserWallpaper = false;
      // This outer catch covers a missing Identity agent, a failed send and malformed XML alike:
      // any of them skips all parsing and every value keeps its default.
      try
      {
        SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
        DriverCommand command = new DriverCommand("GET_USER_PREFERENCES");
        command.AddStaticParameter("USERNAME", "primaryuser");
        // The IDS list names every key read below; each key must match the NAME the matching
        // setter writes, or the value written will not come back here.
        command.AddStaticParameter("IDS", "system_wallpaper, user_system_wallpaper, system_wallpaper_x_offset, system_wallpaper_y_offset, system_wallpaper_width, system_wallpaper_height, system_wallpaper_portrait_x_pos, user_system_wallpaper_x_offset, user_system_wallpaper_y_offset, user_system_wallpaper_width, user_system_wallpaper_height, user_system_wallpaper_portrait_x_pos, use_user_system_wallpaper");

        string resp = agent.SendToDeviceEx(command.Data);
        XmlDocument xDoc = new XmlDocument();
        xDoc.LoadXml(resp);

        XmlNode child = xDoc.DocumentElement;
        if (child.Name == "user_preferences")
        {
          // "//" searches the whole reply for the first element with exactly this name, so
          // "//system_wallpaper" does not match "user_system_wallpaper". InnerXml is taken as is,
          // so any markup inside the element becomes part of the string.
          XmlNode tidChildNode = child.SelectSingleNode("//system_wallpaper");
          if (tidChildNode != null)
          {
            wallpaper = tidChildNode.InnerXml;
          }

          tidChildNode = child.SelectSingleNode("//user_system_wallpaper");
          if (tidChildNode != null)
          {
            userWallpaper = tidChildNode.InnerXml;
          }

          // Each numeric field has its own try, so one bad value leaves only that field at its
          // default while the others still load.
          tidChildNode = child.SelectSingleNode("//system_wallpaper_x_offset");
          if (tidChildNode != null)
          {
            try 
            {
              x = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//system_wallpaper_y_offset");
          if (tidChildNode != null)
          {
            try 
            {
              y = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//system_wallpaper_width");
          if (tidChildNode != null)
          {
            try 
            {
              width = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//system_wallpaper_height");
          if (tidChildNode != null)
          {
            try 
            {
              height = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }
          
          tidChildNode = child.SelectSingleNode("//system_wallpaper_portrait_x_pos");
          if (tidChildNode != null)
          {
            try 
            {
              portraitXPos = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_system_wallpaper_x_offset");
          if (tidChildNode != null)
          {
            try 
            {
              userX = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_system_wallpaper_y_offset");
          if (tidChildNode != null)
          {
            try 
            {
              userY = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_system_wallpaper_width");
          if (tidChildNode != null)
          {
            try 
            {
              userWidth = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_system_wallpaper_height");
          if (tidChildNode != null)
          {
            try 
            {
              userHeight = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_system_wallpaper_portrait_x_pos");
          if (tidChildNode != null)
          {
            try 
            {
              userPortraitXPos = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          // Boolean.Parse ignores case, so the "True" or "False" text written by
          // setUseUserSystemWallpaper reads back correctly.
          tidChildNode = child.SelectSingleNode("//use_user_system_wallpaper");
          if (tidChildNode != null)
          {
            try 
            {
              useUserWallpaper = Boolean.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }
        }
      }
      catch (Exception) {}

      // The system and user wallpaper sets are stored side by side; UseUser tells which one should
      // apply.
      WallpaperData wdata = new WallpaperData();
      wdata.setWallpaper(wallpaper, x, y, width, height, portraitXPos);
      wdata.setUserWallpaper(userWallpaper, userX, userY, userWidth, userHeight, userPortraitXPos);
      wdata.UseUser = useUserWallpaper;

      return wdata;
    }

    /// <summary>
    /// Writes one system-wide preference for "primaryuser"; with no Identity agent nothing is sent
    /// and the call returns quietly.
    /// </summary>
    public void setSystemWallpaper(string uri)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "system_wallpaper");
      command.AddStaticParameter("VALUE", uri);

      agent.SendToDevice(command.Data);
    }
    
    /// <summary>
    /// Sends four separate SET_USER_PREFERENCE commands, one each for x, y, width and height, in
    /// that order; they are independent sends, so if a later one fails the earlier values are
    /// already written.
    /// </summary>
    public void setSystemWallpaperRectangle(Rectangle rect)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "system_wallpaper_x_offset");
      command.AddStaticParameter("VALUE", rect.X.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "system_wallpaper_y_offset");
      command.AddStaticParameter("VALUE", rect.Y.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "system_wallpaper_width");
      command.AddStaticParameter("VALUE", rect.Width.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "system_wallpaper_height");
      command.AddStaticParameter("VALUE", rect.Height.ToString());

      agent.SendToDevice(command.Data);
    }

    /// <summary>
    /// Stores the portrait x position that getSystemWallpaper reads back as
    /// system_wallpaper_portrait_x_pos.
    /// </summary>
    public void setSystemWallpaperXPos(int pos)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "system_wallpaper_portrait_x_pos");
      command.AddStaticParameter("VALUE", pos.ToString());

      agent.SendToDevice(command.Data);
    }

    /// <summary>
    /// Same as setSystemWallpaper but writes the user_system_wallpaper key, the second wallpaper
    /// set in WallpaperData.
    /// </summary>
    public void setUserSystemWallpaper(string uri)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "user_system_wallpaper");
      command.AddStaticParameter("VALUE", uri);

      agent.SendToDevice(command.Data);
    }

     public void setUserSystemWallpaperRectangle(Rectangle rect)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "user_system_wallpaper_x_offset");
      command.AddStaticParameter("VALUE", rect.X.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "user_system_wallpaper_y_offset");
      command.AddStaticParameter("VALUE", rect.Y.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "user_system_wallpaper_width");
      command.AddStaticParameter("VALUE", rect.Width.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "user_system_wallpaper_height");
      command.AddStaticParameter("VALUE", rect.Height.ToString());

      agent.SendToDevice(command.Data);
    }

    public void setUserSystemWallpaperXPos(int pos)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "user_system_wallpaper_portrait_x_pos");
      command.AddStaticParameter("VALUE", pos.ToString());

      agent.SendToDevice(command.Data);
    }

    /// <summary>
    /// The bool is sent as "True" or "False" through ToString, which the getter parses back with
    /// Boolean.Parse.
    /// </summary>
    public void setUseUserSystemWallpaper(bool useUserWallpaper)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_USER_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("NAME", "use_user_system_wallpaper");
      command.AddStaticParameter("VALUE", useUserWallpaper.ToString());

      agent.SendToDevice(command.Data);
    }

    /// <summary>
    /// Per-room counterpart of getSystemWallpaper: same defaults, same per-field error handling,
    /// same WallpaperData result, but it uses location preferences and key names without the
    /// "system_" part.
    /// </summary>
    public WallpaperData getRoomWallpaper(int roomId)
    {
      string wallpaper = "";
      string userWallpaper = "";
      int x = 0;
      int y = 0;
      int width = -1;
      int height = -1;
      int userX = 0;
      int userY = 0;
      int userWidth = -1;
      int userHeight = -1;
      int portraitXPos = -1; 
      int userPortraitXPos = -1;
      bool useUserWallpaper = false;
      try
      {
        SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
        DriverCommand command = new DriverCommand("GET_LOCATION_PREFERENCES");
        command.AddStaticParameter("USERNAME", "primaryuser");
        // The room id is passed as LOCATION_ID, so every key in the reply belongs to that one
        // room.
        command.AddStaticParameter("LOCATION_ID", roomId);
        command.AddStaticParameter("IDS", "wallpaper, user_wallpaper, wallpaper_portrait_x_pos, wallpaper_x_offset, wallpaper_y_offset, wallpaper_width, wallpaper_height, user_wallpaper_x_offset, user_wallpaper_y_offset, user_wallpaper_width, user_wallpaper_height, user_wallpaper_portrait_x_pos, use_user_wallpaper");

        string resp = agent.SendToDeviceEx(command.Data);
        XmlDocument xDoc = new XmlDocument();
        xDoc.LoadXml(resp);

        XmlNode child = xDoc.DocumentElement;
        if (child.Name == "location_preferences")
        {
          // The match is on the exact element name, so "//wallpaper" finds the wallpaper element
          // and not user_wallpaper or wallpaper_width.
          XmlNode tidChildNode = child.SelectSingleNode("//wallpaper");
          if (tidChildNode != null)
          {
            wallpaper = tidChildNode.InnerXml;
          }

          tidChildNode = child.SelectSingleNode("//user_wallpaper");
          if (tidChildNode != null)
          {
            userWallpaper = tidChildNode.InnerXml;
          }

          tidChildNode = child.SelectSingleNode("//wallpaper_x_offset");
          if (tidChildNode != null)
          {
            try 
            {
              x = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//wallpaper_y_offset");
          if (tidChildNode != null)
          {
            try 
            {
              y = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//wallpaper_width");
          if (tidChildNode != null)
          {
            try 
            {
              width = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//wallpaper_height");
          if (tidChildNode != null)
          {
            try 
            {
              height = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_wallpaper_x_offset");
          if (tidChildNode != null)
          {
            try 
            {
              userX = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_wallpaper_y_offset");
          if (tidChildNode != null)
          {
            try 
            {
              userY = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_wallpaper_width");
          if (tidChildNode != null)
          {
            try 
            {
              userWidth = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_wallpaper_height");
          if (tidChildNode != null)
          {
            try 
            {
              userHeight = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//wallpaper_portrait_x_pos");
          if (tidChildNode != null)
          {
            try 
            {
              portraitXPos = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//user_wallpaper_portrait_x_pos");
          if (tidChildNode != null)
          {
            try 
            {
              userPortraitXPos = Int32.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }

          tidChildNode = child.SelectSingleNode("//use_user_wallpaper");
          if (tidChildNode != null)
          {
            try 
            {
              useUserWallpaper = Boolean.Parse(tidChildNode.InnerXml);
            }
            catch (Exception ) {}
          }
        }
      }
      catch (Exception) {}

      WallpaperData wdata = new WallpaperData();
      wdata.setWallpaper(wallpaper, x, y, width, height, portraitXPos);
      wdata.setUserWallpaper(userWallpaper, userX, userY, userWidth, userHeight, userPortraitXPos);
      wdata.UseUser = useUserWallpaper;

      return wdata;
    }

    /// <summary>
    /// Writes a location preference for one room under "primaryuser"; each room setter repeats the
    /// Identity-agent lookup and returns quietly when it is missing.
    /// </summary>
    public void setRoomWallpaper(int roomId, string uri)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "wallpaper");
      command.AddStaticParameter("VALUE", uri);

      agent.SendToDevice(command.Data);
    }
    
    /// <summary>
    /// As with the system rectangle, x, y, width and height go out as four separate commands, each
    /// carrying the same LOCATION_ID.
    /// </summary>
    public void setRoomWallpaperRectangle(int roomId, Rectangle rect)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "wallpaper_x_offset");
      command.AddStaticParameter("VALUE", rect.X.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "wallpaper_y_offset");
      command.AddStaticParameter("VALUE", rect.Y.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "wallpaper_width");
      command.AddStaticParameter("VALUE", rect.Width.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "wallpaper_height");
      command.AddStaticParameter("VALUE", rect.Height.ToString());

      agent.SendToDevice(command.Data);
    }

    public void setRoomWallpaperXPos(int roomId, int pos)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "wallpaper_portrait_x_pos");
      command.AddStaticParameter("VALUE", pos.ToString());

      agent.SendToDevice(command.Data);
    }

    public void setUserRoomWallpaper(int roomId, string uri)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "user_wallpaper");
      command.AddStaticParameter("VALUE", uri);

      agent.SendToDevice(command.Data);
    }

    public void setUserRoomWallpaperRectangle(int roomId, Rectangle rect)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "user_wallpaper_x_offset");
      command.AddStaticParameter("VALUE", rect.X.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "user_wallpaper_y_offset");
      command.AddStaticParameter("VALUE", rect.Y.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "user_wallpaper_width");
      command.AddStaticParameter("VALUE", rect.Width.ToString());

      agent.SendToDevice(command.Data);

      command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "user_wallpaper_height");
      command.AddStaticParameter("VALUE", rect.Height.ToString());

      agent.SendToDevice(command.Data);
    }

    public void setUserRoomWallpaperXPos(int roomId, int pos)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "user_wallpaper_portrait_x_pos");
      command.AddStaticParameter("VALUE", pos.ToString());

      agent.SendToDevice(command.Data);
    }

    /// <summary>
    /// Chooses which of the room's two wallpaper sets applies; getRoomWallpaper reads it back as
    /// UseUser.
    /// </summary>
    public void setUseUserRoomWallpaper(int roomId, bool useUserWallpaper)
    {
      SystemAgent agent = C4System.Instance.ItemManager.GetAgentByName("Identity");
      if (agent == null)
      {
        return;
      }

      DriverCommand command = new DriverCommand("SET_LOCATION_PREFERENCE");
      command.AddStaticParameter("USERNAME", "primaryuser");
      command.AddStaticParameter("LOCATION_ID", roomId);
      command.AddStaticParameter("NAME", "use_user_wallpaper");
      command.AddStaticParameter("VALUE", useUserWallpaper.ToString());

      agent.SendToDevice(command.Data);
    }

    /// <summary>
    /// A null or empty filter sends the command with no FILTER parameter at all rather than an
    /// empty one.
    /// </summary>
    public void updateFavorites(string filter)
    {
      DriverCommand command = new DriverCommand("UPDATE_FAVORITES");
      if (!string.IsNullOrEmpty(filter))
      {
        command.AddStaticParameter("FILTER", filter);
      }

      DataToDriver(command.Data);
    }

    /// <summary>
    /// Sends a command with no parameters and changes no cached state.
    /// </summary>
    public void resetFavorites()
    {
      SendCommandToDriver("RESET_FAVORITES");
    }

    /// <summary>
    /// Only sends the new value; IsDisplayLogo keeps the old cached value until the next state
    /// reply is parsed, for example through RequestState.
    /// </summary>
    public void SetDisplayLogo(bool isDisplayLogo)
    {
      SendCommandToDriver("SET_DISPLAY_LOGO", "DISPLAY_LOGO", isDisplayLogo.ToString());
    }

    /// <summary>
    /// Like SetDisplayLogo, this leaves the cached isShowHistory unchanged until new state is read.
    /// </summary>
    public void SetShowHistory(bool isShowHistory)
    {
      SendCommandToDriver("SET_SHOW_HISTORY", "SHOW_HISTORY", isShowHistory.ToString());
    }
    #endregion
  }
}
