/*
 * Provides a WinForms panel bound to one Driver for viewing and editing its group settings.
 * Construction asks the driver for its properties and subscribes to PropertiesChanged. The reply
 * then reaches processNewData, which marshals onto the UI thread and copies the driver's state
 * into the radio buttons and checkboxes. User clicks write back through the driver's setters,
 * which send commands only on a change. Member and tracked-load choices go through a system browse
 * dialog. Only one of the two option boxes is shown, chosen by whether the group is a dimmer.
 * Dispose removes the event subscription.
 */
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace load_group
{
    public class PropertiesControl : UserControl 
    {
        /// <summary>
        /// Assigned only by the driver constructor; every handler that reads it depends on that
        /// constructor having run.
        /// </summary>
        private readonly Driver m_driver;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button loadBtn;
        private System.Windows.Forms.GroupBox onWhenBox;
        private System.Windows.Forms.RadioButton allOnRB;
        private System.Windows.Forms.RadioButton anyOnRB;
        private System.Windows.Forms.GroupBox groupLvlBox;
        private System.Windows.Forms.Button specificLoadBtn;
        private System.Windows.Forms.RadioButton specificRB;
        private System.Windows.Forms.RadioButton highestRB;
        private System.Windows.Forms.RadioButton lowestRB;
        /// <summary>
        /// keepInSyncCB sits in the level box, shown for dimmer groups. switchKeepSyncCB sits in
        /// the on-when box, shown otherwise. Both share one handler.
        /// </summary>
        private System.Windows.Forms.CheckBox keepInSyncCB;
        private System.Windows.Forms.Button specificOnBtn;
        private System.Windows.Forms.RadioButton specificOnRB;
        private System.Windows.Forms.CheckBox switchKeepSyncCB;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Only builds the child controls and leaves m_driver unset.
        /// </summary>
        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(Driver driver)
            : this()
        {
            this.m_driver = driver;
            // Requests fresh properties, then subscribes so the display updates when the reply
            // arrives.
            this.m_driver.GetProperties();
            this.m_driver.PropertiesChanged += this.processNewData;
        }

        /// <summary>
        /// Uses the driver's current values, which may predate the reply to GetProperties;
        /// SPECIFIC_ON falls to anyOnRB here. Hides one box and lifts loadBtn by that box's height.
        /// For a dimmer, hiding the 113-high onWhenBox moves loadBtn from Y 234 to 121. Otherwise,
        /// hiding the 115-high groupLvlBox moves it to 119.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            if (this.m_driver.GroupOnWhen == OnWhen.ALL_ON)
                this.allOnRB.Checked = true;
            else
                this.anyOnRB.Checked = true;

            System.Drawing.Point buttonPoint = this.loadBtn.Location;
            if (m_driver.isDimmer)
            {
                this.onWhenBox.Visible = false;
                buttonPoint.Y -= this.onWhenBox.Size.Height;
            }
            else
            {
                this.groupLvlBox.Visible = false;
                buttonPoint.Y -= this.groupLvlBox.Size.Height;
            }
            this.loadBtn.Location = buttonPoint;
        }

        private void processNewData()
        {
            // The event can arrive on a non-UI thread, so the call is reposted to the control's
            // thread and the current one returns.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertiesDelegate(this.processNewData));
                return;
            }

            if (this.m_driver.GroupOnWhen == OnWhen.ALL_ON)
                this.allOnRB.Checked = true;
            else if (this.m_driver.GroupOnWhen == OnWhen.ANY_ON)
                this.anyOnRB.Checked = true;
            else
                this.specificOnRB.Checked = true;

            // Writes whichever checkbox is in the visible box. Its CheckedChanged handler writes
            // the same value back to KeepInSync, and the setter's change check keeps that from
            // sending a command.
            if (this.m_driver.isDimmer)
                this.keepInSyncCB.Checked = this.m_driver.KeepInSync;
            else
                this.switchKeepSyncCB.Checked = this.m_driver.KeepInSync;

            // Setting Checked in code does not raise Click, so these assignments send nothing back
            // to the driver.
            if (this.m_driver.ReportGroupLoad == ReportAs.LOWEST_LOAD)
                this.lowestRB.Checked = true;
            else if (this.m_driver.ReportGroupLoad == ReportAs.HIGHEST_LOAD)
                this.highestRB.Checked = true;
            else if (this.m_driver.ReportGroupLoad == ReportAs.SPECIFIC_LOAD)
                this.specificRB.Checked = true;
        }

        /// <summary>
        /// Opens the browser preloaded with the current members, limited by FilterNonGen3Lights. On
        /// OK, every checked item must be a ProxyDevice. For example, proxy 12 with protocol device
        /// 11 becomes
        /// &lt;member&gt;&lt;proxy_id&gt;12&lt;/proxy_id&gt;&lt;protocol_id&gt;11&lt;/protocol_id&gt;&lt;/member&gt;
        /// inside all_members. The list is then stored locally, so reopening shows it without
        /// waiting for a reply.
        /// </summary>
        private void loadBtn_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm browse = new BrowseSystemItemsForm();
            browse.Description = "Check the devices you would like in the group.";
            browse.DeviceTypes = new string[] { "light_v2.c4i"};
            browse.CheckedItems = this.m_driver.members;
            browse.AddItemCallback = new AddItemCallback(this.FilterNonGen3Lights);
            if (browse.ShowDialog() == DialogResult.OK)
            {
                DriverCommand cmd = new DriverCommand("SET_MEMBERS");
                XmlDocument doc = new XmlDocument();
                XmlNode all = doc.CreateElement("all_members");
                ArrayList checkedItems = browse.CheckedItems;
                foreach (ProxyDevice proxy in checkedItems)
                {
                    XmlNode member = doc.CreateElement("member");
                    XmlNode id = doc.CreateElement("proxy_id");
                    id.InnerText = proxy.ID.ToString();
                    member.AppendChild(id);
                    ProtocolDevice protocol = proxy.ProtocolDevice;
                    XmlNode protocolId = doc.CreateElement("protocol_id");
                    protocolId.InnerText = protocol.ID.ToString();
                    member.AppendChild(protocolId);
                    all.AppendChild(member);
                }
                cmd.AddStaticParameter("MEMBER_XML", "XML", all.OuterXml);
                this.m_driver.DataToDriver(cmd.Data);
                this.m_driver.members = checkedItems;
            }
            browse.Dispose();
        }

        /// <summary>
        /// Non-proxy items always pass. A proxy passes only if its load_group_support capability
        /// parses as true and its dimmer capability, read as false when absent, matches the group's
        /// isDimmer. bool.Parse throws on text other than true or false.
        /// </summary>
        private bool FilterNonGen3Lights(SystemItem item)
        {
            ProxyDevice proxy = item as ProxyDevice;
            if(proxy != null)
            {
                if (!proxy.HasCapability("load_group_support"))
                    return false;

                if (!bool.Parse(proxy.GetCapability("load_group_support")))
                    return false;

                bool isDim = false;
                if (proxy.HasCapability("dimmer"))
                    isDim = bool.Parse(proxy.GetCapability("dimmer"));

                if (this.m_driver.isDimmer != isDim)
                    return false;

                return true;
            }

            return true;
        }

        /// <summary>
        /// Allows only proxies whose ID matches a current member, plus rooms; anything else is
        /// rejected. Each proxy costs one scan of the member list.
        /// </summary>
        private bool FilterNonMembers(SystemItem item)
        {
            ProxyDevice proxy = item as ProxyDevice;
            if(proxy != null)
            {
                int id = proxy.ID;
                foreach(ProxyDevice d in this.m_driver.members)
                {
                    if (d.ID == id)
                        return true;
                }
            }
            else if (item is Quasario.Client.Room)  // lets rooms be navigable
                return true;

            return false;
        }

        /// <summary>
        /// Handles Click rather than CheckedChanged, so only user clicks send a value.
        /// </summary>
        private void onWhen_Click(object sender, EventArgs e)
        {
            if (this.anyOnRB.Checked)
                this.m_driver.GroupOnWhen = OnWhen.ANY_ON;
            else if(this.allOnRB.Checked)
                this.m_driver.GroupOnWhen = OnWhen.ALL_ON;
            else if(this.specificOnRB.Checked)
                this.m_driver.GroupOnWhen = OnWhen.SPECIFIC_ON;
        }
        /// <summary>
        /// Serves both keep-sync checkboxes through sender. While checked, every on-when and level
        /// choice is disabled, including both Choose Load buttons. The value is then written to the
        /// driver.
        /// </summary>
        private void keepInSyncCB_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox CB = sender as CheckBox;
            if (CB.Checked)
            {
                this.lowestRB.Enabled = false;
                this.highestRB.Enabled = false;
                this.specificRB.Enabled = false;
                this.specificLoadBtn.Enabled = false;
                this.anyOnRB.Enabled = false;
                this.allOnRB.Enabled = false;
                this.specificOnRB.Enabled = false;
                this.specificOnBtn.Enabled = false;
            }
            else
            {
                this.lowestRB.Enabled = true;
                this.highestRB.Enabled = true;
                this.specificRB.Enabled = true;
                this.specificLoadBtn.Enabled = true;
                this.anyOnRB.Enabled = true;
                this.allOnRB.Enabled = true;
                this.specificOnRB.Enabled = true;
                this.specificOnBtn.Enabled = true;
            }

            this.m_driver.KeepInSync = CB.Checked;
        }

        /// <summary>
        /// Used by both Choose Load buttons. It preselects the member whose ID equals
        /// TrackSpecificLoad and allows a single choice. A selection changes only the tracked ID
        /// when exactly one ProxyDevice is checked; the report or on-when mode is left as it is.
        /// </summary>
        private void specificLoadBtn_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm browse = new BrowseSystemItemsForm();
            browse.Description = "Check the device you wish to report the group load as.";
            browse.DeviceTypes = new string[] { "light_v2.c4i" };
            browse.AddItemCallback = new AddItemCallback(this.FilterNonMembers);

            ArrayList list = new ArrayList(); 
            foreach (SystemItem item in this.m_driver.members)
            {
                if (item is ProxyDevice && item.ID == this.m_driver.TrackSpecificLoad)
                    list.Add(item);
            }

            browse.CheckedItems = list;
            browse.MultiSelect = false;
            if ( browse.ShowDialog() == DialogResult.OK)
            {
                ArrayList selection = browse.CheckedItems; 
                if ( selection.Count == 1) 
                {
                    ProxyDevice dev = selection[0] as ProxyDevice;
                    if (dev != null)
                        this.m_driver.TrackSpecificLoad = dev.ID;
                }
            }

            browse.Dispose();
        }

        /// <summary>
        /// If no level button is checked, nothing is sent.
        /// </summary>
        private void reportType_Click(object sender, EventArgs e)
        {
            if (this.lowestRB.Checked)
                this.m_driver.ReportGroupLoad = ReportAs.LOWEST_LOAD;
            else if (this.highestRB.Checked)
                this.m_driver.ReportGroupLoad = ReportAs.HIGHEST_LOAD;
            else if (this.specificRB.Checked)
                this.m_driver.ReportGroupLoad = ReportAs.SPECIFIC_LOAD; 
        }

        /// <summary>
        /// The new delegate compares equal to the one added in the constructor because it has the
        /// same target and method, so the handler is removed before the control goes away.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.m_driver.PropertiesChanged -= new PropertiesDelegate(this.processNewData);
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both boxes dock to the top, 113 and 115 high. This puts loadBtn at Y 234 below them
        /// before PropertiesControl_Load adjusts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.loadBtn = new System.Windows.Forms.Button();
            this.onWhenBox = new System.Windows.Forms.GroupBox();
            this.switchKeepSyncCB = new System.Windows.Forms.CheckBox();
            this.specificOnBtn = new System.Windows.Forms.Button();
            this.specificOnRB = new System.Windows.Forms.RadioButton();
            this.allOnRB = new System.Windows.Forms.RadioButton();
            this.anyOnRB = new System.Windows.Forms.RadioButton();
            this.groupLvlBox = new System.Windows.Forms.GroupBox();
            this.keepInSyncCB = new System.Windows.Forms.CheckBox();
            this.specificLoadBtn = new System.Windows.Forms.Button();
            this.specificRB = new System.Windows.Forms.RadioButton();
            this.highestRB = new System.Windows.Forms.RadioButton();
            this.lowestRB = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new ToolTip(this.components);
            this.onWhenBox.SuspendLayout();
            this.groupLvlBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // loadBtn
            // 
            this.loadBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.loadBtn.Location = new System.Drawing.Point(73, 234);
            this.loadBtn.Name = "loadBtn";
            this.loadBtn.Size = new System.Drawing.Size(113, 23);
            this.loadBtn.TabIndex = 37;
            this.loadBtn.Text = "Add/Remove Load";
            this.loadBtn.Click += new System.EventHandler(this.loadBtn_Click);
            // 
            // onWhenBox
            // 
            this.onWhenBox.Controls.Add(this.switchKeepSyncCB);
            this.onWhenBox.Controls.Add(this.specificOnBtn);
            this.onWhenBox.Controls.Add(this.specificOnRB);
            this.onWhenBox.Controls.Add(this.allOnRB);
            this.onWhenBox.Controls.Add(this.anyOnRB);
            this.onWhenBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.onWhenBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.onWhenBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onWhenBox.Location = new System.Drawing.Point(0, 0);
            this.onWhenBox.Name = "onWhenBox";
            this.onWhenBox.Size = new System.Drawing.Size(323, 113);
            this.onWhenBox.TabIndex = 39;
            this.onWhenBox.TabStop = false;
            this.onWhenBox.Text = "Group is on when";
            // 
            // switchKeepSyncCB
            // 
            this.switchKeepSyncCB.AutoSize = true;
            this.switchKeepSyncCB.Location = new System.Drawing.Point(27, 19);
            this.switchKeepSyncCB.Name = "switchKeepSyncCB";
            this.switchKeepSyncCB.Size = new System.Drawing.Size(292, 17);
            this.switchKeepSyncCB.TabIndex = 42;
            this.switchKeepSyncCB.Text = "Keep loads in sync (requires Navigator refresh)";
            this.toolTip1.SetToolTip(this.switchKeepSyncCB, "Will hide all the loads in the group from the UI, all members will move in unison");
            this.switchKeepSyncCB.UseVisualStyleBackColor = true;
            this.switchKeepSyncCB.CheckedChanged += new System.EventHandler(this.keepInSyncCB_CheckedChanged);
            // 
            // specificOnBtn
            // 
            this.specificOnBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.specificOnBtn.Location = new System.Drawing.Point(160, 85);
            this.specificOnBtn.Name = "specificOnBtn";
            this.specificOnBtn.Size = new System.Drawing.Size(91, 23);
            this.specificOnBtn.TabIndex = 43;
            this.specificOnBtn.Text = "Choose Load";
            this.specificOnBtn.Click += new System.EventHandler(this.specificLoadBtn_Click);
            // 
            // specificOnRB
            // 
            this.specificOnRB.AutoSize = true;
            this.specificOnRB.Location = new System.Drawing.Point(27, 88);
            this.specificOnRB.Name = "specificOnRB";
            this.specificOnRB.Size = new System.Drawing.Size(130, 17);
            this.specificOnRB.TabIndex = 42;
            this.specificOnRB.TabStop = true;
            this.specificOnRB.Text = "Specific load is on";
            this.specificOnRB.UseVisualStyleBackColor = true;
            this.specificOnRB.Click += new System.EventHandler(this.onWhen_Click);
            // 
            // allOnRB
            // 
            this.allOnRB.AutoSize = true;
            this.allOnRB.Location = new System.Drawing.Point(27, 65);
            this.allOnRB.Name = "allOnRB";
            this.allOnRB.Size = new System.Drawing.Size(119, 17);
            this.allOnRB.TabIndex = 1;
            this.allOnRB.TabStop = true;
            this.allOnRB.Text = "All Loads are On";
            this.allOnRB.UseVisualStyleBackColor = true;
            this.allOnRB.Click += new System.EventHandler(this.onWhen_Click);
            // 
            // anyOnRB
            // 
            this.anyOnRB.AutoSize = true;
            this.anyOnRB.Location = new System.Drawing.Point(27, 42);
            this.anyOnRB.Name = "anyOnRB";
            this.anyOnRB.Size = new System.Drawing.Size(111, 17);
            this.anyOnRB.TabIndex = 0;
            this.anyOnRB.TabStop = true;
            this.anyOnRB.Text = "Any Load is On";
            this.anyOnRB.UseVisualStyleBackColor = true;
            this.anyOnRB.Click += new System.EventHandler(this.onWhen_Click);
            // 
            // groupLvlBox
            // 
            this.groupLvlBox.Controls.Add(this.keepInSyncCB);
            this.groupLvlBox.Controls.Add(this.specificLoadBtn);
            this.groupLvlBox.Controls.Add(this.specificRB);
            this.groupLvlBox.Controls.Add(this.highestRB);
            this.groupLvlBox.Controls.Add(this.lowestRB);
            this.groupLvlBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLvlBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupLvlBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupLvlBox.Location = new System.Drawing.Point(0, 113);
            this.groupLvlBox.Name = "groupLvlBox";
            this.groupLvlBox.Size = new System.Drawing.Size(323, 115);
            this.groupLvlBox.TabIndex = 40;
            this.groupLvlBox.TabStop = false;
            this.groupLvlBox.Text = "Group level reported as";
            // 
            // keepInSyncCB
            // 
            this.keepInSyncCB.AutoSize = true;
            this.keepInSyncCB.Location = new System.Drawing.Point(27, 19);
            this.keepInSyncCB.Name = "keepInSyncCB";
            this.keepInSyncCB.Size = new System.Drawing.Size(292, 17);
            this.keepInSyncCB.TabIndex = 38;
            this.keepInSyncCB.Text = "Keep loads in sync (requires Navigator refresh)";
            this.toolTip1.SetToolTip(this.keepInSyncCB, "Will hide all the loads in the group from the UI, all members will move in unison");
            this.keepInSyncCB.UseVisualStyleBackColor = true;
            this.keepInSyncCB.CheckedChanged += new System.EventHandler(this.keepInSyncCB_CheckedChanged);
            // 
            // specificLoadBtn
            // 
            this.specificLoadBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.specificLoadBtn.Location = new System.Drawing.Point(160, 85);
            this.specificLoadBtn.Name = "specificLoadBtn";
            this.specificLoadBtn.Size = new System.Drawing.Size(91, 23);
            this.specificLoadBtn.TabIndex = 41;
            this.specificLoadBtn.Text = "Choose Load";
            this.specificLoadBtn.Click += new System.EventHandler(this.specificLoadBtn_Click);
            // 
            // specificRB
            // 
            this.specificRB.AutoSize = true;
            this.specificRB.Location = new System.Drawing.Point(27, 88);
            this.specificRB.Name = "specificRB";
            this.specificRB.Size = new System.Drawing.Size(99, 17);
            this.specificRB.TabIndex = 38;
            this.specificRB.TabStop = true;
            this.specificRB.Text = "Specific load";
            this.specificRB.UseVisualStyleBackColor = true;
            this.specificRB.Click += new System.EventHandler(this.reportType_Click);
            // 
            // highestRB
            // 
            this.highestRB.AutoSize = true;
            this.highestRB.Location = new System.Drawing.Point(27, 65);
            this.highestRB.Name = "highestRB";
            this.highestRB.Size = new System.Drawing.Size(127, 17);
            this.highestRB.TabIndex = 1;
            this.highestRB.TabStop = true;
            this.highestRB.Text = "Highest load level";
            this.highestRB.UseVisualStyleBackColor = true;
            this.highestRB.Click += new System.EventHandler(this.reportType_Click);
            // 
            // lowestRB
            // 
            this.lowestRB.AutoSize = true;
            this.lowestRB.Location = new System.Drawing.Point(27, 42);
            this.lowestRB.Name = "lowestRB";
            this.lowestRB.Size = new System.Drawing.Size(124, 17);
            this.lowestRB.TabIndex = 0;
            this.lowestRB.TabStop = true;
            this.lowestRB.Text = "Lowest load level";
            this.lowestRB.UseVisualStyleBackColor = true;
            this.lowestRB.Click += new System.EventHandler(this.reportType_Click);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.loadBtn);
            this.Controls.Add(this.groupLvlBox);
            this.Controls.Add(this.onWhenBox);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(323, 263);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.onWhenBox.ResumeLayout(false);
            this.onWhenBox.PerformLayout();
            this.groupLvlBox.ResumeLayout(false);
            this.groupLvlBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
