/*
 * Presents logging options as a code item editor and turns the current selections into a driver
 * command. Every check box and both radio buttons are wired to OnCheckChanged. That handler builds
 * either a START_LOGGING command, carrying the chosen categories as an integer flag set, or a
 * STOP_LOGGING command, and passes it to CodeItemChanged. OnLoad selects the start option, so a
 * start command is produced as soon as the control loads, provided a handler is attached.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace galroto
{
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		private System.Windows.Forms.CheckBox m_infoBox;
		private System.Windows.Forms.CheckBox m_errorBox;
		private System.Windows.Forms.CheckBox m_fileSharingBox;
		private System.Windows.Forms.CheckBox m_audioBox;
		private System.Windows.Forms.CheckBox m_timersBox;
		private System.Windows.Forms.CheckBox m_programmingBox;
		private System.Windows.Forms.CheckBox m_socketsBox;
		private System.Windows.Forms.CheckBox m_driversBox;
		private System.Windows.Forms.RadioButton m_startLoggingButton;
		private Divelements.WizardFramework.InformationBox informationBox1;
		private System.Windows.Forms.RadioButton m_stopLoggingButton;
		private System.ComponentModel.Container components = null;

		public event CodeItemChangedEventHandler CodeItemChanged;
		private Agent m_agent;

		public CommandsControl(Agent agent)
		{
			InitializeComponent();
			m_agent = agent;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.m_infoBox = new System.Windows.Forms.CheckBox();
			this.m_errorBox = new System.Windows.Forms.CheckBox();
			this.m_fileSharingBox = new System.Windows.Forms.CheckBox();
			this.m_audioBox = new System.Windows.Forms.CheckBox();
			this.m_timersBox = new System.Windows.Forms.CheckBox();
			this.m_programmingBox = new System.Windows.Forms.CheckBox();
			this.m_socketsBox = new System.Windows.Forms.CheckBox();
			this.m_driversBox = new System.Windows.Forms.CheckBox();
			this.m_startLoggingButton = new System.Windows.Forms.RadioButton();
			this.m_stopLoggingButton = new System.Windows.Forms.RadioButton();
			this.informationBox1 = new Divelements.WizardFramework.InformationBox();
			this.SuspendLayout();
			// 
			// m_infoBox
			// 
			this.m_infoBox.Checked = true;
			this.m_infoBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_infoBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_infoBox.Location = new System.Drawing.Point(40, 64);
			this.m_infoBox.Name = "m_infoBox";
			this.m_infoBox.Size = new System.Drawing.Size(192, 24);
			this.m_infoBox.TabIndex = 9;
			this.m_infoBox.Text = "Director Information";
			this.m_infoBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_errorBox
			// 
			this.m_errorBox.Checked = true;
			this.m_errorBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_errorBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_errorBox.Location = new System.Drawing.Point(40, 40);
			this.m_errorBox.Name = "m_errorBox";
			this.m_errorBox.Size = new System.Drawing.Size(192, 24);
			this.m_errorBox.TabIndex = 8;
			this.m_errorBox.Text = "Errors";
			this.m_errorBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_fileSharingBox
			// 
			this.m_fileSharingBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_fileSharingBox.Location = new System.Drawing.Point(40, 208);
			this.m_fileSharingBox.Name = "m_fileSharingBox";
			this.m_fileSharingBox.Size = new System.Drawing.Size(192, 24);
			this.m_fileSharingBox.TabIndex = 6;
			this.m_fileSharingBox.Text = "Network and USB file sharing";
			this.m_fileSharingBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_audioBox
			// 
			this.m_audioBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_audioBox.Location = new System.Drawing.Point(40, 184);
			this.m_audioBox.Name = "m_audioBox";
			this.m_audioBox.Size = new System.Drawing.Size(192, 24);
			this.m_audioBox.TabIndex = 5;
			this.m_audioBox.Text = "Digital and analog audio streaming";
			this.m_audioBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_timersBox
			// 
			this.m_timersBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_timersBox.Location = new System.Drawing.Point(40, 160);
			this.m_timersBox.Name = "m_timersBox";
			this.m_timersBox.Size = new System.Drawing.Size(192, 24);
			this.m_timersBox.TabIndex = 4;
			this.m_timersBox.Text = "Timers";
			this.m_timersBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_programmingBox
			// 
			this.m_programmingBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_programmingBox.Location = new System.Drawing.Point(40, 112);
			this.m_programmingBox.Name = "m_programmingBox";
			this.m_programmingBox.Size = new System.Drawing.Size(192, 24);
			this.m_programmingBox.TabIndex = 3;
			this.m_programmingBox.Text = "Programming && Variables";
			this.m_programmingBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_socketsBox
			// 
			this.m_socketsBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_socketsBox.Location = new System.Drawing.Point(40, 136);
			this.m_socketsBox.Name = "m_socketsBox";
			this.m_socketsBox.Size = new System.Drawing.Size(192, 24);
			this.m_socketsBox.TabIndex = 2;
			this.m_socketsBox.Text = "Networking";
			this.m_socketsBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_driversBox
			// 
			this.m_driversBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_driversBox.Location = new System.Drawing.Point(40, 88);
			this.m_driversBox.Name = "m_driversBox";
			this.m_driversBox.Size = new System.Drawing.Size(192, 24);
			this.m_driversBox.TabIndex = 1;
			this.m_driversBox.Text = "Drivers";
			this.m_driversBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_startLoggingButton
			// 
			this.m_startLoggingButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_startLoggingButton.Location = new System.Drawing.Point(16, 16);
			this.m_startLoggingButton.Name = "m_startLoggingButton";
			this.m_startLoggingButton.Size = new System.Drawing.Size(224, 24);
			this.m_startLoggingButton.TabIndex = 10;
			this.m_startLoggingButton.Text = "Start logging the following categories:";
			this.m_startLoggingButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_stopLoggingButton
			// 
			this.m_stopLoggingButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_stopLoggingButton.Location = new System.Drawing.Point(16, 256);
			this.m_stopLoggingButton.Name = "m_stopLoggingButton";
			this.m_stopLoggingButton.Size = new System.Drawing.Size(224, 24);
			this.m_stopLoggingButton.TabIndex = 11;
			this.m_stopLoggingButton.Text = "Stop Logging";
			this.m_stopLoggingButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// informationBox1
			// 
			this.informationBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.informationBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.informationBox1.Icon = Divelements.WizardFramework.SystemIconType.Warning;
			this.informationBox1.Location = new System.Drawing.Point(16, 304);
			this.informationBox1.Name = "informationBox1";
			this.informationBox1.Size = new System.Drawing.Size(224, 48);
			this.informationBox1.TabIndex = 12;
			this.informationBox1.Text = "Warning: Existing log information will be lost when a new log is started.";
			// 
			// CommandsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(248, 360);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.informationBox1);
			this.Controls.Add(this.m_stopLoggingButton);
			this.Controls.Add(this.m_startLoggingButton);
			this.Controls.Add(this.m_driversBox);
			this.Controls.Add(this.m_socketsBox);
			this.Controls.Add(this.m_programmingBox);
			this.Controls.Add(this.m_timersBox);
			this.Controls.Add(this.m_audioBox);
			this.Controls.Add(this.m_fileSharingBox);
			this.Controls.Add(this.m_errorBox);
			this.Controls.Add(this.m_infoBox);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(248, 360);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Setting the start button here raises CheckedChanged, so the default selection of Errors
		/// and Director Information is reported as the initial START_LOGGING command.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			m_startLoggingButton.Checked = true;
		}

		private void OnCheckChanged(object sender, System.EventArgs e)
		{
			// Nothing is built while no handler is attached; all selections are read fresh on
			// every call, so no state is kept between changes.
			if (CodeItemChanged != null)
			{
				DriverCommand command;
				// One label plus a trailing comma is appended per checked box; with only Errors
				// and Director Information checked this becomes "Start logging - Errors,Director
				// Information,".
				string description = "Start logging - ";
				// Switching between the radio buttons can run this handler once for each button
				// whose state changes, so listeners may receive the same command more than once.
				if (m_startLoggingButton.Checked)
				{
					Agent.LogCatergories categories = Agent.LogCatergories.None;

					if (m_errorBox.Checked)
					{
						description += "Errors,";
						categories |= Agent.LogCatergories.Errors;
					}
					if (m_infoBox.Checked)
					{
						description += "Director Information,";
						categories |= Agent.LogCatergories.Info;
					}
					if (m_driversBox.Checked)
					{
						description += "Drivers,";
						categories |= Agent.LogCatergories.Drivers;
					}
					if (m_programmingBox.Checked)
					{
						description += "Programming,";
						categories |= Agent.LogCatergories.Programming;
					}
					if (m_socketsBox.Checked)
					{
						description += "Networking,";
						categories |= Agent.LogCatergories.Sockets;
					}
					if (m_timersBox.Checked)
					{
						description += "Timers,";
						categories |= Agent.LogCatergories.Timers;
					}
					if (m_audioBox.Checked)
					{
						description += "Audio,";
						categories |= Agent.LogCatergories.Audio;
					}
					if (m_fileSharingBox.Checked)
					{
						description += "File Sharing,";
						categories |= Agent.LogCatergories.FileSharing;
					}

					// An empty selection is rejected: the user is warned and the handler receives
					// a null description and null data instead of a command.
					if (categories == Agent.LogCatergories.None)
					{
						MessageBox.Show(this, "At least one logging category must be selected.", "Start Logging", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						CodeItemChanged(CodeItemType.Command, null, null);
						return;
					}

					command = new DriverCommand("START_LOGGING", description);
					// The combined flags are sent as their integer value in decimal text, typed
					// INTEGER, under the CATEGORIES parameter.
					command.AddStaticParameter("CATEGORIES", "INTEGER", ((int)categories).ToString());
				}
				else
				{
					command = new DriverCommand("STOP_LOGGING", "Stop logging");
				}

				CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
			}
		}
	}
}
