/*
 * Builds a device command that assigns a device to a given device variable, as a display string
 * and a devicecommand XML fragment. The user sets the variable either to a chosen device or to the
 * value of another device variable. Each radio or combo-box change calls UpdateCodeItem, which
 * enables the matching combo box and raises CodeItemChanged with CodeItemType.Command. The
 * constructor fills the device list, shows the variable's description if it has one, and disables
 * editing for read-only variables. OnLoad later fills the variable list and publishes an item.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.IO;

using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming
{
    public class DeviceCommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private System.ComponentModel.Container components = null;
        private RadioButton m_valueButton;
        private ComboBox m_valueBox;
        private ComboBox			m_variableListComboBox;
        private RadioButton m_setValueButton;

        private Variable m_variable;
        /// <summary>
        /// Chooses which branch UpdateCodeItem writes. Its zero default is SetConst, so read-only
        /// variables, which skip the radio selection below, still build in SetConst form.
        /// </summary>
        private SelectionTypes			    m_CurrentSelectionType;
        private Label			m_descLabel;
        private TextBox			m_descTextBox;
        public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;

        public DeviceCommandsControl(Variable variable)
        {
            m_variable = variable;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // A whitespace-only description counts as empty and hides both description widgets.
            if (String.IsNullOrEmpty(m_variable.Description.Trim()))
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

            // Remove protocol devices from the list of devices
            ArrayList deviceList = C4System.Instance.ItemManager.GetAllDevices();
            // The loop walks a copy, so removing protocol devices from deviceList does not change
            // the collection being enumerated.
            foreach (Device device in deviceList.Clone() as ArrayList)
            {
                if (device is ProtocolDevice) deviceList.Remove(device);
            }

            // Sort list of devices
            deviceList.Sort(new DeviceItemComparer());

            //populate value combo box
            m_valueBox.DataSource = deviceList;

            // Set value to first index
            if (m_valueBox.Items.Count > 0)
            {
                m_valueBox.SelectedIndex = 0;
            }


            // Read-only variables keep their labels visible but greyed, and every other child
            // control is disabled, including the description box.
            if (variable.ReadOnly)
            {
                foreach (Control control in Controls)
                {
                    if (control is Label)
                    {
                        control.ForeColor = SystemColors.GrayText;
                    }
                    else
                    {
                        control.Enabled = false;
                    }
                }
            }
            else
            {
                // Checking this raises OnRadioCheckChanged, which already builds and publishes an
                // item before OnLoad runs.
                m_valueButton.Checked = true;
                m_CurrentSelectionType = SelectionTypes.SetConst;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_valueButton = new System.Windows.Forms.RadioButton();
            this.m_valueBox = new System.Windows.Forms.ComboBox();
            this.m_variableListComboBox = new System.Windows.Forms.ComboBox();
            this.m_setValueButton = new System.Windows.Forms.RadioButton();
            this.m_descLabel = new System.Windows.Forms.Label();
            this.m_descTextBox = new System.Windows.Forms.TextBox();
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
            this.m_valueBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_valueBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_valueBox.ItemHeight = 13;
            this.m_valueBox.Location = new System.Drawing.Point(104, 16);
            this.m_valueBox.MaxDropDownItems = 20;
            this.m_valueBox.Name = "m_valueBox";
            this.m_valueBox.Size = new System.Drawing.Size(144, 21);
            this.m_valueBox.TabIndex = 1;
            this.m_valueBox.SelectedIndexChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // m_variableListComboBox
            // 
            this.m_variableListComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_variableListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_variableListComboBox.Location = new System.Drawing.Point(16, 80);
            this.m_variableListComboBox.Name = "m_variableListComboBox";
            this.m_variableListComboBox.Size = new System.Drawing.Size(232, 21);
            this.m_variableListComboBox.Sorted = true;
            this.m_variableListComboBox.TabIndex = 6;
            this.m_variableListComboBox.SelectedIndexChanged += new System.EventHandler(this.VariableListIndexChanged);
            // 
            // m_setValueButton
            // 
            this.m_setValueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_setValueButton.Location = new System.Drawing.Point(16, 56);
            this.m_setValueButton.Name = "m_setValueButton";
            this.m_setValueButton.Size = new System.Drawing.Size(104, 24);
            this.m_setValueButton.TabIndex = 5;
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
            this.m_descLabel.Location = new System.Drawing.Point(13, 116);
            this.m_descLabel.Name = "m_descLabel";
            this.m_descLabel.Size = new System.Drawing.Size(60, 13);
            this.m_descLabel.TabIndex = 17;
            this.m_descLabel.Text = "Description";
            // 
            // m_descTextBox
            // 
            this.m_descTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descTextBox.Location = new System.Drawing.Point(16, 135);
            this.m_descTextBox.Multiline = true;
            this.m_descTextBox.Name = "m_descTextBox";
            this.m_descTextBox.ReadOnly = true;
            this.m_descTextBox.ScrollBars = ScrollBars.Vertical;
            this.m_descTextBox.Size = new System.Drawing.Size(232, 83);
            this.m_descTextBox.TabIndex = 18;
            // 
            // DeviceCommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_descLabel);
            this.Controls.Add(this.m_descTextBox);
            this.Controls.Add(this.m_variableListComboBox);
            this.Controls.Add(this.m_setValueButton);
            this.Controls.Add(this.m_valueBox);
            this.Controls.Add(this.m_valueButton);
            this.Name = "DeviceCommandsControl";
            this.Size = new System.Drawing.Size(264, 240);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Private Member Functions

        /// <summary>
        /// No load guard applies here, so this runs for every handler call, including those raised
        /// in the constructor. Each run rebuilds the XML and display string from scratch.
        /// </summary>
        private void UpdateCodeItem()
        {
            #region Local Variables
            string displayString = "";
            #endregion



            StringWriter sw = new StringWriter();
            XmlTextWriter xmlWrite = new XmlTextWriter(sw);

            // Common threepart prefix
            xmlWrite.WriteStartElement("devicecommand");
            xmlWrite.WriteAttributeString("owneridtype", "variable");
            xmlWrite.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

            // Set combo box controls to their correct enabled values
            m_valueBox.Enabled = (m_CurrentSelectionType == SelectionTypes.SetConst) && !m_variable.ReadOnly;
            m_variableListComboBox.Enabled = (m_CurrentSelectionType == SelectionTypes.SetValue) && !m_variable.ReadOnly;

            switch (m_CurrentSelectionType)
            {
                #region SetConst
                case SelectionTypes.SetConst:
                    // When no device is selected, the element gets no name attribute or param, and
                    // the display string stays empty.
                    var device = m_valueBox.SelectedValue as Device;

                    if (device != null)
                    {
                        // For target DeviceID 2, VariableID 7 and device ID 40 this gives
                        // #!"{VNAME} = {DEV}";VNAME="VNAME:2,7";DEV="DEV:40".
                        displayString = String.Format("#!\"{{VNAME}} = {{DEV}}\";VNAME=\"VNAME:{0},{1}\";DEV=\"DEV:{2}\"",
                                                          m_variable.DeviceID, m_variable.VariableID, device.ID);

                        xmlWrite.WriteAttributeString("name", "=");

                        // Add 'src device id' param
                        xmlWrite.WriteStartElement("param");
                        xmlWrite.WriteAttributeString("name", "value");
                        xmlWrite.WriteAttributeString("type", "int");
                        xmlWrite.WriteString(device.ID.ToString());
                        xmlWrite.WriteEndElement();
                    }

                    break;
                #endregion

                #region SetValue
                case SelectionTypes.SetValue:
                    #region Local Variables
                    // m_setValueButton is disabled in OnLoad when no device variables exist, so
                    // this mode needs at least one selected entry.
                    Variable selectedVariable = m_variableListComboBox.SelectedItem as Variable;
                    #endregion
                    displayString = String.Format("#!\"Set {{VNAME}} to the value of {{SRC_VNAME}}\";VNAME=\"VNAME:{0},{1}\";SRC_VNAME=\"VNAME:{2},{3}\"",
                                                      m_variable.DeviceID, m_variable.VariableID,
                                                      selectedVariable.DeviceID, selectedVariable.VariableID);

                    xmlWrite.WriteAttributeString("name", "=");

                    // Add 'variable' param
                    xmlWrite.WriteStartElement("param");
                    // The "variable" param carries no text. The source is identified by the
                    // deviceid and variableid params that follow.
                    xmlWrite.WriteAttributeString("name", "variable");
                    xmlWrite.WriteAttributeString("type", "int");
                    xmlWrite.WriteEndElement();

                    // Add 'src device id' param
                    xmlWrite.WriteStartElement("param");
                    xmlWrite.WriteAttributeString("name", "deviceid");
                    xmlWrite.WriteAttributeString("type", "int");
                    xmlWrite.WriteString(selectedVariable.DeviceID.ToString());
                    xmlWrite.WriteEndElement();

                    // Add 'src variable id' param
                    xmlWrite.WriteStartElement("param");
                    xmlWrite.WriteAttributeString("name", "variableid");
                    xmlWrite.WriteAttributeString("type", "int");
                    xmlWrite.WriteString(selectedVariable.VariableID.ToString());
                    xmlWrite.WriteEndElement();

                    break;
                #endregion
            }

            // Close out tags
            xmlWrite.WriteEndElement();
            xmlWrite.Close();

            // Notify recipients of changes
            if (CodeItemChanged != null) { CodeItemChanged(CodeItemType.Command, displayString, sw.ToString()); }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Fills the sorted variable list with device-type variables, selects the first entry or
        /// disables the SetValue option, and publishes the current item once more.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            // Populate variable combo box
            ArrayList varList = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.DEVICE, true);
            if (varList.Count > 0)
            {
                foreach (Variable var in varList)
                {
                    m_variableListComboBox.Items.Add(var);
                }
            }

            // Set default value
            if (m_variableListComboBox.Items.Count > 0) { m_variableListComboBox.SelectedIndex = 0; }
            else
            {
                m_variableListComboBox.Enabled = false;
                m_setValueButton.Enabled = false;
            }

            UpdateCodeItem();
        }

        private void OnRadioCheckChanged(object sender, System.EventArgs e)
        {
            // The mode is taken from the sender's Tag whatever its checked state, and a tag that
            // matches no case leaves the mode unchanged.
            switch (((RadioButton)sender).Tag.ToString())
            {
                case "SetConst": m_CurrentSelectionType = SelectionTypes.SetConst; break;
                case "SetValue": m_CurrentSelectionType = SelectionTypes.SetValue; break;
                case "EnableSNMPTrap": m_CurrentSelectionType = SelectionTypes.EnableSNMPTrap; break;
                case "DisableSNMPTrap": m_CurrentSelectionType = SelectionTypes.DisableSNMPTrap; break;
            }

            UpdateCodeItem();
        }


        private void OnValueChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        private void VariableListIndexChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }
        #endregion

        /// <summary>
        /// Default is an alias for SetConst, since both have the value 0.
        /// </summary>
        private enum SelectionTypes
        {
            SetConst, SetValue, EnableSNMPTrap, DisableSNMPTrap, Default = 0
        }

        // Sort alphabetically.
        private class DeviceItemComparer : IComparer
        {
            /// <summary>
            /// Compares by ToString text, ordinal to the current culture. If either call throws,
            /// for example on a null item, the method returns -1, ordering x before y.
            /// </summary>
            public int Compare(object x, object y)
            {
                int result = -1;
                try
                {
                    result = String.Compare(x.ToString(), y.ToString());
                }
                catch (Exception) { }

                return result;
            }
        }
    }
}
