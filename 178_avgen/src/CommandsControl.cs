/*
 * Lets a user pick one of the driver's stored codes or macros and turns that choice into an emit
 * command, which it hands to the host through the CodeItemChanged event. On load, the two sorted
 * drop-down lists are filled from the driver's CommandCodes and CommandCodeMacros, and the first
 * entry of each non-empty list is selected. An empty collection disables its radio button, label
 * and list. Picking an item, or clicking a radio button while its list has a selection, builds a
 * DriverCommand and passes its description and data through Send. The radio handlers enable one
 * list and disable the other, so the user picks from one source at a time.
 */
using System;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace av_gen
{
	/// <summary>
	/// User control for Commands.
	/// </summary>
    public class CommandsControl : UserControl, ICodeItemControl
	{
        private System.Windows.Forms.ComboBox IRCodeChoiceCombo;
        /// <summary>
        /// Supplies the command code and macro collections that fill the lists, and the control
        /// method that names the code type; the parameterless constructor leaves it null.
        /// </summary>
        private readonly Driver m_driver;
        private System.Windows.Forms.ComboBox IRMacroChoiceCombo;
        private C4Button radioEmitCode;
        private C4Button radioEmitMacro;
        private Label lbEmitMacro;
        private Label lblEmitCode;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Create a new instance of the control.
        /// </summary>
        public CommandsControl()
		{
            m_driver =null;
			InitializeComponent();
		}

        public CommandsControl(Driver driver)
        {
            m_driver = driver;
            InitializeComponent();
        }

        /// <summary>
        /// Event handler for item change. Drag-drop indicates change. The
        /// "Code" points to a command description.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(av_gen.CommandsControl));
            this.IRCodeChoiceCombo = new System.Windows.Forms.ComboBox();
            this.IRMacroChoiceCombo = new System.Windows.Forms.ComboBox();
            this.lbEmitMacro = new System.Windows.Forms.Label();
            this.lblEmitCode = new System.Windows.Forms.Label();
            this.radioEmitCode = new Quasario.Common.Driver.C4Button();
            this.radioEmitMacro = new Quasario.Common.Driver.C4Button();
            this.SuspendLayout();
            // 
            // IRCodeChoiceCombo
            // 
            this.IRCodeChoiceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IRCodeChoiceCombo.Enabled = false;
            this.IRCodeChoiceCombo.Location = new System.Drawing.Point(120, 18);
            this.IRCodeChoiceCombo.Name = "IRCodeChoiceCombo";
            this.IRCodeChoiceCombo.Size = new System.Drawing.Size(208, 21);
            this.IRCodeChoiceCombo.Sorted = true;
            this.IRCodeChoiceCombo.TabIndex = 0;
            this.IRCodeChoiceCombo.SelectedIndexChanged += new System.EventHandler(this.IRCodeSelected_changed);
            // 
            // IRMacroChoiceCombo
            // 
            this.IRMacroChoiceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IRMacroChoiceCombo.Enabled = false;
            this.IRMacroChoiceCombo.Location = new System.Drawing.Point(120, 50);
            this.IRMacroChoiceCombo.Name = "IRMacroChoiceCombo";
            this.IRMacroChoiceCombo.Size = new System.Drawing.Size(208, 21);
            this.IRMacroChoiceCombo.Sorted = true;
            this.IRMacroChoiceCombo.TabIndex = 3;
            this.IRMacroChoiceCombo.SelectedIndexChanged += new System.EventHandler(this.IRMacroChoiceCombo_SelectedIndexChanged);
            // 
            // lbEmitMacro
            // 
            this.lbEmitMacro.AutoSize = true;
            this.lbEmitMacro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lbEmitMacro.Location = new System.Drawing.Point(32, 52);
            this.lbEmitMacro.Name = "lbEmitMacro";
            this.lbEmitMacro.Size = new System.Drawing.Size(70, 13);
            this.lbEmitMacro.TabIndex = 88;
            this.lbEmitMacro.Text = "Emit Macro";
            this.lbEmitMacro.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEmitCode
            // 
            this.lblEmitCode.AutoSize = true;
            this.lblEmitCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblEmitCode.Location = new System.Drawing.Point(32, 20);
            this.lblEmitCode.Name = "lblEmitCode";
            this.lblEmitCode.Size = new System.Drawing.Size(64, 13);
            this.lblEmitCode.TabIndex = 87;
            this.lblEmitCode.Text = "Emit Code";
            this.lblEmitCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioEmitCode
            // 
            this.radioEmitCode.BackColor = System.Drawing.Color.Transparent;
            this.radioEmitCode.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioEmitCode.Depress = ((System.Drawing.Image)(resources.GetObject("radioEmitCode.Depress")));
            this.radioEmitCode.Disabled = ((System.Drawing.Image)(resources.GetObject("radioEmitCode.Disabled")));
            this.radioEmitCode.Hover = ((System.Drawing.Image)(resources.GetObject("radioEmitCode.Hover")));
            this.radioEmitCode.Image = ((System.Drawing.Image)(resources.GetObject("radioEmitCode.Image")));
            this.radioEmitCode.Location = new System.Drawing.Point(8, 16);
            this.radioEmitCode.Name = "radioEmitCode";
            this.radioEmitCode.Normal = ((System.Drawing.Image)(resources.GetObject("radioEmitCode.Normal")));
            this.radioEmitCode.Selected = ((System.Drawing.Image)(resources.GetObject("radioEmitCode.Selected")));
            this.radioEmitCode.Size = new System.Drawing.Size(24, 24);
            this.radioEmitCode.State = Quasario.Common.Driver.C4ButtonState.UnPressed;
            this.radioEmitCode.Style = Quasario.Common.Driver.C4Style.RADIO_BUTTON_LARGE;
            this.radioEmitCode.TabIndex = 86;
            this.radioEmitCode.UseVisualStyleBackColor = false;
            this.radioEmitCode.Click += new System.EventHandler(this.Code_CheckedChanged);
            // 
            // radioEmitMacro
            // 
            this.radioEmitMacro.BackColor = System.Drawing.Color.Transparent;
            this.radioEmitMacro.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioEmitMacro.Depress = ((System.Drawing.Image)(resources.GetObject("radioEmitMacro.Depress")));
            this.radioEmitMacro.Disabled = ((System.Drawing.Image)(resources.GetObject("radioEmitMacro.Disabled")));
            this.radioEmitMacro.Hover = ((System.Drawing.Image)(resources.GetObject("radioEmitMacro.Hover")));
            this.radioEmitMacro.Image = ((System.Drawing.Image)(resources.GetObject("radioEmitMacro.Image")));
            this.radioEmitMacro.Location = new System.Drawing.Point(8, 48);
            this.radioEmitMacro.Name = "radioEmitMacro";
            this.radioEmitMacro.Normal = ((System.Drawing.Image)(resources.GetObject("radioEmitMacro.Normal")));
            this.radioEmitMacro.Selected = ((System.Drawing.Image)(resources.GetObject("radioEmitMacro.Selected")));
            this.radioEmitMacro.Size = new System.Drawing.Size(24, 24);
            this.radioEmitMacro.State = Quasario.Common.Driver.C4ButtonState.UnPressed;
            this.radioEmitMacro.Style = Quasario.Common.Driver.C4Style.RADIO_BUTTON_LARGE;
            this.radioEmitMacro.TabIndex = 85;
            this.radioEmitMacro.UseVisualStyleBackColor = false;
            this.radioEmitMacro.Click += new System.EventHandler(this.Macro_CheckedChanged);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbEmitMacro);
            this.Controls.Add(this.lblEmitCode);
            this.Controls.Add(this.radioEmitCode);
            this.Controls.Add(this.radioEmitMacro);
            this.Controls.Add(this.IRMacroChoiceCombo);
            this.Controls.Add(this.IRCodeChoiceCombo);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(352, 96);
            this.Load += new System.EventHandler(this.AVGenCommandsControl_load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Throw the command from tree to the driver.
        /// </summary>
        /// <param name="command"></param>
        private void Send(DriverCommand command)
        {
            // Raising is skipped when no host has subscribed, so a selection with no listener has
            // no effect outside the control.
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
        }

        private void AVGenCommandsControl_load(object sender, System.EventArgs e)
        {
            // Clearing first keeps entries from being duplicated if the lists are filled again.
            IRCodeChoiceCombo.Items.Clear();
            foreach (CommandCode code in m_driver.CommandCodes.Values)
            {
                IRCodeChoiceCombo.Items.Add(code);
            }
            IRMacroChoiceCombo.Items.Clear();
            foreach (CommandCodeMacro code in m_driver.CommandCodeMacros.Values)
            {
                IRMacroChoiceCombo.Items.Add(code);
            }
            if (m_driver.CommandCodes.Count > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, so loading already emits a
                // command for the first code in sorted order, even though the list starts
                // disabled.
                IRCodeChoiceCombo.SelectedIndex = 0;
            }
            else
            {
                this.radioEmitCode.Enabled = false;
                this.lblEmitCode.Enabled   = false;
                this.IRCodeChoiceCombo.Enabled = false;
            }
            if (m_driver.CommandCodeMacros.Count > 0)
            {
                IRMacroChoiceCombo.SelectedIndex = 0;
            }
            else 
            {
                this.radioEmitMacro.Enabled = false;
                this.lbEmitMacro.Enabled    = false;
                this.IRMacroChoiceCombo.Enabled   = false;
            }
        }

        private void IRCodeSelected_changed(object sender, System.EventArgs e)
        {
            String codeType = "IR"; //Default

            // The driver's control method supplies the type word in the description; a method
            // printing as IR and a code named Power give "Emit IR Code: Power on NAME".
            codeType = m_driver.DriverControlMethod.ToString(); //IE: IR, Serial, GPIO
            CommandCode code = IRCodeChoiceCombo.SelectedItem as CommandCode;
            DriverCommand emitCode = new DriverCommand((int)Command.EMIT_CODE, Command.EMIT_CODE.ToString(),
                                                        String.Format("Emit {1} Code: {0} on NAME",
                                                        code.Name, codeType));
            // A code is identified to the driver by its numeric ID as an INTEGER parameter, while
            // a macro goes by name.
            emitCode.AddStaticParameter("ID", "INTEGER", code.ID.ToString());
            Send(emitCode);
        }
        private void IRMacroChoiceCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            String codeType = "IR"; //Default

            codeType = m_driver.DriverControlMethod.ToString(); //IE: IR, Serial, GPIO
            CommandCodeMacro code = IRMacroChoiceCombo.SelectedItem as CommandCodeMacro;
            DriverCommand emitMacro = new DriverCommand((int)Command.EMIT_MACRO, Command.EMIT_MACRO.ToString(),
                String.Format("Emit {1} Macro: {0} on NAME",
                code.ToString(), codeType));
            // The description uses the macro's ToString, but the NAME parameter carries its Name
            // property, so the two can differ.
            emitMacro.AddStaticParameter("NAME", "STRING", code.Name);
            Send(emitMacro);
        }
        private void Code_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enables the code list to match the radio's state and sets the macro list to the
            // opposite.
            IRCodeChoiceCombo.Enabled = radioEmitCode.Checked;
            IRMacroChoiceCombo.Enabled    = !radioEmitCode.Checked;
            if (IRCodeChoiceCombo.SelectedItem != null)
            {
                // Re-sends the current code so that switching to code mode emits it without the
                // user choosing again.
                IRCodeSelected_changed(this, new EventArgs());
            }
        }
        private void Macro_CheckedChanged(object sender, System.EventArgs e)
        {
            IRMacroChoiceCombo.Enabled = radioEmitMacro.Checked;
            IRCodeChoiceCombo.Enabled  = !radioEmitMacro.Checked;
            if (IRMacroChoiceCombo.SelectedItem != null)
            {
                // Re-sends the current macro so that switching to macro mode emits it without the
                // user choosing again.
                this.IRMacroChoiceCombo_SelectedIndexChanged(this, new EventArgs());
            }
        }
	}
}
