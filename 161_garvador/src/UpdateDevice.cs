/*
 * Works out whether one device can be updated, what it would be updated to, and the text and icon
 * the update list shows for it. The constructor stores lookup tables, all checked by the device's
 * ConfigDataFile, and marks the director device as primary or slave-only. It then calls
 * InitUpdateState, which sets m_canUpdate and writes IssueInfo, UpdateState and State into the
 * DeviceStatus. The other properties are worked out on each read from m_canUpdate, the status,
 * LatestVersion and the tables. Both UpdateAvailable and UpdateVersion depend on
 * DeviceDowngrading.
 */
using System;
using System.Collections.Generic;
using BrightIdeasSoftware;

namespace garvador
{
    internal partial class UpdateDevice
    {
        public UpdateDevice(DeviceStatus deviceStatus, Dictionary<string, string> endOfLifeDevices, Dictionary<string, Quasario.Client.ProjectRestriction> endOfSupportDevices, List<string> slaveOnlyControllers, String minimumVersion, String newVersion)
        {
            m_deviceStatus      = deviceStatus;
            m_endOfLifeDevices  = endOfLifeDevices;
            m_endOfSupportDevices = endOfSupportDevices;
            m_slaveOnlyControllers = slaveOnlyControllers;
            m_minimumVersion    = minimumVersion;
            m_newVersion        = newVersion;
            m_latestVersion     = null;
            // The category is parsed once from the reported version string and is not refreshed
            // when Status is replaced.
            m_deviceCategory    = Version.ParseCategory( deviceStatus.Version );
            m_slaveOnlyController = false;
            m_PrimaryContoller = false;
            m_canUpdate         = true;

            // If this device is the primary controller check to see if it can be updated.
            if (Quasario.Client.C4System.Instance.DirectorInformation.DevId == m_deviceStatus.Device.ID)
            {
                // Only the device whose ID matches the director gets a role: slave-only if its
                // ConfigDataFile is in the slave-only list, otherwise primary. Every other device
                // keeps both flags false.
                if (m_slaveOnlyControllers.Contains(m_deviceStatus.Device.ConfigDataFile))
                {
                    m_slaveOnlyController = true;
                }
                else
                {
                    m_PrimaryContoller = true;
                }  
            }

            // This runs last because its checks read the flags and tables set above. LatestVersion
            // is still null here, so UpdateAvailable can only go by TargetVersion.
            InitUpdateState();
        }

        /// <summary>
        /// The blocking checks run in priority order, and only the first that fails sets IssueInfo,
        /// so a slave-only controller below the minimum version reports only the controller
        /// message. UpdateState is rewritten only from Idle, UpdateAvailable, UpToDate or a non-new
        /// Unknown, so states such as Failed are left as they are.
        /// </summary>
        public void InitUpdateState()
        {

            // Check update state of device
            if (IsSlaveOnlyController )
            {
                m_deviceStatus.IssueInfo = "Device cannot be primary controller";
                m_canUpdate = false;
            }
            else if ( IsEndOfSupportDevice )
            {
                m_deviceStatus.IssueInfo = "Device no longer supported";
                m_canUpdate = false;
            }
            
            else if (!MeetsMinimumVersion)
            {
                // With minimum 2.9 and new version 3.0 this reads "Device must first be updated to
                // at least 2.9 before it can be updated to OS 3.0 or later".
                m_deviceStatus.IssueInfo = String.Format("Device must first be updated to at least {0} before it can be updated to OS {1} or later", m_minimumVersion, m_newVersion);
                m_canUpdate = false;
            }

            else
            {
                m_deviceStatus.IssueInfo = null;
                m_canUpdate = true;
            }


            if ( m_canUpdate )
            {
                if ((m_deviceStatus.UpdateState == UpdateState.Idle)            ||
                     (m_deviceStatus.UpdateState == UpdateState.UpdateAvailable) ||
                     (m_deviceStatus.UpdateState == UpdateState.UpToDate)        ||
                     (m_deviceStatus.IsNewUpdate == false && m_deviceStatus.UpdateState == UpdateState.Unknown ))
                {
                    if (UpdateAvailable)
                    {
                        m_deviceStatus.UpdateState = UpdateState.UpdateAvailable;
                        m_deviceStatus.State = "Update Available";

                    }
                    else
                    {
                        m_deviceStatus.UpdateState = UpdateState.UpToDate;
                        m_deviceStatus.State = "Up-to-Date";
                    }
                }

            }
            else
            {
                // A blocked device gets an empty State, which the bar renderer shows with no bar
                // and no text unless a downgrade message applies.
                m_deviceStatus.State = "";
            }

            // Finally check for Unidentified version
            if (this.DeviceVersion == "Unidentified")
            {
                // This check comes last, so an unidentified version overrides State even for a
                // blocked device.
                m_deviceStatus.UpdateState = UpdateState.Unidentified;
                m_deviceStatus.State = "Unidentified";
            }

        }

