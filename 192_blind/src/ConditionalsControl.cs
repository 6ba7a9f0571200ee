/*
 * A WinForms panel that lets the user pick one blind condition and reports it through
 * CodeItemChanged as readable text plus the conditional's data. The constructor reads the driver's
 * setup and state to bound both level spinners and fill both preset lists. Each radio handler
 * takes a fixed entry from m_driver.Conditionals and prefixes its description with "While" when
 * m_type is Trigger, or "If" otherwise. The four level handlers also fill the LOGIC and STRING
 * placeholders and attach a parameter and a ConditionLogic. Editing a level row's spinner or combo
 * box focuses that row's radio button and reruns its handler.
 */
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace blind
{
    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        private Container components;
        /// <summary>
        /// Shared by every handler: it supplies the conditionals list, the level limits and the
        /// preset IDs and names.
        /// </summary>
        private readonly Driver m_driver;
        private RadioButton rb_Opening;
        private RadioButton rb_Closing;
        private RadioButton rb_Fully_Open;
        private RadioButton rb_FullyClosed;
        private RadioButton rb_Moving;
        private RadioButton rb_Stopped;
        private RadioButton rb_Level;
        private NumericUpDown LevelUpDown;
        private ComboBox cbLevelCondition;
        private ComboBox cbLevelTargetCondition;
        private RadioButton rb_LevelTarget;
        private NumericUpDown LevelTargetUpDown;
        private RadioButton rb_Open;
        private RadioButton rb_LevelTargetPreset;
        private ComboBox levelTargetPresetComboBox;
        private RadioButton rb_LevelPreset;
        private ComboBox cbLevelPresetCondition;
        private ComboBox cbLevelTargetPresetCondition;
        private ComboBox levelPresetComboBox;
        /// <summary>
        /// Chooses the prefix. Trigger gives "While", every other type gives "If". It is also
        /// passed as the first argument of CodeItemChanged.
        /// </summary>
        private readonly CodeItemType m_type;
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// m_driver and m_type are assigned before the combo selections below. Setting
        /// SelectedIndex raises the change handlers, and those handlers read both fields through
        /// the click methods.
        /// </summary>
        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            InitializeComponent();
            m_driver = driver;
            m_type = type;

            cbLevelCondition.SelectedIndex = 0;
            cbLevelPresetCondition.SelectedIndex = 0;
            cbLevelTargetCondition.SelectedIndex = 0;
            cbLevelTargetPresetCondition.SelectedIndex = 0;

            m_driver.GetBlindSetup();
            m_driver.GetBlindState();
            LevelUpDown.Minimum = m_driver.level_closed;
            // The upper bound adds the secondary closed level only when the driver reports one.
            // For example, level_open 100 with a secondary of 20 gives a maximum of 120, and
            // without a secondary it gives 100.
            LevelUpDown.Maximum = m_driver.level_open + (m_driver.has_level_closed_secondary ? m_driver.level_closed_secondary : 0);
            LevelTargetUpDown.Minimum = m_driver.level_closed;
            LevelTargetUpDown.Maximum = m_driver.level_open + (m_driver.has_level_closed_secondary ? m_driver.level_closed_secondary : 0);

            // Both preset lists get the same names in driver order, so a list index is also the
            // driver's level index. The first Add on each list sets index 0, which raises its
            // SelectedIndexChanged. If NumLevels is 0, both lists stay empty at index -1.
            for (int i = 0; i < m_driver.NumLevels; i++)
            {
                levelPresetComboBox.Items.Add(m_driver.GetLevelName(i));
                if (levelPresetComboBox.SelectedIndex == -1)
                {
                    levelPresetComboBox.SelectedIndex = 0;
                }
                levelTargetPresetComboBox.Items.Add(m_driver.GetLevelName(i));
                if (levelTargetPresetComboBox.SelectedIndex == -1)
                {
                    levelTargetPresetComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Does nothing when the conditional is null or nobody listens. Otherwise it forwards the
        /// type, the display text and the conditional's Data.
        /// </summary>
        private void Send(DriverConditional conditional, string text)
        {
            if (conditional != null && CodeItemChanged != null)
            {
                CodeItemChanged(m_type, text, conditional.Data);
            }
        }

        /// <summary>
        /// For example, a RawDescription of "X" becomes "While X" for a Trigger and "If X" for
        /// anything else.
        /// </summary>
        private string Prepend(DriverConditional conditional)
        {
            if (m_type == CodeItemType.Trigger)
            {
                return "While " + conditional.RawDescription;
            }

            return "If " + conditional.RawDescription;
        }

        protected override void Dispose(bool disposing)
        {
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
        /// Lays out the controls and hooks each radio button's Click and each spinner or combo
        /// change to the handlers below. The four comparison combos offer the same six operators.
        /// </summary>
        private void InitializeComponent()
        {
            rb_Opening = new RadioButton();
            rb_Closing = new RadioButton();
            rb_Fully_Open = new RadioButton();
            rb_FullyClosed = new RadioButton();
            rb_Moving = new RadioButton();
            rb_Stopped = new RadioButton();
            rb_Level = new RadioButton();
            LevelUpDown = new NumericUpDown();
            cbLevelCondition = new ComboBox();
            cbLevelTargetCondition = new ComboBox();
            rb_LevelTarget = new RadioButton();
            LevelTargetUpDown = new NumericUpDown();
            rb_Open = new RadioButton();
            rb_LevelTargetPreset = new RadioButton();
            levelTargetPresetComboBox = new ComboBox();
            rb_LevelPreset = new RadioButton();
            cbLevelPresetCondition = new ComboBox();
            cbLevelTargetPresetCondition = new ComboBox();
            levelPresetComboBox = new ComboBox();
            ((ISupportInitialize)LevelUpDown).BeginInit();
            ((ISupportInitialize)LevelTargetUpDown).BeginInit();
            SuspendLayout();
            // 
            // rb_Opening
            // 
            rb_Opening.FlatStyle = FlatStyle.System;
            rb_Opening.Location = new Point(23, 188);
            rb_Opening.Name = "rb_Opening";
            rb_Opening.Size = new Size(253, 24);
            rb_Opening.TabIndex = 97;
            rb_Opening.Tag = "IF_OPENING";
            rb_Opening.Text = "Opening";
            rb_Opening.Click += new EventHandler(rb_Opening_Clicked);
            // 
            // rb_Closing
            // 
            rb_Closing.FlatStyle = FlatStyle.System;
            rb_Closing.Location = new Point(23, 218);
            rb_Closing.Name = "rb_Closing";
            rb_Closing.Size = new Size(253, 24);
            rb_Closing.TabIndex = 98;
            rb_Closing.Tag = "IF_CLOSING";
            rb_Closing.Text = "Closing";
            rb_Closing.Click += new EventHandler(rb_Closing_Clicked);
            // 
            // rb_Fully_Open
            // 
            rb_Fully_Open.FlatStyle = FlatStyle.System;
            rb_Fully_Open.Location = new Point(23, 275);
            rb_Fully_Open.Name = "rb_Fully_Open";
            rb_Fully_Open.Size = new Size(253, 24);
            rb_Fully_Open.TabIndex = 99;
            rb_Fully_Open.Tag = "IF_FULLY_OPEN";
            rb_Fully_Open.Text = "Fully Open";
            rb_Fully_Open.Click += new EventHandler(rb_FullyOpen_Clicked);
            // 
            // rb_FullyClosed
            // 
            rb_FullyClosed.FlatStyle = FlatStyle.System;
            rb_FullyClosed.Location = new Point(23, 305);
            rb_FullyClosed.Name = "rb_FullyClosed";
            rb_FullyClosed.Size = new Size(253, 24);
            rb_FullyClosed.TabIndex = 100;
            rb_FullyClosed.Tag = "IF_FULLY_CLOSED";
            rb_FullyClosed.Text = "Fully Closed";
            rb_FullyClosed.Click += new EventHandler(rb_FullyClosed_Clicked);
            // 
            // rb_Moving
            // 
            rb_Moving.FlatStyle = FlatStyle.System;
            rb_Moving.Location = new Point(23, 13);
            rb_Moving.Name = "rb_Moving";
            rb_Moving.Size = new Size(253, 24);
            rb_Moving.TabIndex = 101;
            rb_Moving.Tag = "IF_MOVING";
            rb_Moving.Text = "Moving";
            rb_Moving.Click += new EventHandler(rb_Moving_Clicked);
            // 
            // rb_Stopped
            // 
            rb_Stopped.FlatStyle = FlatStyle.System;
            rb_Stopped.Location = new Point(23, 43);
            rb_Stopped.Name = "rb_Stopped";
            rb_Stopped.Size = new Size(253, 24);
            rb_Stopped.TabIndex = 102;
            rb_Stopped.Tag = "IF_STOPPED";
            rb_Stopped.Text = "Stopped";
            rb_Stopped.Click += new EventHandler(rb_Stopped_Clicked);
            // 
            // rb_Level
            // 
            rb_Level.FlatStyle = FlatStyle.System;
            rb_Level.Location = new Point(23, 73);
            rb_Level.Name = "rb_Level";
            rb_Level.Size = new Size(253, 24);
            rb_Level.TabIndex = 104;
            rb_Level.Tag = "IF_LEVEL";
            rb_Level.Text = "Level";
            rb_Level.Click += new EventHandler(rb_Level_Clicked);
            // 
            // LevelUpDown
            // 
            LevelUpDown.Location = new Point(215, 73);
            LevelUpDown.Name = "LevelUpDown";
            LevelUpDown.Size = new Size(61, 20);
            LevelUpDown.TabIndex = 103;
            LevelUpDown.Tag = "LEVEL_VALUE";
            LevelUpDown.ValueChanged += new EventHandler(rb_Level_Update);
            LevelUpDown.Enter += new EventHandler(rb_Level_Update);
            // 
            // cbLevelCondition
            // 
            cbLevelCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLevelCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            cbLevelCondition.Location = new Point(139, 72);
            cbLevelCondition.Name = "cbLevelCondition";
            cbLevelCondition.Size = new Size(61, 21);
            cbLevelCondition.TabIndex = 105;
            cbLevelCondition.Tag = "LEVEL_LOGIC";
            cbLevelCondition.SelectedValueChanged += new EventHandler(rb_Level_Update);
            // 
            // cbLevelTargetCondition
            // 
            cbLevelTargetCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLevelTargetCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            cbLevelTargetCondition.Location = new Point(139, 129);
            cbLevelTargetCondition.Name = "cbLevelTargetCondition";
            cbLevelTargetCondition.Size = new Size(61, 21);
            cbLevelTargetCondition.TabIndex = 108;
            cbLevelTargetCondition.Tag = "LEVEL_TARGET_LOGIC";
            cbLevelTargetCondition.SelectedValueChanged += new EventHandler(rb_LevelTarget_Update);
            // 
            // rb_LevelTarget
            // 
            rb_LevelTarget.FlatStyle = FlatStyle.System;
            rb_LevelTarget.Location = new Point(23, 129);
            rb_LevelTarget.Name = "rb_LevelTarget";
            rb_LevelTarget.Size = new Size(253, 24);
            rb_LevelTarget.TabIndex = 107;
            rb_LevelTarget.Tag = "IF_LEVEL_TARGET";
            rb_LevelTarget.Text = "Target Level";
            rb_LevelTarget.Click += new EventHandler(rb_LevelTarget_Clicked);
            // 
            // LevelTargetUpDown
            // 
            LevelTargetUpDown.Location = new Point(215, 129);
            LevelTargetUpDown.Name = "LevelTargetUpDown";
            LevelTargetUpDown.Size = new Size(61, 20);
            LevelTargetUpDown.TabIndex = 106;
            LevelTargetUpDown.Tag = "LEVEL_TARGET_VALUE";
            LevelTargetUpDown.ValueChanged += new EventHandler(rb_LevelTarget_Update);
            LevelTargetUpDown.Enter += new EventHandler(rb_LevelTarget_Update);
            // 
            // rb_Open
            // 
            rb_Open.FlatStyle = FlatStyle.System;
            rb_Open.Location = new Point(23, 245);
            rb_Open.Name = "rb_Open";
            rb_Open.Size = new Size(253, 24);
            rb_Open.TabIndex = 109;
            rb_Open.Tag = "IF_OPEN";
            rb_Open.Text = "Open";
            rb_Open.Click += new EventHandler(rb_Open_Clicked);
            // 
            // rb_LevelTargetPreset
            // 
            rb_LevelTargetPreset.FlatStyle = FlatStyle.System;
            rb_LevelTargetPreset.Location = new Point(23, 159);
            rb_LevelTargetPreset.Name = "rb_LevelTargetPreset";
            rb_LevelTargetPreset.Size = new Size(91, 24);
            rb_LevelTargetPreset.TabIndex = 110;
            rb_LevelTargetPreset.Tag = "IF_FULLY_CLOSED";
            rb_LevelTargetPreset.Text = "Target Level";
            rb_LevelTargetPreset.Click += new EventHandler(rb_LevelTargetPreset_Clicked);
            // 
            // levelTargetPresetComboBox
            // 
            levelTargetPresetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            levelTargetPresetComboBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            levelTargetPresetComboBox.FormattingEnabled = true;
            levelTargetPresetComboBox.Location = new Point(215, 157);
            levelTargetPresetComboBox.Name = "levelTargetPresetComboBox";
            levelTargetPresetComboBox.Size = new Size(224, 21);
            levelTargetPresetComboBox.TabIndex = 112;
            levelTargetPresetComboBox.SelectedIndexChanged += new EventHandler(rb_LevelTargetPreset_Update);
            // 
            // rb_LevelPreset
            // 
            rb_LevelPreset.FlatStyle = FlatStyle.System;
            rb_LevelPreset.Location = new Point(23, 101);
            rb_LevelPreset.Name = "rb_LevelPreset";
            rb_LevelPreset.Size = new Size(110, 24);
            rb_LevelPreset.TabIndex = 113;
            rb_LevelPreset.Tag = "IF_LEVEL";
            rb_LevelPreset.Text = "Level";
            rb_LevelPreset.Click += new EventHandler(rb_LevelPreset_Clicked);
            // 
            // cbLevelPresetCondition
            // 
            cbLevelPresetCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLevelPresetCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            cbLevelPresetCondition.Location = new Point(139, 100);
            cbLevelPresetCondition.Name = "cbLevelPresetCondition";
            cbLevelPresetCondition.Size = new Size(61, 21);
            cbLevelPresetCondition.TabIndex = 114;
            cbLevelPresetCondition.Tag = "LEVEL_LOGIC";
            cbLevelPresetCondition.SelectedValueChanged += new EventHandler(rb_LevelPreset_Update);
            // 
            // cbLevelTargetPresetCondition
            // 
            cbLevelTargetPresetCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLevelTargetPresetCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            cbLevelTargetPresetCondition.Location = new Point(139, 157);
            cbLevelTargetPresetCondition.Name = "cbLevelTargetPresetCondition";
            cbLevelTargetPresetCondition.Size = new Size(61, 21);
            cbLevelTargetPresetCondition.TabIndex = 115;
            cbLevelTargetPresetCondition.Tag = "LEVEL_TARGET_LOGIC";
            cbLevelTargetPresetCondition.SelectedValueChanged += new EventHandler(rb_LevelTargetPreset_Update);
            // 
            // levelPresetComboBox
            // 
            levelPresetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            levelPresetComboBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            levelPresetComboBox.FormattingEnabled = true;
            levelPresetComboBox.Location = new Point(215, 100);
            levelPresetComboBox.Name = "levelPresetComboBox";
            levelPresetComboBox.Size = new Size(224, 21);
            levelPresetComboBox.TabIndex = 116;
            levelPresetComboBox.SelectedIndexChanged += new EventHandler(rb_LevelPreset_Update);
            // 
            // ConditionalsControl
            // 
            BackColor = Color.White;
            Controls.Add(levelPresetComboBox);
            Controls.Add(cbLevelTargetPresetCondition);
            Controls.Add(cbLevelPresetCondition);
            Controls.Add(rb_LevelPreset);
            Controls.Add(levelTargetPresetComboBox);
            Controls.Add(rb_LevelTargetPreset);
            Controls.Add(cbLevelTargetCondition);
            Controls.Add(cbLevelCondition);
            Controls.Add(LevelTargetUpDown);
            Controls.Add(LevelUpDown);
            Controls.Add(rb_Open);
            Controls.Add(rb_LevelTarget);
            Controls.Add(rb_Level);
            Controls.Add(rb_Stopped);
            Controls.Add(rb_Moving);
            Controls.Add(rb_FullyClosed);
            Controls.Add(rb_Fully_Open);
            Controls.Add(rb_Closing);
            Controls.Add(rb_Opening);
            Name = "ConditionalsControl";
            Size = new Size(487, 366);
            ((ISupportInitialize)LevelUpDown).EndInit();
            ((ISupportInitialize)LevelTargetUpDown).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// Conditionals are picked by fixed position, not button order: 0 open, 1 fully closed, 2
        /// stopped, 3 fully open, 4 moving, 9 opening, 10 closing.
        /// </summary>
        private void rb_Open_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[0];
            string text = Prepend(conditional);
            Send(conditional, text);
        }

        private void rb_FullyOpen_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[3];
            string text = Prepend(conditional);
            Send(conditional, text);
        }

        private void rb_FullyClosed_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[1];
            string text = Prepend(conditional);
            Send(conditional, text);
        }

        private void rb_Stopped_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[2];
            string text = Prepend(conditional);
            Send(conditional, text);
        }

        private void rb_Moving_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[4];
            string text = Prepend(conditional);
            Send(conditional, text);
        }

        private void rb_Level_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[5];
            // Placeholders are filled by text replacement. With ">=" selected and the spinner at
            // 50, a description containing "LOGIC STRING" reads ">= 50".
            string text = conditional.RawDescription.Replace("LOGIC", cbLevelCondition.Text);
            text = text.Replace("STRING", LevelUpDown.Value.ToString());
            // The spinner value is attached as an INTEGER parameter named LEVEL on the same
            // conditional object whose Data Send passes on.
            conditional.AddStaticParameter("LEVEL", "INTEGER", LevelUpDown.Value.ToString());
            // The comparison is taken from the combo's selected item, which the constructor set to
            // index 0, so it is never null here.
            ConditionLogic logic = new ConditionLogic(cbLevelCondition.SelectedItem.ToString());
            conditional.Condition = logic;
            if (m_type == CodeItemType.Trigger)
            {
                text = "While " + text;
            }
            else
            {
                text = "If " + text;
            }
            Send(conditional, text);
        }

        private void rb_LevelPreset_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[6];
            int index = levelPresetComboBox.SelectedIndex;
            // Nothing is sent when no preset is selected, which happens when the driver has no
            // levels.
            if (index < 0) return;
            // The preset's ID goes into the parameter, while its name only appears in the display
            // text.
            uint levelID = this.m_driver.GetLevelID(index);
            string levelName = this.m_driver.GetLevelName(index);
            string text = conditional.RawDescription.Replace("LOGIC", cbLevelPresetCondition.Text);
            text = text.Replace("STRING", levelName);
            conditional.AddStaticParameter("LEVEL_PRESET_ID", "STRING", levelID.ToString());
            ConditionLogic logic = new ConditionLogic(cbLevelPresetCondition.SelectedItem.ToString());
            conditional.Condition = logic;
            if (m_type == CodeItemType.Trigger)
            {
                text = "While " + text;
            }
            else
            {
                text = "If " + text;
            }
            Send(conditional, text);
        }

        private void rb_LevelTargetPreset_Clicked(object sender, EventArgs e)
        {
            // Entry 8 is the target-level preset conditional. It uses the same parameter name as
            // the current-level preset, but its own comparison combo and list.
            DriverConditional conditional = m_driver.Conditionals[8];
            int index = levelTargetPresetComboBox.SelectedIndex;
            if (index < 0) return;
            uint levelID = this.m_driver.GetLevelID(index);
            string levelName = this.m_driver.GetLevelName(index);
            string text = conditional.RawDescription.Replace("LOGIC", cbLevelTargetPresetCondition.Text);
            text = text.Replace("STRING", levelName);
            conditional.AddStaticParameter("LEVEL_PRESET_ID", "STRING", levelID.ToString());
            ConditionLogic logic = new ConditionLogic(cbLevelTargetPresetCondition.SelectedItem.ToString());
            conditional.Condition = logic;
            if (m_type == CodeItemType.Trigger)
            {
                text = "While " + text;
            }
            else
            {
                text = "If " + text;
            }
            Send(conditional, text);
        }

        private void rb_LevelTarget_Clicked(object sender, EventArgs e)
        {
            // Entry 7 is the numeric target level. It mirrors rb_Level_Clicked but uses the
            // LEVEL_TARGET parameter and the target-row controls.
            DriverConditional conditional = m_driver.Conditionals[7];
            string text = conditional.RawDescription.Replace("LOGIC", cbLevelTargetCondition.Text);
            text = text.Replace("STRING", LevelTargetUpDown.Value.ToString());
            conditional.AddStaticParameter("LEVEL_TARGET", "INTEGER", LevelTargetUpDown.Value.ToString());
            ConditionLogic logic = new ConditionLogic(cbLevelTargetCondition.SelectedItem.ToString());
            conditional.Condition = logic;
            if (m_type == CodeItemType.Trigger)
            {
                text = "While " + text;
            }
            else
            {
                text = "If " + text;
            }
            Send(conditional, text);
        }

        private void rb_Opening_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[9];
            string text = Prepend(conditional);
            Send(conditional, text);
        }

        private void rb_Closing_Clicked(object sender, EventArgs e)
        {
            DriverConditional conditional = m_driver.Conditionals[10];
            string text = Prepend(conditional);
            Send(conditional, text);
        }

        /// <summary>
        /// Wired to ValueChanged, Enter and SelectedValueChanged, so any edit on the row focuses
        /// its radio button and resends the conditional with the current inputs.
        /// </summary>
        private void rb_Level_Update(object sender, EventArgs e)
        {
            rb_Level.Select();
            rb_Level_Clicked(sender, e);
        }

        private void rb_LevelTarget_Update(object sender, EventArgs e)
        {
            rb_LevelTarget.Select();
            rb_LevelTarget_Clicked(sender, e);
        }

        /// <summary>
        /// Also raised by the constructor's first preset Add, which sends a preset conditional
        /// before the user clicks anything.
        /// </summary>
        private void rb_LevelPreset_Update(object sender, EventArgs e)
        {
            rb_LevelPreset.Select();
            rb_LevelPreset_Clicked(sender, e);
        }

        private void rb_LevelTargetPreset_Update(object sender, EventArgs e)
        {
            rb_LevelTargetPreset.Select();
            rb_LevelTargetPreset_Clicked(sender, e);
        }
    }
}
