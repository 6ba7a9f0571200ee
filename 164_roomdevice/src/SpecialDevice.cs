/*
 * Gives fixed display names to a reserved block of device ids that stand for built-in menu entries
 * rather than real devices. IsSpecialId tests whether an id is in the block. The constructor
 * stores the id and room and looks up the name in a shared static table, which the first
 * construction fills.
 */
using System;
using Quasario.Client;
using System.Collections;

namespace roomdevice
{

    public class SpecialDevice
    {
        /// <summary>
        /// The reserved block holds 101 ids, from 4294966295 to 4294966395. Only the first 14 have
        /// names.
        /// </summary>
        public const uint ORDERED_DEVICE_OFFSET_START = 0xFFFFFFFF - 1000;
        public const uint ORDERED_DEVICE_OFFSET_END = 0xFFFFFFFF - 900;

        /// <summary>
        /// Members take consecutive values from the block start, so their declared order fixes
        /// their ids. Reordering or inserting members changes the ids.
        /// </summary>
        private enum ORDERED_DEVICE_ITEMS : uint
        {
            ORDERED_DEVICE_WATCH_CHANNELS = ORDERED_DEVICE_OFFSET_START /* Watch channels */ ,
            ORDERED_DEVICE_WATCH_MOVIES /* Watch movies */ ,
            ORDERED_DEVICE_LISTEN_BROWSE_CDS /* Listen to CDs */ ,
            ORDERED_DEVICE_LISTEN_ZONES /* Listen zones */ ,
            ORDERED_DEVICE_LISTEN_NOW_PLAYING /* Now Playing - audio metadata */ ,
            ORDERED_DEVICE_LISTEN_STATIONS /* Listen to stations */ ,
            ORDERED_DEVICE_SECURITY_CAMERAS /* Security cameras */ ,
            ORDERED_DEVICE_SECURITY_CONTACTS /* Security contacts - sensors and locks */ ,
            ORDERED_DEVICE_COMFORT_POOLS /* Pools */ ,
            ORDERED_DEVICE_COMFORT_WAKEUP /* Wakeup texts */ ,
            ORDERED_DEVICE_COMFORT_EXTRAS /* Extras */ ,
            ORDERED_DEVICE_COMFORT_WEATHER /* Weather */ ,
            ORDERED_DEVICE_WATCH_MOTORS /* Watch Motorized Screens */ ,
            /// <summary>
            /// As the 14th member, this is start + 13, which is 4294966308.
            /// </summary>
            ORDERED_DEVICE_WATCH_MEDIAWALL, /* Media Wall */
        };

        private int devId = 0;
        public Room Room = null;
        public string Name = null;

        /// <summary>
        /// Keys are boxed uint values. A Hashtable compares keys with Equals, so an int key with
        /// the same number would not match.
        /// </summary>
        static Hashtable ORDERED_DEVICE_ITEM_NAMES = new Hashtable();     

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public static bool IsSpecialId(UInt64 devId)
        {
            if (devId >= ORDERED_DEVICE_OFFSET_START && devId <= ORDERED_DEVICE_OFFSET_END)
            {
                return true;
            }
            return false;
        }

        public SpecialDevice(uint id, Room room)
        {
            // The table is filled only when it is empty, so the first instance created populates
            // it for every later one.
            if (ORDERED_DEVICE_ITEM_NAMES.Count == 0)
            {
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_WATCH_CHANNELS] = "[Channels]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_WATCH_MOVIES] = "[Movies]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_WATCH_MOTORS] = "[Motorized Screens]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_LISTEN_BROWSE_CDS] = "[Browse CD's]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_LISTEN_ZONES] = "[Sessions]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_LISTEN_NOW_PLAYING] = "[Now Playing]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_LISTEN_STATIONS] = "[Stations]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_SECURITY_CAMERAS] = "[Cameras]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_SECURITY_CONTACTS] = "[Locks & Sensors]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_COMFORT_POOLS] = "[Pools]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_COMFORT_WAKEUP] = "[Wakeup]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_COMFORT_EXTRAS] = "[Extras]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_COMFORT_WEATHER] = "[Weather]";
                ORDERED_DEVICE_ITEM_NAMES[(uint)ORDERED_DEVICE_ITEMS.ORDERED_DEVICE_WATCH_MEDIAWALL] = "[MultiDisplay Manager]";
            }
            // Ids in the block exceed int.MaxValue, so the cast yields negative IDs.
            this.devId = (int)id;
            this.Room = room;
            // The uint id boxes to the same key type used above. An id that is in the block but
            // has no enum member gets a null Name.
            this.Name = (string)ORDERED_DEVICE_ITEM_NAMES[id];
        }

        public int ID
        {
            get
            {
                return this.devId;
            }
        }
    }
}
