/*
 * Lets the user build an If or While test that compares a room-valued variable with either a fixed
 * room or another room variable. It reports the result through CodeItemChanged as a display string
 * plus an XML fragment. The constructor fills the room list, and the Load handler fills both
 * operator lists and the variable list before setting m_IsLoaded and building the first result.
 * Every later radio or list change goes to UpdateCodeItem, which rebuilds both outputs from the
 * current control state and re-enables only the input group for the active mode.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Programming
{
	public class RoomConditionalsControl : UserControl, ICodeItemControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Variable under test; its ID becomes the owneriditem attribute and its name appears in
		/// the display string.
		/// </summary>
		private Variable m_variable = null;
		private ComboBox VariableList_ComboBox;
		private Label ValueOf_label;
		private ComboBox CompareOperation_ComboBox;
		private RadioButton Variable_RadioButton;
		private ComboBox m_operandBox;
		private ComboBox m_operatorsCombo;
		private RadioButton m_operatorButton;

		/// <summary>
		/// Item type supplied by the caller, passed back unchanged with every CodeItemChanged
		/// event.
		/// </summary>
		private CodeItemType m_type;
		private CheckAgainst m_CheckType = CheckAgainst.DEFAULT;
		/// <summary>
		/// Stays false until the Load handler has filled every list, so the selection changes made
		/// while filling them produce no partial results.
		/// </summary>
		private bool m_IsLoaded = false;

		private enum CheckAgainst
		{
			CONSTANT = 0,
			VARIABLE,
			/// <summary>
			/// DEFAULT shares CONSTANT's value, so m_CheckType starts in constant mode.
			/// </summary>
			DEFAULT = CONSTANT
		};

		public event CodeItemChangedEventHandler CodeItemChanged;

		public RoomConditionalsControl(Variable variable, CodeItemType type)
		{
			m_variable = variable;
			this.InitializeComponent();

			// Populate the room combo box
			ArrayList RoomList = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
			// Rooms are ordered by their ToString text before binding.
			RoomList.Sort(new RoomItemComparer());
			m_operandBox.DataSource = RoomList;
			// Setting SelectedIndex raises OnOperandSelectedIndexChanged, which has no effect here
			// because m_IsLoaded is still false.
			if (m_operandBox.Items.Count > 0)
				m_operandBox.SelectedIndex = 0;

			// The CheckedChanged this raises is likewise ignored until Load has run.
			m_operatorButton.Checked = true;
			m_CheckType = CheckAgainst.CONSTANT;
			m_type = type;
		}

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

		private string ConditionalString
		{
			get
			{
				if (m_type != CodeItemType.Conditional)
					return "While";
				else
					return "If";
			}
		}

		private void FillComparisonComboBox(ComboBox CurComboBox)
		{
			// Populate the comparison combo box
			CurComboBox.Items.Clear();

			// Replaces the designer's plain "=" and "!=" strings with CompareOperation objects,
			// because UpdateCodeItem casts SelectedItem to that type.
			CurComboBox.Items.Add(CodeItemCommon.CompareEqual);
			CurComboBox.Items.Add(CodeItemCommon.CompareNotEqual);
			// Set the default selection
			CurComboBox.SelectedIndex = 0;
		}

		private void UpdateCodeItem()
		{

			// Create the xml
			if (m_IsLoaded)
			{
				string args = "";
				string xml = "";

                // Both groups are disabled first, and the switch below re-enables only the group
                // for the current mode.
                this.ConstantBoxesEnabled = false;
                this.VariableBoxesEnabled = false;

                CodeItemCommon.CompareOperation outputOperator = null;

				StringWriter xmlText = new StringWriter();
				XmlTextWriter xmlCode = new XmlTextWriter(xmlText);

				xmlCode.WriteStartElement("deviceconditional");
				xmlCode.WriteAttributeString("owneridtype", "variable");
				xmlCode.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

				switch (m_CheckType)
				{
					case CheckAgainst.CONSTANT:
						this.ConstantBoxesEnabled = true;
                        outputOperator = m_operatorsCombo.SelectedItem as CodeItemCommon.CompareOperation;
						Room selRoom = m_operandBox.SelectedValue as Room;
						// With no room selected nothing is emitted, and the listener keeps the
						// previous result.
						if (selRoom == null)
							return;
						// With m_type Conditional, a variable named Var1 and room ID 5, this gives
						// #!"If NAME->Var1 is <DescriptionStr> {RNAME}";RNAME="RNAME:5"; the
						// doubled braces become single braces.
						args = String.Format(@"#!""{0} NAME->{1} is {2} {{RNAME}}"";RNAME=""RNAME:{3}""", ConditionalString, m_variable.Name, outputOperator.DescriptionStr, selRoom.ID);

						// The name attribute must be written before the param child starts,
						// because the writer cannot add attributes to an element once its content
						// has begun.
						xmlCode.WriteAttributeString("name", outputOperator.XmlStr);

						xmlCode.WriteStartElement("param");
						xmlCode.WriteAttributeString("name", "value");
						xmlCode.WriteAttributeString("type", "int");
						xmlCode.WriteString(selRoom.ID.ToString());
						xmlCode.WriteEndElement();
						break;
					case CheckAgainst.VARIABLE:
						this.VariableBoxesEnabled = true;
                        outputOperator = CompareOperation_ComboBox.SelectedItem as CodeItemCommon.CompareOperation;
						Variable vItem = VariableList_ComboBox.SelectedItem as Variable;
						// The compared variable is identified by device ID and variable ID; device
						// 3 and variable 12 give VNAME="VNAME:3,12".
						args = String.Format(@"#!""{0} NAME->{1} is {2} the value in {{VNAME}}"";VNAME=""VNAME:{3},{4}""", ConditionalString, m_variable.Name, outputOperator.DescriptionStr, vItem.DeviceID, vItem.VariableID);

						xmlCode.WriteAttributeString("name", outputOperator.XmlStr);

						// The variable param is written empty; the identifying values travel in
						// the deviceid and variableid params that follow.
						xmlCode.WriteStartElement("param");
						xmlCode.WriteAttributeString("name", "variable");
						xmlCode.WriteAttributeString("type", "int");
						xmlCode.WriteEndElement();

						xmlCode.WriteStartElement("param");
						xmlCode.WriteAttributeString("name", "deviceid");
						xmlCode.WriteAttributeString("type", "int");
						xmlCode.WriteString(vItem.DeviceID.ToString());
						xmlCode.WriteEndElement();

						xmlCode.WriteStartElement("param");
						xmlCode.WriteAttributeString("name", "variableid");
						xmlCode.WriteAttributeString("type", "int");
						xmlCode.WriteString(vItem.VariableID.ToString());
						xmlCode.WriteEndElement();
						break;
				}

				// Closes deviceconditional, and closing the writer flushes everything into xmlText
				// before it is read.
				xmlCode.WriteEndElement();
				xmlCode.Close();

				xml = xmlText.ToString();

				if (CodeItemChanged != null)
				{
					CodeItemChanged(m_type, args, xml);
				}
			}
		}

		// UI event handlers
		private void RoomConditionalsControl_Load(object sender, EventArgs e)
		{
			// Both operator lists are refilled before m_IsLoaded is set, so their SelectedIndex
			// changes raise no events.
			FillComparisonComboBox(m_operatorsCombo);
			FillComparisonComboBox(CompareOperation_ComboBox);

			ArrayList RoomVariables = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.ROOM, true);
			if (RoomVariables.Count > 0)
			{
				foreach (Variable curRoomVariable in RoomVariables)
				{
					VariableList_ComboBox.Items.Add(curRoomVariable);
				}
			}
			if (VariableList_ComboBox.Items.Count > 0)
			{
				VariableList_ComboBox.SelectedIndex = 0;
			}
			else
			{
				// With no room variables the variable mode cannot be chosen, so the control stays
				// in constant mode.
				VariableList_ComboBox.Enabled = false;
				Variable_RadioButton.Enabled = false;
			}

			// Set last so that the single call below emits the first complete result.
			m_IsLoaded = true;
			this.UpdateCodeItem();
		}

		private void OnRadioCheckChanged(object sender, EventArgs e)
		{
			RadioButton curButton = sender as RadioButton;

			if (curButton != null)
			{
				// Both radio buttons share this handler; the Tag strings CONSTANT and VARIABLE
				// pick the mode, and any other tag keeps the mode but still rebuilds.
				switch (curButton.Tag.ToString())
				{
					case "CONSTANT":
						m_CheckType = CheckAgainst.CONSTANT;
						break;
					case "VARIABLE":
						m_CheckType = CheckAgainst.VARIABLE;
						break;
				}
				this.UpdateCodeItem();
			}
		}
		private void OnOperatorSelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateCodeItem();
		}

		private void OnOperandSelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateCodeItem();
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

		#region Designer Generated Code
		private void InitializeComponent()
		{
            this.VariableList_ComboBox = new System.Windows.Forms.ComboBox();
            this.ValueOf_label = new System.Windows.Forms.Label();
            this.CompareOperation_ComboBox = new System.Windows.Forms.ComboBox();
            this.Variable_RadioButton = new System.Windows.Forms.RadioButton();
            this.m_operandBox = new System.Windows.Forms.ComboBox();
            this.m_operatorsCombo = new System.Windows.Forms.ComboBox();
            this.m_operatorButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // VariableList_ComboBox
            // 
            this.VariableList_ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.VariableList_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VariableList_ComboBox.Location = new System.Drawing.Point(32, 80);
            this.VariableList_ComboBox.Name = "VariableList_ComboBox";
            this.VariableList_ComboBox.Size = new System.Drawing.Size(264, 21);
            this.VariableList_ComboBox.Sorted = true;
            this.VariableList_ComboBox.TabIndex = 32;
            this.VariableList_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperandSelectedIndexChanged);
            // 
            // ValueOf_label
            // 
            this.ValueOf_label.Location = new System.Drawing.Point(112, 48);
            this.ValueOf_label.Name = "ValueOf_label";
            this.ValueOf_label.Size = new System.Drawing.Size(64, 23);
            this.ValueOf_label.TabIndex = 31;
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
            this.CompareOperation_ComboBox.TabIndex = 30;
            this.CompareOperation_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperatorSelectedIndexChanged);
            // 
            // Variable_RadioButton
            // 
            this.Variable_RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Variable_RadioButton.Location = new System.Drawing.Point(16, 48);
            this.Variable_RadioButton.Name = "Variable_RadioButton";
            this.Variable_RadioButton.Size = new System.Drawing.Size(40, 24);
            this.Variable_RadioButton.TabIndex = 29;
            this.Variable_RadioButton.Tag = "VARIABLE";
            this.Variable_RadioButton.Text = "Is";
            this.Variable_RadioButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // m_operandBox
            // 
            this.m_operandBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_operandBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_operandBox.ItemHeight = 13;
            this.m_operandBox.Location = new System.Drawing.Point(112, 14);
            this.m_operandBox.MaxDropDownItems = 20;
            this.m_operandBox.Name = "m_operandBox";
            this.m_operandBox.Size = new System.Drawing.Size(184, 21);
            this.m_operandBox.TabIndex = 28;
            this.m_operandBox.SelectedIndexChanged += new System.EventHandler(this.OnOperandSelectedIndexChanged);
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
            this.m_operatorsCombo.TabIndex = 27;
            this.m_operatorsCombo.SelectedIndexChanged += new System.EventHandler(this.OnOperatorSelectedIndexChanged);
            // 
            // m_operatorButton
            // 
            this.m_operatorButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_operatorButton.Location = new System.Drawing.Point(16, 16);
            this.m_operatorButton.Name = "m_operatorButton";
            this.m_operatorButton.Size = new System.Drawing.Size(40, 24);
            this.m_operatorButton.TabIndex = 26;
            this.m_operatorButton.Tag = "CONSTANT";
            this.m_operatorButton.Text = "Is";
            this.m_operatorButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
            // 
            // RoomConditionalsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.VariableList_ComboBox);
            this.Controls.Add(this.ValueOf_label);
            this.Controls.Add(this.CompareOperation_ComboBox);
            this.Controls.Add(this.Variable_RadioButton);
            this.Controls.Add(this.m_operandBox);
            this.Controls.Add(this.m_operatorsCombo);
            this.Controls.Add(this.m_operatorButton);
            this.Name = "RoomConditionalsControl";
            this.Size = new System.Drawing.Size(304, 128);
            this.Load += new System.EventHandler(this.RoomConditionalsControl_Load);
            this.ResumeLayout(false);

		}
		#endregion

		#region RoomItemComparer
		private class RoomItemComparer : IComparer
		{
			#region IComparer Members

			/// <summary>
			/// Compares the ToString texts with String.Compare; if either conversion throws, as
			/// with a null argument, -1 is returned.
			/// </summary>
			public int Compare(object x, object y)
			{
				int compareValue = -1;
				try
				{
					compareValue = String.Compare(x.ToString(), y.ToString());
				}
				catch (Exception)
				{
				}
				return compareValue;
			}

			#endregion
		}
		#endregion
	}
}
