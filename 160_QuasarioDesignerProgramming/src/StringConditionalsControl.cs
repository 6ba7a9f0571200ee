/*
 * Lets the user build an If or While condition that compares a variable either with typed text or
 * with another variable, and turns each edit into a display string and an XML fragment. Every
 * change to a control leads to UpdateCodeItem, which reads the radio mode and the widgets, enables
 * only the active row, writes a deviceconditional element and raises CodeItemChanged. The
 * m_IsLoaded flag holds back all output until OnLoad has filled the combo boxes, so the first
 * event comes from OnLoad, once every combo has a selection.
 */
namespace Quasario.Designer.Programming
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using System.IO;
    using Quasario.Client;
    using Quasario.Designer.Interfaces;
    using static Quasario.Designer.Controls.CodeItemCommon;

    public class StringConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        /// <summary>
        /// Which operand the comparison uses; the two radio buttons carry these member names as
        /// their Tag text, which OnRadioCheckChanged matches.
        /// </summary>
        private enum CheckAgainst
        { 
            /// <summary>
            /// DEFAULT is an alias with the same value, 0, as CONSTANT, and VARIABLE follows as 1.
            /// </summary>
            DEFAULT = CONSTANT,
            CONSTANT = 0,
            VARIABLE
        }

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ComboBox m_operatorsCombo;
        private System.Windows.Forms.RadioButton m_operatorButton;
        private System.Windows.Forms.TextBox m_operandBox;
        private System.Windows.Forms.ComboBox VariableList_ComboBox;
        private System.Windows.Forms.Label ValueOf_label;
        private System.Windows.Forms.ComboBox CompareOperation_ComboBox;
        private System.Windows.Forms.RadioButton Variable_RadioButton;

        /// <summary>
        /// The variable being tested; its DeviceID and VariableID go into every output, so it must
        /// not be null by the time the control loads.
        /// </summary>
        private Variable m_variable = null;
        /// <summary>
        /// Picks If or While for the display text, and is passed back as the first argument of
        /// CodeItemChanged.
        /// </summary>
        private CodeItemType m_type;
        private CheckAgainst m_CheckType = CheckAgainst.CONSTANT;
        /// <summary>
        /// False until OnLoad finishes; UpdateCodeItem does nothing while it is false.
        /// </summary>
        private bool m_IsLoaded;

        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Checking m_operatorButton raises OnRadioCheckChanged, but UpdateCodeItem returns at once
        /// because the control has not loaded yet.
        /// </summary>
        public StringConditionalsControl( Quasario.Client.Variable variable, CodeItemType type)
        {
            m_variable = variable;
            InitializeComponent();
            m_operatorButton.Checked = true;
            m_CheckType = CheckAgainst.CONSTANT;
            m_type = type;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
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
            this.m_operatorButton = new System.Windows.Forms.RadioButton();
            this.m_operatorsCombo = new System.Windows.Forms.ComboBox();
            this.m_operandBox = new System.Windows.Forms.TextBox();
            this.VariableList_ComboBox = new System.Windows.Forms.ComboBox();
            this.ValueOf_label = new System.Windows.Forms.Label();
            this.CompareOperation_ComboBox = new System.Windows.Forms.ComboBox();
            this.Variable_RadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_operatorButton
            // 
            this.m_operatorButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_operatorButton.Location = new System.Drawing.Point(16, 16);
            this.m_operatorButton.Name = "m_operatorButton";
            this.m_operatorButton.Size = new System.Drawing.Size(40, 24);
            this.m_operatorButton.TabIndex = 8;
            this.m_operatorButton.Tag = "CONSTANT";
            this.m_operatorButton.Text = "Is";
            this.m_operatorButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_operatorsCombo
            // 
            this.m_operatorsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_operatorsCombo.Items.AddRange(new object[] {
                                                                  "=",
                                                                  "!="});
            this.m_operatorsCombo.Location = new System.Drawing.Point(56, 16);
            this.m_operatorsCombo.Name = "m_operatorsCombo";
            this.m_operatorsCombo.Size = new System.Drawing.Size(48, 21);
            this.m_operatorsCombo.TabIndex = 9;
            this.m_operatorsCombo.Tag = "";
            this.m_operatorsCombo.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
            // 
            // m_operandBox
            // 
            this.m_operandBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.m_operandBox.Location = new System.Drawing.Point(112, 16);
            this.m_operandBox.Name = "m_operandBox";
            this.m_operandBox.Size = new System.Drawing.Size(160, 20);
            this.m_operandBox.TabIndex = 10;
            this.m_operandBox.Text = "";
            this.m_operandBox.TextChanged += new System.EventHandler(this.OnOperandChanged);
            // 
            // VariableList_ComboBox
            // 
            this.VariableList_ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.VariableList_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VariableList_ComboBox.Location = new System.Drawing.Point(32, 80);
            this.VariableList_ComboBox.Name = "VariableList_ComboBox";
            this.VariableList_ComboBox.Size = new System.Drawing.Size(240, 21);
            this.VariableList_ComboBox.Sorted = true;
            this.VariableList_ComboBox.TabIndex = 21;
            this.VariableList_ComboBox.Text = "comboBox1";
            this.VariableList_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperandChanged);
            // 
            // ValueOf_label
            // 
            this.ValueOf_label.Location = new System.Drawing.Point(112, 48);
            this.ValueOf_label.Name = "ValueOf_label";
            this.ValueOf_label.Size = new System.Drawing.Size(64, 23);
            this.ValueOf_label.TabIndex = 20;
            this.ValueOf_label.Text = "the value of";
            this.ValueOf_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CompareOperation_ComboBox
            // 
            this.CompareOperation_ComboBox.Items.AddRange(new object[] {
                                                                           "=",
                                                                           "!="});
            this.CompareOperation_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CompareOperation_ComboBox.Location = new System.Drawing.Point(56, 48);
            this.CompareOperation_ComboBox.Name = "CompareOperation_ComboBox";
            this.CompareOperation_ComboBox.Size = new System.Drawing.Size(48, 21);
            this.CompareOperation_ComboBox.TabIndex = 19;
            this.CompareOperation_ComboBox.Text = "-";
            this.CompareOperation_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
            // 
            // Variable_RadioButton
            // 
            this.Variable_RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Variable_RadioButton.Location = new System.Drawing.Point(16, 48);
            this.Variable_RadioButton.Name = "Variable_RadioButton";
            this.Variable_RadioButton.Size = new System.Drawing.Size(40, 24);
            this.Variable_RadioButton.TabIndex = 18;
            this.Variable_RadioButton.Tag = "VARIABLE";
            this.Variable_RadioButton.Text = "Is";
            this.Variable_RadioButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // StringConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.VariableList_ComboBox);
            this.Controls.Add(this.ValueOf_label);
            this.Controls.Add(this.CompareOperation_ComboBox);
            this.Controls.Add(this.Variable_RadioButton);
            this.Controls.Add(this.m_operandBox);
            this.Controls.Add(this.m_operatorsCombo);
            this.Controls.Add(this.m_operatorButton);
            this.Name = "StringConditionalsControl";
            this.Size = new System.Drawing.Size(280, 136);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
        #endregion

        #region private methods
        /// <summary>
        /// Rebuilds both outputs from scratch on every call, reading m_CheckType, the selected
        /// CompareOperation and the operand widgets, so any handler can call it in any order.
        /// </summary>
        private void UpdateCodeItem()
        {
            if( m_IsLoaded )
            {
                string funcInfo = "";
                string xml = "";

                // Remember the focused control so that it can be restored afterwards
                System.Windows.Forms.Control currentActiveControl = ActiveControl;

                // Both rows are disabled here and only the active one is turned back on in its
                // case, which leaves the inactive row disabled whatever the previous mode was.
                ConstantBoxesEnabled = false;
                VariableBoxesEnabled = false;
                CompareOperation compOp = null;

                // set up the xml writer
                StringWriter stringWriter = new StringWriter();
                XmlTextWriter xmlWriter = new XmlTextWriter( stringWriter );
                // XmlTextWriter needs every attribute before any child content, which is why each
                // case writes the name attribute before its param elements.
                xmlWriter.WriteStartElement("deviceconditional");
                xmlWriter.WriteAttributeString("owneridtype", "variable");
                xmlWriter.WriteAttributeString("owneriditem", m_variable.VariableID.ToString() );

                switch( m_CheckType )
                {
                    case CheckAgainst.CONSTANT:
                    {
                        ConstantBoxesEnabled = true;

                        compOp = m_operatorsCombo.SelectedItem as CompareOperation;
                        // Doubled braces keep {VNAME} literal in the output. For If on device 5,
                        // variable 7 and text abc, this yields #!"If {VNAME} D
                        // abc";VNAME="VNAME:5,7", where D is the operation's DescriptionStr.
                        funcInfo = string.Format( "#!\"{0} {{VNAME}} {3} {4}\";VNAME=\"VNAME:{1},{2}\"",
                                                    ConditionalString, m_variable.DeviceID, 
                                                    m_variable.VariableID, compOp.DescriptionStr, m_operandBox.Text );

                        xmlWriter.WriteAttributeString( "name", compOp.XmlStr );
                        xmlWriter.WriteStartElement( "param" );
                            xmlWriter.WriteAttributeString( "name", "value");
                            xmlWriter.WriteAttributeString( "type", "string");
                            // The typed text is written as element content, so the writer escapes
                            // characters such as < and &.
                            xmlWriter.WriteString( m_operandBox.Text );
                        xmlWriter.WriteEndElement();

                        break;
                    }

                    case CheckAgainst.VARIABLE:
                    {
                        VariableBoxesEnabled = true;
                        compOp = CompareOperation_ComboBox.SelectedItem as CompareOperation;
                        // OnLoad selects the first entry, and when the list is empty it disables
                        // the Variable radio, so the user cannot switch to this case without a
                        // selection.
                        Variable checkVariable = VariableList_ComboBox.SelectedItem as Variable;

                        // With the compared variable on device 2 as ID 4, this yields #!"If
                        // {VNAME} is D the value in
                        // {COMP_VNAME}";VNAME="VNAME:5,7";COMP_VNAME="VNAME:2,4".
                        funcInfo = string.Format( "#!\"{0} {{VNAME}} is {3} the value in {{COMP_VNAME}}\";VNAME=\"VNAME:{1},{2}\";COMP_VNAME=\"VNAME:{4},{5}\"",
                            ConditionalString, m_variable.DeviceID, m_variable.VariableID, compOp.DescriptionStr, checkVariable.DeviceID, checkVariable.VariableID );

                        xmlWriter.WriteAttributeString( "name", compOp.XmlStr );
                        
                        // The compared variable is described by three params: an empty variable
                        // marker, then its device ID and variable ID as int text.
                        xmlWriter.WriteStartElement( "param" );
                            xmlWriter.WriteAttributeString( "name", "variable");
                            xmlWriter.WriteAttributeString( "type", "string");
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement( "param" );
                            xmlWriter.WriteAttributeString( "name", "deviceid");
                            xmlWriter.WriteAttributeString( "type", "int");
                            xmlWriter.WriteString( checkVariable.DeviceID.ToString() );
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement( "param" );
                            xmlWriter.WriteAttributeString( "name", "variableid");
                            xmlWriter.WriteAttributeString( "type", "int");
                            xmlWriter.WriteString( checkVariable.VariableID.ToString() );
                        xmlWriter.WriteEndElement();

                        break;
                    }
                }

                xmlWriter.WriteEndElement();
                // Closing flushes the writer, so the StringWriter holds the complete element
                // before ToString reads it.
                xmlWriter.Close();

                xml = stringWriter.ToString();

                if (CodeItemChanged != null)
                {
                    CodeItemChanged( m_type, funcInfo, xml );
                }

                // Restore the focus
                ActiveControl = currentActiveControl;
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Write-only switch for the operator combo and text box; the radio button stays enabled so
        /// the user can switch back to this row.
        /// </summary>
        private bool ConstantBoxesEnabled
        {
            set
            {
                m_operatorsCombo.Enabled = value;
                m_operandBox.Enabled = value;
            }
        }

        /// <summary>
        /// Write-only switch for the variable row; Variable_RadioButton is not touched here and is
        /// only disabled by OnLoad when there is nothing to compare with.
        /// </summary>
        private bool VariableBoxesEnabled
        {
            set
            {
                CompareOperation_ComboBox.Enabled = value;
                ValueOf_label.Enabled = value;
                VariableList_ComboBox.Enabled = value;
            }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Both combo boxes are filled before m_IsLoaded is set, so the SelectedIndex changes this
        /// causes emit nothing; the single UpdateCodeItem call at the end gives the first result.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        { 
            FillComparisonComboBox( m_operatorsCombo );
            FillComparisonComboBox( CompareOperation_ComboBox );

            // Populate list of variables
            ArrayList viable_variables = C4System.Instance.VariableManager.GetVariablesOfType( VariableType.VARIABLE, true );

            if( viable_variables.Count > 0 )
            {
                foreach( Variable var in viable_variables )
                {
                    VariableList_ComboBox.Items.Add( var );
                }
            }

            // Select one by default
            if( VariableList_ComboBox.Items.Count > 0 )
            {
                // The list is sorted, so this picks the first variable in sorted order, not the
                // manager's order.
                VariableList_ComboBox.SelectedIndex = 0;
            }
            else // Can't pick -variable to compare to.  Disable the controls
            {
                VariableList_ComboBox.Enabled = false;
                Variable_RadioButton.Enabled = false;
            }

            m_IsLoaded = true;
            this.UpdateCodeItem();
        }

        /// <summary>
        /// Both the button being cleared and the button being set raise this event; each call takes
        /// the mode from that sender's Tag and emits again.
        /// </summary>
        private void OnRadioCheckChanged(object sender, System.EventArgs e)
        {
        	// We should have two radio buttons.  If one is checked, we're using that one to compare against.
            if( sender is RadioButton )
            {
                RadioButton radioButton = sender as RadioButton;

                // Tag text must match CONSTANT or VARIABLE exactly; any other Tag leaves the mode
                // unchanged but still emits.
                switch( radioButton.Tag.ToString() )
                {
                    case "CONSTANT":
                    {
                        m_CheckType = CheckAgainst.CONSTANT;
                        break;
                    }

                    case "VARIABLE":
                    {
                        m_CheckType = CheckAgainst.VARIABLE;
                        break;
                    }
                }

                this.UpdateCodeItem();
            }
        }

        private void OnOperatorChanged(object sender, System.EventArgs e)
        {
        	this.UpdateCodeItem();
        }

        private void OnOperandChanged(object sender, System.EventArgs e)
        {
            this.UpdateCodeItem();
        }
        #endregion


        private void CompareOperation_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        	UpdateCodeItem();
        }

        private void VariableList_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        /// <summary>
        /// Conditional gives If and every other CodeItemType gives While; it becomes the first word
        /// of the display text.
        /// </summary>
        private string ConditionalString
        {
            get
            {
                return ( m_type == CodeItemType.Conditional )? "If" : "While";
            }
        }

        /// <summary>
        /// Replaces the designer's plain = and != strings with the shared CompareEqual and
        /// CompareNotEqual items, which UpdateCodeItem reads back as CompareOperation.
        /// </summary>
        private void FillComparisonComboBox( ComboBox CurComboBox )
        {
            CurComboBox.Items.Clear();
            CurComboBox.Items.Add( CompareEqual );
            CurComboBox.Items.Add( CompareNotEqual );

            // Selecting index 0 gives each combo an operation before the first UpdateCodeItem
            // runs, with CompareEqual as the default.
            CurComboBox.SelectedIndex = 0;
        }

    }
}
