/*
 * Builds a designer panel for choosing one fan condition: on, off, reversed, or a speed comparison
 * made from an operator drop-down and a speed drop-down. On Load each radio button is wrapped in a
 * conditional-info object with a fixed integer, its Conditional name and a description template,
 * and registered by name in the inherited m_AllConditionsInfo. The nested FanSpeedConditionalInfo
 * fills the operator combo with FanSpeedLogic items, puts the chosen operator and speed name into
 * its description, and adds the speed index to the driver conditional. Speed names come from the
 * driver, and the reversed option is disabled when the driver cannot reverse.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
#endregion

namespace fan
{
    public class ConditionalsControl : BaseConditionalsControl
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Asked to refresh in the constructor, then read on Load for speed names and CanReverse.
        /// </summary>
        readonly Driver m_driver;

        private System.Windows.Forms.RadioButton rb_IsOn;
        private System.Windows.Forms.RadioButton rb_IsOff;
        private System.Windows.Forms.RadioButton rb_CurrentSpeed;
        private System.Windows.Forms.RadioButton rb_IsReversed;
        /// <summary>
        /// The designer items are replaced by FanSpeedLogic objects when FanSpeedConditionalInfo is
        /// constructed.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_SpeedOperation;
        /// <summary>
        /// The designer items are replaced by the driver's speed names on Load.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_CurrentSpeedValue;

        StandardConditionalInfo    m_FanOnInfo,
                                   m_FanOffInfo,
                                   m_FanReversed;
        FanSpeedConditionalInfo    m_CurrentSpeedInfo;

        public ConditionalsControl(Driver driver, CodeItemType type)
            : base(type)
        {            
            InitializeComponent();
            m_driver = driver;
            // trigger an update so we can get the speeds
            m_driver.QueryFanInfo(false);

        }
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code

        /// <summary>
        /// Both combos carry the Tag CURRENT_SPEED, the same as rb_CurrentSpeed, so their events
        /// select the speed condition.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_IsOn = new System.Windows.Forms.RadioButton();
            this.rb_IsOff = new System.Windows.Forms.RadioButton();
            this.rb_CurrentSpeed = new System.Windows.Forms.RadioButton();
            this.rb_IsReversed = new System.Windows.Forms.RadioButton();
            this.cb_SpeedOperation = new System.Windows.Forms.ComboBox();
            this.cb_CurrentSpeedValue = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // rb_IsOn
            // 
            this.rb_IsOn.AutoSize = true;
            this.rb_IsOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_IsOn.Location = new System.Drawing.Point(23, 19);
            this.rb_IsOn.Name = "rb_IsOn";
            this.rb_IsOn.Size = new System.Drawing.Size(66, 17);
            this.rb_IsOn.TabIndex = 0;
            this.rb_IsOn.TabStop = true;
            this.rb_IsOn.Tag = "IS_ON";
            this.rb_IsOn.Text = "Fan On";
            this.rb_IsOn.UseVisualStyleBackColor = true;
            this.rb_IsOn.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_IsOff
            // 
            this.rb_IsOff.AutoSize = true;
            this.rb_IsOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_IsOff.Location = new System.Drawing.Point(23, 61);
            this.rb_IsOff.Name = "rb_IsOff";
            this.rb_IsOff.Size = new System.Drawing.Size(67, 17);
            this.rb_IsOff.TabIndex = 1;
            this.rb_IsOff.TabStop = true;
            this.rb_IsOff.Tag = "IS_OFF";
            this.rb_IsOff.Text = "Fan Off";
            this.rb_IsOff.UseVisualStyleBackColor = true;
            this.rb_IsOff.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_CurrentSpeed
            // 
            this.rb_CurrentSpeed.AutoSize = true;
            this.rb_CurrentSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_CurrentSpeed.Location = new System.Drawing.Point(23, 103);
            this.rb_CurrentSpeed.Name = "rb_CurrentSpeed";
            this.rb_CurrentSpeed.Size = new System.Drawing.Size(106, 17);
            this.rb_CurrentSpeed.TabIndex = 2;
            this.rb_CurrentSpeed.TabStop = true;
            this.rb_CurrentSpeed.Tag = "CURRENT_SPEED";
            this.rb_CurrentSpeed.Text = "Current Speed";
            this.rb_CurrentSpeed.UseVisualStyleBackColor = true;
            this.rb_CurrentSpeed.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_IsReversed
            // 
            this.rb_IsReversed.AutoSize = true;
            this.rb_IsReversed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_IsReversed.Location = new System.Drawing.Point(23, 145);
            this.rb_IsReversed.Name = "rb_IsReversed";
            this.rb_IsReversed.Size = new System.Drawing.Size(104, 17);
            this.rb_IsReversed.TabIndex = 3;
            this.rb_IsReversed.TabStop = true;
            this.rb_IsReversed.Tag = "IS_REVERSED";
            this.rb_IsReversed.Text = "Fan Reversed";
            this.rb_IsReversed.UseVisualStyleBackColor = true;
            this.rb_IsReversed.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_SpeedOperation
            // 
            this.cb_SpeedOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SpeedOperation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_SpeedOperation.FormattingEnabled = true;
            this.cb_SpeedOperation.Items.AddRange(new object[] {
            "==",
            "!="});
            this.cb_SpeedOperation.Location = new System.Drawing.Point(136, 101);
            this.cb_SpeedOperation.Name = "cb_SpeedOperation";
            this.cb_SpeedOperation.Size = new System.Drawing.Size(63, 21);
            this.cb_SpeedOperation.TabIndex = 4;
            this.cb_SpeedOperation.Tag = "CURRENT_SPEED";
            this.cb_SpeedOperation.Enter += new System.EventHandler(this.RenewDisplay);
            this.cb_SpeedOperation.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_CurrentSpeedValue
            // 
            this.cb_CurrentSpeedValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_CurrentSpeedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_CurrentSpeedValue.FormattingEnabled = true;
            this.cb_CurrentSpeedValue.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.cb_CurrentSpeedValue.Location = new System.Drawing.Point(206, 101);
            this.cb_CurrentSpeedValue.Name = "cb_CurrentSpeedValue";
            this.cb_CurrentSpeedValue.Size = new System.Drawing.Size(128, 21);
            this.cb_CurrentSpeedValue.TabIndex = 5;
            this.cb_CurrentSpeedValue.Tag = "CURRENT_SPEED";
            this.cb_CurrentSpeedValue.Enter += new System.EventHandler(this.RenewDisplay);
            this.cb_CurrentSpeedValue.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cb_CurrentSpeedValue);
            this.Controls.Add(this.cb_SpeedOperation);
            this.Controls.Add(this.rb_IsReversed);
            this.Controls.Add(this.rb_CurrentSpeed);
            this.Controls.Add(this.rb_IsOff);
            this.Controls.Add(this.rb_IsOn);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(350, 206);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Unlike the command panel, m_InitializationComplete is set here before
        /// UpdateConditionalsControlItem runs.
        /// </summary>
        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            m_FanOnInfo = new StandardConditionalInfo(0, Conditional.IS_ON.ToString(),
                                                  "NAME is on", rb_IsOn);
            m_FanOffInfo = new StandardConditionalInfo(1, Conditional.IS_OFF.ToString(),
                                                  "NAME is off", rb_IsOff);
            // Building this object clears cb_SpeedOperation and selects "==", before the speed
            // list is filled below.
            m_CurrentSpeedInfo = new FanSpeedConditionalInfo(2, Conditional.CURRENT_SPEED.ToString(),
                                                  "The fan speed on NAME is LOGIC INTEGER", rb_CurrentSpeed,
                                                  cb_SpeedOperation, cb_CurrentSpeedValue);
            m_FanReversed = new StandardConditionalInfo(3, Conditional.IS_REVERSED.ToString(),
                                                  "NAME is reversed", rb_IsReversed);

            m_AllConditionsInfo[Conditional.IS_ON.ToString()]          = m_FanOnInfo;
            m_AllConditionsInfo[Conditional.IS_OFF.ToString()]         = m_FanOffInfo;
            m_AllConditionsInfo[Conditional.CURRENT_SPEED.ToString()]  = m_CurrentSpeedInfo;
            m_AllConditionsInfo[Conditional.IS_REVERSED.ToString()]    = m_FanReversed;

            CurConditional = m_FanOnInfo;
            PopulateSpeedsComboBox();
            // Only the radio button is disabled; the reversed condition stays registered.
            if (!m_driver.CanReverse)
            {
                rb_IsReversed.Enabled = false;
            }

            m_InitializationComplete = true;

            UpdateConditionalsControlItem();
        }
        /// <summary>
        /// An empty SpeedNamesArray makes setting SelectedIndex to 0 throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void PopulateSpeedsComboBox()
        {
            cb_CurrentSpeedValue.Items.Clear();
            foreach (string speedName in m_driver.SpeedNamesArray)
                cb_CurrentSpeedValue.Items.Add(speedName);

            cb_CurrentSpeedValue.SelectedIndex = 0;
        }
        #endregion Component Designer generated code

        protected override void RenewDisplay(object sender, EventArgs e)
        {
            base.RenewDisplay(sender, e);
        }
        #region Custom Conditional Types

        /// <summary>
        /// Speed comparison whose operator and value come from two combo boxes.
        /// </summary>
        class FanSpeedConditionalInfo : BaseConditionalInfo
        {
            private ComboBox m_LogicComboBox;

            private ComboBox m_ValuesComboBox;

            public FanSpeedConditionalInfo(int InMyConditionalInt, string InMyConditionalString,
                                    string Description, RadioButton InMyRadioButton,
                                    ComboBox InLogicComboBox, ComboBox InValueComboBox)
                : base(InMyConditionalInt, InMyConditionalString, Description, InMyRadioButton, "SPEED")
            {
                m_LogicComboBox = InLogicComboBox;
                m_ValuesComboBox = InValueComboBox;

                m_LogicComboBox.Items.Clear();
                m_LogicComboBox.Items.Add(new FanSpeedLogic("==", "Equal To", "EQUAL"));
                m_LogicComboBox.Items.Add(new FanSpeedLogic("!=", "Not Equal To", "NOT_EQUAL"));
                m_LogicComboBox.SelectedIndex = 0;
            }
            /// <summary>
            /// For example, "Not Equal To" and "High" give "The fan speed on NAME is Not Equal To
            /// High"; NAME is not replaced here.
            /// </summary>
            public override string Description
            {
                get
                {
                    FanSpeedLogic MyLogic = m_LogicComboBox.SelectedItem as FanSpeedLogic;

                    return DescriptionString.Replace("LOGIC", MyLogic.DisplayStr).Replace("INTEGER", m_ValuesComboBox.SelectedItem.ToString());
                }
            }
            /// <summary>
            /// Sends the index in the speed list, not the name: the third speed gives "2".
            /// </summary>
            private string ParamValue
            {
                get { return m_ValuesComboBox.SelectedIndex.ToString(); }
            }
            /// <summary>
            /// Each read changes m_DriverConditional itself: it sets the condition to the selected
            /// operator's definition string (EQUAL or NOT_EQUAL) and adds the base's parameter name
            /// with type STRING and the speed index.
            /// </summary>
            public override DriverConditional Cond
            {
                get
                {
                    FanSpeedLogic MyLogic = m_LogicComboBox.SelectedItem as FanSpeedLogic;

                    DriverConditional DevCmd = m_DriverConditional;

                    DevCmd.Condition = new ConditionLogic(MyLogic.DefinitionStr);

                    DevCmd.AddStaticParameter(this.m_ParamName, "STRING", ParamValue);

                    return DevCmd;
                }
            }
            /// <summary>
            /// Pairs the operator text shown in the combo with a readable phrase for descriptions
            /// and a definition string for ConditionLogic.
            /// </summary>
            private class FanSpeedLogic
            {
                private string m_DropDownStr;
                private string m_DisplayStr;
                private string m_DefinitionStr;

                public FanSpeedLogic(string InDropDownStr, String InDispStr, string InDefStr)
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
                /// <summary>
                /// The combo shows each item through ToString, so the list reads "==" and "!=".
                /// </summary>
                public override string ToString()
                {
                    return m_DropDownStr;
                }
            }
        }
        #endregion Custom Conditional Types
    }
}
