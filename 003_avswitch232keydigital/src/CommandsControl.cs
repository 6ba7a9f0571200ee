// Commands page: a text command for programming.
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace avswitch_232_keydigital
{
	/// <summary>
	/// The switch's commands page: the typed text becomes a SENDSTRING command item.
	/// </summary>
	public class CommandsControl : UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		private readonly Driver m_driver;
		private readonly GroupBox grpOutput = new GroupBox();
		private readonly TextBox textBoxCommand = new TextBox();

		public CommandsControl(Driver driver)
		{
			m_driver = driver;
			textBoxCommand.Name = "textBoxCommand";
			textBoxCommand.SetBounds(14, 26, 272, 20);
			textBoxCommand.TextChanged += textBoxCommand_TextChanged;
			grpOutput.Text = "Send Text Command";
			grpOutput.SetBounds(23, 8, 298, 64);
			grpOutput.Controls.Add(textBoxCommand);
			BackColor = System.Drawing.Color.White;
			Controls.Add(grpOutput);
			Name = "CommandsControl";
			Size = new System.Drawing.Size(344, 88);
		}

		private void textBoxCommand_TextChanged(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SENDSTRING", "Send Text Command '" + textBoxCommand.Text + "' to " + m_driver.Name);
			command.AddStaticParameter("Command", "STRING", textBoxCommand.Text);
			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
		}
	}
}
