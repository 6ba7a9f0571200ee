/*
 * Provides a WinForms panel for picking one of the security conditionals. For the two arm-status
 * conditionals it also picks a comparison and an arm-status value. InitializeComponent lays out
 * the radio buttons and combo boxes and routes their click, enter and value-change events to
 * RenewDisplay. The Load handler builds one conditional-info object per conditional, registers
 * each in m_AllConditionsInfo under its Conditional name, and then either fills the arm-status
 * combos from the driver or switches to the older Home/Away layout. The nested ArmStatusType and
 * ArmStatusConditionalInfo turn the combo selections into description text and a
 * DriverConditional.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace security
{
	public class ConditionalsControl : BaseConditionalsControl
	{
		/// <summary>
		/// Supplies UseCoolUI, which chooses the layout, and ArmTypesList, which fills the value
		/// combos; both are read only in the Load handler, not in the constructor.
		/// </summary>
		private readonly Driver m_driver;

        private System.ComponentModel.Container components;
		private RadioButton radioAlarm;
		private RadioButton radioDisarmed;
		private RadioButton radioArmed;
		private RadioButton radioExitDelay;
		private RadioButton radioEntryDelay;
        private RadioButton rb_CurrentArmStatus;
        private RadioButton rb_PreviousArmStatus;
        private ComboBox cb_CurrentArmStatusLogic;
        private ComboBox cb_PreviousArmStatusLogic;
        private ComboBox cb_CurrentArmStatusValues;
        private ComboBox cb_PreviousArmStatusValues;

        /// <summary>
        /// Home and Armed share radioArmed, and Away and Exit Delay share radioExitDelay, so two
        /// infos point at one button; the button's Tag names the key of the entry it stands for in
        /// the active layout.
        /// </summary>
        private StandardConditionalInfo m_IsHomeInfo;
        private StandardConditionalInfo m_IsAwayInfo;
        private StandardConditionalInfo m_IsDisarmed;
        private StandardConditionalInfo m_IsAlarm;
        private StandardConditionalInfo m_IsArmedInfo;
        private StandardConditionalInfo m_IsInExitDelay;
        private StandardConditionalInfo m_IsInEntryDelayInfo;
        private ArmStatusConditionalInfo m_CurrentArmStatusInfo;
        private ArmStatusConditionalInfo m_PreviousArmStatusInfo;

		/// <summary>
		/// InitializeComponent runs before m_driver is stored, which is harmless because nothing
		/// reads the driver until the Load event.
		/// </summary>
		public ConditionalsControl(Driver driver, Quasario.Designer.Interfaces.CodeItemType type)
			: base(type)
		{
			InitializeComponent();
			m_driver = driver;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each control's Tag equals the m_AllConditionsInfo key of its row, so a combo box and its
		/// radio button on one row carry the same tag; every click, enter or value change ends in
		/// RenewDisplay.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioAlarm = new RadioButton();
			this.radioDisarmed = new RadioButton();
			this.radioArmed = new RadioButton();
			this.radioExitDelay = new RadioButton();
            this.radioEntryDelay = new RadioButton();
            this.rb_CurrentArmStatus = new RadioButton();
            this.rb_PreviousArmStatus = new RadioButton();
            this.cb_CurrentArmStatusLogic = new ComboBox();
            this.cb_PreviousArmStatusLogic = new ComboBox();
            this.cb_CurrentArmStatusValues = new ComboBox();
            this.cb_PreviousArmStatusValues = new ComboBox();
            this.SuspendLayout();
			// 
			// radioAlarm
			// 
			this.radioAlarm.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioAlarm.TabIndex = 1;
            this.radioAlarm.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAlarm.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioAlarm.Location = new System.Drawing.Point(14, 14);
			this.radioAlarm.Name = "radioAlarm";
			this.radioAlarm.Size = new System.Drawing.Size(239, 24);
			this.radioAlarm.Tag = "IS_ALARM";
			this.radioAlarm.Text = "In Alarm";
			this.radioAlarm.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioAlarm.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// radioDisarmed
			// 
			this.radioDisarmed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioDisarmed.TabIndex = 2;
            this.radioDisarmed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioDisarmed.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioDisarmed.Location = new System.Drawing.Point(14, 44);
			this.radioDisarmed.Name = "radioDisarmed";
			this.radioDisarmed.Size = new System.Drawing.Size(203, 24);
			this.radioDisarmed.Tag = "IS_DISARMED";
			this.radioDisarmed.Text = "Is Disarmed";
			this.radioDisarmed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioDisarmed.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// radioArmed
			// 
			this.radioArmed.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioArmed.TabIndex = 3;
            this.radioArmed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioArmed.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioArmed.Location = new System.Drawing.Point(14, 74);
			this.radioArmed.Name = "radioArmed";
			this.radioArmed.Size = new System.Drawing.Size(203, 24);
			this.radioArmed.Tag = "IS_ARMED";
            this.radioArmed.Text = "Is Armed";
			this.radioArmed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioArmed.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// radioExitDelay
			// 
			this.radioExitDelay.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioExitDelay.TabIndex = 4;
            this.radioExitDelay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioExitDelay.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioExitDelay.Location = new System.Drawing.Point(14, 104);
			this.radioExitDelay.Name = "radioExitDelay";
			this.radioExitDelay.Size = new System.Drawing.Size(203, 24);
			this.radioExitDelay.Tag = "IS_IN_EXIT_DELAY";
			this.radioExitDelay.Text = "In Exit Delay";
			this.radioExitDelay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioExitDelay.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// radioEntryDelay
			// 
			this.radioEntryDelay.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioEntryDelay.TabIndex = 5;
            this.radioEntryDelay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioEntryDelay.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioEntryDelay.Location = new System.Drawing.Point(14, 134);
            this.radioEntryDelay.Name = "radioEntryDelay";
			this.radioEntryDelay.Size = new System.Drawing.Size(203, 24);
			this.radioEntryDelay.Tag = "IS_IN_ENTRY_DELAY";
			this.radioEntryDelay.Text = "In Entry Delay";
			this.radioEntryDelay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioEntryDelay.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_CurrentArmStatus
            // 
            this.rb_CurrentArmStatus.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rb_CurrentArmStatus.TabIndex = 6;
            this.rb_CurrentArmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_CurrentArmStatus.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.rb_CurrentArmStatus.Location = new System.Drawing.Point(14, 164);
            this.rb_CurrentArmStatus.Name = "rb_CurrentArmStatus";
            this.rb_CurrentArmStatus.Size = new System.Drawing.Size(123, 24);
            this.rb_CurrentArmStatus.Tag = "CURRENT_ARM_STATUS";
            this.rb_CurrentArmStatus.Text = "Current Arm Status";
            this.rb_CurrentArmStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rb_CurrentArmStatus.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_PreviousArmStatus
            // 
            this.rb_PreviousArmStatus.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rb_PreviousArmStatus.TabIndex = 7;
            this.rb_PreviousArmStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_PreviousArmStatus.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.rb_PreviousArmStatus.Location = new System.Drawing.Point(14, 191);
            this.rb_PreviousArmStatus.Name = "rb_PreviousArmStatus";
            this.rb_PreviousArmStatus.Size = new System.Drawing.Size(123, 24);
            this.rb_PreviousArmStatus.Tag = "PREVIOUS_ARM_STATUS";
            this.rb_PreviousArmStatus.Text = "Previous Arm Status";
            this.rb_PreviousArmStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rb_PreviousArmStatus.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_CurrentArmStatusLogic
            // 
            this.cb_CurrentArmStatusLogic.FormattingEnabled = true;
            this.cb_CurrentArmStatusLogic.Location = new System.Drawing.Point(129, 161);
            this.cb_CurrentArmStatusLogic.Name = "cb_CurrentArmStatusLogic";
            this.cb_CurrentArmStatusLogic.Size = new System.Drawing.Size(43, 21);
            this.cb_CurrentArmStatusLogic.Tag = "CURRENT_ARM_STATUS";
            this.cb_CurrentArmStatusLogic.TabIndex = 8;
            this.cb_CurrentArmStatusLogic.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_CurrentArmStatusLogic.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_PreviousArmStatusLogic
            // 
            this.cb_PreviousArmStatusLogic.FormattingEnabled = true;
            this.cb_PreviousArmStatusLogic.Location = new System.Drawing.Point(129, 188);
            this.cb_PreviousArmStatusLogic.Name = "cb_PreviousArmStatusLogic";
            this.cb_PreviousArmStatusLogic.Size = new System.Drawing.Size(43, 21);
            this.cb_PreviousArmStatusLogic.Tag = "PREVIOUS_ARM_STATUS";
            this.cb_PreviousArmStatusLogic.TabIndex = 12;
            this.cb_PreviousArmStatusLogic.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_PreviousArmStatusLogic.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_CurrentArmStatusValues
            // 
            this.cb_CurrentArmStatusValues.FormattingEnabled = true;
            this.cb_CurrentArmStatusValues.Location = new System.Drawing.Point(175, 161);
            this.cb_CurrentArmStatusValues.Name = "cb_CurrentArmStatusValues";
            this.cb_CurrentArmStatusValues.Size = new System.Drawing.Size(186, 21);
            this.cb_CurrentArmStatusValues.Tag = "CURRENT_ARM_STATUS";
            this.cb_CurrentArmStatusValues.TabIndex = 13;
            this.cb_CurrentArmStatusValues.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_CurrentArmStatusValues.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_PreviousArmStatusValues
            // 
            this.cb_PreviousArmStatusValues.FormattingEnabled = true;
            this.cb_PreviousArmStatusValues.Location = new System.Drawing.Point(175, 188);
            this.cb_PreviousArmStatusValues.Name = "cb_PreviousArmStatusValues";
            this.cb_PreviousArmStatusValues.Size = new System.Drawing.Size(186, 21);
            this.cb_PreviousArmStatusValues.Tag = "PREVIOUS_ARM_STATUS";
            this.cb_PreviousArmStatusValues.TabIndex = 14;
            this.cb_PreviousArmStatusValues.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_PreviousArmStatusValues.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cb_PreviousArmStatusValues);
            this.Controls.Add(this.cb_CurrentArmStatusValues);
            this.Controls.Add(this.cb_PreviousArmStatusLogic);
            this.Controls.Add(this.cb_CurrentArmStatusLogic);
            this.Controls.Add(this.rb_PreviousArmStatus);
            this.Controls.Add(this.rb_CurrentArmStatus);
            this.Controls.Add(this.radioEntryDelay);
			this.Controls.Add(this.radioExitDelay);
			this.Controls.Add(this.radioArmed);
			this.Controls.Add(this.radioDisarmed);
			this.Controls.Add(this.radioAlarm);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(364, 232);
            this.Load += ConditionalsControl_Load;
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Runs once when the control loads; every info object must exist and be registered before
        /// CurConditional is set and before the initialization flag lets RenewDisplay through.
        /// </summary>
        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            m_IsHomeInfo =
                new StandardConditionalInfo
                    (0, Conditional.IS_HOME.ToString(), "NAME is armed to Home",
                     radioArmed);
            m_IsAwayInfo =
                new StandardConditionalInfo
                    (1, Conditional.IS_AWAY.ToString(), "NAME is armed to Away",
                     radioExitDelay);
            m_IsDisarmed =
                new StandardConditionalInfo
                    (2, Conditional.IS_DISARMED.ToString(), "NAME is Disarmed",
                     radioDisarmed);
            m_IsAlarm =
                new StandardConditionalInfo
                    (3, Conditional.IS_ALARM.ToString(), "NAME is in Alarm",
                         radioAlarm);
            m_IsArmedInfo =
                new StandardConditionalInfo
                    (4, Conditional.IS_ARMED.ToString(), "NAME is Armed",
                     radioArmed);
            m_IsInExitDelay =
                new StandardConditionalInfo
                    (5, Conditional.IS_IN_EXIT_DELAY.ToString(),
                     "NAME is in an Exit Delay", radioExitDelay);
            m_IsInEntryDelayInfo =
                new StandardConditionalInfo
                    (6, Conditional.IS_IN_ENTRY_DELAY.ToString(),
                     "NAME is in an Entry Delay", radioEntryDelay);
            // Building these calls the info constructor, which sets the logic combo's
            // SelectedIndex and so raises SelectedValueChanged; RenewDisplay ignores it because
            // the flag is still false.
            m_CurrentArmStatusInfo =
                new ArmStatusConditionalInfo
                    (7, Conditional.CURRENT_ARM_STATUS.ToString(),
                     "Current Arm Status of NAME is LOGIC INTEGER",
                     rb_CurrentArmStatus,cb_CurrentArmStatusLogic,cb_CurrentArmStatusValues);
            m_PreviousArmStatusInfo =
                new ArmStatusConditionalInfo
                    (8, Conditional.PREVIOUS_ARM_STATUS.ToString(),
                     "Previous Arm Status of NAME is LOGIC INTEGER",
                     rb_PreviousArmStatus, cb_PreviousArmStatusLogic, cb_PreviousArmStatusValues);
            // Keys are the Conditional enum names, the same strings as the radio Tags, for example
            // "IS_IN_EXIT_DELAY" for radioExitDelay in the newer layout.
            m_AllConditionsInfo[Conditional.IS_HOME.ToString()] = m_IsHomeInfo;
            m_AllConditionsInfo[Conditional.IS_AWAY.ToString()] = m_IsAwayInfo;
            m_AllConditionsInfo[Conditional.IS_DISARMED.ToString()] = m_IsDisarmed;
            m_AllConditionsInfo[Conditional.IS_ALARM.ToString()] = m_IsAlarm;
            m_AllConditionsInfo[Conditional.IS_ARMED.ToString()] = m_IsArmedInfo;
            m_AllConditionsInfo[Conditional.IS_IN_EXIT_DELAY.ToString()] =
                m_IsInExitDelay;
            m_AllConditionsInfo[Conditional.IS_IN_ENTRY_DELAY.ToString()] =
                m_IsInEntryDelayInfo;
            m_AllConditionsInfo[Conditional.CURRENT_ARM_STATUS.ToString()] =
                m_CurrentArmStatusInfo;
            m_AllConditionsInfo[Conditional.PREVIOUS_ARM_STATUS.ToString()] =
                m_PreviousArmStatusInfo;
            if (m_driver.UseCoolUI)
            {
                PopulateArmStatusComboBoxes();
            }
            else
            {
                EmulateOldyMoldyUI();
            }
            // Armed is the default selection for the newer layout; in the older layout radioArmed
            // is retagged IS_HOME, so Home is the default there.
            CurConditional = m_driver.UseCoolUI ? m_IsArmedInfo : m_IsHomeInfo;

            // Only from here on does RenewDisplay pass events to the base refresh.
            m_InitializationComplete = true;
            UpdateConditionalsControlItem();
        }

        /// <summary>
        /// Repurposes two radios in place, with their text and Tag, rather than adding controls, so
        /// the older layout shows only four choices: Alarm, Disarmed, Home and Away.
        /// </summary>
        private void EmulateOldyMoldyUI()
        {
            this.radioArmed.Text = "Is Armed Home";
            this.radioArmed.Tag = "IS_HOME";

            this.radioExitDelay.Text = "Is Armed Away";
            this.radioExitDelay.Tag = "IS_AWAY";

            this.radioEntryDelay.Visible = false;
            this.rb_CurrentArmStatus.Visible = false;
            this.rb_PreviousArmStatus.Visible = false;
            cb_CurrentArmStatusLogic.Visible = false;
            cb_PreviousArmStatusLogic.Visible = false;
            cb_CurrentArmStatusValues.Visible = false;
            cb_PreviousArmStatusValues.Visible = false;
        }

        /// <summary>
        /// Both value combos get the same list, each ending with Disarmed selected.
        /// </summary>
        private void PopulateArmStatusComboBoxes()
        {
            m_CurrentArmStatusInfo.FillValidArmTypes(m_driver.ArmTypesList);
            m_PreviousArmStatusInfo.FillValidArmTypes(m_driver.ArmTypesList);
        }

        /// <summary>
        /// Calls the base refresh and then re-checks the current conditional's radio button, so the
        /// selected row stays marked after a combo box is used.
        /// </summary>
        protected override void RenewDisplay(object sender, EventArgs e)
        {
            if (m_InitializationComplete)
            {
                base.RenewDisplay(sender, e);
                CurConditional.RadioButtonChecked = true;
            }
        }

        /// <summary>
        /// One choice in an arm-status value combo: a state plus an optional arm-type name.
        /// </summary>
        class ArmStatusType
        {
            public enum ArmStatusStates
            {
                ARMED,
                DISARMED
            }

            private ArmStatusStates m_State;
            private string m_Type;

            public ArmStatusType(ArmStatusStates State, string Type)
            {
                m_State = State;
                m_Type = Type;
            }
            
            /// <summary>
            /// Text shown in the combo and put into descriptions: ARMED with "Stay" gives "Armed |
            /// Stay", while DISARMED with "" gives just "Disarmed".
            /// </summary>
            public override string ToString()
            {
                string ArmStatusValue = (m_State == ArmStatusStates.DISARMED) ? "Disarmed" : "Armed";
                if (m_Type.Length > 0)
                {
                    ArmStatusValue += " | " + m_Type;
                }
                return ArmStatusValue;
            }

            /// <summary>
            /// Value passed to the driver, built from the enum name: ARMED with "Stay" gives
            /// "ARMED:Stay", and an empty type still keeps the colon, giving "DISARMED:".
            /// </summary>
            public string WorkString()
            {
                return m_State.ToString() + ":" + m_Type;
            }
        }

        /// <summary>
        /// Conditional info for a row with a logic combo and a value combo; it reads both
        /// selections each time Description or Cond is asked for.
        /// </summary>
        class ArmStatusConditionalInfo : BaseConditionalInfo
        {
            /// <summary>
            /// Each logic entry has three forms: the symbol shown in the drop-down, the words used
            /// in descriptions, and the name passed to ConditionLogic.
            /// </summary>
            class ArmStatusLogic
            {
                private string m_DropDownStr;
                private string m_DisplayStr;
                private string m_DefinitionStr;

                public ArmStatusLogic(string InDropDownStr, string InDispStr, string InDefStr)
                {
                    m_DropDownStr = InDropDownStr;
                    m_DisplayStr = InDispStr;
                    m_DefinitionStr = InDefStr;
                }

                public string DisplayStr
                {
                    get { return m_DisplayStr; }
                }

                public string DefinitionStr
                {
                    get { return m_DefinitionStr; }
                }

                public override string ToString()
                {
                    return m_DropDownStr;
                }
            }

            private ComboBox m_LogicComboBox;
            private ComboBox m_ArmStatusValueComboBox;

            public ArmStatusConditionalInfo(int InMyConditionalInt, string InMyConditionalString, string Description, RadioButton InMyRadioButton, ComboBox InLogicComboBox, ComboBox InArmStatusValueComboBox)
                : base(InMyConditionalInt, InMyConditionalString, Description, InMyRadioButton, "ARM_STATUS")
            {
                m_LogicComboBox = InLogicComboBox;
                m_LogicComboBox.Items.Clear();
                m_LogicComboBox.Items.Add(new ArmStatusLogic("==", "Equal To", "EQUAL"));
                m_LogicComboBox.Items.Add(new ArmStatusLogic("!=", "Not Equal To", "NOT_EQUAL"));
                // Preselects "==" so Description and Cond always find a logic entry.
                m_LogicComboBox.SelectedIndex = 0;

                m_ArmStatusValueComboBox = InArmStatusValueComboBox;
            }

            public override string Description
            {
                get
                {
                    ArmStatusLogic SelectedLogic = m_LogicComboBox.SelectedItem as ArmStatusLogic;
                    // Fills the template's placeholders: "Previous Arm Status of NAME is LOGIC
                    // INTEGER" with Not Equal To and "Armed | Stay" becomes "Previous Arm Status
                    // of NAME is Not Equal To Armed | Stay".
                    return DescriptionString.Replace("LOGIC", SelectedLogic.DisplayStr).Replace("INTEGER", m_ArmStatusValueComboBox.SelectedItem.ToString());
                }
            }

            private string ParamValue
            {
                get
                {
                    return (m_ArmStatusValueComboBox.SelectedItem as ArmStatusType).WorkString();
                }
            }

            public override DriverConditional Cond
            {
                get
                {
                    {
                        ArmStatusLogic SelectedLogic = m_LogicComboBox.SelectedItem as ArmStatusLogic;
                        
                        // Returns the same m_DriverConditional instance after setting its
                        // condition and adding the arm-status string parameter, for example EQUAL
                        // with "ARMED:Stay".
                        DriverConditional retVal = m_DriverConditional;
                        retVal.Condition = new ConditionLogic(SelectedLogic.DefinitionStr);
                        retVal.AddStaticParameter(m_ParamName, "STRING", ParamValue);
                        return retVal;
                    }
                }
            }

            /// <summary>
            /// Always starts with Disarmed and plain Armed, then adds one Armed entry per arm type
            /// in list order; an empty list leaves just those two entries, and duplicate names give
            /// duplicate entries.
            /// </summary>
            public void FillValidArmTypes(List<string> ArmTypesList)
            {
                m_ArmStatusValueComboBox.Items.Clear();
                m_ArmStatusValueComboBox.Items.Add(new ArmStatusType(ArmStatusType.ArmStatusStates.DISARMED, ""));
                m_ArmStatusValueComboBox.Items.Add(new ArmStatusType(ArmStatusType.ArmStatusStates.ARMED, ""));
                foreach (string ArmType in ArmTypesList)
                {
                    m_ArmStatusValueComboBox.Items.Add(new ArmStatusType(ArmStatusType.ArmStatusStates.ARMED, ArmType));
                }

                // Selects Disarmed so the value combo is never left without a selection.
                m_ArmStatusValueComboBox.SelectedIndex = 0;

            }

        }

    }
}
