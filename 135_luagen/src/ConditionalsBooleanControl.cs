/*
 * Row for a BOOL conditional, with two radio buttons in a group box, labelled with the
 * conditional's TrueText and FalseText. Choosing either one writes the matching text into the
 * shared DriverConditional as CurrentValue and as a static VALUE parameter. Outside construction,
 * the change is then reported through ConditionalsControl.SendCondition. The answer buttons start
 * disabled, and the base class enables them when this row's own radio button is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;

namespace lua_gen
{
    public class ConditionalsBooleanControl : ConditionalsBaseControl
    {
        #region Controls

        private System.Windows.Forms.RadioButton m_trueRadioButton;
        private System.Windows.Forms.RadioButton m_falseRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Members

        /// <summary>
        /// Separate from the base class's private field of the same name; the constructor makes
        /// both refer to the same conditional.
        /// </summary>
        private Quasario.Common.Driver.DriverConditional m_MyConditionalInfo;
        private ConditionalsControl m_ParentControl;
        /// <summary>
        /// True while the constructor runs, so the CheckedChanged events caused by choosing the
        /// default do not call SendCondition.
        /// </summary>
        private bool initializing = false;

        #endregion

        #region Constructors/Destructors

        public ConditionalsBooleanControl()
        {
            InitializeComponent();
        }

        public ConditionalsBooleanControl(Quasario.Common.Driver.DriverConditional MyConditional, ConditionalsControl ParentControl) : base(MyConditional, ParentControl)
        {
            initializing = true;
            InitializeComponent();

            m_MyConditionalInfo = MyConditional;
            m_ParentControl = ParentControl;

            //set the default to true
            m_trueRadioButton.Checked = true;

            m_trueRadioButton.Text = m_MyConditionalInfo.TrueText;
            m_falseRadioButton.Text = m_MyConditionalInfo.FalseText;

            // Starts disabled; the base class's CheckedChanged handler enables these buttons when
            // this row is selected.
            EnableControls(false);
            initializing = false;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_trueRadioButton = new System.Windows.Forms.RadioButton();
            this.m_falseRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_trueRadioButton
            // 
            this.m_trueRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_trueRadioButton.Location = new System.Drawing.Point(5, 9);
            this.m_trueRadioButton.Name = "m_trueRadioButton";
            this.m_trueRadioButton.Size = new System.Drawing.Size(79, 17);
            this.m_trueRadioButton.TabIndex = 2;
            this.m_trueRadioButton.TabStop = true;
            this.m_trueRadioButton.Text = "True is the answer";
            this.m_trueRadioButton.UseVisualStyleBackColor = true;
            this.m_trueRadioButton.CheckedChanged += new System.EventHandler(this.m_trueRadioButton_CheckedChanged);
            // 
            // m_falseRadioButton
            // 
            this.m_falseRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_falseRadioButton.Location = new System.Drawing.Point(97, 9);
            this.m_falseRadioButton.Name = "m_falseRadioButton";
            this.m_falseRadioButton.Size = new System.Drawing.Size(79, 17);
            this.m_falseRadioButton.TabIndex = 3;
            this.m_falseRadioButton.TabStop = true;
            this.m_falseRadioButton.Text = "False is the answer";
            this.m_falseRadioButton.UseVisualStyleBackColor = true;
            this.m_falseRadioButton.CheckedChanged += new System.EventHandler(this.m_falseRadioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_trueRadioButton);
            this.groupBox1.Controls.Add(this.m_falseRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(153, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(182, 31);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // ConditionalsBooleanControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ConditionalsBooleanControl";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Methods

        /// <summary>
        /// Only the two answer buttons are toggled; the row's own radio button and label stay
        /// enabled so the row can still be selected.
        /// </summary>
        public void EnableControls(bool enable)
        {
            m_trueRadioButton.Enabled = enable;
            m_falseRadioButton.Enabled = enable;
        }

        #endregion

        #region Events

        /// <summary>
        /// Both buttons share a group box, so one switch fires this handler and the false-button
        /// handler; each reads m_trueRadioButton, so both write the same CurrentValue for a given
        /// state.
        /// </summary>
        private void m_trueRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_trueRadioButton.Checked)
            {
                m_MyConditionalInfo.Condition = new ConditionLogic("EQUAL");
                m_MyConditionalInfo.CurrentValue = m_MyConditionalInfo.TrueText;
                m_MyConditionalInfo.AddStaticParameter("VALUE", "STRING", m_MyConditionalInfo.TrueText);
            }
            else
            {
                m_MyConditionalInfo.Condition = new ConditionLogic("EQUAL");
                m_MyConditionalInfo.CurrentValue = m_MyConditionalInfo.FalseText;
                m_MyConditionalInfo.AddStaticParameter("VALUE", "STRING", m_MyConditionalInfo.FalseText);
            }
            if (initializing == false)
            {
                m_ParentControl.SendCondition(m_MyConditionalInfo);
            }
        }

        /// <summary>
        /// Same selection logic as the true-button handler, except that Condition is left as it is.
        /// </summary>
        private void m_falseRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_trueRadioButton.Checked)
            {
                m_MyConditionalInfo.CurrentValue = m_MyConditionalInfo.TrueText;
                m_MyConditionalInfo.AddStaticParameter("VALUE", "STRING", m_MyConditionalInfo.TrueText);
            }
            else
            {
                m_MyConditionalInfo.CurrentValue = m_MyConditionalInfo.FalseText;
                m_MyConditionalInfo.AddStaticParameter("VALUE", "STRING", m_MyConditionalInfo.FalseText);
            }
            if (initializing == false)
            {
                m_ParentControl.SendCondition(m_MyConditionalInfo);
            }
        }

        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
