/*
 * Base row control for one driver conditional, made of a radio button beside a label showing the
 * conditional's statement text. Checking a row's radio button unchecks the radio buttons of its
 * sibling rows. Only that row's input controls stay enabled, which the handler does by casting
 * each sibling according to its conditional's Type. The chosen conditional is then reported
 * through the parent ConditionalsControl's SendCondition. Typed subclasses such as
 * ConditionalsBooleanControl add their own inputs and an EnableControls method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lua_gen
{
    public class ConditionalsBaseControl : System.Windows.Forms.UserControl
    {
        #region Controls

        private System.Windows.Forms.RadioButton m_conditionalsRadioButton;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_conditionalStatement;

        #endregion

        #region Members

        /// <summary>
        /// Is this conditional (radio) button checked
        /// </summary>
        public bool IsChecked = false;

        /// <summary>
        /// Assigned only by the two-argument constructor, together with m_ParentControl; the
        /// CheckedChanged handler reads both, so rows that users can check are expected to come
        /// from that constructor.
        /// </summary>
        private Quasario.Common.Driver.DriverConditional m_MyConditionalInfo;
        private ConditionalsControl m_ParentControl;

        #endregion

        #region Constructors/Destructors

        public ConditionalsBaseControl()
        {
            InitializeComponent();
        }

        public ConditionalsBaseControl(Object[] logicList)
        {
            InitializeComponent();
        }

        public ConditionalsBaseControl(Quasario.Common.Driver.DriverConditional MyConditional, ConditionalsControl ParentControl)
        {
            InitializeComponent();
            m_MyConditionalInfo = MyConditional;

            // The label starts with the conditional's own statement text; ConditionalsStatement
            // can replace it later.
            m_conditionalStatement.Text = m_MyConditionalInfo.ConditionalStatement;
            m_ParentControl = ParentControl;
        }

        public void Init()
        {
        }

        #endregion

        #region Properties

        public string ConditionalStatement
        {
            get { return m_conditionalStatement.Text; }
            set { m_conditionalStatement.Text = value; }
        }

        /// <summary>
        /// Write-only; ConditionalsControl sets a width per conditional type when it builds the
        /// rows.
        /// </summary>
        public int StatementWidth
        {
            set { m_conditionalStatement.Width = value; }
        }

        #endregion

        #region Events

        private void m_conditionalsRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs on both check and uncheck, and only checking does work; unchecking siblings
            // below re-enters this handler for them with Checked false, which then does nothing.
            IsChecked = m_conditionalsRadioButton.Checked;
            if (IsChecked == true)
            {
                // disable all controls in the parent control except this one
                foreach (ConditionalsBaseControl conditional in Parent.Controls)
                {
                    bool enabled = true;
                    if (!conditional.Equals(this))
                    {
                        enabled = false;
                        // Radio buttons in different UserControls are not grouped automatically by
                        // WinForms, so the other rows are cleared by hand to keep a single
                        // selection.
                        if (conditional.m_conditionalsRadioButton.Checked == true)
                            conditional.m_conditionalsRadioButton.Checked = false;
                    }
                    // The cast must match the row's concrete class; ROOM and DEVICE both use
                    // ConditionalsDeviceControl, and SIMPLE has no inputs to toggle.
                    switch (conditional.m_MyConditionalInfo.Type)
                    {
                        case "BOOL":
                            (conditional as ConditionalsBooleanControl).EnableControls(enabled);
                            break;
                        case "NUMBER":
                            (conditional as ConditionalsNumberControl).EnableControls(enabled);
                            break;
                        case "STRING":
                            (conditional as ConditionalsStringControl).EnableControls(enabled);
                            break;
                        case "LIST":
                            (conditional as ConditionalsListControl).EnableControls(enabled);
                            break;
                        case "ROOM":
                            (conditional as ConditionalsDeviceControl).EnableControls(enabled);
                            break;
                        case "DEVICE":
                            (conditional as ConditionalsDeviceControl).EnableControls(enabled);
                            break;
                        case "SIMPLE":
                            break;
                    }
                }

                // Sent after the loop so the parent hears about the condition once every row's
                // enabled state is settled.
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_conditionalsRadioButton = new System.Windows.Forms.RadioButton();
            this.m_conditionalStatement = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_conditionalsRadioButton
            // 
            this.m_conditionalsRadioButton.AutoSize = true;
            this.m_conditionalsRadioButton.Location = new System.Drawing.Point(4, 8);
            this.m_conditionalsRadioButton.Name = "m_conditionalsRadioButton";
            this.m_conditionalsRadioButton.Size = new System.Drawing.Size(14, 13);
            this.m_conditionalsRadioButton.TabIndex = 0;
            this.m_conditionalsRadioButton.TabStop = true;
            this.m_conditionalsRadioButton.UseVisualStyleBackColor = true;
            this.m_conditionalsRadioButton.CheckedChanged += new System.EventHandler(this.m_conditionalsRadioButton_CheckedChanged);
            // 
            // m_conditionalStatement
            // 
            this.m_conditionalStatement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_conditionalStatement.Location = new System.Drawing.Point(25, 2);
            this.m_conditionalStatement.Name = "m_conditionalStatement";
            this.m_conditionalStatement.Size = new System.Drawing.Size(75, 26);
            this.m_conditionalStatement.TabIndex = 1;
            this.m_conditionalStatement.Text = "label1";
            this.m_conditionalStatement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConditionalsBaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_conditionalStatement);
            this.Controls.Add(this.m_conditionalsRadioButton);
            this.Name = "ConditionalsBaseControl";
            this.Size = new System.Drawing.Size(335, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
