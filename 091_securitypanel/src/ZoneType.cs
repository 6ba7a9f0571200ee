/*
 * Pairs each zone type code with fixed display text, and keeps one shared ZoneType object per
 * code. ZoneType looks its label up once, in a static table that its static constructor fills.
 * Because that constructor runs before any ZoneType is built, the table is always complete before
 * the first lookup. ZoneTypesList's static constructor creates a ZoneType for each ZType member
 * and hands out that dictionary through AllTypes.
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
		};

		/// <summary>
		/// Holds a label for each of the 17 ZType members; a ZType value outside that set is not a
		/// key here.
		/// </summary>
		static Dictionary<ZType, string> s_TypeStrings = new Dictionary<ZType, string>();
		static ZoneType()
		{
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

		private readonly ZType m_ZoneTypeID;
		private readonly string m_ZoneTypeString;

		/// <summary>
		/// Reads the label once at construction, so ToString needs no lookup; a value missing from
		/// s_TypeStrings makes the indexer throw KeyNotFoundException and no object is created.
		/// </summary>
		public ZoneType(ZType InZoneTypeID)
		{
			m_ZoneTypeID = InZoneTypeID;
			m_ZoneTypeString = s_TypeStrings[InZoneTypeID];
		}

		public ZType ZoneTypeID
		{
			get
			{
				return m_ZoneTypeID;
			}
		}

		public override string ToString()
		{
			return m_ZoneTypeString;
		}
	}


	/// <summary>
	/// Exposes one ZoneType instance per ZType, so callers that read from AllTypes share the same
	/// objects.
	/// </summary>
	class ZoneTypesList
	{
		static private Dictionary<ZoneType.ZType, ZoneType> s_ZoneTypesList = new Dictionary<ZoneType.ZType, ZoneType>();

		/// <summary>
		/// Keys each entry by the same ZType it was built with, so
		/// AllTypes[ZoneType.ZType.GAS].ZoneTypeID is GAS and its ToString() gives "Gas".
		/// </summary>
		static ZoneTypesList()
		{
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

		/// <summary>
		/// Returns the static dictionary itself rather than a copy, so any entry a caller adds or
		/// removes is seen by every other user.
		/// </summary>
		public static Dictionary<ZoneType.ZType, ZoneType> AllTypes
		{
			get
			{
				return s_ZoneTypesList;
			}
		}
	}
}
