// The delegates the announcements agent and its room tiles raise their changes through.
namespace prirador
{
    public delegate void AnnouncementSelectionChangedHandler(Announcement announcement);
    public delegate void AnnouncementChangedHandler(Announcement announcement);
    public delegate void AnnouncementListChangedHandler();
    public delegate void RemoveRoomHandler(int id);
    public delegate void VolumeChangedHandler();
}
