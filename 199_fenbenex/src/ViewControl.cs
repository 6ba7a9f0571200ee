/*
 * Hosts the editor for one media scene: a properties panel plus one volume control per room, laid
 * out in a scrolling grid. Navigation and refresh events from the agent drive it. A selection
 * change saves any pending edits, tears down the room controls, and rebuilds them from the scene
 * XML that the agent returns. Edits mark the scene dirty, and SaveScene sends the whole scene back
 * as XML built from m_RoomList. Activate, deactivate and "always active" each switch the editing
 * controls on or off together, while the m_UpdatingSceneControl and m_bDisableSaveData flags keep
 * programmatic updates from echoing back to the driver.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Client;
using static fenbenex.NavigationControl;

namespace fenbenex
{
    /// <summary>
    /// Summary description for ViewControl.
    /// </summary>
    public class ViewControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// While true, SaveScene returns without sending anything; OnNavSelectionChanged holds it
        /// true while it rebuilds the room controls.
        /// </summary>
        private bool m_bDisableSaveData = false;

        #region Controls
        private GradientPanel gradientPanel1;
        private Container components;
        private GradientPanel m_subHeader;
        #endregion

        #region Member Variables
        private readonly Agent m_agent;
        /// <summary>
        /// Names longer than this many characters get a tooltip in AddToolTip.
        /// </summary>
        private int MAX_NAME_LENGTH = 26;
        /// <summary>
        /// Zero means no scene is loaded; OnNavSelectionChanged ignores list items whose SceneID is
        /// 0.
        /// </summary>
        private int m_CurrSceneID = 0;
        private string m_CurrSceneName = null;
        /// <summary>
        /// Holds RoomVolumeInfo entries in the order of their room text; each entry pairs a room
        /// with the control shown for it in panelContainer.
        /// </summary>
        private ArrayList m_RoomList = null;
        private System.Windows.Forms.Button buttonAddRoom;
        private NavListItem m_selectedItem = null;
        private System.Windows.Forms.Panel panelContainer;
        /// <summary>
        /// Dirty flag: set when rooms are added or removed, cleared after a rebuild or an explicit
        /// save; SaveScene itself does not clear it.
        /// </summary>
        private bool m_save = false;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonActivateScene;
        private System.Windows.Forms.Button buttonDeactivateScene;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the scene XML last fetched by buttonAddRoom_Click; it is used to pre-check the
        /// rooms already in the scene.
        /// </summary>
        public string AddRemoveScene;
        /// <summary>
        /// Set in ViewControl_Load; until then ActivateFeedbackStatus ignores every assignment.
        /// </summary>
        bool m_IsLoaded = false;
        /// <summary>
        /// True while UpdateSceneControl pushes agent values into the controls, so the check box
        /// handler and Activate/DeactivateScene do not send commands back.
        /// </summary>
        private bool m_UpdatingSceneControl = false;
        private System.Windows.Forms.CheckBox checkBoxAlwaysActive;
        /// <summary>
        /// Re-entrancy guard for checkBoxAlwaysActive_CheckedChanged when it unchecks the box
        /// itself.
        /// </summary>
        private bool m_inHandler = false;

        public int CurrentSceneID
        {
            get { return m_CurrSceneID; }
        }

        private ScenePropertiesControl m_SceneControl = null;
        #endregion

        #region Constructor and Destructor

        public ViewControl(Agent agent)
        {
            // Double buffering and repainting on resize reduce flicker while the room grid is
            // re-laid out.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_agent = agent;
            m_RoomList = new ArrayList();

            // These subscriptions are removed in Dispose. C4System.Instance is a shared instance,
            // so a subscription left in place would keep this control reachable after it is
            // closed.
            m_agent.SelectedItemChanged += new NavSelectionChangedHandler(OnNavSelectionChanged);
            m_agent.ListEmpty += new NavListEmptyHandler(this.ListEmpty);
            C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
            m_agent.SaveSceneNow += new ViewSceneSaveHandler(SaveScene);
            m_agent.OnFirstNavSelectionChanged += new OnFistDefaultSelection(OnFirstNavSelectionChanged);
            m_agent.OnUpdateDisplay += new UpdateDisplay(OnUpdateDisplay);
            // No scene is selected yet; Namedisp enables these buttons once a list item is chosen.
            buttonAddRoom.Enabled = false;
            buttonActivateScene.Enabled = false;
            buttonDeactivateScene.Enabled = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removal works with new delegate instances because delegates compare equal when
                // their target and method match.
                m_agent.SelectedItemChanged -= new NavSelectionChangedHandler(OnNavSelectionChanged);
                m_agent.ListEmpty -= new NavListEmptyHandler(this.ListEmpty);
                C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
                m_agent.SaveSceneNow -= new ViewSceneSaveHandler(SaveScene);
                m_agent.OnFirstNavSelectionChanged -= new OnFistDefaultSelection(OnFirstNavSelectionChanged);
                m_agent.OnUpdateDisplay -= new UpdateDisplay(OnUpdateDisplay);


                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Generated stuff
        /// <summary>
        /// Builds the header, a subheader with the scene buttons and the Always Active box, and a
        /// fill panel that scrolls and hosts the scene and room controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewControl));
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.checkBoxAlwaysActive = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDeactivateScene = new System.Windows.Forms.Button();
            this.buttonAddRoom = new System.Windows.Forms.Button();
            this.buttonActivateScene = new System.Windows.Forms.Button();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_subHeader.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.gradientPanel1.Size = new System.Drawing.Size(800, 23);
            this.gradientPanel1.TabIndex = 18;
            this.gradientPanel1.Text = "Media Scenes";
            // 
            // m_subHeader
            // 
            this.m_subHeader.Controls.Add(this.checkBoxAlwaysActive);
            this.m_subHeader.Controls.Add(this.buttonSave);
            this.m_subHeader.Controls.Add(this.buttonDeactivateScene);
            this.m_subHeader.Controls.Add(this.buttonAddRoom);
            this.m_subHeader.Controls.Add(this.buttonActivateScene);
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 23);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Subheader;
            this.m_subHeader.Size = new System.Drawing.Size(800, 23);
            this.m_subHeader.TabIndex = 19;
            // 
            // checkBoxAlwaysActive
            // 
            this.checkBoxAlwaysActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.checkBoxAlwaysActive.Location = new System.Drawing.Point(128, 4);
            this.checkBoxAlwaysActive.Name = "checkBoxAlwaysActive";
            this.checkBoxAlwaysActive.Size = new System.Drawing.Size(134, 16);
            this.checkBoxAlwaysActive.TabIndex = 9;
            this.checkBoxAlwaysActive.Text = "Scene Always Active";
            this.checkBoxAlwaysActive.UseVisualStyleBackColor = true;
            this.checkBoxAlwaysActive.CheckedChanged += new System.EventHandler(this.checkBoxAlwaysActive_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonSave.BackColor = System.Drawing.Color.White;
            this.buttonSave.Enabled = false;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSave.Location = new System.Drawing.Point(609, 1);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(60, 21);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Save ";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Visible = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDeactivateScene
            // 
            this.buttonDeactivateScene.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonDeactivateScene.BackColor = System.Drawing.Color.White;
            this.buttonDeactivateScene.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDeactivateScene.Location = new System.Drawing.Point(481, 1);
            this.buttonDeactivateScene.Name = "buttonDeactivateScene";
            this.buttonDeactivateScene.Size = new System.Drawing.Size(118, 21);
            this.buttonDeactivateScene.TabIndex = 7;
            this.buttonDeactivateScene.Text = "Deactivate Scene";
            this.buttonDeactivateScene.UseVisualStyleBackColor = false;
            this.buttonDeactivateScene.Click += new System.EventHandler(this.buttonDeactiveScene_Click);
            // 
            // buttonAddRoom
            // 
            this.buttonAddRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonAddRoom.BackColor = System.Drawing.Color.White;
            this.buttonAddRoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAddRoom.Location = new System.Drawing.Point(268, 1);
            this.buttonAddRoom.Name = "buttonAddRoom";
            this.buttonAddRoom.Size = new System.Drawing.Size(75, 21);
            this.buttonAddRoom.TabIndex = 5;
            this.buttonAddRoom.Text = "Add Room";
            this.buttonAddRoom.UseVisualStyleBackColor = false;
            this.buttonAddRoom.Click += new System.EventHandler(this.buttonAddRoom_Click);
            // 
            // buttonActivateScene
            // 
            this.buttonActivateScene.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonActivateScene.BackColor = System.Drawing.Color.White;
            this.buttonActivateScene.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonActivateScene.Location = new System.Drawing.Point(353, 1);
            this.buttonActivateScene.Name = "buttonActivateScene";
            this.buttonActivateScene.Size = new System.Drawing.Size(118, 21);
            this.buttonActivateScene.TabIndex = 6;
            this.buttonActivateScene.Text = "Activate Scene";
            this.buttonActivateScene.UseVisualStyleBackColor = false;
            this.buttonActivateScene.Click += new System.EventHandler(this.buttonActivateScene_Click);
            // 
            // panelContainer
            // 
            this.panelContainer.AutoScroll = true;
            this.panelContainer.Controls.Add(this.label1);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 46);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(800, 602);
            this.panelContainer.TabIndex = 20;
            this.panelContainer.Click += new System.EventHandler(this.panelContainer_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 562);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(800, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // ViewControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(800, 648);
            this.Load += new System.EventHandler(this.ViewControl_Load);
            this.SizeChanged += new System.EventHandler(this.ViewControl_SizeChanged);
            this.m_subHeader.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Shows the selected scene's text in the subheader and enables the scene buttons only
        /// while an item is selected; with no selection the Save button is disabled as well.
        /// </summary>
        private void Namedisp()
        {
            if (m_selectedItem != null)
            {
                m_subHeader.Text = m_selectedItem.Text;
                buttonAddRoom.Enabled = true;
                buttonActivateScene.Enabled = true;
                buttonDeactivateScene.Enabled = true;
            }
            else
            {
                m_subHeader.Text = "";
                buttonAddRoom.Enabled = false;
                buttonActivateScene.Enabled = false;
                buttonDeactivateScene.Enabled = false;
                buttonSave.Enabled = false;
            }
        }

        /// <summary>
        /// Can be raised from a non-UI thread, so it re-invokes itself on the UI thread first. A
        /// null item skips the selection step and only rebuilds the current scene.
        /// </summary>
        public void OnNavSelectionChanged(object item){
            if (base.InvokeRequired)
            {
                Invoke(new NavSelectionChangedHandler(OnNavSelectionChanged), new object[]{item});
                return;
            }

            if(item != null){

                // The pending save must run before m_CurrSceneID changes; otherwise the old
                // scene's rooms would be written under the new scene's ID.
                if(m_save){ SaveScene(); }
                    
                buttonSave.Enabled = false;           

                m_selectedItem = item as NavListItem;

                // m_selectedItem is already updated here, so an early return leaves the selection
                // recorded but the displayed rooms unchanged.
                if(m_selectedItem.SceneID == 0){ return; }

                if(m_selectedItem.SceneID == m_CurrSceneID){ return; }

                DisableSaveData();  //Disable the data save, so if the checkboxes are inadvertantly unchecked, it doesn't save it.

                m_CurrSceneID = m_selectedItem.SceneID;
                m_CurrSceneName = m_selectedItem.Text;
                
                //Call To Display 
                Namedisp();

            }

            //Remove the existing room volume controls
            foreach (RoomVolumeInfo rmInfo in m_RoomList)
            {
                // The controls are disposed as well as removed, so the entries cannot be shown
                // again; the list is cleared right after.
                panelContainer.Controls.Remove(rmInfo.RoomVolume);
                rmInfo.RoomVolume.Dispose();
            }

            //clear the lists
            m_RoomList.Clear();

            PopulateViewControls(m_CurrSceneID);

            EnableSaveData();   //Reinstate the saveability of the data

            m_save = false; //clears the flag that saving is required for this scene.
            
            // The activation state is read from the agent after the rebuild, because setting it
            // enables or disables the controls that were just created.
            ActivateFeedbackStatus = m_agent.SceneIsActivated(m_CurrSceneID);
        }
 
        /// <summary>
        /// Pairs a room with its volume control; the control is attached after construction, so
        /// RoomVolume is null until then.
        /// </summary>
        public class RoomVolumeInfo
        {
            public int DeviceID = 0;
            public Room room;
            public System.Windows.Forms.Control RoomVolume;

            public RoomVolumeInfo(Room r)
            {
                DeviceID = r.ID;
                room = r;
            }

            /// <summary>
            /// Writes one room element of the scene XML from the control's current values. It
            /// returns an empty string when RoomVolume is not a RoomVolumeControl. Example: device
            /// 12 at volume 40 with only mute linked gives
            /// "&lt;room&gt;&lt;deviceid&gt;12&lt;/deviceid&gt;&lt;volumeLevel&gt;40&lt;/volumeLevel&gt;&lt;selectionsLinked&gt;0&lt;/selectionsLinked&gt;&lt;volumeLinked&gt;0&lt;/volumeLinked&gt;&lt;muteLinked&gt;1&lt;/muteLinked&gt;&lt;roomOffLinked&gt;0&lt;/roomOffLinked&gt;&lt;setInitialVolume&gt;0&lt;/setInitialVolume&gt;&lt;/room&gt;".
            /// PopulateViewControls reads these exact element names back.
            /// </summary>
            public override string ToString()
            {
                string sReturn = "";

                RoomVolumeControl rvControl = RoomVolume as RoomVolumeControl;
                if (rvControl != null)
                {
                    sReturn = "<room>";
                    sReturn += "<deviceid>" + DeviceID.ToString() + "</deviceid>";
                    sReturn += "<volumeLevel>" + Convert.ToString(rvControl.numericUpDownVolume.Value) + "</volumeLevel>";

                    if (rvControl.checkBoxLinkSelections.Checked)
                        sReturn += "<selectionsLinked>1</selectionsLinked>";
                    else
                        sReturn += "<selectionsLinked>0</selectionsLinked>";

                    if (rvControl.checkBoxLinkVolume.Checked)
                        sReturn += "<volumeLinked>1</volumeLinked>";
                    else
                        sReturn += "<volumeLinked>0</volumeLinked>";

                    if (rvControl.checkBoxLinkMute.Checked)
                        sReturn += "<muteLinked>1</muteLinked>";
                    else
                        sReturn += "<muteLinked>0</muteLinked>";

                    if (rvControl.checkBoxLinkRoomOff.Checked)
                        sReturn += "<roomOffLinked>1</roomOffLinked>";
                    else
                        sReturn += "<roomOffLinked>0</roomOffLinked>";

                    if (rvControl.checkBoxInitialVolume.Checked)
                        sReturn += "<setInitialVolume>1</setInitialVolume>";
                    else
                        sReturn += "<setInitialVolume>0</setInitialVolume>";

                    sReturn += "</room>";
                }

                return sReturn;
            }

            /// <summary>
            /// Write-only; callers pass the inverse of HasDiscreteVolume, so a discrete-volume
            /// scene locks each room's initial volume inputs.
            /// </summary>
            public bool InitialVolumeEnabled
            {
                set
                {
                    RoomVolumeControl rvControl = RoomVolume as RoomVolumeControl;
                    if (rvControl != null)
                    {
                        rvControl.checkBoxInitialVolume.Enabled = value;
                        rvControl.trackBarLevel.Enabled = value;
                        rvControl.numericUpDownVolume.Enabled = value;
                    }
                }
            }
        }
        ////////////////////////////////////////////////////////////////////
        //New Room / Room Control / Populate etc
        ////////////////////////////////////////////////////////////////////
        private void buttonAddRoom_Click(object sender, System.EventArgs e)
        {
            // Requires a selected scene; otherwise it only shows an alert.
            if (m_selectedItem != null)
            {
                BrowseSystemItemsForm browseRoom = new BrowseSystemItemsForm();
                browseRoom.Description = "Check the rooms you would like in the scene.";
                browseRoom.DeviceTypes = new string[] { "roomdevice.c4i" };
                // Rooms are pre-checked only when the scene already has some, using the stored
                // scene XML re-fetched from the agent rather than m_RoomList.
                if (m_RoomList.Count > 0)
                {
                    if (m_CurrSceneID > 0)
                    {
                        AddRemoveScene = m_agent.FireGetScene(m_CurrSceneID);
                    }
                    ArrayList rmlist = new ArrayList();
                    if (AddRemoveScene != null)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(AddRemoveScene);
                        if (xmlDoc != null)
                        {
                            XmlNode rooms = xmlDoc.SelectSingleNode("//rooms");
                            if (rooms != null)
                            {
                                foreach (XmlNode rm in rooms)
                                {
                                    // Each room element must have a numeric deviceid child; a room
                                    // missing from the item manager is not pre-checked.
                                    int deviceId = Convert.ToInt32(rm.SelectSingleNode("deviceid").InnerText);
                                    SystemItem sysitem = C4System.Instance.ItemManager.ItemFromID(deviceId);
                                    if (sysitem != null)
                                    {
                                        rmlist.Add(sysitem);
                                    }
                                }
                            }
                        }
                    }
                    browseRoom.CheckedItems = rmlist;
                }
                if (browseRoom.ShowDialog() == DialogResult.OK)
                {
                    // removed items
                    ArrayList removedItems;
                    // Starts with every current room and removes those still checked. Example:
                    // current {3, 5}, checked {5, 7}: room 3 is left to remove here, and room 7 is
                    // added in the loop below.
                    removedItems = new ArrayList(this.m_RoomList);

                    if (m_RoomList.Count != 0)
                    {
                        foreach (SystemItem si in browseRoom.CheckedItems)
                        {
                            foreach (RoomVolumeInfo rvi in m_RoomList)
                            {
                                if (rvi.DeviceID == si.ID)
                                {
                                    removedItems.Remove(rvi);
                                }
                            }

                        }
                    }
                    if (removedItems.Count != 0)
                    {
                        foreach (RoomVolumeInfo rvi in removedItems)
                        {
                            // OnRemoveRoomEvent removes the entry from m_RoomList, which is why
                            // this loop walks the copy instead.
                            this.OnRemoveRoomEvent(rvi, rvi.DeviceID);
                        }
                        SaveScene();
                    }
                    // added items
                    foreach (SystemItem si in browseRoom.CheckedItems)
                    {
                        bool added = false;
                        foreach (RoomVolumeInfo rvi in m_RoomList)
                        {
                            if (rvi.DeviceID == si.ID)
                            {
                                added = true;
                                break;
                            }
                        }

                        if (!added)
                        {

                            Cursor.Current = Cursors.WaitCursor;
                            // The cast runs before the is-Room test, so a checked item that is not
                            // a Room throws here.
                            RoomVolumeInfo rmVolumeControl = new RoomVolumeInfo((Room)si);

                            if (si is Room)
                            {
                                RoomVolumeControl rmVolume = new RoomVolumeControl(this, rmVolumeControl.room);
                                rmVolume.RemoveRoomEvent += new RemoveRoomHandler(OnRemoveRoomEvent);

                                rmVolumeControl.RoomVolume = rmVolume;
                                // Reads m_SceneControl, which PopulateViewControls creates, so a
                                // scene must have been loaded before rooms are added.
                                rmVolumeControl.InitialVolumeEnabled = !m_SceneControl.HasDiscreteVolume;
                                m_RoomList.Add(rmVolumeControl);
                                // Re-sorts after each insert so that m_RoomList, and with it the
                                // grid and the saved XML, stay ordered by room text; the returned
                                // text is not used.
                                GetSortedRoom(1);

                            }
                            m_save = true;
                            buttonSave.Enabled = true;
                            // Saves once per added room, so several new rooms produce several
                            // FireModifyScene calls.
                            SaveScene();
                        }
                    }
                    // Re-adds and re-lays out every room control, not only the new ones.
                    AddControl(m_RoomList);
                    Cursor.Current = Cursors.Default;
                }
                browseRoom.Dispose();
            }
            else
            {
                string alert = "No scene selected";
                MessageBox.Show((IWin32Window)this, alert, "Create Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Lays controls out left to right in a grid: the scene control first, then each room,
        /// wrapping when the column count passes colMax. When this control shows a vertical scroll
        /// bar, it first scrolls back to the top.
        /// </summary>
        private void RecalculatePositions()
        {
            int columns = 0;
            int yPos = 5;
            int xPos = 5;

            if (m_SceneControl != null)
            {
                m_SceneControl.Location = new Point(xPos, yPos);
                xPos += m_SceneControl.Size.Width + 5;
                columns++;
            }

            if (VScroll)
            {
                Point sp = new Point(0, 0);
                AutoScrollPosition = sp;
            }

            foreach (RoomVolumeInfo rmInfo in m_RoomList)
            {
                // Size.Width / 160 is integer division, so the rounding has nothing to do.
                // Example: a width of 800 gives 5 and colMax 4; the scene control takes column 0,
                // rooms fill columns 1 to 4, and the fifth room wraps. Below a width of 160,
                // colMax is 0 and each room starts a new row.
                decimal maxC = Math.Round(Convert.ToDecimal(Size.Width / 160), 0);
                int colMax = 0;
                if (maxC > decimal.Zero)
                    colMax = Convert.ToInt16(maxC) - 1;

                if (columns > colMax)
                {
                    xPos = 5;
                    // The row advance uses the height of the room being wrapped, which assumes all
                    // room controls are the same height.
                    yPos += rmInfo.RoomVolume.Size.Height + 5;
                    columns = 0;
                }
                rmInfo.RoomVolume.Location = new Point(xPos, yPos);
                xPos += rmInfo.RoomVolume.Size.Width + 5;
                columns++;
            }
        }

        /// <summary>
        /// Keeps the Save button in step with the dirty flag; presumably set by the child controls
        /// when they are edited.
        /// </summary>
        public bool SceneDirty
        {
            set
            {
                m_save = value;
                buttonSave.Enabled = m_save;
            }
            get
            {
                return m_save;
            }
        }

        /// <summary>
        /// Marshals to the UI thread, then sends the full current scene to the agent unless saving
        /// is suspended; it does not clear m_save.
        /// </summary>
        public void SaveScene()
        {
            if (base.InvokeRequired)
            {
                Invoke(new ViewSceneSaveHandler(SaveScene));
                return;
            }

            if (m_bDisableSaveData)
                return;

            string scene = CurrentSceneToXml();
            m_agent.FireModifyScene(m_CurrSceneID, scene);
            buttonSave.Enabled = false;
        }

        /////////////////////////////////////////////////////////////////////
        //Activate Scene
        /////////////////////////////////////////////////////////////////////
        private void ActivateScene(bool setState)
        {
            if (m_save)
            {
                SaveScene();
            }

            if (m_UpdatingSceneControl)
            {
                return;
            }

            if (m_selectedItem != null)
            {
                m_agent.FireActivateScene(m_CurrSceneID);
                string alert = "The '" + m_CurrSceneName + "' scene is active";
                MessageBox.Show((IWin32Window)this, alert, "Activate Media Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (setState)
                {
                    // setEnabledStateOfPanels(false) also disables Deactivate, so it is switched
                    // back on after it.
                    setEnabledStateOfPanels(false);
                    buttonDeactivateScene.Enabled = true;
                }
            }
            else
            {
                string alert = "Please select a scene first!";
                MessageBox.Show((IWin32Window)this, alert, "Select Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonActivateScene_Click(object sender, System.EventArgs e)
        {
            ActivateScene(true);
        }

        /////////////////////////////////////////////////////////////////////
        //Deactivate Scene
        /////////////////////////////////////////////////////////////////////
        private void DeactivateScene(bool setState)
        {
            if (m_save)
            {
                SaveScene();
            }

            if (m_UpdatingSceneControl)
            {
                return;
            }

            if (m_selectedItem != null)
            {
                m_agent.FireDeactivateScene(m_CurrSceneID);
                string alert = "The '" + m_CurrSceneName + "' scene is inactive";
                MessageBox.Show((IWin32Window)this, alert, "Deactivate Media Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (setState)
                {
                    // setEnabledStateOfPanels(true) also enables Deactivate, so it is switched off
                    // after it.
                    setEnabledStateOfPanels(true);
                    buttonDeactivateScene.Enabled = false;
                }
            }
            else
            {
                string alert = "Please select a scene first!";
                MessageBox.Show((IWin32Window)this, alert, "Select Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonDeactiveScene_Click(object sender, System.EventArgs e)
        {
            DeactivateScene(true);
        }

        private void DisableSaveData() { m_bDisableSaveData = true; }
        private void EnableSaveData() { m_bDisableSaveData = false; }

        ///////////////////////////////////
        //Save Button Click
        ///////////////////////////////////
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // SaveScene leaves m_save set, so the flag and the button are cleared here.
            SaveScene();
            buttonSave.Enabled = m_save = false;
        }

        /// <summary>
        /// The XML is built by joining strings; the scene name is escaped so a name containing
        /// "&lt;" or "&amp;" still gives XML that parses.
        /// </summary>
        public string CurrentSceneToXml()
        {
            // Room fragments come from RoomVolumeInfo.ToString and contain only numbers and 0/1
            // flags, so only the name needs escaping. Shape:
            // <scene><name>…</name><sceneid>7</sceneid><rooms>…</rooms></scene>.
            string xmlScene = "<scene>";

            xmlScene += "<name>" + System.Security.SecurityElement.Escape(m_CurrSceneName) + "</name>";
            xmlScene += "<sceneid>" + m_CurrSceneID + "</sceneid>";

            // rooms
            xmlScene += "<rooms>";
            foreach (RoomVolumeInfo rmInfo in m_RoomList)
            {
                xmlScene += rmInfo.ToString();
            }
            xmlScene += "</rooms>";

            xmlScene += "</scene>";

            return xmlScene;
        }

        /////////////////////////////////////////////////////////////////////
        //Remove Room
        /////////////////////////////////////////////////////////////////////
        private void OnRemoveRoomEvent(object item, int deviceID)
        {
            // The break after the removal is required: changing the ArrayList invalidates the
            // enumerator, so the loop must not continue. The removed control is taken off the
            // panel but not disposed.
            foreach (RoomVolumeInfo rmInfo in m_RoomList)
            {
                if (rmInfo.DeviceID == deviceID)
                {
                    m_RoomList.Remove(rmInfo);
                    panelContainer.Controls.Remove(rmInfo.RoomVolume);
                    m_save = true;
                    SaveScene();
                    RecalculatePositions();
                    Refresh();
                    break;
                }
            }
        }
        
        /// <summary>
        /// Clears the view when the scene list empties. The room controls are removed but stay in
        /// m_RoomList; the next OnNavSelectionChanged disposes them.
        /// </summary>
        public void ListEmpty(){
            if (base.InvokeRequired)
            {
                Invoke(new NavListEmptyHandler(this.ListEmpty));
                return;
            }

            foreach (RoomVolumeInfo rmInfo in m_RoomList)
            {
                panelContainer.Controls.Remove(rmInfo.RoomVolume);
            }
            m_selectedItem = null;
            // Resets the agent's remembered first selection so that a later first-selection replay
            // does not point at a deleted scene.
            m_agent.m_CurrSceneIDFirstSelect = 0;
            Namedisp();
        }

        public void PopulateViewControls(int SceneID)  //Populate the Scene editing form
        {
            // The properties control is created once and reused across scenes; it is positioned
            // and refreshed from the agent before the rooms are read.
            if (m_SceneControl == null)
            {
                m_SceneControl = new ScenePropertiesControl(this, m_agent);
            }
            RecalculatePositions();
            panelContainer.Controls.Add(m_SceneControl);
            UpdateSceneControl();

            //Get the Scenes data from from XML
            string scene = m_agent.FireGetScene(SceneID);

            // An empty scene string yields no rooms, and the panel enable state is then not
            // reapplied here.
            if (scene.Length > 0)
            {
        
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scene);
                XmlNode Rooms = xmlDoc.SelectSingleNode("//rooms");
                if (Rooms != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (XmlNode Room in Rooms) //Parade trough the room list 
                    {
                        //Get the data out of the XML file
                        int deviceId = System.Convert.ToInt32(Room.SelectSingleNode("deviceid").InnerText);
                        // Rooms the item manager no longer knows are skipped, so they are removed
                        // from the scene at its next save.
                        var rm = C4System.Instance.ItemManager.RoomFromID(deviceId);

                        if (rm != null)
                        {
                            RoomVolumeInfo rmVolumeControl = new RoomVolumeInfo(rm);

                            // All six child elements must exist and be integers; a missing one
                            // makes SelectSingleNode return null and the read throws. A volume
                            // outside the NumericUpDown range throws ArgumentOutOfRangeException.
                            int volLevel = Convert.ToInt32(Room.SelectSingleNode("volumeLevel").InnerText);
                            int selectionsLinked = Convert.ToInt32(Room.SelectSingleNode("selectionsLinked").InnerText);
                            int volumeLinked = Convert.ToInt32(Room.SelectSingleNode("volumeLinked").InnerText);
                            int muteLinked = Convert.ToInt32(Room.SelectSingleNode("muteLinked").InnerText);
                            int roomOffLinked = Convert.ToInt32(Room.SelectSingleNode("roomOffLinked").InnerText);
                            int setInitialVolume = Convert.ToInt32(Room.SelectSingleNode("setInitialVolume").InnerText);

                            RoomVolumeControl rmVolume = new RoomVolumeControl(this, rmVolumeControl.room);
                            rmVolume.RemoveRoomEvent += new RemoveRoomHandler(OnRemoveRoomEvent);

                            //Populate the data
                            rmVolume.numericUpDownVolume.Value = volLevel;

                            // Any non-zero value counts as checked, so 2 behaves like 1.
                            if (selectionsLinked == 0) rmVolume.checkBoxLinkSelections.Checked = false; else rmVolume.checkBoxLinkSelections.Checked = true;
                            if (volumeLinked == 0) rmVolume.checkBoxLinkVolume.Checked = false; else rmVolume.checkBoxLinkVolume.Checked = true;
                            if (muteLinked == 0) rmVolume.checkBoxLinkMute.Checked = false; else rmVolume.checkBoxLinkMute.Checked = true;
                            if (roomOffLinked == 0) rmVolume.checkBoxLinkRoomOff.Checked = false; else rmVolume.checkBoxLinkRoomOff.Checked = true;
                            if (setInitialVolume == 0) rmVolume.checkBoxInitialVolume.Checked = false; else rmVolume.checkBoxInitialVolume.Checked = true;

                            // Called after the check boxes are set, so the control can build its
                            // display from the loaded values.
                            rmVolume.PopulateControls();

                            rmVolumeControl.RoomVolume = rmVolume;
                            rmVolumeControl.InitialVolumeEnabled = !m_SceneControl.HasDiscreteVolume;
                            m_RoomList.Add(rmVolumeControl);
                            GetSortedRoom(1);
                        }
                    }
                    AddControl(m_RoomList);
                }
                // Panels are editable only while the scene is not marked always active.
                setEnabledStateOfPanels(!checkBoxAlwaysActive.Checked);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The panel is hidden while controls are added and laid out one by one, then shown again,
        /// to avoid visible intermediate layouts.
        /// </summary>
        private void AddControl(ArrayList RoomArray) //Add the room controls to the form
        {
            panelContainer.Visible = false;
            foreach (RoomVolumeInfo rmInfo in RoomArray)
            {
                panelContainer.Controls.Add(rmInfo.RoomVolume);
                RecalculatePositions();
                Refresh();
            }
            setEnabledStateOfPanels(!checkBoxAlwaysActive.Checked);
            panelContainer.Visible = true;
        }

        /// <summary>
        /// The values match the case numbers in CMySort.Compare.
        /// </summary>
        public enum enuSortOrder : int
        {
            DeviceID = 0,
            Name = 1,
            Room = 2
        }

        /// <summary>
        /// Sorts m_RoomList in place and returns one line per room: the room's text, a tab, then
        /// the room's volume control's text.
        /// </summary>
        public string GetSortedRoom(int xlngSortOrder)
        {
            m_RoomList.Sort(new CMySort(xlngSortOrder));
            return GetRoomData(m_RoomList);
        }

        private class CMySort : IComparer
        {
            private int intCompType;

            public CMySort(int sortOrder)
            {
                this.intCompType = (int)sortOrder;
            }

            /// <summary>
            /// Case 1 and the default both order by the room's ToString text with the default
            /// string comparison.
            /// </summary>
            public int Compare(object x, object y)
            {
                switch (intCompType)
                {
                    case 0:
                        return ((RoomVolumeInfo)x).DeviceID.CompareTo(((RoomVolumeInfo)y).DeviceID);
                    case 1:
                        return ((RoomVolumeInfo)x).room.ToString().CompareTo(((RoomVolumeInfo)y).room.ToString());
                    case 2:
                        return ((RoomVolumeInfo)x).room.ID.CompareTo(((RoomVolumeInfo)y).room.Name);
                    default:
                        return ((RoomVolumeInfo)x).room.ToString().CompareTo(((RoomVolumeInfo)y).room.ToString());
                }
            }
        }

        private string GetRoomData(ArrayList xArrRoom) //format array to handle C4 sorting
        {
            string roomData = "";

            for (int x = 0; x < xArrRoom.Count; x++)
            {
                roomData = roomData + ((RoomVolumeInfo)xArrRoom[x]).room + "\t" + ((RoomVolumeInfo)xArrRoom[x]).RoomVolume + "\n";
            }
            return roomData;
        }

        /// <summary>
        /// Drops the matching room when an item is deleted from the system, then saves the scene
        /// through OnRemoveRoomEvent; the break again protects the enumerator.
        /// </summary>
        private void OnItemRemoved(SystemItem sitem) //removes room from array if room removed from system
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ItemRemovedEventHandler(OnItemRemoved), new object[] { sitem });
                return;
            }

            foreach (RoomVolumeInfo rmInfo in m_RoomList)
            {
                if (rmInfo.room.ID == sitem.ID)
                {
                    OnRemoveRoomEvent(sitem, sitem.ID);
                    break;
                }
            }

            Invalidate();
        }

        private void ViewControl_SizeChanged(object sender, System.EventArgs e)
        {
            RecalculatePositions();
            Refresh();
        }

        /// <summary>
        /// Replays the current selection through OnNavSelectionChanged; with no selection, that
        /// call rebuilds the scene whose ID is already current.
        /// </summary>
        public void OnFirstNavSelectionChanged(bool IsFirstSelection)
        {
            if (InvokeRequired)
            {
                Invoke(new OnFistDefaultSelection(OnFirstNavSelectionChanged), new object[] { IsFirstSelection });
                return;
            }

            if (IsFirstSelection) //This sets the nav selection point to value saved.
            {
                OnNavSelectionChanged(m_selectedItem);
            }
            IsFirstSelection = false;
        }

        /// <summary>
        /// A new ToolTip is created on every call, but it is attached only when the name exceeds
        /// MAX_NAME_LENGTH.
        /// </summary>
        public void AddToolTip(string NameString, GradientPanel NameGPanel)
        {
            ToolTip newTip = new ToolTip();
            if (NameString.Length > MAX_NAME_LENGTH)
                newTip.SetToolTip(NameGPanel, NameString.ToString());
        }

        /// <summary>
        /// Marshals to the UI thread, then refreshes the activation feedback and the scene
        /// properties from the agent.
        /// </summary>
        public void OnUpdateDisplay()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateDisplay(OnUpdateDisplay));
                return;
            }

            ActivateFeedbackStatus = m_agent.SceneIsActivated(m_CurrSceneID);
            UpdateSceneControl();
        }

        private void ViewControl_Load(object sender, System.EventArgs e)
        {
            // The flag must be set before OnUpdateDisplay, since ActivateFeedbackStatus does
            // nothing until the control is loaded.
            m_IsLoaded = true;
            OnUpdateDisplay();
        }

        private void UpdateSceneControl()
        {
            // The finally block clears the guard even if an agent property throws, so later check
            // box clicks still reach the driver.
            m_UpdatingSceneControl = true;
            try
            {
                if (m_SceneControl != null)
                {
                    m_SceneControl.HasDiscreteVolume = m_agent.CurrentSceneIsDiscrete;
                    m_SceneControl.InitialVolume = m_agent.CurrentSceneInitialVolume;
                    m_SceneControl.CurrentVolume = m_agent.CurrentSceneCurrentVolume;
                    // Setting Checked raises checkBoxAlwaysActive_CheckedChanged; the guard stops
                    // it from sending a command, but it still updates the panel state when a scene
                    // is selected.
                    checkBoxAlwaysActive.Checked = m_agent.AlwaysActive;
                    foreach (RoomVolumeInfo rmInfo in m_RoomList)
                    {
                        rmInfo.InitialVolumeEnabled = !m_SceneControl.HasDiscreteVolume;
                    }
                }
            }
            finally
            {
                m_UpdatingSceneControl = false;
            }
        }

        private void panelContainer_Click(object sender, System.EventArgs e)
        {
            this.panelContainer.Focus();
        }

        /// <summary>
        /// Applies the scene's active state to the UI. Active (true) locks editing and enables only
        /// Deactivate; false does the reverse. When Always Active is checked, nothing changes.
        /// </summary>
        bool ActivateFeedbackStatus
        {
            set
            {
                if (m_IsLoaded)
                {
                    if (m_SceneControl == null)
                    {
                        m_SceneControl = new ScenePropertiesControl(this, m_agent);
                    }

                    if (!checkBoxAlwaysActive.Checked)
                    {
                        setEnabledStateOfPanels(!value);
                        buttonActivateScene.Enabled = !value;
                        buttonAddRoom.Enabled = !value;
                        buttonDeactivateScene.Enabled = value;

                        if (m_SceneControl != null)
                        {
                            m_SceneControl.IsActive = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires m_SceneControl to exist. Every child of panelContainer is included, so the
        /// label and the scene control change with the room controls.
        /// </summary>
        private void setEnabledStateOfPanels(bool enabled)
        {
            buttonDeactivateScene.Enabled = enabled;
            buttonActivateScene.Enabled = enabled;
            buttonAddRoom.Enabled = enabled;
            m_SceneControl.Enabled = enabled;

            foreach (Control item in panelContainer.Controls)
            {
                item.Enabled = enabled;
            }
        }

        private void checkBoxAlwaysActive_CheckedChanged(object sender, EventArgs e)
        {
            // Avoid looking up the scene if the control is being updated
            // rather than responding to user action.
            if (!m_UpdatingSceneControl)
            {
                // bool.ToString sends "True" or "False" as the ALWAYS_ACTIVE value.
                DriverCommand activateSceneCommand = new DriverCommand("SET_SCENE_ALWAYS_ACTIVE");
                activateSceneCommand.AddStaticParameter("ALWAYS_ACTIVE", "BOOLEAN", checkBoxAlwaysActive.Checked.ToString());
                activateSceneCommand.AddStaticParameter("SCENE_ID", "INT", m_CurrSceneID.ToString());
                m_agent.DataToDriverEx(activateSceneCommand.Data);
            }

            if (m_selectedItem == null)
            {
                // Unchecking the box re-enters this handler. m_inHandler stops the nested call
                // from showing a second alert, but the nested call still sends the command with
                // false.
                if (!m_inHandler)
                {
                    m_inHandler = true;
                    checkBoxAlwaysActive.Checked = false;
                    m_inHandler = false;
                    string alert = "Please select a scene first!";
                    MessageBox.Show((IWin32Window)this, alert, "Select Scene", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Always active locks editing. ActivateScene or DeactivateScene is then called
                // with setState false, so they do not override the panel state set here.
                setEnabledStateOfPanels(!checkBoxAlwaysActive.Checked);
                if (checkBoxAlwaysActive.Checked)
                {
                    ActivateScene(false);
                }
                else
                {
                    DeactivateScene(false);
                }
            }
        }
    }
}
