/*
 * Edits a conditional compared against free text, using an "=" / "!=" combo and a text box.
 * Construction selects "=", clears the box and disables both controls while initializing is true.
 * Every comparison change or keystroke rebuilds the condition and copies the box text into
 * CurrentValue and the static VALUE parameter. After initialization, it also sends the conditional
 * to the parent through SendCondition.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;

namespace lua_gen
{
	/// <summary>
	/// Summary description for ConditionalsStringControl.
	/// </summary>
	public class ConditionalsStringControl : ConditionalsBaseControl
	{
		private DriverConditional m_MyConditionalInfo;
		private ConditionalsControl m_ParentControl;

		/// <summary>
		/// Suppresses SendCondition for the combo and text changes made inside the parameterised
		/// constructor.
		/// </summary>
		private bool initializing;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox m_conditionComboBox;
		private System.Windows.Forms.TextBox m_conditionValueTextBox;

		public ConditionalsStringControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ConditionalsStringControl(DriverConditional MyConditional, ConditionalsControl ParentControl)
			: base(MyConditional, ParentControl)
		{
			initializing = true;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_MyConditionalInfo = MyConditional;
			m_ParentControl = ParentControl;

			m_conditionComboBox.SelectedItem = m_conditionComboBox.Items[0];
			// The box starts empty, so the value stored by the selection above is empty text, and
			// that value is not sent.
			m_conditionValueTextBox.Text = string.Empty;

			EnableControls(false);

			initializing = false;
		}

		public void EnableControls(bool enable)
		{
			m_conditionComboBox.Enabled = enable;
			m_conditionValueTextBox.Enabled = enable;
		}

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
			m_MyConditionalInfo.CurrentValue = m_conditionValueTextBox.Text;
			m_MyConditionalInfo.AddStaticParameter("VALUE", "INTEGER", m_conditionValueTextBox.Text);

			if(initializing == false)
			{
				//	tell everyone we've changed
				m_ParentControl.SendCondition(m_MyConditionalInfo);
			}
		}

		/// <summary>
		/// Runs on every keystroke, so typing "abc" produces three SendCondition calls, one for
		/// each prefix.
		/// </summary>
		private void m_conditionValueTextBox_TextChanged(object sender, EventArgs e)
		{
			//	convert the compare string into the proper format
			string strCompare = GetCompareText(m_conditionComboBox.SelectedItem.ToString());
			m_MyConditionalInfo.Condition = new ConditionLogic(strCompare);
			m_MyConditionalInfo.CurrentValue = m_conditionValueTextBox.Text;
			m_MyConditionalInfo.AddStaticParameter("VALUE", "INTEGER", m_conditionValueTextBox.Text);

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
            this.m_conditionValueTextBox = new System.Windows.Forms.TextBox();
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
            this.m_conditionComboBox.TabIndex = 6;
            this.m_conditionComboBox.SelectedIndexChanged += new System.EventHandler(this.m_conditionComboBox_SelectedIndexChanged);
            // 
            // m_conditionValueTextBox
            // 
            this.m_conditionValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_conditionValueTextBox.Location = new System.Drawing.Point(224, 5);
            this.m_conditionValueTextBox.Name = "m_conditionValueTextBox";
            this.m_conditionValueTextBox.Size = new System.Drawing.Size(105, 20);
            this.m_conditionValueTextBox.TabIndex = 7;
            this.m_conditionValueTextBox.TextChanged += new System.EventHandler(this.m_conditionValueTextBox_TextChanged);
            // 
            // ConditionalsStringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_conditionValueTextBox);
            this.Controls.Add(this.m_conditionComboBox);
            this.Name = "ConditionalsStringControl";
            this.Controls.SetChildIndex(this.m_conditionComboBox, 0);
            this.Controls.SetChildIndex(this.m_conditionValueTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
