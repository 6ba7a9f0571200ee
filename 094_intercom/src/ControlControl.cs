/*
 * Presents one intercom endpoint as a two-tab Windows Forms control. The call tab places, answers,
 * pauses and ends calls and presses local or remote custom buttons. The groups tab creates,
 * renames, deletes and edits device groups. All work goes through the Driver given to the
 * constructor, which supplies devices, groups and sessions and raises display, device-state,
 * call-state and group events that this control subscribes to and removes in Dispose. Each event
 * handler first re-posts itself to the UI thread with BeginInvoke, then rebuilds lists or relabels
 * buttons, while shared fields (call_group_, group_, the pressed flags) carry the user's current
 * target between handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;

namespace intercom
{
	public class ControlControl : UserControl
	{
		private System.ComponentModel.IContainer components;

		private int device_id_ = -1;	//Represents the device_id of THIS device (i.e. the one we're creating the control for)

		private IntercomDevice device_; //Our current device
		/// <summary>
		/// Set only by the Driver constructor; every handler below reads it without a null check.
		/// </summary>
		private readonly Driver driver_;

		//Main tab view items
		private System.Windows.Forms.TabControl tabCtrl_Intercom;
		private System.Windows.Forms.TabPage tab_call;
		private System.Windows.Forms.Panel panel_sessions;
			private System.Windows.Forms.Button btn_pause_resume_session;
			private System.Windows.Forms.Button btn_end_session;
			private System.Windows.Forms.Label label_session_status;
			private System.Windows.Forms.Label lbl_session_status_title;
			private System.Windows.Forms.ListView lv_session_list;
			private System.Windows.Forms.ColumnHeader col_session_id;
			private System.Windows.Forms.ColumnHeader col_session_name;
		private System.Windows.Forms.Panel panel_devices;
			private System.Windows.Forms.Button btn_call_selection;
			private System.Windows.Forms.Label lbl_device_state;
			private System.Windows.Forms.Label lbl_device_state_title;
			private ListView lv_device_list;
			private ColumnHeader col_device_id;
			private ColumnHeader col_device_name;

		//GroupControls tab view items
		private System.Windows.Forms.TabPage tab_groups;
		private System.Windows.Forms.Panel panel1;
			private System.Windows.Forms.Button button_remove;
			private System.Windows.Forms.Button button_add;
			private System.Windows.Forms.ListView m_inGroupList;
			private System.Windows.Forms.ColumnHeader columnHeader3;
			private System.Windows.Forms.ColumnHeader columnHeader4;
			private System.Windows.Forms.ListView m_notInGroupList;
			private System.Windows.Forms.ColumnHeader columnHeader1;
			private System.Windows.Forms.ColumnHeader columnHeader2;
			private System.Windows.Forms.ListView m_listGroups;
			private System.Windows.Forms.ColumnHeader columnHeader5;
			private System.Windows.Forms.Button btn_delete_group;
			private System.Windows.Forms.Button btn_new_group;

		private IntercomGroup group_ = null;	//Helps in adding to and removing from the group the users selected
		private Button btn_rename_group;
		private ListView lv_group_list;
		private ColumnHeader col_group_id;
		private ColumnHeader col_group_name;
		private ArrayList groups_ = null;	//Contains the groups retrieved by build_group_list
        private Button btnCustomButton2;
        private Button btnCustomButton1;
		private Button btn_play_doorchime;

        private GroupBox gbRemoteDevice;
        private System.Windows.Forms.Button btnCustomButton2r;
        private System.Windows.Forms.Button btnCustomButton1r;
        private System.Windows.Forms.GroupBox gbLocalDevice;
        /// <summary>
        /// True after the group list on the call tab was last selected or focused, false after the
        /// device list was; decides what the call button and the remote button box act on.
        /// </summary>
        private bool call_group_ = false;
        /// <summary>
        /// Each pressed flag is set on mouse-down and cleared once the release is sent, so a press
        /// produces one release whether MouseUp or MouseLeave arrives first.
        /// </summary>
        private bool button_one_pressed_ = false;
        private bool button_two_pressed_ = false;
        private bool button_one_r_pressed_ = false;
        private bool button_two_r_pressed_ = false;

		/// <summary>
		/// Builds no child controls and leaves driver_ null; all handlers read driver_, so a
		/// working control comes from the Driver overload.
		/// </summary>
		public ControlControl()
		{
			this.driver_ = null;
			this.groups_ = null;
			this.device_ = null;
			this.device_id_ = -1;
		}

		public ControlControl(Driver driver)
		{
			// Controls must exist before the event subscriptions below, since any handler may
			// touch them as soon as the driver raises an event.
			InitializeComponent();

			this.driver_ = driver;
			this.device_id_ = this.driver_.DeviceID;
			
			// If the driver returns no intercom for this ID, device_ stays null until
			// build_device_list finds the matching device.
			device_ = driver_.Devices.get_intercom(device_id_);

			driver_.UpdateDisplay += new UpdateDisplayHandler(UpdateControlControlDisplay);
			driver_.OnDeviceStateChanged += new Driver.DeviceStateChanged(this.OnDeviceStateChanged);
			driver_.OnCallStateChanged += new Driver.CallStateChanged(this.OnCallStateChanged);
			driver_.OnGroupChanged += new Driver.GroupChanged(this.OnGroupChanged);
			
			this.call_group_ = false;
		}

		protected override void Dispose( bool disposing )
		{
			// Removing a new delegate works because delegate removal matches on target and method;
			// without it the driver would keep calling into this control after disposal.
			driver_.UpdateDisplay -= new UpdateDisplayHandler(UpdateControlControlDisplay);
			driver_.OnDeviceStateChanged -= new Driver.DeviceStateChanged(this.OnDeviceStateChanged);
			driver_.OnCallStateChanged -= new Driver.CallStateChanged(this.OnCallStateChanged);
			driver_.OnGroupChanged -= new Driver.GroupChanged(this.OnGroupChanged);

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Rebuilds everything the control shows; on a worker thread it queues itself with
		/// BeginInvoke and returns at once, so the raising thread does not wait on the UI.
		/// </summary>
		private void UpdateControlControlDisplay()
		{
			//If we're not on the right thread, make it so
			if(this.InvokeRequired) {
				this.BeginInvoke(new UpdateDisplayHandler(UpdateControlControlDisplay));
				return;
			}

			//Update our list of devices and groups
			build_group_list();
			// The lists are rebuilt first, which clears their selections, so the state handlers
			// below see no selected device or group.
			build_device_list();

			//Update our display's current state
			OnDeviceStateChanged(driver_.DeviceState);
			// A session ID of -1 makes update_session_list fetch and rebuild the whole session
			// list rather than change one row.
			OnCallStateChanged(driver_.CallState, -1);
			// Passing 0 selects only a group whose Group_ID is 0, so normally no group is selected
			// afterwards.
			build_group_tab_list(0);
			update_custom_buttons();
            update_remote_custom_buttons();
		}


		/// <summary>
		/// Each local button is enabled only when the driver setting for it is on and the local
		/// device reports buttons; needs device_ set, by the constructor or build_device_list.
		/// </summary>
		private void update_custom_buttons()
		{
			btnCustomButton1.Enabled = driver_.UseCustomButton1 && device_.HasButtons;
			btnCustomButton1.Text = driver_.CustomButton1Label;
			btnCustomButton2.Enabled = driver_.UseCustomButton2 && device_.HasButtons;
			btnCustomButton2.Text = driver_.CustomButton2Label;
		}

        private void update_remote_custom_buttons()
        {
            // Remote buttons apply only to a single device chosen from the device list; a group
            // selection or any other count falls to the reset branch.
            if(lv_device_list.SelectedItems.Count == 1 && !call_group_)
            {
                IntercomDevice remote_dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                gbRemoteDevice.Enabled = remote_dev.HasButtons;
                // The driver returns an XML string; LoadXml and int.Parse throw out of this method
                // on malformed XML or a non-numeric buttonId, since nothing here catches them.
                string sButtons = driver_.get_custom_buttons(remote_dev.ID);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(sButtons);
                // Every child of the first custom_buttons element is read whatever its name. For
                // example a child holding buttonId 2, useCustomButton true and customButtonLabel
                // Gate enables the second remote button and labels it Gate.
                XmlNode nodeCB = doc.SelectSingleNode("//custom_buttons");
                if (nodeCB != null)
                {
                    foreach (XmlNode child in nodeCB.ChildNodes)
                    {
                        XmlNode nodeTag = child.SelectSingleNode("buttonId");
                        if (nodeTag != null)
                        {
                            bool bIsActive = false;
                            // Defaults used when a child lacks the flag or label: the button stays
                            // disabled and reads "title".
                            string sLabel = "title";
                            int iButtonID = int.Parse(nodeTag.InnerText);

                            nodeTag = child.SelectSingleNode("useCustomButton");
                            if (nodeTag != null)
                                bIsActive = (bool)bool.Parse(nodeTag.InnerText);

                            nodeTag = child.SelectSingleNode("customButtonLabel");
                            if (nodeTag != null)
                                sLabel = nodeTag.InnerText;

                            // Only IDs 1 and 2 map to buttons; other IDs are ignored, and a button
                            // absent from the XML keeps its earlier text and state.
                            switch (iButtonID)
                            {
                                case 1:
                                    this.btnCustomButton1r.Enabled = bIsActive;
                                    this.btnCustomButton1r.Text = sLabel;
                                    break;
                                case 2:
                                    this.btnCustomButton2r.Enabled = bIsActive;
                                    this.btnCustomButton2r.Text = sLabel;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Restores the designer defaults so a stale remote device's labels are not left
                // showing.
                gbRemoteDevice.Enabled = false;

                this.btnCustomButton1r.Enabled = false;
                this.btnCustomButton1r.Text = "Button One";

                this.btnCustomButton2r.Enabled = false;
                this.btnCustomButton2r.Text = "Button Two";
            }
        }

		private void OnDeviceStateChanged(Device_State state)
		{
			//If we're not on the right thread, make it so
			if(this.InvokeRequired) {
                // The state is boxed into the argument array so the queued call receives the same
                // value on the UI thread.
                this.BeginInvoke(new DeviceStateChanged(this.OnDeviceStateChanged), new object[] { state });
				return;
			}

			lbl_device_state.Text = state.ToString();
			update_device_controls(state);
		}

		private void OnCallStateChanged(Call_State state, int session_id)
		{
			//If we're not on the right thread, make it so
			if(this.InvokeRequired) {
				this.BeginInvoke(new CallStateChanged(this.OnCallStateChanged), new object[] { state, session_id});
				return; 
			}
			
			// A session_id below zero means no specific session, which update_session_list treats
			// as a full rebuild.
			label_session_status.Text = state.ToString();
			update_session_list(state, session_id);
			update_session_controls(state);
		}

		private void OnGroupChanged(int group_id)
		{
			//If we're not on the right thread, make it so
			if(this.InvokeRequired) {
				this.BeginInvoke(new GroupChanged(this.OnGroupChanged), new object[] { group_id});				
				return; 
			}
			
			// Reselects the changed group by ID in the groups tab, then redraws the member lists
			// for group_.
			build_group_tab_list(group_id);
			update_group_form_data();
		}

		/// <summary>
		/// The display is only populated when the driver reports an agent and more than one
		/// endpoint; otherwise the lists stay empty and a message is shown.
		/// </summary>
		private void ControlControl_Load(object sender, EventArgs e)
		{
			//Double-check that the agent exists for the driver
			if (driver_.AgentExists && driver_.DriverNumEndpoints > 1)
				UpdateControlControlDisplay();
			else
				MessageBox.Show("The Communication Agent does not exist or there are insufficient number of endpoints.  Functionality of the intercom is unavailable.");
		}

		///////////////////////////////////////////////////
		// Main Tab Functions
		///////////////////////////////////////////////////
		//Makes sure an item is actually selected in the ListView
		private bool group_list_selected()
		{
			return (lv_group_list.SelectedItems.Count > 0);
		}
		//Makes sure an item is actually selected in the ListView
		private bool device_list_selected()
		{
			return (lv_device_list.SelectedItems.Count > 0);
		}
		//Makes sure an item is actually selected in the ListView
		private bool session_list_selected()
		{
			return (lv_session_list.SelectedItems.Count > 0);
		}
		//Called when the call_selection control button is clicked
		private void btn_call_selection_Click(object sender, EventArgs e)
		{
			//Start a call
			if (!driver_.In_Call || (driver_.DeviceState > 0 && driver_.DeviceState < Device_State.BUSY))
			{
                // A call starts only when the driver is not in a call, or when the device state's
                // value lies strictly between 0 and BUSY; call_group_ then picks whether the group
                // list or the device list gives the target.
                if(call_group_)
                {
                    if(group_list_selected())
                    {
						IntercomGroup group = (IntercomGroup)lv_group_list.SelectedItems[0].Tag;
						if (group != null)
						{
							Media_Mode transmit_mode = Media_Mode.TRANS_ONLY;
							// A group call always transmits only; it also receives only for driver
							// architecture types 1 and 2, and otherwise receives nothing.
							Media_Mode receive_mode = device_.DriverArchType == 2 || device_.DriverArchType == 1 ? Media_Mode.RECV_ONLY : Media_Mode.NONE;
							driver_.start_group_call(group.Group_ID, Driver.media_mode_to_string(transmit_mode), Driver.media_mode_to_string(receive_mode));
						}
					}
                } 
                else
                if(device_list_selected())
                {
					if (lv_device_list.SelectedItems.Count == 1)
					{
						//Call single device
                        IntercomDevice dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                        if (dev != null)
                        {
							// The second argument is "0" when the driver sends video and "2"
							// otherwise; the other arguments are fixed.
							driver_.start_call(dev.ID, driver_.SendVideo ? "0" : "2", "0", 1);
						}
                    }
					else if (lv_device_list.SelectedItems.Count > 1)
                    {
						//Do not call device > 1 selected for doorstations 
						if(!device_.IsDoorstation)
						{
						    //Call a custom set of devices
                            IntercomCollection devs = new IntercomCollection();
						    // Collects every selected device with a tag; the custom call needs at
						    // least two of them and is skipped otherwise.
						    for(int i = 0; i < lv_device_list.SelectedItems.Count; i++)
						    {
							    IntercomDevice dev = (IntercomDevice)lv_device_list.SelectedItems[i].Tag;
							    if(dev != null)
								    devs.AddLast(dev);
						    }
						    if(devs.Count >= 2)
							    driver_.start_custom_call(devs, "1", "1");
                        }
					}
				}
			}
		}
		
		//Called when the end_session control button is clicked
		private void btn_end_session_Click(object sender, EventArgs e)
		{
			// Only the first selected session is acted on, and nothing happens without a
			// selection.
			if (driver_.In_Call)
			{
				//End selected session
				if(session_list_selected())
				{
					IntercomSession session = (IntercomSession)lv_session_list.SelectedItems[0].Tag;
					if(session != null)
					{
						Call_State state = driver_.CallState;
						// While a call is INCOMING this button is labelled "Accept Call" by
						// update_session_controls, so the same click accepts rather than ends.
						if(state == Call_State.INCOMING)
							driver_.accept_call(session.SessionID, session.CallerID, "0", driver_.video_type);
						else
							driver_.end_call(session.SessionID, session.RemoteID);
					}
				}
			}
			else {
				//End selected session
				if(session_list_selected())
				{
					IntercomSession session = (IntercomSession)lv_session_list.SelectedItems[0].Tag;
					if(session != null)
					{
						driver_.end_call(session.SessionID, session.RemoteID);
					}
				}
			}
		}
		//Called when the pause/resume button is clicked
		private void btn_call_pause_resume_Click(object sender, EventArgs e)
		{
			// Does nothing outside a call; inside one it acts on the first selected session by the
			// driver's overall call state.
			if (driver_.In_Call)
			{
				//Reject/pause/resume selected session
				if(session_list_selected())
				{
					IntercomSession session = (IntercomSession)lv_session_list.SelectedItems[0].Tag;
					if(session != null)
					{
						Call_State state = driver_.CallState;
						// INCOMING rejects, PAUSED resumes, and every other state pauses, matching
						// the "Reject Call" and "Pause/Resume" labels set in
						// update_session_controls.
						if(state == Call_State.INCOMING) 
							driver_.reject_call(session.SessionID, session.RemoteID);
						else if(state == Call_State.PAUSED) 
							driver_.resume_call(session.SessionID, session.RemoteID);
						else
							driver_.pause_call(session.SessionID, session.RemoteID);
					}
				}
			}
		}

		private void btn_play_doorchime_Click(object sender, EventArgs e)
		{
			//Only play door chime string if NOT in an intercom call.
			if(!driver_.In_Call)
			{
				// Outside a call the button plays the chime; during a call it toggles the driver's
				// camera flag and relabels itself as Start or Stop Video.
				driver_.play_doorchime();
			}
			//We may be in an intercom call thus we need to switch flag for using camera
			else
			{
				driver_.UseCamera = !driver_.UseCamera;
				update_play_doorchime_button();
			}
		}

		///////////////////////////////////////////////////
		// Call, Group, Session OnEnter Events
		///////////////////////////////////////////////////
		//Mimics a mouse click action for the selected item
		private void lv_group_list_OnFocusEnter(object sender, System.EventArgs e)
		{
			// Entering the list re-runs the selection handler so focus alone sets call_group_ to
			// this list, even when its selection did not change.
			lv_group_list_SelectedIndexChanged(sender, e);
		}
		//Mimics a mouse click action for the selected item
		private void lv_device_list_OnFocusEnter(object sender, System.EventArgs e)
		{
			lv_device_list_SelectedIndexChanged(sender, e);
		}
		///////////////////////////////////////////////////
		// Call, Group, Session SelectedIndexChanged Events
		///////////////////////////////////////////////////
		//Updates group-specific items when the group list selection changes
		private void lv_group_list_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Set before the updates below because both read it to choose the group list as the
            // call target.
            call_group_ = true;
			update_remote_custom_buttons();
			update_device_controls(driver_.DeviceState);

			//Only let them call a specific device (or multiple devices) while they're on hold
			if(driver_.CallState == Call_State.PAUSED)
            {
				// In the paused state the generic update is overridden so the button follows only
				// whether a group is selected.
				btn_call_selection.Enabled = group_list_selected();
				btn_call_selection.Text = "Call Selected Group";
			}
		}

		//Updates device-specific items when the device list selection changes
		private void lv_device_list_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Cleared before the updates below so remote buttons and the call button follow the
            // device list again.
            call_group_ = false;
			update_remote_custom_buttons();
			update_device_controls(driver_.DeviceState);

			//Only let them call a specific device (or multiple devices) while they're on hold
			if(driver_.CallState == Call_State.PAUSED)
            {
				btn_call_selection.Enabled = device_list_selected();
				btn_call_selection.Text = "Call Selected Device";
			}
		}

		//Updates session-specific items when the session list selection changes
		private void lv_session_list_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Session changes only affect the session buttons; the remote buttons are refreshed
            // with the rest.
            update_remote_custom_buttons();
			update_session_controls(driver_.CallState);
		}



		///////////////////////////////////////////////////
		// Form initialization
		///////////////////////////////////////////////////
		private void InitializeComponent()
		{
			this.tabCtrl_Intercom = new System.Windows.Forms.TabControl();
			this.tab_call = new System.Windows.Forms.TabPage();
			this.panel_sessions = new System.Windows.Forms.Panel();
			this.label_session_status = new System.Windows.Forms.Label();
			this.lbl_session_status_title = new System.Windows.Forms.Label();
			this.lv_session_list = new System.Windows.Forms.ListView();
			this.col_session_id = new System.Windows.Forms.ColumnHeader();
			this.col_session_name = new System.Windows.Forms.ColumnHeader();
			this.panel_devices = new System.Windows.Forms.Panel();
			this.lv_group_list = new System.Windows.Forms.ListView();
			this.col_group_id = new System.Windows.Forms.ColumnHeader();
			this.col_group_name = new System.Windows.Forms.ColumnHeader();
			this.lbl_device_state = new System.Windows.Forms.Label();
			this.lbl_device_state_title = new System.Windows.Forms.Label();
			this.lv_device_list = new System.Windows.Forms.ListView();
			this.col_device_id = new System.Windows.Forms.ColumnHeader();
			this.col_device_name = new System.Windows.Forms.ColumnHeader();
			this.tab_groups = new System.Windows.Forms.TabPage();
			this.btn_rename_group = new System.Windows.Forms.Button();
			this.m_listGroups = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.btn_delete_group = new System.Windows.Forms.Button();
			this.btn_new_group = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button_remove = new System.Windows.Forms.Button();
			this.button_add = new System.Windows.Forms.Button();
			this.m_inGroupList = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.m_notInGroupList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btn_call_selection = new System.Windows.Forms.Button();
			this.btn_end_session = new System.Windows.Forms.Button();
			this.btn_pause_resume_session = new System.Windows.Forms.Button();
			this.btnCustomButton2 = new System.Windows.Forms.Button();
			this.btnCustomButton1 = new System.Windows.Forms.Button();
            this.btnCustomButton2r = new System.Windows.Forms.Button();
            this.btnCustomButton1r = new System.Windows.Forms.Button();
			this.btn_play_doorchime = new System.Windows.Forms.Button();

            this.gbRemoteDevice = new System.Windows.Forms.GroupBox();
            this.gbLocalDevice = new System.Windows.Forms.GroupBox();

			this.tabCtrl_Intercom.SuspendLayout();
			this.tab_call.SuspendLayout();
            this.gbRemoteDevice.SuspendLayout();
            this.gbLocalDevice.SuspendLayout();
			this.panel_sessions.SuspendLayout();
			this.panel_devices.SuspendLayout();
			this.tab_groups.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabCtrl_Intercom
			// 
			this.tabCtrl_Intercom.Controls.Add(this.tab_call);
			this.tabCtrl_Intercom.Controls.Add(this.tab_groups);
			this.tabCtrl_Intercom.Location = new System.Drawing.Point(8, 3);
			this.tabCtrl_Intercom.Name = "tabCtrl_Intercom";
			this.tabCtrl_Intercom.SelectedIndex = 0;
			this.tabCtrl_Intercom.Size = new System.Drawing.Size(766, 403);
			this.tabCtrl_Intercom.TabIndex = 11;
			// 
			// tab_call
			// 
            this.tab_call.Controls.Add(this.gbRemoteDevice);
            this.tab_call.Controls.Add(this.gbLocalDevice);
            this.tab_call.Controls.Add(this.panel_sessions);
			this.tab_call.Controls.Add(this.panel_devices);
			this.tab_call.Location = new System.Drawing.Point(4, 22);
			this.tab_call.Name = "tab_call";
			this.tab_call.Padding = new System.Windows.Forms.Padding(3);
			this.tab_call.Size = new System.Drawing.Size(758, 377);
			this.tab_call.TabIndex = 0;
			this.tab_call.Text = "Call";
			this.tab_call.UseVisualStyleBackColor = true;
			// 
			// panel_sessions
			// 
			this.panel_sessions.BackColor = System.Drawing.Color.White;
			this.panel_sessions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_sessions.Controls.Add(this.label_session_status);
			this.panel_sessions.Controls.Add(this.lbl_session_status_title);
			this.panel_sessions.Controls.Add(this.lv_session_list);
			this.panel_sessions.Location = new System.Drawing.Point(415, 6);
			this.panel_sessions.Name = "panel_sessions";
			this.panel_sessions.Size = new System.Drawing.Size(337, 365);
			this.panel_sessions.TabIndex = 11;
			// 
			// label_session_status
			// 
			this.label_session_status.AutoSize = true;
			this.label_session_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_session_status.Location = new System.Drawing.Point(89, 333);
			this.label_session_status.Name = "label_session_status";
			this.label_session_status.Size = new System.Drawing.Size(0, 16);
			this.label_session_status.TabIndex = 50;
			// 
			// lbl_session_status_title
			// 
			this.lbl_session_status_title.AutoSize = true;
			this.lbl_session_status_title.Location = new System.Drawing.Point(3, 333);
			this.lbl_session_status_title.Name = "lbl_session_status_title";
			this.lbl_session_status_title.Size = new System.Drawing.Size(80, 13);
			this.lbl_session_status_title.TabIndex = 49;
			this.lbl_session_status_title.Text = "Session Status:";
			// 
			// lv_session_list
			// 
			this.lv_session_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_session_id,
            this.col_session_name});
			this.lv_session_list.FullRowSelect = true;
			this.lv_session_list.HideSelection = false;
			this.lv_session_list.Location = new System.Drawing.Point(3, 3);
			this.lv_session_list.Name = "lv_session_list";
			this.lv_session_list.Size = new System.Drawing.Size(333, 327);
			this.lv_session_list.TabIndex = 48;
			this.lv_session_list.UseCompatibleStateImageBehavior = false;
			this.lv_session_list.View = System.Windows.Forms.View.Details;
			this.lv_session_list.SelectedIndexChanged += new System.EventHandler(this.lv_session_list_SelectedIndexChanged);
			// 
			// col_session_id
			// 
			this.col_session_id.Text = "ID";
			this.col_session_id.Width = 50;
			// 
			// col_session_name
			// 
			this.col_session_name.Text = "Session Name";
			this.col_session_name.Width = 250;
			// 
			// panel_devices
			// 
			this.panel_devices.BackColor = System.Drawing.Color.White;
			this.panel_devices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_devices.Controls.Add(this.lv_group_list);
			this.panel_devices.Controls.Add(this.lbl_device_state);
			this.panel_devices.Controls.Add(this.lbl_device_state_title);
			this.panel_devices.Controls.Add(this.lv_device_list);
			this.panel_devices.Location = new System.Drawing.Point(6, 6);
			this.panel_devices.Name = "panel_devices";
			this.panel_devices.Size = new System.Drawing.Size(261, 365);
			this.panel_devices.TabIndex = 10;
			// 
			// lv_group_list
			// 
			this.lv_group_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_group_id,
            this.col_group_name});
			this.lv_group_list.FullRowSelect = true;
			this.lv_group_list.HideSelection = false;
			this.lv_group_list.Location = new System.Drawing.Point(4, 4);
			this.lv_group_list.MultiSelect = false;
			this.lv_group_list.Name = "lv_group_list";
			this.lv_group_list.Size = new System.Drawing.Size(250, 160);
			this.lv_group_list.TabIndex = 52;
			this.lv_group_list.UseCompatibleStateImageBehavior = false;
			this.lv_group_list.View = System.Windows.Forms.View.Details;
			this.lv_group_list.SelectedIndexChanged += new System.EventHandler(this.lv_group_list_SelectedIndexChanged);
			this.lv_group_list.Enter += new System.EventHandler(this.lv_group_list_OnFocusEnter);
			// 
			// col_group_id
			// 
			this.col_group_id.Text = "ID";
			this.col_group_id.Width = 50;
			// 
			// col_group_name
			// 
			this.col_group_name.Text = "Group Name";
			this.col_group_name.Width = 180;
			// 
			// lbl_device_state
			// 
			this.lbl_device_state.AutoSize = true;
			this.lbl_device_state.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_device_state.Location = new System.Drawing.Point(81, 333);
			this.lbl_device_state.Name = "lbl_device_state";
			this.lbl_device_state.Size = new System.Drawing.Size(0, 16);
			this.lbl_device_state.TabIndex = 50;
			// 
			// lbl_device_state_title
			// 
			this.lbl_device_state_title.AutoSize = true;
			this.lbl_device_state_title.Location = new System.Drawing.Point(3, 333);
			this.lbl_device_state_title.Name = "lbl_device_state_title";
			this.lbl_device_state_title.Size = new System.Drawing.Size(72, 13);
			this.lbl_device_state_title.TabIndex = 49;
			this.lbl_device_state_title.Text = "Device State:";
			// 
			// lv_device_list
			// 
			this.lv_device_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_device_id,
            this.col_device_name});
			this.lv_device_list.FullRowSelect = true;
			this.lv_device_list.HideSelection = false;
			this.lv_device_list.Location = new System.Drawing.Point(4, 170);
			this.lv_device_list.MultiSelect = false;
			this.lv_device_list.Name = "lv_device_list";
			this.lv_device_list.Size = new System.Drawing.Size(250, 160);
			this.lv_device_list.TabIndex = 48;
			this.lv_device_list.UseCompatibleStateImageBehavior = false;
			this.lv_device_list.View = System.Windows.Forms.View.Details;
			this.lv_device_list.SelectedIndexChanged += new System.EventHandler(this.lv_device_list_SelectedIndexChanged);
			this.lv_device_list.Enter += new System.EventHandler(this.lv_device_list_OnFocusEnter);
			// 
			// col_device_id
			// 
			this.col_device_id.Text = "ID";
			this.col_device_id.Width = 50;
			// 
			// col_device_name
			// 
			this.col_device_name.Text = "Device Name";
			this.col_device_name.Width = 180;
			// 
			// tab_groups
			// 
			this.tab_groups.Controls.Add(this.btn_rename_group);
			this.tab_groups.Controls.Add(this.m_listGroups);
			this.tab_groups.Controls.Add(this.btn_delete_group);
			this.tab_groups.Controls.Add(this.btn_new_group);
			this.tab_groups.Controls.Add(this.panel1);
			this.tab_groups.Location = new System.Drawing.Point(4, 22);
			this.tab_groups.Name = "tab_groups";
			this.tab_groups.Padding = new System.Windows.Forms.Padding(3);
			this.tab_groups.Size = new System.Drawing.Size(758, 377);
			this.tab_groups.TabIndex = 1;
			this.tab_groups.Text = "Groups";
			this.tab_groups.UseVisualStyleBackColor = true;
			//
			// btn_rename_group
			//
			this.btn_rename_group.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.btn_rename_group.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn_rename_group.Location = new System.Drawing.Point(56, 6);
			this.btn_rename_group.Name = "btn_rename_group";
			this.btn_rename_group.Size = new System.Drawing.Size(55, 19);
			this.btn_rename_group.TabIndex = 17;
			this.btn_rename_group.Text = "Rename...";
			this.btn_rename_group.Click += new System.EventHandler(this.btn_rename_group_Click);
			// 
			// m_listGroups
			// 
			this.m_listGroups.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
			this.m_listGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_listGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
			this.m_listGroups.FullRowSelect = true;
			this.m_listGroups.HideSelection = false;
			this.m_listGroups.Location = new System.Drawing.Point(6, 31);
			this.m_listGroups.MultiSelect = false;
			this.m_listGroups.Name = "m_listGroups";
			this.m_listGroups.Size = new System.Drawing.Size(156, 340);
			this.m_listGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_listGroups.TabIndex = 16;
			this.m_listGroups.UseCompatibleStateImageBehavior = false;
			this.m_listGroups.View = System.Windows.Forms.View.Details;
			this.m_listGroups.SelectedIndexChanged += new System.EventHandler(this.m_listGroups_SelectedIndexChanged);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Groups";
			this.columnHeader5.Width = 140;
			// 
			// btn_delete_group
			// 
			this.btn_delete_group.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.btn_delete_group.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn_delete_group.Location = new System.Drawing.Point(114, 6);
			this.btn_delete_group.Name = "btn_delete_group";
			this.btn_delete_group.Size = new System.Drawing.Size(48, 19);
			this.btn_delete_group.TabIndex = 14;
			this.btn_delete_group.Text = "Delete";
			this.btn_delete_group.Click += new System.EventHandler(this.buttonDeleteGroup_Click);
			// 
			// btn_new_group
			// 
			this.btn_new_group.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.btn_new_group.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn_new_group.Location = new System.Drawing.Point(6, 6);
			this.btn_new_group.Name = "btn_new_group";
			this.btn_new_group.Size = new System.Drawing.Size(48, 19);
			this.btn_new_group.TabIndex = 13;
			this.btn_new_group.Text = "New...";
			this.btn_new_group.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.button_remove);
			this.panel1.Controls.Add(this.button_add);
			this.panel1.Controls.Add(this.m_inGroupList);
			this.panel1.Controls.Add(this.m_notInGroupList);
			this.panel1.Location = new System.Drawing.Point(168, 6);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(584, 365);
			this.panel1.TabIndex = 0;
			// 
			// button_remove
			// 
			this.button_remove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_remove.Location = new System.Drawing.Point(250, 77);
			this.button_remove.Name = "button_remove";
			this.button_remove.Size = new System.Drawing.Size(75, 23);
			this.button_remove.TabIndex = 50;
			this.button_remove.Text = "<< Remove";
			this.button_remove.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// button_add
			// 
			this.button_add.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_add.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_add.Location = new System.Drawing.Point(250, 48);
			this.button_add.Name = "button_add";
			this.button_add.Size = new System.Drawing.Size(75, 23);
			this.button_add.TabIndex = 49;
			this.button_add.Text = "Add >>";
			this.button_add.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// m_inGroupList
			// 
			this.m_inGroupList.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.m_inGroupList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
			this.m_inGroupList.FullRowSelect = true;
			this.m_inGroupList.HideSelection = false;
			this.m_inGroupList.Location = new System.Drawing.Point(331, 4);
			this.m_inGroupList.Name = "m_inGroupList";
			this.m_inGroupList.Size = new System.Drawing.Size(248, 355);
			this.m_inGroupList.TabIndex = 48;
			this.m_inGroupList.UseCompatibleStateImageBehavior = false;
			this.m_inGroupList.View = System.Windows.Forms.View.Details;
			this.m_inGroupList.SelectedIndexChanged += new System.EventHandler(this.GroupList_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Devices in Group";
			this.columnHeader3.Width = 125;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Location";
			this.columnHeader4.Width = 100;
			// 
			// m_notInGroupList
			// 
			this.m_notInGroupList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.m_notInGroupList.FullRowSelect = true;
			this.m_notInGroupList.HideSelection = false;
			this.m_notInGroupList.Location = new System.Drawing.Point(4, 4);
			this.m_notInGroupList.Name = "m_notInGroupList";
			this.m_notInGroupList.Size = new System.Drawing.Size(240, 355);
			this.m_notInGroupList.TabIndex = 47;
			this.m_notInGroupList.UseCompatibleStateImageBehavior = false;
			this.m_notInGroupList.View = System.Windows.Forms.View.Details;
			this.m_notInGroupList.SelectedIndexChanged += new System.EventHandler(this.GroupList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Available Devices";
			this.columnHeader1.Width = 125;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Location";
			this.columnHeader2.Width = 100;
			// 
			// btn_call_selection
			// 
			this.btn_call_selection.Enabled = false;
			this.btn_call_selection.Location = new System.Drawing.Point(6, 19);
			this.btn_call_selection.Name = "btn_call_selection";
			this.btn_call_selection.Size = new System.Drawing.Size(124, 23);
			this.btn_call_selection.TabIndex = 51;
			this.btn_call_selection.Text = "Call Selected Device";
			this.btn_call_selection.UseVisualStyleBackColor = true;
			this.btn_call_selection.Click += new System.EventHandler(this.btn_call_selection_Click);
			//
			// btn_end_session
			//
			this.btn_end_session.Enabled = false;
			this.btn_end_session.Location = new System.Drawing.Point(6, 86);
			this.btn_end_session.Name = "btn_end_session";
			this.btn_end_session.Size = new System.Drawing.Size(124, 23);
			this.btn_end_session.TabIndex = 51;
			this.btn_end_session.Text = "End Session";
			this.btn_end_session.UseVisualStyleBackColor = true;
			this.btn_end_session.Click += new System.EventHandler(this.btn_end_session_Click);
			// 
			// btn_pause_resume_session
			// 
			this.btn_pause_resume_session.Enabled = false;
			this.btn_pause_resume_session.Location = new System.Drawing.Point(6, 57);
			this.btn_pause_resume_session.Name = "btn_pause_resume_session";
			this.btn_pause_resume_session.Size = new System.Drawing.Size(124, 23);
			this.btn_pause_resume_session.TabIndex = 52;
			this.btn_pause_resume_session.Text = "Pause/Resume";
			this.btn_pause_resume_session.UseVisualStyleBackColor = true;
			this.btn_pause_resume_session.Visible = false;
			this.btn_pause_resume_session.Click += new System.EventHandler(this.btn_call_pause_resume_Click);
			// 
			// btnCustomButton2
			//
			this.btnCustomButton2.Enabled = false;
			this.btnCustomButton2.Location = new System.Drawing.Point(6, 153);
			this.btnCustomButton2.Name = "btnCustomButton2";
			this.btnCustomButton2.Size = new System.Drawing.Size(124, 23);
			this.btnCustomButton2.TabIndex = 54;
			this.btnCustomButton2.Text = "Button Two";
			this.btnCustomButton2.UseVisualStyleBackColor = true;
            this.btnCustomButton2.MouseDown += new MouseEventHandler(this.btnCustomButton2_MouseDown);
            this.btnCustomButton2.MouseUp += new MouseEventHandler(this.btnCustomButton2_MouseUp);
            this.btnCustomButton2.MouseLeave += new EventHandler(this.btnCustomButton2_MouseLeave);
			//
			// btnCustomButton1
			//
			this.btnCustomButton1.Enabled = false;
			this.btnCustomButton1.Location = new System.Drawing.Point(6, 124);
			this.btnCustomButton1.Name = "btnCustomButton1";
			this.btnCustomButton1.Size = new System.Drawing.Size(124, 23);
			this.btnCustomButton1.TabIndex = 53;
			this.btnCustomButton1.Text = "Button One";
			this.btnCustomButton1.UseVisualStyleBackColor = true;
            this.btnCustomButton1.MouseDown += new MouseEventHandler(this.btnCustomButton1_MouseDown);
            this.btnCustomButton1.MouseUp += new MouseEventHandler(this.btnCustomButton1_MouseUp);
            this.btnCustomButton1.MouseLeave += new EventHandler(this.btnCustomButton1_MouseLeave);
            //
            // gbLocalDevice
            //
            this.gbLocalDevice.Controls.Add(this.btn_play_doorchime);
            this.gbLocalDevice.Controls.Add(this.btn_call_selection);
            this.gbLocalDevice.Controls.Add(this.btnCustomButton2);
            this.gbLocalDevice.Controls.Add(this.btn_end_session);
            this.gbLocalDevice.Controls.Add(this.btnCustomButton1);
            this.gbLocalDevice.Controls.Add(this.btn_pause_resume_session);
            this.gbLocalDevice.Location = new System.Drawing.Point(273, 6);
            this.gbLocalDevice.Name = "gbLocalDevice";
            this.gbLocalDevice.Size = new System.Drawing.Size(136, 224);
            this.gbLocalDevice.TabIndex = 12;
            this.gbLocalDevice.TabStop = false;
            this.gbLocalDevice.Text = "Local Device";
            //
            // gbRemoteDevice
            //
            this.gbRemoteDevice.Controls.Add(this.btnCustomButton2r);
            this.gbRemoteDevice.Controls.Add(this.btnCustomButton1r);
            this.gbRemoteDevice.Enabled = false;
            this.gbRemoteDevice.Location = new System.Drawing.Point(273, 254);
            this.gbRemoteDevice.Name = "gbRemoteDevice";
            this.gbRemoteDevice.Size = new System.Drawing.Size(135, 83);
            this.gbRemoteDevice.TabIndex = 13;
            this.gbRemoteDevice.TabStop = false;
            this.gbRemoteDevice.Text = "Remote Device";
            //
            // btnCustomButton2r
            // 
			this.btnCustomButton2r.Enabled = false;
			this.btnCustomButton2r.Location = new System.Drawing.Point(5, 48);
			this.btnCustomButton2r.Name = "btnCustomButton2r";
			this.btnCustomButton2r.Size = new System.Drawing.Size(124, 23);
			this.btnCustomButton2r.TabIndex = 56;
			this.btnCustomButton2r.Text = "Button Two";
			this.btnCustomButton2r.UseVisualStyleBackColor = true;
            this.btnCustomButton2r.MouseDown += new MouseEventHandler(this.btnCustomButton2r_MouseDown);
            this.btnCustomButton2r.MouseUp += new MouseEventHandler(this.btnCustomButton2r_MouseUp);
            this.btnCustomButton2r.MouseLeave += new EventHandler(this.btnCustomButton2r_MouseLeave);
			//
			// btnCustomButton1r
			//
			this.btnCustomButton1r.Enabled = false;
			this.btnCustomButton1r.Location = new System.Drawing.Point(5, 19);
			this.btnCustomButton1r.Name = "btnCustomButton1r";
			this.btnCustomButton1r.Size = new System.Drawing.Size(124, 23);
			this.btnCustomButton1r.TabIndex = 55;
			this.btnCustomButton1r.Text = "Button One";
			this.btnCustomButton1r.UseVisualStyleBackColor = true;
            this.btnCustomButton1r.MouseDown += new MouseEventHandler(this.btnCustomButton1r_MouseDown);
            this.btnCustomButton1r.MouseUp += new MouseEventHandler(this.btnCustomButton1r_MouseUp);
            this.btnCustomButton1r.MouseLeave += new EventHandler(this.btnCustomButton1r_MouseLeave);

			// 
			// btn_play_doorchime
			//
			this.btn_play_doorchime.Enabled = false;
			this.btn_play_doorchime.Location = new System.Drawing.Point(6, 191);
			this.btn_play_doorchime.Name = "btn_play_doorchime";
			this.btn_play_doorchime.Size = new System.Drawing.Size(124, 23);
			this.btn_play_doorchime.TabIndex = 55;
			this.btn_play_doorchime.Text = "Play Door Chime";
			this.btn_play_doorchime.UseVisualStyleBackColor = true;
			this.btn_play_doorchime.Visible = false;
			this.btn_play_doorchime.Click += new System.EventHandler(this.btn_play_doorchime_Click);
			// 
			// ControlControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tabCtrl_Intercom);
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(781, 414);
			this.Load += new System.EventHandler(this.ControlControl_Load);
			this.tabCtrl_Intercom.ResumeLayout(false);
			this.tab_call.ResumeLayout(false);
            this.gbRemoteDevice.ResumeLayout(false);
            this.gbLocalDevice.ResumeLayout(false);
			this.panel_sessions.ResumeLayout(false);
			this.panel_sessions.PerformLayout();
			this.panel_devices.ResumeLayout(false);
			this.panel_devices.PerformLayout();
			this.tab_groups.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		///////////////////////////////////////////////////
		// Functional Code
		///////////////////////////////////////////////////
		public override string ToString()
		{
			// Looks up device_id_ through the system item manager; a device in room Kitchen named
			// Panel gives "Kitchen->Panel", and an unknown ID gives "Unknown".
			Device device = C4System.Instance.ItemManager.DeviceFromID(device_id_);
			if (device != null)
			{
				return device.Room + "->" + device.Name;
			}
			else
			{
				return "Unknown";
			}
		}

		public void build_device_list()
		{
			// Clearing drops any selection, so remote buttons and the call button must be
			// refreshed afterwards, as UpdateControlControlDisplay does.
			lv_device_list.Items.Clear();
			
			//Make sure we have an element for each device known to the driver
			foreach(IntercomDevice dev in driver_.DriverDevices)
			{
				//Ignore ourself (that's what the != is)
				if(dev.ID != this.device_id_)
				{
					// Backticks in the device text become " - ", so "Kitchen`Panel" shows as
					// "Kitchen - Panel"; the Tag carries the device object that the call and
					// remote-button handlers cast back.
					ListViewItem item = new ListViewItem(new string[] { dev.ID.ToString(), dev.ToString().Replace("`", " - ") });
					item.Tag = dev;
					lv_device_list.Items.Add(item);
				}
				else // set a reference to the device this lua driver represents
				{
					// The local device is left out of the list but used to fill device_ when the
					// constructor's lookup found none.
					if (device_ == null)
						device_ = dev;
				}
			}
		}

		private void build_group_list()
		{
			// Fills the call tab's group list from the driver's DriverGroups; the groups tab is
			// filled separately by build_group_tab_list.
			lv_group_list.Items.Clear();

			//Make sure we have an element for each group known to the driver
            foreach (IntercomGroup group in driver_.DriverGroups)
			{
				ListViewItem item = new ListViewItem(new string[] { group.Group_ID.ToString(), group.ToString() });
				item.Tag = group;
				lv_group_list.Items.Add(item);
			}
		}

        private bool is_duplicate_session(int session_id)
        {
            // Linear scan of the session rows by SessionID; used by add_session to keep IDs unique
            // in the list.
            bool is_dup=false;
            foreach(ListViewItem item in lv_session_list.Items)
            {
                if(((IntercomSession)item.Tag).SessionID == session_id)
                {
                    is_dup = true;
                    break;
                }
            }
            return is_dup;
        }

        private void add_session(XmlNode node)
        {
			// Null nodes are ignored, as are sessions for another device and IDs already listed,
			// so repeated notifications add a row only once.
			if(node != null)
            {
				IntercomSession session = new IntercomSession(node);
			    //The device being added to the session list must match the current device
			    if(session.DeviceID == this.device_id_)
			    {
                    if(!is_duplicate_session(session.SessionID))
                    {
				        ListViewItem item = new ListViewItem(new string[] { session.SessionID.ToString(), session.ToString() });
				        item.Tag = session;
				        lv_session_list.Items.Add(item);
                    }
				}
            }
        }

		private void build_session_list(string xml)
		{
			// Starts from an empty list; LoadXml throws here on malformed XML, unlike the
			// single-session path in update_session_list.
			lv_session_list.Items.Clear();
			
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlNode nodeSL = doc.SelectSingleNode("//session_list");
			if(nodeSL != null)
			{
				//Make sure we have an element for each session
				foreach(XmlNode child in nodeSL)
				{
                    // Each child of the first session_list element anywhere in the document
                    // becomes a row through add_session's filters.
                    add_session(child);
				}
			}
		}

        private void update_session_list(Call_State state, int session_id)
        {
            // A negative ID asks the driver for the full list; an empty reply leaves the current
            // rows in place.
            if(session_id < 0)
            {
                string xml = driver_.get_session_list();
                if (!string.IsNullOrEmpty(xml))
                    build_session_list(xml);
            }
            else
            {
                switch(state)
                {
                    case Call_State.READY:
                    // READY removes the finished session's row; returning straight after Remove
                    // stops the foreach before it resumes over a collection it just changed.
                    foreach(ListViewItem item in lv_session_list.Items)
                    {
						if(((IntercomSession)item.Tag).SessionID == session_id)
						{
						    lv_session_list.Items.Remove(item);
						    return;
						}
                    }
                    break;
                    case Call_State.INCOMING:case Call_State.OUTGOING:
                    // A new incoming or outgoing call adds one session from the driver's reply;
                    // malformed XML is ignored, and other states leave the list unchanged.
                    string xml = driver_.get_session();
			        try
			        {
                        XmlDocument doc = new XmlDocument();
				        doc.LoadXml(xml);
				        add_session(doc.DocumentElement);
                    }
			        catch(XmlException)
			        {
			        }
                    return;
                }
            }
        }

		private void update_session_controls(Call_State state)
		{
			// Labels are reset on every call, so the INCOMING relabel to Accept and Reject reverts
			// as soon as the state moves on.
			string acceptLabel = "End Session";
			string rejectLabel = "Pause/Resume";
			
			switch (state)
			{
				//Call not possible
				case Call_State.NONE:
					// Both buttons need a selected session; pause/resume is only enabled in
					// INCOMING, OUTGOING, ACTIVE and PAUSED, and an unlisted state leaves both
					// Enabled values unchanged.
					btn_end_session.Enabled = session_list_selected();
					btn_pause_resume_session.Enabled = false;
					break;

				//No call ongoing
				case Call_State.READY:
					btn_end_session.Enabled = session_list_selected();
					btn_pause_resume_session.Enabled = false;
					break;

				//Incoming call waiting user interaction
				case Call_State.INCOMING:
					acceptLabel = "Accept Call";
					rejectLabel = "Reject Call";
					btn_end_session.Enabled = session_list_selected();
					btn_pause_resume_session.Enabled = session_list_selected();
					break;

				//Call has been initiated
				case Call_State.OUTGOING:
				case Call_State.ACTIVE:
					btn_end_session.Enabled = session_list_selected();
					btn_pause_resume_session.Enabled = session_list_selected();
					break;

				//User has paused the call
				case Call_State.PAUSED:
					btn_end_session.Enabled = session_list_selected();
					btn_pause_resume_session.Enabled = session_list_selected();
					break;
			}
			
			btn_end_session.Text = acceptLabel;
			btn_pause_resume_session.Text = rejectLabel;
		}
		
		private void update_device_controls(Device_State state)
		{
            // Camera handling and the chime button are switched off for protocol models whose name
            // contains this text.
            bool is_admin_camera = driver_.Protocol.Model.Contains("TSWMC");

			//Now we just switch between our various call modes
			switch (state)
			{
				case Device_State.NOTREADY:
					btn_call_selection.Enabled = false;
					// NOTREADY and IDLE both turn the camera flag on except for that model; BUSY
					// and MAX_CALLS only disable the call button.
					driver_.UseCamera = (is_admin_camera ? false : true);
					break;
				
				case Device_State.IDLE:
                    if(call_group_)
                    {
                        btn_call_selection.Enabled = group_list_selected();
						btn_call_selection.Text = "Call Selected Group";
                    }
                    else
                    {
					    btn_call_selection.Enabled = device_list_selected();
					    // Plural label only when several devices are selected and the local device
					    // is not a doorstation, matching btn_call_selection_Click, which skips
					    // multi-device calls from doorstations.
					    if(lv_device_list.SelectedItems.Count > 1 && !device_.IsDoorstation)
						    btn_call_selection.Text = "Call Selected Devices";
					    else
						    btn_call_selection.Text = "Call Selected Device";
                    }
					driver_.UseCamera = (is_admin_camera ? false : true);
					break;
				
				case Device_State.BUSY:
					btn_call_selection.Enabled = false;
					break;
				
				case Device_State.MAX_CALLS:
					btn_call_selection.Enabled = false;
					break;
			}
			// Update the Send Video button
			if (!driver_.In_Call)
			{
				// Outside a call the button plays the chime; inside a call
				// update_play_doorchime_button turns it into the video toggle.
				btn_play_doorchime.Text = "Play Door Chime";
				btn_play_doorchime.Enabled = !is_admin_camera;
			}
			else update_play_doorchime_button();
		}

		private void update_play_doorchime_button()
		{
			// Enabled only when the driver is not on its alternate camera and the model does not
			// match; the label then shows the action a click would take, "Stop Video" while the
			// camera flag is on.
			bool is_animated = driver_.UseAltCamera;
            bool is_admin_camera = driver_.Protocol.Model.Contains("TSWMC");
			btn_play_doorchime.Enabled = !is_animated && !is_admin_camera;
			if (btn_play_doorchime.Enabled)
				if (driver_.UseCamera)
				{
					btn_play_doorchime.Text = "Stop Video";
				}
				else
				{
					btn_play_doorchime.Text = "Start Video";
				}
		}



		///////////////////////////////////////////////////
		// Group Tab Functions
		///////////////////////////////////////////////////

		private void build_group_tab_list(int group_id)
		{
			// Shows the wait cursor while the groups are fetched again from the driver, so groups_
			// always matches the rows listed here.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			m_listGroups.Items.Clear();
			
			if(driver_ != null)
			{
				groups_ = driver_.build_group_list();
				foreach(IntercomGroup group in groups_)
				{
					ListViewItem lvi = new ListViewItem(group.Name);
					lvi.Tag = group;
					m_listGroups.Items.Add(lvi);
					// Reselects the group whose ID matches; callers pass 0 to select none, unless
					// a group has ID 0.
					if(group.Group_ID == group_id)
						lvi.Selected = true;
				}
			}
			
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void update_group_form_data()
		{
			// Both lists are cleared first; with no group_ they stay empty and the buttons are not
			// refreshed.
			m_inGroupList.Items.Clear();
			m_notInGroupList.Items.Clear();
			if(group_ != null)
			{
				foreach (IntercomDevice dev in group_.Devices) 
				{
					ListViewItem item = new ListViewItem(new String[] {dev.Name, dev.Room });
					//Don't list doorstations
					if(!dev.IsDoorstation)
					{
						// Rows hold the device ID as an int, which the add and remove handlers
						// cast back; doorstations are never listed.
						item.Tag = dev.ID;
						m_inGroupList.Items.Add(item);
					}
				
				}

				// Available devices are those of the Is_All group that are not already in group_,
				// found by Equals. For example All holding A, B, C and group_ holding B lists B as
				// a member and A, C as available. The All group itself gets no available devices.
				if (!group_.Is_All)
				{
					IntercomGroup all = null;
					foreach(IntercomGroup grp in groups_)
					{
						if(grp.Is_All)
						{
							all = grp;
							break;
						}
					}
					if (all != null)
					{
						foreach(IntercomDevice dev in all.Devices) 
						{
							bool is_in_group = false;
							foreach (IntercomDevice devLst in group_.Devices) 
							{
								if (dev.Equals(devLst))
								{
									is_in_group = true;
									break;
								}
							}
							if (!is_in_group)
							{
								//Don't include doorstations
								if(!dev.IsDoorstation)
								{
									ListViewItem item = new ListViewItem(new String[] {dev.Name, dev.Room });
									item.Tag = dev.ID;
									m_notInGroupList.Items.Add(item);
								}
							}
						}
					}
				}

				update_group_buttons();
			}
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			bool updated = false;
			// Each selected row is moved to the member list, kept selected there, and sent to the
			// driver by group name with its device ID.
			foreach (ListViewItem item in m_notInGroupList.SelectedItems)
			{
				updated = true;
				item.Remove();
				m_inGroupList.Items.Add(item);
				item.Selected = true;
				int id = (int)item.Tag;
				driver_.add_device_to_group(group_.Name, id);
			}
			
			// Buttons are refreshed only when at least one row moved.
			if (updated) 
				update_group_buttons();
		}


		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			bool updated = false;
			// Mirror of AddButton_Click: each selected member row moves back to the available list
			// and is removed from the named group.
			foreach (ListViewItem item in m_inGroupList.SelectedItems)
			{
				updated = true;
				item.Remove();
				m_notInGroupList.Items.Add(item);
				item.Selected = true;
				int id = (int)item.Tag;
				driver_.delete_device_from_group(group_.Name, id);
			}
			
			if (updated) 
				update_group_buttons();
		}

		private void m_listGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// group_ follows the groups tab selection and is null when nothing is selected; the
			// member lists are then redrawn for it.
			if (m_listGroups.SelectedItems.Count > 0)
			{
				ListViewItem item = m_listGroups.SelectedItems[0];
				group_ = item.Tag as IntercomGroup;
			}
			else
			{
				group_ = null;
			}
			update_group_form_data();
		}

		private void GroupList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			update_group_buttons();
		}

		private void update_group_buttons()
		{
			// Reads group_.Is_All, so group_ must be set; the All group can never be edited,
			// renamed or deleted, while New stays enabled.
			button_add.Enabled = (m_notInGroupList.SelectedItems.Count > 0 && !group_.Is_All);
			button_remove.Enabled = (m_inGroupList.SelectedItems.Count > 0 && !group_.Is_All);

			btn_new_group.Enabled = true;
			btn_rename_group.Enabled = m_listGroups.SelectedItems.Count > 0 && !group_.Is_All;
			btn_delete_group.Enabled = m_listGroups.SelectedItems.Count > 0 && !group_.Is_All;
		}

		public void buttonNew_Click(object sender, EventArgs e)
		{
			using (NewGroupForm form = new NewGroupForm())
			{
				form.Text = "New Group Name";
				form.AcceptButton = form.btn_ok;
				
				bool groupCreated = false;
				DialogResult result = DialogResult.OK;
				// Reopens the dialog until the driver creates the group or the user leaves with
				// anything other than OK; a false result is reported as a name already in use.
				while(!groupCreated && result == DialogResult.OK)
				{
					result = form.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						groupCreated = driver_.create_group(form.GroupName);
						if(groupCreated)
						{
							// After a create the groups tab is rebuilt with no group selected and
							// the member lists redrawn.
							build_group_tab_list(0);
							update_group_form_data();
						}
						else
							MessageBox.Show(this, "Group '" + form.GroupName + "' already exists!", "Group Name Already In Use", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void btn_rename_group_Click(object sender, EventArgs e)
		{
			// Same retry loop as buttonNew_Click, but the rename is made by Group_ID and the All
			// group is excluded.
			if (group_ != null && !group_.Is_All)
			{
				using (NewGroupForm form = new NewGroupForm(group_.Name))
				{
					form.Text = "Rename Group";
					form.AcceptButton = form.btn_ok;
					
					bool groupRenamed = false;
					DialogResult result = DialogResult.OK;
					while(!groupRenamed && result == DialogResult.OK)
					{
						result = form.ShowDialog(this);
						if (result == DialogResult.OK)
						{
							groupRenamed = driver_.rename_group(group_.Group_ID, form.GroupName);
							if(groupRenamed)
							{
								build_group_tab_list(0);
								update_group_form_data();
							}
							else
								MessageBox.Show(this, "Group '" + form.GroupName + "' already exists!", "Group Name Already In Use", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		private void buttonDeleteGroup_Click(object sender, EventArgs e)
		{
			// Deletes at once with no confirmation and refreshes the groups tab only when the
			// driver reports success.
			if (group_ != null && !group_.Is_All)
			{
				if(driver_.delete_group(group_.Group_ID))
				{
					build_group_tab_list(0);
					update_group_form_data();
				}
			}
		}

        private void btnCustomButton1_MouseLeave(object sender, EventArgs e)
        {
            // Releases are sent on MouseLeave as well as MouseUp, so dragging off the button still
            // ends the press; the flag stops a second release.
            if(this.button_one_pressed_)
            {
                driver_.custom_button_released(1);
                this.button_one_pressed_ = false;
            }
        }

        private void btnCustomButton1_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.button_one_pressed_)
            {
                driver_.custom_button_released(1);
                this.button_one_pressed_ = false;
            }
        }

        private void btnCustomButton1_MouseDown(object sender, MouseEventArgs e)
        {
            // Marks the press before sending it, so a release event that follows always finds the
            // flag set.
            this.button_one_pressed_ = true;
            driver_.custom_button_pressed(1);
        }

        private void btnCustomButton2_MouseLeave(object sender, EventArgs e)
        {
            if (this.button_two_pressed_)
            {
                driver_.custom_button_released(2);
                this.button_two_pressed_ = false;
            }
        }

        private void btnCustomButton2_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.button_two_pressed_)
            {
                driver_.custom_button_released(2);
                this.button_two_pressed_ = false;
            }
        }

        private void btnCustomButton2_MouseDown(object sender, MouseEventArgs e)
        {
            driver_.custom_button_pressed(2);
            this.button_two_pressed_ = true;
        }

        private void btnCustomButton1r_MouseLeave(object sender, EventArgs e)
        {
            // Remote buttons act on the single device selected in the device list at the moment of
            // each event; with any other selection count nothing is sent.
            if(lv_device_list.SelectedItems.Count == 1)
            {
                IntercomDevice remote_dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                // A release is sent only after a press for this button, and the flag is then
                // cleared.
                if (remote_dev != null && this.button_one_r_pressed_)
                {
                    driver_.remote_custom_button_released(remote_dev.ID, 1);
                    this.button_one_r_pressed_ = false;
                }
            }
        }

        private void btnCustomButton1r_MouseUp(object sender, MouseEventArgs e)
        {
            if (lv_device_list.SelectedItems.Count == 1)
            {
                IntercomDevice remote_dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                if (remote_dev != null && this.button_one_r_pressed_)
                {
                    driver_.remote_custom_button_released(remote_dev.ID, 1);
                    this.button_one_r_pressed_ = false;
                }
            }
        }

        private void btnCustomButton1r_MouseDown(object sender, MouseEventArgs e)
        {
            if (lv_device_list.SelectedItems.Count == 1)
            {
                // The press goes to the selected device and marks button one as held so MouseUp or
                // MouseLeave can send the matching release.
                IntercomDevice remote_dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                if (remote_dev != null)
                {
                    this.button_one_r_pressed_ = true;
                    driver_.remote_custom_button_pressed(remote_dev.ID, 1);
                }
            }
        }

        private void btnCustomButton2r_MouseLeave(object sender, EventArgs e)
        {
            if (lv_device_list.SelectedItems.Count == 1)
            {
                IntercomDevice remote_dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                if (remote_dev != null && this.button_two_r_pressed_)
                {
                    driver_.remote_custom_button_released(remote_dev.ID, 2);
                    this.button_two_r_pressed_ = false;
                }
            }
        }

        private void btnCustomButton2r_MouseUp(object sender, MouseEventArgs e)
        {
            if (lv_device_list.SelectedItems.Count == 1)
            {
                IntercomDevice remote_dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                if (remote_dev != null && this.button_two_r_pressed_)
                {
                    driver_.remote_custom_button_released(remote_dev.ID, 2);
                    this.button_two_r_pressed_ = false;
                }
            }
        }

        private void btnCustomButton2r_MouseDown(object sender, MouseEventArgs e)
        {
            if (lv_device_list.SelectedItems.Count == 1)
            {
                // Same as the first remote button, but for button 2 the press is sent before the
                // flag is set.
                IntercomDevice remote_dev = (IntercomDevice)lv_device_list.SelectedItems[0].Tag;
                if (remote_dev != null)
                {
                    driver_.remote_custom_button_pressed(remote_dev.ID, 2);
                    this.button_two_r_pressed_ = true;
                }
            }
        }
	}
}
