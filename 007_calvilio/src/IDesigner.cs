/*
 * Declares delegate signatures for event callbacks; all but two take no arguments.
 */
namespace calvilio
{
    public delegate void AclChanged();

    public delegate void DeviceChanged();

    public delegate void DeviceRemoved();

    public delegate void DomainChanged();

    public delegate void GroupChanged();

    /// <summary>
    /// Passes the item as an untyped object together with an integer device ID.
    /// </summary>
    public delegate void RemoveRoomHandler(object item, int deviceID);

    public delegate void RouteChanged();

    public delegate void ServiceChanged();

    public delegate void SipProxyUpdate(string updateMsg);

    public delegate void ViewSceneSaveHandler();
}
