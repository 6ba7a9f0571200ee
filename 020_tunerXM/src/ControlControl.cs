// The tuner's control page. It shows what the driver last heard from the tuner (power, channel,
// song, signal) and sends power and channel commands straight to it.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace tunerXM
{
	public class ControlControl : System.Windows.Forms.UserControl
	{
		private readonly Driver m_driver;
		private Button buttonOn;
		private Button buttonOff;
		private NumericUpDown numericChannel;
		private Button buttonSetChannel;
		private Label labelPower;
		private Label labelChannel;
		private Label labelSong;
		private Label labelSignal;

		public ControlControl()
		{
			InitializeComponent();
		}

		public ControlControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			m_driver.PowerChanged += new EventHandlerPowerChanged(OnPowerChanged);
			m_driver.CurrentStationChanged += new EventHandlerCurrentStationChanged(OnStationChanged);
			m_driver.CurrentSongInfoChanged += new EventHandlerCurrentSongInfoChanged(OnSongChanged);
			m_driver.SignalStrengthChanged += new EventHandlerSignalStrengthChanged(OnSignalChanged);
			ShowState();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_driver != null)
			{
				m_driver.PowerChanged -= new EventHandlerPowerChanged(OnPowerChanged);
				m_driver.CurrentStationChanged -= new EventHandlerCurrentStationChanged(OnStationChanged);
				m_driver.CurrentSongInfoChanged -= new EventHandlerCurrentSongInfoChanged(OnSongChanged);
				m_driver.SignalStrengthChanged -= new EventHandlerSignalStrengthChanged(OnSignalChanged);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonOn = new Button();
			this.buttonOff = new Button();
			this.numericChannel = new NumericUpDown();
			this.buttonSetChannel = new Button();
			this.labelPower = new Label();
			this.labelChannel = new Label();
			this.labelSong = new Label();
			this.labelSignal = new Label();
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
			this.numericChannel.Minimum = Driver.c_XMChannelMin;
			this.numericChannel.Maximum = Driver.c_XMChannelMax;
			this.numericChannel.Increment = Driver.c_XMChannelInc;
			this.numericChannel.Value = Driver.c_XMChannelDef;
			this.numericChannel.Name = "numericChannel";
			this.numericChannel.Location = new Point(12, 44);
			this.numericChannel.Size = new Size(60, 20);
			this.buttonSetChannel.Text = "Tune";
			this.buttonSetChannel.Name = "buttonSetChannel";
			this.buttonSetChannel.Location = new Point(80, 42);
			this.buttonSetChannel.Size = new Size(60, 23);
			this.buttonSetChannel.Click += new EventHandler(this.buttonSetChannel_Click);
			this.labelPower.Location = new Point(160, 16);
			this.labelPower.Size = new Size(200, 16);
			this.labelChannel.Location = new Point(160, 46);
			this.labelChannel.Size = new Size(200, 16);
			this.labelSong.Location = new Point(12, 76);
			this.labelSong.Size = new Size(350, 16);
			this.labelSignal.Location = new Point(12, 100);
			this.labelSignal.Size = new Size(350, 16);
			this.Controls.AddRange(new Control[] { this.buttonOn, this.buttonOff, this.numericChannel, this.buttonSetChannel,
				this.labelPower, this.labelChannel, this.labelSong, this.labelSignal });
			this.BackColor = Color.White;
			this.Name = "ControlControl";
			this.Size = new Size(380, 128);
			this.ResumeLayout(false);
		}

		private void ShowState()
		{
			this.labelPower.Text = m_driver.PowerState ? "On" : "Off";
			this.labelChannel.Text = "Channel " + m_driver.CurrentChannel;
			SongInfo song = m_driver.GetCurrentSongInfo();
			this.labelSong.Text = song == null ? "" : song.artist + " - " + song.title;
			this.labelSignal.Text = "Signal: " + m_driver.SignalStrengthString;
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

		private void OnPowerChanged()
		{
			OnChanged();
		}

		private void OnStationChanged(string newStation)
		{
			OnChanged();
		}

		private void OnSongChanged(SongInfo si)
		{
			OnChanged();
		}

		private void OnSignalChanged(int nNewLevel)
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

		private void buttonSetChannel_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand(Command.XM_SELECT_CHANNEL.ToString());
			command.AddStaticParameter("CHANNEL", "INT", this.numericChannel.Value.ToString());
			m_driver.DataToDriver(command.Data);
		}
	}
}
