/*
 * Bridges the designer and the advanced lighting driver: scene commands go out as DriverCommand
 * XML through DataToDriverEx, and XML pushed by the driver arrives in OnDataFromDriver, which
 * turns it into the public events the scene controls subscribe to. A scene cache, allScenes, is
 * built lazily by GetScenes and patched by FireSceneListChanged when the driver reports scenes
 * added, modified or removed. Access to the cache goes through lockObject, which callers can also
 * hold across an enumeration with SceneEnumerationLock and SceneEnumerationUnlock. The constructor
 * hands this instance to the scene, member and element classes through their static agent fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using System.Xml.Linq;

namespace jalsalia
{
	public class Agent : AgentBase, ILightingSceneAgent
	{
		public event SelectedSceneChangedHandler SelectedSceneChanged;
		public event CurrentSceneChangedHandler CurrentSceneChanged;
		public event SceneChangedHandler SceneChanged;
		public event SceneListChangedHandler SceneListChanged;
		public event SceneStateChangedHandler SceneStateChanged;
		public event SceneItemsChangedHandler SceneItemsChanged;
		public event ElementsChangedHandler ElementsChanged;
		public event MemberChangedHandler MemberChanged;
		public event ElementsAddedHandler ElementsAdded;
		public event ElementListChangedHandler ElementListChanged;

		private bool showFlash = false;

		/// <summary>
		/// Guards allScenes and is shared by every lock statement here and by SceneEnumerationLock;
		/// Monitor locks are reentrant, so a method already holding it can still call GetScenes.
		/// </summary>
		private readonly object lockObject = new object();		
		/// <summary>
		/// Scene cache keyed by scene ID; an empty dictionary means not loaded, so GetScenes asks
		/// the driver again on every call while it stays empty.
		/// </summary>
		private Dictionary<int, AdvLightingScene> allScenes = new Dictionary<int, AdvLightingScene>();
        public Agent() : base("meaningless", "Advanced Lighting", "jalsalia")
        {
            // These are static fields, so whichever Agent was constructed last is the one all
            // three classes use.
            AdvLightingScene.agent = this;
            SceneMember.agent = this;
            SceneElement.agent = this;
        }
		public override Quasario.Common.Driver.Collections.DriverEventList GetEvents()
		{
			DriverEventList events = new DriverEventList(); ;
			lock(lockObject){
				// Each scene owns a block of five event IDs starting at SceneID * 5, and offsets
				// 4, 0 and 1 are published; for scene 3 that gives 19 invoked, 15 activates and 16
				// deactivates, named AdvLightingSceneEvent19 and so on.
				foreach(KeyValuePair<int, AdvLightingScene> sc in GetScenes()){
                    //Added another event for scenes STARTING to activate
                    events.Add(new DriverEvent((sc.Value.SceneID * 5) + 4, pEventName: string.Format("AdvLightingSceneEvent{0}", (sc.Value.SceneID * 5) + 4), pEventDisplayName: string.Format("When advanced lighting scene '{0}' invoked", sc.Value.Name)));
                    events.Add(new DriverEvent(sc.Value.SceneID * 5 , pEventName: string.Format("AdvLightingSceneEvent{0}", (sc.Value.SceneID * 5)), pEventDisplayName: string.Format("When advanced lighting scene '{0}' activates", sc.Value.Name)));
                    // As for the other two, the event name carries the event ID, SceneID * 5 + 1.
                    events.Add(new DriverEvent((sc.Value.SceneID * 5) + 1, pEventName: string.Format("AdvLightingSceneEvent{0}", (sc.Value.SceneID * 5) + 1), pEventDisplayName: string.Format("When advanced lighting scene '{0}' deactivates", sc.Value.Name)));

				}
				
				return events;
			}
		}
		/// <summary>
		/// A SelectSingleNode path without // matches only the root element, so the root name
		/// decides which branches run, while //SCENE_ID, //MEMBER_ID, //element and //member take
		/// the first such node anywhere in the message; a missing lookup node throws
		/// NullReferenceException and a non-numeric ID throws FormatException, neither caught here.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			// Malformed XML makes LoadXml throw XmlException, so no event is raised for that
			// message.
			doc.LoadXml(xml);

			XmlNode push_failure = doc.SelectSingleNode("PUSH_FAILURE");
			if (push_failure != null) {
				// MessageBox.Show blocks until the user closes it, so the remaining checks wait.
				MessageBox.Show(push_failure.InnerText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			XmlNode addedNode = doc.SelectSingleNode("adv_scene_added");
			if (addedNode != null) {
				// Adds and deletes go through FireSceneListChanged, so the cache is updated before
				// SceneListChanged listeners run.
				FireSceneListChanged (SceneListEvents.ADDED,
					Convert.ToInt32(addedNode.InnerText));
			}

			XmlNode removedNode = doc.SelectSingleNode("adv_scene_delete");
			if (removedNode != null) {
				FireSceneListChanged (SceneListEvents.REMOVED,
					Convert.ToInt32(removedNode.InnerText));
			}	
			
			XmlNode renamedNode = doc.SelectSingleNode("scene_name_change");
			if (renamedNode != null) {
				int id = -1;
				string name = string.Empty;
				foreach(XmlNode node in renamedNode.ChildNodes){
					switch (node.Name) {
						case "scene_id":
							id = Convert.ToInt32(node.InnerText);
							break;
						case "name":
							name = node.InnerText; 
							break;
					}
				}
				// The new name itself is not stored; the MODIFIED event refetches the scene from
				// the driver, and when only a name is present id stays -1 and is passed on as is.
				if (id > -1 || !string.IsNullOrEmpty(name)) {
					FireSceneListChanged (SceneListEvents.MODIFIED, id);
				}
			}
			
			XmlNode ScItChNode = doc.SelectSingleNode ("scene_modified");
			if (ScItChNode != null) {
				// Scene item changes only forward the raw scene_modified node to listeners; the
				// cache is left as it is.
				int sceneID = Convert.ToInt32 (doc.SelectSingleNode("//SCENE_ID").InnerText);
				this.sceneItemsChanged(sceneID, ScItChNode);
			}			
			
			XmlNode SceMemChNode = doc.SelectSingleNode ("added_members");
			if (SceMemChNode != null) {
				// Added and deleted members both refresh the cached scene first and then raise
				// SceneChanged for the same ID.
				SceMemChNode = doc.SelectSingleNode ("//SCENE_ID");
				int sceneID = Convert.ToInt32 (SceMemChNode.InnerText);
				FireSceneListChanged (SceneListEvents.MODIFIED, sceneID);
				this.sceneChanged (sceneID);
			}
			
			SceMemChNode = doc.SelectSingleNode ("deleted_members");
			if (SceMemChNode != null) {
				SceMemChNode = doc.SelectSingleNode ("//SCENE_ID");
				int sceneID = Convert.ToInt32 (SceMemChNode.InnerText);
				FireSceneListChanged (SceneListEvents.MODIFIED, sceneID);
				this.sceneChanged (sceneID);
			}
			
			SceMemChNode = doc.SelectSingleNode ("modified_members");
			if (SceMemChNode != null) {
				SceMemChNode = doc.SelectSingleNode ("//SCENE_ID");
				int sceneID = Convert.ToInt32 (SceMemChNode.InnerText);
				// Only the first member element found is forwarded to MemberChanged.
				SceMemChNode = doc.SelectSingleNode ("//member");
				this.memberChanged (sceneID, SceMemChNode);
			}

			XmlNode EleChNode = doc.SelectSingleNode ("added_elements");
			if (EleChNode != null) {
				EleChNode = doc.SelectSingleNode ("//SCENE_ID");
				int sceneID = Convert.ToInt32 (EleChNode.InnerText);

				EleChNode = doc.SelectSingleNode ("//MEMBER_ID");
				int memberID = Convert.ToInt32 (EleChNode.InnerText);

				EleChNode = doc.SelectSingleNode ("//element");
				this.elementsAdded (sceneID, memberID, EleChNode);
			}
			
			// Unlike the other element branches, this passes the whole modified_element_list node
			// rather than the first element.
			EleChNode = doc.SelectSingleNode ("modified_element_list");
			if (EleChNode != null) {
				int sceneID = Convert.ToInt32 (doc.SelectSingleNode ("//SCENE_ID").InnerText);
				int memberID = Convert.ToInt32 (
								doc.SelectSingleNode ("//MEMBER_ID").InnerText);
				this.elementListChanged (sceneID, memberID, EleChNode);
			}

			EleChNode = doc.SelectSingleNode ("modified_elements");
			if (EleChNode != null) {
				EleChNode = doc.SelectSingleNode ("//SCENE_ID");
				int sceneID = Convert.ToInt32 (EleChNode.InnerText);
				EleChNode = doc.SelectSingleNode ("//MEMBER_ID");
				int memberID = Convert.ToInt32 (EleChNode.InnerText);

				EleChNode = doc.SelectSingleNode ("//element");
				this.elementsChanged (sceneID, memberID, EleChNode);
			}

			XmlNode SceneChNode = doc.SelectSingleNode ("scene_state_change");
			if (SceneChNode != null) {
				// State changes use lowercase scene_id and active; Convert.ToBoolean accepts True
				// or False in any letter case and throws FormatException on other text.
				SceneChNode = doc.SelectSingleNode ("//scene_id");
				int sceneID = Convert.ToInt32 (SceneChNode.InnerText);
				SceneChNode = doc.SelectSingleNode ("//active");
				bool active = Convert.ToBoolean (SceneChNode.InnerText);
				if (SceneStateChanged != null) {
					SceneStateChanged (sceneID, active);
				}
			}


		}

		public void FireSelectedSceneChanged(int id) {
			if (SelectedSceneChanged != null) {
				SelectedSceneChanged(id);
			}
		}
		
		public bool ShowFlash {
			get { return showFlash; }
			set { showFlash = value; }
		}

        public override string SmallImage
        {
            get { return "devices_sm\\C4.gif"; }
        }
        public override string LargeImage
        {
            get { return "devices_lg\\C4.gif"; }
        }

 
		/// <summary>
		/// The agent appears in connections as one node without children, while its children are
		/// shown in system design and programming.
		/// </summary>
		public override bool DisplayInConnections {
			get { return true; }
		}
		public override bool ShowChildrenInConnections {
			get { return false; }
		}
 
		public override bool ShowChildrenInSystemDesign {
			get { return true; }
		}

		public override bool ShowChildrenInProgramming {
			get { return true; }
		}
		
		/// <summary>
		/// Must list the same control types that CreateControl builds; for any other type
		/// CreateControl returns null.
		/// </summary>
		public override bool HasControl(DriverControlType controlType) {
			bool retVal = false;
			switch (controlType) {
				case DriverControlType.Edit:
				case DriverControlType.Color:
				case DriverControlType.Programming:
				case DriverControlType.Commands:
				case DriverControlType.Conditionals_Action:
				case DriverControlType.Conditionals_Comparison:
					retVal = true;
					break;
				default:
					retVal = false;
					break;
			}
			return retVal;
		}

		public override System.Windows.Forms.Control CreateControl(DriverControlType controlType) {
			Control ctrl = null;
			switch(controlType) {
				case DriverControlType.Edit: {
					ctrl = new SceneListControl(this);
					break;
				}
				case DriverControlType.Color: {
					ctrl = new SceneViewControl(this);
					break;
				}
				case DriverControlType.Commands: {
					ctrl = new CommandsControl(this);
					break;
				}
				case DriverControlType.Conditionals_Action: {
					ctrl = new ConditionalsControl(this, CodeItemType.Action);
					break;
				}
				case DriverControlType.Conditionals_Comparison: {
					ctrl = new ConditionalsControl(this, CodeItemType.Comparison);
					break;
				}
				case DriverControlType.Programming: {
					ctrl = new EventsControl(this);
					break;
				}

				default:
					ctrl = null;
					break;
			}
			return ctrl;
		}
        #region Scene Regulation
		/// <summary>
		/// Activates the scene. Returns success/failure.
		/// </summary>
		/// <returns><c>true</c>, if scene was activated, <c>false</c> otherwise.</returns>
		/// <param name="id">identifier.</param>
		public bool ActivateScene(int id){
			// Success means only that the driver sent back a non-empty reply, whose content is not
			// inspected; DeleteScene and SyncScene follow the same rule.
			DriverCommand builder = new DriverCommand ("ACTIVATE_SCENE");
			builder.AddStaticParameter ("SCENE_ID", id);
			string data = DataToDriverEx (builder.Data);
			if (string.IsNullOrEmpty (data)) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// Deletes the scene. Returns success/failure.
		/// </summary>
		/// <returns><c>true</c>, if scene was deleted, <c>false</c> otherwise.</returns>
		/// <param name="id">Identifier.</param>
		public bool DeleteScene(int id){
			DriverCommand builder = new DriverCommand ("DELETE_SCENE");
			builder.AddStaticParameter ("SCENE_ID", id);
			string data = DataToDriverEx (builder.Data);
			if (string.IsNullOrEmpty (data)) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// Forces to sync the scene. Returns success/failure.
		/// </summary>
		/// <returns><c>true</c>, if the scene sync was forced, <c>false</c> otherwise.</returns>
		/// <param name="sceneID">Scene I.</param>
		public bool SyncScene(int sceneID){
			DriverCommand builder = new DriverCommand ("SYNC_SCENE");
			builder.AddStaticParameter ("SCENE_ID", sceneID);
			string data = DataToDriverEx (builder.Data);
			if (string.IsNullOrEmpty (data)) {
				return false;
			} else {
				return true;
			}
		}

		public string SceneName(int sceneID) {
			lock (lockObject) {
				// Fills the cache if it is empty; an ID not in the cache yields an empty string.
				GetScenes();

				foreach(KeyValuePair<int, AdvLightingScene> sc in allScenes) {
					if (sc.Key == sceneID) {
						return sc.Value.Name;
					}
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Gets the scene (AdvLightingScene object).
		/// </summary>
		/// <returns>The scene.</returns>
		/// <param name="sceneID">Scene identifier.</param>
		public AdvLightingScene GetScene(int sceneID) {
			// 65535 is what CreateScene and DuplicateScene return on failure, so it is rejected
			// without a driver round trip.
			if (sceneID == 65535) {
				return null;
			}
			
			DriverCommand builder = new DriverCommand ("GET_SCENE");
			builder.AddStaticParameter ("SCENE_ID", sceneID);
			string data = DataToDriverEx (builder.Data);
			if (!string.IsNullOrEmpty (data)) {
				XmlDocument returnedDoc = new XmlDocument ();
				returnedDoc.LoadXml (data);
				try {
					// An empty reply or a MissingParamException while parsing both end in null.
					return new AdvLightingScene (returnedDoc);
				} catch (MissingParamException ex) {//should never get this
				}
			}
			return null;
		}

		/// <summary>
		/// Creates the scene (without members)
		/// </summary>
		/// <returns>New scene's ID</returns>
		/// <param name="name">name of the scene</param>
		public int CreateScene(string name)
		{
			DriverCommand builder = new DriverCommand("NEW_SCENE");
			builder.AddStaticParameter("name", name);
			string data = DataToDriverEx (builder.Data);
			if (string.IsNullOrEmpty (data)) {
				return 65535;
			}
			int newSceneID = 65535;
			XmlDocument returnedDoc = new XmlDocument ();
			returnedDoc.LoadXml (data);
			try {
				// Returns -1 when the driver reports the name in use, -2 when no scene IDs are
				// left, and 65535 on an empty reply or a missing or non-numeric scene_id; other
				// failure text falls through to the scene_id lookup.
				XmlNode failure = returnedDoc.SelectSingleNode ("//failure");
				if (failure != null) {
					if (failure.InnerXml == "Name in use") {
						return -1;
					} else if (failure.InnerText == "No more scene IDs available") {
						return -2;
					}
				}
				XmlNode sceneIdNode = returnedDoc.SelectSingleNode ("//scene_id");
				if (sceneIdNode == null || !int.TryParse (sceneIdNode.InnerText, out newSceneID)) {
					newSceneID = 65535;
				}
			} catch (MissingParamException ex) {//should not get this
			}
			return newSceneID;
		}

		///duplicates the scene named by id and creates a new scene with the provided name.
		public int DuplicateScene (string name, int id)
		{
			DriverCommand builder = new DriverCommand ("DUPLICATE_SCENE");
			builder.AddStaticParameter ("name", name );
			builder.AddStaticParameter ("SCENE_ID", id);
			string data = DataToDriverEx (builder.Data);
			if (string.IsNullOrEmpty (data)) {
				return 65535;
			}
			int newSceneID = 65535;
			XmlDocument returnedDoc = new XmlDocument ();
			returnedDoc.LoadXml (data);
			try {
				XmlNode failure = returnedDoc.SelectSingleNode ("//failure");
				if (failure != null) {
					if (failure.InnerXml == "Name in use") {
						return -1;
					} else if (failure.InnerText == "No more scene IDs available") {
						return -2;
					}
				}
                // Same return codes as CreateScene, but the new ID is read by parsing the whole
                // reply as a scene.
                AdvLightingScene scene = new AdvLightingScene(returnedDoc);
                newSceneID = scene.SceneID;

            } catch (MissingParamException ex) {//should not get this
			}
			return newSceneID;
		}

		#endregion
		#region Scene Enumeration

		/// <summary>
		/// Sets the lock so a user can enumerate all scenes without interruption.
		/// </summary>
		public void SceneEnumerationLock() {
			// Must be paired with SceneEnumerationUnlock on the same thread, since Monitor.Exit
			// throws SynchronizationLockException on a thread that does not own the lock; while it
			// is held, every other locked method here blocks.
			Monitor.Enter (lockObject);
		}

		/// <summary>
		/// Releases the lock taken by SceneEnumerationLock() (call this when you are done).
		/// </summary>
		public void SceneEnumerationUnlock() {
			Monitor.Exit (lockObject);
		}

		/// <summary>
		/// Gets the scenes in alphabetical order
		/// </summary>
		/// <returns>All scenes</returns>
		public Dictionary<int, AdvLightingScene> GetScenes()
		{
			lock (lockObject) {
				// Returns the live dictionary, not a copy, so callers enumerating it should hold
				// the lock.
				if (allScenes != null && allScenes.Count() > 0) {
					return allScenes;
				} else if(allScenes == null) {
					allScenes = new Dictionary<int, AdvLightingScene>();
				}
				allScenes.Clear();
				DriverCommand builder = new DriverCommand ("GET_SCENE_LIST");
				string data = DataToDriverEx (builder.Data);
				if (!string.IsNullOrEmpty (data)) {
					// Scenes are added in name order, and entries with ID -1 or an empty name are
					// skipped.
					IEnumerable<XElement> sceneList = XElement.Parse (data).Descendants ("scene_info").OrderBy (d => d.Element ("name").Value);
					foreach (XElement sc in sceneList) {
						int id = Convert.ToInt32 (sc.Element ("scene_id").Value);
						string name = sc.Element ("name").Value;
						if (id == -1 || string.IsNullOrEmpty (name)) {
							continue;
						}
						try {
							// Dictionary.Add throws on a repeated ID and the exception is
							// swallowed, so the first entry with that ID in name order is kept.
							allScenes.Add (id, new AdvLightingScene (id, name));
						} catch {// this should not happen.
						}
					}
				}
				return allScenes;
			}
		}

		#endregion
		#region Scene Modification Events

		public void currentSceneChanged() {
			if (CurrentSceneChanged != null) {
				CurrentSceneChanged();
			}
		}

		public void sceneChanged( int sceneId ) {
			if (SceneChanged != null) {
				SceneChanged(sceneId);
			}
		}

		public void sceneItemsChanged( int sceneID, XmlNode sceneItems ) {
			if (SceneItemsChanged != null) {
				SceneItemsChanged(sceneID, sceneItems);
			}
		}

		public void memberChanged( int sceneID, XmlNode members ) {
			if (MemberChanged != null) {
				MemberChanged(sceneID, members);
			}
		}
		
		public void elementsChanged( int sceneID, int memberId, XmlNode elements ) {
			if (ElementsChanged != null) {
				ElementsChanged (sceneID, memberId, elements);
			}
		}
		public void elementsAdded ( int sceneID, int memberID, XmlNode elements ) {
			if (ElementsAdded != null) {
				ElementsAdded (sceneID, memberID, elements);
			}
		}
		public void elementListChanged(int sceneID, int memberID, XmlNode elements) {
			if (ElementListChanged != null) {
				ElementListChanged (sceneID, memberID, elements);
			}
		}

		#endregion
		#region Scene Creation/Updating/Deletion Events
		public void FireSceneListChanged(SceneListEvents listevent, int id)
		{
			// The cache is updated under the lock and SceneListChanged is raised after it is
			// released, so handlers that call back into the agent see the updated cache.
			lock(lockObject) {
				switch (listevent) {
					case SceneListEvents.ADDED:
						bool existingSceneFound = false;
						//check if the Scene exits in the dictionary
						foreach(KeyValuePair<int, AdvLightingScene> sc in GetScenes()){
							if (sc.Key == id) {
								existingSceneFound = true;
							}
						}
						if(!existingSceneFound){//we don't have this scene so create it
                            // The placeholder makes sure the key exists. It stays in place if
                            // GetScene throws or returns null.
                            allScenes.Add(id, new AdvLightingScene(id, "Loading New Scene"));                            
                        }
						//now that we surely have the scene. Update it with the actual name and attributes
						AdvLightingScene addedScene = GetScene (id);
						if (addedScene != null) {
							allScenes[id] = addedScene;
						}
						break;
					case SceneListEvents.MODIFIED:
						// Removing and re-adding changes the dictionary being enumerated, so the
						// loop must break right after, or the enumerator would throw
						// InvalidOperationException; if the refetch fails, a placeholder keeps the
						// ID in the cache, and IDs not in the cache are ignored.
						foreach(KeyValuePair<int, AdvLightingScene> sc in GetScenes()){
							if (sc.Key == id) {		
								allScenes.Remove (id);
								AdvLightingScene scene = GetScene (id);
								if(scene != null) {
									allScenes.Add (id, scene);
								}
                                else
                                {
                                    allScenes.Add(id, new AdvLightingScene(id, "New Scene, Reloading"));

                                }
                            break;
                                }
						}
						break;
					case SceneListEvents.REMOVED:
						// Removal also stops iterating right after changing the dictionary; for an
						// unknown ID only the event is raised.
						foreach(KeyValuePair<int, AdvLightingScene> sc in GetScenes()){
							if (sc.Key == id) {
								allScenes.Remove (id);
								break;
							}
						}
						break;
				}
			}
			if (SceneListChanged != null) {
				SceneListChanged(listevent, id);
			}


		}
		#endregion
		#region Advanced Lighting Driver communication
		//This sends the member information from the expansions to the driver.
		internal void memberTemplate (int devID, int sceneID, ArrayList targets)
		{
			XmlDocument devs = new XmlDocument ();
			devs.LoadXml ("<TARGETS/>");
			// Builds one target per device ID; for devices 12 and 40 the TARGETS parameter is
			// <TARGETS><target>12</target><target>40</target></TARGETS>, and the foreach casts
			// each ArrayList item to Device, so other item types throw InvalidCastException.
			XmlNode targetsNode = devs.DocumentElement;

			//for each device....
			foreach (Quasario.Client.Device dev in targets) {
				XmlElement targetNode = devs.CreateElement ("target");
				targetNode.InnerText = dev.ID.ToString ();
				targetsNode.AppendChild (targetNode);
			}

			DriverCommand builder = new DriverCommand ("MEMBER_TEMPLATE");
			builder.AddStaticParameter ("SCENE_ID", sceneID);
			// devID is sent as the MEMBER_ID parameter.
			builder.AddStaticParameter ("MEMBER_ID", devID);
			builder.AddStaticParameter ("TARGETS", devs.InnerXml);					
			string data = DataToDriverEx (builder.Data);
			var success = data == "<success />";
		}
		
		internal bool CreateToggleScene(int sceneID)
		{
			DriverCommand builder = new DriverCommand ("CREATE_TOGGLE_SCENE");
			builder.AddStaticParameter ("SCENE_ID", sceneID);
			string data = DataToDriverEx (builder.Data);
			// Only the exact reply "<success />" counts as success; an empty reply fails silently,
			// and any other reply is parsed and its failure text, if present, shown to the user
			// before returning false.
			if (data == "<success />") {
				return true;
			}
			if (string.IsNullOrEmpty (data)) {
				return false;
			}
			XmlDocument returnedDoc = new XmlDocument ();
			returnedDoc.LoadXml (data);
			try {
				XmlNode failure = returnedDoc.SelectSingleNode ("//failure");
				if (failure != null) {
					MessageBox.Show (failure.InnerXml, "Creation Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			} catch (MissingParamException ex) {					
			}
			return false;
		}
		#endregion
	}
}
