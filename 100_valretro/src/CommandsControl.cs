/*
 * Editing panel that lets the user pick one of two pin-code commands and reports the choice upward
 * as a command code item. command_selection builds the DriverCommand for whichever radio button is
 * checked and raises CodeItemChanged with its description and data. It runs on load, so the
 * default generate choice is reported before any click, and it runs again on every checked change.
 */
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valretro
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        private readonly Agent m_agent;
        private RadioButton rdo_generate_pin_code;
        private RadioButton rdo_reset_pin_code;
        private System.ComponentModel.IContainer components = null;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Agent agent)
        {
            this.InitializeComponent();
            m_agent = agent;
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

        /* ***** OnLoad Methods ***** */

        private void OnLoad(object sender, EventArgs e)
        {
            this.command_selection();
        }

        /* ***** Event handlers ***** */

        private void command_selection()
        {
            // Only the generate button is read. Switching fires this once per button, and the
            // later call sees the final state.
            bool generate = this.rdo_generate_pin_code.Checked;
            string command = generate ? "GENERATE_PIN_CODE" : "RESET_PIN_CODE";
            string description = generate ? "generate a new pin code" : "Reset the pin code";
            DriverCommand cmd = new DriverCommand(command, description);

            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, cmd.RawDescription, cmd.Data);
            }
        }

        private void OnCommandSelectionChanged(object sender, EventArgs e)
        {
            command_selection();
        }

        private void InitializeComponent()
        {
            this.rdo_generate_pin_code = new System.Windows.Forms.RadioButton();
            this.rdo_reset_pin_code = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdo_generate_pin_code
            // 
            this.rdo_generate_pin_code.AutoSize = true;
            this.rdo_generate_pin_code.Checked = true;
            this.rdo_generate_pin_code.Location = new System.Drawing.Point(26, 15);
            this.rdo_generate_pin_code.Name = "rdo_generate_pin_code";
            this.rdo_generate_pin_code.Size = new System.Drawing.Size(115, 17);
            this.rdo_generate_pin_code.TabIndex = 0;
            this.rdo_generate_pin_code.TabStop = true;
            this.rdo_generate_pin_code.Text = "Generate Pin Code";
            this.rdo_generate_pin_code.UseVisualStyleBackColor = true;
            this.rdo_generate_pin_code.CheckedChanged += new System.EventHandler(this.OnCommandSelectionChanged);
            // 
            // rdo_reset_pin_code
            // 
            this.rdo_reset_pin_code.AutoSize = true;
            this.rdo_reset_pin_code.Location = new System.Drawing.Point(26, 44);
            this.rdo_reset_pin_code.Name = "rdo_reset_pin_code";
            this.rdo_reset_pin_code.Size = new System.Drawing.Size(99, 17);
            this.rdo_reset_pin_code.TabIndex = 1;
            this.rdo_reset_pin_code.Text = "Reset Pin Code";
            this.rdo_reset_pin_code.UseVisualStyleBackColor = true;
            this.rdo_reset_pin_code.CheckedChanged += new System.EventHandler(this.OnCommandSelectionChanged);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rdo_reset_pin_code);
            this.Controls.Add(this.rdo_generate_pin_code);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(219, 78);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
