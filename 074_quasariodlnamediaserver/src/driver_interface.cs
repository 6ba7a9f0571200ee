/*
 * Defines the proxy for a DLNA media server driver and the data types that the driver's UI
 * controls exchange with it. Driver sends named DriverCommand messages through its base class,
 * either without reading a reply (DataToDriver) or by taking the returned XML (DataToDriverEx),
 * and reads replies with XPath. Status is shared state: the mount-info queries and the incoming
 * OnDataFromDriver messages both set it from an online element, and each set raises OnEventStatus
 * for the properties control. OnDataFromDriver also turns BrowseResponse messages into
 * BrowseItemData events for live browsing. The media and picture paths are returned only while
 * Status is Online.
 */
namespace quasario_dlna_media_server
{
  using Quasario.Common.Driver;
  using Quasario.Common.Driver.Utilities;
  using Quasario.Designer.Interfaces;
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Xml;

  // Delegates to define events for the UI to access while editing a server
  public delegate void EventStatus(StatusType e);
  // Delegates to define events for dealing with LiveBrowse events from driver to UI
  public delegate void BrowseItemAdded(BrowseItemData e);

  /// <summary>
  /// A new Driver starts at Unknown (0). Online and Offline come from parsed online flags, and
  /// nothing in this code sets Connecting.
  /// </summary>
  public enum StatusType
  {
    Unknown = 0,
    Online = 1,
    Offline = 2,
    Connecting = 3,
  }

  /// <summary>
  /// One child from a live-browse reply. Every item built from the same reply shares the parentId
  /// taken from its parent_object_id.
  /// </summary>
  public class BrowseItemData
  {
    // What node should we browse to get these results
    public string    parentId;
    // DLNA ObjectId of a discovered item
    public string    childId;
    // Title of a discovered item
    public string    childTitle;
    // Is this item a progmamable leaf
    public bool      isLeaf;
    public BrowseItemData(string _parentId, string _childId, string _childTitle, bool _isLeaf)
    {
      this.parentId   = _parentId;
      this.childId    = _childId;
      this.childTitle = _childTitle;
      this.isLeaf     = _isLeaf;
    }
  }

  /// <summary>
  /// Filled by Driver.Properties. Any element missing from the reply leaves its field at the
  /// default: null for the strings, false for the flags.
  /// </summary>
  public class PropertiesType
  {
    public string  guid;
    public bool    online;
    public bool    ignore; // Client driver has determined that this UPnP device is not a valid DLNA media server
    public string  audioRoot;
    public string  videoRoot;
  }

  public class Driver : Quasario.Common.Driver.ProxyProtocolBase, IFileBasedMediaDriver
  {
    /// <summary>
    /// Written directly only in the constructor. Every later change goes through the Status setter,
    /// which raises OnEventStatus.
    /// </summary>
    private StatusType m_status;
    #region events
    public event EventStatus OnEventStatus;
    public event BrowseItemAdded OnBrowseItemAdded;
    #endregion

    protected PropertiesType m_properties;

    public Driver()
      : base("AEA4137A-8CF5-41b3-BD1E-5665819D5A45", "quasario_dlna_media_server")
    {
      m_status = StatusType.Unknown;   
    }

    // Property for UI to access the server's properties
    public PropertiesType Properties
    {
      get
      {
        // The reply is expected to be XML with a properties root. LoadXml throws on empty or
        // malformed text, and Boolean.Parse throws on any text other than true or false in any
        // letter case.
        DriverCommand command = new DriverCommand("GET_UI_PROPERTIES");
        String xmlReturned = DataToDriverEx(command.Data);

        XmlDocument properties = new XmlDocument();
        properties.LoadXml(xmlReturned);

        PropertiesType retVal = new PropertiesType();

        // InnerXml returns the element's content as markup, so escaped characters come back still
        // escaped; for example, a root containing & arrives as &amp;.
        XmlNode guidNode = properties.SelectSingleNode("properties/guid");
        if (guidNode != null)
          retVal.guid = guidNode.InnerXml;

        XmlNode audioRootNode = properties.SelectSingleNode("properties/audioRoot");
        if (audioRootNode != null)
          retVal.audioRoot = audioRootNode.InnerXml;

        XmlNode videoRootNode = properties.SelectSingleNode("properties/videoRoot");
        if (videoRootNode != null)
          retVal.videoRoot = videoRootNode.InnerXml;

        XmlNode onlineNode = properties.SelectSingleNode("properties/online");
        if (onlineNode != null)
          retVal.online = Boolean.Parse(onlineNode.InnerXml);

        XmlNode ignoreNode = properties.SelectSingleNode("properties/ignore");
        if (ignoreNode != null)
          retVal.ignore = Boolean.Parse(ignoreNode.InnerXml);

        return retVal;
      }
    }

