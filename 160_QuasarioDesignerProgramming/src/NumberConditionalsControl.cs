/*
 * Edits a numeric condition on one variable. The variable is compared either with a constant from
 * the number box or with the value of another variable chosen from a list. Each change is reported
 * as display text plus an XML fragment through CodeItemChanged. The radio buttons set m_CheckType,
 * and every control change goes to UpdateCodeItem, which rebuilds both outputs from scratch.
 * OnLoad must run first: it fills the combo boxes and then sets m_IsLoaded, and until then
 * UpdateCodeItem does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for NumberConditionalsControl.
	/// </summary>
	public class NumberConditionalsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.ICodeItemControl
	{
		#region Private Declarations

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox m_operatorsCombo;
		private System.Windows.Forms.RadioButton m_operatorButton;
		private System.Windows.Forms.NumericUpDown m_operandBox;
        private System.Windows.Forms.ComboBox VariableList_ComboBox;
        private System.Windows.Forms.Label ValueOf_label;
        private System.Windows.Forms.ComboBox CompareOperation_ComboBox;
        private System.Windows.Forms.RadioButton Variable_RadioButton;
		/// <summary>
		/// Variable the condition tests; its DeviceID and VariableID go into both the display text
		/// and the XML owner attribute.
		/// </summary>
		private Quasario.Client.Variable m_variable;
		/// <summary>
		/// Chooses If or While wording through ConditionalString and is passed back unchanged as
		/// the item type in CodeItemChanged.
		/// </summary>
		private Quasario.Designer.Interfaces.CodeItemType m_type;

		/// <summary>
		/// DEFAULT shares the value 0 with CONSTANT, so a zero-initialised field means comparison
		/// against a constant.
		/// </summary>
		private enum CheckAgainst {CONSTANT = 0, VARIABLE = 1, DEFAULT = 0};
		private CheckAgainst m_CheckType;
		/// <summary>
		/// Stays false until the end of OnLoad, so the change events raised while the constructor
		/// and OnLoad set up the controls produce no CodeItemChanged.
		/// </summary>
		private bool m_IsLoaded;

		#endregion

		#region Event

		public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;

		#endregion

		#region Constructors

		public NumberConditionalsControl(Quasario.Client.Variable variable, Quasario.Designer.Interfaces.CodeItemType type)
		{
			m_variable = variable;
			InitializeComponent();
			// Checking this raises OnRadioCheckChanged, but UpdateCodeItem returns early because
			// m_IsLoaded is still false.
			m_operatorButton.Checked = true;
			m_CheckType = CheckAgainst.CONSTANT;
			m_type = type;
		}

		#endregion

		#region Dispose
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

		#endregion

		#region Windows Form Designer generated code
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
            this.VariableList_ComboBox.Text = "comboBox1";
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
            this.CompareOperation_ComboBox.Text = "-";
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
            // NumberConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.VariableList_ComboBox);
            this.Controls.Add(this.ValueOf_label);
            this.Controls.Add(this.CompareOperation_ComboBox);
            this.Controls.Add(this.Variable_RadioButton);
            this.Controls.Add(this.m_operandBox);
            this.Controls.Add(this.m_operatorsCombo);
            this.Controls.Add(this.m_operatorButton);
            this.Name = "NumberConditionalsControl";
            this.Size = new System.Drawing.Size(352, 168);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_operandBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Implementation

		private void UpdateCodeItem()
		{
			if( m_IsLoaded )
			{
				string codeItemText = "";
				string xmlData = "";
				// Both groups are switched off first and the switch turns one back on, so only the
				// inputs for the current mode stay enabled.
				ConstantBoxesEnabled = false;
				VariableBoxesEnabled = false;
				Quasario.Designer.Controls.CodeItemCommon.CompareOperation comparison = null;

				StringWriter sw = new StringWriter();
				XmlTextWriter xwrite = new XmlTextWriter( sw );
				xwrite.WriteStartElement ("deviceconditional");
				xwrite.WriteAttributeString("owneridtype", "variable");
				xwrite.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());
				// The name attribute is written inside each case before any param element is
				// started, because XmlTextWriter accepts attributes only on the element still
				// open.
				switch( m_CheckType )
				{
					case CheckAgainst.CONSTANT:
						ConstantBoxesEnabled = true;

						// After OnLoad this combo holds the CompareOperation objects added by
						// FillComparisonComboBox, so the cast yields DescriptionStr and XmlStr.
						comparison = m_operatorsCombo.SelectedItem as Quasario.Designer.Controls.CodeItemCommon.CompareOperation;
						// Doubled braces emit literal braces: for an If item on device 5, variable
						// 12 and operand 3 this gives #!"If {VNAME} <description>
						// 3";VNAME="VNAME:5,12".
						codeItemText = string.Format( "#!\"{0} {{VNAME}} {3} {4}\";VNAME=\"VNAME:{1},{2}\"", ConditionalString,
							m_variable.DeviceID, m_variable.VariableID, comparison.DescriptionStr, m_operandBox.Value);
						xwrite.WriteAttributeString("name", comparison.XmlStr);
						xwrite.WriteStartElement("param");
						xwrite.WriteAttributeString("name", "value");
						xwrite.WriteAttributeString("type", "int");
						// With operand 3 this writes <param name="value" type="int">3</param>
						// inside the deviceconditional element.
						xwrite.WriteString( m_operandBox.Value.ToString() );
						xwrite.WriteEndElement();
						break;

					case CheckAgainst.VARIABLE:
						VariableBoxesEnabled = true;

						comparison = CompareOperation_ComboBox.SelectedItem as Quasario.Designer.Controls.CodeItemCommon.CompareOperation;
						Quasario.Client.Variable varItem = VariableList_ComboBox.SelectedItem as Quasario.Client.Variable;
						codeItemText = string.Format( "#!\"{0} {{VNAME}} is {3} the value in {{COMP_VNAME}}\";VNAME=\"VNAME:{1},{2}\";COMP_VNAME=\"VNAME:{4},{5}\"", ConditionalString,
							m_variable.DeviceID, m_variable.VariableID, comparison.DescriptionStr, varItem.DeviceID, varItem.VariableID);
						xwrite.WriteAttributeString("name", comparison.XmlStr);
						// The variable param stays empty; the compared variable is identified by
						// the deviceid and variableid params written after it.
						xwrite.WriteStartElement("param");
						xwrite.WriteAttributeString("name", "variable");
						xwrite.WriteAttributeString("type", "int");
						xwrite.WriteEndElement();
						xwrite.WriteStartElement("param");
						xwrite.WriteAttributeString("name", "deviceid");
						xwrite.WriteAttributeString("type", "int");
						xwrite.WriteString( varItem.DeviceID.ToString() );
						xwrite.WriteEndElement();
						xwrite.WriteStartElement("param");
						xwrite.WriteAttributeString("name", "variableid");
						xwrite.WriteAttributeString("type", "int");
						xwrite.WriteString( varItem.VariableID.ToString() );
						xwrite.WriteEndElement();
						break;
				}
				xwrite.WriteEndElement();
				// Closing flushes the writer, so the StringWriter holds the whole element before
				// ToString reads it.
				xwrite.Close();

				xmlData = sw.ToString();

				if( CodeItemChanged != null )
					CodeItemChanged( this.m_type, codeItemText, xmlData );
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Set up the comparison comboboxes.
			FillComparisonComboBox( m_operatorsCombo );
			FillComparisonComboBox( CompareOperation_ComboBox );

			// fill the variable list combo box with all the variables of type 'variable'
			System.Collections.ArrayList vars = Quasario.Client.C4System.Instance.VariableManager.GetVariablesOfType(Quasario.Client.VariableType.VARIABLE_VARIABLE, true);
            if (vars.Count > 0)
            {
                foreach (Quasario.Client.Variable var in vars)
                    VariableList_ComboBox.Items.Add(var);
            }
            // we need to set the selected index automatically, so we have the proper data passed when the codeitem is created
			if( VariableList_ComboBox.Items.Count > 0 )
			{
				VariableList_ComboBox.SelectedIndex = 0;
			}
			else
			{
				// With no variables to compare against, the variable mode cannot be chosen from
				// the control.
				VariableList_ComboBox.Enabled = false;
				Variable_RadioButton.Enabled = false;
			}
			// Set only after the lists are filled and preselected, so those SelectedIndex changes
			// do not each raise CodeItemChanged; the call below emits the first item.
			m_IsLoaded = true;
			UpdateCodeItem();
		}

		/// <summary>
		/// Write-only switches that UpdateCodeItem uses to enable one group of inputs per mode.
		/// </summary>
		private bool ConstantBoxesEnabled
		{
			set
			{
				m_operatorsCombo.Enabled = value;
				m_operandBox.Enabled = value;
			}
		}

		private bool VariableBoxesEnabled
		{
			set
			{
				CompareOperation_ComboBox.Enabled = value;
				ValueOf_label.Enabled = value;
				VariableList_ComboBox.Enabled = value;
			}
		}

		private void OnRadioCheckChanged(object sender, EventArgs e)
		{
			RadioButton button = sender as RadioButton;
			if( button != null )
			{
				// The mode comes from the Tag the designer gives each radio button; any other tag
				// leaves m_CheckType unchanged but still rebuilds the item.
				switch( button.Tag.ToString() )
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


        private void CompareOperation_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }

        private void VariableList_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCodeItem();
        }


		/// <summary>
		/// Conditional items read If; every other CodeItemType reads While.
		/// </summary>
		private string ConditionalString { get { return m_type == Quasario.Designer.Interfaces.CodeItemType.Conditional ? "If" : "While"; } }

		
		// creates all the 'Comparison' items that go in the comparison list
		private void FillComparisonComboBox( ComboBox CurComboBox )
		{
			// Clearing drops the designer's string items, so the list holds only the six
			// CompareOperation objects that UpdateCodeItem casts to.
			CurComboBox.Items.Clear();
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareEqual);
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareNotEqual);
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareLessThan);
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareLessThanEqual);
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareGreaterThan);
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareGreaterThanEqual);
			// Preselecting the first entry gives UpdateCodeItem a comparison to read as soon as
			// the control is loaded.
			CurComboBox.SelectedIndex = 0;
		}

		#endregion
	}
}
