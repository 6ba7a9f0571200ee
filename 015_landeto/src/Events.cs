// The handlers of the driver's change events.
namespace landeto
{
    public delegate void EventDeviceFirmware();
    public delegate void EventDeviceZigbeeFirmware();
    public delegate void EventDebounce();
}
