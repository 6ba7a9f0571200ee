using System.Windows.Forms;


namespace amp3_ip_quasario {
// a delegate type for Property changes
public delegate void EventHandlerProperty( Property prop, bool fromDriver, object val );


// driver proxy connection IDs
internal enum ProxyConnection {
	AVSWITCH = 5001 
}


/// <summary>
/// Values 1 to 9 name changeable settings; 0 means none.
/// </summary>
public enum Property {
	NOT_DEFINED = 0,
	INPUT_LOCKED_STATE = 1,
	VOLUME_CURVE_TYPE = 2,
	EQ_SETTINGS = 3,
	VOLUME_MAX_LEVEL = 4,
	SHELF_EQ_SETTINGS = 5,
	ROOM_BINDING_NAME = 6,
	FIRMWARE_VERSION = 7,
	GREEN_MODE_ENABLED = 8,
	INPUT_GAIN = 9
}

// volume curve selector 
public enum VolCurveType {
	SPEAKER_POINT = 0,
	LEGACY = 1,
	/// <summary>
	/// DEFAULT shares value 0 with SPEAKER_POINT, so converting 0 back to a name may yield either
	/// member.
	/// </summary>
	DEFAULT = 0,
}
}
