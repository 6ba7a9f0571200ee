/*
 * Lets a designer edit custom-button screens held by a driver and exposes them as events and
 * commands. Screens are fetched and changed by sending XML driver commands through the base class,
 * and the replies are parsed into Screen objects. After each add, edit or remove request, the
 * matching event is raised so open controls can rebuild. Removing a room from the system also
 * removes that room's screens. Four kinds of designer controls are created here, and each receives
 * this agent.
 */
using System.Collections;

using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace garlania
{
	public class Agent : AgentBase
	{
		/// <summary>
		/// Raised only from SelectedRoom, with the room ID passed to it.
		/// </summary>
		internal event RoomChangedEventHandler SelectedRoomChanged;

		internal event ScreenAddedEventHandler ScreenAdded;
		internal event ScreenRemovedEventHandler ScreenRemoved;
		internal event ScreenEditedEventHandler ScreenEdited;

		public Agent() : base("111", "Custom Buttons", "garlania")
		{
			// Listens for system item removals so that screens belonging to a deleted room get
			// cleaned up.
			C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
		}

		/// <summary>
		/// Builds two driver events per button on every screen, numbered from the button's ID. For
		/// button ID 40 these are event 40, "customButtonEvent40" (pressed), and event 41,
		/// "customButtonEvent41" (released).
		/// </summary>
		public override DriverEventList GetEvents()
		{
			DriverEventList events = new DriverEventList();

			SortedList rooms = GetAllScreens();
			foreach (DictionaryEntry e in rooms)
			{
				ArrayList screenList = e.Value as ArrayList;
				foreach(Screen screen in screenList)
				{
					// each custom button has a "pressed" and "released" event
					foreach(DictionaryEntry b in screen.Buttons)
					{
						Screen.Button button = b.Value as Screen.Button;

						// A RoomID of 0 or less is labelled "any room". A positive ID that the
						// item manager cannot resolve, such as 7, becomes "Unknown room: 7".
						string roomName = "any room";
						if (screen.RoomID > 0)
						{
							SystemItem room = C4System.Instance.ItemManager.ItemFromID(screen.RoomID);
							if (room != null)
								roomName = room.Name;
							else
								roomName = string.Format("Unknown room: {0}", screen.RoomID);
						}

						string displayName = string.Format("When custom button '{0}' on screen '{1}' in {2} is {3}", button.Name, screen.Name, roomName, "pressed");
						string editName = string.Format("When custom button '{0}' on screen '{1}' in {2} is {3}", button.Name, screen.Name, roomName, "released");

						events.Add(new DriverEvent(button.ID, string.Format("customButtonEvent{0}", button.ID), displayName));
						events.Add(new DriverEvent(button.ID + 1, string.Format("customButtonEvent{0}", button.ID + 1), editName));
					}
				}
			}

			return events;
		}

		/// <summary>
		/// Reacts only to Room items. It asks the driver for that room's screens and removes each
		/// one whose RoomID matches, raising ScreenRemoved once per screen.
		/// </summary>
		private void OnItemRemoved(SystemItem item)
		{
			if (item is Room)
			{
				ArrayList screens = GetRoomScreens(item.ID);
				foreach(Screen screen in screens)
				{
					if (screen.RoomID == item.ID)
						RemoveScreen(screen);
				}
			}
		}

		public override void OnDataFromDriver(string xml)
		{
		}

		public override string SmallImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		public override string LargeImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		internal void SelectedRoom(int roomID)
		{
			if (SelectedRoomChanged != null)
				SelectedRoomChanged(roomID);
		}

		/// <summary>
		/// Returns a SortedList whose keys are RoomID and whose values are ArrayLists of Screen, in
		/// the order the reply lists them. A null or empty reply yields an empty list, and
		/// malformed XML makes LoadXml throw.
		/// </summary>
		public SortedList GetAllScreens()
		{
			SortedList screenList = new SortedList();
			DriverCommand command = new DriverCommand("GET_ALL_SCREENS");
			string response = this.DataToDriverEx(command.Data);
			if ((response != null) && (response != ""))
			{
				System.Xml.XmlDocument document = new System.Xml.XmlDocument();
				document.LoadXml(response);
				// "//screen" matches screen elements at any depth of the reply.
				System.Xml.XmlNodeList screenNodes = document.SelectNodes("//screen");
				foreach (System.Xml.XmlNode node in screenNodes)
				{
					Screen screen = new Screen();
					screen.FromXml(node);

					// The first screen seen for a room creates that room's list. Later screens for
					// the same room are appended to it.
					ArrayList a = screenList[screen.RoomID] as ArrayList;
					if (a == null)
					{
						a = new ArrayList();
						screenList[screen.RoomID] = a;
					}

					a.Add(screen);
				}
			}
			return screenList;
		}

		/// <summary>
		/// Same parsing as GetAllScreens, but the reply comes back as a flat list for one room ID.
		/// </summary>
		public ArrayList GetRoomScreens(int roomID)
		{
			ArrayList screenList = new ArrayList();

			DriverCommand command = new DriverCommand("GET_ROOM_SCREENS");
			command.AddStaticParameter("ROOM_ID", "INTEGER", roomID.ToString());

			string response = this.DataToDriverEx(command.Data);
			if ((response != null) && (response != ""))
			{
				System.Xml.XmlDocument document = new System.Xml.XmlDocument();
				document.LoadXml(response);
				System.Xml.XmlNodeList screenNodes = document.SelectNodes("//screen");
				foreach (System.Xml.XmlNode node in screenNodes)
				{
					Screen screen = new Screen();
					screen.FromXml(node);
					screenList.Add(screen);
				}
			}
			return screenList;
		}

		/// <summary>
		/// Sends the screen as XML without reading any reply, then raises ScreenAdded. The event is
		/// raised whatever the driver did with the request.
		/// </summary>
		public void AddScreen(Screen screen)
		{
			DriverCommand command = new DriverCommand("ADD_SCREEN");
			command.AddStaticParameter("SCREEN_XML", "XML", screen.ToXml());
			this.DataToDriver(command.Data);

			if (ScreenAdded != null)
				ScreenAdded(screen);
		}

		public void EditScreen(Screen screen)
		{
			DriverCommand command = new DriverCommand("EDIT_SCREEN");
			command.AddStaticParameter("SCREEN_XML", "XML", screen.ToXml());
			this.DataToDriver(command.Data);

			if (ScreenEdited != null)
				ScreenEdited(screen);
		}

		/// <summary>
		/// Only the room and screen IDs are sent and passed to ScreenRemoved, so listeners cannot
		/// inspect the removed screen.
		/// </summary>
		public void RemoveScreen(Screen screen)
		{
			DriverCommand command = new DriverCommand("REMOVE_SCREEN");
			command.AddStaticParameter("ROOM_ID", "INTEGER", screen.RoomID.ToString());
			command.AddStaticParameter("SCREEN_ID", "INTEGER", screen.ID.ToString());
			this.DataToDriver(command.Data);

			if (ScreenRemoved != null)
				ScreenRemoved(screen.RoomID, screen.ID);
		}

		#region Control Methods

		/// <summary>
		/// Reports exactly the four types that CreateControl can build, so the two switches must be
		/// kept in step.
		/// </summary>
		public override bool HasControl(DriverControlType controlType)
		{
			bool bHasControl = false;
			switch (controlType)
			{
				case DriverControlType.Navigation:
					bHasControl = true;
					break;
				case DriverControlType.View:
					bHasControl = true;
					break;
				case DriverControlType.Events:
					bHasControl = true;
					break;
				case DriverControlType.Commands:
					bHasControl = true;
					break;
				default:
					bHasControl = false;
					break;
			}
			return bHasControl;
		}

		/// <summary>
		/// Returns null for any type that HasControl reports as unsupported.
		/// </summary>
		public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
		{
			System.Windows.Forms.Control newControl = null;
			switch (controlType)
			{
				case DriverControlType.Navigation:
					newControl = new NavigationControl(this);
					break;
				case DriverControlType.View:
					newControl = new ViewControl(this);
					break;
				case DriverControlType.Events:
					newControl = new EventsControl(this);
					break;
				case DriverControlType.Commands:
					newControl = new CommandsControl(this);
					break;
				default:
					newControl = null;
					break;
			}
			return newControl;
		}

		#endregion
	}
}
