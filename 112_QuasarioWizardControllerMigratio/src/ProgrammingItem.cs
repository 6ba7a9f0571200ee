using System;

namespace Quasario.Wizard_ControllerMigration
{
    /// <summary>
    /// Used to store the information about an action item in the Programming Tab.
    ///
    /// Example:
    /// 
    /// DisplayString:  "When [Name Of Room]->[Name of Device] Does something"
    /// 
    /// RoomName  :    "Name Of Room"
    /// DeviceName :   "Name of Device"
    /// Action     :   "Does Something"
    /// 
    /// If RoomName is Parsed to be empty, then the string will be formatted as such:
    /// "When [DeviceName] does something".
    /// 
    /// The Format is:
    /// 
    /// "When [RoomName->DeviceName] does something"
    /// 
    /// </summary>
    public class ProgrammingItem
    {
        public string Action = string.Empty;
        public string DeviceName = string.Empty;
        public string RoomName = string.Empty;

        public ProgrammingItem(string DeviceName, string RoomName, string Action)
        {
            if (string.IsNullOrEmpty(DeviceName))
                this.DeviceName = string.Empty;
            else
                this.DeviceName = DeviceName;

            if (string.IsNullOrEmpty(RoomName))
                this.RoomName = string.Empty;
            else
                this.RoomName = RoomName;

            // Only the lowercase "when" is normalised. An action that already holds "When" is used
            // as the heading unchanged.
            this.Action = Action.Replace("when", "When");
        }

        public string FormattedActionString
        {
            get
            {
                // Driver descriptions usually carry their own "When ..." phrase, so the room and
                // device prefix is added only when the action lacks it.
                if (Action.Contains("When"))
                {
                    return Action;
                }
                else if (!string.IsNullOrEmpty(RoomName))
                {

                    if (string.IsNullOrEmpty(DeviceName))
                    {
                        return String.Format("When [{0}] {1}", RoomName, Action);
                    }
                    else
                    {
                        return String.Format("When [{0}->{1}] {2}", RoomName, DeviceName, Action);
                    }
                }
                // With no room, the heading is bracketed by the device name alone. That name is
                // empty if none was given.
                return String.Format("When [{0}] {1}", DeviceName, Action);
            }
        }
    }
}
