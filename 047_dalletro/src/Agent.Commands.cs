/*
 * Builds driver commands for media groups and media sessions, sends them, and returns the raw XML
 * replies. Group commands go through ProcessCmd to this agent's own driver via DataToDriverEx.
 * Session commands go through SendCommandToMediaSessionManager, which reaches the director by
 * reflection. Most senders also hand back the command text through an out parameter, and the two
 * Execute debug dispatchers pick a sender by command name, so a UI can show both request and
 * reply. A few methods parse replies into MediaGroup or MediaRoom objects, and
 * GetPossibleGroupRoomsDict caches its rooms in m_possibleRooms until an item change clears them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace dalletro
{
    public partial class Agent : AgentBase
    {
		/// <summary>
		/// A common function to process a command.
		/// </summary>
		/// <param name="cmd">The command.</param>
		/// <param name="cmdXml">The command XML that was sent.</param>
		/// <returns>XML response to the data to driver connection.</returns>
		private string ProcessCmd(DriverCommand cmd, out string cmdXml)
		{
			// cmdXml reports cmd.Data, which is the same payload ProcessCmd sends, so the caller
			// sees exactly what the driver was given.
			cmdXml = cmd.Data;
			
			// Delegates to the overload without the out parameter, so both share one send path.
			return ProcessCmd(cmd);
		}

		private string ProcessCmd(DriverCommand cmd)
		{
			// Blocking call into the base agent's driver; the driver's reply string is passed back
			// unparsed.
			return base.DataToDriverEx(cmd.Data);
		}

		#region Group Commands
		public string GetGroups(out string cmdXml)
		{
			// Commands with no parameters send only the command name.
			DriverCommand cmd = new DriverCommand("GET_GROUPS");

			return ProcessCmd(cmd, out cmdXml);
		}

		public string GetGroup(int groupId, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_GROUP");
			// Group command parameters use lower-case keys such as group_id, while the session
			// commands further down use upper-case keys such as SESSION_ID.
			cmd.AddStaticParameter("group_id", groupId);

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string AddGroupToSession(int groupId, int sessionId, bool force, out string cmdXml)
        {
			DriverCommand cmd = new DriverCommand("ADD_GROUP_TO_SESSION");
			cmd.AddStaticParameter("group_id", groupId);
			cmd.AddStaticParameter("session_id", sessionId);
			// The force flag is sent as the strings "True" or "False"; SetMuteState sends its flag
			// as the numbers 1 or 0 instead.
			cmd.AddStaticParameter("force", force ? "True" : "False" );

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string RemoveGroupFromSession(int groupId, int sessionId, bool force, out string cmdXml)
        {
			DriverCommand cmd = new DriverCommand("REMOVE_GROUP_FROM_SESSION");
			cmd.AddStaticParameter("group_id", groupId);
			cmd.AddStaticParameter("session_id", sessionId);
			cmd.AddStaticParameter("force", force ? "True" : "False" );

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string GroupOff(int groupId, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GROUP_OFF");
			cmd.AddStaticParameter("group_id", groupId);

			return ProcessCmd(cmd, out cmdXml);
		}

		public string RemoveRoomsFromGroup(int groupId, string roomsList, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("REMOVE_ROOMS_FROM_GROUP");
			cmd.AddStaticParameter("group_id", groupId);
			// roomsList is passed through as one string, without being split or checked, so its
			// format is whatever the driver accepts.
			cmd.AddStaticParameter("rooms", roomsList);

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string AddRoomsToGroup(int groupId, string roomsList, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("ADD_ROOMS_TO_GROUP");
			cmd.AddStaticParameter("group_id", groupId);
			cmd.AddStaticParameter("rooms", roomsList);

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string ReplaceGroupRooms(int groupId, string roomsList, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("REPLACE_GROUP_ROOMS");
			cmd.AddStaticParameter("group_id", groupId);
			cmd.AddStaticParameter("rooms", roomsList);

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string RenameGroup(int groupId, string name, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("RENAME_GROUP");
			cmd.AddStaticParameter("group_id", groupId);
			cmd.AddStaticParameter("name", name);

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string CreateGroup(string name, string roomsList, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("CREATE_GROUP");
			cmd.AddStaticParameter("name", name);
			cmd.AddStaticParameter("rooms", roomsList);

			return ProcessCmd(cmd, out cmdXml);
		}
		/// <summary>
		/// Sends the same CREATE_GROUP command as the overload above but also parses the reply: the
		/// first group element anywhere in it becomes a MediaGroup, and null is returned if there
		/// is no such element. A reply that is not well-formed XML makes LoadXml throw, and the
		/// exception reaches the caller.
		/// </summary>
		public MediaGroup CreateGroup(string name, string roomsList)
		{
			DriverCommand cmd = new DriverCommand("CREATE_GROUP");
			cmd.AddStaticParameter("name", name);
			cmd.AddStaticParameter("rooms", roomsList);
			string responseXml = ProcessCmd(cmd);

			MediaGroup group = null;

			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(responseXml);
			if (xmlDocument.HasChildNodes)
			{
				// "//group" searches the whole document, so the element may sit at any depth.
				XmlNode groupNode = xmlDocument.SelectSingleNode("//group");
				if(groupNode != null)
				{
					group = new MediaGroup(groupNode);
				}
			}

			return group;
		}

		public string ModifyGroup(int groupId, string name, string roomsList, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("MODIFY_GROUP");
			cmd.AddStaticParameter("group_id", groupId);
			cmd.AddStaticParameter("name", name);
			cmd.AddStaticParameter("rooms", roomsList);

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string DeleteGroup(int groupId, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("DELETE_GROUP");
			cmd.AddStaticParameter("group_id", groupId);

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string GetPossibleGroupRooms(out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_POSSIBLE_GROUP_ROOMS");

			return ProcessCmd(cmd, out cmdXml);
		}
		
		public string GetPossibleSessionGroups(int sessionId, string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_POSSIBLE_SESSION_GROUPS");
			cmd.AddStaticParameter("session_id", sessionId);

			return ProcessCmd(cmd, out cmdXml);
		}

		public void ExecuteDebugGroupCommand(string cmd, int groupId, string groupName, string roomsList, int sessionId, bool force, out string cmdXml, out string returnedXml)
		{
			// Both out values start empty, so an unknown command still leaves defined strings for
			// the caller.
			cmdXml = "";
			returnedXml = "";

			// The case labels are driver command names, and each one maps a name to the sender
			// that builds that command; matching is case-sensitive.
			switch(cmd)
			{
				case "GET_GROUPS":
					returnedXml = GetGroups(out cmdXml);
					break;
				case "GET_GROUP":
					returnedXml = GetGroup(groupId, out cmdXml);
					break;
				case "ADD_GROUP_TO_SESSION":
					returnedXml = AddGroupToSession(groupId, sessionId, force, out cmdXml);
					break;
				case "REMOVE_GROUP_FROM_SESSION":
					returnedXml = RemoveGroupFromSession(groupId, sessionId, force, out cmdXml);
					break;
				case "GROUP_OFF":
					returnedXml = GroupOff(groupId, out cmdXml);
					break;
				case "REMOVE_ROOMS_FROM_GROUP":
					returnedXml = RemoveRoomsFromGroup(groupId, roomsList, out cmdXml);
					break;
				case "ADD_ROOMS_TO_GROUP":
					returnedXml = AddRoomsToGroup(groupId, roomsList, out cmdXml);
					break;
				case "REPLACE_GROUP_ROOMS":
					returnedXml = ReplaceGroupRooms(groupId, roomsList, out cmdXml);
					break;
				case "RENAME_GROUP":
					returnedXml = RenameGroup(groupId, groupName, out cmdXml);
					break;
				case "CREATE_GROUP":
					returnedXml = CreateGroup(groupName, roomsList, out cmdXml);
					break;
				case "DELETE_GROUP":
					returnedXml = DeleteGroup(groupId, out cmdXml);
					break;
				case "GET_POSSIBLE_GROUP_ROOMS":
					returnedXml = GetPossibleGroupRooms(out cmdXml);
					break;
				case "GET_POSSIBLE_SESSION_GROUPS":
					returnedXml = GetPossibleSessionGroups(sessionId, cmdXml);
					break;
				case "MODIFY_GROUP":
					returnedXml = ModifyGroup(groupId, groupName, roomsList, out cmdXml);
					break;
				default:
					// An unknown name puts the error text in cmdXml and leaves returnedXml empty.
					cmdXml = "ERROR: Unknown group command.";
					break;
			}
		}
		/// <summary>
		/// Returns the groups keyed by ID, built from the children of the first groups element; a
		/// child whose MediaGroup is not Valid is skipped. An empty reply gives an empty
		/// dictionary, and two valid groups with the same ID make Dictionary.Add throw.
		/// </summary>
		public Dictionary<int, MediaGroup> GetMediaGroupsDictionary()
		{
			Dictionary<int, MediaGroup> mediaGroups = new Dictionary<int, MediaGroup>();
			string cmdXml;
			string responseXml = GetGroups(out cmdXml);
			if (!String.IsNullOrEmpty(responseXml))
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(responseXml);
				if (xmlDocument.HasChildNodes)
				{
					XmlNode groupsNode = xmlDocument.SelectSingleNode("//groups");
					if(groupsNode != null)
					{
						// ChildNodes holds every kind of child node, so non-element children are
						// also passed to MediaGroup and kept only if Valid.
						foreach(XmlNode node in groupsNode.ChildNodes)
						{
							MediaGroup mediaGroup = new MediaGroup(node);
							if( mediaGroup.Valid )
							{
								mediaGroups.Add(mediaGroup.ID, mediaGroup);
							}
						}
					}
				}
			}
			
			return mediaGroups;
		}
		
		public Dictionary<int, MediaRoom> GetPossibleGroupRoomsDict()
		{
			// The lock covers the check, the driver call and the fill. HandleItemChanged therefore
			// can't clear the dictionary halfway through a fill, and a second caller sees a count
			// above zero instead of loading the rooms again.
			lock(m_possibleRooms)
			{
				//Only populate this dictionary once.  if it's empty again due to an items changed event, then it will be populated again
				if( m_possibleRooms.Count > 0 )
					return m_possibleRooms;
				
				string cmdXml;
				// Example: if the reply is empty or holds no valid rooms, the dictionary stays
				// empty and the next call queries the driver again.
				string responseXml = GetPossibleGroupRooms(out cmdXml);
				if (!String.IsNullOrEmpty(responseXml))
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.LoadXml(responseXml);
					if (xmlDocument.HasChildNodes)
					{
						XmlNode roomsNode = xmlDocument.SelectSingleNode("//rooms");
						if(roomsNode != null)
						{
							foreach(XmlNode node in roomsNode.ChildNodes)
							{
								MediaRoom mediaRoom = new MediaRoom(node);
								if( mediaRoom.Valid )
								{
									// Add throws on a duplicate room ID, which leaves the cache
									// holding only the rooms added before it.
									m_possibleRooms.Add(mediaRoom.ID, mediaRoom);
								}
							}
						}
					}
				}
				
				// The shared cached dictionary itself is returned, so callers see it emptied when
				// HandleItemChanged clears it.
				return m_possibleRooms;
			}
		}
		
		public void RefreshGroupList(int groupId)
		{
			// m_navCtrl is set only by CreateControls, so this expects the controls to have been
			// created through CreateControl.
			m_navCtrl.RefreshGroups(groupId);
		}
		
		#endregion
		
		#region Session Commands
		/// <summary>
		/// Session counterpart of ExecuteDebugGroupCommand: muteState, volLevel and navId are used
		/// only by the cases that need them and are ignored otherwise.
		/// </summary>
		public void ExecuteDebugSessionCommand(string cmd, int sessionId, string roomsList, bool muteState, int volLevel, string navId, out string cmdXml, out string returnedXml)
		{
			cmdXml = "";
			returnedXml = "";
			
			switch(cmd)
			{
				case "GET_SESSIONS":
					returnedXml = GetSessions(out cmdXml);
					break;
				case "GET_SESSION":
					returnedXml = GetSessionForId(sessionId, out cmdXml);
					break;
				case "ADD_ROOMS":
					returnedXml = AddRoomsToSession(sessionId, roomsList, out cmdXml);
					break;
				case "ALL_SESSIONS_OFF":
					returnedXml = AllSessionsOff(out cmdXml);
					break;
				case "SESSION_OFF":
					returnedXml = SessionOffForId(sessionId, out cmdXml);
					break;
				case "PULSE_VOL_UP":
					returnedXml = PulseVolumeUp(sessionId, out cmdXml);
					break;
				case "PULSE_VOL_DOWN":
					returnedXml = PulseVolumeDown(sessionId, out cmdXml);
					break;
				case "BEGIN_VOL_SLIDER":
					returnedXml = BeginVolumeSlider(sessionId, volLevel, navId, out cmdXml);
					break;
				case "END_VOL_SLIDER":
					returnedXml = EndVolumeSlider(sessionId, volLevel, navId, out cmdXml);
					break;
				case "SET_VOL_LEVEL":
					returnedXml = SetVolumeLevel(sessionId, volLevel, navId, out cmdXml);
					break;
				case "GET_VOL_LEVEL":
					returnedXml = GetVolumeLevel(sessionId, out cmdXml);
					break;
				case "GET_VOL_SLIDER_STATE":
					returnedXml = GetVolumeSliderState(sessionId, out cmdXml);
					break;
				case "HAS_DISCRETE_MUTE":
					returnedXml = HasDiscreteMute(sessionId, out cmdXml);
					break;
				case "GET_MUTE_STATE":
					returnedXml = GetMuteState(sessionId, out cmdXml);
					break;
				case "SET_MUTE_STATE":
					returnedXml = SetMuteState(sessionId, muteState, out cmdXml);
					break;
				case "TOGGLE_MUTE_STATE":
					returnedXml = ToggleSessionMute(sessionId, out cmdXml);
					break;
				case "GET_SESSION_ROOMS":
					returnedXml = GetSessionRooms(sessionId, out cmdXml);
					break;
				case "REMOVE_ROOMS":
					returnedXml = RemoveRoomsFromSession(sessionId, roomsList, out cmdXml);
					break;
				default:
					// As in the group dispatcher, the error text goes into cmdXml and returnedXml
					// stays empty.
					cmdXml = "ERROR: Unknown session command.";
					break;
			}
		}

		/// <summary>
		/// Calls the controller's non-public CallMethod through reflection, looking it up by the
		/// signature (string, bool, object[]). It passes cmd, false and an argument array that
		/// pairs "iddevice" with 0 and "data" with data. The result is converted with ToString, and
		/// an empty string is returned when no method with that signature exists.
		/// </summary>
		public string SendCommandToDirector(string cmd, string data)
		{
			//CallMethod is not public, so it is invoked through reflection
			MethodInfo m2 = C4System.Instance.Controller.GetType().GetMethod("CallMethod", BindingFlags.Instance | BindingFlags.NonPublic, null, 
																									new Type[] { typeof(string), typeof(bool), typeof(object[]) }, null);
			// GetMethod returns null when no method matches the name, binding flags and parameter
			// types together.
			if( m2 != null)
			{
				return m2.Invoke(C4System.Instance.Controller, new object[] { cmd, false, new object[] { "iddevice", 0, "data", data } }).ToString();
			}
			
			return "";
		}
		
		public string SendCommandToMediaSessionManager(DriverCommand cmd, out string cmdXml)
		{
			// Session commands report ToCommandXml here, while group commands report cmd.Data, so
			// the two kinds of cmdXml differ in form.
			cmdXml = cmd.ToCommandXml();
		
			// "SendToMediaSessionManager" is the controller method name passed through CallMethod,
			// and every session command below is sent this way.
			return SendCommandToDirector("SendToMediaSessionManager", cmdXml);
		}
		
		public string SendCommandToRoom(int roomId, DriverCommand cmd, out string cmdXml)
		{
			// As with the group commands, the room is sent cmd.Data and cmdXml echoes it.
			cmdXml = cmd.Data;
		
			try
			{
				// Any exception from looking up the room or sending to it is caught, and its
				// message is returned in place of a reply.
				return C4System.Instance.ItemManager.RoomFromID(roomId).SendToDeviceEx(cmd.Data);
			}
			catch(Exception e)
			{
				return e.Message;
			}
		}
		
		public string GetSessions(out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_SESSIONS");

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}

		/// <summary>
		/// Convenience overloads like this one discard the command text and return only the reply.
		/// </summary>
		public string GetSessions()
		{
			string cmdXml;
			return GetSessions(out cmdXml);
		}

		public string GetSessionForId(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_SESSION");
			cmd.AddStaticParameter("SESSION_ID", id);

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string AllSessionsOff(out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("ALL_SESSIONS_OFF");

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string AddRoomsToSession(int id, string roomsList, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("ADD_ROOMS");
			cmd.AddStaticParameter("SESSION_ID", id);
			cmd.AddStaticParameter("ROOM_IDS", roomsList);

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string RemoveRoomsFromSession(int id, string roomsList, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("REMOVE_ROOMS");
			cmd.AddStaticParameter("SESSION_ID", id);
			cmd.AddStaticParameter("ROOM_IDS", roomsList);

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string SessionOffForId(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("SESSION_OFF");
			cmd.AddStaticParameter("SESSION_ID", id);

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		//Room Action
		public string GetSessionRooms(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_SESSION_ROOMS");
			cmd.AddStaticParameter("SESSION_ID", id);

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		//Mute Action
		public string ToggleSessionMute(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("TOGGLE_MUTE_STATE");
			cmd.AddStaticParameter("SESSION_ID", id);

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string HasDiscreteMute(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("HAS_DISCRETE_MUTE");
			cmd.AddStaticParameter("SESSION_ID", id);

			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string GetMuteState(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_MUTE_STATE");
			cmd.AddStaticParameter("SESSION_ID", id);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string SetMuteState(int id, bool state, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("SET_MUTE_STATE");
			cmd.AddStaticParameter("SESSION_ID", id);
			// The mute state is sent as 1 for true and 0 for false.
			cmd.AddStaticParameter("MUTE_STATE", state ? 1 : 0);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string SetMuteState(int id, bool state)
		{
			string cmdXml;
			return SetMuteState(id, state, out cmdXml);
		}

		public string HasDiscreteVolume(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("HAS_DISCRETE_VOL");
			cmd.AddStaticParameter("SESSION_ID", id);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string GetVolumeLevel(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_VOL_LEVEL");
			cmd.AddStaticParameter("SESSION_ID", id);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		
		public string PulseVolumeUp(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("PULSE_VOL_UP");
			cmd.AddStaticParameter("SESSION_ID", id);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		public string PulseVolumeUp(int id)
		{
			string cmdXml;
			return PulseVolumeUp(id, out cmdXml);
		}
		public string PulseVolumeDown(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("PULSE_VOL_DOWN");
			cmd.AddStaticParameter("SESSION_ID", id);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		public string PulseVolumeDown(int id)
		{
			string cmdXml;
			return PulseVolumeDown(id, out cmdXml);
		}

		public string PulseSliderVolumeUp(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("PULSE_VOL_SLIDER");
			cmd.AddStaticParameter("SESSION_ID", id);
			// Both slider pulses send PULSE_VOL_SLIDER and differ only in DIRECTION: 1 for up, -1
			// for down.
			cmd.AddStaticParameter("DIRECTION", 1);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		public string PulseSliderVolumeUp(int id)
		{
			string cmdXml;
			return PulseSliderVolumeUp(id, out cmdXml);
		}
		public string PulseSliderVolumeDown(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("PULSE_VOL_SLIDER");
			cmd.AddStaticParameter("SESSION_ID", id);
			cmd.AddStaticParameter("DIRECTION", -1);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		public string PulseSliderVolumeDown(int id)
		{
			string cmdXml;
			return PulseSliderVolumeDown(id, out cmdXml);
		}

		public string SetVolumeLevel(int id, int volume, string navId, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("SET_VOL_LEVEL");
			cmd.AddStaticParameter("SESSION_ID", id);
			cmd.AddStaticParameter("VOL_LEVEL", volume);
			// NAV_ID is added only when navId has text; BeginVolumeSlider and EndVolumeSlider
			// always add it, even when it is null or empty.
			if(!String.IsNullOrEmpty(navId))
				cmd.AddStaticParameter("NAV_ID", navId);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		public string SetVolumeLevel(int id, int volume, string navId)
		{
			string cmdXml;
			return SetVolumeLevel(id, volume, navId, out cmdXml);
		}

		public string BeginVolumeSlider(int id, int volume, string navId, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("BEGIN_VOL_SLIDER");
			cmd.AddStaticParameter("SESSION_ID", id);
			cmd.AddStaticParameter("VOL_LEVEL", volume);
			cmd.AddStaticParameter("NAV_ID", navId);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		public string BeginVolumeSlider(int id, int volume, string navId)
		{
			string cmdXml;
			return BeginVolumeSlider(id, volume, navId, out cmdXml);
		}
		public string EndVolumeSlider(int id, int volume, string navId, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("END_VOL_SLIDER");
			cmd.AddStaticParameter("SESSION_ID", id);
			cmd.AddStaticParameter("VOL_LEVEL", volume);
			cmd.AddStaticParameter("NAV_ID", navId);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		public string EndVolumeSlider(int id, int volume, string navId)
		{
			string cmdXml;
			return EndVolumeSlider(id, volume, navId, out cmdXml);
		}
		public string GetVolumeSliderState(int id, out string cmdXml)
		{
			DriverCommand cmd = new DriverCommand("GET_VOL_SLIDER_STATE");
			cmd.AddStaticParameter("SESSION_ID", id);
			
			return SendCommandToMediaSessionManager(cmd, out cmdXml);
		}
		#endregion
    }
}
