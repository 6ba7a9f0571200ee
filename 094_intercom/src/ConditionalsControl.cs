/*
 * Provides the condition editor for the intercom driver, where six radio-button and drop-down
 * pairs let a user pick one device condition and its value. On load, if the driver reports an
 * agent and more than one endpoint, it fills the remote-name list, registers one conditional info
 * per pair in m_AllConditionsInfo and applies defaults; otherwise it replaces the controls with a
 * warning label. Session XML from the driver can also fill the in-a-call and remote-name lists.
 * RemoteNameConitionalInfo turns the remote-name selection into a string condition.
 */
namespace intercom
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Xml;
    using Quasario.Common.Driver;

    using Quasario.Designer.Interfaces;

    public class ConditionalsControl : Quasario.Common.Driver.BaseConditionalsControl
    {
        /// <summary>
        /// Parameter name shared by the five on/off and true/false conditionals; the remote-name
        /// one uses REMOTE_NAME instead.
        /// </summary>
        private const string BOOL_CND_PARAM = "BOOL_PARAM";

        private Quasario.Common.Driver.DropDownConditionalInfo dnd_info_;
        private Quasario.Common.Driver.DropDownConditionalInfo auto_answer_info_;
        private Quasario.Common.Driver.DropDownConditionalInfo send_video_info_;
        private Quasario.Common.Driver.DropDownConditionalInfo monitor_mode_info_;
        private Quasario.Common.Driver.DropDownConditionalInfo in_a_call_info_;
        private Quasario.Common.Driver.DropDownConditionalInfo remote_name_match_info_;

        private System.ComponentModel.Container components = null;
        private readonly Driver driver_;
        private RadioButton rb_DND;
        private ComboBox drpdwn_DND;
        private RadioButton rb_auto_answer;
        private ComboBox drpdwn_auto_answer;
        private RadioButton rb_send_video;
        private ComboBox drpdwn_send_video;
        private RadioButton rb_monitor_mode;
        private ComboBox drpdwn_monitor_mode;
        private RadioButton rb_in_a_call;
        private ComboBox drpdwn_in_a_call;
        private RadioButton rb_remote_name_match;
        private ComboBox drpdwn_remote_name;
        private readonly CodeItemType m_type;
        private Label lbl_warning;


        /// <summary>
        /// Builds the controls only; driver_ and m_type keep their default values.
        /// </summary>
        public ConditionalsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls driver_.GetDeviceState(true), then disables the auto answer pair when the device
        /// is a door station; Load runs it after the infos are registered and before the defaults
        /// are applied.
        /// </summary>
        private void OverideInitialize()
        {
            driver_.GetDeviceState(true);
            rb_auto_answer.Enabled = drpdwn_auto_answer.Enabled = !driver_.IsDoorStation;
        }

        /// <summary>
        /// Stores the driver that Load, OverideInitialize and the list builders read; type also
        /// goes to the base constructor.
        /// </summary>
        public ConditionalsControl(Driver driver, CodeItemType type)
            : base(type)
        {
            m_type = type;
            driver_ = driver;

            InitializeComponent();
        }



        private void ConditionalsControl_Load(object sender, System.EventArgs e)
        {
            // Cleared for the whole setup because the SelectedIndex assignments below raise
            // SelectedIndexChanged, which is wired to RenewDisplay; it is set to true only after
            // every default is applied.
            m_InitializationComplete = false;
            // Needs an agent and at least two endpoints, so for example DriverNumEndpoints 1 goes
            // to the warning branch.
            if (driver_.AgentExists && driver_.DriverNumEndpoints > 1)
            {
                // Runs before the defaults, so the remote-name list already holds the other
                // devices when initialize_remote_name selects index 0.
                build_device_list();

                // Each info is stored under two keys, its Conditional name, which equals the radio
                // button's Tag, and the drop-down's Tag such as DND_VALUE, so both controls of a
                // pair map to the same info.
                dnd_info_ = new DropDownConditionalInfo(2, Conditional.IS_DND.ToString(), "The DND on NAME is INTEGER", rb_DND, BOOL_CND_PARAM, drpdwn_DND);
                m_AllConditionsInfo[Conditional.IS_DND.ToString()] = dnd_info_;
                m_AllConditionsInfo["DND_VALUE"] = dnd_info_;

                auto_answer_info_ = new DropDownConditionalInfo(3, Conditional.IS_AUTO_ANSWER.ToString(), "The Auto Answer on NAME is INTEGER", rb_auto_answer, BOOL_CND_PARAM, drpdwn_auto_answer);
                m_AllConditionsInfo[Conditional.IS_AUTO_ANSWER.ToString()] = auto_answer_info_;
                m_AllConditionsInfo["AUTO_ANSWER_VALUE"] = auto_answer_info_;

                send_video_info_ = new DropDownConditionalInfo(4, Conditional.IS_SEND_VIDEO.ToString(), "The Send Video on NAME is INTEGER", rb_send_video, BOOL_CND_PARAM, drpdwn_send_video);
                m_AllConditionsInfo[Conditional.IS_SEND_VIDEO.ToString()] = send_video_info_;
                m_AllConditionsInfo["SEND_VIDEO_VALUE"] = send_video_info_;

                monitor_mode_info_ = new DropDownConditionalInfo(5, Conditional.IS_MONITOR_MODE.ToString(), "The Monitor Mode on NAME is INTEGER", rb_monitor_mode, BOOL_CND_PARAM, drpdwn_monitor_mode);
                m_AllConditionsInfo[Conditional.IS_MONITOR_MODE.ToString()] = monitor_mode_info_;
                m_AllConditionsInfo["MONITOR_MODE_VALUE"] = monitor_mode_info_;

                in_a_call_info_ = new DropDownConditionalInfo(6, Conditional.IS_IN_A_CALL.ToString(), "The NAME is in a call equals INTEGER", rb_in_a_call, BOOL_CND_PARAM, drpdwn_in_a_call);
                m_AllConditionsInfo[Conditional.IS_IN_A_CALL.ToString()] = in_a_call_info_;
                m_AllConditionsInfo["IN_A_CALL_VALUE"] = in_a_call_info_;

                // Uses the subclass, which sends the selected item's text as a STRING parameter
                // named REMOTE_NAME with EQUAL logic.
                remote_name_match_info_ = new RemoteNameConitionalInfo(1, Conditional.IS_CALLER_MATCHED.ToString(), "NAME is in a call with INTEGER", rb_remote_name_match, "REMOTE_NAME", drpdwn_remote_name, "EQUAL");
                m_AllConditionsInfo[Conditional.IS_CALLER_MATCHED.ToString()] = remote_name_match_info_;
                m_AllConditionsInfo["REMOTE_NAME_VALUE"] = remote_name_match_info_;


                //set default conditional
                CurConditional = dnd_info_;
                OverideInitialize();
                // Only DND starts checked; each of these selects index 0 and swallows any
                // exception.
                initialize_dnd();
                initialize_auto_answer();
                initialize_send_video();
                initialize_monitor_mode();
                initialize_in_a_call();
                initialize_remote_name();


                m_InitializationComplete = true;
                UpdateConditionalsControlItem();
            }
            else
            {
                //clear cotrol
                this.Controls.Clear();
                //show warning  label
                DisplayWarning();
            }
        }

        /// <summary>
        /// Builds a bold label explaining that the agent is missing or fewer than two intercom
        /// devices exist; it becomes the only child because Load has already cleared Controls.
        /// </summary>
        private void DisplayWarning()
        {
            this.lbl_warning = new Label();

            this.lbl_warning.CausesValidation = false;
            this.lbl_warning.Enabled = true;
            this.lbl_warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_warning.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_warning.Location = new System.Drawing.Point(3, 7);
            this.lbl_warning.Name = "lbl_warning";
            this.lbl_warning.Size = new System.Drawing.Size(209, 90);
            this.lbl_warning.TabIndex = 1;
            this.lbl_warning.Text = "The Communication Agent does not exist or the number of Intercom devices is less than two. Intercom functionality is unavailable.";
            this.lbl_warning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_warning.UseMnemonic = false;
            this.lbl_warning.Visible = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(lbl_warning);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(337, 585);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selects DND with its first item, On; the empty catch lets Load go on if either
        /// assignment throws.
        /// </summary>
        private void initialize_dnd()
        {
            try
            {
                rb_DND.Checked = true;
                drpdwn_DND.SelectedIndex = 0;
            }
            catch { }
        }
        private void initialize_auto_answer()
        {
            try
            {
                rb_auto_answer.Checked = false;
                drpdwn_auto_answer.SelectedIndex = 0;
            }
            catch { }
        }
        private void initialize_send_video()
        {
            try
            {
                rb_send_video.Checked = false;
                drpdwn_send_video.SelectedIndex = 0;
            }
            catch { }
        }
        private void initialize_monitor_mode()
        {
            try
            {
                rb_monitor_mode.Checked = false;
                drpdwn_monitor_mode.SelectedIndex = 0;
            }
            catch { }
        }
        /// <summary>
        /// Checks Count first because build_session_list clears this list and refills it from
        /// session XML, so it can be empty.
        /// </summary>
        private void initialize_in_a_call()
        {
            try
            {
                rb_in_a_call.Checked = false;
                if (drpdwn_in_a_call.Items.Count > 0)
                {
                    drpdwn_in_a_call.SelectedIndex = 0;
                }
            }
            catch { }
        }
        /// <summary>
        /// build_device_list replaces the designer's None entry with the other devices, so with
        /// only this device in DriverDevices the list is empty.
        /// </summary>
        private void initialize_remote_name()
        {
            try
            {
                rb_remote_name_match.Checked = false;
                if (drpdwn_remote_name.Items.Count > 0)
                {
                    drpdwn_remote_name.SelectedIndex = 0;
                }
            }
            catch { }
        }


        /// <summary>
        /// Creates the six pairs: each radio button's Tag is a conditional name, each drop-down's
        /// Tag a value key, and every Click and SelectedIndexChanged goes to RenewDisplay. The
        /// drop-downs use DropDownList, so only listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_DND = new System.Windows.Forms.RadioButton();
            this.drpdwn_DND = new System.Windows.Forms.ComboBox();
            this.rb_auto_answer = new System.Windows.Forms.RadioButton();
            this.drpdwn_auto_answer = new System.Windows.Forms.ComboBox();
            this.rb_send_video = new System.Windows.Forms.RadioButton();
            this.drpdwn_send_video = new System.Windows.Forms.ComboBox();
            this.rb_monitor_mode = new System.Windows.Forms.RadioButton();
            this.drpdwn_monitor_mode = new System.Windows.Forms.ComboBox();
            this.rb_in_a_call = new System.Windows.Forms.RadioButton();
            this.drpdwn_in_a_call = new System.Windows.Forms.ComboBox();
            this.rb_remote_name_match = new System.Windows.Forms.RadioButton();
            this.drpdwn_remote_name = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // rb_DND
            // 
            this.rb_DND.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_DND.Location = new System.Drawing.Point(25, 19);
            this.rb_DND.Name = "rb_DND";
            this.rb_DND.Size = new System.Drawing.Size(136, 24);
            this.rb_DND.TabIndex = 16;
            this.rb_DND.Tag = "IS_DND";
            this.rb_DND.Text = "DND is ";
            this.rb_DND.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // drpdwn_DND
            // 
            this.drpdwn_DND.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpdwn_DND.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.drpdwn_DND.Location = new System.Drawing.Point(169, 21);
            this.drpdwn_DND.Name = "drpdwn_DND";
            this.drpdwn_DND.Size = new System.Drawing.Size(144, 21);
            this.drpdwn_DND.TabIndex = 15;
            this.drpdwn_DND.Tag = "DND_VALUE";
            this.drpdwn_DND.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_auto_answer
            // 
            this.rb_auto_answer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_auto_answer.Location = new System.Drawing.Point(25, 49);
            this.rb_auto_answer.Name = "rb_auto_answer";
            this.rb_auto_answer.Size = new System.Drawing.Size(136, 24);
            this.rb_auto_answer.TabIndex = 18;
            this.rb_auto_answer.Tag = "IS_AUTO_ANSWER";
            this.rb_auto_answer.Text = "Auto Answer is ";
            this.rb_auto_answer.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // drpdwn_auto_answer
            // 
            this.drpdwn_auto_answer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpdwn_auto_answer.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.drpdwn_auto_answer.Location = new System.Drawing.Point(169, 51);
            this.drpdwn_auto_answer.Name = "drpdwn_auto_answer";
            this.drpdwn_auto_answer.Size = new System.Drawing.Size(144, 21);
            this.drpdwn_auto_answer.TabIndex = 17;
            this.drpdwn_auto_answer.Tag = "AUTO_ANSWER_VALUE";
            this.drpdwn_auto_answer.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_send_video
            // 
            this.rb_send_video.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_send_video.Location = new System.Drawing.Point(25, 79);
            this.rb_send_video.Name = "rb_send_video";
            this.rb_send_video.Size = new System.Drawing.Size(136, 24);
            this.rb_send_video.TabIndex = 20;
            this.rb_send_video.Tag = "IS_SEND_VIDEO";
            this.rb_send_video.Text = "Send Video is ";
            this.rb_send_video.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // drpdwn_send_video
            // 
            this.drpdwn_send_video.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpdwn_send_video.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.drpdwn_send_video.Location = new System.Drawing.Point(169, 81);
            this.drpdwn_send_video.Name = "drpdwn_send_video";
            this.drpdwn_send_video.Size = new System.Drawing.Size(144, 21);
            this.drpdwn_send_video.TabIndex = 19;
            this.drpdwn_send_video.Tag = "SEND_VIDEO_VALUE";
            this.drpdwn_send_video.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_monitor_mode
            // 
            this.rb_monitor_mode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_monitor_mode.Location = new System.Drawing.Point(25, 110);
            this.rb_monitor_mode.Name = "rb_monitor_mode";
            this.rb_monitor_mode.Size = new System.Drawing.Size(136, 24);
            this.rb_monitor_mode.TabIndex = 22;
            this.rb_monitor_mode.Tag = "IS_MONITOR_MODE";
            this.rb_monitor_mode.Text = "Monitor Mode is ";
            this.rb_monitor_mode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // drpdwn_monitor_mode
            // 
            this.drpdwn_monitor_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpdwn_monitor_mode.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.drpdwn_monitor_mode.Location = new System.Drawing.Point(169, 112);
            this.drpdwn_monitor_mode.Name = "drpdwn_monitor_mode";
            this.drpdwn_monitor_mode.Size = new System.Drawing.Size(144, 21);
            this.drpdwn_monitor_mode.TabIndex = 21;
            this.drpdwn_monitor_mode.Tag = "MONITOR_MODE_VALUE";
            this.drpdwn_monitor_mode.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_in_a_call
            // 
            this.rb_in_a_call.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_in_a_call.Location = new System.Drawing.Point(25, 142);
            this.rb_in_a_call.Name = "rb_in_a_call";
            this.rb_in_a_call.Size = new System.Drawing.Size(136, 24);
            this.rb_in_a_call.TabIndex = 24;
            this.rb_in_a_call.Tag = "IS_IN_A_CALL";
            this.rb_in_a_call.Text = "In a call is";
            this.rb_in_a_call.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // drpdwn_in_a_call
            // 
            this.drpdwn_in_a_call.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpdwn_in_a_call.Items.AddRange(new object[] {
            "True",
            "False"});
            this.drpdwn_in_a_call.Location = new System.Drawing.Point(169, 144);
            this.drpdwn_in_a_call.Name = "drpdwn_in_a_call";
            this.drpdwn_in_a_call.Size = new System.Drawing.Size(144, 21);
            this.drpdwn_in_a_call.TabIndex = 23;
            this.drpdwn_in_a_call.Tag = "IN_A_CALL_VALUE";
            this.drpdwn_in_a_call.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_remote_name_match
            // 
            this.rb_remote_name_match.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_remote_name_match.Location = new System.Drawing.Point(25, 178);
            this.rb_remote_name_match.Name = "rb_remote_name_match";
            this.rb_remote_name_match.Size = new System.Drawing.Size(136, 24);
            this.rb_remote_name_match.TabIndex = 25;
            this.rb_remote_name_match.Tag = "IS_CALLER_MATCHED";
            this.rb_remote_name_match.Text = "The remote name is";
            this.rb_remote_name_match.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // drpdwn_remote_name
            // 
            this.drpdwn_remote_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpdwn_remote_name.Items.AddRange(new object[] {
            "None"});
            this.drpdwn_remote_name.Location = new System.Drawing.Point(169, 178);
            this.drpdwn_remote_name.Name = "drpdwn_remote_name";
            this.drpdwn_remote_name.Size = new System.Drawing.Size(144, 21);
            this.drpdwn_remote_name.TabIndex = 26;
            this.drpdwn_remote_name.Tag = "REMOTE_NAME_VALUE";
            this.drpdwn_remote_name.SelectedIndexChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.drpdwn_remote_name);
            this.Controls.Add(this.rb_remote_name_match);
            this.Controls.Add(this.rb_in_a_call);
            this.Controls.Add(this.drpdwn_in_a_call);
            this.Controls.Add(this.rb_monitor_mode);
            this.Controls.Add(this.drpdwn_monitor_mode);
            this.Controls.Add(this.rb_send_video);
            this.Controls.Add(this.drpdwn_send_video);
            this.Controls.Add(this.rb_auto_answer);
            this.Controls.Add(this.drpdwn_auto_answer);
            this.Controls.Add(this.rb_DND);
            this.Controls.Add(this.drpdwn_DND);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(337, 585);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only forwards to the base handler, which receives every pair's events.
        /// </summary>
        protected override void RenewDisplay(object sender, EventArgs e)
        {
            base.RenewDisplay(sender, e);
        }
        /// <summary>
        /// Lists every driver device except this one, so devices 1, 2 and 3 with DeviceID 2 give 1
        /// and 3. The items are IntercomDevice objects, so the remote-name condition later sends
        /// their ToString text.
        /// </summary>
        public void build_device_list()
        {

            drpdwn_remote_name.Items.Clear();

            foreach (IntercomDevice device in driver_.DriverDevices)
            {
                if (device.ID != driver_.DeviceID)
                {
                    drpdwn_remote_name.Items.Add(device);
                }
            }
        }

        /// <summary>
        /// For a session on this device, adds the session to the in-a-call list and the other
        /// party's name to the remote-name list: the caller's name when this device is the callee,
        /// the callee's when it is the caller, and both if both IDs match.
        /// </summary>
        private void add_session(XmlNode node)
        {
            if (node != null)
            {
                IntercomSession session = new IntercomSession(node);
                if (session.DeviceID == driver_.DeviceID)
                {
                    drpdwn_in_a_call.Items.Add(session);
                    if (session.CalleeID == driver_.DeviceID)
                    {
                        drpdwn_remote_name.Items.Add(session.CallerName);
                    }
                    if (session.CallerID == driver_.DeviceID)
                    {
                        drpdwn_remote_name.Items.Add(session.CalleeName);
                    }
                }
            }
        }
        private void build_session_list(string xml)
        {
            // Only the in-a-call list is cleared; names from add_session are appended to whatever
            // the remote-name list already holds.
            drpdwn_in_a_call.Items.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            // Searches the whole document for session_list; with no such element nothing is added.
            XmlNode parent_node = xmlDoc.SelectSingleNode("//session_list");
            if (parent_node != null)
            {
                foreach (XmlNode node in parent_node)
                {
                    add_session(node);
                }
            }
        }
        private void update_session_list()
        {
            // A null or empty reply leaves both lists as they were.
            string xml = driver_.get_session_list();
            if (!string.IsNullOrEmpty(xml))
            {
                build_session_list(xml);
            }
        }

    }

    /// <summary>
    /// Conditional info for the remote name: Cond sets the condition logic from the given string
    /// and adds one STRING parameter holding the selected item's text.
    /// </summary>
    public class RemoteNameConitionalInfo : DropDownConditionalInfo
    {
        private ComboBox m_MyComboBox;
        private string m_Logic = "EQUAL";
        public RemoteNameConitionalInfo(int InMyConditionalInt,
            string InMyConditionalString,
            string Description,
            RadioButton InMyRadioButton,
            string InParamName,
            ComboBox InComboBox,
            string logic)
            : base(InMyConditionalInt,
            InMyConditionalString,
            Description,
            InMyRadioButton,
            InParamName,
            InComboBox)
        {

            m_MyComboBox = InComboBox;
            m_Logic = logic;
        }

        private string CurSelection
        {
            get
            {
                // Needs a selected item; with none, SelectedItem is null and ToString throws.
                return m_MyComboBox.SelectedItem.ToString();
            }
        }

        public override DriverConditional Cond
        {
            get
            {
                // Each read sets Condition again and adds the parameter from the current
                // selection.
                DriverConditional retVal = m_DriverConditional;
                retVal.Condition = new Quasario.Common.ConditionLogic(m_Logic);
                retVal.AddStaticParameter(m_ParamName, "STRING", CurSelection);

                return retVal;
            }
        }
    }

}
