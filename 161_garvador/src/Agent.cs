/*
 * Connects an update-manager driver to its UI. Commands go to the driver as DriverCommand
 * payloads, and replies come back as XML through OnDataFromDriver, which routes each one on its
 * status element. Three maps hold state across messages: update info per device type, status per
 * device id, and the ids seen for each type. Because of this, update_info and device_status
 * messages can arrive in either order and still be matched. Changes are reported through events,
 * and fireDeviceStatusChanged and fireTotalProgressChanged first turn package and byte counts into
 * progress values. Version lookup asks a web service, falls back to or adds the controller's USB
 * source, and can then be narrowed by a restricted version reported by the driver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Ionic.Zip;

using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;


namespace garvador
{
	public class Agent : AgentBase, IMenuAgent
	{
        #region declarations

		/// <summary>
		/// Logger shared by every instance and named after this class. Driver message parse errors
		/// and web-service failures are written here.
		/// </summary>
		static IConfiguredLogger log = C4SystemHelper.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        /// <summary>
        /// Matches the integer that the driver sends in agent_state messages. The cast in
        /// OnDataFromDriver maps 0, 1 and 2 to these members in order.
        /// </summary>
        public enum AgentState
        {
            Idle = 0,
            Updating,
            UpdatePending
        }
		/// <summary>
		/// Agent state as last reported by the driver. During Updating, devices whose type has no
		/// update info take their current version as target. A change from Updating to Idle clears
		/// all tracking.
		/// </summary>
		public AgentState m_agentState = AgentState.Idle;

		/// <summary>
		/// Read from the UpdateManager config section. When true, versions older than the
		/// controller's system version are also offered, both in the USB lists and in the
		/// web-service query.
		/// </summary>
		bool       m_includeEarlierVersions = false;
		/// <summary>
		/// Chooses one of two progress models. When false, progress uses the total and updated
		/// counts the driver sends. When true, progress is derived from package counts and byte
		/// sizes. Set once, in the constructor.
		/// </summary>
		bool       m_isNewUpdate            = false;

		/// <summary>
		/// Package counters for the whole update. In the new model, update_info messages add to the
		/// totals. In the old model, downloaded_packages and updated_packages overwrite them. All
		/// four are cleared together when the agent goes from Updating to Idle.
		/// </summary>
		int           m_totalUpdate   = 0;
		int           m_updated          = 0;
        int           m_totalDownload = 0;
        int           m_downloaded    = 0;

		/// <summary>
		/// Update URL exposed through DefaultURL. It stays empty unless the config section exists
		/// and the services setting supplies a value.
		/// </summary>
		string        m_defaultURL    = String.Empty;

        /// <summary>
        /// Describes the primary controller. Its DevId is compared with the device id of each
        /// incoming device_status message.
        /// </summary>
        DirectorInfo  m_directorInfo  = null;
        /// <summary>
        /// Set to true when a device_status message for the primary controller arrives, and not
        /// cleared anywhere in this class. Only the old progress model reads it, in
        /// fireTotalProgressChanged.
        /// </summary>
        bool          m_isUpdatingPrimaryController = false;
        /// <summary>
        /// Version passed to StartUpdate. In the old model it is copied into the primary
        /// controller's status as its target version.
        /// </summary>
        string        m_targetVersion = null;

        public event DeviceStatusChangedEventHandler      DeviceStatusChanged;
		public event ComponentStatusChangedEventHandler   ComponentStatusChanged;
        public event DownloadedPackagesChangedEventHandler DownloadedPackagesChanged;
        public event UpdatedPackagesChangedEventHandler   UpdatedPackagesChanged;
        public event ControllerRestartingEventHandler     ControllerRestarting;
		public event AgentStateChangedEventHandler        AgentStateChanged;
        public event ReceivedInfoMessageEventHandler      ReceivedInfoMessage;
        public event TotalProgressChangedEventHandler     TotalProgressChanged;
        public event USBVersionsChangedHandler            USBVersionsChanged;

        /// <summary>
        /// Update info keyed by trimmed device type name. update_info messages fill it, and
        /// retrieve_progress messages update its retrieved bytes.
        /// </summary>
        Dictionary<string, DeviceUpdateInfo> m_deviceUpdateInfoMap = new Dictionary<string, DeviceUpdateInfo>();
        /// <summary>
        /// Status per device id. An entry is created on the first device_status message for a
        /// device and then reused, so a later message that carries only some fields overwrites just
        /// those fields.
        /// </summary>
        Dictionary<int, DeviceStatus> m_deviceStatusMap = new Dictionary<int, DeviceStatus>();
        /// <summary>
        /// Device ids seen for each device type. It links the type-keyed update info to the
        /// id-keyed statuses, so an update_info message can reach devices that were reported
        /// earlier.
        /// </summary>
        Dictionary<string, List<int>> m_devicesOfTypeMap = new Dictionary<string, List<int>>();
        #endregion

        #region constructor

        /// <summary>
        /// Reads optional settings and picks the progress model. If the UpdateManager section is
        /// missing, the URL stays empty and earlier versions stay excluded.
        /// </summary>
        public Agent()
			: base( "116", "Update Manager", "garvador" )
		{
            NameValueCollection config = (NameValueCollection)ConfigurationManager.GetSection( "UpdateManager" );
            if ( config != null )
			{
                m_defaultURL = Services.UpdatesUrl;
                if ( m_defaultURL == null )
                {
                    m_defaultURL = String.Empty;
                }

                // Convert.ToBoolean returns false for a missing key, because the value is null. It
                // throws for text other than true or false, and that exception leaves the
                // constructor.
                m_includeEarlierVersions = Convert.ToBoolean( config["includeEarlierVersions"] );
			}

            // The new model is chosen when the major part is above 2 or the minor part is above 9.
            // For example, 3.0 and 2.10 select it, while 2.9 keeps the old model.
            if ( C4System.Instance.ControllerVersion.Major > 2 || C4System.Instance.ControllerVersion.Minor > 9 )
            {
                m_isNewUpdate = true;
            }

            m_directorInfo = C4System.Instance.DirectorInformation;
        }

        #endregion

        /// <summary>
        /// Reports the progress model chosen at construction, which decides how ProgressCurrent and
        /// the total-progress values are built.
        /// </summary>
        public bool IsNewUpdate
        {
            get
            {
                return m_isNewUpdate;
            }
        }

        /// <summary>
        /// Drops every device status but leaves the type maps and counters as they are. The next
        /// device_status message for a device recreates its entry with UpdateState Unknown.
        /// </summary>
        public void ClearDeviceStatusMap()
        {
            m_deviceStatusMap.Clear();
        }

        /// <summary>
        /// This agent exposes no driver events, so a new empty list is returned on each call.
        /// </summary>
        public override Quasario.Common.Driver.Collections.DriverEventList GetEvents()
		{
			DriverEventList events = new DriverEventList();
			return events;
		}

        /// <summary>
        /// Parses one XML message from the driver and dispatches on the text of the first status
        /// element found. Each branch updates the shared maps and counters, then raises events. An
        /// exception inside, such as a missing node or text that is not a number, is logged and
        /// ends handling of this message. Changes already made before the exception are kept.
        /// </summary>
        public override void OnDataFromDriver( string xml )
		{
			// Lets only one message be handled at a time, since every branch and fire helper reads
			// and writes the same maps and counters.
			lock ( this )
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml( xml );
	
					// //status matches a status element at any depth. Messages without one are
					// ignored.
					XmlNode statusNode = doc.SelectSingleNode( "//status" );
                    if ( statusNode == null )
                    {
                        return;
                    }
					string status = statusNode.InnerText;
					switch ( status )
					{
						case "device_status":
                            {
                                // A device_status message without a device id is dropped, and so
                                // is one whose id the item manager does not know.
                                XmlNode deviceIdNode = doc.SelectSingleNode( "//deviceid" );
                                if ( deviceIdNode == null )
                                {
                                    return;
                                }
                                int deviceId = System.Int32.Parse( deviceIdNode.InnerText );
                                if ( m_directorInfo.DevId == deviceId )
                                {
                                    m_isUpdatingPrimaryController = true;
                                }


                                Device device = C4System.Instance.ItemManager.DeviceFromID( deviceId );
                                if ( device != null )
                                {
                                    // Reusing the existing entry keeps fields from earlier
                                    // messages when this message omits them.
                                    DeviceStatus deviceStatus = null;
                                    if ( m_deviceStatusMap.ContainsKey( deviceId ) )
                                    {
                                        deviceStatus = m_deviceStatusMap[deviceId];
                                    }
                                    else
                                    {
                                        deviceStatus = new DeviceStatus();
                                        deviceStatus.Device = device;
                                        deviceStatus.UpdateState = UpdateState.Unknown;
                                        m_deviceStatusMap.Add( deviceId, deviceStatus );
                                    }
                                    XmlNode stateNode = doc.SelectSingleNode( "//devicestate" );
                                    if ( stateNode != null )
                                    {
                                        // The raw text is stored, and its trimmed copy picks the
                                        // UpdateState. The match is case-sensitive, so " Updating
                                        // " maps to Updating, while "updating" or any unlisted
                                        // text maps to Unknown.
                                        deviceStatus.State = stateNode.InnerText;

                                        status = deviceStatus.State.Trim();
                                        switch ( status )
                                        {
                                            case "Idle": deviceStatus.UpdateState = UpdateState.Idle;
                                                break;
                                            case "Downloading": deviceStatus.UpdateState = UpdateState.Downloading;
                                                break;
                                            case "Updating": deviceStatus.UpdateState = UpdateState.Updating;
                                                break;
                                            case "Failed": deviceStatus.UpdateState = UpdateState.Failed;
                                                break;
                                            case "Complete": deviceStatus.UpdateState = UpdateState.Complete;
                                                break;
                                            case "Connecting": deviceStatus.UpdateState = UpdateState.Connecting;
                                                break;
                                            case "Canceled": deviceStatus.UpdateState = UpdateState.Canceled;
                                                break;
                                            case "Retrying": deviceStatus.UpdateState = UpdateState.Retrying;
                                                break;
                                            case "Offline": deviceStatus.UpdateState = UpdateState.Offline;
                                                break;
                                            case "Rebooting": deviceStatus.UpdateState = UpdateState.Rebooting;
                                                break;
                                            default: deviceStatus.UpdateState = UpdateState.Unknown;
                                                break;
                                        }
                                    }

                                    XmlNode versionNode = doc.SelectSingleNode( "//version" );
                                    if ( versionNode != null )
                                    {
                                        deviceStatus.Version = versionNode.InnerText;
                                    }
                                    XmlNode typeNode = doc.SelectSingleNode( "//devicetype" );
                                    if ( typeNode != null )
                                    {
                                        // The device is registered once under its trimmed type
                                        // name. If update_info for that type has already arrived,
                                        // its package count, byte size and target version are
                                        // copied in. Each package is worth 30 progress units, so 4
                                        // packages give ProgressTotal 120.
                                        deviceStatus.DeviceType = typeNode.InnerText.Trim();
                                        List<int> devicesOfType = null;
                                        if ( m_devicesOfTypeMap.ContainsKey( deviceStatus.DeviceType ) )
                                        {
                                            devicesOfType = m_devicesOfTypeMap[deviceStatus.DeviceType];
                                        }
                                        else
                                        {
                                            devicesOfType = new List<int>();
                                            m_devicesOfTypeMap.Add( deviceStatus.DeviceType, devicesOfType );
                                        }
                                        if ( !devicesOfType.Contains( deviceId ) )
                                        {
                                            devicesOfType.Add( deviceId );
                                        }
                                        if ( m_deviceUpdateInfoMap.ContainsKey( deviceStatus.DeviceType ) )
                                        {
                                            DeviceUpdateInfo deviceUpdate = m_deviceUpdateInfoMap[deviceStatus.DeviceType];
                                            deviceStatus.ProgressTotal = deviceUpdate.Packages * 30;
                                            deviceStatus.UpdateTotal = deviceUpdate.Packages;
                                            deviceStatus.TotalBytesDownload = deviceUpdate.TotalBytes;
                                            deviceStatus.TargetVersion = deviceUpdate.TargetVersion;
                                        }
                                        else if ( m_agentState == AgentState.Updating )
                                        {
                                            deviceStatus.TargetVersion = deviceStatus.Version;
                                        }
                                    }
                                    XmlNode failedNode = doc.SelectSingleNode( "//failedinfo" );
                                    if ( failedNode != null )
                                    {
                                        deviceStatus.FailedInfo = failedNode.InnerText;
                                    }
                                    XmlNode onlineNode = doc.SelectSingleNode( "//online" );
                                    if ( onlineNode != null )
                                    {
                                        // Only the exact text 1 means online. Anything else,
                                        // including 0 or empty text, means offline.
                                        deviceStatus.Online = ( onlineNode.InnerText == "1" ? true : false );
                                    }

                                    XmlNode totalNode = doc.SelectSingleNode( "//total" );
                                    if ( totalNode != null )
                                    {
                                        // The total is parsed in both models, so bad text still
                                        // throws here. Only the old model stores it; the new model
                                        // keeps ProgressTotal from package counts.
                                        int total = System.Int32.Parse( totalNode.InnerText );
                                        if ( !m_isNewUpdate )
                                        {
                                            deviceStatus.ProgressTotal = total;
                                        }
                                    }

                                    XmlNode updatedNode = doc.SelectSingleNode( "//updated" );
                                    if ( updatedNode != null )
                                    {
                                        // The same updated value means progress units in the old
                                        // model and a count of installed packages in the new one.
                                        if ( !m_isNewUpdate )
                                        {
                                            deviceStatus.ProgressCurrent = System.Int32.Parse( updatedNode.InnerText );
                                        }
                                        else
                                        {
                                            deviceStatus.UpdateCurrent = System.Int32.Parse( updatedNode.InnerText );
                                        }
                                    }

                                    XmlNode totalSize = doc.SelectSingleNode( "//totalsize" );
                                    if ( totalSize != null )
                                    {
                                        // Total update bytes for this device.
                                        // fireDeviceStatusChanged uses it as the base for the
                                        // second third of new-model progress.
                                        deviceStatus.TotalBytesUpdate = Int64.Parse( totalSize.InnerText );
                                    }

                                    XmlNode updatedSize = doc.SelectSingleNode( "//retrievedsize" );
                                    if ( updatedSize != null )
                                    {
                                        Int64 updatedBytes = Int64.Parse( updatedSize.InnerText );
                                        // Retrieved bytes only grow. A smaller value, for instance
                                        // from an out-of-order message, leaves the stored value
                                        // unchanged.
                                        if ( updatedBytes > deviceStatus.UpdatedBytes )
                                        {
                                            deviceStatus.UpdatedBytes = updatedBytes;
                                        }
                                    }

                                    XmlNode valueInfoNode = doc.SelectSingleNode( "//valueinfo" );
                                    if ( valueInfoNode != null )
                                    {
                                        deviceStatus.ValueInfo = valueInfoNode.InnerText;
                                    }

                                    XmlNode addressNode = doc.SelectSingleNode( "//address" );
                                    if ( addressNode != null )
                                    {
                                        deviceStatus.Address = addressNode.InnerText;
                                    }
                                    else if ( !m_isNewUpdate )
                                    {
                                        deviceStatus.Address = "Not Available";
                                    }

                                    // Raised for every device_status message that names a known
                                    // device, even if only one field changed.
                                    fireDeviceStatusChanged( deviceStatus );
                                }
							}
							break;
						case "component_status":
							// These nodes are read without null checks. A missing action, state or
							// url node throws, and the outer catch logs it.
							string action = doc.SelectSingleNode( "//action" ).InnerText;
							string state  = doc.SelectSingleNode( "//state" ).InnerText;
							if ( action == "get_component_repositories" && state == "success" )
							{
								// Only the first repository's url is reported, because the loop
								// breaks after it.
								foreach ( XmlNode root in doc.SelectSingleNode( "//repositories" ) )
								{
									string url = root.SelectSingleNode( ".//url" ).InnerText;
									fireComponentStatusChanged( url );
									break;
								}
							}
							break;
						case "agent_state":
                            {
                                XmlNode stateNode = doc.SelectSingleNode( "//state" );
                                if ( stateNode == null )
                                {
                                    break;
                                }
                                try
                                {
                                    // The cast does not check the range, so a number outside 0 to
                                    // 2 is stored as an unnamed value. Text that is not a number
                                    // is caught here and ignored, and the state stays as it was.
                                    AgentState agentState = ( AgentState )Int32.Parse( stateNode.InnerText );
                                    // Going from Updating to Idle ends an update. Every map and
                                    // counter is cleared, listeners get a total progress of zero,
                                    // and the project validation timer is set again.
                                    if ( agentState == AgentState.Idle && m_agentState == AgentState.Updating )
                                    {
                                        m_deviceUpdateInfoMap.Clear();
                                        m_deviceStatusMap.Clear();
                                        m_devicesOfTypeMap.Clear();
                                        m_totalUpdate = 0;
                                        m_updated = 0;
                                        m_totalDownload = 0;
                                        m_downloaded = 0;
                                        fireTotalProgressChanged();
                                        C4System.Instance.UpdateValidateProjectTimer( 10000 );
                                    }
                                    // The new state is stored and announced on every agent_state
                                    // message, even when it did not change.
                                    m_agentState = agentState;
                                    if ( this.AgentStateChanged != null )
                                    {
                                        this.AgentStateChanged( m_agentState );
                                    }
                                }
                                catch ( Exception )
                                {
                                }
                            }
							break;
                        case "downloaded_packages":
                            {
                                XmlNode totalNode = doc.SelectSingleNode( "//total" );
                                // In the new model the download total comes only from update_info,
                                // so here only the downloaded count is taken. A missing downloaded
                                // node throws and is logged.
                                if ( !m_isNewUpdate )
                                {
                                    m_totalDownload = Int32.Parse( totalNode.InnerText );
                                }
                                XmlNode downloadedNode = doc.SelectSingleNode( "//downloaded" );
                                m_downloaded = Int32.Parse( downloadedNode.InnerText );
                                fireTotalProgressChanged();
                            }
                            break;
                        case "updated_packages":
                            {
                                XmlNode totalNode = doc.SelectSingleNode( "//total" );
                                // Same pattern for installed packages: the total is taken only in
                                // the old model, and the updated count in both.
                                if ( !m_isNewUpdate )
                                {
                                    m_totalUpdate = Int32.Parse( totalNode.InnerText );
                                }
                                XmlNode updatedNode = doc.SelectSingleNode( "//updated" );
                                m_updated = Int32.Parse( updatedNode.InnerText );
                                fireTotalProgressChanged();

                            }
                            break;
						case "info_message":
							// Passes the driver's text to listeners. An empty message element
							// still raises the event, with empty text.
							XmlNode messageNode = doc.SelectSingleNode( "//message" );
                            if ( messageNode == null )
                            {
                                break;
                            }
							string message = messageNode.InnerText;
							if( ReceivedInfoMessage != null )
							{
								ReceivedInfoMessage( message );
							}
							break;

                        case "device_progress":
                            {
                                // Progress for a device not yet seen in a device_status message is
                                // ignored. downloading and upgrading are matched after trimming
                                // and ignoring case. Any other state leaves IsInstallingPackage
                                // unchanged, but the current package name is still replaced.
                                int deviceId = Int32.Parse( doc.SelectSingleNode( "//deviceid" ).InnerText );
                                string progressState = doc.SelectSingleNode( "//state" ).InnerText;
                                string progressPackage = doc.SelectSingleNode( "//package" ).InnerText;
                                if ( !m_deviceStatusMap.ContainsKey( deviceId ) )
                                {
                                    break;
                                }
                                DeviceStatus deviceStatus = m_deviceStatusMap[deviceId];
                                if ( progressState.Trim().Equals( "downloading", StringComparison.OrdinalIgnoreCase ) )
                                {
                                    deviceStatus.IsInstallingPackage = false;
                                }
                                else if ( progressState.Trim().Equals( "upgrading", StringComparison.OrdinalIgnoreCase ) )
                                {
                                    deviceStatus.IsInstallingPackage = true;
                                }
                                deviceStatus.CurrentPackage = progressPackage;
                                fireDeviceStatusChanged( deviceStatus );
                            }
                            break;

                        case "retrieve_progress":
                            // Only direct children of the root named device_type are read. For
                            // each known type, the retrieved bytes are stored and passed down to
                            // that type's devices. Overall progress is then recomputed once for
                            // the whole message.
                            foreach ( XmlNode devType in doc.DocumentElement )
                            {
                                if ( devType.Name.Equals( "device_type" ) )
                                {
                                    string devName = devType.SelectSingleNode( ".//name" ).InnerText;
                                    Int64 bytesRetrieved = Int64.Parse( devType.SelectSingleNode( ".//bytes_retrieved" ).InnerText );
                                    if ( m_deviceUpdateInfoMap.ContainsKey( devName ) )
                                    {
                                        DeviceUpdateInfo deviceUpdate = m_deviceUpdateInfoMap[devName];
                                        deviceUpdate.RetrievedBytes = bytesRetrieved;
                                        fireDeviceTypeStatusChanged( deviceUpdate );
                                    }
                                }
                            }
                            fireTotalProgressChanged();
                            break;

                        case "update_info":
                            // Builds new update info for each device type and replaces any earlier
                            // entry with the same name, so bytes retrieved for the old entry are
                            // lost.
                            foreach ( XmlNode devType in doc.DocumentElement )
                            {
                                if ( devType.Name.Equals( "device_type" ) )
                                {
                                    string devName = devType.SelectSingleNode( ".//name" ).InnerText;
                                    int packages = Int32.Parse( devType.SelectSingleNode( ".//packages" ).InnerText );
                                    Int64 size = Int64.Parse( devType.SelectSingleNode( ".//payload_size" ).InnerText );
                                    string targetVersion = devType.SelectSingleNode( ".//target_version" ).InnerText;
                                    int count = Int32.Parse( devType.SelectSingleNode( ".//count" ).InnerText );
                                    DeviceUpdateInfo deviceUpdate = new DeviceUpdateInfo( devName, targetVersion, packages, size );
                                    if ( m_deviceUpdateInfoMap.ContainsKey( devName ) )
                                    {
                                        m_deviceUpdateInfoMap[devName] = deviceUpdate;
                                    }
                                    else
                                    {
                                        m_deviceUpdateInfoMap.Add( devName, deviceUpdate );
                                    }
                                    // Only types with at least one device to update add to the
                                    // totals. Downloads count once per type, and installs count
                                    // once per device. For 3 packages and a count of 2,
                                    // m_totalDownload grows by 3 and m_totalUpdate by 6. These
                                    // sums keep growing over repeated update_info messages until
                                    // the reset from Updating to Idle.
                                    if ( count > 0 )
                                    {
                                        deviceUpdate.IsUpdateType = true;
                                        m_totalDownload += deviceUpdate.Packages;
                                        m_totalUpdate += deviceUpdate.Packages * count;
                                    }
                                    // Devices already known for this type get the new package
                                    // count, sizes and target version at once, so a later
                                    // device_status message is not needed.
                                    if ( m_devicesOfTypeMap.ContainsKey( deviceUpdate.TypeName ) )
                                    {
                                        foreach ( int deviceId in m_devicesOfTypeMap[deviceUpdate.TypeName] )
                                        {
                                            if ( m_deviceStatusMap.ContainsKey( deviceId ) )
                                            {
                                                DeviceStatus deviceStatus = m_deviceStatusMap[deviceId];
                                                deviceStatus.ProgressTotal = deviceUpdate.Packages * 30;
                                                deviceStatus.UpdateTotal = deviceUpdate.Packages;
                                                deviceStatus.TotalBytesDownload = deviceUpdate.TotalBytes;
                                                deviceStatus.TargetVersion = deviceUpdate.TargetVersion;
                                            }
                                        }
                                    }
                                }
                            }
                            // After all types are processed, every known device is reported again.
                            // During an update, devices whose type has no update info take their
                            // current version as target.
                            foreach ( DeviceStatus deviceStatus in m_deviceStatusMap.Values  )
                            {
                                if ( !m_deviceUpdateInfoMap.ContainsKey( deviceStatus.DeviceType ) && m_agentState == AgentState.Updating )
                                {
                                    deviceStatus.TargetVersion = deviceStatus.Version;
                                }
                                fireDeviceStatusChanged( deviceStatus );
                            }
                            break;

                        case "versions_available":
                            {
                                // This branch handles only USB lists. A WEB type or a missing type
                                // ends handling of the message with no event.
                                VersionType versionType = VersionType.Unknown;
                                XmlNode typeNode = doc.SelectSingleNode("//type");
                                if( typeNode != null )
                                {
                                    if( typeNode.InnerText == "USB" )
                                    {
                                        versionType = VersionType.Usb;
                                    }
                                    else if( typeNode.InnerText == "WEB" )
                                    {
                                        versionType = VersionType.Web;
                                    }
                                }
                                if( versionType != VersionType.Usb )
                                {
                                    return;
                                }
                                Dictionary<string, System.Collections.ArrayList > versions = new Dictionary<string, System.Collections.ArrayList >();
                                foreach( XmlNode root in doc.SelectNodes("//version") )
                                {
                                    string version = root.InnerText;
                                    Version v = new Version( versionType, version );
                                    // Each version found is announced. When earlier versions are
                                    // excluded, a version older than the controller's system
                                    // version, by major, minor, revision and build, is announced
                                    // as unusable and not added.
                                    if( m_includeEarlierVersions == true )
                                    {
                                        AddVersion( versions, v );
                                        ReceivedInfoMessage( "Version found on USB Device: " + v.ToString() );
                                    }
                                    else
                                    {
                                        ControllerVersion currentVersion = new ControllerVersion( v.Number );
                                        ControllerVersion systemVersion  = new ControllerVersion( C4System.Instance.Controller.GetSystemVersion() );
                                        if( currentVersion.CompareMajorMinorRevisionBuildTo( systemVersion ) >= 0 )
                                        {
                                             AddVersion( versions, v );
                                             ReceivedInfoMessage( "Version found on USB Device: " + v.ToString() );
                                        }
                                        else
                                        {
                                             ReceivedInfoMessage( "Version found on USB Device: " + v.ToString() + ". Unable to update to this version because it is older than the current version." );
                                        }
                                    }
                                }
                                // Listeners receive a new dictionary that holds only this
                                // message's versions, grouped by category.
                                fireUSBVersionsChanged( versions );
                            }
                            break;

						case "updating_director":
							// Listeners learn of the controller restart first, and then the
							// internal UpdatingController message is sent.
							if( this.ControllerRestarting != null )
							{
								this.ControllerRestarting();
							}
                            C4System.Instance.SendInternalMessage( "UpdatingController", null );
							break;

                        default:
                            break;
					}
				}
				catch ( Exception e )
				{
					// A failure in one message is logged here and does not affect how later
					// messages are handled.
					log.Error( "Error parsing data from driver", e );
				}
			}
		}

        public string DefaultURL
		{
			get
			{
				return this.m_defaultURL;
			}
		}

		/// <summary>
		/// Asks the driver and waits for the reply. Only the exact reply 1 counts as true, so null
		/// or any other text gives false.
		/// </summary>
		public bool IsWin32()
		{
			DriverCommand command = new DriverCommand( "GET_IS_WIN32" );
			string data = this.DataToDriverEx( command.Data );
			if( data == "1" )
			{
				return true;
			}
			else 
			{
				return false;
			}
		}

        /// <summary>
        /// The requests below do not wait for a reply. The driver's answers come back later through
        /// OnDataFromDriver as agent_state, device_status and similar messages.
        /// </summary>
        public void GetAgentState()
        {
            DriverCommand command = new DriverCommand( "GET_AGENT_STATE" );
            this.DataToDriver( command.Data );
        }

		public void GetDevicesStatus()
		{
			DriverCommand command = new DriverCommand( "GET_DEVICES_STATUS" );
			this.DataToDriver( command.Data );
		}

		public void GetAgentStatus()
		{
            DriverCommand command = new DriverCommand( "GET_AGENT_STATUS" );
            this.DataToDriver( command.Data );
		}

        public void GetUpdateInfo()
        {
            // The reply is an update_info message, which fills the per-type map and the package
            // totals.
            DriverCommand command = new DriverCommand( "GET_UPDATE_INFO" );
            this.DataToDriver( command.Data );
        }

        public void SyncUpdateState()
        {
            // Asks the driver to resend its update state, which then arrives as ordinary messages.
            DriverCommand command = new DriverCommand( "SYNC_UPDATE_STATE" );
            this.DataToDriver( command.Data );
        }

        public string GetLicenseUrl( string updateUrl )
        {
            // A LICENSE_URL stored in the controller vault takes priority over anything derived
            // from the update URL.
            string licenseUrl = C4System.Instance.Controller.GetDataFromVault( "LICENSE_URL" );
            if ( !String.IsNullOrEmpty( licenseUrl ) )
            {
                return licenseUrl;
            }

            // Otherwise, determine it based on the update URL
            if ( String.IsNullOrEmpty( updateUrl ) )
            {
                return "";
            }
            // Empty text, a missing scheme separator, or no slash after the host each give an
            // empty string.
            int schemeEnd = updateUrl.IndexOf( "://" );
            if ( schemeEnd < 0 )
            {
                return "";
            }
            // scheme://site:port
            int siteEnd = updateUrl.IndexOf( "/", schemeEnd + 3 );
            if ( siteEnd < 0 )
            {
                return "";
            }
            return ( updateUrl.Substring( 0, siteEnd ) + "/Security/v1_0/Licensing.asmx?wsdl" ).Replace( "http://", "https://" );
        }
        /// <summary>
        /// Groups versions by the category that Version.ParseCategory derives from the number,
        /// creating each list on first use. Within a category, versions keep the order in which
        /// they were added.
        /// </summary>
        void AddVersion( Dictionary<string, System.Collections.ArrayList > versions, Version version )
        {
            string category = Version.ParseCategory( version.Number );
            if( versions.ContainsKey( category ) == true )
            {
                versions[ category ].Add( version );
            }
            else
            {
                System.Collections.ArrayList list = new ArrayList();
                list.Add( version );
                versions.Add( category, list );
            }
        }
        /// <summary>
        /// Fills versions from the updates web service and returns whether the call finished
        /// without an error. Versions added before an exception stay in the dictionary even though
        /// false is returned.
        /// </summary>
        private bool GetVersionsFromWebService( string url, Dictionary<string, System.Collections.ArrayList > versions )
        {
            garvador.UpdatesService.Updates updates = new garvador.UpdatesService.Updates();
            try
            {
                updates.Url = url;
                string commonName = C4System.Instance.Controller.GetCommonName();
                // A common name starting with UNKNOWN stops the query before any service call, and
                // the user is told to re-identify the controller.
                if( commonName.StartsWith( "UNKNOWN" ) == true )
                {
                    ReceivedInfoMessage( "Error: Controller type could not be determined.  Please re-identify the controller device." );
                    return false;
                }

                // Cutoff build.
                string composerVersion = Application.ProductVersion.Split( new[] { '-' }, StringSplitOptions.RemoveEmptyEntries )[0];
                System.Version windowsVersion;
                if (!System.Version.TryParse(composerVersion, out windowsVersion))
                {
                    log.ErrorFormat("Error: Invalid Composer Version: {0}.", composerVersion);
                    return false;
                }

                // The user-agent string holds the first three version parts, the director's device
                // type, the controller system version and the full application version.
                // ToString(3) of 3.1.2.12345 gives 3.1.2.
                var userAgent = string.Format("Quasario/{0} ({1}; Quasario OS {2}) ComposerPro/{3}", windowsVersion.ToString(3), C4System.Instance.DirectorInformation.DeviceType, C4System.Instance.Controller.GetSystemVersion(), Application.ProductVersion);
                log.Debug(string.Format("GetVersionsFromWebService userAgent = {0}", userAgent));
                // Each authorized version is added as a Web version. The earlier-versions flag is
                // passed on to the service.
                foreach( string version in updates.GetAuthorizedVersions(commonName, C4System.Instance.Controller.GetSystemVersion(), m_includeEarlierVersions, userAgent) )
                {
                    AddVersion( versions, new Version(VersionType.Web, version) );
                }
            }
            catch( Exception e )
            {
                log.Error( "An error occurred while checking the web service for authorized update version information:\n", e );
                return false;
            }
            return true;
        }
        private void GetVersionsFromUSB( Dictionary<string, System.Collections.ArrayList > versions )
        {
            if( C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo( new ControllerVersion( "3.3.0.0" ) ) < 0 )
            {
                DriverCommand command = new DriverCommand( "GET_USB_VERSIONS" );
                string xml = this.DataToDriverEx( command.Data );
                // A null or empty reply adds nothing.
                if( xml != null && xml != String.Empty )
                {
                    VersionType versionType = VersionType.Unknown;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml( xml );
                    XmlNode typeNode = doc.SelectSingleNode("//type");
                    if( typeNode != null )
                    {
                        if( typeNode.InnerText == "USB" )
                        {
                            versionType = VersionType.Usb;
                        }
                        else if( typeNode.InnerText == "WEB" )
                        {
                            versionType = VersionType.Web;
                        }
                    }
                    foreach( XmlNode root in doc.SelectNodes("//version") )
                    {
                        string version = root.InnerText;
                        Version v = new Version( versionType, version );
                        if( m_includeEarlierVersions == true )
                        {
                            AddVersion( versions, v );
                            ReceivedInfoMessage( "Version found on USB Device: " + v.ToString() );
                        }
                        else
                        {
                            ControllerVersion currentVersion = new ControllerVersion( v.Number );
                            ControllerVersion systemVersion  = new ControllerVersion( C4System.Instance.Controller.GetSystemVersion() );
                            if( currentVersion.CompareMajorMinorRevisionBuildTo( systemVersion ) >= 0 )
                            {
                                AddVersion( versions, v );
                                ReceivedInfoMessage( "Version found on USB Device: " + v.ToString() );
                            }
                            else
                            {
                                ReceivedInfoMessage( "Version found on USB Device: " + v.ToString() + ". Unable to update to this version because it is older than the current version." );
                            }
                        }
                    }
                }
            }
            else
            {
                DriverCommand command = new DriverCommand( "GET_USB_VERSIONS_ASYNC" );
                this.DataToDriver( command.Data );
            }
        }
        /// <summary>
        /// Asks the web service first. If it fails or returns nothing, USB versions are tried, but
        /// only when the dictionary is still empty. On success, each category is sorted and USB
        /// versions are merged in. A restricted version reported by the driver can then cut the
        /// result down.
        /// </summary>
        public Dictionary<string, ArrayList> GetVersions( string url )
        {
            Dictionary<string, ArrayList> versions = new Dictionary<string, ArrayList>();
            bool success = GetVersionsFromWebService( url, versions );
            if( success == false || versions.Count == 0 )
            {
                if( versions.Count == 0 )
                {
                    GetVersionsFromUSB( versions );
                }
                if( versions.Count > 0 )
                {
                    ReceivedInfoMessage( "Successfully obtained update version information from controller: " + versions.Count + " update version(s) available" );
                }
                else
                {
                    ReceivedInfoMessage( "No update versions available - Please verify this controller is registered on portal.vendor.example." );
                }
            }
            else
            {
                ReceivedInfoMessage( "Successfully obtained update version information from web service: " + versions.Count + " update version(s) available" );
                foreach( System.Collections.ArrayList range in versions.Values )
                {
                    range.Sort( new VersionComparer() );
                }
                GetVersionsFromUSB( versions );

                string restricted = GetRestrictedVersion();
                // The driver's reply is parsed as XML, and its whole inner text is the
                // restriction. A null or empty reply, or empty inner text, leaves the list
                // unchanged.
                if( string.IsNullOrEmpty(restricted) == false )
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(restricted);
                    
                    string version = doc.InnerText;
                    
                    if (string.IsNullOrEmpty(version) == false)
                    {
                        // Each category keeps only its first version whose number contains the
                        // restricted text, and categories with no match are dropped. With a
                        // restriction of 2.10, a category holding 2.9.1 and 2.10.4 keeps just
                        // 2.10.4.
                        Dictionary<string, ArrayList> newVersions = new Dictionary<string, ArrayList>();
                        foreach (KeyValuePair<string, ArrayList> entry in versions)
                        {
                            foreach (Version v in entry.Value)
                            {
                                if (v.Number.LastIndexOf(version) != -1)
                                {
                                    ArrayList newVersion = new ArrayList();
                                    newVersion.Insert(0, v);
                                    newVersions.Add(entry.Key, newVersion);
                                    break;
                                }
                            }
                        }
                        versions = newVersions;
                    }
                }
            }

            return versions;
        }
        
        public string GetRestrictedVersion()
        {
            DriverCommand command = new DriverCommand("RESTRICTED_VERSION_CHECK");
            return DataToDriverEx(command.Data);
        }

		/// <summary>
		/// Stores the target version for old-model progress of the primary controller and sends
		/// START_UPDATE with the URL, version and email. It then asks for update info so the totals
		/// can be built.
		/// </summary>
		public void StartUpdate( string url, string version, string emailAddress )
		{
            m_targetVersion = version;
			DriverCommand command = new DriverCommand( "START_UPDATE" );
			command.AddStaticParameter( "URL",   "STRING", url );
			command.AddStaticParameter( "VERSION",   "STRING", version );
			command.AddStaticParameter( "EMAIL",     "STRING", emailAddress );
			this.DataToDriver( command.Data );
            GetUpdateInfo();
        }

        public void CancelPendingUpdates()
		{
			DriverCommand command = new DriverCommand( "CANCEL_PENDING_UPDATE" );
			this.DataToDriver( command.Data );
        }

        /// <summary>
        /// Asks the driver to refresh the repository at componentLocation for the controller's
        /// short version. It uses the main component and an empty device id list.
        /// </summary>
        public void RefreshComponentStatus(string componentLocation)
		{
			DriverCommand command = new DriverCommand( "REFRESH_COMPONENT_STATUS" );
			command.AddStaticParameter( "REPO_URL",  "STRING", componentLocation );
			command.AddStaticParameter( "REPO_DISTRO",  "STRING", C4System.Instance.ControllerVersion.ShortVersion );
			command.AddStaticParameter( "REPO_COMPONENT",  "STRING", "main" );
			command.AddStaticParameter( "DEVICE_IDS",  "STRING", "" );
			this.DataToDriver( command.Data );
		}

        public void UpdateComponents()
		{
			DriverCommand command = new DriverCommand( "UPDATE_COMPONENTS" );
			this.DataToDriver( command.Data );
		}

		public void GetComponentRepositories()
		{
			// The reply comes back as a component_status message, which reports the first
			// repository URL through ComponentStatusChanged.
			DriverCommand command = new DriverCommand( "GET_COMPONENT_REPOSITORIES" );
			this.DataToDriver( command.Data );
		}

        #region UI
        /// <summary>
        /// Small and large images use the same path.
        /// </summary>
        public override string SmallImage
		{
			get
			{
				return "devices_sm\\c4.gif";
			}
		}

		public override string LargeImage
		{
			get
			{
				return "devices_sm\\c4.gif";
			}
		}

		/// <summary>
		/// No control is offered for any control type. The user interface comes from MenuForm.
		/// </summary>
		public override bool HasControl( DriverControlType controlType )
		{
			return false;
		}

		public override Control CreateControl( DriverControlType controlType )
		{
			return null;
		}
        #endregion

        #region IMenuAgent Members

        public string MenuText
        {
            get { return "Update Manager..."; }
        }

        public bool Modeless
        {
            // False here means the menu form is shown modally.
            get { return false; }
        }

        public System.Windows.Forms.Form MenuForm
        {
            // Each read of this property creates a new form bound to this agent.
            get { return new MenuForm( this ); }
        }

        #endregion

        /// <summary>
        /// Recomputes overall progress, but only when a listener is attached.
        /// </summary>
        private void fireTotalProgressChanged()
        {
            if ( this.TotalProgressChanged != null )
            {


                // Old model: sends the raw sums of totals and counts. For the primary controller,
                // its own status is overwritten with download progress, using two units per
                // package and the stored target version.
                if ( !m_isNewUpdate )
                {
                    this.TotalProgressChanged( m_totalUpdate + m_totalDownload, m_updated + m_downloaded );
                    if ( m_isUpdatingPrimaryController && m_deviceStatusMap.ContainsKey( m_directorInfo.DevId ) )
                    {
                        DeviceStatus deviceStatus = m_deviceStatusMap[m_directorInfo.DevId];
                        deviceStatus.ProgressTotal = m_totalDownload * 2;
                        deviceStatus.ProgressCurrent = m_downloaded;
                        deviceStatus.TargetVersion = m_targetVersion;
                        this.fireDeviceStatusChanged( deviceStatus );
                    }
                }
                else
                {
                    // New model: download completion is the retrieved share of bytes, over types
                    // marked for update, cut down to a whole percent. Each package is worth 10
                    // units for its download and 10 for each install. For 50 of 200 bytes (25%), 3
                    // download packages, 6 installs and 2 installs done: total is 90, and current
                    // is 25*30/100 = 7 plus 20, so 27.
                    Int32 currentDownloaded = 0;
                    Int64 totalBytes = 0;
                    Int64 currentBytes = 0;
                    foreach ( DeviceUpdateInfo deviceType in m_deviceUpdateInfoMap.Values )
                    {
                        if ( deviceType.IsUpdateType )
                        {
                            totalBytes += deviceType.TotalBytes;
                            currentBytes += deviceType.RetrievedBytes;
                        }
                    }
                    if ( totalBytes > 0 )
                    {
                        currentDownloaded = (int)(((float)currentBytes / (float)totalBytes) * 100.0);
                    }
                    int total = m_totalDownload * 10 + m_totalUpdate * 10;
                    int current = ( currentDownloaded * ( m_totalDownload * 10 ) ) / 100 + ( m_updated * 10 );
                    this.TotalProgressChanged( total, current );
                }
            }
        }

        /// <summary>
        /// Passes a type's retrieved bytes to each known device of that type whose version differs
        /// from the type's target. Devices already at target are not reported again.
        /// </summary>
        private void fireDeviceTypeStatusChanged( DeviceUpdateInfo deviceType )
        {
            if ( m_devicesOfTypeMap.ContainsKey( deviceType.TypeName ) )
            {
                foreach ( int deviceId in m_devicesOfTypeMap[deviceType.TypeName] )
                {
                    if ( m_deviceStatusMap.ContainsKey( deviceId ) )
                    {
                        DeviceStatus deviceStatus = m_deviceStatusMap[deviceId];
                        if(!deviceStatus.Version.Equals(deviceType.TargetVersion))
                        {
                            deviceStatus.DownloadedBytes = deviceType.RetrievedBytes;
                            this.fireDeviceStatusChanged( deviceStatus );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises DeviceStatusChanged after marking which progress model is in use. In the new
        /// model, ProgressCurrent is rebuilt every time: zero when Idle, full when all packages are
        /// installed or the state is Complete, and otherwise the sum of three parts. A device with
        /// no packages has UpdateCurrent and UpdateTotal both 0, so it shows full progress in any
        /// state except Idle.
        /// </summary>
        private void fireDeviceStatusChanged( DeviceStatus status )
        {
            if ( DeviceStatusChanged != null )
            {
                status.IsNewUpdate = m_isNewUpdate;
                if ( !m_isNewUpdate )
                {
                    DeviceStatusChanged( status );
                }
                else
                {
                    if ( status.UpdateState == UpdateState.Idle )
                    {
                        status.ProgressCurrent = 0;
                    }
                    else if ( status.UpdateCurrent == status.UpdateTotal || status.UpdateState == UpdateState.Complete )
                    {
                        status.ProgressCurrent = status.ProgressTotal;
                    }
                    else
                    {
                        // Download bytes fill the first third and update bytes the second, each by
                        // a truncated percentage. With ProgressTotal 120 and half the download
                        // done, this part is 40*50/100 = 20.
                        status.ProgressCurrent = 0;
                        if ( status.TotalBytesDownload > 0 )
                        {
                            Int32 downloadPercentage = (int)(((float)status.DownloadedBytes / (float)status.TotalBytesDownload) * 100.0);
                            status.ProgressCurrent = ( status.ProgressTotal / 3 ) * downloadPercentage / 100;
                        }
                        bool haveUpdateBytes = false;
                        if ( status.TotalBytesUpdate > 0 )
                        {
                            haveUpdateBytes = true;
                            Int32 updatePercentage = (int)(((float)status.UpdatedBytes / (float)status.TotalBytesUpdate) * 100.0);
                            status.ProgressCurrent += ( status.ProgressTotal / 3 ) * updatePercentage / 100;
                        }
                        // While updating, connecting or rebooting, each installed package adds 10
                        // units if update bytes are known and 20 if not. While a package is
                        // installing without byte data, 10 more are added. Continuing the example:
                        // a quarter of update bytes adds 10, and 2 installed packages add 20,
                        // giving 20 + 10 + 20 = 50 of 120.
                        if ( status.UpdateState == UpdateState.Updating || status.UpdateState == UpdateState.Connecting
                            || status.UpdateState == UpdateState.Rebooting )
                        {
                            if ( haveUpdateBytes )
                            {
                                status.ProgressCurrent += ( status.UpdateCurrent * 10 );
                            }
                            else if ( status.IsInstallingPackage )
                            {
                                status.ProgressCurrent += ( status.UpdateCurrent * 20
                                                            + 10 );
                            }
                            else
                            {
                                status.ProgressCurrent += ( status.UpdateCurrent * 20 );
                            }
                        }
                    }
                    DeviceStatusChanged( status );
                }

            }
        }

        private void fireComponentStatusChanged( string repositoryUrl )
        {
            // The repository URL is passed on only when a handler is attached.
            if ( ComponentStatusChanged != null )
            {
                ComponentStatusChanged( repositoryUrl );
            }
        }

        private void fireUSBVersionsChanged( Dictionary<string, ArrayList> versions )
		{
            // Passes the grouped USB versions on only when a handler is attached.
            if ( USBVersionsChanged != null )
            {
                USBVersionsChanged( versions );
            }
		}

	}
}
