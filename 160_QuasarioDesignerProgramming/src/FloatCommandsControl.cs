/*
 * A WinForms panel for choosing one command on a floating point variable: set it to a constant,
 * set it to a random value between a min and a max, apply an arithmetic operator with an operand,
 * or copy another float variable. It turns that choice into an XML devicecommand and a display
 * string. Every control handler, and OnLoad, funnels into UpdateCodeItem, which reads
 * m_CurrentSelectionType and the current control values, rebuilds both strings from scratch and
 * raises CodeItemChanged. The radio buttons set m_CurrentSelectionType through their Tag strings,
 * and while it is Unknown no command is produced.
 */
using Quasario.Client;
using Quasario.Designer.Interfaces;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Quasario.Designer.Programming
{
    /// <summary>
    /// Command editor for floating point variables.
    /// </summary>
    public class FloatCommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;
        private Label label1;
        private Label label2;
        private ComboBox m_operatorsCombo;
        private RadioButton m_valueButton;
        private NumericUpDown m_valueBox;
        private RadioButton m_randomButton;
        private NumericUpDown m_minBox;
        private NumericUpDown m_maxBox;
        private RadioButton m_operatorButton;
        private NumericUpDown m_operandBox;
        private ComboBox m_variableListComboBox;
        private RadioButton m_setValueButton;
        /// <summary>
        /// The variable the command targets; its DeviceID and VariableID go into the display text
        /// and the owneriditem attribute.
        /// </summary>
        private Variable m_variable;
        private Label m_descLabel;
        private TextBox m_descTextBox;
        /// <summary>
        /// Chooses which branch UpdateCodeItem builds; it stays Unknown for a read-only variable,
        /// so such a panel never emits a command.
        /// </summary>
        private SelectionTypes m_CurrentSelectionType;
        /// <summary>
        /// Fallback bounds restored by OnMinChanged and OnMaxChanged when moving the other bound
        /// would leave its allowed range.
        /// </summary>
        private static readonly decimal c_DefaultMinValue = 0;
        private static readonly decimal c_DefaultMaxValue = 100;

        /// <summary>
        /// Names match the radio button Tag strings one-for-one, which is how OnRadioCheckChanged
        /// maps a button to a mode.
        /// </summary>
        enum SelectionTypes
        {
            Unknown,
            SetConst,
            SetRandom,
            DoOperation,
            SetValue,
            EnableSNMPTrap,
            DisableSNMPTrap,
        }

        /// <summary>
        /// Raised with CodeItemType.Command, the display text and the XML content after each
        /// rebuild.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        public FloatCommandsControl(Variable variable)
        {
            m_variable = variable;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Initialize the user interface controls
            if (string.IsNullOrEmpty(m_variable.Description.Trim()))
            {
                // A description that is empty after trimming hides both description controls.
                m_descLabel.Visible = false;
                m_descTextBox.Visible = false;
            }
            else
            {
                m_descLabel.Visible = true;
                m_descTextBox.Visible = true;
                m_descTextBox.Text = m_variable.Description.Trim();
            }
            // Setting the index here raises OnOperatorChanged before a mode is chosen.
            // m_CurrentSelectionType is still Unknown then, so no command is built.
            m_operatorsCombo.SelectedIndex = 0;
            // Remove all the setting controls if read-only
            if (variable.ReadOnly)
            {
                // Read-only: labels are greyed and every other control is disabled; no radio
                // button is checked, so the mode stays Unknown.
                foreach (Control ctl in this.Controls)
                {
                    if (ctl is Label)
                    {
                        ctl.ForeColor = SystemColors.GrayText;
                    }
                    else
                    {
                        ctl.Enabled = false;
                    }
                }
            }
            else
            {
                // Checking this raises OnRadioCheckChanged, which already sets SetConst and
                // rebuilds. No handler can be attached yet inside the constructor, so the first
                // command a subscriber sees comes from OnLoad.
                m_valueButton.Checked = true;
                m_CurrentSelectionType = SelectionTypes.SetConst;
            }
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
            this.m_valueBox.DecimalPlaces = 6;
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
            this.m_minBox.DecimalPlaces = 6;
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
            this.m_maxBox.DecimalPlaces = 6;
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
            this.m_operandBox.DecimalPlaces = 6;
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
            this.m_variableListComboBox.Size = new System.Drawing.Size(280, 21);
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
            this.m_descTextBox.Size = new System.Drawing.Size(280, 83);
            this.m_descTextBox.TabIndex = 18;
            // 
            // FloatCommandsControl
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
            this.Name = "FloatCommandsControl";
            this.Size = new System.Drawing.Size(304, 375);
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
        /// Updates the CodeItem with the new info and sends changed event
        /// </summary>
        void UpdateCodeItem()
        {
            // Returning here also skips the event, so listeners keep whatever command they last
            // received.
            if (m_CurrentSelectionType == SelectionTypes.Unknown)
            {
                return;
            }

            string newDisplayText = "";
            string newContent = "";
            // The XML is written into this in-memory buffer and read back once the root element is
            // closed.
            StringWriter outStream = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(outStream);
            xmlWriter.WriteStartElement("devicecommand");
            xmlWriter.WriteAttributeString("owneridtype", "variable");
            xmlWriter.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

            // Runs on every rebuild, so switching modes toggles the source list without separate
            // handling.
            m_variableListComboBox.Enabled = (m_CurrentSelectionType == SelectionTypes.SetValue);
            switch (m_CurrentSelectionType)
            {
                case SelectionTypes.SetConst:
                    {
                        // Verbatim string: doubled quotes are literal quotes and doubled braces
                        // are literal braces. With DeviceID 3, VariableID 7 and value v, the
                        // result is #!"{VNAME} = v";VNAME="VNAME:3,7".
                        newDisplayText = string.Format(@"#!""{{VNAME}} = {2}"";VNAME=""VNAME:{0},{1}""",
                                                       m_variable.DeviceID, m_variable.VariableID, m_valueBox.Value);
                        xmlWriter.WriteAttributeString("name", "=");
                        xmlWriter.WriteStartElement("param");
                        xmlWriter.WriteAttributeString("name", "value");
                        xmlWriter.WriteAttributeString("type", "floatingpoint");
                        // decimal.ToString uses the current culture, as the display text does.
                        xmlWriter.WriteString(m_valueBox.Value.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    break;
                case SelectionTypes.SetRandom:
                    {
                        newDisplayText = string.Format(@"#!""{{VNAME}} = Random Number Between {2} and {3}"";VNAME=""VNAME:{0},{1}""",
                                                       m_variable.DeviceID, m_variable.VariableID, m_minBox.Value, m_maxBox.Value);
                        // Both bounds travel in one param, joined by ", "; the default boxes give
                        // "0, 100".
                        xmlWriter.WriteAttributeString("name", "rand");
                        xmlWriter.WriteStartElement("param");
                        xmlWriter.WriteAttributeString("name", "value");
                        xmlWriter.WriteAttributeString("type", "floatingpoint");
                        xmlWriter.WriteString(m_minBox.Value + ", " + m_maxBox.Value);
                        xmlWriter.WriteEndElement();
                    }
                    break;
                case SelectionTypes.DoOperation:
                    {
                        // With operator "*" and operand 1 the text reads {VNAME} = {VNAME} * 1.
                        newDisplayText = string.Format(@"#!""{{VNAME}} = {{VNAME}} {2} {3}"";VNAME=""VNAME:{0},{1}""", m_variable.DeviceID,
                                                       m_variable.VariableID, m_operatorsCombo.Text, m_operandBox.Value);
                        // The command name is the operator symbol itself, unlike the other modes.
                        xmlWriter.WriteAttributeString("name", m_operatorsCombo.Text);
                        xmlWriter.WriteStartElement("param");
                        xmlWriter.WriteAttributeString("name", "value");
                        xmlWriter.WriteAttributeString("type", "floatingpoint");
                        xmlWriter.WriteString(m_operandBox.Value.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    break;
                case SelectionTypes.SetValue:
                    {
                        // This mode is reachable only when the list has items, because OnLoad
                        // disables its button otherwise and selects index 0 when there are items.
                        Variable variable = m_variableListComboBox.SelectedItem as Variable;
                        newDisplayText = string.Format(@"#!""Set {{VNAME}} to the value of {{SRC_VNAME}}"";VNAME=""VNAME:{0},{1}"";SRC_VNAME=""VNAME:{2},{3}""",
                                                       m_variable.DeviceID, m_variable.VariableID, variable.DeviceID, variable.VariableID);
                        xmlWriter.WriteAttributeString("name", "=");
                        xmlWriter.WriteStartElement("param");
                        // This param carries no text; the source identity is in the deviceid and
                        // variableid params that follow.
                        xmlWriter.WriteAttributeString("name", "variable");
                        xmlWriter.WriteAttributeString("type", "floatingpoint");
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("param");
                        xmlWriter.WriteAttributeString("name", "deviceid");
                        xmlWriter.WriteAttributeString("type", "int");
                        xmlWriter.WriteString(variable.DeviceID.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("param");
                        xmlWriter.WriteAttributeString("name", "variableid");
                        xmlWriter.WriteAttributeString("type", "int");
                        xmlWriter.WriteString(variable.VariableID.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    break;
            }

            xmlWriter.WriteEndElement();

            // Close flushes the writer; the StringWriter still returns its text after being
            // closed.
            xmlWriter.Close();

            newContent = outStream.ToString();

            // Fire the event letting consumers know we changed
            // Dont change this to be always != null for performance considerations
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, newDisplayText, newContent);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The combo box is Sorted, so items appear by their display text, not in the order
            // returned here.
            ArrayList list = Quasario.Client.C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Float, true);
            if (list.Count > 0)
            {
                foreach (Variable variable in list)
                {
                    m_variableListComboBox.Items.Add(variable);
                }
            }
            if (m_variableListComboBox.Items.Count > 0)
            {
                // Selecting an item raises VariableIndexChange, so the load may raise
                // CodeItemChanged twice.
                m_variableListComboBox.SelectedIndex = 0;
            }
            else
            {
                // With no float variables the copy mode cannot be chosen at all.
                m_variableListComboBox.Enabled = false;
                m_setValueButton.Enabled = false;
            }
            // Sends the initial command now that a consumer can be subscribed.
            UpdateCodeItem();
        }

        private void OnRadioCheckChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (sender as RadioButton);
            // Every checked or cleared button triggers this, because Checked is never tested, so
            // one click can rebuild more than once. A Tag not listed below leaves the mode
            // unchanged.
            switch (radioButton.Tag.ToString())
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
            }
            UpdateCodeItem();
        }

        /// <summary>
        /// This handler and the other single-line ones below rebuild whatever the mode is; if the
        /// mode does not read the changed control, the same command is sent again.
        /// </summary>
        private void OnOperatorChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }

        /// <summary>
        /// Keeps min below max by pushing max up: setting min to 100 while max is 100 makes max
        /// 101. That assignment raises OnMaxChanged, which finds the bounds in order and just
        /// rebuilds.
        /// </summary>
        private void OnMinChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_minBox.Value >= m_maxBox.Value)
                {
                    m_maxBox.Value = m_minBox.Value + decimal.One;
                }
            }
            catch (ArgumentException)
            {
                // Reached when min + 1 exceeds max's Maximum, for example min at 2147483647. Each
                // reset re-enters its own ValueChanged handler, but with 0 and 100 neither handler
                // moves the other bound again.
                m_minBox.Value = c_DefaultMinValue;
                m_maxBox.Value = c_DefaultMaxValue;
            }
            UpdateCodeItem();
        }

        /// <summary>
        /// Mirror of OnMinChanged: lowering max to min or below pulls min down to max - 1. If max
        /// is at -2147483648, min - 1 is out of range and both bounds are reset to the defaults.
        /// </summary>
        private void OnMaxChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_minBox.Value >= m_maxBox.Value)
                {
                    m_minBox.Value = m_maxBox.Value - decimal.One;
                }
            }
            catch (ArgumentException)
            {
                m_minBox.Value = c_DefaultMinValue;
                m_maxBox.Value = c_DefaultMaxValue;
            } 
            UpdateCodeItem();
        }

        private void OnOperandChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }

        private void VariableIndexChange(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }
    }
}
