// Written for this part: the room driver's small types its files use but do not define.
namespace roomdevice
{
    /// <summary>The Events page's command buttons; TranslatedUserToRoomCommand keys on them.</summary>
    public enum CommandButtonId
    {
        Commands,
        Pulse,
        Start,
        Stop
    }

    /// <summary>What Driver reports as changed to the Properties page.</summary>
    public enum WhichPropetyItemChanged
    {
        ANNOUNCEMENT_DISABLED,
        ANNOUNCEMENT_ENABLED
    }

    public delegate void EventHandlerPropertiesDelegate(WhichPropetyItemChanged whatChanged);
}
