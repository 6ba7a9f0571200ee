/*
 * Acts as the agent side of a driver for wakeup/goodnight scenes: it sends DriverCommand XML
 * through DataToDriverEx or DataToDriver and parses the XML replies into scenes, lights, blinds,
 * media sources and thermostat modes. GetScenes fetches the scene list once and caches it in
 * m_scenes. After that, OnDataFromDriver keeps the cache current from scene_added, scene_modified
 * and scene_deleted notifications and raises the matching events for the UI controls. AddScene,
 * ModifyScene and DeleteScene only send requests and never touch the cache themselves. The three
 * small info classes hold parsed items and compare and hash by ID alone.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace lanveren
{
	/// <summary>
	/// A media source or item parsed from a driver reply. It displays as its Name, and equality
	/// uses ID only, so two entries with ID 3 but different names are equal.
	/// </summary>
	public class MediaInfo
	{
		public int ID { get; set; }
		public string Type { get; set; }
		public string Name { get; set; }

		public MediaInfo(int id, string type, string name)
		{
			ID = id;
			Type = type;
			Name = name;
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// For null or another runtime type this falls back to object reference equality, which
		/// gives false. Otherwise only ID decides, and Type and Name are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != GetType())
			{
				return base.Equals(obj);
			}
			
			MediaInfo other = (MediaInfo)obj;
			if (other.ID != ID)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hashing by ID matches Equals, so instances behave consistently as dictionary keys or in
		/// set lookups.
		/// </summary>
		public override int GetHashCode()
		{
			return ID;
		}
	}

	/// <summary>
	/// A light entry from GET_VISIBLE_LIGHT_DEVICES that displays as "id:type", so ID 12 with type
	/// "dimmer" shows as "12:dimmer". Equality and hashing use ID only.
	/// </summary>
	public class LightInfo
	{
		public int ID { get; set; }
		public string Type { get; set; }

		public LightInfo(int id, string type)
		{
			ID = id;
			Type = type;
		}

		public override string ToString()
		{
			return ID.ToString() + ":" + Type;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return base.Equals(obj);
			}

			LightInfo other = (LightInfo)obj;
			if (other.ID != ID)
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return ID;
		}
	}
	
	/// <summary>
	/// A blind entry from GET_VISIBLE_BLIND_DEVICES with the same "id:type" display and ID-only
	/// equality as LightInfo.
	/// </summary>
	public class BlindInfo
	{
		public int ID { get; set; }
		public string Type { get; set; }

		public BlindInfo(int id, string type)
		{
			ID = id;
			Type = type;
		}

		public override string ToString()
		{
			return ID.ToString() + ":" + Type;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return base.Equals(obj);
			}

			BlindInfo other = (BlindInfo)obj;
			if (other.ID != ID)
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return ID;
		}
	}

	public class Agent : AgentBase
	{
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// The cached scene list. Null means it has not been fetched yet or was cleared by
		/// Initialize, and OnDataFromDriver treats that state as a reason to ignore notifications.
		/// </summary>
		private List<Scene> m_scenes;
		private Scene m_currentScene;

		public enum ConditionalState
		{
			ALL_WAKEUPS_ENABLED = 1,
			ALL_WAKEUPS_DISABLED = 2,
			WAKEUP_ENABLED = 3,
			WAKEUP_DISABLED = 4,
		}

		/// <summary>
		/// Every conditional built here uses this value both as its identifier and as its ID
		/// parameter.
		/// </summary>
		private const int AGENT_CONDITIONAL_ID = 0;

		public event SceneAddedEventHandler SceneAdded;
		public event SceneModifiedEventHandler SceneModified;
		public event SceneDeletedEventHandler SceneDeleted;
		public event CurrentSceneChangedEventHandler CurrentSceneChanged;

		public Agent() : base("63E59C99-9299-4624-AA91-EC3B49EBB844", "Wakeup/Goodnight", "lanveren")
		{
		}

		/// <summary>
		/// Clearing the cache makes the next GetScenes call refetch from the driver.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			m_scenes = null;
			m_currentScene = null;
		}

		public Scene CurrentScene
		{
			get { return m_currentScene; }
			// CurrentSceneChanged is raised only when the value actually differs, so assigning the
			// same scene twice notifies only once.
			set
			{
				if (m_currentScene != value)
				{
					m_currentScene = value;
					if (CurrentSceneChanged != null)
					{
						CurrentSceneChanged(m_currentScene);
					}
				}
			}
		}

		public override string SmallImage
		{
			get { return @"devices_sm\c4.gif"; }
		}

		public override string LargeImage
		{
			get { return @"devices_sm\c4.gif"; }
		}

		public override DriverEventList GetEvents()
		{
			return new DriverEventList();
		}

		/// <summary>
		/// This must stay in step with CreateControl: the five types answered true here are exactly
		/// the ones it builds, and any other type gets false here and null there.
		/// </summary>
		public override bool HasControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.View:
				case DriverControlType.Navigation:
				case DriverControlType.Commands:
				case DriverControlType.Events:
				case DriverControlType.Conditionals:
					return true;
				default:
					return false;
			}
		}

		public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
		{
			System.Windows.Forms.Control ctrl;
			switch (controlType)
			{
				case DriverControlType.View:
					ctrl = new ViewControl(this);
					break;
				case DriverControlType.Navigation:
					ctrl = new NavigationControl(this);
					break;
				case DriverControlType.Commands:
					ctrl = new CommandsControl(this);
					break;
				case DriverControlType.Events:
					ctrl = new EventsControl(this);
					break;
				case DriverControlType.Conditionals:
					ctrl = new ConditionalsControl(this, CodeItemType.Conditional);
					break;
				default:
					ctrl = null;
					break;
			}

			return ctrl;
		}

		public override void OnDataFromDriver(string xml)
		{
			if (string.IsNullOrEmpty(xml) == false)
			{
				try
				{
					// Notifications are changes to the cached list, so before GetScenes has loaded
					// it there is nothing to update. The later full fetch will include the change
					// anyway.
					if (m_scenes == null)
					{
						return;
					}

					var doc = new XmlDocument();
					doc.LoadXml(xml);
					var docRoot = doc.FirstChild;
					// The name of the first node selects which kind of notification this is.
					var eventName = docRoot.Name;
					if (eventName == "scene_added")
					{
						var sceneNode = doc.SelectSingleNode("//scene");
						if (sceneNode != null)
						{
							var scene = new Scene();
							scene.FromXml(sceneNode);
							m_scenes.Add(scene);
							if (SceneAdded != null)
							{
								SceneAdded(scene);
							}
						}
					}
					else if (eventName == "scene_modified")
					{
						var sceneNode = doc.SelectSingleNode("//scene");
						if (sceneNode != null)
						{
							var scene = new Scene();
							scene.FromXml(sceneNode);
							// The scene is matched by Id, and the parsed copy is handed to the
							// cached instance's Modify, so controls holding that same object stay
							// bound to it. An unknown Id is ignored.
							foreach (var sceneInList in m_scenes)
							{
								if (sceneInList.Id == scene.Id)
								{
									sceneInList.Modify(scene);
									if (SceneModified != null)
									{
										SceneModified(sceneInList);
									}
									break;
								}
							}
						}
					}
					else if (eventName == "scene_deleted")
					{
						var sceneNode = doc.SelectSingleNode("//sceneid");
						if (sceneNode != null)
						{
							int deletedSceneId = Convert.ToInt32(sceneNode.InnerText);
							foreach (var sceneInList in m_scenes)
							{
								if (sceneInList.Id == deletedSceneId)
								{
									// Breaking right after Remove is required, because continuing
									// a foreach over a List that has just been changed would throw
									// InvalidOperationException.
									m_scenes.Remove(sceneInList);
									if (SceneDeleted != null)
									{
										SceneDeleted(sceneInList);
									}
									break;
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					// Any parse failure, including a non-numeric sceneid, is logged and swallowed
					// instead of reaching the caller.
					log.Error("Error parsing DataFromDriver", e);
				}
			}
		}

		/// <summary>
		/// The driver is asked only when the scene has a room (RoomId &gt; 0); otherwise an empty
		/// list comes back with no round trip. The root must be named exactly
		/// visible_blind_devices, while child item names match case-insensitively.
		/// </summary>
		public List<BlindInfo> GetVisibleBlindsForScene(Scene scene)
		{
			var visibleBlindList = new List<BlindInfo>();
			if (scene.RoomId > 0)
			{
				var command = new DriverCommand("GET_VISIBLE_BLIND_DEVICES");
				command.AddStaticParameter("SCENEID", scene.Id);
				string driverResponse = DataToDriverEx(command.Data);
				if (driverResponse.Length > 0)
				{
					XmlDocument barqueryDoc = new XmlDocument();
					barqueryDoc.LoadXml(driverResponse);

					XmlNode rootNode = barqueryDoc.FirstChild;
					if ((rootNode.Name.CompareTo("visible_blind_devices") == 0) && (rootNode.HasChildNodes))
					{
						foreach (XmlNode infoNode in rootNode.ChildNodes)
						{
							if (string.Compare(infoNode.Name, "item", true) == 0)
							{
								XmlNode idNode = infoNode.Attributes.GetNamedItem("id");
								int id = 0;
								// TryParse leaves id at 0 when the attribute is not a number, so
								// "7" gives 7 and "x" gives 0.
								int.TryParse(idNode.Value, out id);
								string type = infoNode.Attributes.GetNamedItem("type").Value;
								visibleBlindList.Add(new BlindInfo(id, type));
							}
						}
					}
				}
			}
			return visibleBlindList;
		}

		/// <summary>
		/// Uses the same protocol as GetVisibleBlindsForScene, but with GET_VISIBLE_LIGHT_DEVICES
		/// and a visible_light_devices root.
		/// </summary>
		public List<LightInfo> GetVisibleLightsForScene(Scene scene)
		{
			List<LightInfo> visibleLightList = new List<LightInfo>();
			if (scene.RoomId > 0)
			{
				DriverCommand command = new DriverCommand("GET_VISIBLE_LIGHT_DEVICES");
				command.AddStaticParameter("SCENEID", scene.Id);
				string driverResponse = DataToDriverEx(command.Data);
				if (driverResponse.Length > 0)
				{
					XmlDocument barqueryDoc = new XmlDocument();
					barqueryDoc.LoadXml(driverResponse);

					XmlNode rootNode = barqueryDoc.FirstChild;
					if ((rootNode.Name.CompareTo("visible_light_devices") == 0) && (rootNode.HasChildNodes))
					{
						foreach (XmlNode infoNode in rootNode.ChildNodes)
						{
							if (string.Compare(infoNode.Name, "item", true) == 0)
							{
								XmlNode idNode = infoNode.Attributes.GetNamedItem("id");
								int id = 0;
								Int32.TryParse(idNode.Value, out id);
								string type = infoNode.Attributes.GetNamedItem("type").Value;

								visibleLightList.Add(new LightInfo(id, type));
							}
						}
					}
				}
			}
			return visibleLightList;
		}

		/// <summary>
		/// Needs a source and a positive room. The source's Type and ID, together with the room,
		/// select which items the driver returns.
		/// </summary>
		public List<MediaInfo> GetItemsForMediaSource(MediaInfo msi, int roomId)
		{
			List<MediaInfo> mediaInfoList = new List<MediaInfo>();
			if ((msi != null) && (roomId > 0))
			{
				DriverCommand command = new DriverCommand("GET_MEDIA_ITEMS_FOR_SOURCE");
				command.AddStaticParameter("TYPE", "STRING", msi.Type);
				command.AddStaticParameter("ROOMID", roomId);
				command.AddStaticParameter("ID", msi.ID);
				string driverResponse = DataToDriverEx(command.Data);
				if (driverResponse.Length > 0)
				{
					XmlDocument barqueryDoc = new XmlDocument();
					barqueryDoc.LoadXml(driverResponse);

					XmlNode rootNode = barqueryDoc.FirstChild;
					if ((rootNode.Name.CompareTo("media_items") == 0) && (rootNode.HasChildNodes))
					{
						// Items carry no type of their own, so every item takes the root's type
						// attribute. For example, a root type of "playlist" gives each MediaInfo
						// the Type "playlist".
						string type = rootNode.Attributes.GetNamedItem("type").Value;

						foreach (XmlNode infoNode in rootNode.ChildNodes)
						{
							if (string.Compare(infoNode.Name, "item", true) == 0)
							{
								XmlNode idNode = infoNode.Attributes.GetNamedItem("id");
								int id = 0;
								Int32.TryParse(idNode.Value, out id);
								string name = infoNode.Attributes.GetNamedItem("name").Value;

								mediaInfoList.Add(new MediaInfo(id, type, name));
							}
						}
					}
				}
			}

			return mediaInfoList;
		}

		/// <summary>
		/// Always requests TYPE ALL, and returns each source element under a media_sources root
		/// with its own id, type and name.
		/// </summary>
		public List<MediaInfo> GetAllMediaSources(int roomId)
		{
			List<MediaInfo> mediaInfoList = new List<MediaInfo>();
			if (roomId > 0)
			{
				DriverCommand command = new DriverCommand("GET_MEDIA_SOURCES");
				command.AddStaticParameter("TYPE", "STRING", "ALL");
				command.AddStaticParameter("ROOMID", roomId);
				string driverResponse = DataToDriverEx(command.Data);
				if (driverResponse.Length > 0)
				{
					XmlDocument barqueryDoc = new XmlDocument();
					barqueryDoc.LoadXml(driverResponse);

					XmlNode rootNode = barqueryDoc.FirstChild;
					if ((rootNode.Name.CompareTo("media_sources") == 0) && (rootNode.HasChildNodes))
					{

						foreach (XmlNode infoNode in rootNode.ChildNodes)
						{
							if (string.Compare(infoNode.Name, "source", true) == 0)
							{
								XmlNode idNode = infoNode.Attributes.GetNamedItem("id");
								int id = 0;
								int.TryParse(idNode.Value, out id);
								string type = infoNode.Attributes.GetNamedItem("type").Value;
								string name = infoNode.Attributes.GetNamedItem("name").Value;

								mediaInfoList.Add(new MediaInfo(id, type, name));
							}
						}
					}
				}
			}

			return mediaInfoList;
		}

		/// <summary>
		/// Uses CurrentScene's RoomId, so CurrentScene must be set before this is called. The text
		/// of each mode element becomes one entry.
		/// </summary>
		public List<string> GetThermostatModes()
		{
			List<string> modesList = new List<string>();

			DriverCommand command = new DriverCommand("GET_TEMPERATURE_MODES");
			command.AddStaticParameter("TYPE", "STRING", "ALL");
			command.AddStaticParameter("ROOMID", m_currentScene.RoomId);
			string driverResponse = DataToDriverEx(command.Data);
			if (driverResponse.Length > 0)
			{
				XmlDocument barqueryDoc = new XmlDocument();
				barqueryDoc.LoadXml(driverResponse);

				XmlNode rootNode = barqueryDoc.FirstChild;
				if ((rootNode.Name.CompareTo("temperature_modes") == 0) && (rootNode.HasChildNodes))
				{
					foreach (XmlNode infoNode in rootNode.ChildNodes)
					{
						if (string.Compare(infoNode.Name, "mode", true) == 0)
						{
							modesList.Add(infoNode.InnerText);
						}
					}
				}
			}

			return modesList;
		}

		/// <summary>
		/// Reads the active attribute of status/hospitality_mode. A non-zero integer, or "true" in
		/// any letter case, gives true, so "1" and "TRUE" yield true while "0", "false" or "yes"
		/// yield false. A missing node, missing attribute or empty reply gives false.
		/// </summary>
		public bool CheckForHospitalityAgent()
		{
			bool hospitalityAgentInstalled = false;

			var command = new DriverCommand("GET_AGENT_STATUS");
			string driverResponse = DataToDriverEx(command.Data);
			if (string.IsNullOrEmpty(driverResponse) == false)
			{
				XmlDocument barqueryDoc = new XmlDocument();
				barqueryDoc.LoadXml(driverResponse);

				XmlNode rootNode = barqueryDoc.FirstChild;
				if (rootNode.Name.CompareTo("status") == 0)
				{
					var hmNode = rootNode.SelectSingleNode("hospitality_mode");
					if (hmNode != null)
					{
						var activeNode = hmNode.Attributes.GetNamedItem("active");
						if (activeNode != null)
						{
							int values = 0;
							if (int.TryParse(activeNode.Value, out values))
							{
								if (values != 0)
								{
									hospitalityAgentInstalled = true;
								}
							}
							else if (string.Compare(activeNode.Value, "true", true) == 0)
							{
								hospitalityAgentInstalled = true;
							}
						}
					}
				}
			}
			return hospitalityAgentInstalled;
		}

		/// <summary>
		/// Fetches once and caches the result, even when it is empty. Later calls return the same
		/// list instance, which OnDataFromDriver then changes in place.
		/// </summary>
		public List<Scene> GetScenes()
		{
			if (m_scenes == null)
			{
				m_scenes = new List<Scene>();
				var command = new DriverCommand("GET_WAKEUPGOODNIGHTSCENE_LIST");
				var driverResponse = DataToDriverEx(command.Data);
				if (string.IsNullOrEmpty(driverResponse) == false)
				{
					var doc = new XmlDocument();
					doc.LoadXml(driverResponse);
					var sceneNodeList = doc.SelectNodes("//scene");
					foreach (XmlNode node in sceneNodeList)
					{
						var scene = new Scene();
						scene.FromXml(node);
						m_scenes.Add(scene);
					}
				}
			}
			return m_scenes;
		}

		/// <summary>
		/// Only sends the request. m_scenes grows when the driver reports scene_added through
		/// OnDataFromDriver.
		/// </summary>
		public void AddScene(Scene scene)
		{
			var command = new DriverCommand("ADD_WAKEUPGOODNIGHTSCENE");
			command.AddStaticParameter("scene", scene.ToXml());
			DataToDriverEx(command.Data);
		}

		/// <summary>
		/// Like AddScene, this and DeleteScene only send a request. The cache changes only when the
		/// driver sends its scene_modified or scene_deleted notification.
		/// </summary>
		public void ModifyScene(Scene scene)
		{
			var command = new DriverCommand("MODIFY_WAKEUPGOODNIGHTSCENE");
			command.AddStaticParameter("scene", scene.ToXml());
			DataToDriver(command.Data);
		}

		public void DeleteScene(Scene scene)
		{
			var command = new DriverCommand("DELETE_WAKEUPGOODNIGHTSCENE");
			command.AddStaticParameter("sceneid", scene.Id);
			DataToDriver(command.Data);
		}
		
		/// <summary>
		/// Builds conditional XML named after the enum member, such as WAKEUP_ENABLED. With sceneID
		/// 5 and roomID 3 it gets OwnerType agent, OwnerId 5, ID=0 and ROOMID=3. With roomID 0 it
		/// has no owner and only ID=0. With sceneID 0 and roomID 3 it has ROOMID but no owner.
		/// </summary>
		internal string BuildConditionalForState(ConditionalState state, string description, int sceneID = 0, int roomID = 0)
		{
			var conditional = new DriverConditional(AGENT_CONDITIONAL_ID, state.ToString(), description);

			if (sceneID > 0 && roomID > 0)
			{
				conditional.OwnerType = "agent";
				conditional.OwnerId = sceneID;
			}

			conditional.AddStaticParameter("ID", "INTEGER", AGENT_CONDITIONAL_ID.ToString());
			if (roomID > 0)
			{
				conditional.AddStaticParameter("ROOMID", "INTEGER", roomID.ToString());
			}
			return conditional.Data;
		}
	}
}
