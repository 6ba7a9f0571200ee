/*
 * Gives each zone category a fixed display name. A static constructor fills a table with one name
 * for each ZType member before any ZoneType instance is built. Each instance looks up its name
 * once at construction and returns it from ToString, which SecurityZoneInfo.ZoneTypeString uses.
 * For example, ZType.GLASS_BREAK (13) gives "Glass Break".
 */
using System.Collections.Generic;

namespace securitypanel
{
    public class ZoneType
    {
        public enum ZType
        {
            UNKNOWN = 0,
            CONTACT_SENSOR = 1,
            EXTERIOR_DOOR = 2,
            EXTERIOR_WINDOW = 3,
            INTERIOR_DOOR = 4,
            MOTION_SENSOR = 5,
            FIRE = 6,
            GAS = 7,
            CARBON_MONOXIDE = 8,
            HEAT = 9,
            WATER = 10,
            SMOKE = 11,
            PRESSURE = 12,
            GLASS_BREAK = 13,
            GATE = 14,
            GARAGE_DOOR = 15,
            COLD = 16
         }

        /// <summary>
        /// Runs once, before the first instance is built, so the constructor's lookup always sees a
        /// full table.
        /// </summary>
        static ZoneType()
        {
            s_TypeStrings = new Dictionary<ZType, string>();

            s_TypeStrings[ZType.UNKNOWN] = "Unknown";
            s_TypeStrings[ZType.CONTACT_SENSOR] = "Contact Sensor";
            s_TypeStrings[ZType.EXTERIOR_DOOR] = "Exterior Door";
            s_TypeStrings[ZType.EXTERIOR_WINDOW] = "Exterior Window";
            s_TypeStrings[ZType.INTERIOR_DOOR] = "Interior Door";
            s_TypeStrings[ZType.MOTION_SENSOR] = "Motion Sensor";
            s_TypeStrings[ZType.FIRE] = "Fire";
            s_TypeStrings[ZType.GAS] = "Gas";
            s_TypeStrings[ZType.CARBON_MONOXIDE] = "Carbon Monoxide";
            s_TypeStrings[ZType.HEAT] = "Heat";
            s_TypeStrings[ZType.WATER] = "Water";
            s_TypeStrings[ZType.SMOKE] = "Smoke";
            s_TypeStrings[ZType.PRESSURE] = "Pressure";
            s_TypeStrings[ZType.GLASS_BREAK] = "Glass Break";
            s_TypeStrings[ZType.GATE] = "Gate";
            s_TypeStrings[ZType.GARAGE_DOOR] = "Garage Door";
            s_TypeStrings[ZType.COLD] = "Cold";
        }

        public ZoneType(ZType InZoneTypeID)
        {
            this.m_ZoneTypeID = InZoneTypeID;
            // The name is cached at construction; a ZType value with no table entry, such as a
            // cast from an undefined integer, throws KeyNotFoundException here.
            this.m_ZoneTypeString = s_TypeStrings[InZoneTypeID];
        }

        public ZType ZoneTypeID
        {
            get
            {
                return this.m_ZoneTypeID;
            }
        }

        public override string ToString()
        {
            return this.m_ZoneTypeString;
        }
        private readonly ZType m_ZoneTypeID;
        private readonly string m_ZoneTypeString;
        /// <summary>
        /// Shared by all instances and keyed by every ZType member.
        /// </summary>
        static Dictionary<ZType, string> s_TypeStrings;
    }
}
