/*
 * Declares the Z-Wave agent contract. Its events report controller list changes, identify,
 * removal, firmware progress, learn mode, network updates, daemon and device status, failed-node
 * removal and replacement, defaults reset, controller selection, configuration messages, backup
 * and restore progress, and aborted operations. Its commands include and exclude nodes, handle
 * failed nodes, and save, restore or authorize the NVM. Each controller is an IZWaveController
 * holding its device id, daemon status and detail, selection, module and SUC ids, role flags,
 * firmware progress and node count. Role and status detail are flag sets combined bitwise; most
 * event payloads are result and status strings.
 */
using System;
using System.Collections.Generic;

namespace Quasario.Designer.Interfaces
{
    public delegate void ZWaveLearnModeHandler(int seconds, string result, string status);
    public delegate void ZWaveBackupRestorePercentCompleteHandler(string operation, int percentComplete, string message);
    public delegate void ZWaveDskStatusChangedHandler(string result);

    public interface IZWaveAgent
    {
        /// <summary>
        /// ZWaveControllersChanged is a parameterless Action, so handlers get no list and must read
        /// ZWaveControllers themselves.
        /// </summary>
        event Action ZWaveControllersChanged;
        event ZWaveIdentifyChangedHandler ZWaveIdentifyChanged;
        event ZWaveRemoveEventHandler ZWaveRemoveEvent;
        event ZWaveFirmwareUpdatePercentCompleteHandler ZWaveFirmwareUpdatePercentCompleteChanged;
        event ZWaveLearnModeHandler ZWaveLearnModeChanged;
        event ZWaveNetworkUpdateHandler ZWaveNetworkUpdateEvent;
        event ZWaveDaemonStatusHandler ZWaveDaemonStatusEvent;
        event ZWaveDeviceStatusHandler ZWaveDeviceStatusEvent;
        event ZWaveRemoveFailedHandler ZWaveRemoveFailedEvent;
        event ZWaveReplaceFailedHandler ZWaveReplaceFailedEvent;
        event ZWaveResetDefaultsHandler ZWaveResetDefaultsEvent;
        event ZWaveSelectControllerHandler ZWaveSelectControllerEvent;
        event ZWaveConfigurationMessageHandler ZWaveConfigurationMessageEvent;
        event ZWaveBackupRestorePercentCompleteHandler ZwaveBackupRestorePercentComplete;
        event ZWaveRestoreFoundNVMHandler ZWaveRestoreFoundNVM;
        event ZWaveOperationAbortedHandler ZWaveOperationAborted;

        void UpdateZwaveControllers();

        List<IZWaveController> ZWaveControllers { get; }

        bool IsBusy { get; }

        bool BackupRestoreOperation { get; }

        /// <summary>
        /// Adding and removing nodes each come as a start and cancel pair: AddNodeToMesh with
        /// CancelAddNodeToMesh, and RemoveNodeFromMesh with CancelRemoveNodeFromMesh.
        /// </summary>
        void AddNodeToMesh();

        void CancelAddNodeToMesh();

        /// <summary>
        /// Failed-node calls take the node's address as a string; ReplaceFailed has
        /// CancelReplaceFailed for the same address, while RemoveFailed has no cancel call.
        /// </summary>
        void RemoveFailed(string address);

        void ReplaceFailed(string address);

        void CancelReplaceFailed(string address);

        void SendNodeInfo(string address);

        void RequestNeighborUpdate(string address);

        void RemoveNodeFromMesh();

        void CancelRemoveNodeFromMesh();

        void RestoreNVM();

        void SaveNVM();

        void AuthorizeNVM(bool authorized);
    }

    public interface IZWaveController
    {
        int DeviceID
        {
            get; set;
        }

        ZWaveDaemonStatus Status
        {
            get; set;
        }

        ZWaveDaemonStatusDetail StatusDetail
        {
            get; set;
        }

        /// <summary>
        /// Selected is a nullable bool, so besides true and false it can hold null as a third
        /// state.
        /// </summary>
        bool? Selected
        {
            get; set;
        }

        string ModuleUuid
        {
            get; set;
        }

        string SucUuid
        {
            get; set;
        }

        ZWaveControllerRole Role
        {
            get; set;
        }

        int FirmwareUpdatePercentComplete
        {
            get; set;
        }

        int NodeCount
        {
            get; set;
        }

        /// <summary>
        /// IsIdentified is the only read-only member; every other controller property has a setter.
        /// </summary>
        bool IsIdentified { get; }
    }

    /// <summary>
    /// Each role is a single bit, so roles combine with |: suc | realPrimary is 0x3. none is 0, so
    /// HasFlag(none) is true for every value.
    /// </summary>
    [Flags]
    public enum ZWaveControllerRole
    {
        none = 0x0,
        suc = 0x1,
        realPrimary = 0x2,
        sis = 0x4,
        secondary = 0x8,
        inclusion = 0x10,
        nodeIdServerPresent = 0x20,
        otherNetwork = 0x40,
        // The same flag as secondary: the controller is not the network's primary.
        SecondaryController = secondary
    }

