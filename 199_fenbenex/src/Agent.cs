/*
 * Connects a designer to a driver proxy for media scenes. It asks the proxy for the scene list and
 * for scene status, turns the list into event definitions and ListView items, and creates the
 * designer controls that edit scenes, commands, events and conditionals. Each control receives
 * this agent in its constructor and calls back through the internal Fire methods, most of which
 * check for a subscriber before raising. Status replies arrive through OnDataFromDriver, which
 * records per-scene activation and the current scene's volume settings and then raises
 * OnUpdateDisplay. The scene list is not cached: each read of SceneListString and each BuildList
 * sends a fresh GET_SCENE_LIST request.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace fenbenex
{
	/// <summary>
	/// Raised through FireSelectedItemChanged with the item a control picked, and also by BuildList
	/// for the first item when it is asked to select it.
	/// </summary>
	public delegate void NavSelectionChangedHandler(NavigationControl.NavListItem item);
	public delegate void NavListEmptyHandler();
	public delegate void NavlistItemsChanged();
	/// <summary>
	/// Handlers return the XML text of the scene with the given ID; FireGetScene returns an empty
	/// string instead when no handler is attached.
	/// </summary>
	public delegate string NavGetScene(int sceneid);
	public delegate void NavActivateScene(int id);
	public delegate void NavDeactivateScene(int id);
	public delegate void NavModifyScene(int id, string xmlScene);
	public delegate void ViewSceneSaveHandler();
    /// <summary>
    /// Raised only with true, because FireOnFirstNavSelectionChanged ignores calls that pass false.
    /// </summary>
    public delegate void OnFistDefaultSelection(bool IsFirstTime);
    // Used when the agent receives a command from the designer
    // and needs to notify the GUI (UpdateDisplay) portion
    public delegate void UpdateDisplay();
   
    public class Agent : AgentBase
    {
        public event NavSelectionChangedHandler SelectedItemChanged;
        public event NavListEmptyHandler ListEmpty;
        public event NavlistItemsChanged ItemsChanged;
        public event NavGetScene GetScene;
		public event NavActivateScene ActivateScene;
		public event NavDeactivateScene DeactivateScene;
		public event NavModifyScene ModifyScene;
        public event ViewSceneSaveHandler SaveSceneNow;
        public event OnFistDefaultSelection OnFirstNavSelectionChanged;
        public event UpdateDisplay OnUpdateDisplay;
		/// <summary>
		/// Offsets added to a scene ID to form its event IDs
		/// (Use these in public DriverEventList GetEvents())
		/// </summary>
		public enum EventOffsetIDs
        {
            CHANGE = 0,
            /// <summary>
            /// Scene 7, for example, gets event 1007 on activation, 2007 on deactivation and 7 on
            /// change. The IDs are guaranteed distinct when every scene ID lies between 0 and 999;
            /// scene 1000's change event would share ID 1000 with scene 0's activation.
            /// </summary>
            ACTIVATE = 1000,
            DEACTIVATE = 2000
        };

		public Agent() : base( "114", "Media Scenes", "fenbenex" )
        {
        }

		/// <summary>
		/// Builds three events for each scene element in a freshly fetched scene list. Event names
		/// are 'audioscene' plus the event ID, so scene 7 yields audioscene1007, audioscene2007 and
		/// audioscene7. A scene whose sceneid is not an integer gets ID -1 from AudioScene, and so
		/// events 999, 1999 and -1.
		/// </summary>
		public override DriverEventList GetEvents()
        {
            DriverEventList events = new DriverEventList();
            XmlDocument xmlSceneList = new XmlDocument();
            // LoadXml throws on an empty or malformed reply.
            xmlSceneList.LoadXml( SceneListString );
            // Add a set of events for every scene in our scenes list
            XmlNodeList scenelist = xmlSceneList.GetElementsByTagName( "scene" );
            foreach ( XmlNode scenenode in scenelist )
            {
                AudioScene scene = new AudioScene();
                scene.FromXMLNode( scenenode );
                events.Add( new DriverEvent( scene.ID + (int)EventOffsetIDs.ACTIVATE,
                                            string.Format( "audioscene{0}", scene.ID + (int)EventOffsetIDs.ACTIVATE ),
                                            string.Format( "When media scene '{0}' activates", scene.Name ) ) );
                events.Add( new DriverEvent( scene.ID + (int)EventOffsetIDs.DEACTIVATE,
                                            string.Format( "audioscene{0}", scene.ID + (int)EventOffsetIDs.DEACTIVATE ),
                                            string.Format( "When media scene '{0}' deactivates", scene.Name ) ) );
                events.Add( new DriverEvent( scene.ID + (int)EventOffsetIDs.CHANGE,
                                            string.Format( "audioscene{0}", scene.ID ),
                                            string.Format( "When media scene '{0}' changes", scene.Name ) ) );

            }
            return events;
        }
        
        // Holds the activation state of the scenes we have queried
        private Hashtable m_ActivatedFlags = new Hashtable();
        /// <summary>
        /// Written by BuildList only when it is asked to select the first item; otherwise they keep
        /// their last values.
        /// </summary>
        public int m_CurrSceneIDFirstSelect;
        public string m_CurrSceneNameFirstSelect;

        /// <summary>
        /// These defaults are restored at the start of every SceneStatus message, so a field
        /// missing from one message does not carry over the previous scene's value.
        /// </summary>
        private const bool c_DiscreteDefaultValue = false;
        private const int  c_SceneDefaultVolume = 0;
        /// <summary>
        /// Unlike the three fields below, this one is not reset per message; it keeps its last
        /// reported value when AlwaysActive is absent.
        /// </summary>
        private bool m_AlwaysActive;
        private bool m_CurrentSceneIsDiscrete;
        private int m_CurrentSceneInitialVolume;
        private int m_CurrentSceneCurrentVolume;

        // Callback for messages coming from the proxy
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml( xml );

            // Messages with no SceneStatus element anywhere are ignored. Inside it every child is
            // optional: a missing SceneID files the state under ID 0, and a missing IsActive
            // records false. int.Parse and bool.Parse throw on malformed text, which ends the
            // message before the activation flag is stored or OnUpdateDisplay is raised.
            XmlNode node = doc.SelectSingleNode( "//SceneStatus" );
            if ( node != null )
            {
                int currentSceneID = 0;
                bool currentSceneIsActive = false;

                m_CurrentSceneIsDiscrete = c_DiscreteDefaultValue;
                m_CurrentSceneInitialVolume = c_SceneDefaultVolume;
                m_CurrentSceneCurrentVolume = c_SceneDefaultVolume;

                XmlNode idNode = node.SelectSingleNode( "SceneID" );
                if ( idNode != null )
                {
                    currentSceneID = int.Parse( idNode.InnerXml );
                }

                XmlNode isActiveNode = node.SelectSingleNode( "IsActive" );
                if ( isActiveNode != null )
                {
                    currentSceneIsActive = bool.Parse( isActiveNode.InnerXml );
                }
                XmlNode alwaysActiveNode = node.SelectSingleNode( "AlwaysActive" );
                if ( alwaysActiveNode != null )
                {
                    m_AlwaysActive = bool.Parse( alwaysActiveNode.InnerXml );
                }
                XmlNode isDiscreteNode = node.SelectSingleNode( "IsDiscreteVolume" );
                if ( isDiscreteNode != null )
                {
                    m_CurrentSceneIsDiscrete = bool.Parse( isDiscreteNode.InnerXml );
                }
				XmlNode initialVolNode = node.SelectSingleNode( "InitialSceneVolume" );
				if ( initialVolNode != null )
				{
					m_CurrentSceneInitialVolume = int.Parse( initialVolNode.InnerXml );
				}
				XmlNode currVolNode = node.SelectSingleNode( "CurrentSceneVolume" );
				if ( currVolNode != null )
				{
					m_CurrentSceneCurrentVolume = int.Parse( currVolNode.InnerXml );
				}

				// Store the state for this scene
				m_ActivatedFlags[ currentSceneID ] = currentSceneIsActive;
                // Raised after the flag is stored, so display handlers that read SceneIsActivated
                // or the volume properties see this message's values.
                if ( OnUpdateDisplay != null )
                {
                    OnUpdateDisplay();
                }
			}
        }

		// Returns true if the scene is activated
		public bool SceneIsActivated( int CheckSceneID )
		{
			// Set our default to not activated
			bool bActivated = false;
			// We may not have an entry yet, so check it
			if ( m_ActivatedFlags.Contains( CheckSceneID ) )
			{
				// We do, so get it out
				bActivated = (bool)m_ActivatedFlags[ CheckSceneID ];
			}
			// Return state
			return bActivated;
		}

        /// <summary>
        /// These four properties expose values from the latest SceneStatus message, whichever scene
        /// that message described.
        /// </summary>
        public bool CurrentSceneIsDiscrete
        {
            get
            {
                return m_CurrentSceneIsDiscrete;
            }
        }

        public bool AlwaysActive
        {
            get
            {
                return m_AlwaysActive;
            }
        }

        public int CurrentSceneInitialVolume
        {
            get
            {
                return m_CurrentSceneInitialVolume; 
            }
        }

        public int CurrentSceneCurrentVolume
        {
            get
            {
                return m_CurrentSceneCurrentVolume; 
            }
        }

		public void FireOnFirstNavSelectionChanged( bool IsFirstTime )
		{
			if ( IsFirstTime )
			{
				OnFirstNavSelectionChanged( IsFirstTime );
			}
		}

        internal void FireEnableSave()
		{
            SaveSceneNow();
        }

        internal void FireItemsChanged()
        {
            if ( ItemsChanged != null )
            {
                ItemsChanged();
            }
        }

        internal void FireSelectedItemChanged( NavigationControl.NavListItem item )
        {
            if ( SelectedItemChanged != null )
            {
                SelectedItemChanged( item );
            }
        }

        internal void FireListEmpty()
        {
            if ( ListEmpty != null )
            {
                ListEmpty();
            }
        }

        /// <summary>
        /// Returns an empty string when no handler supplies scene XML or when the ID is zero or
        /// negative. Otherwise it first sends a status request for the scene and then asks the
        /// handler for the XML.
        /// </summary>
        internal string FireGetScene( int sceneid )
        {
            string xmlScene = "";
            if ( GetScene != null && sceneid > 0 )
            {
            	RequestSceneStatus(sceneid);
                xmlScene = GetScene( sceneid );
            }
            return xmlScene;
        }

        internal void FireModifyScene( int id, string xmlScene )
        {
            if ( ModifyScene != null )
            {
                ModifyScene( id, xmlScene );
            }
        }

        internal void FireActivateScene( int id )
        {
            if ( ActivateScene != null )
            {
                ActivateScene( id );
            }
        }

		internal void FireDeactivateScene( int id )
		{
			if ( DeactivateScene != null )
			{
				DeactivateScene( id );
			}
		}

		/// <summary>
		/// Both image properties return the same relative icon path.
		/// </summary>
		public override string SmallImage
        {
            get
            {
                string icon = @"devices_sm\c4.gif";

                return icon;
            }
        }

        public override string LargeImage
        {
            get
            {
                string icon = @"devices_sm\c4.gif";

                return icon;
            }
        }

        /// <summary>
        /// Reports support for the six control types that CreateControl builds; any other type gets
        /// false.
        /// </summary>
        public override bool HasControl( DriverControlType controlType )
        {
            bool retval = false;
            switch ( controlType )
            {
                case DriverControlType.NAVIGATION:
                    retval = true;
                    break;
                case DriverControlType.VIEW:
                    retval = true;
                    break;
                case DriverControlType.COMMANDS:
                    retval = true;
                    break;
                case DriverControlType.EVENTS:
                    retval = true;
                    break;
                case DriverControlType.CONDITIONALS:
                case DriverControlType.GROUP_CONDITIONALS:
                    retval = true;
                    break;
                default:
                    retval = false;
                    break;
            }
            return retval;
        }
        /// <summary>
        /// Each control receives this agent so it can fetch the scene list and call the Fire
        /// methods. Both conditional types share ConditionalsControl, and the CodeItemType passed
        /// in decides whether its description starts with If or While. Unknown types return null.
        /// </summary>
        public override Control CreateControl( DriverControlType controlType )
        {
            Control newControl = null;
            switch ( controlType )
            {
				case DriverControlType.NAVIGATION:
				{
					newControl = new NavigationControl( this );
					break;
				}
				case DriverControlType.VIEW:
				{
					newControl = new ViewControl( this );
					break;
				}
				case DriverControlType.COMMANDS:
				{
					newControl = new CommandsControl( this );
					break;
				}
				case DriverControlType.EVENTS:
				{
					newControl = new EventsControl( this );
					break;
				}
				case DriverControlType.CONDITIONALS:
				{
					newControl = new ConditionalsControl( this, CodeItemType.DC_CONDITIONAL );
					break;
				}
				case DriverControlType.GROUP_CONDITIONALS:
				{
					newControl = new ConditionalsControl( this, CodeItemType.DC_WHILE_CONDITIONAL );
					break;
				}
				default:
				{
					newControl = null;
					break;
				}
			}
            return newControl;
        }

        /// <summary>
        /// Sends GET_SCENE_LIST with ID 0 and returns the proxy's reply unchanged; BuildList treats
        /// a null or empty reply as no scenes.
        /// </summary>
        private string GetSceneList()
        {
            DriverCommand cmd = new DriverCommand( 0, "GET_SCENE_LIST", "" );
            return DataToDriverEx( cmd.Data );
        }

        /// <summary>
        /// Sends GET_SCENE_STATUS with the scene ID as an INT parameter; the return value of
        /// DataToDriverEx is not used.
        /// </summary>
        private void RequestSceneStatus( int SceneID )
        {
            DriverCommand cmd = new DriverCommand( 0, "GET_SCENE_STATUS", "" );
            cmd.AddStaticParameter( "SCENE_ID", "INT", SceneID.ToString() );
            DataToDriverEx( cmd.Data );
        }

        // The scene list as returned by the proxy
		public string SceneListString
		{
			get
			{
                return GetSceneList();
            }
        }

        // This routine is used by more than 1 control type
        // setting first, makes it select the first item in the list
		public void BuildList( System.Windows.Forms.ListView m_list, bool first )
		{
			bool first_time = first;
			Cursor.Current = Cursors.WaitCursor;
			// The list is cleared first, so when first is set, index 0 is the first scene added in
			// this call.
			m_list.Items.Clear();
			string xmlStr = GetSceneList();
			if ( !string.IsNullOrEmpty( xmlStr ) )
			{
				XmlDocument doc = new XmlDocument();
                doc.LoadXml( xmlStr );
				// Iterates the children of the first scenes element, which must exist when the
				// reply is non-empty. Children missing name or sceneid are skipped, and sceneid
				// text must be an integer or Convert.ToInt32 throws.
				foreach ( XmlNode node in doc.SelectSingleNode( "//scenes" ) )
				{
					XmlNode nameNode = node.SelectSingleNode( "name" );
					XmlNode idNode = node.SelectSingleNode( "sceneid" );
					if( nameNode != null && idNode != null )
					{
						NavigationControl.NavListItem item = new NavigationControl.NavListItem( nameNode.InnerText, Convert.ToInt32( idNode.InnerText ) );
						// Tag the list item with the scene ID
						ListViewItem listItem = new ListViewItem( item.Text );
						listItem.Tag = item.SceneID;
						m_list.Items.Add( listItem );

						// Runs once per call: it selects the first item, records its ID and name
						// in the public fields, raises SelectedItemChanged and then clears
						// first_time.
						if (first_time)
						{
							m_list.Items[0].Selected =  true;
							m_CurrSceneIDFirstSelect = item.SceneID;
							m_CurrSceneNameFirstSelect = item.Text;
							FireSelectedItemChanged(item);
							first_time = false;
						}
					}
				}
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Builds the list without selecting anything; the Commands and Conditionals controls use
		/// this overload and select index 0 themselves.
		/// </summary>
		public void BuildList( System.Windows.Forms.ListView m_list )
		{
			BuildList(m_list, false);
		}


	}
}
