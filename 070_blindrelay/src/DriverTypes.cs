/*
 * Declares enums of numeric identifiers for connections and a capability, and a delegate carrying
 * a relay count.
 */
namespace blind_relay
{
	internal enum ControlConnection1
	{
		RELAY = 1
	}

	internal enum ControlConnection2
	{
		RELAY_UP = 1,
		RELAY_DOWN = 2
	}

	// ReSharper disable once InconsistentNaming
	internal enum ProxyConnection
	{
		BLIND = 5001
	}

	enum Capability
	{
		can_stop = 0
	}

	public delegate void EventHandlerNumRelaysChanged(byte NumRelays);
}
