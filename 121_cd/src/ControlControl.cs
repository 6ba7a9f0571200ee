// The CD proxy's Control page (Driver.ControlControl, also shown in the icon's popup): the player's
// power state and buttons that send its transport commands to the device at once.
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace cd
{
	public class ControlControl : UserControl
	{
		private readonly Driver m_driver;
		private Label labelPower;

		public ControlControl(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();
			m_driver.PowerChanged += new EventHandlerPowerChanged(OnPowerChanged);
			OnPowerChanged();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.labelPower = new Label();
			this.labelPower.Location = new System.Drawing.Point(8, 8);
			this.labelPower.Name = "labelPower";
			this.labelPower.Size = new System.Drawing.Size(200, 20);
			this.Controls.Add(this.labelPower);
			Command[] commands = { Command.ON, Command.OFF, Command.PLAY, Command.PAUSE, Command.STOP,
				Command.SKIP_REV, Command.SKIP_FWD, Command.SCAN_REV, Command.SCAN_FWD, Command.OPEN_CLOSE };
			string[] texts = { "On", "Off", "Play", "Pause", "Stop", "|<<", ">>|", "<<", ">>", "Eject" };
			for (int i = 0; i < commands.Length; i++)
			{
				Button button = new Button();
				button.Name = "button" + commands[i];
				button.Text = texts[i];
				button.Tag = commands[i].ToString();
				button.Location = new System.Drawing.Point(8 + (i % 5) * 64, 36 + (i / 5) * 32);
				button.Size = new System.Drawing.Size(60, 26);
				button.Click += new EventHandler(this.button_Click);
				this.Controls.Add(button);
			}
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(336, 104);
			this.ResumeLayout(false);
		}

		private void button_Click(object sender, EventArgs e)
		{
			DriverCommand command = m_driver.Commands[(string)((Control)sender).Tag];
			if (command != null)
				m_driver.DataToDriver(command.Data);
		}

		private void OnPowerChanged()
		{
			// The driver raises this from whatever thread its data arrives on.
			if (InvokeRequired)
				BeginInvoke(new EventHandlerPowerChanged(OnPowerChanged));
			else
				labelPower.Text = m_driver.PowerState ? "The CD player is on" : "The CD player is off";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_driver.PowerChanged -= new EventHandlerPowerChanged(OnPowerChanged);
			base.Dispose(disposing);
		}
	}
}
