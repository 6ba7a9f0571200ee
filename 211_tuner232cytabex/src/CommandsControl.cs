/*
 * A settings panel with one text box, where every edit of the text is wrapped in a SENDSTRING
 * driver command and reported through the CodeItemChanged event. The control does not send
 * anything itself; listeners of the event receive the command's description and data.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Designer.Interfaces;

namespace tuner_232_cytabex
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		public CommandsControl()
		{
			m_driver = null;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Keeps the given driver in a readonly field, which the parameterless constructor sets to
		/// null instead.
		/// </summary>
		public CommandsControl(Driver driver)
		{
			m_driver = driver;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		#region ICodeItemControl Members
		public event CodeItemChangedEventHandler CodeItemChanged;
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on explicit disposal, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			this.Load += new System.EventHandler(this.LoadCommandsControl);
			this.grpOutput.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Sendings commands to SimulatorSDK

		private void Send(Quasario.Common.Driver.DriverCommand command)
		{
			// With no subscriber attached, the command is silently dropped.
			if (CodeItemChanged != null)
			{
				CodeItemChanged(CodeItemType.TestDriverCommand, command.RawDescription, command.Data);
			}
		}

		#endregion
		#region Startup

		private void LoadCommandsControl(object sender, EventArgs e)
		{
		}

		#endregion
		
		#region Control.Volume
		private void textBoxCommand_TextChanged(object sender, System.EventArgs e)
		{
			// This runs on every keystroke, so typing "ON" raises two commands, one for "O" and
			// then one for "ON".
			Quasario.Common.Driver.DriverCommand command = new Quasario.Common.Driver.DriverCommand("SENDSTRING", "Send Text Command '" + textBoxCommand.Text + "' to AV Switch");
			// The Command parameter carries the whole current text, not just the last change.
			command.AddStaticParameter("Command", "STRING", textBoxCommand.Text);
			Send(command);
		}
		#endregion
	

		private System.ComponentModel.Container components;
		private readonly Driver m_driver;
		private System.Windows.Forms.GroupBox grpOutput;
		private System.Windows.Forms.TextBox textBoxCommand;
	}
}