    // Property to deal with driver status and raise UI events if changed.
    public StatusType Status
    {
      get { return this.m_status; }
      set
      {
        // The event fires on every assignment, even when the value has not changed, so listeners
        // update each time.
        this.m_status = value;
        if (this.OnEventStatus != null)
        {
          this.OnEventStatus(this.m_status);
        }
      }
    }

    internal void RemoveMissingEntries()
    {
      // Sends the command directly, whereas CommandsControl hands the same command's data to its
      // subscribers as a code item.
      this.DataToDriver(MakeRemoveMissingEntries().Data);
    }

    internal DriverCommand MakeRemoveMissingEntries()
    {
      DriverCommand command = new DriverCommand("REMOVE_MISSING_ENTRIES");
      return command;
    }

    #region IFileBasedMediaDriver Members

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
    /// <summary>
    /// Shared by MediaSharePath and MediaPath. It first updates Status from an online element found
    /// anywhere in the reply, then returns "/" only when Online. A null or empty reply skips the
    /// update and falls back to the current Status, so a driver still at Unknown gets null.
    /// </summary>
    private string getMediaPath()
    {
      DriverCommand command = new DriverCommand("GET_MOUNT_INFO_EX");
      String xmlReturned = DataToDriverEx(command.Data);
      if (xmlReturned != null && xmlReturned.Length > 0)
      {
        XmlDocument document = new XmlDocument();
        document.LoadXml(xmlReturned);

        XmlNode onlineNode = document.SelectSingleNode("//online");
        if (onlineNode != null)
        {
          bool online = Boolean.Parse(onlineNode.InnerXml);
          if (online)
          {
            this.Status = StatusType.Online;
          }
          else
          {
            this.Status = StatusType.Offline;
          }
        }
      }

      // Return root of mount unless offline.  If so return null.
      if (this.Status == StatusType.Online)
      {
        return "/";
      }
      return null;
    }

    /// <summary>
    /// Unlike getMediaPath, this returns an empty string rather than null when the status is not
    /// Online. An Online reply with no mount element also yields an empty string.
    /// </summary>
    string IFileBasedMediaDriver.PicturePath
    {
      get
      {
        string path = "";
        DriverCommand command = new DriverCommand("GET_MOUNT_INFO_EX");
        String xmlReturned = DataToDriverEx(command.Data);
        if (xmlReturned != null && xmlReturned.Length > 0)
        {
          XmlDocument document = new XmlDocument();
          document.LoadXml(xmlReturned);

          XmlNode mountNode = document.SelectSingleNode("//mount");
          if (mountNode != null)
          {
            // Example: a mount of "share" gives "media/share/quasario_pictures".
            path = "media/";
            path += mountNode.InnerXml;
            path += "/quasario_pictures";
            path = path.TrimStart('/'); // Strip off leading slash
          }

          // Status is updated after the path is built, but the return check below reads the new
          // value.
          XmlNode onlineNode = document.SelectSingleNode("//online");
          if (onlineNode != null)
          {
            bool online = Boolean.Parse(onlineNode.InnerXml);
            if (online)
            {
              this.Status = StatusType.Online;
            }
            else
            {
              this.Status = StatusType.Offline;
            }
          }
        }
        // Return path unless offline.  If so return empty string.
        if (this.Status == StatusType.Online)
        {
          return path;
        }
        return "";      
      }
    }

    public bool IsOnline
    {
      get { return this.m_properties != null && this.m_properties.online; }
    }

