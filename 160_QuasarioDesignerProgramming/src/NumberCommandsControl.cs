/*
 * Builds a command that assigns a number variable: a constant, a random value between a minimum
 * and a maximum, an arithmetic step with an operand, or the value of another number variable. Each
 * radio button's Tag string is mapped to a SelectionTypes value in m_CurrentSelectionType. Every
 * input change then calls UpdateCodeItem, which writes a "devicecommand" XML fragment and a
 * templated description and raises CodeItemChanged as a Command. OnLoad fills the source-variable
 * list from the system variable manager before the first rebuild. The min and max handlers keep
 * min strictly below max, falling back to 0 and 100 when that can't be done within range.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming
{
    /// <summary>
    /// Summary description for NumberCommandsControl.
    /// </summary>
    public class NumberCommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox m_operatorsCombo;
        private System.Windows.Forms.RadioButton m_valueButton;
        private System.Windows.Forms.NumericUpDown m_valueBox;
        private System.Windows.Forms.RadioButton m_randomButton;
        private System.Windows.Forms.NumericUpDown m_minBox;
        private System.Windows.Forms.NumericUpDown m_maxBox;
        private System.Windows.Forms.RadioButton m_operatorButton;
        private System.Windows.Forms.NumericUpDown m_operandBox;
        private System.Windows.Forms.ComboBox m_variableListComboBox;
        private System.Windows.Forms.RadioButton m_setValueButton;
        private Variable m_variable;
        private Label m_descLabel;
        private TextBox m_descTextBox;
        
        /// <summary>
        /// These defaults are restored when keeping min below max would push a box past its range;
        /// 100 matches the max box's initial value.
        /// </summary>
        private static readonly decimal c_DefaultMinValue = 0;
        private static readonly decimal c_DefaultMaxValue = 100;
        /// <summary>
        /// Unknown is the state in which UpdateCodeItem returns without building a command.
        /// </summary>
        private enum SelectionTypes
        {
            Unknown = 0,
            SetConst = 1,
            SetRandom,
            DoOperation,
            SetValue,
            EnableSNMPTrap,
            DisableSNMPTrap
        }

        /// <summary>
        /// Set by OnRadioCheckChanged from the sender's Tag. It stays Unknown until a radio is
        /// checked, as it does for read-only variables.
        /// </summary>
        private SelectionTypes m_CurrentSelectionType;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public NumberCommandsControl(Variable variable)
        {
            m_variable = variable;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The description is trimmed before the test, so a description of only whitespace also
            // hides the label and text box.
            if (String.IsNullOrEmpty(m_variable.Description.Trim()))
            {
                m_descLabel.Visible = false;
                m_descTextBox.Visible = false;
            } else {
                m_descLabel.Visible = true;
                m_descTextBox.Visible = true;
                m_descTextBox.Text = m_variable.Description.Trim();
            }

            // Selecting "+" fires OnOperatorChanged while the selection is still Unknown, so that
            // rebuild returns early.
            m_operatorsCombo.SelectedIndex = 0;

            // For a read-only variable, every control except labels is disabled, and labels are
            // greyed instead. No radio is checked, so the selection stays Unknown. UpdateCodeItem
            // then builds no command.
            if (variable.ReadOnly)
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is Label)
                        ctrl.ForeColor = System.Drawing.SystemColors.GrayText;
                    else
                        ctrl.Enabled = false;
                }
            }
            else
            {
                // Checking this radio fires OnRadioCheckChanged, which already sets SetConst from
                // its Tag and calls UpdateCodeItem; the next line sets the same value directly.
                m_valueButton.Checked = true;
                m_CurrentSelectionType = SelectionTypes.SetConst;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_valueButton = new System.Windows.Forms.RadioButton();
            this.m_valueBox = new System.Windows.Forms.NumericUpDown();
            this.m_randomButton = new System.Windows.Forms.RadioButton();
            this.m_minBox = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_maxBox = new System.Windows.Forms.NumericUpDown();
            this.m_operatorButton = new System.Windows.Forms.RadioButton();
            this.m_operatorsCombo = new System.Windows.Forms.ComboBox();
            this.m_operandBox = new System.Windows.Forms.NumericUpDown();
            this.m_variableListComboBox = new System.Windows.Forms.ComboBox();
            this.m_setValueButton = new System.Windows.Forms.RadioButton();
            this.m_descLabel = new System.Windows.Forms.Label();
            this.m_descTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_valueBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_minBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_maxBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_operandBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_valueButton
            // 
            this.m_valueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_valueButton.Location = new System.Drawing.Point(16, 16);
            this.m_valueButton.Name = "m_valueButton";
            this.m_valueButton.Size = new System.Drawing.Size(80, 24);
            this.m_valueButton.TabIndex = 0;
            this.m_valueButton.Tag = "SetConst";
            this.m_valueButton.Text = "Set to Value";
            this.m_valueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_valueBox
            // 
            this.m_valueBox.Location = new System.Drawing.Point(104, 16);
            this.m_valueBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.m_valueBox.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.m_valueBox.Name = "m_valueBox";
            this.m_valueBox.Size = new System.Drawing.Size(96, 20);
            this.m_valueBox.TabIndex = 2;
            this.m_valueBox.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // m_randomButton
            // 
            this.m_randomButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_randomButton.Location = new System.Drawing.Point(16, 56);
            this.m_randomButton.Name = "m_randomButton";
            this.m_randomButton.Size = new System.Drawing.Size(168, 24);
            this.m_randomButton.TabIndex = 3;
            this.m_randomButton.Tag = "SetRandom";
            this.m_randomButton.Text = "Set to Random Value Between";
            this.m_randomButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_minBox
            // 
            this.m_minBox.Location = new System.Drawing.Point(104, 80);
            this.m_minBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.m_minBox.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.m_minBox.Name = "m_minBox";
            this.m_minBox.Size = new System.Drawing.Size(96, 20);
            this.m_minBox.TabIndex = 4;
            this.m_minBox.ValueChanged += new System.EventHandler(this.OnMinChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(72, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "min";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(72, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 23);
            this.label2.TabIndex = 6;
            this.label2.Text = "max";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_maxBox
            // 
            this.m_maxBox.Location = new System.Drawing.Point(104, 104);
            this.m_maxBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.m_maxBox.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.m_maxBox.Name = "m_maxBox";
            this.m_maxBox.Size = new System.Drawing.Size(96, 20);
            this.m_maxBox.TabIndex = 7;
            this.m_maxBox.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_maxBox.ValueChanged += new System.EventHandler(this.OnMaxChanged);
            // 
            // m_operatorButton
            // 
            this.m_operatorButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_operatorButton.Location = new System.Drawing.Point(16, 144);
            this.m_operatorButton.Name = "m_operatorButton";
            this.m_operatorButton.Size = new System.Drawing.Size(16, 24);
            this.m_operatorButton.TabIndex = 8;
            this.m_operatorButton.Tag = "DoOperation";
            this.m_operatorButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_operatorsCombo
            // 
            this.m_operatorsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_operatorsCombo.Items.AddRange(new object[] {
                                                                      "+",
                                                                      "-",
                                                                      "*",
                                                                      "/"});
            this.m_operatorsCombo.Location = new System.Drawing.Point(40, 144);
            this.m_operatorsCombo.Name = "m_operatorsCombo";
            this.m_operatorsCombo.Size = new System.Drawing.Size(48, 21);
            this.m_operatorsCombo.TabIndex = 9;
            this.m_operatorsCombo.Tag = "";
            this.m_operatorsCombo.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
            // 
            // m_operandBox
            // 
            this.m_operandBox.Location = new System.Drawing.Point(104, 144);
            this.m_operandBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.m_operandBox.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.m_operandBox.Name = "m_operandBox";
            this.m_operandBox.Size = new System.Drawing.Size(96, 20);
            this.m_operandBox.TabIndex = 10;
            this.m_operandBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_operandBox.ValueChanged += new System.EventHandler(this.OnOperandChanged);
            // 
            // m_variableListComboBox
            // 
            this.m_variableListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_variableListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_variableListComboBox.Location = new System.Drawing.Point(16, 208);
            this.m_variableListComboBox.Name = "m_variableListComboBox";
            this.m_variableListComboBox.Size = new System.Drawing.Size(274, 21);
            this.m_variableListComboBox.Sorted = true;
            this.m_variableListComboBox.TabIndex = 12;
            this.m_variableListComboBox.SelectedIndexChanged += new System.EventHandler(this.VariableIndexChange);
            // 
            // m_setValueButton
            // 
            this.m_setValueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_setValueButton.Location = new System.Drawing.Point(16, 184);
            this.m_setValueButton.Name = "m_setValueButton";
            this.m_setValueButton.Size = new System.Drawing.Size(104, 24);
            this.m_setValueButton.TabIndex = 11;
            this.m_setValueButton.Tag = "SetValue";
            this.m_setValueButton.Text = "Set to Value of ";
            this.m_setValueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_descLabel
            // 
            this.m_descLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descLabel.AutoSize = true;
            this.m_descLabel.Enabled = false;
            this.m_descLabel.Location = new System.Drawing.Point(13, 247);
            this.m_descLabel.Name = "m_descLabel";
            this.m_descLabel.Size = new System.Drawing.Size(60, 13);
            this.m_descLabel.TabIndex = 17;
            this.m_descLabel.Text = "Description";
            // 
            // m_descTextBox
            // 
            this.m_descTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descTextBox.Location = new System.Drawing.Point(16, 266);
            this.m_descTextBox.Multiline = true;
            this.m_descTextBox.Name = "m_descTextBox";
            this.m_descTextBox.ReadOnly = true;
            this.m_descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_descTextBox.Size = new System.Drawing.Size(274, 83);
            this.m_descTextBox.TabIndex = 18;
            // 
            // NumberCommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_descLabel);
            this.Controls.Add(this.m_descTextBox);
            this.Controls.Add(this.m_variableListComboBox);
            this.Controls.Add(this.m_setValueButton);
            this.Controls.Add(this.m_operandBox);
            this.Controls.Add(this.m_operatorsCombo);
            this.Controls.Add(this.m_operatorButton);
            this.Controls.Add(this.m_maxBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_minBox);
            this.Controls.Add(this.m_randomButton);
            this.Controls.Add(this.m_valueBox);
            this.Controls.Add(this.m_valueButton);
            this.Name = "NumberCommandsControl";
            this.Size = new System.Drawing.Size(304, 369);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_valueBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_minBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_maxBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_operandBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Writes the owner attributes shared by all modes, then the command name and params for
        /// the current mode. For example, SetRandom with min 3 and max 10 on device 7, variable 42
        /// gives the description #!"{VNAME} = Random Number Between 3 and 10";VNAME="VNAME:7,42", a
        /// command named "rand", and a param whose text is "3, 10".
        /// </summary>
        private void UpdateCodeItem()
        {
            if (m_CurrentSelectionType == SelectionTypes.Unknown)
            {
                return;
            }

            string description = "";
            string code = "";

            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
            xmlWriter.WriteStartElement("devicecommand"); // start of device command
            xmlWriter.WriteAttributeString("owneridtype", "variable");
            xmlWriter.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

            // Runs on every rebuild, so the source list can be edited only while SetValue is the
            // mode and is disabled again when the user switches away.
            m_variableListComboBox.Enabled = (m_CurrentSelectionType == SelectionTypes.SetValue);

            switch (m_CurrentSelectionType)
            {
                case SelectionTypes.SetConst:
                    // The doubled braces produce a literal {VNAME} placeholder that the trailing
                    // VNAME="VNAME:device,variable" binding names. A value of 5 on device 7,
                    // variable 42 gives #!"{VNAME} = 5";VNAME="VNAME:7,42".
                    description = String.Format("#!\"{{VNAME}} = {2}\";VNAME=\"VNAME:{0},{1}\"",
                        m_variable.DeviceID, m_variable.VariableID, m_valueBox.Value);
                    xmlWriter.WriteAttributeString("name", "=");
                    xmlWriter.WriteStartElement("param"); // start of param
                    xmlWriter.WriteAttributeString("name", "value");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString(m_valueBox.Value.ToString());
                    xmlWriter.WriteEndElement(); // end of param
                    break;

                case SelectionTypes.SetRandom:
                    description = String.Format("#!\"{{VNAME}} = Random Number Between {2} and {3}\";VNAME=\"VNAME:{0},{1}\"",
                        m_variable.DeviceID, m_variable.VariableID, m_minBox.Value, m_maxBox.Value);
                    // Both bounds go into the single "value" param as one comma-and-space
                    // separated string.
                    xmlWriter.WriteAttributeString("name", "rand");
                    xmlWriter.WriteStartElement("param"); // start of param
                    xmlWriter.WriteAttributeString("name", "value");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString(m_minBox.Value.ToString() + ", " + m_maxBox.Value.ToString());
                    xmlWriter.WriteEndElement(); // end of param
                    break;

                case SelectionTypes.DoOperation:
                    description = String.Format("#!\"{{VNAME}} = {{VNAME}} {2} {3}\";VNAME=\"VNAME:{0},{1}\"",
                        m_variable.DeviceID, m_variable.VariableID, m_operatorsCombo.Text, m_operandBox.Value);
                    // The operator symbol itself is the command name. "*" with operand 2 gives
                    // name="*", param text "2", and the description "{VNAME} = {VNAME} * 2".
                    xmlWriter.WriteAttributeString("name", m_operatorsCombo.Text);
                    xmlWriter.WriteStartElement("param"); // start of param
                    xmlWriter.WriteAttributeString("name", "value");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString(m_operandBox.Value.ToString());
                    xmlWriter.WriteEndElement(); // end of param
                    break;

                case SelectionTypes.SetValue:
                    // This branch relies on a selected source; OnLoad selects index 0 whenever the
                    // list has entries and disables the SetValue radio when it has none.
                    Variable srcVariable = m_variableListComboBox.SelectedItem as Variable;

                    description = String.Format("#!\"Set {{VNAME}} to the value of {{SRC_VNAME}}\";VNAME=\"VNAME:{0},{1}\";SRC_VNAME=\"VNAME:{2},{3}\"",
                        m_variable.DeviceID, m_variable.VariableID, srcVariable.DeviceID, srcVariable.VariableID);
                    xmlWriter.WriteAttributeString("name", "=");
                    xmlWriter.WriteStartElement("param"); // start of param
                    // This param is written with no text; the source is identified by the deviceid
                    // and variableid params that follow.
                    xmlWriter.WriteAttributeString("name", "variable");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteEndElement(); // end of param
                    xmlWriter.WriteStartElement("param"); // start of param
                    xmlWriter.WriteAttributeString("name", "deviceid");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString(srcVariable.DeviceID.ToString());
                    xmlWriter.WriteEndElement(); // end of param
                    xmlWriter.WriteStartElement("param"); // start of param
                    xmlWriter.WriteAttributeString("name", "variableid");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString(srcVariable.VariableID.ToString());
                    xmlWriter.WriteEndElement(); // end of param
                    break;
            }
            // Closes devicecommand for every mode, after the switch has added the mode's name
            // attribute and params.
            xmlWriter.WriteEndElement(); // end of device command
            xmlWriter.Close();

            code = stringWriter.ToString();

            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, description, code);
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            // The list is sorted, so index 0 selected below is the first variable in sorted order,
            // not the first one returned here.
            ArrayList vars = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Number, true);

            if (vars.Count > 0)
            {
                foreach (Variable variable in vars)
                {
                    m_variableListComboBox.Items.Add(variable);
                }
            }

            // Selecting index 0 fires VariableIndexChange, which rebuilds before the explicit call
            // at the end.
            if (m_variableListComboBox.Items.Count > 0)
                m_variableListComboBox.SelectedIndex = 0;
            else
            {
                // With no number variables, SetValue can't be chosen, so the SetValue branch of
                // UpdateCodeItem is never reached with an empty list.
                m_variableListComboBox.Enabled = false;
                m_setValueButton.Enabled = false;
            }

            // The first full rebuild reflects the constructor's defaults, such as SetConst with
            // value 0. For a read-only variable it does nothing, because the mode is still
            // Unknown.
            UpdateCodeItem();
        }

        private void OnRadioCheckChanged(object sender, System.EventArgs e)
        {
            // The Tag strings set in InitializeComponent must match these labels exactly; an
            // unmatched tag leaves the mode unchanged. The handler ignores the Checked state, so
            // it also runs for the radio being cleared.
            switch ((sender as RadioButton).Tag.ToString())
            {
                case "SetConst":
                    m_CurrentSelectionType = SelectionTypes.SetConst;
                    break;
                case "SetRandom":
                    m_CurrentSelectionType = SelectionTypes.SetRandom;
                    break;
                case "DoOperation":
                    m_CurrentSelectionType = SelectionTypes.DoOperation;
                    break;
                case "SetValue":
                    m_CurrentSelectionType = SelectionTypes.SetValue;
                    break;
                case "EnableSNMPTrap":
                    m_CurrentSelectionType = SelectionTypes.EnableSNMPTrap;
                    break;
                case "DisableSNMPTrap":
                    m_CurrentSelectionType = SelectionTypes.DisableSNMPTrap;
                    break;
                default:
                    break;
            }
            UpdateCodeItem();
        }

        private void OnOperatorChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        private void OnValueChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        private void OnMinChanged(object sender, System.EventArgs e)
        {
            // Setting the other box fires its own handler, which then finds min below max and only
            // rebuilds. For example, with max at 100, raising min to 100 sets max to 101.
            try
            {
                // test if the value is less than max
                if (m_minBox.Value >= m_maxBox.Value)
                {
                    // force max value to be at least one higher than min, so we don't go
                    // into an infinite loop (or really close to it) by going from higher value to
                    // lower, and back again.
                    m_maxBox.Value = m_minBox.Value + 1;
                }
            }
            catch (ArgumentException)
            {
                // The +1 may have caused value to go out of range.
                // If this happens, reset both values to their defaults.
                m_minBox.Value = c_DefaultMinValue;
                // This is reached when min is 2147483647: min plus 1 exceeds the box's Maximum,
                // and the resulting range exception is caught here.
                m_maxBox.Value = c_DefaultMaxValue;
            }

            UpdateCodeItem();
        }

        private void OnMaxChanged(object sender, System.EventArgs e)
        {
            // Mirrors OnMinChanged. For example, with min at 0, lowering max to 0 sets min to -1.
            try
            {
                // test if the value is more than min
                if (m_minBox.Value >= m_maxBox.Value)
                {
                    // force min value to be at least one less than max, so we don't go
                    // into an infinite loop (or really close to it) by going from higher value to
                    // lower, and back again.
                    m_minBox.Value = m_maxBox.Value - 1;
                }
            }
            catch (ArgumentException)
            {
                // The -1 may have caused value to go out of range.
                // If this happens, reset both values to their defaults.
                m_minBox.Value = c_DefaultMinValue;
                // When max was -2147483648, setting min to 0 on the line above has already fired
                // OnMinChanged, which raised max to 1; this line then moves max to 100.
                m_maxBox.Value = c_DefaultMaxValue;
            }

            UpdateCodeItem();
        }

        private void OnOperandChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        private void VariableIndexChange(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }
    }
}
