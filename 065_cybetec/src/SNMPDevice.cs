using System;
using System.Windows.Forms;
using System.Collections;


namespace cybetec
{
	/// <summary>
	/// Class for saving SNMP settings.
	/// </summary>
	public class SNMPDevice
	{
		//
		// Private Data
		//

		// Indicates whether the device is currently enabled.
		private bool isManagedDevice_;
		
		// Indicates whether SNMP is enabled.
		private bool enabledSetting_;
		
		// The community read string.
		private string communityReadSetting_;
		
		// The community write string.
		private string communityWriteSetting_;

		// The contact for this device.
		private string sysContactSetting_;
		
		// Indicates whether we should use the primary contact.
		private bool usePrimaryContactSetting_;
		
		// The location of the unit.
		private string sysLocationSetting_;
		
		// Indicates whether we should use the project owner address.
		private bool useProjectOwnerAddressSetting_;
		
		// The name of the unit.
		private string sysNameSetting_;
		
		// Indicates whether we should use the room device name.
		private bool useRoomDeviceSetting_;
		
		// Array of trap targets.
		private ArrayList trapTargetsSetting_;

		// Id used to track devices.
		public int deviceId_;
		
		/// <summary>
		/// Initialize all variables to the given settings.
		/// </summary>
		/// <param name="snmpIsManagedDevice">
		///     Indicate whether the device is currently enabled.
		/// </param>
		/// <param name="snmpEnabledSetting">
		///     Indicates whether SNMP is enabled (all devvices).
		/// </param>
		/// <param name="snmpCommunityReadSetting">
		///     SNMP's read string setting (all devices).
		/// </param>
		/// <param name="snmpCommunityWriteSetting">
		///     SNMP's write string setting (all devices).
		/// </param>
		/// <param name="snmpSysContactSetting">
		///     SNMP's device contact (all devices).
		/// </param>
		/// <param name="snmpUsePrimaryContactSetting">
		///     Indicates whether to use the primary contact.
		/// </param>
		/// <param name="snmpSysLocationSetting">
		///     SNMP's device location (all devices).
		/// </param>
		/// <param name="snmpUseProjectOwnerAddressSetting">
		///     Indicates whether to use the project owner address.
		/// </param>
		/// <param name="snmpSysNameSetting">
		///     SNMP's device name (all devices).
		/// </param>
		/// <param name="snmpUseRoomDeviceSetting">
		///     Indicates whether to use the room device's name.
		/// </param>
		/// <param name="snmpTrapTargets">
		///     ArrayList containing device's trap targets.
		/// </param>
		/// <param name="deviceId">
		///     The id number to use track this device.
		/// </param>
		public SNMPDevice(bool snmpIsManagedDevice, bool snmpEnabledSetting, string snmpCommunityReadSetting,
							string snmpCommunityWriteSetting, string snmpSysContactSetting, bool snmpUsePrimaryContactSetting,
							string snmpSysLocationSetting, bool snmpUseProjectOwnerAddressSetting, string snmpSysNameSetting,
							bool snmpUseRoomDeviceSetting, ArrayList snmpTrapTargets, int deviceId)
		{
			// Set all the variables to the given values.
			isManagedDevice_					= snmpIsManagedDevice;
			// Values are stored exactly as given, with no checks. Null strings and a null list are
			// kept and handed back as null by the properties.
			enabledSetting_						= snmpEnabledSetting;
			communityReadSetting_				= snmpCommunityReadSetting;
			communityWriteSetting_				= snmpCommunityWriteSetting;
			sysContactSetting_					= snmpSysContactSetting;
			usePrimaryContactSetting_			= snmpUsePrimaryContactSetting;
			sysLocationSetting_					= snmpSysLocationSetting;
			useProjectOwnerAddressSetting_		= snmpUseProjectOwnerAddressSetting;
			sysNameSetting_						= snmpSysNameSetting;
			useRoomDeviceSetting_				= snmpUseRoomDeviceSetting;
			// The list is kept by reference, not copied, so later changes through the caller's
			// list also change this device's trap targets.
			trapTargetsSetting_					= snmpTrapTargets;
			deviceId_							= deviceId;
		}
		
		/// <summary>
		/// Read the current device's id number.
		/// </summary>
		/// <value>
		///     Reads the value of 'deviceId_.'
		/// </value>
		public int DeviceId
		{
			// deviceId_ is a public field, so although this property has no setter the id can
			// still be changed directly through the field.
			get{return deviceId_;}
		}
		
