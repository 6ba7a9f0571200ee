/*
 * A WinForms control builds an If or While code item that compares a given variable either with a
 * device picked from a list or with another boolean variable. The constructor fills the device
 * list, and OnLoad fills the operator and variable lists and then sets the loaded flag. From then
 * on, each radio, operator or operand change runs UpdateCodeItem. That method enables the active
 * row, writes a deviceconditional XML fragment and a display string, and passes both to
 * CodeItemChanged subscribers. Before OnLoad, UpdateCodeItem does nothing, so selection events
 * raised while the lists are filled publish nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Quasario.Designer.Interfaces;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Lets the user compare a variable against a device or against another variable.
	/// </summary>
	public class DeviceConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		#region Members
		
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox m_operatorsCombo;
		private System.Windows.Forms.RadioButton m_operatorButton;
		private System.Windows.Forms.ComboBox m_operandBox;
		private ComboBox VariableList_ComboBox;
		private Label ValueOf_label;
		private ComboBox CompareOperation_ComboBox;
		private RadioButton Variable_RadioButton;

		private Variable m_variable                    = null;
		private CodeItemType m_type;

		private enum CheckAgainst { CONSTANT, VARIABLE, DEFAULT=CONSTANT };
		/// <summary>
		/// Chooses which row UpdateCodeItem reads: the device row (CONSTANT) or the variable row
		/// (VARIABLE).
		/// </summary>
		private CheckAgainst m_CheckType               = CheckAgainst.CONSTANT;	// by default, we'll compare against a single constant value.
		/// <summary>
		/// Stays false until OnLoad has filled every list, and UpdateCodeItem does nothing while it
		/// is false.
		/// </summary>
		bool m_IsLoaded                                = false;
		#endregion

		public DeviceConditionalsControl(Variable variable, CodeItemType type)
		{
			// This is the variable being tested; its DeviceID and VariableID appear in every
			// display string and its VariableID becomes the owner id in the XML.
			m_variable = variable;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//-----------------------------------------
			// Retrieve the devices.
			ArrayList devices = C4System.Instance.ItemManager.GetAllDevices();
			// We don't want to show protocol devices.
			ArrayList tmpDevices = devices.Clone() as ArrayList;
			// The loop walks a clone because removing from an ArrayList while enumerating that
			// same list throws InvalidOperationException.
			foreach(Device device in tmpDevices)
			{
				if(device is ProtocolDevice)
				{
					devices.Remove(device);
				}
			}

			// Sorts by the devices' ToString text, so the list shows them alphabetically by
			// display text.
			devices.Sort(new DeviceItemComparer());

			// fill the combo box in the GUI
			m_operandBox.DataSource = devices;
			if(0 < m_operandBox.Items.Count)
			{
				m_operandBox.SelectedIndex = 0;
			}
			// Checking this button raises OnRadioCheckChanged, which sets CONSTANT and calls the
			// still inactive UpdateCodeItem; the next line sets the same value directly.
			m_operatorButton.Checked = true;
			m_CheckType = CheckAgainst.CONSTANT; 
			m_type = type;

			return;
		}//DeviceConditionalsControl


		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_operatorButton = new System.Windows.Forms.RadioButton();
			this.m_operatorsCombo = new System.Windows.Forms.ComboBox();
			this.m_operandBox = new System.Windows.Forms.ComboBox();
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
			this.m_operatorsCombo.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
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
			this.m_operandBox.TabIndex = 10;
			this.m_operandBox.SelectedIndexChanged += new System.EventHandler(this.OnOperandChanged);
			// 
			// VariableList_ComboBox
			// 
			this.VariableList_ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.VariableList_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.VariableList_ComboBox.Location = new System.Drawing.Point(32, 80);
			this.VariableList_ComboBox.Name = "VariableList_ComboBox";
			this.VariableList_ComboBox.Size = new System.Drawing.Size(264, 21);
			this.VariableList_ComboBox.Sorted = true;
			this.VariableList_ComboBox.TabIndex = 25;
			this.VariableList_ComboBox.Text = "comboBox1";
			this.VariableList_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperandChanged);
			// 
			// ValueOf_label
			// 
			this.ValueOf_label.Location = new System.Drawing.Point(112, 48);
			this.ValueOf_label.Name = "ValueOf_label";
			this.ValueOf_label.Size = new System.Drawing.Size(64, 23);
			this.ValueOf_label.TabIndex = 24;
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
			this.CompareOperation_ComboBox.TabIndex = 23;
			this.CompareOperation_ComboBox.Text = "-";
			this.CompareOperation_ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOperatorChanged);
			// 
			// Variable_RadioButton
			// 
			this.Variable_RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Variable_RadioButton.Location = new System.Drawing.Point(16, 48);
			this.Variable_RadioButton.Name = "Variable_RadioButton";
			this.Variable_RadioButton.Size = new System.Drawing.Size(40, 24);
			this.Variable_RadioButton.TabIndex = 22;
			this.Variable_RadioButton.Tag = "VARIABLE";
			this.Variable_RadioButton.Text = "Is";
			this.Variable_RadioButton.CheckedChanged += new System.EventHandler(this.OnRadioCheckChanged);
			// 
			// DeviceConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.VariableList_ComboBox);
			this.Controls.Add(this.ValueOf_label);
			this.Controls.Add(this.CompareOperation_ComboBox);
			this.Controls.Add(this.Variable_RadioButton);
			this.Controls.Add(this.m_operandBox);
			this.Controls.Add(this.m_operatorsCombo);
			this.Controls.Add(this.m_operatorButton);
			this.Name = "DeviceConditionalsControl";
			this.Size = new System.Drawing.Size(304, 128);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

		//-----------------------------------------------------------------------------
		private class DeviceItemComparer : IComparer
		{
			/// <summary>
			/// Compares by ToString text with culture-aware string.Compare, so "Den" sorts before
			/// "Kitchen". If either call throws, for example on a null item, the result falls back
			/// to -1.
			/// </summary>
			public int Compare(  object x, object y  )
			{
				int CompareResult = -1;
				try
				{
					CompareResult = string.Compare(x.ToString(), y.ToString());
				}
				catch(Exception)
				{
				}
				return CompareResult;
			}//Compare
		}//DeviceItemComparer
		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------



		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		private void UpdateCodeItem()
		{
			if (m_IsLoaded)
			{
				string displayName = "";
				string conditions  = "";
		
				// Both rows are disabled first and the switch re-enables only the row matching
				// m_CheckType, so only the active comparison is editable.
				ConstantBoxesEnabled = false;
				VariableBoxesEnabled = false;
		
		
				Quasario.Designer.Controls.CodeItemCommon.CompareOperation NewCompareOp = null;
				//----------------------------
				// Write the xml.
				StringWriter stringWriter = new StringWriter();
				// The fragment is built in memory; the root element is closed and the writer
				// closed before stringWriter.ToString reads the finished text.
				XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
				xmlWriter.WriteStartElement("deviceconditional");
				xmlWriter.WriteAttributeString("owneridtype", "variable");
				xmlWriter.WriteAttributeString("owneriditem", m_variable.VariableID.ToString());

				switch(m_CheckType)
				{
					case CheckAgainst.CONSTANT:
					ConstantBoxesEnabled = true;
					NewCompareOp = m_operatorsCombo.SelectedItem as Quasario.Designer.Controls.CodeItemCommon.CompareOperation;
					// With no ValueMember set, SelectedValue is the bound Device object itself.
					// When it is null, the method returns without raising CodeItemChanged, but the
					// row enabling above has already been applied.
					Device device = m_operandBox.SelectedValue as Device;
					if (device == null)
						return;

					// Doubled braces become literal {VNAME} and {DEV} tokens. For an If item on
					// variable 3 of device 5 compared with device 12, the result is #!"If {VNAME}
					// <description> {DEV}";VNAME="VNAME:5,3";DEV="DEV:12".
					displayName = String.Format("#!\"{0} {{VNAME}} {3} {{DEV}}\";VNAME=\"VNAME:{1},{2}\";DEV=\"DEV:{4}\"",
						ConditionalString,
						m_variable.DeviceID,
						m_variable.VariableID, 
						NewCompareOp.DescriptionStr,
						device.ID);

					// The selected operator's XmlStr names the whole comparison on the root
					// element.
					xmlWriter.WriteAttributeString("name", NewCompareOp.XmlStr);
					xmlWriter.WriteStartElement("param");
					xmlWriter.WriteAttributeString("name", "value");
					xmlWriter.WriteAttributeString("type", "int");
					// The chosen device's ID is the only value carried for a device comparison.
					xmlWriter.WriteString( device.ID.ToString() );
					xmlWriter.WriteEndElement();
					break;

					case CheckAgainst.VARIABLE:
					VariableBoxesEnabled = true;
					NewCompareOp = CompareOperation_ComboBox.SelectedItem as Quasario.Designer.Controls.CodeItemCommon.CompareOperation;
					Variable comparisonVariable = VariableList_ComboBox.SelectedItem as Variable;

					// This follows the same token pattern as the device case, with COMP_VNAME
					// pointing at the second variable by its device and variable IDs.
					displayName = string.Format("#!\"{0} {{VNAME}} is {3} the value in {{COMP_VNAME}}\";VNAME=\"VNAME:{1},{2}\";COMP_VNAME=\"VNAME:{4},{5}\"",
						ConditionalString,
						m_variable.DeviceID,
						m_variable.VariableID,
						NewCompareOp.DescriptionStr,
						comparisonVariable.DeviceID,
						comparisonVariable.VariableID);

					xmlWriter.WriteAttributeString("name", NewCompareOp.XmlStr);
					xmlWriter.WriteStartElement("param");
					// The "variable" param has no text; the compared variable is identified by the
					// deviceid and variableid params that follow.
					xmlWriter.WriteAttributeString("name", "variable");
					xmlWriter.WriteAttributeString("type", "int");				
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement("param");
					xmlWriter.WriteAttributeString("name", "deviceid");
					xmlWriter.WriteAttributeString("type", "int");				
					xmlWriter.WriteString(comparisonVariable.DeviceID.ToString());				
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement("param");
					xmlWriter.WriteAttributeString("name", "variableid");
					xmlWriter.WriteAttributeString("type", "int");				
					xmlWriter.WriteString(comparisonVariable.VariableID.ToString());				
					xmlWriter.WriteEndElement();
					break;
				}
				xmlWriter.WriteEndElement();
				xmlWriter.Close();
				conditions = stringWriter.ToString();

				// The event is raised only when there is a subscriber, so the built strings are
				// otherwise discarded.
				if(CodeItemChanged != null)
				{
					// pass the updated values to the clients
					CodeItemChanged(m_type, displayName, conditions);
				}
			}
			return;


		}//UpdateCodeItem


		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		private void OnLoad(object sender, System.EventArgs e)
		{
			// This replaces the designer's plain "=" and "!=" strings with CompareOperation
			// objects. UpdateCodeItem casts SelectedItem to that type, so the strings would leave
			// NewCompareOp null.
			FillComparisonComboBox(m_operatorsCombo);  
			FillComparisonComboBox(CompareOperation_ComboBox);  

			// Only boolean variables are offered as the second operand.
			ArrayList Variables = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.BOOL, true);
			if (Variables.Count > 0)
			{
				foreach (Variable CurVar in Variables)
				{
					VariableList_ComboBox.Items.Add(CurVar);
				}
			}
			
			// The combo is Sorted, so index 0 is the alphabetically first variable. When none
			// exist, the variable option is disabled so m_CheckType cannot become VARIABLE.
			if (VariableList_ComboBox.Items.Count > 0)
				VariableList_ComboBox.SelectedIndex = 0;
			else
			{
				VariableList_ComboBox.Enabled = false;
				Variable_RadioButton.Enabled = false;
			}

			// The flag is set before the call so the initial selection is published once
			// everything is filled.
			m_IsLoaded = true;
			UpdateCodeItem();
		}

		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		private bool ConstantBoxesEnabled
		{
			set
			{
				m_operatorsCombo.Enabled = value;
				m_operandBox.Enabled     = value;
			}
		}//ConstantBoxesEnabled
		//-----------------------------------------------------------------------------
		private bool VariableBoxesEnabled
		{
			set
			{
				CompareOperation_ComboBox.Enabled = value;
				ValueOf_label.Enabled             = value;
				VariableList_ComboBox.Enabled            = value;
			}
		}//VariableBoxesEnabled


		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		// This routine gets called when one of the two radio buttons is pressed.
		// Depending upon which one is pressed, the boxes on the dialog will get
		// enabled or disabled.
		private void OnRadioCheckChanged(object sender, System.EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			if (rb != null)
			{
				// The Tag strings come from InitializeComponent; a tag that matches neither case
				// leaves m_CheckType as it was but still triggers an update.
				switch(rb.Tag.ToString())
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

		}//OnRadioCheckChanged




		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		private void OnOperatorChanged(object sender, System.EventArgs e)
		{
			UpdateCodeItem();
		}//OnOperatorChanged


		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		private void OnOperandChanged(object sender, System.EventArgs e)
		{	
			UpdateCodeItem();
		}//OnOperandChanged


		private string ConditionalString
		{
			get
			{
				// Conditional yields "If"; every other CodeItemType yields "While".
				if (m_type == CodeItemType.Conditional)
					return "If";
				else
					return "While";
			}
		}


		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		private void FillComparisonComboBox(ComboBox CurComboBox)
		{
			CurComboBox.Items.Clear();
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareEqual);
			CurComboBox.Items.Add(Quasario.Designer.Controls.CodeItemCommon.CompareNotEqual);
			// Selecting index 0 raises OnOperatorChanged, so after load any refill would also
			// publish an update.
			CurComboBox.SelectedIndex = 0;
		}//FillComparisonComboBox
		//-----------------------------------------------------------------------------
		#region ICodeItemControl Members

		public event CodeItemChangedEventHandler CodeItemChanged;

		#endregion
	}//DeviceConditionalsControl
}//namespace
