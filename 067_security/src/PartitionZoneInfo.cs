// One zone of this partition as the driver reports it (Driver.OnDriverData_Zones, ZoneInfoList).
using securitypanel;

namespace security
{
    public class PartitionZoneInfo : SecurityZoneInfo
    {
        public PartitionZoneInfo(int InZoneNumber, string InZoneName, bool InCanControl, bool InCanBypass, int ZoneTypeID)
            : base(InZoneNumber, InZoneName, InCanControl, InCanBypass, ZoneTypeID)
        {
        }
    }
}