		/// <summary>
		/// Read/Write variable to set the current device as a managed device( enabled for SNMP ).
		/// </summary>
		/// <value>
		///     Sets 'isManagedDevice_' to the given 'value.'
		/// </value>
		public bool IsManagedDevice
		{
			// Separate from EnabledSetting, and nothing here ties the two together, so a device
			// can be marked managed while SNMP is off, or the reverse.
			get{return isManagedDevice_;}
			set{isManagedDevice_ = value;}
		}
		/// <summary>
		/// Read/Write variable to store whether SNMP is configured for the current device (agent wide).
		/// </summary>
		/// <value>
		///     Sets 'enabledSetting_' to the given 'value.'
		/// </value>
		public bool EnabledSetting
		{
			get{return enabledSetting_;}
			set{enabledSetting_ = value;}
		}
		
		/// <summary>
		/// Read/Write variable to store configured community read string setting.
		/// </summary>
		/// <value>
		///     Sets 'communityReadSetting_' to the given 'value.'		
		/// </value>
		public string CommunityReadSetting
		{
			// Read and write communities are stored independently; neither is derived from or
			// checked against the other.
			get{return communityReadSetting_;}
			set{communityReadSetting_ = value;}
		}
		
		/// <summary>
		/// Read/Write variable to store configured community write string setting.
		/// </summary>
		/// <value>
		///     Sets 'communityWriteSetting_' to the given 'value.'
		/// </value>
		public string CommunityWriteSetting
		{
			get{return communityWriteSetting_;}
			set{communityWriteSetting_ = value;}
		}
		
		/// <summary> 
		/// Read/Write variable to store configured 'sysContact' string setting (this device).
		/// </summary>
		/// <value>
		///     Sets 'sysContactSetting_' to the given 'value.'
		/// </value>
		public string SysContactSetting
		{
			// The contact string and UsePrimaryContactSetting are stored side by side, and setting
			// the flag neither clears nor replaces this string. Location and name pair the same
			// way with their own flags.
			get{return sysContactSetting_;}
			set{sysContactSetting_ = value;}
		}
		
		/// <summary>
		/// Read/Write variable to store configured 'usePrimaryContact' boolean setting (this device).
		/// </summary>
		/// <value>
		///     Sets 'usePrimaryContactSetting_' to the given 'value.'
		/// </value>
		public bool UsePrimaryContactSetting
		{
			get{return usePrimaryContactSetting_;}
			set{usePrimaryContactSetting_ = value;}
		}
		
		/// <summary> 
		/// Read/Write variable to store configured 'sysLocation' string setting (this device).
		/// </summary>
		/// <value>
		///     Sets 'sysLocationSetting_' to the given 'value.'
		/// </value>
		public string SysLocationSetting
		{
			get{return sysLocationSetting_;}
			set{sysLocationSetting_ = value;}
		}
		
		/// <summary>
		/// Read/Write variable to store configured 'useProjectOwnerAddress' boolean setting (this device).
		/// </summary>
		/// <value>
		///     Sets 'useProjectOwnerAddressSetting_' to the given 'value.'
		/// </value>
		public bool UseProjectOwnerAddressSetting
		{
			get{return useProjectOwnerAddressSetting_;}
			set{useProjectOwnerAddressSetting_ = value;}
		}
		
		/// <summary>
		/// Read/Write variable to store configured 'sysName' string setting (this device).
		/// </summary>
		/// <value>
		///     Sets 'sysNameSetting_' to the given 'value.'
		/// </value>
		public string SysNameSetting
		{
			get{return sysNameSetting_;}
			set{sysNameSetting_ = value;}
		}
		
		/// <summary>
		/// Read/Write variable to store configured 'useRoomDeviceName' boolean setting (this device).
		/// </summary>
		/// <value>
		///     Sets 'useRoomDeviceSetting_' to the given 'value.'
		/// </value>
		public bool UseRoomDeviceSetting
		{
			get{return useRoomDeviceSetting_;}
			set{useRoomDeviceSetting_ = value;}
		}
		
		/// <summary>
		/// Read/Write variable to store configured 'trapTarget' strings list setting (this device).
		/// </summary>
		/// <value>
		///     Sets 'trapTargetsSetting_' to the given 'value.'
		/// </value>
		public ArrayList TrapTargetsSetting
		{
			// Returns the live list, so adding or removing entries changes this device's settings
			// without going through the setter. ArrayList holds plain objects, so the element type
			// is not enforced here.
			get{return trapTargetsSetting_;}
			set{trapTargetsSetting_ = value;}
		}
	}
}
