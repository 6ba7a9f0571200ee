/*
 * Callback signature that reports a Gen3Properties member together with a boolean value.
 */
namespace light_v2
{
	public delegate void PropertyBoolChangedEvent(Gen3Properties prop, bool val);
}
