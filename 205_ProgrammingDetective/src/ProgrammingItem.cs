/*
 * Stores one device action, with an optional room, and builds a "When ..." display string from it.
 */
using System;

namespace ProgrammingDetective
{
    class ProgrammingItem
    {
        public String FormattedActionString
        {
            get
            {
                // Actions that already contain "When" are returned unchanged. Otherwise, action
                // "is on" for device "Lamp" in room "Kitchen" gives "When Kitchen->Lamp is on".
                if (Action.Contains("When"))
                    return Action;
                if (RoomName != "")
                    return string.Format("When {0}->{1} {2}", RoomName, DeviceName, Action);
                return string.Format("When {0} {1}", DeviceName, Action);
            }
        }

        private String Action = "", DeviceName = "";
        public String RoomName = "";


        public ProgrammingItem(string DeviceName, string RoomName, string Action)
        {
            if (DeviceName == null)
                this.DeviceName = "";
            else
                this.DeviceName = DeviceName;
            // A null room becomes "", which selects the shorter format without a room.
            if (RoomName == null)
                this.RoomName = "";
            else
                this.RoomName = RoomName;
            // Capitalizing every "when" lets the case-sensitive Contains check also catch
            // lowercase input, e.g. "when open" becomes "When open".
            this.Action = Action.Replace("when","When");
        }
    }
}
