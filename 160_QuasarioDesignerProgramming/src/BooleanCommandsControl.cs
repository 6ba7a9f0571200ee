/*
 * Builds the editor for one command on a Boolean variable: set it true, set it false, toggle it,
 * or copy the value of an integer variable picked from a list. Each radio button carries a tag
 * that OnRadioCheckChanged maps to a SelectionTypes value. Every change of selection or list item
 * calls UpdateCodeItem. UpdateCodeItem turns the current choice into a display description and an
 * XML devicecommand element and passes both out through CodeItemChanged. For a read-only variable
 * nothing is preselected, so the selection stays Unknown and no command is raised.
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
    /// Implements ICodeItemControl; subscribers to CodeItemChanged receive each rebuilt command.
    /// </summary>
    public class BooleanCommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private System.ComponentModel.Container components = null;
        private RadioButton m_trueButton;
        private RadioButton m_toogleButton;
        private RadioButton m_falseButton;
        private RadioButton m_setValueButton;
        private ComboBox m_variableListComboBox;
        /// <summary>
        /// The Boolean variable the command acts on; its DeviceID and VariableID go into both the
        /// description and the XML.
        /// </summary>
        private Variable m_variable;
        private TextBox m_descTextBox;
        private Label m_descLabel;
        /// <summary>
        /// Starts as Unknown, the enum's default value, and changes only through
        /// OnRadioCheckChanged.
        /// </summary>
        private SelectionTypes m_CurrentSelectionType;
        public event CodeItemChangedEventHandler CodeItemChanged;

        public BooleanCommandsControl(Variable variable)
        {
            m_variable = variable;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Trim runs before the test, so a description of only spaces hides the label and text
            // box just like an empty one.
            if (string.IsNullOrEmpty(m_variable.Description.Trim()))
            {
                m_descLabel.Visible = false;
                m_descTextBox.Visible = false;
            }
            else
            {
                m_descLabel.Visible = true;
                m_descTextBox.Visible = true;
                m_descTextBox.Text = m_variable.Description.Trim();
            }

            if (variable.ReadOnly)
            {
                // Labels are only greyed, while every other child, including the radio buttons and
                // the list, is disabled so the choice can't be changed.
                foreach (Control c in Controls)
                {
                    if (c is Label)
                    {
                        c.ForeColor = SystemColors.GrayText;
                    }
                    else
                    {
                        c.Enabled = false;
                    }
                }
            }
            else
            {
                // Checking the button fires OnRadioCheckChanged, which sets SetTrue and calls
                // UpdateCodeItem; no handler can be attached to CodeItemChanged while the
                // constructor runs, so nothing is raised before OnLoad.
                m_trueButton.Checked = true;
                m_CurrentSelectionType = SelectionTypes.SetTrue;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_trueButton = new System.Windows.Forms.RadioButton();
            this.m_toogleButton = new System.Windows.Forms.RadioButton();
            this.m_falseButton = new System.Windows.Forms.RadioButton();
            this.m_setValueButton = new System.Windows.Forms.RadioButton();
            this.m_variableListComboBox = new System.Windows.Forms.ComboBox();
            this.m_descTextBox = new System.Windows.Forms.TextBox();
            this.m_descLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_trueButton
            // 
            this.m_trueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_trueButton.Location = new System.Drawing.Point(16, 16);
            this.m_trueButton.Name = "m_trueButton";
            this.m_trueButton.Size = new System.Drawing.Size(80, 24);
            this.m_trueButton.TabIndex = 0;
            this.m_trueButton.Tag = "SetTrue";
            this.m_trueButton.Text = "Set to True";
            this.m_trueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_toogleButton
            // 
            this.m_toogleButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_toogleButton.Location = new System.Drawing.Point(16, 96);
            this.m_toogleButton.Name = "m_toogleButton";
            this.m_toogleButton.Size = new System.Drawing.Size(64, 24);
            this.m_toogleButton.TabIndex = 2;
            this.m_toogleButton.Tag = "Toggle";
            this.m_toogleButton.Text = "Toggle";
            this.m_toogleButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_falseButton
            // 
            this.m_falseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_falseButton.Location = new System.Drawing.Point(16, 56);
            this.m_falseButton.Name = "m_falseButton";
            this.m_falseButton.Size = new System.Drawing.Size(80, 24);
            this.m_falseButton.TabIndex = 1;
            this.m_falseButton.Tag = "SetFalse";
            this.m_falseButton.Text = "Set to False";
            this.m_falseButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_setValueButton
            // 
            this.m_setValueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_setValueButton.Location = new System.Drawing.Point(16, 136);
            this.m_setValueButton.Name = "m_setValueButton";
            this.m_setValueButton.Size = new System.Drawing.Size(104, 24);
            this.m_setValueButton.TabIndex = 3;
            this.m_setValueButton.Tag = "SetValue";
            this.m_setValueButton.Text = "Set to Value of ";
            this.m_setValueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_variableListComboBox
            // 
            this.m_variableListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_variableListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_variableListComboBox.Location = new System.Drawing.Point(16, 160);
            this.m_variableListComboBox.Name = "m_variableListComboBox";
            this.m_variableListComboBox.Size = new System.Drawing.Size(288, 21);
            this.m_variableListComboBox.Sorted = true;
            this.m_variableListComboBox.TabIndex = 4;
            this.m_variableListComboBox.SelectedIndexChanged += new System.EventHandler(this.VariableListIndexChanged);
            // 
            // m_descTextBox
            // 
            this.m_descTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descTextBox.Location = new System.Drawing.Point(16, 214);
            this.m_descTextBox.Multiline = true;
            this.m_descTextBox.Name = "m_descTextBox";
            this.m_descTextBox.ReadOnly = true;
            this.m_descTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_descTextBox.Size = new System.Drawing.Size(288, 83);
            this.m_descTextBox.TabIndex = 16;
            // 
            // m_descLabel
            // 
            this.m_descLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descLabel.AutoSize = true;
            this.m_descLabel.Enabled = false;
            this.m_descLabel.Location = new System.Drawing.Point(13, 195);
            this.m_descLabel.Name = "m_descLabel";
            this.m_descLabel.Size = new System.Drawing.Size(60, 13);
            this.m_descLabel.TabIndex = 0;
            this.m_descLabel.Text = "Description";
            // 
            // BooleanCommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_descLabel);
            this.Controls.Add(this.m_descTextBox);
            this.Controls.Add(this.m_variableListComboBox);
            this.Controls.Add(this.m_setValueButton);
            this.Controls.Add(this.m_falseButton);
            this.Controls.Add(this.m_toogleButton);
            this.Controls.Add(this.m_trueButton);
            this.Name = "BooleanCommandsControl";
            this.Size = new System.Drawing.Size(320, 334);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        void UpdateCodeItem()
        {
            // Reached for read-only variables, where no button was checked, so they produce no
            // command.
            if (m_CurrentSelectionType == SelectionTypes.Unknown)
            {
                return;
            }

            string description = "";
            string xmlDefinition = "";
            StringWriter sw = new StringWriter();
            // The writer fills sw, which is read only after Close has flushed it.
            XmlTextWriter xmlWriter = new XmlTextWriter(sw);

            // The attributes shared by every choice are written first. Each case below adds its
            // name attribute before any param child, because an attribute can't follow a child
            // element.
            xmlWriter.WriteStartElement("devicecommand");
            xmlWriter.WriteAttributeString("owneridtype", "variable");
            xmlWriter.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

            // The source list is usable only while SetValue is chosen.
            m_variableListComboBox.Enabled = m_CurrentSelectionType == SelectionTypes.SetValue;

            switch (m_CurrentSelectionType)
            {
                case SelectionTypes.SetTrue:
                    // Doubled braces come out as literal braces, so DeviceID 3 and VariableID 7
                    // give #!"{VNAME} = True";VNAME="VNAME:3,7" and the XML <devicecommand
                    // owneridtype="variable" owneriditem="7" name="="><param name="value"
                    // type="int">1</param></devicecommand>.
                    description = string.Format("#!\"{{VNAME}} = True\";VNAME=\"VNAME:{0},{1}\"", m_variable.DeviceID, m_variable.VariableID);
                    xmlWriter.WriteAttributeString("name", "=");
                    xmlWriter.WriteStartElement("param");
                    xmlWriter.WriteAttributeString("name", "value");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString("1");
                    xmlWriter.WriteEndElement();
                    break;

                case SelectionTypes.SetFalse:
                    description = string.Format("#!\"{{VNAME}} = False\";VNAME=\"VNAME:{0},{1}\"", m_variable.DeviceID, m_variable.VariableID);
                    xmlWriter.WriteAttributeString("name", "=");
                    xmlWriter.WriteStartElement("param");
                    xmlWriter.WriteAttributeString("name", "value");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString("0");
                    xmlWriter.WriteEndElement();
                    break;

                // Toggle writes only name="toggle" and adds no param.
                case SelectionTypes.Toggle:
                    description = string.Format("#!\"Toggle {{VNAME}}\";VNAME=\"VNAME:{0},{1}\"", m_variable.DeviceID, m_variable.VariableID);
                    xmlWriter.WriteAttributeString("name", "toggle");
                    break;

                case SelectionTypes.SetValue:
                    // The source is the list's current Variable; the description names both
                    // variables, and its DeviceID and VariableID go out as separate params.
                    Variable avar = m_variableListComboBox.SelectedItem as Variable;
                    description = string.Format("#!\"Set {{VNAME}} to the value of {{SRC_VNAME}}\";VNAME=\"VNAME:{0},{1}\";SRC_VNAME=\"VNAME:{2},{3}\"", m_variable.DeviceID, m_variable.VariableID, avar.DeviceID, avar.VariableID);
                    xmlWriter.WriteAttributeString("name", "=");
                    xmlWriter.WriteStartElement("param");
                    xmlWriter.WriteAttributeString("name", "variable");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("param");
                    xmlWriter.WriteAttributeString("name", "deviceid");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString(avar.DeviceID.ToString());
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("param");
                    xmlWriter.WriteAttributeString("name", "variableid");
                    xmlWriter.WriteAttributeString("type", "int");
                    xmlWriter.WriteString(avar.VariableID.ToString());
                    xmlWriter.WriteEndElement();
                    break;
            }

            // Ends devicecommand; Close then flushes the writer's output into sw.
            xmlWriter.WriteEndElement();
            xmlWriter.Close();

            xmlDefinition = sw.ToString();

            if (CodeItemChanged != null)
            {
                // Every result is reported as CodeItemType.Command.
                CodeItemChanged(CodeItemType.Command, description, xmlDefinition);
            }
        }

        void OnLoad(object sender, EventArgs e)
        {
            ArrayList INTlist;

            // Integer variables fill the source list; the list is sorted, so index 0 is the first
            // item by display text.
            INTlist = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.Integer, true);

            if (INTlist.Count > 0)
            {
                foreach (Variable v in INTlist)
                {
                    m_variableListComboBox.Items.Add(v);
                }
            }

            // With no integer variables, the copy option is switched off so SetValue can't be
            // selected.
            if (m_variableListComboBox.Items.Count > 0)
            {
                // Setting the index raises VariableListIndexChanged, which calls UpdateCodeItem
                // once before the call below.
                m_variableListComboBox.SelectedIndex = 0;
            }
            else
            {
                m_variableListComboBox.Enabled = false;
                m_setValueButton.Enabled = false;
            }

            // Raises the initial command, such as SetTrue for an editable variable, at a point
            // where the host can already have subscribed.
            UpdateCodeItem();
        }

        void OnRadioCheckChanged(object sender, EventArgs e)
        {
            // Maps the sender's Tag, set in InitializeComponent, to a selection; a tag that
            // matches no case leaves the selection as it was.
            switch ((sender as RadioButton).Tag.ToString())
            {
                case "SetTrue":
                    m_CurrentSelectionType = SelectionTypes.SetTrue;
                    break;
                case "SetFalse":
                    m_CurrentSelectionType = SelectionTypes.SetFalse;
                    break;
                case "Toggle":
                    m_CurrentSelectionType = SelectionTypes.Toggle;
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

        void VariableListIndexChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }


        /// <summary>
        /// Unknown is the default, and UpdateCodeItem ignores it.
        /// </summary>
        enum SelectionTypes
        {
            Unknown,
            SetTrue,
            SetFalse,
            Toggle,
            SetValue,
            EnableSNMPTrap,
            DisableSNMPTrap,
        }
    }
}
