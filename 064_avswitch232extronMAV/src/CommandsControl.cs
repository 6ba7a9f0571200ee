/*
 * A designer panel that turns free text into driver commands for the host. InitializeComponent
 * builds a group box holding one text box and wires its TextChanged event. Every change to that
 * text makes textBoxCommand_TextChanged build a SENDSTRING DriverCommand that carries the whole
 * current text as its Command parameter. Send then hands the command's description and data,
 * tagged as a Command item, to whoever subscribed to CodeItemChanged. Nothing in this class writes
 * to the driver directly.
 */
namespace avswitch_232_extronMAV
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;





    /// <summary>
    /// This is the commands control used by the driver.
    /// </summary>
    public class CommandsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.ICodeItemControl
    {

        private enum CHOICE_STATE {
            CHOICE_START,
            CHOICE_STOP,
            CHOICE_PULSE
        };


        /// <summary>
        /// Zero is reserved as RADIO_CHOICE_INVALID, so default(RADIO_CHOICE) is invalid. DEFAULT
        /// is an alias for SET_INPUT (value 1), not a separate member.
        /// </summary>
        private enum RADIO_CHOICE {
            RADIO_CHOICE_INVALID = 0,
            SET_INPUT,
            START_VOLUME,
            STOP_VOLUME,
            PULSE_VOLUME,
            SET_VOLUME,
            START_BASS,
            STOP_BASS,
            PULSE_BASS,
            SET_BASS,
            START_TREBLE,
            STOP_TREBLE,
            PULSE_TREBLE,
            SET_TREBLE,
            START_BALANCE,
            STOP_BALANCE,
            PULSE_BALANCE,
            SET_BALANCE,
            TOGGLE_LOUDNESS,
            SET_LOUDNESS,
            TOGGLE_MUTE,
            SET_MUTE,
            DEFAULT = SET_INPUT
        }


        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;



        /// <summary>
        /// This is null when the control is built with the parameterless constructor. The Driver
        /// constructor stores the instance that the driver's CommandsControl property passes in.
        /// </summary>
        private readonly Driver m_driver;
        private GroupBox grpOutput;
        private TextBox textBoxCommand;
        /// <summary>
        /// Raised only by Send; with no subscriber, the commands built here go nowhere.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl()
        {
            m_driver = null;
            this.InitializeComponent();
        }

        public CommandsControl(Driver driver)
        {
            m_driver = driver;
            this.InitializeComponent();
        }

        /// <summary>
        /// The child controls in Controls are disposed by base.Dispose. The container check matters
        /// only if components is ever assigned.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                else
                {
                }
            }
            else
            {
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text is set to empty before the TextChanged handler is attached, so building the control
        /// sends no command. Layout stays suspended until both controls are configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.textBoxCommand = new System.Windows.Forms.TextBox();
            this.grpOutput.SuspendLayout();
            this.SuspendLayout();
            //
            // grpOutput
            //
            this.grpOutput.Controls.Add(this.textBoxCommand);
            this.grpOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpOutput.Location = new System.Drawing.Point(23, 8);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(298, 64);
            this.grpOutput.TabIndex = 132;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Send Text Command";
            //
            // textBoxCommand
            //
            this.textBoxCommand.Location = new System.Drawing.Point(14, 26);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(272, 20);
            this.textBoxCommand.TabIndex = 0;
            this.textBoxCommand.Text = "";
            this.textBoxCommand.TextChanged += new System.EventHandler(this.textBoxCommand_TextChanged);
            //
            // CommandsControl
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpOutput);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(344, 88);
            this.Load += new System.EventHandler(LoadCommandsControl);
            this.grpOutput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Forwards the command as a CodeItemType.Command item with its RawDescription and Data.
        /// The null check makes this a no-op when nobody listens.
        /// </summary>
        private void Send(DriverCommand command)
        {
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
            }
        }

        private void LoadCommandsControl(object sender, System.EventArgs e)
        {
        }

        private void RadioClick(object sender, System.EventArgs e)
        {
        }

        private void UpdateSelection()
        {
        }

        private void OutputIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void InputIndexChanged(object sender, System.EventArgs e)
        {
        }





        private void VolumeUp_click(object sender, System.EventArgs e)
        {
        }

        private void VolumeDown_click(object sender, System.EventArgs e)
        {
        }

        private void ForceVolumeChoice()
        {
        }

        private void BassUp_click(object sender, System.EventArgs e)
        {
        }

        private void BassDown_click(object sender, System.EventArgs e)
        {
        }

        private void ForceBassChoice()
        {
        }

        private void TrebleUp_click(object sender, System.EventArgs e)
        {
        }

        private void TrebleDown_click(object sender, System.EventArgs e)
        {
        }

        private void ForceTrebleChoice()
        {
        }

        private void BalanceUp_click(object sender, System.EventArgs e)
        {
        }

        private void BalanceDown_click(object sender, System.EventArgs e)
        {
        }

        private void ForceBalanceChoice()
        {
        }

        private void VolumeLevel_click(object sender, System.EventArgs e)
        {
        }

        private void BassLevel_click(object sender, System.EventArgs e)
        {
        }

        private void TrebleLevel_click(object sender, System.EventArgs e)
        {
        }

        private void BalanceLevel_click(object sender, System.EventArgs e)
        {
        }

        private void VolumeLevel_changed(object sender, System.EventArgs e)
        {
        }

        private void BassLevel_changed(object sender, System.EventArgs e)
        {
        }

        private void TrebleLevel_changed(object sender, System.EventArgs e)
        {
        }

        private void BalanceLevel_changed(object sender, System.EventArgs e)
        {
        }


        private void ComboMute_selectChanged(object sender, System.EventArgs e)
        {
        }


        private void AVComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// This fires on every edit. Typing AB emits two commands, the first with A and the second
        /// with AB, and clearing the box emits one with an empty string. Each command carries the
        /// full current text, not just the added characters.
        /// </summary>
        private void textBoxCommand_TextChanged(object sender, System.EventArgs e)
        {
			
            DriverCommand command = new DriverCommand("SENDSTRING", "Send Text Command '" + textBoxCommand.Text + "' to AV Switch");
            command.AddStaticParameter("Command", "STRING", textBoxCommand.Text);
			Send(command);        }
        
    }




}
