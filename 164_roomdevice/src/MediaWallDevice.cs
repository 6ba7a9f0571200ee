/*
 * Represents a media-wall entry that is read from an XML node and attached to a room. FromXml
 * fills the fields and then looks up the room whose ID matches roomId, and instances sort by their
 * order value.
 */
using System;
using System.Windows.Forms;
using Quasario.Client;

namespace roomdevice
{
    public class MediaWallDevice : IComparable
    {
        /// <summary>
        /// Media-wall ids occupy the 501 values from 4294965295 to 4294965795, below the
        /// special-device range.
        /// </summary>
        public const uint ORDERED_MEDIAWALL_OFFSET_START = 4294967295 - 2000;
        public const uint ORDERED_MEDIAWALL_OFFSET_END = 4294967295 - 1500;

        private int devId = 0;
        public Room Room = null;
        public string Name = null;
        public bool IsHidden = false;
        public int roomId;
        public int order;

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public static bool IsMediaWallId(UInt64 devId)
        {
            if (devId >= ORDERED_MEDIAWALL_OFFSET_START && devId <= ORDERED_MEDIAWALL_OFFSET_END)
            {
                return true;
            }
            return false;
        }

        public MediaWallDevice()
        {
            this.devId = 0;
            this.Room = null;
            this.Name = "Uninited";
            this.IsHidden = false;
            this.roomId = 0;
            this.order = 0;
        }

        public void FromXml(System.Xml.XmlNode node, Room room)
        {
            string devIdText = XmlConvert.ToText(node["devId"]);
            // The id is parsed as unsigned and then cast to int, so ids in the media-wall range
            // become negative numbers.
            this.devId = (int)Convert.ToUInt32(devIdText);

            this.Name = XmlConvert.ToText(node["name"]);
            this.roomId = XmlConvert.ToInt32(node["roomId"]);
            string orderText = XmlConvert.ToText(node["order"]);
            this.IsHidden = XmlConvert.ToBoolean(node["hidden"]);
            this.order = (int)Convert.ToUInt32(orderText);
            this.Room = room;
            // If a system room has the same ID, it replaces the room argument, and the first match
            // wins. If none matches, the passed room is kept.
            foreach (Room r in C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot))
            {
                if (r.ID == this.roomId)
                {
                    this.Room = r;
                    return;
                }
            }
        }

        public int ID
        {
            get
            {
                return this.devId;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Sorts by order in ascending order. Any non-MediaWallDevice, including null, compares as
        /// equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is MediaWallDevice)
            {
                MediaWallDevice other = obj as MediaWallDevice;
                return this.order.CompareTo(other.order);
            }
            return 0;
        }

        #endregion
    }
}
