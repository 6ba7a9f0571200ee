/*
 * Turns a chosen button and action into a designer command. It builds a PRESS_BUTTON or
 * RELEASE_BUTTON driver command that uses the button's ID as its command ID, its owner ID and its
 * "ID" parameter. That command is reported with a readable name through CodeItemChanged.
 */
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace garlania
{
	public class CommandsControl : CodeItemControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		public CommandsControl(Agent agent) : base(agent)
		{
		}

		protected override void SelectedButtonChanged(Screen screen, Screen.Button button, bool pressed)
		{
			if ((CodeItemChanged != null) && (screen != null) && (button != null))
			{
				string roomName = "all rooms";
				// A RoomID of 0 or less, or one the item manager cannot resolve, is labelled "all
				// rooms".
				if (screen.RoomID > 0)
				{
					SystemItem room = C4System.Instance.ItemManager.ItemFromID(screen.RoomID);
					if (room != null)
						roomName = room.Name;
				}

				string command = pressed ? "PRESS_BUTTON" : "RELEASE_BUTTON";
				string displayName = string.Format("{0} the custom item '{1}' on button '{2}' in {3}",
					pressed ? "Press" : "Release",
					button.Name,
					screen.Name,
					roomName);

				DriverCommand drivercommand = new DriverCommand(button.ID, command, "");
				drivercommand.OwnerId = button.ID;
				drivercommand.OwnerType = "agent";
				drivercommand.AddStaticParameter("ID", "INTEGER", button.ID.ToString());

				CodeItemChanged(CodeItemType.Command, displayName, drivercommand.Data);
			}
		}
	}
}
