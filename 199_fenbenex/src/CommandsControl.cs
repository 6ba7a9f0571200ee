/*
 * A designer panel that lets the user pick a media scene, one of three commands and, for Activate
 * or Toggle, a starting room, then reports the result as a driver command through CodeItemChanged.
 * On Load it fills the scene list from the agent, selects the first scene and loads that scene's
 * rooms. Only after that does it set m_AllInitialized, so UpdateDisplay starts reporting. Each
 * later change of scene, radio button or room rebuilds the command from scratch. It subscribes to
 * the agent's ItemsChanged to rebuild when the scene list changes and unsubscribes in Dispose;
 * RoomSpecifier supplies the combo box entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace fenbenex
{
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
		/// <summary>
		/// Member names are sent as the command name, so renaming a member changes the command the
		/// driver receives.
		/// </summary>
		private enum SceneCommands
		{
			ACTIVATE_SCENE = 0,
			DEACTIVATE_SCENE,
			TOGGLE_SCENE,
		}

        private System.ComponentModel.Container components = null;
        public event CodeItemChangedEventHandler CodeItemChanged;
        private System.Windows.Forms.ListView m_list;
        private System.Windows.Forms.ColumnHeader columnHeader1;

        private readonly Agent m_agent;
        private System.Windows.Forms.RadioButton radioButtonActivateScene;
        private System.Windows.Forms.RadioButton radioButtonDeactivateScene;
        private System.Windows.Forms.RadioButton ToggleScene_radioButton;
        private System.Windows.Forms.Label RoomBase_label;
        private System.Windows.Forms.ComboBox RoomList_comboBox;
        /// <summary>
        /// Starts as ACTIVATE_SCENE, the enum's zero value, which matches the Activate radio button
        /// checked in InitializeComponent.
        /// </summary>
        private SceneCommands m_CurrentCommand;
        private const string c_LastSelectedRoomStr = "Last Selected Room";
        /// <summary>
        /// Room ID 0 is sent as START_ROOM for the Last Selected Room entry, which FillRoomList
        /// always places at index 0.
        /// </summary>
        private const int c_LastSelectedRoomID = 0;
        /// <summary>
        /// Holds back UpdateDisplay until Load finishes, so the selection events raised while the
        /// list and combo box are first filled report no command.
        /// </summary>
        private bool m_AllInitialized = false;
        private RoomSpecifier m_DefaultRoomSpecifier = new RoomSpecifier( c_LastSelectedRoomID, c_LastSelectedRoomStr );

        private void InitializeComponent()
        {
            this.m_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.radioButtonActivateScene = new System.Windows.Forms.RadioButton();
            this.radioButtonDeactivateScene = new System.Windows.Forms.RadioButton();
            this.ToggleScene_radioButton = new System.Windows.Forms.RadioButton();
            this.RoomBase_label = new System.Windows.Forms.Label();
            this.RoomList_comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) );
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1} );
			this.m_list.FullRowSelect = true;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point( 0, 64 );
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size( 384, 176 );
			this.m_list.TabIndex = 2;
			this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.m_list_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Media Scenes";
            this.columnHeader1.Width = 256;
            // 
            // radioButtonActivateScene
            // 
            this.radioButtonActivateScene.Checked = true;
            this.radioButtonActivateScene.Location = new System.Drawing.Point( 8, 8 );
            this.radioButtonActivateScene.Name = "radioButtonActivateScene";
            this.radioButtonActivateScene.Size = new System.Drawing.Size( 64, 16 );
            this.radioButtonActivateScene.TabIndex = 3;
            this.radioButtonActivateScene.TabStop = true;
            this.radioButtonActivateScene.Tag = "ACTIVATE";
            this.radioButtonActivateScene.Text = "Activate";
            this.radioButtonActivateScene.Click += new System.EventHandler( this.CommandRadioButton_click );
            // 
            // radioButtonDeactivateScene
            // 
            this.radioButtonDeactivateScene.Location = new System.Drawing.Point( 80, 8 );
            this.radioButtonDeactivateScene.Name = "radioButtonDeactivateScene";
            this.radioButtonDeactivateScene.Size = new System.Drawing.Size( 80, 16 );
            this.radioButtonDeactivateScene.TabIndex = 4;
            this.radioButtonDeactivateScene.Tag = "DEACTIVATE";
            this.radioButtonDeactivateScene.Text = "Deactivate";
            this.radioButtonDeactivateScene.Click += new System.EventHandler( this.CommandRadioButton_click );
            // 
            // ToggleScene_radioButton
            // 
            this.ToggleScene_radioButton.Location = new System.Drawing.Point( 176, 8 );
            this.ToggleScene_radioButton.Name = "ToggleScene_radioButton";
            this.ToggleScene_radioButton.Size = new System.Drawing.Size( 104, 16 );
            this.ToggleScene_radioButton.TabIndex = 5;
            this.ToggleScene_radioButton.Tag = "TOGGLE";
            this.ToggleScene_radioButton.Text = "Toggle";
            this.ToggleScene_radioButton.Click += new System.EventHandler( this.CommandRadioButton_click );
            // 
            // RoomBase_label
            // 
            this.RoomBase_label.Location = new System.Drawing.Point( 16, 36 );
            this.RoomBase_label.Name = "RoomBase_label";
            this.RoomBase_label.Size = new System.Drawing.Size( 52, 16 );
            this.RoomBase_label.TabIndex = 6;
            this.RoomBase_label.Text = "Based on ";
            // 
            // RoomList_comboBox
            // 
            this.RoomList_comboBox.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) );
            this.RoomList_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RoomList_comboBox.Items.AddRange( new object[] {
            c_LastSelectedRoomStr} );
			this.RoomList_comboBox.Location = new System.Drawing.Point( 80, 32 );
			this.RoomList_comboBox.Name = "RoomList_comboBox";
            this.RoomList_comboBox.Size = new System.Drawing.Size( 288, 21 );
            this.RoomList_comboBox.TabIndex = 7;
            this.RoomList_comboBox.SelectedValueChanged += new System.EventHandler(this.RoomList_comboBox_SelectedValueChanged);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add( this.RoomList_comboBox );
            this.Controls.Add( this.RoomBase_label );
            this.Controls.Add( this.ToggleScene_radioButton );
            this.Controls.Add( this.radioButtonDeactivateScene );
            this.Controls.Add( this.radioButtonActivateScene );
            this.Controls.Add( this.m_list );
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size( 384, 240 );
            this.Load += new System.EventHandler( this.CommandsControl_Load );
            this.DockChanged += new System.EventHandler( this.CommandsControl_DockChanged );
            this.ResumeLayout( false );
        }

        public CommandsControl( Agent agent )
        {
            InitializeComponent();
            m_agent = agent;
			// The handler is detached in Dispose; while attached, the agent holds a reference to
			// this control and rebuilds it on every ItemsChanged.
			m_agent.ItemsChanged +=new NavlistItemsChanged( ItemsChanged );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
				// A new delegate for the same instance and method compares equal, so this removes
				// the handler added in the constructor.
				m_agent.ItemsChanged -= new NavlistItemsChanged( ItemsChanged );
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the command from the selected scene, the current command and the selected room.
        /// The scene ID is set as owner and as SCENE_ID, and the room's device ID is added as
        /// START_ROOM, even for Deactivate. For scene 'Dinner' with Toggle and the default room,
        /// the description reads: Toggle scene 'Dinner' based on Last Selected Room. The room
        /// picker is enabled only for Activate and Toggle.
        /// </summary>
        private void UpdateDisplay()
        {
            if ( m_list.SelectedItems.Count > 0 && m_AllInitialized )
            {
                ListViewItem selectedItem = m_list.SelectedItems[ 0 ];
                int id = Convert.ToInt32( selectedItem.Tag );
                string STRcurrentCommand = "";
                RoomSpecifier roomSpecifier = RoomList_comboBox.SelectedItem as RoomSpecifier;
                
                DriverCommand agentCommand = new DriverCommand( 0, m_CurrentCommand.ToString(), "" );
                agentCommand.OwnerId = id;
                agentCommand.OwnerType = "agent";
                NavigationControl.NavListItem item = new NavigationControl.NavListItem( selectedItem.Text, id );
                agentCommand.AddStaticParameter( "SCENE_ID", "INT", item.SceneID.ToString() );
                agentCommand.AddStaticParameter( "START_ROOM", "INT", roomSpecifier.RoomDeviceID.ToString() );

				switch ( m_CurrentCommand )
				{
					case SceneCommands.ACTIVATE_SCENE:
						STRcurrentCommand = "Activate";
                        RoomListEnabled = true;
						break;
					case SceneCommands.DEACTIVATE_SCENE:
						STRcurrentCommand = "Deactivate";
                        RoomListEnabled = false;
						break;
                    case SceneCommands.TOGGLE_SCENE:
                        STRcurrentCommand = "Toggle";
                        RoomListEnabled = true;
                        break;
				}
                STRcurrentCommand += string.Format( " scene '{0}'", item.Text );
                if ( m_CurrentCommand == SceneCommands.ACTIVATE_SCENE || m_CurrentCommand == SceneCommands.TOGGLE_SCENE )
                {
                    STRcurrentCommand += " based on ";
                    STRcurrentCommand += roomSpecifier.ToString();
                }

				if ( null != CodeItemChanged )
				{
					CodeItemChanged( CodeItemType.DC_INTRINSIC_COMMAND, STRcurrentCommand, agentCommand.Data );
				}
			}
        }

        /// <summary>
        /// Order matters here: setting the combo box default and building the list both happen
        /// while m_AllInitialized is false, so the first report comes from the explicit
        /// UpdateDisplay call.
        /// </summary>
        public void CommandsControl_Load(object sender, EventArgs e)
        {
            RoomList_comboBox.SelectedIndex = 0;
            SetupCommands();
            m_AllInitialized = true;
            this.UpdateDisplay();
        }

        /// <summary>
        /// Retrieve our list of scenes and build the UI
        /// Mark the ListView control if we have any scenes
        /// </summary>
        private void SetupCommands()
        {
            // BuildList is called without selection; selecting item 0 below raises
            // SelectedIndexChanged, which refills the rooms.
            m_agent.BuildList( m_list );
            if ( m_list.Items.Count > 0 )
            {
                ControlsEnabled = true;
                // Sets the radio buttons back to m_CurrentCommand after a rebuild, so the display
                // matches the command that will be reported.
                CheckRightRadioButton();
                m_list.Items[ 0 ].Selected = true;
            }
            else
            {
                ControlsEnabled = false;
                RoomListEnabled = false;
            }
            // Runs again after the selection, so the room list matches the selected scene; with an
            // empty scene list only the default entry remains.
            FillRoomList();
        }
		
        /// <summary>
        /// Rebuilds the combo box from a freshly fetched scene list. After the default entry it
        /// adds one RoomSpecifier for each room of the selected scene whose deviceid the client's
        /// item manager resolves to a room, and skips IDs it cannot resolve. The search stops at
        /// the first scene with a matching sceneid, whether or not that scene lists rooms.
        /// </summary>
        private void FillRoomList()
        {
            RoomList_comboBox.Items.Clear();
            RoomList_comboBox.Items.Add( m_DefaultRoomSpecifier );
            if ( m_list.Items.Count > 0 && m_list.SelectedItems.Count > 0 )
            {
                int id = Convert.ToInt32( m_list.SelectedItems[ 0 ].Tag );
                string xmlStr = m_agent.SceneListString;
                if ( xmlStr != "" )
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml( xmlStr );
                    foreach ( XmlNode node in doc.SelectSingleNode( "//scenes" ) )
                    {
                        XmlNode idNode = node.SelectSingleNode( "sceneid" );
                        if ( idNode != null )
                        {
                            if ( int.Parse( idNode.InnerText ) == id )
                            {
                                XmlNode roomsNode = node.SelectSingleNode( "rooms" );
                                if ( roomsNode == null )
                                {
                                    break;
                                }
                                else
                                {
                                    foreach ( XmlNode roomNode in roomsNode )
                                    {
                                        XmlNode deviceIdNode = roomNode.SelectSingleNode( "deviceid" );
                                        if ( deviceIdNode != null )
                                        {
                                            int roomDeviceId = int.Parse( deviceIdNode.InnerXml );
                                            Quasario.Client.Room r = Quasario.Client.C4System.Instance.ItemManager.RoomFromID( roomDeviceId );
                                            if ( r != null )
                                            {
                                                RoomSpecifier roomSpecifier = new RoomSpecifier( roomDeviceId, r.Name );
                                                RoomList_comboBox.Items.Add( roomSpecifier );
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            // Last Selected Room is the default, which we always add. Its index is 0.
            RoomList_comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Check the correct radio button based on current command
        /// </summary>
        private void CheckRightRadioButton()
        {
            radioButtonActivateScene.Checked = ( m_CurrentCommand == SceneCommands.ACTIVATE_SCENE );
            radioButtonDeactivateScene.Checked = ( m_CurrentCommand == SceneCommands.DEACTIVATE_SCENE );
            ToggleScene_radioButton.Checked = ( m_CurrentCommand == SceneCommands.TOGGLE_SCENE );
        }

        /// <summary>
        /// Enable or disable our controls
        /// </summary>
        private bool ControlsEnabled
        {
            set
            {
                radioButtonActivateScene.Enabled = value;
                radioButtonDeactivateScene.Enabled = value;
                ToggleScene_radioButton.Enabled= value;
                m_list.Enabled = value;
            }
        }

        /// <summary>
        /// The setter enables the label and the combo box together; the getter reflects only the
        /// combo box.
        /// </summary>
        private bool RoomListEnabled
        {
            get
            {
                return RoomList_comboBox.Enabled;
            }

            set
            {
                RoomBase_label.Enabled = value;
                RoomList_comboBox.Enabled = value;
            }
        }

        /// <summary>
        /// Callback from agent, when we need to rebuild our UI
        /// </summary>
        private void ItemsChanged()
        {
            SetupCommands();
            UpdateDisplay();
        }

        /// <summary>
        /// Rooms depend on the scene, so they are refilled before the command is rebuilt; without
        /// this, START_ROOM could name a room of the previously selected scene.
        /// </summary>
        private void m_list_SelectedIndexChanged( object sender, EventArgs e )
		{
            FillRoomList();
            UpdateDisplay();
		}

		/// <summary>
		/// Keeps the control filling its host whenever something changes its docking.
		/// </summary>
		private void CommandsControl_DockChanged(object sender, EventArgs e)
        {
            if ( Dock != DockStyle.Fill )
            {
                Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Click radio button event handler
        /// </summary>
        /// <param name="sender">The radio button that received the click</param>
        /// <param name="e">EventArgs</param>
        private void CommandRadioButton_click( Object sender, EventArgs e )
        {
            // Tags are set in InitializeComponent. An unrecognised tag leaves the current command
            // unchanged, but the command is still reported again.
            RadioButton rb = sender as RadioButton;
            switch ( rb.Tag.ToString() )
            {
                case "ACTIVATE":
                {
                    m_CurrentCommand = SceneCommands.ACTIVATE_SCENE;
                    break;
                }
                case "DEACTIVATE":
                {
                    m_CurrentCommand = SceneCommands.DEACTIVATE_SCENE;
                    break;
                }
                case "TOGGLE":
                {
                    m_CurrentCommand = SceneCommands.TOGGLE_SCENE;
                    break;
                }
            }
            UpdateDisplay();
        }

        private void RoomList_comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateDisplay();
        }
    }

    /// <summary>
    /// For display in combo box (with correct name)
    /// </summary>
    public class RoomSpecifier
    {
        private int m_RoomDeviceID = 0;
        private string m_Name = "";

        public RoomSpecifier( int RoomDeviceID, string Name )
        {
            m_RoomDeviceID = RoomDeviceID;
            m_Name = Name;
        }

        public int RoomDeviceID
        {
            get
            {
                return m_RoomDeviceID;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// The combo box shows ToString, so entries display the room name, or Last Selected Room
        /// for the default entry with ID 0.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
