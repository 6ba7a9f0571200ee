/*
 * Shared types: a two-value boolean enum, a property-callback delegate, and the properties it can
 * name.
 */
namespace blind_obdanex_zigbee
{
	public enum TrueFalse
	{
		False,
		True
	}

	public delegate void EventHandlerProperty(Property prop, object val);

    public enum Property
    {
        network_channel,
        network_gateway,
        firmware_version,
        mac_address,
        parameters,
        status,
        reflash
    }
}
