// The satellite receiver's control page. It shows what the driver last heard from the receiver
// (power, last channel) and sends ON and OFF straight to it.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace satellite
{
	public class ControlControl : System.Windows.Forms.UserControl
	{
		private readonly Driver m_driver;
		private Button buttonOn;
		private Button buttonOff;
		private Label labelPower;
		private Label labelChannel;

		public ControlControl()
		{
			InitializeComponent();
		}

		public ControlControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			m_driver.PowerChanged += new EventHandlerPowerChanged(OnChanged);
			m_driver.ChannelChanged += new EventHandlerChannelChanged(OnChannelChanged);
			ShowState();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_driver != null)
			{
				m_driver.PowerChanged -= new EventHandlerPowerChanged(OnChanged);
				m_driver.ChannelChanged -= new EventHandlerChannelChanged(OnChannelChanged);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonOn = new Button();
			this.buttonOff = new Button();
			this.labelPower = new Label();
			this.labelChannel = new Label();
			this.SuspendLayout();
			this.buttonOn.Text = "On";
			this.buttonOn.Name = "buttonOn";
			this.buttonOn.Location = new Point(12, 12);
			this.buttonOn.Size = new Size(60, 23);
			this.buttonOn.Click += new EventHandler(this.buttonOn_Click);
			this.buttonOff.Text = "Off";
			this.buttonOff.Name = "buttonOff";
			this.buttonOff.Location = new Point(80, 12);
			this.buttonOff.Size = new Size(60, 23);
			this.buttonOff.Click += new EventHandler(this.buttonOff_Click);
			this.labelPower.Location = new Point(160, 16);
			this.labelPower.Size = new Size(200, 16);
			this.labelChannel.Location = new Point(12, 46);
			this.labelChannel.Size = new Size(350, 16);
			this.Controls.AddRange(new Control[] { this.buttonOn, this.buttonOff, this.labelPower, this.labelChannel });
			this.BackColor = Color.White;
			this.Name = "ControlControl";
			this.Size = new Size(380, 74);
			this.ResumeLayout(false);
		}

		private void ShowState()
		{
			this.labelPower.Text = m_driver.PowerState ? "On" : "Off";
			this.labelChannel.Text = "Channel " + m_driver.LastChannel;
		}

		private void OnChanged()
		{
			if (this.IsDisposed)
				return;
			if (this.InvokeRequired)
				this.BeginInvoke(new MethodInvoker(ShowState));
			else
				ShowState();
		}

		private void OnChannelChanged(int channel)
		{
			OnChanged();
		}

		private void buttonOn_Click(object sender, EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.ON.ToString()).Data);
		}

		private void buttonOff_Click(object sender, EventArgs e)
		{
			m_driver.DataToDriver(new DriverCommand(Command.OFF.ToString()).Data);
		}
	}
}
