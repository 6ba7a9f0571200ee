/*
 * Wakeup scene agent that turns each scene query or change into a DriverCommand for the driver and
 * parses the XML replies into Wakeup objects or MacroEntry pairs. Calls through DataToDriverEx
 * return a reply string to parse, while those through DataToDriver send without reading one.
 * Messages the driver pushes arrive in OnDataFromDriver and are raised as NewWakeup and
 * WakeupDeleted events. CreateControl builds the panels, each given this agent so it can call back
 * into it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;
using System.Reflection;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace fenmelia
{
	public class Agent : AgentBase
	{
		/// <summary>
		/// Id and name pair for a macro. MacroControl displays Name through its DisplayMember,
		/// matches selections by ID, and adds its own "(None)" entry with ID -1.
		/// </summary>
		public class MacroEntry
		{
			public MacroEntry(int id, string name)
			{
				Name = name;
				ID = id;
			}

			public string Name { get; private set; }

			public int ID { get; private set; }
		}

		/// <summary>
		/// Shared logger, used only for driver messages that fail to parse.
		/// </summary>
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		internal event SelectionChangedEventHandler SelectionChanged;
		internal event NewWakeupEventHandler NewWakeup;
		internal event WakeupDeletedEventHandler WakeupDeleted;

		public Agent() : base("104", "Wakeup", "fenmelia")
		{
		}

		/// <summary>
		/// Builds one event per scene, fetched from the driver on every call. The scene ID is the
		/// event id, so a scene with ID 7 becomes Wakeup7.
		/// </summary>
		public override DriverEventList GetEvents()
		{
			DriverEventList events = new DriverEventList();
			foreach (Wakeup wakeup in GetAllWakeups())
			{
				events.Add(new DriverEvent(wakeup.ID, string.Format("Wakeup{0}", wakeup.ID), string.Format("When wakeup scene '{0}' executes", wakeup.Name)));
			}
			return events;
		}	
	
		internal void FireSelectionChanged(int wakeupID)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(wakeupID);
			}
		}
	
		/// <summary>
		/// The name of the document's first child picks the case: wakeup_added carries a scene
		/// element, and wakeup_deleted carries a sceneid. Null or empty input is ignored. Any
		/// exception from bad XML or a bad number is logged and dropped, so none reaches the
		/// caller.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			if (xml != null && xml != "")
			{
				try
				{
					XmlDocument x = new XmlDocument();
					x.LoadXml(xml);
					string name = x.FirstChild.Name;
					if (name == "wakeup_added")
					{
						XmlNode node = x.SelectSingleNode("//scene");
						if (node != null)
						{
							Wakeup wakeup = new Wakeup();
							wakeup.FromXml(node);
							if (NewWakeup != null)
							{
								NewWakeup(wakeup);
							}
						}
					}
					else if (name == "wakeup_deleted")
					{
						XmlNode node = x.SelectSingleNode("//sceneid");
						if (node != null)
						{
							int id = XmlConvert.ToInt32(node);
							// Ids of zero or below raise no event.
							if (id > 0 && WakeupDeleted != null)
							{
								WakeupDeleted(id);
							}
						}
					}
				}
				catch (Exception e)
				{
					log.Error("Error parsing DataFromDriver", e);
				}
			}
		}

		/// <summary>
		/// Builds a Wakeup from every scene element at any depth of the reply. A null or empty
		/// reply gives an empty list. Malformed XML is not caught here, so the XmlException from
		/// LoadXml reaches the caller.
		/// </summary>
		public ArrayList GetAllWakeups()
		{
			// Create the list to hold the wakeup scene items
			ArrayList wakeups = new ArrayList();
			
			// Make the call to the driver to get the list of wakeup scenes
			DriverCommand cmd = new DriverCommand(0, "GET_WAKEUPSCENE_LIST", "");
			string resultXml = DataToDriverEx(cmd.Data);
			
			// Convert and parse the result xml and fill in the wakeup scene
			// lists from the information found in the xml
			if (resultXml != null && resultXml != "")
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(resultXml);
				// Get all the scenes
				XmlNodeList sceneNodes = doc.SelectNodes("//scene");
				// Add each node
				foreach (XmlNode node in sceneNodes)
				{
					Wakeup wakeup = new Wakeup();
					wakeup.FromXml(node);
					wakeups.Add(wakeup);
				}
			}
			// Return the collection of wakeups
			return wakeups;
		}

		/// <summary>
		/// Returns null when the reply is null or empty.
		/// </summary>
		public Wakeup GetWakeup(int id)
		{
			Wakeup wakeup = null;
			DriverCommand cmd = new DriverCommand(0, "GET_WAKEUPSCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INTEGER", id.ToString());
			string resultXml = DataToDriverEx(cmd.Data);
			
			if (resultXml != null && resultXml != "")
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(resultXml);
				XmlNode node = doc.SelectSingleNode("//scene");
				wakeup = new Wakeup();
				wakeup.FromXml(node);
			}
			return wakeup;
		}

		public void AddWakeup(Wakeup wakeup)
		{
			// The ID is zeroed on the caller's own object before it is serialized. No reply is
			// read, so no new ID comes back from this call.
			wakeup.ID = 0;
			DriverCommand cmd = new DriverCommand(0, "ADD_WAKEUPSCENE", "");
			cmd.AddStaticParameter("WAKEUP_XML", "XML", wakeup.ToXml());
			DataToDriver(cmd.Data);
		}

		public void ModifyWakeup(Wakeup wakeup)
		{
			DriverCommand cmd = new DriverCommand(0, "MODIFY_WAKEUPSCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INTEGER", wakeup.ID.ToString());
			cmd.AddStaticParameter("WAKEUP_XML", "XML", wakeup.ToXml());
			DataToDriver(cmd.Data);
		}

		public void DeleteWakeup(int id)
		{
			DriverCommand cmd = new DriverCommand(0, "DELETE_WAKEUPSCENE", "");
			cmd.AddStaticParameter("SCENE_ID", "INTEGER", id.ToString());
			DataToDriver(cmd.Data);
		}

		public void ExecuteWakeup(int wakeupID, int roomID)
		{
			DriverCommand cmd = new DriverCommand(0, "EXECUTE_WAKEUP", "");
			cmd.AddStaticParameter("SCENE_ID", "INTEGER", wakeupID.ToString());
			cmd.AddStaticParameter("ROOM", "ROOM", roomID.ToString());
			DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// Each macro element is read through its id and name children. An XmlException stops
		/// parsing and the macros read so far are returned, so a bad reply gives a partial or empty
		/// list instead of an error.
		/// </summary>
		public ArrayList GetMacroList()
		{
			var macros = new ArrayList();
			var cmd = new DriverCommand(0, "GET_MACRO_LIST", "");
			string resultXml = DataToDriverEx(cmd.Data);
			if (!string.IsNullOrEmpty(resultXml))
				try
				{
					var doc = new XmlDocument();
					doc.LoadXml(resultXml);
					XmlNodeList macroNodes = doc.SelectNodes("//macro");
					foreach (XmlNode node in macroNodes)
					{
						macros.Add(new MacroEntry(XmlConvert.ToInt32(node.SelectSingleNode("id")), XmlConvert.ToText(node.SelectSingleNode("name"))));
					}
				}
				catch (XmlException)
				{
				}
			return macros;
		}

		#region AgentBase Members

		public override string SmallImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		public override string LargeImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		/// <summary>
		/// Must list the same four types that CreateControl handles, since a type reported here
		/// without a case there gets a null control.
		/// </summary>
		public override bool HasControl(DriverControlType controlType)
		{
			bool hasControl = false;
			switch (controlType)
			{
				case DriverControlType.Commands:
					hasControl = true;
					break;
				case DriverControlType.AgentView:
					hasControl = true;
					break;
				case DriverControlType.Events:
					hasControl = true;
					break;
				case DriverControlType.Navigation:
					hasControl = true;
					break;
				default:
					hasControl = false;
					break;
			}
			return hasControl;
		}

		public override Control CreateControl(DriverControlType controlType)
		{
			Control control = null;
			switch (controlType)
			{
				case DriverControlType.Commands:
					control = new CommandsControl(this);
					break;
				case DriverControlType.AgentView:
					control = new ViewControl(this);
					break;
				case DriverControlType.Events:
					control = new EventsControl(this);
					break;
				case DriverControlType.Navigation:
					control = new NavigationControl(this);
					break;
				default:
					control = null;
					break;
			}
			return control;
		}

		public override bool AllowUserToAdd
		{
			get { return false; }
		}
		#endregion
	}
}
