/*
 * Turns one '$'-separated fault record into a list-view row. The main column carries only a state
 * icon, and the subitems hold the hardware name, the message and the timestamp. The constructor
 * splits the record, parses the hardware type from the second field and picks the state icon from
 * the third. It also stores a type icon index that callers read through SubItemImageIndex and
 * apply to a cell themselves.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace cynolix
{
    public class FaultLogEntry : ListViewItem
    {
        private string m_name;
        private string m_msg;
        private string m_timestamp;
        private string m_stateString;
        private HardwareFaultItemType m_hardwareItemType;
        private int m_subitemImageIndex;
        private Color defaultForeColor = Color.FromArgb(156, 156, 156);

        public FaultLogEntry(string data)
        {
            char[] splitOn = { '$' };
            // Record layout: tokens[0] is the timestamp, tokens[1] the numeric hardware type,
            // tokens[2] the state and tokens[3] the message.
            string[] tokens = data.Split(splitOn);
            // A record with fewer than four fields leaves the item blank with no subitems, and
            // fields after the fourth are ignored.
            if (tokens.Length > 3)
            {
                this.m_timestamp = tokens[0];
                this.m_stateString = tokens[2];
                // Int32.Parse throws on non-numeric text. A number outside the enum is not
                // rejected and falls through to the default branches below.
                this.m_hardwareItemType = (HardwareFaultItemType)Int32.Parse(tokens[1]);
                if ((this.m_hardwareItemType == HardwareFaultItemType.DRIVEA) || (this.m_hardwareItemType == HardwareFaultItemType.DRIVEB))
                {
                    // Drive states are compared as case-sensitive strings: "okay" gives green,
                    // "rebuilding" gives yellow, and anything else, including "OK", gives red.
                    if (tokens[2] == "okay")
                    {
                        this.ImageIndex = (int)LVI_IMAGE_INDEX.GREEN;
                    }
                    else if (tokens[2] == "rebuilding")
                    {
                        this.ImageIndex = (int)LVI_IMAGE_INDEX.YELLOW;
                    }
                    else
                    {
                        this.ImageIndex = (int)LVI_IMAGE_INDEX.RED;
                    }
                }
                else // Power, Fans, Ethernet, or Temperature
                {
                    // Every other type needs an integer state: "1" or "-3" gives green, "0" gives
                    // red, and text such as "on" throws.
                    if (Int32.Parse(tokens[2]) != 0)
                    {
                        this.ImageIndex = (int)LVI_IMAGE_INDEX.GREEN;
                    }
                    else
                    {
                        this.ImageIndex = (int)LVI_IMAGE_INDEX.RED;
                    }
                }
                this.m_msg = tokens[3];
                // This index is kept separate because it belongs to a subitem cell, not to the
                // item's own ImageIndex.
                this.m_subitemImageIndex = GetHardwareFaultIconIndex(m_hardwareItemType);
                this.SubItems.Add(GetHardwareTypeName(m_hardwareItemType));
                this.SubItems.Add(this.m_msg);
                this.SubItems.Add(this.m_timestamp);
                // Turning this off lets the subitems keep their own style rather than copying the
                // item's colors.
                UseItemStyleForSubItems = false;
                this.ForeColor = defaultForeColor;
            }
        }

        public int SubItemImageIndex()
        {
            return m_subitemImageIndex;
        }

        public override string ToString()
        {
            return m_timestamp + " " + m_msg;
        }

        /// <summary>
        /// The numbers match LVI_IMAGE_INDEX: 3 drive, 4 ethernet, 5 fan, 6 power, 7 temperature.
        /// Unknown types fall back to the drive icon.
        /// </summary>
        public int GetHardwareFaultIconIndex(HardwareFaultItemType hardwareItemType)
        {
            switch (hardwareItemType)
            {
                case HardwareFaultItemType.DRIVEA:   // Drive1
                case HardwareFaultItemType.DRIVEB:   // Drive2
                    return 3;
                case HardwareFaultItemType.ETH1:   // Ethernet1
                case HardwareFaultItemType.ETH2:   // Ethernet2
                    return 4;
                case HardwareFaultItemType.FANLEFT:   // Fanleft
                case HardwareFaultItemType.FANRIGHT:  // Fanright
                    return 5;
                case HardwareFaultItemType.PSU1:   // Power1
                case HardwareFaultItemType.PSU2:   // Power2
                    return 6;
                case HardwareFaultItemType.TEMP:   // Temp
                    return 7;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// An unknown type yields an empty string, so its name column shows blank.
        /// </summary>
        public string GetHardwareTypeName(HardwareFaultItemType hardwareItemType)
        {
            switch (hardwareItemType)
            {
                case HardwareFaultItemType.DRIVEA:
                    return HardwareNames.DRIVE1_NAME;
                case HardwareFaultItemType.DRIVEB:
                    return HardwareNames.DRIVE2_NAME;
                case HardwareFaultItemType.ETH1:
                    return HardwareNames.ETH1_NAME;
                case HardwareFaultItemType.ETH2:
                    return HardwareNames.ETH2_NAME;
                case HardwareFaultItemType.FANLEFT:
                    return HardwareNames.FANLEFT_NAME;
                case HardwareFaultItemType.FANRIGHT:
                    return HardwareNames.FANRIGHT_NAME;
                case HardwareFaultItemType.PSU1:
                    return HardwareNames.POWER1_NAME;
                case HardwareFaultItemType.PSU2:
                    return HardwareNames.POWER2_NAME;
                case HardwareFaultItemType.TEMP:
                    return HardwareNames.TEMP_NAME;
                default:
                    return "";
            }
        }
    }
}
