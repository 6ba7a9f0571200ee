/*
 * Holds the shared numbering that ties parsed records, display names, row positions and image-list
 * slots together. Changing any value here must match both the data source and the image list
 * order.
 */
namespace cynolix
{
    public enum HardwareFaultItemType : int
    {
        /// <summary>
        /// Numbering starts at 1, so ETH2=2, PSU1=3, PSU2=4, FANLEFT=5, FANRIGHT=6, DRIVEA=7,
        /// DRIVEB=8 and TEMP=9. A fault record's type field must use these numbers.
        /// </summary>
        ETH1 = 1,
        ETH2, PSU1, PSU2, FANLEFT, FANRIGHT, DRIVEA, DRIVEB, TEMP
    };

    public static class HardwareNames
    {
        public const string DRIVE1_NAME = "Drive 1";
        public const string DRIVE2_NAME = "Drive 2";
        public const string ETH1_NAME = "Ethernet 1";
        public const string ETH2_NAME = "Ethernet 2";
        public const string FANLEFT_NAME = "Fan 1";
        public const string FANRIGHT_NAME = "Fan 2";
        public const string POWER1_NAME = "Power 1 - Primary";
        public const string POWER2_NAME = "Power 2 - Secondary";
        public const string TEMP_NAME = "Temperature";
    }

    /// <summary>
    /// Fixed row positions in the order drives, ethernet, fans, power, temperature.
    /// </summary>
    public static class HARDWARE_LVI_INDEX
    {
        public const  int DRIVE1 = 0;
        public const  int DRIVE2 = 1;
        public const  int ETH1 = 2;
        public const  int ETH2 = 3;
        public const  int FANLEFT = 4;
        public const  int FANRIGHT = 5;
        public const  int POWER1 = 6;
        public const  int POWER2 = 7;
        public const int TEMP = 8;
    }

    public static class LVI_IMAGE_INDEX
    {
        /// <summary>
        /// Slots 0 to 2 are state icons and 3 to 7 are device icons, so the image list must be
        /// loaded in this order.
        /// </summary>
        public const  int GREEN = 0;
        public const  int YELLOW = 1;
        public const  int RED = 2;
        public const int DRIVESSD = 3;
        public const  int ETH = 4;
        public const  int FAN = 5;
        public const  int POWER = 6;
        public const  int TEMP = 7;
    }

    public enum HardwareItemType : int
    {
        /// <summary>
        /// USB takes value 2 but has no icon mapping in HardwareListViewItem.
        /// </summary>
        HARDWARE_TYPE_DRIVE = 0,
        HARDWARE_TYPE_ETHERNET,
        HARDWARE_TYPE_USB,
        HARDWARE_TYPE_FAN,
        HARDWARE_TYPE_POWERSUPPLY,
        HARDWARE_TYPE_TEMP
    };
}