    public void StartScan(string directory, List<string> audioExts, List<string> videoExts, bool useLookup, bool setImageFromLookup, bool removeStaleMedia, bool syncFromTags, bool playlists, bool iTunes)
    {
      // The scan options are encoded by the shared helper, and the reply returned by
      // DataToDriverEx is ignored.
      DriverCommand command = CommonDriverMethods.MakeStartScan(directory, audioExts, videoExts, useLookup, setImageFromLookup, removeStaleMedia, syncFromTags, playlists, iTunes);
      DataToDriverEx(command.Data);
    }

    public void StopScan()
    {
      DriverCommand command = new DriverCommand("STOP_SCAN");
      DataToDriverEx(command.Data);
    }
    #endregion

    #region DriverBase overrides
    public override void OnDataFromDriver(string xml)
    {
      // Resets the wait cursor set by LiveBrowseGetChildren and LiveBrowseStop now that a message
      // has come back.
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      XmlDocument document = new XmlDocument();
      document.LoadXml(xml);

      // Any message with an online element anywhere updates Status and raises OnEventStatus. This
      // includes the reply to the GET_MOUNT_INFO request that PropertiesControl sends.
      XmlNode onlineNode = document.SelectSingleNode("//online");
      if (onlineNode != null)
      {
        bool online = Boolean.Parse(onlineNode.InnerXml);
        if (online)
        {
          this.Status = StatusType.Online;
        }
        else
        {
          this.Status = StatusType.Offline;
        }
      }
 
      // Events for LiveBrowse
      onlineNode = document.SelectSingleNode("/BrowseResponse/parent_object_id");
      // The variable now holds the parent_object_id element, whose presence under a BrowseResponse
      // root marks a live-browse reply.
      if (onlineNode != null)
      {
        XmlNodeList nodes = document.SelectNodes("/BrowseResponse/Child");
        foreach (XmlNode child in nodes)
        {
          XmlNode objectIdNode = child.SelectSingleNode("object_id");
          XmlNode titleNode = child.SelectSingleNode("title");
          XmlNode leafNode = child.SelectSingleNode("leaf");
          // Children missing object_id or title are skipped, and with no subscriber no items are
          // built at all.
          if ((objectIdNode != null) && (titleNode != null) && (this.OnBrowseItemAdded != null))
          {
            bool isLeaf = false;
            // leaf counts only as the exact lowercase text true; anything else, including a
            // missing element or "True", makes the item a non-leaf.
            if ((leafNode != null) && (leafNode.InnerText == "true"))
            {
              isLeaf = true;
            }
            BrowseItemData browseItem = new BrowseItemData(onlineNode.InnerText, objectIdNode.InnerText, titleNode.InnerText, isLeaf);
            this.OnBrowseItemAdded(browseItem);
          }
        }
      }

    }

    public override System.Windows.Forms.Control PropertiesControl
    {
      // Every get builds a new control, which subscribes to OnEventStatus in its Load and
      // unsubscribes in Dispose.
      get { return new PropertiesControl(this); }
    }

    public override System.Windows.Forms.Control CommandsControl
    {
      get { return new CommandsControl(this); }
    }

    public bool CanEditContent
    {
      get
      {
        return false;
      }
    }

    #endregion
    public void SetAudioRoot(string root)
    {
      DriverCommand command = new DriverCommand("SetAudioRoot");
      // The root is passed as a single named parameter, and no reply is read.
      command.AddStaticParameter("root", root);
      this.DataToDriver(command.Data);
    }
    public void SetVideoRoot(string root)
    {
      DriverCommand command = new DriverCommand("SetVideoRoot");
      command.AddStaticParameter("root", root);
      this.DataToDriver(command.Data);
    }
    public void LiveBrowseGetChildren(string parentId)
    {
      DriverCommand command = new DriverCommand("LiveBrowseGetChildren");
      // The wait cursor stays until OnDataFromDriver resets it when the next message arrives.
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      command.AddStaticParameter("parentId", parentId);
      this.DataToDriver(command.Data);
    }
    public void LiveBrowseStop()
    {
      DriverCommand command = new DriverCommand("LiveBrowseStop");
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      this.DataToDriver(command.Data);    
    }
  }
}
