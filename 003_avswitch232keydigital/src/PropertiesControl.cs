// Properties page: sends a text command straight to the switch.
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace avswitch_232_keydigital
{
	/// <summary>
	/// The switch's properties page: a line of text sent to the switch as typed.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;
		private readonly GroupBox groupBoxSend = new GroupBox();
		private readonly TextBox textBoxSend = new TextBox();
		private readonly Button SendButton = new Button();

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			textBoxSend.Name = "textBoxSend";
			textBoxSend.SetBounds(16, 32, 328, 20);
			SendButton.Name = "SendButton";
			SendButton.Text = "Send";
			SendButton.FlatStyle = FlatStyle.System;
			SendButton.Location = new System.Drawing.Point(360, 32);
			SendButton.Click += SendButton_Click;
			groupBoxSend.Text = " Send Switcher Command";
			groupBoxSend.SetBounds(8, 8, 450, 64);
			groupBoxSend.Controls.Add(textBoxSend);
			groupBoxSend.Controls.Add(SendButton);
			BackColor = System.Drawing.Color.White;
			Controls.Add(groupBoxSend);
			Name = "PropertiesControl";
			Size = new System.Drawing.Size(480, 88);
		}

		private void SendButton_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand(0, "SENDSTRING", "", false);
			command.AddStaticParameter("Command", "STRING", textBoxSend.Text);
			m_driver.DataToDriver(command.Data);
		}
	}
}