    /// <summary>
    /// The first six members are fixed at 0 to 5, and the rest continue implicitly: Running 6,
    /// NotResponding 7, InitialSyncRequired 8, NotInstalled 9, on up to Stopped 18. Inserting a
    /// member shifts all later numbers.
    /// </summary>
    public enum ZWaveDaemonStatus
    {
        notReady = 0,
        firmwareUpdateRequired = 1,
        notSecure = 2,
        secure = 3,
        secureS2 = 4,
        secureS0 = 5,
        Running,
        NotResponding,
        InitialSyncRequired,
        // The controller's daemon is not installed on the Director.
        NotInstalled,
        // Running and included in a network, without security, with S0, with S2, or secured and locked.
        ActiveUnsecured,
        ActiveSecured,
        ActiveSecured2,
        ActiveSecuredLocked,
        // Steps of an S2 secure connection: waiting for the DSK, connected, waiting for the security sync, failed.
        S2_Wait_DSK,
        S2_Connected,
        S2_Wait_Security_Sync,
        S2_Connection_Failed,
        // The daemon is stopped (while the module's firmware is updated; 033 cylazo).
        Stopped,
        // Other names of the first six (the system report's).
        NOT_READY = notReady,
        FIRMWARE_UPDATE_REQUIRED = firmwareUpdateRequired,
        NOT_SECURE = notSecure,
        SECURE = secure,
        SECURE_S2 = secureS2,
        SECURE_S0 = secureS0
    }

    /// <summary>
    /// Node status runs from 0 to 4, with invalid as 0, which is also the value of an unset field.
    /// </summary>
    public enum ZWaveNodeStatus
    {
        invalid = 0,
        green = 1,
        yellow = 2,
        red = 3,
        black = 4
    }

    /// <summary>
    /// Detail is a flag set, so several conditions combine: moduleCommFailure | timeout is 0x22,
    /// and noDetail (0) means no condition.
    /// </summary>
    [Flags]
    public enum ZWaveDaemonStatusDetail
    {
        noDetail = 0,
        moduleNotPresent = 0x1,
        moduleCommFailure = 0x2,
        invalidCountryCode = 0x4,
        firmwareFileNotFound = 0x8,
        lostSocket = 0x10,
        timeout = 0x20,
        moduleInitializing = 0x40,
        connecting = 0x80,
        // Other names (the system report's).
        NONE = noDetail,
        MODULE_NOT_PRESENT = moduleNotPresent,
        MODULE_INITIALIZING = moduleInitializing,
        SETUP_INVALID_COUNTRY_CODE = invalidCountryCode,
        FIRMWARE_NOT_FOUND = firmwareFileNotFound,
        CONNECTING = connecting,
        TIMEOUT = timeout
    }

    /// <summary>
    /// Carries the device id that IZWaveController.DeviceID also holds, together with the home id,
    /// status and detail.
    /// </summary>
    public delegate void ZWaveDaemonStatusHandler(string result, int deviceId, string homeId, ZWaveDaemonStatus status, ZWaveDaemonStatusDetail detail);
    public delegate void ZWaveConfigurationMessageHandler(string result, string operation, string uuid);
    public delegate void ZWaveRestoreFoundNVMHandler();
    public delegate void ZWaveRemoveFailedHandler(string result, string status);
    public delegate void ZWaveReplaceFailedHandler(string actor, string result, string status);
    /// <summary>
    /// Passes the controller object itself with its percent complete, rather than strings.
    /// </summary>
    public delegate void ZWaveFirmwareUpdatePercentCompleteHandler(IZWaveController zc, int percentComplete);
    public delegate void ZWaveIdentifyChangedHandler(int seconds, bool identifyEnabled, string result, string address);
    /// <summary>
    /// Has the same parameters as ZWaveIdentifyChangedHandler but is a separate delegate type: one
    /// method can subscribe to both events, but a delegate of one type cannot be assigned to the
    /// other.
    /// </summary>
    public delegate void ZWaveRemoveEventHandler(int seconds, bool identifyEnabled, string result, string address);
    public delegate void ZWaveSelectControllerHandler(string result, string operation);
    public delegate void ZWaveResetDefaultsHandler(string result);
    public delegate void ZWaveNetworkUpdateHandler(string result, string status);
    public delegate void ZWaveDeviceStatusHandler(string uuid, string networkStatus, string deviceStatus, string deviceLights, string securityStatus, string wakeStatus, bool driverEnabled);
    public delegate void ZWaveOperationAbortedHandler(string operation, string result, string address);
}
