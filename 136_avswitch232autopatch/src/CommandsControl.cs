/*
 * Provides a Windows Forms control for defining one kind of command, a text string sent to the A/V
 * switch. Each edit of the text box builds a SENDSTRING DriverCommand that holds the current text
 * as a static STRING parameter. Send then reports that command as a Command code item through
 * CodeItemChanged. InitializeComponent builds the group box and text box and wires the TextChanged
 * and Load handlers. The driver can be supplied through the second constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace avswitch_232_autopatch
{
	#region CommandsControl class

	public class CommandsControl : UserControl, ICodeItemControl
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Set by the driver constructor; the parameterless constructor leaves it null.
		/// </summary>
		private readonly Driver m_driver;
		private System.Windows.Forms.GroupBox grpOutput;
		private System.Windows.Forms.TextBox textBoxCommand;

		public CommandsControl()
		{
			m_driver = null;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// Construct with driver
		public CommandsControl(Driver driver)
		{
			m_driver = driver;
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		#region ICodeItemControl Members

		/// <summary>
		/// Raised by Send with the item type, the command's description and its data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		#endregion

		#region Dispose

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
		#endregion

		// Generated code
		#region Generated Code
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
			this.Load += new System.EventHandler(this.LoadCommandsControl);
			this.grpOutput.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reports a built command as a Command code item. If nothing has subscribed to
		/// CodeItemChanged, the null check skips the call and the command is not reported anywhere.
		/// </summary>
		private void Send(DriverCommand command)
		{
			if (CodeItemChanged != null)
			{
				CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
			}
		}

		#region Member Data
		/// <summary>
		/// Numbered from 1 so that 0 can mark an invalid selection. Each adjustable setting has
		/// start, stop, pulse and set entries, and DEFAULT is an alias with the same value as
		/// SET_INPUT, 1.
		/// </summary>
		private enum RADIO_CHOICE
		{
			RADIO_CHOICE_INVALID = 0,

			SET_INPUT = 1,
			START_VOLUME = 2,
			STOP_VOLUME = 3,
			PULSE_VOLUME = 4,
			SET_VOLUME = 5,
			START_BASS = 6,
			STOP_BASS = 7,
			PULSE_BASS = 8,
			SET_BASS = 9,
			START_TREBLE = 10,
			STOP_TREBLE = 11,
			PULSE_TREBLE = 12,
			SET_TREBLE = 13,
			START_BALANCE = 14,
			STOP_BALANCE = 15,
			PULSE_BALANCE = 16,
			SET_BALANCE = 17,
			TOGGLE_LOUDNESS = 18,
			SET_LOUDNESS = 19,
			TOGGLE_MUTE = 20,
			SET_MUTE = 21,

			DEFAULT = SET_INPUT
		}

		/// <summary>
		/// Its three states use the same start, stop and pulse names as the ramp entries in
		/// RADIO_CHOICE.
		/// </summary>
		private enum CHOICE_STATE
		{
			CHOICE_START = 0,
			CHOICE_STOP = 1,
			CHOICE_PULSE = 2
		}


		#endregion

		#region Event handlers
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

		private void VolumeUp_click( object sender, System.EventArgs e )
		{
		}
		private void VolumeDown_click( object sender, System.EventArgs e )
		{
		}
		private void ForceVolumeChoice()
		{
		}
		private void BassUp_click( object sender, System.EventArgs e )
		{
		}
		private void BassDown_click( object sender, System.EventArgs e )
		{
		}
		private void ForceBassChoice()
		{
		}
		private void TrebleUp_click( object sender, System.EventArgs e )
		{
		}
		private void TrebleDown_click( object sender, System.EventArgs e )
		{
		}
		private void ForceTrebleChoice()
		{
		}
		private void BalanceUp_click( object sender, System.EventArgs e )
		{
		}
		private void BalanceDown_click( object sender, System.EventArgs e )
		{
		}
		private void ForceBalanceChoice()
		{
		}

		private void VolumeLevel_click( object sender, System.EventArgs e )
		{
		}
		private void BassLevel_click( object sender, System.EventArgs e )
		{
		}
		private void TrebleLevel_click( object sender, System.EventArgs e )
		{
		}
		private void BalanceLevel_click( object sender, System.EventArgs e)
		{
		}

		private void VolumeLevel_changed( object sender, System.EventArgs e )
		{
		}
		private void BassLevel_changed( object sender, System.EventArgs e )
		{
		}
		private void TrebleLevel_changed( object sender, System.EventArgs e )
		{
		}
		private void BalanceLevel_changed( object sender, System.EventArgs e)
		{
		}
	
		private void ComboMute_selectChanged( object sender, System.EventArgs e)
		{
		}

		private void AVComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// Runs on every edit, so typing "IN2" reports three code items in turn, for "I", "IN" and
		/// "IN2", and the latest report carries the full text. Clearing the box reports a command
		/// with empty text.
		/// </summary>
		private void textBoxCommand_TextChanged(object sender, System.EventArgs e)
		{
			DriverCommand command = new DriverCommand("SENDSTRING", "Send Text Command '" + textBoxCommand.Text + "' to AV Switch");
			// The text goes in unchanged as a STRING parameter named Command, and the description
			// above quotes the same text.
			command.AddStaticParameter("Command", "STRING", textBoxCommand.Text);
			Send(command);
		}
		
		#endregion
	}

	#endregion
}
