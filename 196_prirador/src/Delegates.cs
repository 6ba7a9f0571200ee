// Missing piece of the announcements agent, written from its callers (Agent's events, RoomControl's
// events): the delegates the agent and the room tiles raise their changes through.
namespace prirador
{
    public delegate void AnnouncementSelectionChangedHandler(Announcement announcement);
    public delegate void AnnouncementChangedHandler(Announcement announcement);
    public delegate void AnnouncementListChangedHandler();
    public delegate void RemoveRoomHandler(int id);
    public delegate void VolumeChangedHandler();
}
