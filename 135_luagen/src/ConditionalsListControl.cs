/*
 * Edits a conditional whose value is picked from a fixed set of entries, using an "=" / "!=" combo
 * and a value combo filled from the DriverConditional's ConditionList. Construction selects the
 * first entry of each combo while initializing is true, then disables both. Either handler stores
 * EQUAL or NOT_EQUAL, plus the selected text as CurrentValue and as a STRING static VALUE
 * parameter. After initialization, it passes the conditional to the parent through SendCondition.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;

namespace lua_gen
{
	/// <summary>
	/// Summary description for ConditionalsListControl.
	/// </summary>
	public class ConditionalsListControl : ConditionalsBaseControl
	{
		private DriverConditional m_MyConditionalInfo;
		private ConditionalsControl m_ParentControl;

		/// <summary>
		/// Set only during the parameterised constructor, so the selections that constructor makes
		/// do not call SendCondition.
		/// </summary>
		private bool initializing;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox m_conditionComboBox;
		private System.Windows.Forms.ComboBox m_conditionValueComboBox;

		public ConditionalsListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ConditionalsListControl(DriverConditional MyConditional, ConditionalsControl ParentControl)
			: base(MyConditional, ParentControl)
		{
			initializing = true;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_MyConditionalInfo = MyConditional;
			m_ParentControl = ParentControl;

			// Selecting "=" fires the comparison handler, which stores EQUAL but skips both the
			// value and the send.
			m_conditionComboBox.SelectedItem = m_conditionComboBox.Items[0];

			// add the conditional's values to the list
			if(m_MyConditionalInfo.ConditionList.Count > 0)
				m_conditionValueComboBox.Items.AddRange(m_MyConditionalInfo.ConditionList.ToArray());

			// With an empty ConditionList no value is selected, and a later comparison change sets
			// CurrentValue to an empty string.
			if(m_conditionValueComboBox.Items.Count > 0)
				m_conditionValueComboBox.SelectedItem = m_conditionValueComboBox.Items[0];

			EnableControls(false);

			initializing = false;
		}

		public void EnableControls(bool enable)
		{
			m_conditionComboBox.Enabled = enable;
			m_conditionValueComboBox.Enabled = enable;
		}

		/// <summary>
		/// Maps the displayed symbol to the text passed to ConditionLogic: "!=" becomes NOT_EQUAL,
		/// while "=" or any other text becomes EQUAL.
		/// </summary>
		private string GetCompareText(string compare)
		{
			string strCompare;

			switch(compare)
			{
				case "!=":
					strCompare = "NOT_EQUAL";
					break;
				case "=":
				default:
					strCompare = "EQUAL";
					break;
			}

			return strCompare;
		}


		private void m_conditionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			//	convert the compare string into the proper format
			string strCompare = GetCompareText(m_conditionComboBox.SelectedItem.ToString());
			m_MyConditionalInfo.Condition = new ConditionLogic(strCompare);

			if(initializing == false)
			{
				if(m_conditionValueComboBox.Items.Count > 0)
				{
					// The entry's ToString text serves as both the current value and the STRING
					// parameter, so entries are matched by their text.
					m_MyConditionalInfo.CurrentValue = m_conditionValueComboBox.SelectedItem.ToString();
					m_MyConditionalInfo.AddStaticParameter("VALUE", "STRING", m_conditionValueComboBox.SelectedItem.ToString());
				}
				else
					m_MyConditionalInfo.CurrentValue = string.Empty;

				//	tell everyone we've changed
				m_ParentControl.SendCondition(m_MyConditionalInfo);
			}
		}

		private void m_conditionValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			//	convert the compare string into the proper format
			string strCompare = GetCompareText(m_conditionComboBox.SelectedItem.ToString());
			m_MyConditionalInfo.Condition = new ConditionLogic(strCompare);

			// This runs even while initializing, so the constructor's first selection already
			// records a value; only the send is held back.
			if(m_conditionValueComboBox.Items.Count > 0)
			{
				m_MyConditionalInfo.CurrentValue = m_conditionValueComboBox.SelectedItem.ToString();
				m_MyConditionalInfo.AddStaticParameter("VALUE", "STRING", m_conditionValueComboBox.SelectedItem.ToString());
			}

			if(initializing == false)
			{
				//	tell everyone we've changed
				m_ParentControl.SendCondition(m_MyConditionalInfo);
			}
		}

		#region Component Designer generated code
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

		private void InitializeComponent() 
		{
            this.m_conditionComboBox = new System.Windows.Forms.ComboBox();
            this.m_conditionValueComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_conditionComboBox
            // 
            this.m_conditionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_conditionComboBox.FormattingEnabled = true;
            this.m_conditionComboBox.Items.AddRange(new object[] {
            "=",
            "!="});
            this.m_conditionComboBox.Location = new System.Drawing.Point(180, 5);
            this.m_conditionComboBox.Name = "m_conditionComboBox";
            this.m_conditionComboBox.Size = new System.Drawing.Size(38, 21);
            this.m_conditionComboBox.TabIndex = 7;
            this.m_conditionComboBox.SelectedIndexChanged += new System.EventHandler(this.m_conditionComboBox_SelectedIndexChanged);
            // 
            // m_conditionValueComboBox
            // 
            this.m_conditionValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_conditionValueComboBox.FormattingEnabled = true;
            this.m_conditionValueComboBox.Location = new System.Drawing.Point(225, 5);
            this.m_conditionValueComboBox.Name = "m_conditionValueComboBox";
            this.m_conditionValueComboBox.Size = new System.Drawing.Size(107, 21);
            this.m_conditionValueComboBox.TabIndex = 8;
            this.m_conditionValueComboBox.SelectedIndexChanged += new System.EventHandler(this.m_conditionValueComboBox_SelectedIndexChanged);
            // 
            // ConditionalsListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_conditionValueComboBox);
            this.Controls.Add(this.m_conditionComboBox);
            this.Name = "ConditionalsListControl";
            this.Controls.SetChildIndex(this.m_conditionComboBox, 0);
            this.Controls.SetChildIndex(this.m_conditionValueComboBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