        /// <summary>
        /// Name of device to update
        /// </summary>
        public String Name
        {
            get
            {
                // The name is cached on first read; while the cached value is null or empty, each
                // read goes back to the device.
                if ( String.IsNullOrEmpty ( m_displayName ) )
                {
                    m_displayName = m_deviceStatus.Device.DisplayItem.Name;
                }
                return m_displayName;
            }
        }


        public String Address
        {
            get
            {
                return m_deviceStatus.Address;
            }
        }

        /// <summary>
        /// Room of device to update
        /// </summary>
        public String Room
        {
            get
            {
                return m_deviceStatus.Device.Room.Name;
            }
        }

        /// <summary>
        /// Current version of device we are updating
        /// </summary>
        public String DeviceVersion
        {
            get
            {
                return m_deviceStatus.Version;
            }
        }

        public String MinimumVersion
        {
            get
            {
                return m_minimumVersion;
            }
        }

        public bool DeviceDowngrading
        {
            get
            {
                // True only when the current version is strictly newer than LatestVersion over
                // major, minor, revision and build. A null LatestVersion, or a version string the
                // parser rejects with ArgumentException, counts as not downgrading.
                if ( this.LatestVersion != null )
                {
                    try
                    {
                        Quasario.Client.ControllerVersion currentVersion = new Quasario.Client.ControllerVersion(m_deviceStatus.Version.ToString());
                        Quasario.Client.ControllerVersion latestVersion = new Quasario.Client.ControllerVersion(this.LatestVersion.ToString());
                        return (currentVersion.CompareMajorMinorRevisionBuildTo(latestVersion) > 0);
                    }
                    catch (System.ArgumentException)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Check to see if an update is available
        /// </summary>
        public bool UpdateAvailable
        {
            get
            {
                // Starts as available, and the first matching branch may clear it. Blocked devices
                // and the two listed models never update, then a server TargetVersion decides, and
                // otherwise LatestVersion is used, with end-of-life devices capped at their
                // end-of-life version. Reaching the last branch means there is no TargetVersion
                // and LatestVersion is null or equals the device version, so that branch always
                // applies and returns false.
                bool updateAvailable = true;

                if (!m_canUpdate )
                {
                    updateAvailable = false;
                }
                else if (m_deviceStatus.Device.Model == "Sony-HCReceiver-2800" || m_deviceStatus.Device.Model == "Sony-HCReceiver-5800")
                {
                    updateAvailable = false;
                }
                // Check to see if we get the update version first from server (TargetVersion)
                else if (m_deviceStatus.TargetVersion != null && m_deviceStatus.TargetVersion != String.Empty)
                {
                    // The versions are compared as exact strings, so the same version written
                    // differently counts as an update.
                    if (m_deviceStatus.Version == m_deviceStatus.TargetVersion || this.DeviceDowngrading)
                    {
                        updateAvailable = false;
                    }
                }
                else if (this.LatestVersion != null && this.LatestVersion.Number != m_deviceStatus.Version)
                {
                    if ( this.IsEndOfLifeDevice )
                    {
                        try
                        {
                            Quasario.Client.ControllerVersion deviceVersion = new Quasario.Client.ControllerVersion(m_deviceStatus.Version);
                            Quasario.Client.ControllerVersion eolVersion = new Quasario.Client.ControllerVersion(this.EndOfLifeVersion);
                            // This uses the full four-part comparison, so a device at or past its
                            // end-of-life version gets no update.
                            if (deviceVersion.CompareMajorMinorRevisionBuildTo(eolVersion) >= 0)
                            {
                                updateAvailable = false;
                            }
                        }
                        catch (System.ArgumentException)
                        {
                            // If either version fails to parse, no update is offered.
                            updateAvailable = false;
                        }
                        catch (Exception)
                        {
                            updateAvailable = false;
                        }
                    }
                    // Don't update to a newer version in the new release if this device is downgrading.
                    else if (this.DeviceDowngrading)
                    {
                        updateAvailable = false;
                    }
                }
                else if (m_deviceStatus.TargetVersion == null || m_deviceStatus.TargetVersion == String.Empty)
                {
                    updateAvailable = false;
                }
                return updateAvailable;
            }
        }

        public String UpdateVersion
        {
            get
            {
                // Mirrors UpdateAvailable but checks TargetVersion before m_canUpdate, so a
                // blocked device with a server target still shows that target. A blocked device
                // without one shows its IssueInfo text instead. An empty result means there is
                // nothing to install, and AdditionalInfo then chooses its shorter text.
                String updateVersion = String.Empty;
                // Check to see if we get the update version first from server (TargetVersion)
                if (m_deviceStatus.TargetVersion != null && m_deviceStatus.TargetVersion != String.Empty)
                {
                    if ( !this.DeviceDowngrading && m_deviceStatus.Version != m_deviceStatus.TargetVersion )
                    {
                        updateVersion = m_deviceStatus.TargetVersion;
                    }
                }
                else if (!m_canUpdate)
                {
                    updateVersion = m_deviceStatus.IssueInfo;
                }
                else if (m_deviceStatus.Device.Model == "Sony-HCReceiver-2800" || m_deviceStatus.Device.Model == "Sony-HCReceiver-5800")
                {
                    updateVersion = String.Empty;
                }
                else if (this.LatestVersion != null && this.LatestVersion.Number != m_deviceStatus.Version && !this.DeviceDowngrading )
                {
                    if (this.IsEndOfLifeDevice)
                    {
                        try
                        {
                            Quasario.Client.ControllerVersion deviceVersion = new Quasario.Client.ControllerVersion(m_deviceStatus.Version);
                            Quasario.Client.ControllerVersion eolVersion = new Quasario.Client.ControllerVersion(this.EndOfLifeVersion);
                            if (deviceVersion.CompareMajorMinorRevisionBuildTo(eolVersion) < 0)
                            {
                                // An end-of-life device is offered its end-of-life version instead
                                // of LatestVersion, and nothing once it has reached that version.
                                updateVersion = String.Format("{0}", this.EndOfLifeVersion);
                            }
                        }
                        catch (System.ArgumentException)
                        {
                            // A parse failure shows the literal text Unknown rather than an empty
                            // value.
                            updateVersion = "Unknown";
                        }
                        catch (Exception)
                        {
                            updateVersion = "Unknown";
                        }
                    }
                    else
                    {
                        updateVersion = String.Format("{0}", this.LatestVersion.ToString());
                    }
                }
                return updateVersion;
            }
        }

        /// <summary>
        /// The category of our device
        /// </summary>
        public String DeviceCategory
        {
            get
            {
                return m_deviceCategory;
            }
        }

        /// <summary>
        /// Current Progress Message
        /// </summary>
        public String DeviceUpdateState
        {
            get
            {
                return m_deviceStatus.State;
            }
            set
            {
                m_deviceStatus.State = value;
            }
        }

        /// <summary>
        /// UI element under device update state
        /// </summary>
        public String Progress
        {
            get
            {
                return m_Progress;
            }
            set
            {
                m_Progress = value;
            }
        }


        /// <summary>
        /// Progress Bar UI Element
        /// </summary>
        public Int32 ProgressBar
        {
            get
            {
                return m_ProgressBar;
            }
            set
            {
                m_ProgressBar = value;
            }
        }

        /// <summary>
        /// Additional Information about the device's update state
        /// </summary>
        public String AdditionalInfo
        {
            get
            {
                // The branches are checked in the order shown, so slave-only and end-of-support
                // messages take priority over a Failed state. Any exception raised while reading
                // the properties below falls back to the generic message.
                String ret = String.Empty;

                try
                {
                   if (m_slaveOnlyController)
                   {
                        ret = String.Format("Primary Controller:\n\nThis device may no longer be the primary controller. "
                                            + "A new controller must be set up as the primary controller before updating.");
                   }
                   else if (this.IsEndOfSupportDevice)
                   {
                        ret = String.Format("End of Support Device:\n\nThis device is no longer supported. "
                                            + "This device must be removed before updating.");
                   }
                   else if ( m_deviceStatus.UpdateState == UpdateState.Failed )
                   {
                        ret = String.Format("IP: {0}\n"     +
                                            "Software Version\n" +
                                            "{1}\n"          +
                                            "Failed Reason\n" +
                                            "{2}", this.Address, this.DeviceVersion, m_deviceStatus.FailedInfo);
                   }
                   else if ( m_deviceStatus.UpdateState == UpdateState.Unidentified )
                   {
                        ret = "This device has not been identified.";
                   }
                   else if (String.IsNullOrEmpty(this.UpdateVersion))
                   {
                        ret = String.Format("IP: {0}\n" +
                                            "Software Version\n" +
                                            "{1}", this.Address, this.DeviceVersion);
                   }
                   else
                   {
                       ret = String.Format("IP: {0}\n" +
                                           "Software Version\n" +
                                           "{1}\n" +
                                           "New Version\n" +
                                           "{2}", this.Address, this.DeviceVersion, this.UpdateVersion);
                   }
                }
                catch
                {
                    ret = "No Information is currently available for this device.";
                }

                return ret;
            }
        }

        /// <summary>
        /// Which status icon should we use?
        /// </summary>
        public ToolTipControl.StandardIcons StatusIcon
        {
            get
            {
                // Worked out on each read from the live tables, the version checks and the stored
                // UpdateState rather than from m_canUpdate. Blocking conditions and failed updates
                // give Error, and an unidentified device gives Warning.
                ToolTipControl.StandardIcons iconStatus = ToolTipControl.StandardIcons.None;

                if (this.IsSlaveOnlyController )
                {
                    iconStatus = ToolTipControl.StandardIcons.Error;
                }
                else if (this.IsEndOfSupportDevice)
                {
                    iconStatus = ToolTipControl.StandardIcons.Error;
                }
                else if ( !MeetsMinimumVersion)
                {
                    iconStatus = ToolTipControl.StandardIcons.Error;
                }
                else if (m_deviceStatus.UpdateState == UpdateState.Failed)
                {
                    iconStatus = ToolTipControl.StandardIcons.Error;
                }
                else if (m_deviceStatus.UpdateState == UpdateState.Unidentified)
                {
                    iconStatus = ToolTipControl.StandardIcons.Warning;
                }
                else
                {
                    iconStatus = ToolTipControl.StandardIcons.None;
                }

                return iconStatus;
            }
        }

        /// <summary>
        /// Primary Controller
        /// </summary>
        public bool IsPrimaryController
        {
            get
            {
                return m_PrimaryContoller;
            }
        }

        /// <summary>
        /// Slave Controller
        /// </summary>
        public bool IsSlaveOnlyController
        {
            get
            {
                return m_slaveOnlyController;
            }
        }

        /// <summary>
        /// End of Life Device
        /// </summary>
        public bool IsEndOfLifeDevice
        {
            get
            {
                // End-of-life membership is looked up by the device's ConfigDataFile, not by its
                // ID or model.
                return m_endOfLifeDevices.ContainsKey(m_deviceStatus.Device.ConfigDataFile);
            }
        }

        public String EndOfLifeVersion
        {
            get
            {
                // An unlisted device returns an empty string; callers in this class read it only
                // after IsEndOfLifeDevice is true.
                if (!m_endOfLifeDevices.ContainsKey(m_deviceStatus.Device.ConfigDataFile))
                {
                    return "";
                }
                return m_endOfLifeDevices[m_deviceStatus.Device.ConfigDataFile];
            }
        }

        public Dictionary<string, string> EndOfLifeDevices
        {
            set
            {
                // Replacing the table does not recompute anything; InitUpdateState must run again
                // for the new entries to change the stored state.
                m_endOfLifeDevices = value;
            }
        }

        public Dictionary<string, Quasario.Client.ProjectRestriction> EndOfSupportDevices 
        { 
            set 
            { 
                // Only the end-of-support rule is re-checked here. An unlisted device gets
                // m_canUpdate true and IssueInfo cleared without the slave-only and
                // minimum-version checks, so InitUpdateState must run afterwards to re-apply the
                // full priority order.
                m_endOfSupportDevices = value;
                
                if (IsEndOfSupportDevice)
	            {
                    m_deviceStatus.IssueInfo = "Device no longer supported";
                    m_canUpdate = false;
	            }
		        else
	            {
                    m_deviceStatus.IssueInfo = null;
                    m_canUpdate = true;
	            }
            }
            
        }

        public bool IsEndOfSupportDevice
        {
            get
            {
                return m_endOfSupportDevices.ContainsKey(m_deviceStatus.Device.ConfigDataFile);
            }
        }

        public bool CanUpdate
        {
            get
            {
                return m_canUpdate;
            }
        }

        public bool MeetsMinimumVersion
        {
            get
            {
                // Defaults to true and compares only when a real version string is present, so
                // empty, Unidentified and Unknown pass. Build numbers are ignored, so any build of
                // 2.9.0 meets a minimum of 2.9.0. An end-of-life device whose cap is at or below
                // the minimum, such as cap 2.8.0 against minimum 2.9.0, passes whatever its own
                // version. Any exception also gives true, so a version that fails to parse never
                // blocks the update.
                bool result = true;
                try
                {
                    if (m_deviceStatus != null)
                    {
                        if (m_deviceStatus.Version != "" && m_deviceStatus.Version != "Unidentified" && m_deviceStatus.Version != "Unknown")
                        {
                            Quasario.Client.ControllerVersion deviceVersion  = new Quasario.Client.ControllerVersion(m_deviceStatus.Version.ToString() );
                            Quasario.Client.ControllerVersion minimumVersion = new Quasario.Client.ControllerVersion( m_minimumVersion.ToString() );

                            // If an end of life device just compare major, minor, and revision. This allows end of life devices to bypass 
                            // the minimum version requirement
                            if ( IsEndOfLifeDevice )
                            {
                                Quasario.Client.ControllerVersion eolVersion = new Quasario.Client.ControllerVersion(this.EndOfLifeVersion);
                                if (eolVersion.CompareMajorMinorRevisionTo(minimumVersion) <= 0)
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = deviceVersion.CompareMajorMinorRevisionTo(minimumVersion) >= 0;
                                }
                            }
                            else
                            {
                                result = deviceVersion.CompareMajorMinorRevisionTo(minimumVersion) >= 0;
                            }
                        }
                    }
                }
                catch (System.ArgumentException)
                {
                    return true;
                }
                catch (Exception)
                {
                    return true;
                }
                return result;
            }
        }

        /// <summary>
        /// Setting this does not rerun InitUpdateState. UpdateAvailable, UpdateVersion and
        /// DeviceDowngrading read it on each call, but the stored UpdateState and State change only
        /// when InitUpdateState runs again.
        /// </summary>
        public Version LatestVersion
        {
            get
            {
                return m_latestVersion;
            }
            set
            {
                m_latestVersion = value;
            }
        }

        public DeviceStatus Status
        {
            get
            {
                return m_deviceStatus;
            }
            // Replacing the status keeps the primary and slave-only flags, the category and the
            // cached display name taken from the previous status, and does not rerun
            // InitUpdateState.
            set
            {
                m_deviceStatus = value;
            }
        }

        /// <summary>
        /// To String
        /// </summary>
        public override string ToString()
        {
            String name = "";
            // The suffix is added only for the director device when it is not slave-only.
            if (this.IsPrimaryController)
            {
                name = m_deviceStatus.Device.ToString() + " (Primary Controller)";
            }
            else
            {
                name = m_deviceStatus.Device.ToString();
            }

            return name;
        }

        /// <summary>
        /// The progress text and bar value are only stored here for the list; nothing in this class
        /// reads them.
        /// </summary>
        String m_Progress;
        Int32 m_ProgressBar;

        Version m_latestVersion;
 
        String m_deviceCategory;
        /// <summary>
        /// InitUpdateState and the EndOfSupportDevices setter write IssueInfo, UpdateState and
        /// State into this status object.
        /// </summary>
        DeviceStatus m_deviceStatus;
        String m_minimumVersion;
        String m_newVersion;
        Dictionary<string, string> m_endOfLifeDevices;
        Dictionary<string, Quasario.Client.ProjectRestriction> m_endOfSupportDevices;
        List<string> m_slaveOnlyControllers;
        bool m_PrimaryContoller;    // Is this the primary controller?
        bool m_slaveOnlyController; // Is this a controller that can no longer be used as a primary controller?
        /// <summary>
        /// False whenever a blocking condition was found; UpdateAvailable, UpdateVersion and
        /// CanUpdate read it.
        /// </summary>
        bool m_canUpdate;
        string m_displayName;
   }

}
