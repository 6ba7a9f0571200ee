/*
 * Builds one hardware status row and gives it a green state icon. The hardware name goes in the
 * first subitem and an empty second subitem follows it. The row also keeps a fix-action string and
 * a type icon index, which callers read through GetFixAction and SubItemImageIndex.
 */
using System.Windows.Forms;
using System.Drawing;

namespace cynolix
{
    public class HardwareListViewItem : ListViewItem
    {
        private string m_name;
        private string m_fixAction;
        private HardwareItemType m_hardwareItemType;
        private int m_subitemImageIndex;
        private Color defaultForeColor = Color.FromArgb(156, 156, 156);

        public HardwareListViewItem(
            string name, string fixAction, HardwareItemType hardwareItemType)
        {
            this.m_name = name;
            this.m_fixAction = fixAction;
            this.m_hardwareItemType = hardwareItemType;

            // Each new row starts green, whatever its hardware type.
            this.ImageIndex = (int)LVI_IMAGE_INDEX.GREEN;
            this.m_subitemImageIndex = GetHardwareIconIndex(hardwareItemType);
            this.SubItems.Add(name);
            // The empty subitem reserves a cell in the next column.
            this.SubItems.Add("");
            UseItemStyleForSubItems = false;
            this.ForeColor = defaultForeColor;
        }

        public int SubItemImageIndex()
        {
            return m_subitemImageIndex;
        }

        public string GetFixAction()
        {
            return m_fixAction;
        }

        /// <summary>
        /// HARDWARE_TYPE_USB has no case here, so it falls to the default and shows the drive icon.
        /// </summary>
        private int GetHardwareIconIndex(HardwareItemType hardwareItemType)
        {
            switch (hardwareItemType)
            {
                case HardwareItemType.HARDWARE_TYPE_DRIVE:
                    return (int)LVI_IMAGE_INDEX.DRIVESSD;
                case HardwareItemType.HARDWARE_TYPE_ETHERNET:
                    return (int)LVI_IMAGE_INDEX.ETH;
                case HardwareItemType.HARDWARE_TYPE_FAN:
                    return (int)LVI_IMAGE_INDEX.FAN;
                case HardwareItemType.HARDWARE_TYPE_POWERSUPPLY:
                    return (int)LVI_IMAGE_INDEX.POWER;
                case HardwareItemType.HARDWARE_TYPE_TEMP:
                    return (int)LVI_IMAGE_INDEX.TEMP;
                default:
                    return (int)LVI_IMAGE_INDEX.DRIVESSD;
            }
        }
    }
}
