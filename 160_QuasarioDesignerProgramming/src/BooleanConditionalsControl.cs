/*
 * Builds one boolean condition for a given variable as a pair of strings: a display string with
 * VNAME-style placeholders and a deviceconditional XML fragment. The user picks one of three radio
 * modes (equal to false, equal to true, or compared with another boolean variable), and every
 * radio or combo-box change reruns UpdateCodeItem, which raises CodeItemChanged with both strings.
 * Nothing is published until OnLoad has filled both combo boxes and set m_IsLoaded. The
 * CodeItemType passed to the constructor only switches the display wording between "If" and
 * "While" and is passed back with each change.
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
	public class BooleanConditionalsControl : UserControl, ICodeItemControl
	{
        /// <summary>
        /// DEFAULT and FALSE share the value 0, so a zero-initialized field and DEFAULT both match
        /// the FALSE case in UpdateCodeItem.
        /// </summary>
        private enum CheckAgainst
        {
            DEFAULT = 0,
            FALSE = 0,
            TRUE = 1,
            VARIABLE = 2
        }

		private System.ComponentModel.Container components;
		
		private RadioButton                 m_falseButton;
		private RadioButton                 m_trueButton;
        private RadioButton                 Variable_RadioButton;
        private Label                       ValueOf_label;
        private ComboBox                    VariableList_ComboBox;
        private ComboBox                    CompareOperation_ComboBox;

        private Variable                    m_variable;
        private CodeItemType                m_type;
        private CheckAgainst                m_CheckType;
        /// <summary>
        /// Stays false until OnLoad has finished filling the combo boxes. Until then UpdateCodeItem
        /// returns at once, so the events raised by the constructor and by combo-box population
        /// publish nothing.
        /// </summary>
        private bool                        m_IsLoaded = false;
		
		public event CodeItemChangedEventHandler CodeItemChanged;

		public BooleanConditionalsControl( Variable variable, CodeItemType type )
		{
			m_variable = variable;
            this.InitializeComponent();
            // This raises OnRadioCheckChanged, but the update is skipped because m_IsLoaded is
            // still false. The next line sets the same mode directly.
            m_falseButton.Checked   = true;
            m_CheckType             = CheckAgainst.FALSE;
            m_type                  = type;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) ) 
			{
				components.Dispose();
			}
			
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.m_falseButton = new System.Windows.Forms.RadioButton();
            this.m_trueButton = new System.Windows.Forms.RadioButton();
            this.Variable_RadioButton = new System.Windows.Forms.RadioButton();
            this.CompareOperation_ComboBox = new System.Windows.Forms.ComboBox();
            this.ValueOf_label = new System.Windows.Forms.Label();
            this.VariableList_ComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_falseButton
            // 
            this.m_falseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_falseButton.Location = new System.Drawing.Point(16, 16);
            this.m_falseButton.Name = "m_falseButton";
            this.m_falseButton.Size = new System.Drawing.Size(72, 24);
            this.m_falseButton.TabIndex = 8;
            this.m_falseButton.Tag = "FALSE";
            this.m_falseButton.Text = "Is False";
            this.m_falseButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_trueButton
            // 
            this.m_trueButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_trueButton.Location = new System.Drawing.Point(16, 48);
            this.m_trueButton.Name = "m_trueButton";
            this.m_trueButton.Size = new System.Drawing.Size(72, 24);
            this.m_trueButton.TabIndex = 9;
            this.m_trueButton.Tag = "TRUE";
            this.m_trueButton.Text = "Is True";
            this.m_trueButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // Variable_RadioButton
            // 
            this.Variable_RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Variable_RadioButton.Location = new System.Drawing.Point(16, 80);
            this.Variable_RadioButton.Name = "Variable_RadioButton";
            this.Variable_RadioButton.Size = new System.Drawing.Size(40, 24);
            this.Variable_RadioButton.TabIndex = 10;
            this.Variable_RadioButton.Tag = "VARIABLE";
            this.Variable_RadioButton.Text = "Is";
            this.Variable_RadioButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // CompareOperation_ComboBox
            // 
            this.CompareOperation_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CompareOperation_ComboBox.Items.AddRange(new object[] {
            "=",
            "!="});
            this.CompareOperation_ComboBox.Location = new System.Drawing.Point(56, 80);
            this.CompareOperation_ComboBox.Name = "CompareOperation_ComboBox";
            this.CompareOperation_ComboBox.Size = new System.Drawing.Size(48, 21);
            this.CompareOperation_ComboBox.TabIndex = 11;
            this.CompareOperation_ComboBox.Text = "-";
            this.CompareOperation_ComboBox.SelectedIndexChanged += new System.EventHandler(this.CompareOperation_ComboBox_SelectedIndexChanged);
            // 
            // ValueOf_label
            // 
            this.ValueOf_label.Location = new System.Drawing.Point(112, 80);
            this.ValueOf_label.Name = "ValueOf_label";
            this.ValueOf_label.Size = new System.Drawing.Size(64, 23);
            this.ValueOf_label.TabIndex = 12;
            this.ValueOf_label.Text = "the value of";
            this.ValueOf_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VariableList_ComboBox
            // 
            this.VariableList_ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VariableList_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VariableList_ComboBox.Location = new System.Drawing.Point(32, 112);
            this.VariableList_ComboBox.Name = "VariableList_ComboBox";
            this.VariableList_ComboBox.Size = new System.Drawing.Size(272, 21);
            this.VariableList_ComboBox.Sorted = true;
            this.VariableList_ComboBox.TabIndex = 13;
            this.VariableList_ComboBox.Text = "comboBox1";
            this.VariableList_ComboBox.SelectedIndexChanged += new System.EventHandler(this.VariableList_ComboBox_SelectedIndexChanged);
            // 
            // BooleanConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.VariableList_ComboBox);
            this.Controls.Add(this.ValueOf_label);
            this.Controls.Add(this.CompareOperation_ComboBox);
            this.Controls.Add(this.Variable_RadioButton);
            this.Controls.Add(this.m_trueButton);
            this.Controls.Add(this.m_falseButton);
            this.Name = "BooleanConditionalsControl";
            this.Size = new System.Drawing.Size(312, 176);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Rebuilds the display string and XML from the current mode and selections, enables the
        /// compare widgets only in VARIABLE mode, and passes m_type, the display string and the XML
        /// to CodeItemChanged subscribers.
        /// </summary>
        private void UpdateCodeItem()
        {
            if (m_IsLoaded)
            {
                #region Local Variables
                string displayString = "";
                string xmlobject     = "";
                // OnLoad replaces the designer's "=" and "!=" strings with CodeItemCommon
                // comparison objects, so after loading this cast returns one of those objects.
                CodeItemCommon.CompareOperation selectedCompareOp = CompareOperation_ComboBox.SelectedItem as
                                                                        CodeItemCommon.CompareOperation;
                #endregion


                StringWriter sw = new StringWriter();
                XmlTextWriter xmlWrite = new XmlTextWriter(sw);
                // The root element names the owning variable by its VariableID. The mode then adds
                // a "name" attribute holding the operator and one or more param children.
                xmlWrite.WriteStartElement("deviceconditional");
                xmlWrite.WriteAttributeString("owneridtype", "variable");
                xmlWrite.WriteAttributeString("owneriditem", m_variable.VariableID.ToString() );

                switch ( m_CheckType )
                {
                    #region FALSE
                    case CheckAgainst.FALSE:
                        VariableBoxesEnabled    = false;
                        // With DeviceID 5, VariableID 12 and an If item, the doubled braces become
                        // literal braces, giving #!"If {VNAME} is False";VNAME="VNAME:5,12".
                        displayString           = String.Format( "#!\"{0} {{VNAME}} is False\";VNAME=\"VNAME:{1},{2}\"",
                                                                ConditionalString, m_variable.DeviceID, m_variable.VariableID );
        
                        // "False" is encoded as an equality test against the integer constant 0.
                        // TRUE below uses 1.
                        xmlWrite.WriteAttributeString("name","==");

                        // Add '0' param
                        xmlWrite.WriteStartElement("param"  );
                        xmlWrite.WriteAttributeString("name","value");
                        xmlWrite.WriteAttributeString("type","int");
                        xmlWrite.WriteString("0");
                        xmlWrite.WriteEndElement();
                        break;
                    #endregion

                    #region TRUE
                    case  CheckAgainst.TRUE:
                        VariableBoxesEnabled    = false;
                        displayString           = String.Format( "#!\"{0} {{VNAME}} is True\";VNAME=\"VNAME:{1},{2}\"",
                                                                ConditionalString, m_variable.DeviceID, m_variable.VariableID );
            
                        xmlWrite.WriteAttributeString("name","==");

                        // Add '1' param
                        xmlWrite.WriteStartElement("param"  );
                        xmlWrite.WriteAttributeString("name","value");
                        xmlWrite.WriteAttributeString("type","int");
                        xmlWrite.WriteString("1");
                        xmlWrite.WriteEndElement();
                        break;
                    #endregion

                    #region VARIABLE
                    // Variable_RadioButton is disabled in OnLoad when no boolean variables exist,
                    // so this case needs at least one entry in VariableList_ComboBox.
                    case  CheckAgainst.VARIABLE:
                        #region Local Variables
                        Variable selectedVariable = VariableList_ComboBox.SelectedItem as Variable;
                        #endregion


                        VariableBoxesEnabled    = true;
                        // Argument {3} is the operator's description text, and {4},{5} identify
                        // the compared variable under the COMP_VNAME placeholder.
                        displayString           = String.Format( "#!\"{0} {{VNAME}} is {3} the value in {{COMP_VNAME}}\";VNAME=\"VNAME:{1},{2}\";COMP_VNAME=\"VNAME:{4},{5}\"",
                                                                    ConditionalString, m_variable.DeviceID, m_variable.VariableID, 
                                                                    selectedCompareOp.DescriptionStr, selectedVariable.DeviceID, selectedVariable.VariableID );
        
                        xmlWrite.WriteAttributeString( "name",  selectedCompareOp.XmlStr );

                        // Add comp variable
                        xmlWrite.WriteStartElement("param"  );
                        xmlWrite.WriteAttributeString("name","variable");
                        xmlWrite.WriteAttributeString("type","int");
                        xmlWrite.WriteEndElement();

                        // Add comp device
                        xmlWrite.WriteStartElement("param"  );
                        xmlWrite.WriteAttributeString("name","deviceid");
                        xmlWrite.WriteAttributeString("type","int");
                        xmlWrite.WriteString( selectedVariable.DeviceID.ToString() );
                        xmlWrite.WriteEndElement();

                        // Add comp variable
                        xmlWrite.WriteStartElement("param"  );
                        xmlWrite.WriteAttributeString("name","variableid");
                        xmlWrite.WriteAttributeString("type","int");
                        xmlWrite.WriteString( selectedVariable.VariableID.ToString() );
                        xmlWrite.WriteEndElement();
                        break;
                    #endregion
                }

                // Close out tags
                xmlWrite.WriteEndElement();
                xmlWrite.Close();

                // Read only after Close, so the writer's output has been flushed to the
                // StringWriter.
                xmlobject	= sw.ToString();

                // Notify recipients of changes
                if ( CodeItemChanged != null ) { CodeItemChanged( this.m_type, displayString, xmlobject ); }
            }
        }
        

        #region Event Handlers
        /// <summary>
        /// Fills both combo boxes, sets default selections, then enables publishing and sends the
        /// first code item. The selection changes made here raise handlers that are still ignored.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            // Populate compare operation combo box
            CompareOperation_ComboBox.Items.Clear();
            // Clearing first removes the designer's plain string items, so every entry is a
            // CodeItemCommon comparison object that UpdateCodeItem can cast.
            CompareOperation_ComboBox.Items.Add( CodeItemCommon.CompareEqual );
            CompareOperation_ComboBox.Items.Add( CodeItemCommon.CompareNotEqual );

            // Set default selection to '='
            CompareOperation_ComboBox.SelectedIndex = 0;

            // Populate variable combo box
            ArrayList varList = C4System.Instance.VariableManager.GetVariablesOfType( VariableType.BOOL, true );
            if ( varList.Count > 0 )
            {
                foreach ( Variable var in varList )
                {
                    VariableList_ComboBox.Items.Add( var );
                }
            }
        
            // Set default value
            if ( VariableList_ComboBox.Items.Count > 0 )    { VariableList_ComboBox.SelectedIndex   = 0; }
            else 
            { 
                // With no boolean variables, VARIABLE mode cannot be chosen, which leaves the
                // FALSE and TRUE modes.
                VariableList_ComboBox.Enabled       = false;
                Variable_RadioButton.Enabled        = false;
            }

            // The flag is set before the call so that exactly one initial item is published, built
            // from the settled selections.
            m_IsLoaded = true;
            UpdateCodeItem();
        }

        /// <summary>
        /// Write-only switch for the three widgets used only in VARIABLE mode. UpdateCodeItem sets
        /// it in every case.
        /// </summary>
        private bool VariableBoxesEnabled
        {
            set
            {
                CompareOperation_ComboBox.Enabled       = value;
                ValueOf_label.Enabled                   = value;
                VariableList_ComboBox.Enabled           = value;
            }
        }

        private void OnRadioCheckChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if ( rb != null )
            {
                // The mode comes from the sender's Tag whether or not the sender is now checked.
                // The button whose CheckedChanged event fires last decides m_CheckType.
                switch ( rb.Tag.ToString() )
                {
                    case "FALSE"    : m_CheckType = CheckAgainst.FALSE;     break;
                    case "TRUE"     : m_CheckType = CheckAgainst.TRUE;      break;
                    case "VARIABLE" : m_CheckType = CheckAgainst.VARIABLE;  break;
                }

                UpdateCodeItem();
            }
        }

        private void CompareOperation_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        private void VariableList_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        #endregion

        /// <summary>
        /// Any type other than CodeItemType.Conditional is worded as "While".
        /// </summary>
        private string ConditionalString
        {
            get
            {
                if ( m_type != CodeItemType.Conditional )
                {
                    return "While";
                }
                else
                {
                    return "If";
                }
            }
        }       
	}
}
