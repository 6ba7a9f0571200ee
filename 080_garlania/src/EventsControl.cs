/*
 * Turns the selected custom button into an event number and a readable title, and passes both to
 * any EventItemChanged subscriber. Pressing and releasing the same button give different numbers,
 * and clearing the selection sends 0 with an empty title.
 */
using System;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace garlania
{
	public class EventsControl : CodeItemControl, IEventControl
	{
		public EventsControl(Agent agent) : base(agent)
		{
		}

    protected override void SelectedButtonChanged(Screen screen, Screen.Button button, bool pressed)
    {
      if (null != EventItemChanged)
      {
        if ((null != screen) && (null != button))
        {
          int eventId = button.ID;

          // The release event is the button ID plus one. Screen.AddButton spaces button IDs two
          // apart, so the two numbers do not collide: ID 3208 gives 3208 when pressed and 3209
          // when released.
          if (!pressed) eventId++;

          string roomName = "any room";

          // A RoomID of 0, or one the item manager cannot resolve, keeps the "any room" wording.
          if (0 < screen.RoomID)
          {
            SystemItem room = C4System.Instance.ItemManager.ItemFromID(screen.RoomID);
            if (null != room) roomName = room.Name;
          }

          string eventTitle = String.Format("When custom item '{0}' on button '{1}' in {2} is {3}", button.Name, screen.Name, roomName, pressed ? "pressed" : "released");

          EventItemChanged(eventId, eventTitle);                       
        }
        else
        {
          // No selection
          EventItemChanged(0, "");
        }
      }
    }

    #region IEventControl Implementation

    public event EventItemChangedEventHandler EventItemChanged;

    #endregion

	}
}
