/*
 * Declares callback signatures for device pings, identification, logging, network settings,
 * upgrades and voltage, and a record type holding one device's identification details.
 */
namespace quasario_485_gateway
{
    public delegate void DevicePinged(int deviceID);

    /// <summary>
    /// A struct is copied on assignment and when passed by value, so changing a copy's fields
    /// leaves the original record unchanged.
    /// </summary>
    internal struct IdentRec
    {
        public int devID;
        public bool identified;
        public int subnetID, busID;
        public string fwVer;
    }

    public delegate void IdentifyChanged();

    public delegate void IdentifyMsg(string msg);

    public delegate void LogMessage(string logMsg, bool tx);

    public delegate void NetworkSettingsChanged();

    public delegate void UpgradeChange(int upgradeID);

    public delegate void UpgradeProgress(int totalBlocks, int confirmedBlocks);

    public delegate void VoltageChange(int milivolts);
}
