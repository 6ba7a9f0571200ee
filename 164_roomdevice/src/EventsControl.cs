/*
 * A settings panel where the user picks one trigger and reports it by raising EventItemChanged
 * with an event ID and a readable description. Power off, audio change and video change send IDs
 * 1, 2 and 3 directly. The Commands option goes through the combo box instead. For repeatable
 * commands such as volume or navigation, it enables a Pulse/Start/Stop panel. Every command path
 * ends by assigning currentButtonSelection, whose setter turns the mode and combo text into an
 * event ID and sends it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace roomdevice
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		public event EventItemChangedEventHandler EventItemChanged;

		private System.Windows.Forms.RadioButton m_roomOff;
		private System.Windows.Forms.RadioButton m_audioChanged;
		private System.Windows.Forms.RadioButton m_videoSelectChanged;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Panel panelPulseStartStop;
		private System.Windows.Forms.RadioButton radioButtonPulse;
		private System.Windows.Forms.RadioButton radioButtonStop;
		private System.Windows.Forms.RadioButton radioButtonStart;
		private System.Windows.Forms.RadioButton radioButtonCommands;
		private System.Windows.Forms.ComboBox comboBoxCommands;
		private System.ComponentModel.Container components = null;

		public EventsControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Because the list is sorted, item 0 is the first entry in sort order, not the first
			// one added.
			comboBoxCommands.Text = (string)comboBoxCommands.Items[0];
		}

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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_roomOff = new System.Windows.Forms.RadioButton();
			this.m_audioChanged = new System.Windows.Forms.RadioButton();
			this.m_videoSelectChanged = new System.Windows.Forms.RadioButton();
			this.panelPulseStartStop = new System.Windows.Forms.Panel();
			this.radioButtonPulse = new System.Windows.Forms.RadioButton();
			this.radioButtonStop = new System.Windows.Forms.RadioButton();
			this.radioButtonStart = new System.Windows.Forms.RadioButton();
			this.radioButtonCommands = new System.Windows.Forms.RadioButton();
			this.comboBoxCommands = new System.Windows.Forms.ComboBox();
			this.panelPulseStartStop.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_roomOff
			// 
			this.m_roomOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_roomOff.Location = new System.Drawing.Point(16, 16);
			this.m_roomOff.Name = "m_roomOff";
			this.m_roomOff.Size = new System.Drawing.Size(88, 24);
			this.m_roomOff.TabIndex = 0;
			this.m_roomOff.Text = "Power Off";
			this.m_roomOff.CheckedChanged += new System.EventHandler(this.m_roomOff_CheckedChanged);
			// 
			// m_audioChanged
			// 
			this.m_audioChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_audioChanged.Location = new System.Drawing.Point(16, 40);
			this.m_audioChanged.Name = "m_audioChanged";
			this.m_audioChanged.Size = new System.Drawing.Size(144, 24);
			this.m_audioChanged.TabIndex = 1;
			this.m_audioChanged.Text = "Audio Selection Changed";
			this.m_audioChanged.CheckedChanged += new System.EventHandler(this.m_audioChanged_CheckedChanged);
			// 
			// m_videoSelectChanged
			// 
			this.m_videoSelectChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_videoSelectChanged.Location = new System.Drawing.Point(16, 64);
			this.m_videoSelectChanged.Name = "m_videoSelectChanged";
			this.m_videoSelectChanged.Size = new System.Drawing.Size(144, 24);
			this.m_videoSelectChanged.TabIndex = 2;
			this.m_videoSelectChanged.Text = "Video Selection Changed";
			this.m_videoSelectChanged.CheckedChanged += new System.EventHandler(this.m_videoSelectChanged_CheckedChanged);
			// 
			// panelPulseStartStop
			// 
			this.panelPulseStartStop.Controls.Add(this.radioButtonPulse);
			this.panelPulseStartStop.Controls.Add(this.radioButtonStop);
			this.panelPulseStartStop.Controls.Add(this.radioButtonStart);
			this.panelPulseStartStop.Enabled = false;
			this.panelPulseStartStop.Location = new System.Drawing.Point(48, 136);
			this.panelPulseStartStop.Name = "panelPulseStartStop";
			this.panelPulseStartStop.Size = new System.Drawing.Size(176, 40);
			this.panelPulseStartStop.TabIndex = 34;
			this.panelPulseStartStop.EnabledChanged += new System.EventHandler(this.panelPulseStartStop_EnabledChanged);
			// 
			// radioButtonPulse
			// 
			this.radioButtonPulse.Checked = true;
			this.radioButtonPulse.Location = new System.Drawing.Point(4, 8);
			this.radioButtonPulse.Name = "radioButtonPulse";
			this.radioButtonPulse.Size = new System.Drawing.Size(56, 24);
			this.radioButtonPulse.TabIndex = 0;
			this.radioButtonPulse.TabStop = true;
			this.radioButtonPulse.Text = "Pulse";
			this.radioButtonPulse.CheckedChanged += new System.EventHandler(this.radioButtonPulse_CheckedChanged);
			// 
			// radioButtonStop
			// 
			this.radioButtonStop.Location = new System.Drawing.Point(124, 8);
			this.radioButtonStop.Name = "radioButtonStop";
			this.radioButtonStop.Size = new System.Drawing.Size(48, 24);
			this.radioButtonStop.TabIndex = 2;
			this.radioButtonStop.Text = "Stop";
			this.radioButtonStop.CheckedChanged += new System.EventHandler(this.radioButtonStop_CheckedChanged);
			// 
			// radioButtonStart
			// 
			this.radioButtonStart.Location = new System.Drawing.Point(68, 8);
			this.radioButtonStart.Name = "radioButtonStart";
			this.radioButtonStart.Size = new System.Drawing.Size(48, 24);
			this.radioButtonStart.TabIndex = 1;
			this.radioButtonStart.Text = "Start";
			this.radioButtonStart.CheckedChanged += new System.EventHandler(this.radioButtonStart_CheckedChanged);
			// 
			// radioButtonCommands
			// 
			this.radioButtonCommands.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonCommands.Location = new System.Drawing.Point(16, 88);
			this.radioButtonCommands.Name = "radioButtonCommands";
			this.radioButtonCommands.Size = new System.Drawing.Size(144, 24);
			this.radioButtonCommands.TabIndex = 3;
			this.radioButtonCommands.Text = "Commands";
			this.radioButtonCommands.CheckedChanged += new System.EventHandler(this.radioButtonCommands_CheckedChanged);
			// 
			// comboBoxCommands
			// 
			this.comboBoxCommands.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCommands.Enabled = false;
			this.comboBoxCommands.Items.AddRange(new object[] {
																						   "-",
																						   "#",
																						   "*",
																						   "0",
																						   "1",
																						   "2",
																						   "3",
																						   "4",
																						   "5",
																						   "6",
																						   "7",
																						   "8",
																						   "9",
																						   "Back",
																						   "Blue Button",
																						   "Cancel (Back on SR260 post 10/19)",
																						   "Channel down",
																						   "Channel up",
																						   "Closed Captioned",
																						   "QUASARIO",
																						   "Custom 1",
																						   "Custom 2",
																						   "Custom 3",
																						   "DVR",
																						   "Eject",
																						   "Exit",
																						   "Forward",
																						   "Function",
																						   "Green Button",
																						   "Guide",
																						   "Info",
																						   "Listen Button",
																						   "Menu",
																						   "Mute off",
																						   "Mute on",
																						   "Mute toggle",
																						   "Navigate down",
																						   "Navigate left",
																						   "Navigate right",
																						   "Navigate up",
																						   "Open Close",
																						   "Order",
																						   "Page down",
																						   "Page up",
																						   "Pause",
																						   "PIP",
																						   "Play",
																						   "Power",
																						   "Recall",
																						   "Record",
																						   "Red Button",
																						   "Rewind",
																						   "Select",
																						   "Skip back",
																						   "Skip forward",
																						   "Stop",
																						   "TV Off",
																						   "Volume down",
																						   "Volume up",
																						   "Watch Button",
																						   "Yellow Button"});
			this.comboBoxCommands.Location = new System.Drawing.Point(32, 112);
			this.comboBoxCommands.Name = "comboBoxCommands";
			this.comboBoxCommands.Size = new System.Drawing.Size(192, 21);
			this.comboBoxCommands.Sorted = true;
			this.comboBoxCommands.TabIndex = 5;
			this.comboBoxCommands.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommands_SelectedIndexChanged);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelPulseStartStop);
			this.Controls.Add(this.radioButtonCommands);
			this.Controls.Add(this.comboBoxCommands);
			this.Controls.Add(this.m_videoSelectChanged);
			this.Controls.Add(this.m_audioChanged);
			this.Controls.Add(this.m_roomOff);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(240, 224);
			this.Load += new System.EventHandler(this.OnLoad);
			this.panelPulseStartStop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// If nothing has subscribed, the selection is dropped silently.
		/// </summary>
		private void Send(int eventID, string description)
		{
			if (EventItemChanged != null)
			{
				EventItemChanged(eventID, description);
			}
		}

		private void m_roomOff_CheckedChanged(object sender, System.EventArgs e)
		{
			Send(1,"When the room turns off");
		}

		private void m_audioChanged_CheckedChanged(object sender, System.EventArgs e)
		{
			Send(2,"When the audio selection changes");
		}

		private void m_videoSelectChanged_CheckedChanged(object sender, System.EventArgs e)
		{
			Send(3,"When the video selection changes");
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			m_roomOff.Checked = true;
			// Calls the handler directly so the default trigger is reported on load, even if
			// setting Checked raised no change.
			m_roomOff_CheckedChanged(null, null);
		}

		#region custom code
		private CommandButtonId m_currentButtonSelection;
		/// <summary>
		/// Each mode sends the event ID computed by TranslatedUserToRoomCommand from the mode and
		/// combo text; only the description wording differs. For example, Start with "Volume up"
		/// sends "When command 'Start Volume up' is received".
		/// </summary>
		private CommandButtonId currentButtonSelection
		{
			set
			{
				m_currentButtonSelection = value;
				TranslatedUserToRoomCommand command = new TranslatedUserToRoomCommand(m_currentButtonSelection, comboBoxCommands.Text);
				switch (m_currentButtonSelection)
				{
					case CommandButtonId.Commands:
                        string commands = String.Format("When command '" + comboBoxCommands.Text + "' is received");
						Send(command.eventId, commands);
						break;
					case CommandButtonId.Pulse:
						string pulse = String.Format("When command 'Pulse " + comboBoxCommands.Text + "' received");
						Send(command.eventId, pulse);
						break;
					case CommandButtonId.Start:
						string start = String.Format("When command 'Start " + comboBoxCommands.Text + "' is received");
						Send(command.eventId, start);
						break;
					case CommandButtonId.Stop:
						string stop = String.Format("When command 'Stop " + comboBoxCommands.Text + "' is received");
						Send(command.eventId, stop);
						break;
					// Any other mode value is stored but reports nothing.
					default:
						break;
				}
			}
			get
			{
				return m_currentButtonSelection;

			}
		}

		private void radioButtonCommands_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonCommands.Checked)
			{
				comboBoxCommands.Enabled = true;
				// Reports the command already shown in the combo box as soon as Commands is
				// chosen.
				comboBoxCommands_SelectedIndexChanged(sender, e);
			}
			else
			{
				comboBoxCommands.Enabled = false;
				// Disabling the panel also resets it to Pulse through its EnabledChanged handler.
				panelPulseStartStop.Enabled = false;
			}
		}

		private void comboBoxCommands_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// These repeatable commands are the only ones that offer a Pulse, Start or Stop
			// choice.
			if (comboBoxCommands.Text == "Volume up" ||
				comboBoxCommands.Text == "Volume down" ||
				comboBoxCommands.Text == "Forward" ||
				comboBoxCommands.Text == "Rewind" ||
				comboBoxCommands.Text == "Page up" ||
				comboBoxCommands.Text == "Page down" ||
				comboBoxCommands.Text == "Channel up" ||
				comboBoxCommands.Text == "Channel down" ||
				comboBoxCommands.Text == "Navigate up" ||
				comboBoxCommands.Text == "Navigate down" ||
				comboBoxCommands.Text == "Navigate right" ||
				comboBoxCommands.Text == "Navigate left" ||
				comboBoxCommands.Text == "Skip back" ||
				comboBoxCommands.Text == "Skip forward" )
			{
				// Setting Enabled to true when it is already true raises no EnabledChanged, so the
				// handler is called directly to re-send the current mode with the new command.
				if (panelPulseStartStop.Enabled == true)
				{
					panelPulseStartStop_EnabledChanged(sender, e);
				}
				else
				{
					// Enabling raises EnabledChanged, which sends the checked mode.
					panelPulseStartStop.Enabled = true;
				}
			}
			else
			{
				panelPulseStartStop.Enabled = false;
				currentButtonSelection = CommandButtonId.Commands;
			}
		}

		private void radioButtonPulse_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for both the button being checked and the one being cleared, so
			// only the newly checked one reports. While the panel is disabled, the button reads as
			// disabled, so resets send nothing.
			if (radioButtonPulse.Enabled == true && radioButtonPulse.Checked == true)
				currentButtonSelection = CommandButtonId.Pulse;
		}

		private void radioButtonStart_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonStart.Enabled == true && radioButtonStart.Checked == true)
				currentButtonSelection = CommandButtonId.Start;
		}

		private void radioButtonStop_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonStop.Enabled == true && radioButtonStop.Checked == true)
				currentButtonSelection = CommandButtonId.Stop;
		}
		#endregion

		private void panelPulseStartStop_EnabledChanged(object sender, System.EventArgs e)
		{
			if (panelPulseStartStop.Enabled == true)
			{
				if (radioButtonPulse.Checked == true)
				{
					currentButtonSelection = CommandButtonId.Pulse;
				}
				else if (radioButtonStart.Checked == true)
				{
					currentButtonSelection = CommandButtonId.Start;
				}
				else if (radioButtonStop.Checked == true)
				{
					currentButtonSelection = CommandButtonId.Stop;
				}
			}
			else
				radioButtonPulse.Checked = true;
		}
	}
}
