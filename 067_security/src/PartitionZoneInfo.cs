// Missing class of this part, written from its caller (Driver.OnDriverData_Zones / ZoneInfoList): one
// zone of this partition as the driver reports it, the security panel's zone (091_securitypanel).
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
