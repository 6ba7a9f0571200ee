/*
 * Shows one media session in a WinForms panel: what is playing, the volume and mute state, and one
 * child control per room in the session. FromXmlNode sets it up from an XML node: it reads the
 * session id, shows or hides the volume and mute widgets, builds the room controls keyed by room
 * id, and fills the text labels. MediaInfoChanged, SetVolume and SessionMuteStateChanged bring
 * later updates onto the UI thread, and OnVariableModified passes variables on to a room. Button,
 * check box and slider actions go to the Agent with the session id. A slider drag sets
 * m_bTrackingVolume until MasterSliderVolumeTargetReached clears it, and while it is set the
 * agent's replies push per-room volumes to the room controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

using Quasario.Client;
using Quasario.Common.Driver;

namespace dalletro
{
    /// <summary>
    /// Summary description for MediaSessionControl.
    /// </summary>
    public class MediaSessionControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Room controls keyed by room id. The sorted order makes Values.First() return the control
        /// with the lowest id. Only FromXmlNode fills this, and it clears it together with
        /// m_flowLayout, so both always hold the same controls.
        /// </summary>
        SortedDictionary<int, MediaSessionRoomControl> m_roomDict = new SortedDictionary<int, MediaSessionRoomControl>();
        int m_sessionId;
        Agent m_agent;
        /// <summary>
        /// Set to true on slider mouse-down and cleared only in MasterSliderVolumeTargetReached,
        /// not on mouse-up. While it is true, SetVolume leaves the slider alone and slider moves
        /// are sent to the agent.
        /// </summary>
        bool m_bTrackingVolume;
        /// <summary>
        /// While this is true, m_muted_CheckedChanged does not forward changes, so mute changes
        /// made by the code itself are not sent back to the agent as user actions.
        /// </summary>
        bool m_bIgnoreHandler;
        /// <summary>
        /// Passed unchanged to each slider call on the agent.
        /// </summary>
        string m_navId = "0101";

        /// <summary>
        /// Builds only the designer layout. No session is loaded and no agent is set.
        /// </summary>
        public MediaSessionControl()
        {
            InitializeComponent();
        }

        public MediaSessionControl(XmlNode node, Agent agent)
        {
            // Set before the XML is loaded so that setting m_muted.Checked in FromXmlNode does not
            // call SetMuteState.
            m_bIgnoreHandler = true;
            InitializeComponent();

            m_agent = agent;
            FromXmlNode(node);

            m_bIgnoreHandler = false;
        }

        public int SessionId
        {
            get => m_sessionId;
        }

        public void MediaInfoChanged(string mediaInfo)
        {
            // since this method can get called from a thread outside of the Main thread, we should make
            // sure to marshal the call and only do the repainting when we are on the same thread that
            // this control was created on.

            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, and the method then runs again
                // on the UI thread.
                this.BeginInvoke(new MethodInvoker(() => { this.MediaInfoChanged(mediaInfo); }));
            }
            else
            {
                // LoadXml throws on malformed text. When no mediainfo element exists at any depth,
                // node is null and the labels stay as they are.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(mediaInfo);
                XmlNode node = doc.SelectSingleNode("//mediainfo");
                PopulateMediaFromNode(node);
            }
        }

        /// <summary>
        /// m_info3 gets the source device name, and m_info1 and m_info2 get either the channel or
        /// the title and artist. The values may come from a room driver reply instead of from the
        /// node passed in.
        /// </summary>
        void PopulateMediaFromNode(XmlNode node)
        {
            if (node != null)
            {
                string infoStr = string.Empty;

                // Room Info
                int deviceId = Utils.GetElementInt(node, "medSrcDev");
                // medSrcDev is preferred and deviceid is the fallback when it is not positive. For
                // example, medSrcDev 0 with deviceid 42 looks up device 42.
                if (deviceId <= 0)
                    deviceId = Utils.GetElementInt(node, "deviceid");

                Quasario.Client.Device device = null;
                if (deviceId > 0)
                    device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(deviceId);

                if (device != null)
                    infoStr = device.Name;

                // When no device is found, the label is cleared to an empty string.
                m_info3.Text = infoStr;

                // Check for mediaId, if this is populated then the source device
                // involved does not collect the media information for some reason
                // so query the room driver directly for media information on this
                // mediaId
                int mediaId = Utils.GetElementInt(node, "mediaid");
                // With no room controls there is no driver to ask, so the fields are read from the
                // node passed in.
                if (mediaId > 0 && m_roomDict.Count > 0)
                {
                    // Just use the first driver, they will all report the same value because
                    // they are talking to the same network device.
                    MediaSessionRoomControl rcontrol = m_roomDict.Values.First();

                    DriverCommand driverCommand = new DriverCommand("GET_MEDIA_INFO");
                    string medType = Utils.GetElementValue(node, "mediatype");
                    driverCommand.AddStaticParameter("mediaid", mediaId);
                    driverCommand.AddStaticParameter("type", medType);
                    driverCommand.AddStaticParameter("getimg", 0);

                    // A non-empty reply replaces node with the first child of its first media
                    // element. When media is missing or has no children, the original node is
                    // kept.
                    string result = rcontrol.RoomDriver.SendToDeviceEx(driverCommand.Data);
                    if (!string.IsNullOrEmpty(result))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(result);
                        XmlNode newNode = doc.SelectSingleNode("//media");
                        if(newNode != null)
                        {
                            newNode = newNode.FirstChild;
                            if (newNode != null)
                            {
                                node = newNode;
                            }
                        }
                    }
                }

                // Media Content Info
                string channel = Utils.GetElementValue(node, "channel");
                // A channel takes priority: m_info1 shows it and m_info2 is cleared. Otherwise
                // m_info1 shows the title, or the description when the title is empty, and m_info2
                // shows the artist.
                if (string.IsNullOrEmpty(channel))
                {
                    string title = Utils.GetElementValue(node, "title");
                    if (string.IsNullOrEmpty(title))
                        title = Utils.GetElementValue(node, "description");

                    m_info1.Text = title;
                    m_info2.Text = Utils.GetElementValue(node, "artist");
                }
                else
                {
                    m_info1.Text = channel;
                    m_info2.Text = string.Empty;
                }
            }

        }

        /// <summary>
        /// Resets the whole control from a session node. A null node changes nothing.
        /// </summary>
        void FromXmlNode(XmlNode node)
        {
            if (node != null)
            {
                m_sessionId = Utils.GetElementInt(node, "sessionid");

                // volume
                if (Utils.GetElementBool(node, "has_discrete_volume") == true)
                {
                    // has_discrete_volume decides whether the slider, its 0 and 100 labels and the
                    // percent label are shown. The +/- buttons stay visible either way and change
                    // behaviour based on whether the slider is visible.
                    int vol = Utils.GetElementInt(node, "volume_level");
                    SetVolume(vol);

                    m_volPercent.Visible = true;
                    m_trackbar.Visible = true;
                    m_labelTrackbar1.Visible = true;
                    m_labelTrackbar2.Visible = true;
                }
                else
                {
                    m_volPercent.Visible = false;
                    m_trackbar.Visible = false;
                    m_labelTrackbar1.Visible = false;
                    m_labelTrackbar2.Visible = false;
                }

                // The mute box is shown only when has_discrete_mute is true. Its Checked state is
                // set under m_bIgnoreHandler from the constructor.
                if (Utils.GetElementBool(node, "has_discrete_mute") == true)
                {
                    m_muted.Checked = Utils.GetElementBool(node, "muted");
                    m_muted.Visible = true;
                }
                else
                {
                    m_muted.Visible = false;
                }

                // rooms
                m_flowLayout.Controls.Clear();
                // Old room controls are discarded before the list is rebuilt, so ids from an
                // earlier load do not remain.
                m_roomDict.Clear();

                string rooms = Utils.GetElementValue(node, "roomids");  // should be comma delimited list of room ids
                if (!string.IsNullOrEmpty(rooms))
                {
                    char[] delimiters = { ',', ' ' };
                    // Splitting on both comma and space turns "3, 5" into "3", "" and "5". The
                    // empty piece fails to parse, stays 0 and is skipped. A repeated id makes
                    // SortedDictionary.Add throw.
                    string[] roomIdArray = rooms.Split(delimiters);
                    foreach (string roomIdString in roomIdArray)
                    {
                        int roomIdInt = 0;
                        Int32.TryParse(roomIdString, out roomIdInt);

                        if (roomIdInt > 0)
                        {
                            MediaSessionRoomControl ctrl = new MediaSessionRoomControl(roomIdInt);

                            m_flowLayout.Controls.Add(ctrl);
                            m_roomDict.Add(roomIdInt, ctrl);
                        }
                    }
                }

                // media info
                PopulateMediaFromNode(node["mediainfo"]);
            }
        }
        /// <summary>
        /// The percent label is always updated, even when the value is out of range: 120 shows
        /// "120%" and leaves the slider unchanged.
        /// </summary>
        public void SetVolume(int vol)
        {
            // since this method can get called from a thread outside of the Main thread, we should make
            // sure to marshal the call and only do the repainting when we are on the same thread that
            // this control was created on.

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { SetVolume(vol); }));
            }
            else
            {
                m_volPercent.Text = vol.ToString() + "%";

                // set the slider if we are not tracking and the slider is visible
                // and the value is valid
                if (!m_bTrackingVolume && m_trackbar.Visible && vol >= 0 && vol <= 100)
                    m_trackbar.Value = vol;
            }
        }

        /// <summary>
        /// Finds the room control whose room id equals v.DeviceID and hands it the variable.
        /// Returns false when no room matches.
        /// </summary>
        public bool OnVariableModified(Quasario.Client.Variable v)
        {
            if (RoomFromId(v.DeviceID, out MediaSessionRoomControl rc))
            {
                rc.OnVariableModified(v);
                return true;
            }
            return false;
        }

        /// <summary>
        /// rc is null when the id is not found.
        /// </summary>
        public bool RoomFromId(int id, out MediaSessionRoomControl rc)
        {
            rc = null;
            if (m_roomDict.TryGetValue(id, out rc))
                return true;
            return false;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_volUp;
        private System.Windows.Forms.Button m_volDown;
        private System.Windows.Forms.Label m_info1;
        private System.Windows.Forms.Label m_info3;
        private System.Windows.Forms.Label m_info2;
        private System.Windows.Forms.CheckBox m_muted;
        private System.Windows.Forms.Label m_labelTrackbar2;
        private System.Windows.Forms.Label m_labelTrackbar1;
        private System.Windows.Forms.TrackBar m_trackbar;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayout;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label m_volPercent;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.m_volUp = new System.Windows.Forms.Button();
            this.m_volDown = new System.Windows.Forms.Button();
            this.m_info1 = new System.Windows.Forms.Label();
            this.m_info3 = new System.Windows.Forms.Label();
            this.m_info2 = new System.Windows.Forms.Label();
            this.m_muted = new System.Windows.Forms.CheckBox();
            this.m_labelTrackbar2 = new System.Windows.Forms.Label();
            this.m_labelTrackbar1 = new System.Windows.Forms.Label();
            this.m_trackbar = new System.Windows.Forms.TrackBar();
            this.m_flowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_volPercent = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackbar)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(393, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "volume";
            // 
            // m_volUp
            // 
            this.m_volUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_volUp.Location = new System.Drawing.Point(444, 5);
            this.m_volUp.Margin = new System.Windows.Forms.Padding(2);
            this.m_volUp.Name = "m_volUp";
            this.m_volUp.Size = new System.Drawing.Size(24, 26);
            this.m_volUp.TabIndex = 7;
            this.m_volUp.Text = "+";
            this.m_volUp.UseVisualStyleBackColor = true;
            this.m_volUp.Click += new System.EventHandler(this.m_volUp_Click);
            // 
            // m_volDown
            // 
            this.m_volDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_volDown.Location = new System.Drawing.Point(357, 5);
            this.m_volDown.Margin = new System.Windows.Forms.Padding(2);
            this.m_volDown.Name = "m_volDown";
            this.m_volDown.Size = new System.Drawing.Size(24, 26);
            this.m_volDown.TabIndex = 6;
            this.m_volDown.Text = "-";
            this.m_volDown.UseVisualStyleBackColor = true;
            this.m_volDown.Click += new System.EventHandler(this.m_volDown_Click);
            // 
            // m_info1
            // 
            this.m_info1.Location = new System.Drawing.Point(17, 10);
            this.m_info1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_info1.Name = "m_info1";
            this.m_info1.Size = new System.Drawing.Size(329, 20);
            this.m_info1.TabIndex = 9;
            this.m_info1.Text = "Info1";
            // 
            // m_info3
            // 
            this.m_info3.Location = new System.Drawing.Point(17, 52);
            this.m_info3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_info3.Name = "m_info3";
            this.m_info3.Size = new System.Drawing.Size(329, 20);
            this.m_info3.TabIndex = 10;
            this.m_info3.Text = "Info3";
            // 
            // m_info2
            // 
            this.m_info2.Location = new System.Drawing.Point(17, 31);
            this.m_info2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_info2.Name = "m_info2";
            this.m_info2.Size = new System.Drawing.Size(329, 20);
            this.m_info2.TabIndex = 11;
            this.m_info2.Text = "Info2";
            // 
            // m_muted
            // 
            this.m_muted.AutoSize = true;
            this.m_muted.Location = new System.Drawing.Point(501, 10);
            this.m_muted.Margin = new System.Windows.Forms.Padding(2);
            this.m_muted.Name = "m_muted";
            this.m_muted.Size = new System.Drawing.Size(56, 17);
            this.m_muted.TabIndex = 12;
            this.m_muted.Text = "Muted";
            this.m_muted.UseVisualStyleBackColor = true;
            this.m_muted.CheckedChanged += new System.EventHandler(this.m_muted_CheckedChanged);
            // 
            // m_labelTrackbar2
            // 
            this.m_labelTrackbar2.AutoSize = true;
            this.m_labelTrackbar2.Location = new System.Drawing.Point(562, 57);
            this.m_labelTrackbar2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelTrackbar2.Name = "m_labelTrackbar2";
            this.m_labelTrackbar2.Size = new System.Drawing.Size(25, 13);
            this.m_labelTrackbar2.TabIndex = 15;
            this.m_labelTrackbar2.Text = "100";
            // 
            // m_labelTrackbar1
            // 
            this.m_labelTrackbar1.AutoSize = true;
            this.m_labelTrackbar1.Location = new System.Drawing.Point(329, 58);
            this.m_labelTrackbar1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelTrackbar1.Name = "m_labelTrackbar1";
            this.m_labelTrackbar1.Size = new System.Drawing.Size(13, 13);
            this.m_labelTrackbar1.TabIndex = 14;
            this.m_labelTrackbar1.Text = "0";
            // 
            // m_trackbar
            // 
            this.m_trackbar.AutoSize = false;
            this.m_trackbar.Location = new System.Drawing.Point(341, 44);
            this.m_trackbar.Margin = new System.Windows.Forms.Padding(2);
            this.m_trackbar.Maximum = 100;
            this.m_trackbar.Name = "m_trackbar";
            this.m_trackbar.Size = new System.Drawing.Size(221, 38);
            this.m_trackbar.TabIndex = 13;
            this.m_trackbar.TickFrequency = 10;
            this.m_trackbar.ValueChanged += new System.EventHandler(this.m_trackbar_ValueChanged);
            this.m_trackbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_trackbar_MouseDown);
            this.m_trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_trackbar_MouseUp);
            // 
            // m_flowLayout
            // 
            this.m_flowLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_flowLayout.AutoScroll = true;
            this.m_flowLayout.AutoSize = true;
            this.m_flowLayout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_flowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_flowLayout.Location = new System.Drawing.Point(8, 100);
            this.m_flowLayout.Margin = new System.Windows.Forms.Padding(2);
            this.m_flowLayout.Name = "m_flowLayout";
            this.m_flowLayout.Size = new System.Drawing.Size(594, 86);
            this.m_flowLayout.TabIndex = 16;
            this.m_flowLayout.WrapContents = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 83);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Rooms:";
            // 
            // m_volPercent
            // 
            this.m_volPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_volPercent.Location = new System.Drawing.Point(391, 19);
            this.m_volPercent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_volPercent.Name = "m_volPercent";
            this.m_volPercent.Size = new System.Drawing.Size(48, 20);
            this.m_volPercent.TabIndex = 18;
            this.m_volPercent.Text = "100%";
            this.m_volPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MediaSessionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_volPercent);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_flowLayout);
            this.Controls.Add(this.m_labelTrackbar2);
            this.Controls.Add(this.m_labelTrackbar1);
            this.Controls.Add(this.m_trackbar);
            this.Controls.Add(this.m_muted);
            this.Controls.Add(this.m_info2);
            this.Controls.Add(this.m_info3);
            this.Controls.Add(this.m_info1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_volUp);
            this.Controls.Add(this.m_volDown);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MediaSessionControl";
            this.Size = new System.Drawing.Size(608, 196);
            ((System.ComponentModel.ISupportInitialize)(this.m_trackbar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// When the slider is visible, the slider form of the pulse call is used. Otherwise the
        /// plain volume pulse is used.
        /// </summary>
        private void m_volDown_Click(object sender, System.EventArgs e)
        {
            if (m_trackbar.Visible)
            {
                m_agent.PulseSliderVolumeDown(m_sessionId);
            }
            else
            {
                m_agent.PulseVolumeDown(m_sessionId);
            }
        }

        private void m_volUp_Click(object sender, System.EventArgs e)
        {
            if (m_trackbar.Visible)
            {
                m_agent.PulseSliderVolumeUp(m_sessionId);
            }
            else
            {
                m_agent.PulseVolumeUp(m_sessionId);
            }
        }

        private void m_muted_CheckedChanged(object sender, System.EventArgs e)
        {
            // Sends only changes made by the user, because m_bIgnoreHandler is true while the code
            // sets the box itself.
            if (m_bIgnoreHandler == false)
                m_agent.SetMuteState(m_sessionId, m_muted.Checked);
        }

        /// <summary>
        /// ValueChanged also fires when SetVolume sets Value. SetVolume does that only when not
        /// tracking, so those changes are not sent.
        /// </summary>
        private void m_trackbar_ValueChanged(object sender, System.EventArgs e)
        {
            // only send the new value to the device if the user is currently clicking/draging
            // the slider
            if (m_bTrackingVolume)
            {
                String strReturn = m_agent.SetVolumeLevel(m_sessionId, m_trackbar.Value, m_navId);
                HandleSetVolumeReturnXML(strReturn);
            }
        }

        /// <summary>
        /// Marks every room control as under master slider control, then starts the slider at the
        /// current value. The reply's per-room volumes are applied at once because tracking is
        /// already true.
        /// </summary>
        private void m_trackbar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_bTrackingVolume = true;
            foreach(var r in m_roomDict.Values)
            {
                r.MasterSliderActive = true;
            }
            String strReturn = m_agent.BeginVolumeSlider(m_sessionId, m_trackbar.Value, m_navId);
            HandleSetVolumeReturnXML(strReturn);
        }

        /// <summary>
        /// Tracking stays true after mouse-up, so the room volumes in this reply are still applied
        /// and device updates are still kept off the slider.
        /// </summary>
        private void m_trackbar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            String strReturn = m_agent.EndVolumeSlider(m_sessionId, m_trackbar.Value, m_navId);
            HandleSetVolumeReturnXML(strReturn);
        }

        /// <summary>
        /// Ends tracking and hands the room controls back from master slider mode. Calls when not
        /// tracking do nothing.
        /// </summary>
        public void MasterSliderVolumeTargetReached(int vol)
        {
            // target has been achieved, now the the variable updates can come in again
            if (m_bTrackingVolume)
            {
                m_bTrackingVolume = false;
                foreach (var r in m_roomDict.Values)
                {
                    r.MasterSliderActive = false;
                }
            }
        }
        public void SessionMuteStateChanged(bool muted)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { SessionMuteStateChanged(muted); }));
                return;
            }

            // Setting the flag around the assignment stops the CheckedChanged handler from sending
            // the new state back to the agent.
            m_bIgnoreHandler = true;
            m_muted.Checked = muted;
            m_bIgnoreHandler = false;
        }
        /// <summary>
        /// Does nothing unless tracking. It expects a rooms root whose children carry id and volume
        /// attributes: for example, a child with id 5 and volume 40 calls
        /// SetVolumeFromMasterSlider(40) on room 5. Unknown ids and values that do not parse are
        /// skipped.
        /// </summary>
        void HandleSetVolumeReturnXML(string xml)
        {
            if (m_bTrackingVolume)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                if(root != null && root.Name == "rooms")
                {
                    foreach(XmlNode node in root.ChildNodes)
                    {
                        int roomId = 0;
                        if (Int32.TryParse(node.Attributes["id"].Value, out roomId))
                        {
                            if(RoomFromId(roomId, out MediaSessionRoomControl room))
                            {
                                int vol = 0;
                                if (Int32.TryParse(node.Attributes["volume"].Value, out vol))
                                {
                                    room.SetVolumeFromMasterSlider(vol);
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
