/*
 * Builds a plain-text report of the system's programming. GetProgramming first clears and refills
 * lookup tables from the variable manager, item manager and the site/building/floor/room
 * hierarchy. It then takes every code item, or only those tied to FilterItem, and turns each one
 * into a TreeNode. The node's text is the event description and its child nodes are the command
 * descriptions. The tree is then flattened into indented text in FinalReport, and with a filter
 * set ProgrammingDetails also gets one ProgrammingActions per top-level node. FinalReport and
 * ProgrammingDetails stay empty until GetProgramming has run.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using Quasario.Wizard_ControllerMigration;

namespace Quasario.Wizard_ControllerMigration
{
	internal class ReportGenerator
	{
		/// <summary>
		/// Key in HardCodedProgrammingEventsToNameHT for project-level events, handled in
		/// GetHardCodedAction. An ID of 1 only reaches that path if no variable, device, room or
		/// agent claims it first.
		/// </summary>
		const int DEVICEID_CATEGORY_PROJECT = 1;
		/// <summary>
		/// Holds one root node per handled code item until TreeViewToString turns the whole tree
		/// into text.
		/// </summary>
		private TreeView m_treeview = new TreeView();

		private string m_DirectorIP = string.Empty;
		private String m_DirectorName = string.Empty;

		private string m_SystemPassword = string.Empty;

		private Hashtable DeviceIdToNameHT = new Hashtable();
		private Hashtable DeviceIdToRoomHT = new Hashtable();
		private Hashtable DeviceIdToAgentNameHT = new Hashtable();
		private Hashtable DeviceIdToAgentHT = new Hashtable();
		private Hashtable RoomDeviceIdToRoomNameHT = new Hashtable();
		/// <summary>
		/// Keyed by each variable's UniqueID. GetProgrammingActionForAgentFromIdAndEvent reads it
		/// back with an "agentId:eventId" string key.
		/// </summary>
		private Hashtable DeviceIdToVariableNameHT = new Hashtable();
		private Hashtable HardCodedProgrammingEventsToNameHT = new Hashtable();
		/// <summary>
		/// Devices, agents and rooms by ID, used for "NAME" substitution and for "-&gt;" variable
		/// prefixes. A Hashtable indexer returns null for a missing key, so the null tests on it
		/// below do not throw.
		/// </summary>
		private Hashtable DeviceIdToSystemItem = new Hashtable();

		private string ProjectName = string.Empty;

		private string m_final = string.Empty;

		private SystemItem m_filterItem;

		private ArrayList _ProgrammingDetails = new ArrayList();

		public SystemItem FilterItem
		{
			get
			{
				return m_filterItem;
			}
			set
			{
				m_filterItem = value;
			}
		}

		public string FinalReport
		{
			get
			{
				return m_final;
			}
		}

		public ArrayList ProgrammingDetails
		{
			get { return _ProgrammingDetails; }
		}

		public ReportGenerator()
		{
		}

		public void GetProgramming()
		{
			// The fill methods use Hashtable.Add, which throws ArgumentException on a repeated
			// key, so every table must be empty before it is refilled.
			DeviceIdToAgentHT.Clear();
			DeviceIdToAgentNameHT.Clear();
			DeviceIdToNameHT.Clear();
			DeviceIdToRoomHT.Clear();
			DeviceIdToSystemItem.Clear();
			DeviceIdToVariableNameHT.Clear();
			HardCodedProgrammingEventsToNameHT.Clear();
			RoomDeviceIdToRoomNameHT.Clear();

			ProjectName = C4System.Instance.SystemRoot.Name;

			// Runs before FillOutDeviceToNameHash, so the "Variables" agent entry is already
			// present. An agent whose ID equals VariableManager.VariableAgentID would then make
			// the Add at 260 throw.
			FillOutHardCodedStuff();
			FillOutDeviceToNameHash();

			ArrayList list = null;
			// With a filter, only code items involved with that item are reported
			// (CodeItemsToInclude.Both). The same filter also makes TreeViewToString fill
			// ProgrammingDetails.
			if (m_filterItem != null)
			{
				list = C4System.Instance.CodeItemManager.GetAllCodeItemsInvolvedWith(m_filterItem, CodeItemsToInclude.Both);
			}
			else
			{
				list = C4System.Instance.CodeItemManager.GetAllCodeItems();
			}

            foreach (CodeItem ci in list)
            {
                HandleCodeItem(ci);
            }

			m_final = TreeViewToString(m_treeview);
		}



		private void FillOutHardCodedStuff()
		{
			HardCodedProgrammingEventsToNameHT.Add(DEVICEID_CATEGORY_PROJECT, "Project Loaded");
			// Lets the variable agent's ID resolve to the name "Variables" and route through the
			// agent lookup path.
			DeviceIdToAgentNameHT.Add(VariableManager.VariableAgentID, "Variables");
		}

		private void FillOutDeviceToNameHash()
		{
			// Add Variables to the hash
			ArrayList vars = C4System.Instance.VariableManager.GetVariables(true);
			ArrayList devices = C4System.Instance.ItemManager.GetAllDevices();
			// add agents
			List<SystemAgent> agents = C4System.Instance.ItemManager.Agents;
            SiteList sites = C4System.Instance.SystemRoot.Sites;

			foreach (Variable variable in vars)
			{
				// Items with ID -1 are logged and skipped here and in the device and agent loops
				// below.
				if (variable.VariableID == -1)
				{
					Console.WriteLine(String.Format("ProgrammingDetective : Item With ID == -1 : {0}", variable.Name));
					continue;
				}
				try
				{
					// A repeated UniqueID is caught and ignored, so the first variable's name is
					// kept.
					DeviceIdToVariableNameHT.Add(variable.UniqueID, variable.Name);
				}
				catch (System.ArgumentException)
				{

				}
			}

			foreach (SystemItem device in devices)
			{
				if (device.ID == -1)
				{
					Console.WriteLine(String.Format("ProgrammingDetective : Item With ID == -1 : {0}", device.Name));
					continue;
				}

				// Unlike the variable loop, a repeated device ID is not caught here and throws
				// ArgumentException.
				DeviceIdToNameHT.Add(device.ID, device.Name);
				DeviceIdToSystemItem.Add(device.ID, device);
			}

			foreach (SystemAgent agent in agents)
			{
				if (agent.ID == -1)
				{
					Console.WriteLine(String.Format("ProgrammingDetective : Agent With ID == -1 : {0}", agent.Name));
					continue;
				}
				DeviceIdToAgentNameHT.Add(agent.ID, agent.Name);
				DeviceIdToSystemItem.Add(agent.ID, agent);
				DeviceIdToAgentHT.Add(agent.ID, agent);
			}

			// Sites, buildings, floors and rooms share one name table, so an event source at any
			// level resolves to a name. Rooms also go into DeviceIdToSystemItem, and each device
			// in a room maps to that room's name.
			foreach (Site site in sites)
			{
				RoomDeviceIdToRoomNameHT.Add(site.ID, site.Name);
				foreach (Building building in site.Buildings)
				{
					RoomDeviceIdToRoomNameHT.Add(building.ID, building.Name);
					foreach (Floor floor in building.Floors)
					{
						RoomDeviceIdToRoomNameHT.Add(floor.ID, floor.Name);
						foreach (Room room in floor.Rooms)
						{
							RoomDeviceIdToRoomNameHT.Add(room.ID, room.Name);
							DeviceIdToSystemItem.Add(room.ID, room);

							foreach (SystemItem device in room.Devices)
							{
								if (device.ID == -1)
									continue;
								DeviceIdToRoomHT.Add(device.ID, room.Name);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the header from the source's bare name, the event text after ReplaceText and the
		/// room name. ProgrammingItem then formats the line; for example, device "Light" in room
		/// "Kitchen" with text "turns on" gives "When [Kitchen-&gt;Light] turns on". Text that
		/// already holds "When" is used unchanged.
		/// </summary>
		private void HandleCodeItem(CodeItem ci)
		{
			int DeviceId = ci.EventSource;
			int EventId = ci.EventID;
			string DeviceName = GetDeviceNameWithRoomFromDeviceId(DeviceId);
			string RoomName = "";
			string prog_string = GetProgrammingActionFromDeviceIdAndEvent(DeviceId, EventId);
			prog_string = C4System.Instance.ItemManager.ReplaceText(DeviceId, prog_string);

			if (DeviceIdToRoomHT.Contains(DeviceId))
			{
				RoomName = DeviceIdToRoomHT[DeviceId].ToString();
			}

			ProgrammingItem progItem = new ProgrammingItem(DeviceName, RoomName, prog_string);
			TreeNode tn = new TreeNode();
			tn.Text = progItem.FormattedActionString;
			GetProgrammingStringFromCodeItemNode(ci, ref tn);

			m_treeview.Nodes.Add(tn);
		}


		/// <summary>
		/// Returns only the bare name; the room is added separately by the caller. The tables are
		/// checked in a fixed order (device, variable, agent, location, hard-coded) and the first
		/// match wins. An ID found in none of them gives "UNKNOWN DEVICE".
		/// </summary>
		private string GetDeviceNameWithRoomFromDeviceId(int deviceid)
		{
			string deviceName = "";

			if (DeviceIdToNameHT.ContainsKey(deviceid))
			{
				Console.WriteLine(String.Format("Found it.  {0} is a {1}: {2}", deviceid, "DEVICE", DeviceIdToNameHT[deviceid]));
				deviceName = DeviceIdToNameHT[deviceid].ToString();
			}
			else if (DeviceIdToVariableNameHT.ContainsKey(deviceid))
			{
				Console.WriteLine(String.Format("Found it.  {0} is a {1}: {2}", deviceid, "VARIABLE", DeviceIdToVariableNameHT[deviceid]));
				deviceName = DeviceIdToVariableNameHT[deviceid].ToString();
			}
			else if (DeviceIdToAgentNameHT.ContainsKey(deviceid))
			{
				Console.WriteLine(String.Format("Found it.  {0} is a {1}: {2}", deviceid, "AGENT", DeviceIdToAgentNameHT[deviceid]));
				deviceName = DeviceIdToAgentNameHT[deviceid].ToString();
			}
			else if (RoomDeviceIdToRoomNameHT.ContainsKey(deviceid))
			{
				Console.WriteLine(String.Format("Found it.  {0} is a {1}: {2}", deviceid, "ROOM", RoomDeviceIdToRoomNameHT[deviceid]));
				deviceName = RoomDeviceIdToRoomNameHT[deviceid].ToString();
			}
			else if (HardCodedProgrammingEventsToNameHT.ContainsKey(deviceid))
			{
				Console.WriteLine(String.Format("Found it.  {0} is a {1}: {2}", deviceid, "HARD CODED EVENT", HardCodedProgrammingEventsToNameHT[deviceid]));
				deviceName = HardCodedProgrammingEventsToNameHT[deviceid].ToString();
			}
			else
			{
				Console.WriteLine(String.Format("NOT FOUND.  {0} is a {1}.", deviceid, "UNKNOWN"));
				deviceName = "UNKNOWN DEVICE";
			}

			return deviceName;
		}


		/// <summary>
		/// Tries each kind of source in turn: variable, then device or room driver, then agent,
		/// then hard-coded project event. It falls back to "UNKNOWN EVENT".
		/// </summary>
		private string GetProgrammingActionFromDeviceIdAndEvent(int deviceid, int eventid)
		{
			Variable v = C4System.Instance.VariableManager.GetVariable(deviceid, eventid);
			if (v != null)
			{
				String varname = v.ToString();
				// A name starting with "->" gets its owner's name in front: the system item first,
				// then the agent name. If neither is known, the name is left as it is.
				if (varname.StartsWith("->"))
				{
					if (DeviceIdToSystemItem[deviceid] != null)
					{
						varname = DeviceIdToSystemItem[deviceid].ToString() + varname;
					}
					else if (DeviceIdToAgentNameHT[deviceid] != null)
					{
						varname = DeviceIdToAgentNameHT[deviceid].ToString() + varname;
					}
				}
				return String.Format("When variable  {0}  changes", varname);
			}

			Device device = C4System.Instance.ItemManager.DeviceFromID(deviceid);
			Room room = C4System.Instance.ItemManager.RoomFromID(deviceid);

			if (device != null || room != null)
			{
				object objectInterface = null;
				Device device2 = null;
				Room room2 = null;

				// The driver comes from the cached DeviceIdToSystemItem entry, not from the device
				// or room just fetched. A missing or wrongly typed entry leads to the exception at
				// 405.
				if (device != null)
				{
					device2 = DeviceIdToSystemItem[deviceid] as Device;
				}
				else if (room != null)
				{
					room2 = DeviceIdToSystemItem[deviceid] as Room;
				}
				else
				{
					throw new Exception("Cant Get device or room from deviceid: " + deviceid);
				}

				if (device2 != null)
				{
					objectInterface = device2.Driver;
				}
				else if (room2 != null)
				{
					objectInterface = room2.Driver;
				}
				else
				{
					throw new Exception("Cant Get driver object from deviceid: " + deviceid);
				}

				DriverBase driverbase = objectInterface as DriverBase;
				// A driver that is not a DriverBase, or that has no events, falls through to the
				// "NO EVENT" text at 493.
				if (driverbase != null)
				{
					DriverEventList events = driverbase.Events;
					if (events.Count > 0)
					{

						if (objectInterface is IButtonOwner)
						{
							// The event ID is split into decimal fields. For eventid 5312:
							// button_id = 312/100 = 3, event index = 12%10 = 2, and the tens digit
							// (312/10)%10 = 1 marks tracking. That gives "BTN_ID=6 (when tracking
							// BTN_ID=3)". For 5302 the text reads "BTN_ID=3".
							uint button_id = (uint)((eventid - 5000) / 100);
							DriverEvent driverEvent = events[(eventid % 100) % 10];

							if (driverEvent == null)
							{
								return String.Format("DriverEventList[{0}] is invalid for driver {1}", eventid, deviceid);
							}

							if (driverEvent != null)
							{
								string text;
								// A tens digit of (eventid-5000)/10 equal to 1 or 2 marks the
								// tracking events. Those are reported as BTN_ID 5 (while holding)
								// or 6, with the tracked button noted.
								if (((((eventid - 5000) / 10) % 10 == 1) || (((eventid - 5000) / 10) % 10 == 2)))
								{
									// If Hold or Release event, handle variable swap for BTN_ID
									bool isWhileHolding = ((((eventid - 5000) / 10) % 10) == 2);
									text = driverEvent.RawDescription.Replace("BTN_ID", string.Concat(new object[] { "BTN_ID=", (isWhileHolding ? 5 : 6), " (when tracking BTN_ID=", button_id, ")" }));
								}
								else
								{
									text = driverEvent.RawDescription.Replace("BTN_ID", "BTN_ID=" + button_id);
								}
								return text;
							}
						}
						else if (objectInterface is ILightProxy)
						{

							// Five event IDs per button, starting above 5000. Eventid 5003 gives 0
							// (Top), 5005 gives 1-1 = 0 (Top), 5006 gives 1 (Bottom) and 5011
							// gives 2 (Toggle). Eventid 5000 gives -1, so no name is set.
							int buttonIdCalculation = ((eventid - 5000) / 5);
							buttonIdCalculation = ((eventid - 5000) % 5 == 0) ? (buttonIdCalculation - 1) : buttonIdCalculation;
							// Handles event number mapping when Single/Multi/+Toggle options are added.
							int modifiedEventId = (((eventid % 10) < events.Count) ? ((eventid % 10)) : (eventid % 10) - (events.Count - 1));
							DriverEvent driverEvent = events[modifiedEventId];

							if (driverEvent == null)
							{
								return String.Format("DriverEventList[{0}] is invalid for driver {1}", eventid, deviceid);
							}
							string buttonName = "";
							// Values outside 0–2 leave buttonName empty, so BTN_NAME is replaced
							// with nothing.
							switch (buttonIdCalculation)
							{
								case 0:
									{
										buttonName = "Top";
										break;
									}
								case 1:
									{
										buttonName = "Bottom";
										break;
									}
								case 2:
									{
										buttonName = "Toggle";
										break;
									}
							}
							return driverEvent.RawDescription.Replace("BTN_NAME", buttonName);
						}
						else
						{
							// Other drivers index events by the full event ID. For a room, the
							// room name is inserted after each "When " in the description.
							DriverEvent driverEvent = events[eventid];
							if (driverEvent != null)
							{
								string RawDescription = driverEvent.RawDescription;
								if (room != null)
								{
									RawDescription = RawDescription.Replace("When ", string.Format("When {0} ", room.Name));
								}
								return RawDescription;
							}
						}
					}
				}
				return String.Format("NO EVENT: {0} FOR DRIVER: {1}", eventid, deviceid);
			}
			else if (DeviceIdToAgentNameHT.ContainsKey(deviceid))
			{
				// The agent ID is passed as a string and parsed back to an int by the callee.
				return GetProgrammingActionForAgentFromIdAndEvent(deviceid.ToString(), eventid);
			}
			else if (HardCodedProgrammingEventsToNameHT.ContainsKey(deviceid))
			{
				return GetHardCodedAction(deviceid, eventid);
			}

			return String.Format("UNKNOWN EVENT: {0}", eventid);
		}

		private string GetProgrammingActionForAgentFromIdAndEvent(string deviceid, int eventid)
		{
			int agentId = 0;
			if (int.TryParse(deviceid, out agentId))
			{
				// Variable-agent events are named from the variable table, using a key built as
				// "agentId:eventId". Other agents take their text from AgentBase.GetEvents,
				// indexed by event ID.
				if (agentId == VariableManager.VariableAgentID)
				{
					return String.Format("When the variable  {0}  changes", DeviceIdToVariableNameHT[String.Format("{0}:{1}", deviceid, eventid.ToString())]);
				}

				SystemAgent sa = DeviceIdToAgentHT[agentId] as SystemAgent;
				AgentBase agent = sa.Agent as AgentBase;
				DriverEventList events = agent.GetEvents();
				if (events.Count > 0)
				{
					DriverEvent driverEvent = events[eventid];
					if (driverEvent != null)
					{
						return driverEvent.RawDescription;
					}
				}
			}

			return String.Format("UNKNOWN AGENT EVENT: {0}", eventid);
		}

		private string GetHardCodedAction(int deviceid, int eventid)
		{
			// Only the project category with event IDs 1 to 3 is recognised. Anything else gives
			// "UNKNOWN HARD CODED EVENT".
			if (deviceid == DEVICEID_CATEGORY_PROJECT)
			{
				switch (eventid)
				{
					case 1:
						{
							return String.Format("When the project \"{0}\" loads", ProjectName);
						}
					case 2:
						{
							return String.Format("When media scanning starts", ProjectName);
						}
					case 3:
						{
							return String.Format("When media scanning completes", ProjectName);
						}
				}
			}
			return "UNKNOWN HARD CODED EVENT";
		}

		/// <summary>
		/// Makes a node for Ci's description, with "NAME" replaced by the item's name, the agent
		/// name or "UNKNOWN". It then makes a node for each direct child and recurses with each
		/// grandchild, so the whole subtree is built.
		/// </summary>
		private void GetProgrammingStringFromCodeItemNode(CodeItem Ci, ref TreeNode Parent)
		{
			string desc = "";

			// A null or empty description leaves desc empty, so Ci gets no node of its own.
			if (Ci.Description != null && Ci.Description.Length > 0)
			{
				desc = C4System.Instance.ItemManager.ReplaceText(Ci.DeviceID, Ci.Description);
			}
			if (desc.Contains("NAME"))
			{
				if (DeviceIdToSystemItem[Ci.DeviceID] == null)
				{
					if (DeviceIdToAgentNameHT[Ci.DeviceID] != null)
					{
						desc = desc.Replace("NAME", DeviceIdToAgentNameHT[Ci.DeviceID].ToString());
					}
					else
					{
						desc = desc.Replace("NAME", ("UNKNOWN"));
					}
				}
				else
				{
					desc = desc.Replace("NAME", DeviceIdToSystemItem[Ci.DeviceID].ToString());
				}
			}

			TreeNode New = new TreeNode();
			New.Text = desc;
			foreach (CodeItem child in Ci.CodeItems)
			{
				desc = C4System.Instance.ItemManager.ReplaceText(child.DeviceID, child.Description);
				if (desc.Contains("NAME"))
				{
					if (DeviceIdToSystemItem[child.DeviceID] == null)
					{
						if (DeviceIdToAgentNameHT[child.DeviceID] != null)
						{
							desc = desc.Replace("NAME", DeviceIdToAgentNameHT[child.DeviceID] as string);
						}
						else
						{
							Console.WriteLine(String.Format("Unable to get name of item with id ({0})", child.DeviceID));
							desc = desc.Replace("NAME", ("UNKNOWN"));
						}
					}
					else
					{
						desc = desc.Replace("NAME", DeviceIdToSystemItem[child.DeviceID].ToString());
					}
				}

				TreeNode child_tn = new TreeNode();
				child_tn.Text = desc;

				foreach (CodeItem childItem in child.CodeItems)
				{
					GetProgrammingStringFromCodeItemNode(childItem, ref child_tn);
				}

				// When Ci has no text, its children go straight under Parent, which removes one
				// empty level from the tree.
				if (string.IsNullOrEmpty(New.Text))
				{
					Parent.Nodes.Add(child_tn);
				}
				else
				{
					New.Nodes.Add(child_tn);
				}
			}

			// Ci's own node is added after its children are attached, and only if it has text.
			if (!string.IsNullOrEmpty(New.Text))
				Parent.Nodes.Add(New);
		}

		private string TreeViewToString(TreeView Tree)
		{
			string Buffer = "";
			foreach (TreeNode node in Tree.Nodes)
			{
				string item = TreeViewItemToString(node, 0);
				Buffer += item;

				if (m_filterItem != null)
				{
					ProgrammingActions action = new ProgrammingActions();
					action.Event = node.Text;
					// Root nodes have no indentation, so removing the header length plus 2 for
					// "\r\n" leaves only the command lines. For example, "When [Kitchen] X\r\n
					// Turn on\r\n" gives " Turn on\r\n". Device is left empty.
					action.Commands += item.Remove(0, node.Text.Length + 2);

					_ProgrammingDetails.Add(action);
				}
			}
			return Buffer;
		}

		/// <summary>
		/// Writes the node's text indented by one space per depth level, then recurses into child
		/// TreeNodes with NumTabs+1. A child that is a string gets one " -&gt;" for each level,
		/// counting its own.
		/// </summary>
		private static string TreeViewItemToString(TreeNode TVI, int NumTabs)
		{
			string Buffer = "";
			for (int i = 0; i < NumTabs; i++)
			{
				Buffer += " ";
			}
			Buffer = Buffer + TVI.Text + "\r\n";

			foreach (object o in TVI.Nodes)
			{
				string Child = string.Empty;
				if (o is TreeNode)
				{
					Child += TreeViewItemToString(o as TreeNode, NumTabs + 1);
				}
				else if (o is String)
				{
					for (int i = 0; i < NumTabs + 1; i++)
					{
						Child += " ->";
					}
					Child += o + "\r\n";
				}
				Buffer += Child;
			}
			return Buffer;
		}

	}



}
