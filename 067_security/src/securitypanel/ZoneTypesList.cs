/*
 * Keeps one shared ZoneType instance for each ZType member, built once in a static constructor.
 * SecurityZoneInfo reads AllTypes when its type is set from an integer, so every zone of the same
 * type points to the same ZoneType object. Each new ZoneType call makes the runtime run ZoneType's
 * static constructor first, so the name table is filled before any lookup. The class has no access
 * modifier, so it is internal and only code in the same assembly can use it.
 */
using System.Collections.Generic;

namespace securitypanel
{
    class ZoneTypesList
    {

        static ZoneTypesList()
        {
            s_ZoneTypesList = new Dictionary<ZoneType.ZType, ZoneType>();
            s_ZoneTypesList[ZoneType.ZType.UNKNOWN] = new ZoneType(ZoneType.ZType.UNKNOWN);
            s_ZoneTypesList[ZoneType.ZType.CONTACT_SENSOR] = new ZoneType(ZoneType.ZType.CONTACT_SENSOR);
            s_ZoneTypesList[ZoneType.ZType.EXTERIOR_DOOR] = new ZoneType(ZoneType.ZType.EXTERIOR_DOOR);
            s_ZoneTypesList[ZoneType.ZType.EXTERIOR_WINDOW] = new ZoneType(ZoneType.ZType.EXTERIOR_WINDOW);
            s_ZoneTypesList[ZoneType.ZType.INTERIOR_DOOR] = new ZoneType(ZoneType.ZType.INTERIOR_DOOR);
            s_ZoneTypesList[ZoneType.ZType.MOTION_SENSOR] = new ZoneType(ZoneType.ZType.MOTION_SENSOR);
            s_ZoneTypesList[ZoneType.ZType.FIRE] = new ZoneType(ZoneType.ZType.FIRE);
            s_ZoneTypesList[ZoneType.ZType.GAS] = new ZoneType(ZoneType.ZType.GAS);
            s_ZoneTypesList[ZoneType.ZType.CARBON_MONOXIDE] = new ZoneType(ZoneType.ZType.CARBON_MONOXIDE);
            s_ZoneTypesList[ZoneType.ZType.HEAT] = new ZoneType(ZoneType.ZType.HEAT);
            s_ZoneTypesList[ZoneType.ZType.WATER] = new ZoneType(ZoneType.ZType.WATER);
            s_ZoneTypesList[ZoneType.ZType.SMOKE] = new ZoneType(ZoneType.ZType.SMOKE);
            s_ZoneTypesList[ZoneType.ZType.PRESSURE] = new ZoneType(ZoneType.ZType.PRESSURE);
            s_ZoneTypesList[ZoneType.ZType.GLASS_BREAK] = new ZoneType(ZoneType.ZType.GLASS_BREAK);
            s_ZoneTypesList[ZoneType.ZType.GATE] = new ZoneType(ZoneType.ZType.GATE);
            s_ZoneTypesList[ZoneType.ZType.GARAGE_DOOR] = new ZoneType(ZoneType.ZType.GARAGE_DOOR);
            s_ZoneTypesList[ZoneType.ZType.COLD] = new ZoneType(ZoneType.ZType.COLD);
        }

        public static Dictionary<ZoneType.ZType, ZoneType> AllTypes
        {
            get
            {
                // Returns the live dictionary itself, not a copy, so any entry a caller adds,
                // replaces or removes is seen by every later lookup, including
                // SecurityZoneInfo.ZoneTypeInt.
                return s_ZoneTypesList;
            }
        }
        static Dictionary<ZoneType.ZType, ZoneType> s_ZoneTypesList;
    }
}
