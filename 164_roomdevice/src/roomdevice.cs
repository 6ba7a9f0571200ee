/*
 * Declares two callback signatures, each taking an untyped ArrayList of items.
 */
using System.Collections;

namespace roomdevice
{
    public delegate void RhapsodyMemberPlaylistChanged(ArrayList data);

    public delegate void RhapsodyStationsChanged(ArrayList data);
}
