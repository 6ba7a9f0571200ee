/*
 * Edits a condition on a floating-point variable for an If or While code item. The variable is
 * compared either with a constant typed into a numeric box or with another floating-point variable
 * picked from a list. The Load event, radio switches and operator and operand changes all call
 * UpdateCodeItem, which rebuilds a templated display text and a deviceconditional XML fragment and
 * hands both to CodeItemChanged listeners. m_CheckType, set from the radio buttons' Tag strings,
 * decides which row is read and enabled. Nothing is produced until OnLoad has filled the combos
 * and set m_IsLoaded.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for FloatConditionalsControl.
	/// </summary>
	public class FloatConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
        /// <summary>
        /// Values match the Tag strings "CONSTANT" and "VARIABLE" on the two radio buttons, which
        /// OnRadioCheckChanged maps onto this enum.
        /// </summary>
        private enum CheckAgainst { CONSTANT = 0, VARIABLE = 1, DEFAULT = 0 };

        private System.ComponentModel.Container components;
        private System.Windows.Forms.ComboBox m_operatorsCombo = null;
        private System.Windows.Forms.RadioButton m_operatorButton = null;
        private System.Windows.Forms.NumericUpDown m_operandBox = null;
        private System.Windows.Forms.ComboBox VariableList_ComboBox;
        private System.Windows.Forms.Label ValueOf_label;
        private System.Windows.Forms.ComboBox CompareOperation_ComboBox;
        private System.Windows.Forms.RadioButton Variable_RadioButton;
        /// <summary>
        /// The variable being tested; its DeviceID and VariableID fill the VNAME placeholder, and
        /// its VariableID fills the owneriditem attribute.
        /// </summary>
        private Quasario.Client.Variable m_variable = null;
        /// <summary>
        /// Passed unchanged to CodeItemChanged, and read by ConditionalString to choose between
        /// "If" and "While".
        /// </summary>
        private CodeItemType m_type; // event, if, while
        private CheckAgainst m_CheckType = CheckAgainst.CONSTANT;

        /// <summary>
        /// Gate for UpdateCodeItem: events raised while the form is built and the combos are filled
        /// would otherwise read lists that are not yet populated.
        /// </summary>
        private bool m_IsLoaded = false;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public FloatConditionalsControl(Client.Variable variable, CodeItemType type)
		{
            m_variable = variable;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // Checking this raises OnRadioCheckChanged at once, but UpdateCodeItem ignores that
            // call because m_IsLoaded is still false.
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
            this.m_operatorButton = new System.Windows.Forms.RadioButton();
            this.m_operatorsCombo = new System.Windows.Forms.ComboBox();
            this.m_operandBox = new System.Windows.Forms.NumericUpDown();
            this.VariableList_ComboBox = new System.Windows.Forms.ComboBox();
            this.ValueOf_label = new System.Windows.Forms.Label();
            this.CompareOperation_ComboBox = new System.Windows.Forms.ComboBox();
            this.Variable_RadioButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_operandBox)).BeginInit();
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
            ">",
            "<",
            ">=",
            "<=",
            "!="});
            this.m_operatorsCombo.Location = new System.Drawing.Point(56, 16);
            this.m_operatorsCombo.Name = "m_operatorsCombo";
            this.m_operatorsCombo.Size = new System.Drawing.Size(48, 21);
            this.m_operatorsCombo.TabIndex = 9;
            this.m_operatorsCombo.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
            // 
            // m_operandBox
            // 
            this.m_operandBox.DecimalPlaces = 6;
            this.m_operandBox.Location = new System.Drawing.Point(112, 16);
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
            // VariableList_ComboBox
            // 
            this.VariableList_ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VariableList_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VariableList_ComboBox.Location = new System.Drawing.Point(32, 80);
            this.VariableList_ComboBox.Name = "VariableList_ComboBox";
            this.VariableList_ComboBox.Size = new System.Drawing.Size(312, 21);
            this.VariableList_ComboBox.Sorted = true;
            this.VariableList_ComboBox.TabIndex = 17;
            this.VariableList_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperandChanged);
            // 
            // ValueOf_label
            // 
            this.ValueOf_label.Location = new System.Drawing.Point(112, 48);
            this.ValueOf_label.Name = "ValueOf_label";
            this.ValueOf_label.Size = new System.Drawing.Size(64, 23);
            this.ValueOf_label.TabIndex = 16;
            this.ValueOf_label.Text = "the value of";
            this.ValueOf_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CompareOperation_ComboBox
            // 
            this.CompareOperation_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CompareOperation_ComboBox.Items.AddRange(new object[] {
            "=",
            "!="});
            this.CompareOperation_ComboBox.Location = new System.Drawing.Point(56, 48);
            this.CompareOperation_ComboBox.Name = "CompareOperation_ComboBox";
            this.CompareOperation_ComboBox.Size = new System.Drawing.Size(48, 21);
            this.CompareOperation_ComboBox.TabIndex = 15;
            this.CompareOperation_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
            // 
            // Variable_RadioButton
            // 
            this.Variable_RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Variable_RadioButton.Location = new System.Drawing.Point(16, 48);
            this.Variable_RadioButton.Name = "Variable_RadioButton";
            this.Variable_RadioButton.Size = new System.Drawing.Size(40, 24);
            this.Variable_RadioButton.TabIndex = 14;
            this.Variable_RadioButton.Tag = "VARIABLE";
            this.Variable_RadioButton.Text = "Is";
            this.Variable_RadioButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // FloatConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.VariableList_ComboBox);
            this.Controls.Add(this.ValueOf_label);
            this.Controls.Add(this.CompareOperation_ComboBox);
            this.Controls.Add(this.Variable_RadioButton);
            this.Controls.Add(this.m_operandBox);
            this.Controls.Add(this.m_operatorsCombo);
            this.Controls.Add(this.m_operatorButton);
            this.Name = "FloatConditionalsControl";
            this.Size = new System.Drawing.Size(352, 168);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_operandBox)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Rebuilds both outputs from the current mode and inputs and raises CodeItemChanged; it
        /// returns without doing anything before OnLoad has run.
        /// </summary>
        private void UpdateCodeItem()
        {
            if (m_IsLoaded == true)
            {
                string itemText = "";
                string itemData = "";
                // turn off all input boxes
                ConstantBoxesEnabled = false;
                // Both rows are disabled first, and the switch below re-enables only the row
                // matching m_CheckType, so only the active row's inputs can be edited.
                VariableBoxesEnabled = false;
                CodeItemCommon.CompareOperation CurOper = null;
                StringWriter stream = new StringWriter();
                XmlTextWriter xml = new XmlTextWriter(stream);

                // The root carries the tested variable's id. Its name attribute is the operator's
                // XmlStr, added inside the switch, so in constant mode the fragment is
                // deviceconditional with a single param element named value holding the number.
                xml.WriteStartElement("deviceconditional");
                xml.WriteAttributeString("owneridtype", "variable");
                xml.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());
                switch (m_CheckType)
                {
                    case CheckAgainst.CONSTANT:
                        ConstantBoxesEnabled = true;
                        CurOper = m_operatorsCombo.SelectedItem as CodeItemCommon.CompareOperation;
                        // {{VNAME}} becomes a literal {VNAME} placeholder. For example, with
                        // m_type Conditional, DeviceID 3 and VariableID 7, the text starts #!"If
                        // {VNAME} and ends ;VNAME="VNAME:3,7".
                        itemText = string.Format("#!\"{0} {{VNAME}} {3} {4}\";VNAME=\"VNAME:{1},{2}\"", ConditionalString, m_variable.DeviceID, m_variable.VariableID, CurOper.DescriptionStr, m_operandBox.Value);

                        // write the XML
                        xml.WriteAttributeString("name", CurOper.XmlStr);
                        // The name attribute must be written before this child element opens,
                        // because XmlTextWriter cannot add attributes to an element once content
                        // has followed.
                        xml.WriteStartElement("param");
                        xml.WriteAttributeString("name", "value");
                        xml.WriteAttributeString("type", "floatingpoint");
                        xml.WriteString(m_operandBox.Value.ToString());
                        xml.WriteEndElement();
                        break;
                    case CheckAgainst.VARIABLE:
                        VariableBoxesEnabled = true;
                        CurOper = CompareOperation_ComboBox.SelectedItem as CodeItemCommon.CompareOperation;
                        // SelectedItem is a Variable only when the list has entries; OnLoad
                        // disables the Variable radio button when the list is empty.
                        Quasario.Client.Variable Var2 = VariableList_ComboBox.SelectedItem as Quasario.Client.Variable;
                        // Uses two placeholders, VNAME for the tested variable and COMP_VNAME for
                        // the compared one, each bound to a device and variable id pair.
                        itemText = string.Format("#!\"{0} {{VNAME}} is {3} the value in {{COMP_VNAME}}\";VNAME=\"VNAME:{1},{2}\";COMP_VNAME=\"VNAME:{4},{5}\"",
                                    ConditionalString, m_variable.DeviceID, m_variable.VariableID, CurOper.DescriptionStr,
                                    Var2.DeviceID, Var2.VariableID);

                        // write the XML
                        xml.WriteAttributeString("name", CurOper.XmlStr);
                        // This param has no text; the compared variable is identified by the
                        // deviceid and variableid params that follow.
                        xml.WriteStartElement("param");
                        xml.WriteAttributeString("name", "variable");
                        xml.WriteAttributeString("type", "floatingpoint");
                        xml.WriteEndElement();
                        xml.WriteStartElement("param");
                        xml.WriteAttributeString("name", "deviceid");
                        xml.WriteAttributeString("type", "int");
                        xml.WriteString(Var2.DeviceID.ToString());
                        xml.WriteEndElement();
                        xml.WriteStartElement("param");
                        xml.WriteAttributeString("name", "variableid");
                        xml.WriteAttributeString("type", "floatingpoint");
                        xml.WriteString(Var2.VariableID.ToString());
                        xml.WriteEndElement();
                        break;
                }
                xml.WriteEndElement();
                // Closing flushes the writer, so the StringWriter holds the complete fragment
                // before ToString reads it.
                xml.Close();
                itemData = stream.ToString();
                if (CodeItemChanged != null)
                {
                    CodeItemChanged(m_type, itemText, itemData);
                }
            }
        }
        /// <summary>
        /// Fills both operator combos, then loads the floating-point variables, and only after that
        /// enables UpdateCodeItem and produces the first output.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
		{
            // set up comparison operations
            FillComparisonComboBox(m_operatorsCombo);
            FillComparisonComboBox(CompareOperation_ComboBox);

            ArrayList VarList = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.FLOATNUM, true);
            if (VarList.Count > 0)
            {
                foreach (Client.Variable var in VarList)
                {
                    VariableList_ComboBox.Items.Add(var);
                }
            }
            // When no floating-point variables exist, the variable row and its radio button are
            // disabled so the variable mode cannot be chosen.
            if (VariableList_ComboBox.Items.Count > 0)
            {
                VariableList_ComboBox.SelectedIndex = 0;
            }
            else
            {
                VariableList_ComboBox.Enabled = false;
                Variable_RadioButton.Enabled = false;
            }

            // Setting the flag only now means any SelectedIndexChanged events raised by the fills
            // above are ignored.
            m_IsLoaded = true;
            UpdateCodeItem();
		}

        /// <summary>
        /// Write-only switch for the constant row's operator combo and numeric box.
        /// </summary>
        bool ConstantBoxesEnabled
        {
            set
            {
                m_operatorsCombo.Enabled = value;
                m_operandBox.Enabled = value;
            }
        }

        /// <summary>
        /// Write-only switch for the variable row's operator combo, its label and the variable
        /// list.
        /// </summary>
        bool VariableBoxesEnabled
        {
            set
            {
                CompareOperation_ComboBox.Enabled = value;
                ValueOf_label.Enabled = value;
                VariableList_ComboBox.Enabled = value;
            }
        }

        /// <summary>
        /// Maps the sender's Tag string to m_CheckType and regenerates the output; a Tag other than
        /// the two known strings leaves the mode unchanged.
        /// </summary>
        private void OnRadioCheckChanged(object sender, EventArgs e)
        {
            RadioButton Radio = sender as RadioButton;

            if (Radio != null)
            {
                switch ((string)Radio.Tag)
                {
                    case "CONSTANT":
                        m_CheckType = CheckAgainst.CONSTANT;
                        break;
                    case "VARIABLE":
                        m_CheckType = CheckAgainst.VARIABLE;
                        break;
                }
                UpdateCodeItem();
            }
        }
        private void OnOperatorChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }

        private void OnOperandChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }

        private void CompareOperation_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        private void VariableList_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateCodeItem();
        }

        /// <summary>
        /// Any code item type other than Conditional yields "While".
        /// </summary>
        string ConditionalString
        {
            get
            {
                if (m_type != CodeItemType.Conditional)
                    return "While";
                else
                    return "If";
            }
        }
        /// <summary>
        /// Replaces any items already in the combo with CompareOperation objects, which
        /// UpdateCodeItem casts SelectedItem to. It then selects the first one, CompareEqual.
        /// </summary>
        private void FillComparisonComboBox(System.Windows.Forms.ComboBox CurComboBox)
        {
            CurComboBox.Items.Clear();
            CurComboBox.Items.Add(CodeItemCommon.CompareEqual);
            CurComboBox.Items.Add(CodeItemCommon.CompareNotEqual);
            CurComboBox.Items.Add(CodeItemCommon.CompareLessThan);
            CurComboBox.Items.Add(CodeItemCommon.CompareLessThanEqual);
            CurComboBox.Items.Add(CodeItemCommon.CompareGreaterThan);
            CurComboBox.Items.Add(CodeItemCommon.CompareGreaterThanEqual);
            CurComboBox.SelectedIndex = 0;
        }
    }
}
