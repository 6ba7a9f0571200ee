/*
 * Edits a numeric conditional using a six-way comparison combo and a NumericUpDown bounded by the
 * conditional's MinimumValue and MaximumValue. The parameterised constructor selects "=" and sets
 * the bounds while initializing is true, then disables both inputs. Each change rebuilds
 * Condition, CurrentValue and the INTEGER static VALUE parameter from both controls. Once
 * initialization is over, it passes the conditional to the parent through SendCondition.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;


namespace lua_gen
{
	/// <summary>
	/// Summary description for ConditionalsNumberControl.
	/// </summary>
	public class ConditionalsNumberControl : ConditionalsBaseControl
	{
		private DriverConditional m_MyConditionalInfo;
		private ConditionalsControl m_ParentControl;

		private bool initializing;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown m_numericUpDown;
		private System.Windows.Forms.ComboBox m_conditionComboBox;

		public ConditionalsNumberControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// This selection fires the comparison handler before any conditional is attached,
			// which is why that handler returns early on null.
			m_conditionComboBox.SelectedItem = m_conditionComboBox.Items[0];
		}

		public ConditionalsNumberControl(DriverConditional MyConditional, ConditionalsControl ParentControl)
			: base(MyConditional, ParentControl)
		{
			initializing = true;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_MyConditionalInfo = MyConditional;
			m_ParentControl = ParentControl;

			//	set the condition to the default
			m_conditionComboBox.SelectedItem = m_conditionComboBox.Items[0];

			//	limit the numeric up/down to the range given by the conditional
			m_numericUpDown.Maximum = (decimal)MyConditional.MaximumValue;
			m_numericUpDown.Minimum = (decimal)MyConditional.MinimumValue;

			EnableControls(false);

			initializing = false;
		}

		public void EnableControls(bool enable)
		{
			m_conditionComboBox.Enabled = enable;
			m_numericUpDown.Enabled = enable;
		}

		/// <summary>
		/// For example, "&gt;=" maps to GREATER_THAN_OR_EQUAL, and text outside the six listed
		/// symbols falls through to EQUAL.
		/// </summary>
		private string GetCompareText(string compare)
		{
			string strCompare;

			switch(compare)
			{
				case "!=":
					strCompare = "NOT_EQUAL";
					break;
				case "<":
					strCompare = "LESS_THAN";
					break;
				case ">":
					strCompare = "GREATER_THAN";
					break;
				case "<=":
					strCompare = "LESS_THAN_OR_EQUAL";
					break;
				case ">=":
					strCompare = "GREATER_THAN_OR_EQUAL";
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
			// Only the parameterless constructor reaches this handler with no conditional
			// attached.
			if(m_MyConditionalInfo == null)
				return;

			//	convert the compare string into the proper format
			string strCompare = GetCompareText(m_conditionComboBox.SelectedItem.ToString());
			m_MyConditionalInfo.Condition = new ConditionLogic(strCompare);
			// The number is stored as the decimal's ToString text, both as CurrentValue and as the
			// INTEGER parameter.
			m_MyConditionalInfo.CurrentValue = m_numericUpDown.Value.ToString();
			m_MyConditionalInfo.AddStaticParameter("VALUE", "INTEGER", m_numericUpDown.Value.ToString());

			if(initializing == false)
			{
				//	tell everyone we've changed
				m_ParentControl.SendCondition(m_MyConditionalInfo);
			}
		}

		/// <summary>
		/// Mirrors the comparison handler but has no null guard, so it relies on the parameterised
		/// constructor having set the conditional.
		/// </summary>
		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			//	convert the compare string into the proper format
			string strCompare = GetCompareText(m_conditionComboBox.SelectedItem.ToString());
			m_MyConditionalInfo.Condition = new ConditionLogic(strCompare);
			m_MyConditionalInfo.CurrentValue = m_numericUpDown.Value.ToString();
			m_MyConditionalInfo.AddStaticParameter("VALUE", "INTEGER", m_numericUpDown.Value.ToString());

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
            this.m_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_conditionComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown
            // 
            this.m_numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_numericUpDown.Location = new System.Drawing.Point(249, 5);
            this.m_numericUpDown.Name = "numericUpDown";
            this.m_numericUpDown.Size = new System.Drawing.Size(80, 20);
            this.m_numericUpDown.TabIndex = 4;
            this.m_numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // m_conditionComboBox
            // 
            this.m_conditionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_conditionComboBox.FormattingEnabled = true;
            this.m_conditionComboBox.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.m_conditionComboBox.Location = new System.Drawing.Point(205, 5);
            this.m_conditionComboBox.Name = "m_conditionComboBox";
            this.m_conditionComboBox.Size = new System.Drawing.Size(38, 21);
            this.m_conditionComboBox.TabIndex = 5;
            this.m_conditionComboBox.SelectedIndexChanged += new System.EventHandler(this.m_conditionComboBox_SelectedIndexChanged);
            // 
            // ConditionalsNumberControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_conditionComboBox);
            this.Controls.Add(this.m_numericUpDown);
            this.Name = "ConditionalsNumberControl";
            this.Controls.SetChildIndex(this.m_numericUpDown, 0);
            this.Controls.SetChildIndex(this.m_conditionComboBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
