/*
 * Panel for choosing between two pin-code conditionals, reporting the choice through
 * CodeItemChanged with the code item type given at construction. On load it checks the valid
 * option and reports it, so a default is set before any click. Each report is built from the valid
 * button alone: checked gives IF_PIN_CODE_VALID and unchecked gives IF_PIN_CODE_INVALID.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valretro
{
    public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private RadioButton rdo_is_valid_pin_code;
        private System.ComponentModel.Container components = null;
        private RadioButton rdo_pin_code_invlaid;

        /// <summary>
        /// Set from the constructor; Agent passes CodeItemType.Conditional.
        /// </summary>
        private CodeItemType m_type;

        public ConditionalsControl(CodeItemType type)
        {
            this.InitializeComponent();

            m_type = type;
        }

        public event CodeItemChangedEventHandler CodeItemChanged;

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

        private void InitializeComponent()
        {
            this.rdo_is_valid_pin_code = new System.Windows.Forms.RadioButton();
            this.rdo_pin_code_invlaid = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdo_is_valid_pin_code
            // 
            this.rdo_is_valid_pin_code.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdo_is_valid_pin_code.Location = new System.Drawing.Point(16, 16);
            this.rdo_is_valid_pin_code.Name = "rdo_is_valid_pin_code";
            this.rdo_is_valid_pin_code.Size = new System.Drawing.Size(160, 24);
            this.rdo_is_valid_pin_code.TabIndex = 0;
            this.rdo_is_valid_pin_code.Text = "Pin code is valid";
            this.rdo_is_valid_pin_code.Click += new System.EventHandler(this.OnConditionalClicked);
            // 
            // rdo_pin_code_invlaid
            // 
            this.rdo_pin_code_invlaid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdo_pin_code_invlaid.Location = new System.Drawing.Point(16, 46);
            this.rdo_pin_code_invlaid.Name = "rdo_pin_code_invlaid";
            this.rdo_pin_code_invlaid.Size = new System.Drawing.Size(160, 24);
            this.rdo_pin_code_invlaid.TabIndex = 1;
            this.rdo_pin_code_invlaid.Text = "Pin code is invalid";
            this.rdo_pin_code_invlaid.CheckedChanged += new System.EventHandler(this.OnConditionalClicked);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rdo_pin_code_invlaid);
            this.Controls.Add(this.rdo_is_valid_pin_code);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(192, 88);
            this.Load += new System.EventHandler(this.OnLoaded);
            this.ResumeLayout(false);
        }

        /* ***** OnLoad Methods ***** */

        private void OnLoaded(object sender, EventArgs e)
        {
            rdo_is_valid_pin_code.Checked = true;
            // Null sender and arguments are fine, since the handler reads neither.
            OnConditionalClicked(null, null);
        }

        /* ***** Event Handlers ***** */

        private void OnConditionalClicked(object sender, EventArgs e)
        {
            // With no subscriber, nothing is built or sent.
            if (CodeItemChanged != null)
            {
                // The valid button raises this handler on Click and the invalid one on
                // CheckedChanged; either way, the outcome depends only on the valid button.
                if (rdo_is_valid_pin_code.Checked)
                {
                    string description3 = string.Format("{0} the pin code is valid", "If");
                    DriverConditional conditional2 = new DriverConditional("IF_PIN_CODE_VALID");
                    CodeItemChanged(m_type, description3, conditional2.Data);
                }
                else
                {
                    string description3 = string.Format("{0} the pin code is invalid", "If");
                    DriverConditional conditional2 = new DriverConditional("IF_PIN_CODE_INVALID");
                    CodeItemChanged(m_type, description3, conditional2.Data);
                }
            }
        }
    }
}
