/*
 * EventsControl is a designer panel where a user picks one CD event: power on, power off, play,
 * stop, pause or track changed. Each radio-style button's click looks up the matching DriverEvent
 * in the driver's Events collection by its Event enum value. It then passes that event's ID and
 * raw description to whoever listens on EventItemChanged. Layout and button images come from the
 * generated setup and the control's resources.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace cd
{
	public class EventsControl : UserControl, IEventControl
	{
		#region IEventControl
		/// <summary>
		/// Event Controller declarations
		/// </summary>
		public event EventItemChangedEventHandler EventItemChanged;
		#endregion

		/// <summary>
		/// Used only to look up events; this control does not subscribe to the driver, so Dispose
		/// has nothing to unhook.
		/// </summary>
		private readonly Driver m_driver;

		public EventsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
		}

		#region Dispose stuff
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private System.Windows.Forms.Label label1;
		private C4Button radioPause;
		private Quasario.Common.Driver.C4Button radioStop;
		private Quasario.Common.Driver.C4Button radioPlay;
		private Quasario.Common.Driver.C4Button radioOff;
		private Quasario.Common.Driver.C4Button radioOn;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private Quasario.Common.Driver.C4Button TrackChanged;
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventsControl));
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.radioPause = new Quasario.Common.Driver.C4Button();
			this.radioStop = new Quasario.Common.Driver.C4Button();
			this.radioPlay = new Quasario.Common.Driver.C4Button();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.label7 = new System.Windows.Forms.Label();
			this.TrackChanged = new Quasario.Common.Driver.C4Button();
			this.SuspendLayout();
			// 
			// pictureOff
			// 
			this.pictureOff.BackColor = System.Drawing.Color.White;
			this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
			this.pictureOff.Location = new System.Drawing.Point(120, 32);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(16, 16);
			this.pictureOff.TabIndex = 18;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.BackColor = System.Drawing.Color.White;
			this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(120, 12);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(16, 16);
			this.pictureOn.TabIndex = 17;
			this.pictureOn.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 19;
			this.label1.Text = "-----------------------------------------------";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(56, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 137;
			this.label6.Text = "Pause";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(56, 100);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.TabIndex = 136;
			this.label5.Text = "Stop";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(56, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 135;
			this.label4.Text = "Play";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(56, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 134;
			this.label3.Text = "Power Off";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(56, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 133;
			this.label2.Text = "Power On";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioPause
			// 
			this.radioPause.BackColor = System.Drawing.Color.Transparent;
			this.radioPause.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPause.Depress = ((System.Drawing.Image)(resources.GetObject("radioPause.Depress")));
			this.radioPause.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPause.Disabled")));
			this.radioPause.Hover = ((System.Drawing.Image)(resources.GetObject("radioPause.Hover")));
			this.radioPause.Location = new System.Drawing.Point(24, 120);
			this.radioPause.Name = "radioPause";
			this.radioPause.Normal = ((System.Drawing.Image)(resources.GetObject("radioPause.Normal")));
			this.radioPause.Selected = ((System.Drawing.Image)(resources.GetObject("radioPause.Selected")));
			this.radioPause.Size = new System.Drawing.Size(24, 24);
			this.radioPause.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioPause.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioPause.TabIndex = 132;
			this.radioPause.Click += new System.EventHandler(this.radioPause_Click);
			// 
			// radioStop
			// 
			this.radioStop.BackColor = System.Drawing.Color.Transparent;
			this.radioStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioStop.Depress = ((System.Drawing.Image)(resources.GetObject("radioStop.Depress")));
			this.radioStop.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStop.Disabled")));
			this.radioStop.Hover = ((System.Drawing.Image)(resources.GetObject("radioStop.Hover")));
			this.radioStop.Location = new System.Drawing.Point(24, 96);
			this.radioStop.Name = "radioStop";
			this.radioStop.Normal = ((System.Drawing.Image)(resources.GetObject("radioStop.Normal")));
			this.radioStop.Selected = ((System.Drawing.Image)(resources.GetObject("radioStop.Selected")));
			this.radioStop.Size = new System.Drawing.Size(24, 24);
			this.radioStop.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioStop.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioStop.TabIndex = 131;
			this.radioStop.Click += new System.EventHandler(this.radioStop_Click);
			// 
			// radioPlay
			// 
			this.radioPlay.BackColor = System.Drawing.Color.Transparent;
			this.radioPlay.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioPlay.Depress = ((System.Drawing.Image)(resources.GetObject("radioPlay.Depress")));
			this.radioPlay.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPlay.Disabled")));
			this.radioPlay.Hover = ((System.Drawing.Image)(resources.GetObject("radioPlay.Hover")));
			this.radioPlay.Location = new System.Drawing.Point(24, 72);
			this.radioPlay.Name = "radioPlay";
			this.radioPlay.Normal = ((System.Drawing.Image)(resources.GetObject("radioPlay.Normal")));
			this.radioPlay.Selected = ((System.Drawing.Image)(resources.GetObject("radioPlay.Selected")));
			this.radioPlay.Size = new System.Drawing.Size(24, 24);
			this.radioPlay.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioPlay.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioPlay.TabIndex = 130;
			this.radioPlay.Click += new System.EventHandler(this.radioPlay_Click);
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
			this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
			this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
			this.radioOff.Location = new System.Drawing.Point(24, 32);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
			this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioOff.TabIndex = 129;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
			this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
			this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
			this.radioOn.Location = new System.Drawing.Point(24, 8);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
			this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioOn.TabIndex = 128;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(56, 152);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 16);
			this.label7.TabIndex = 139;
			this.label7.Text = "Track Changed";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TrackChanged
			// 
			this.TrackChanged.BackColor = System.Drawing.Color.Transparent;
			this.TrackChanged.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.TrackChanged.Depress = ((System.Drawing.Image)(resources.GetObject("TrackChanged.Depress")));
			this.TrackChanged.Disabled = ((System.Drawing.Image)(resources.GetObject("TrackChanged.Disabled")));
			this.TrackChanged.Hover = ((System.Drawing.Image)(resources.GetObject("TrackChanged.Hover")));
			this.TrackChanged.Location = new System.Drawing.Point(24, 144);
			this.TrackChanged.Name = "TrackChanged";
			this.TrackChanged.Normal = ((System.Drawing.Image)(resources.GetObject("TrackChanged.Normal")));
			this.TrackChanged.Selected = ((System.Drawing.Image)(resources.GetObject("TrackChanged.Selected")));
			this.TrackChanged.Size = new System.Drawing.Size(24, 24);
			this.TrackChanged.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.TrackChanged.Style = Quasario.Common.Driver.C4Style.Radio;
			this.TrackChanged.TabIndex = 138;
			this.TrackChanged.Click += new System.EventHandler(this.TrackChanged_Click);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label7);
			this.Controls.Add(this.TrackChanged);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.radioPause);
			this.Controls.Add(this.radioStop);
			this.Controls.Add(this.radioPlay);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(168, 216);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// With no listener the click does nothing; otherwise the designer receives the event's ID
		/// and RawDescription rather than the DriverEvent object itself.
		/// </summary>
		private void Send(DriverEvent Event)
		{
			if (EventItemChanged != null)
				EventItemChanged(Event.ID, Event.RawDescription);
		}
		#region Widget event handlers
		private void radioOn_Click(object sender, System.EventArgs e)
		{
			// Event.ON is 1, so this reads m_driver.Events[1].
			Send(m_driver.Events[(int)Event.ON]);
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int)Event.OFF]);
		}

		private void radioPlay_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int)Event.PLAY]);
		}

		private void radioStop_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int)Event.STOP]);
		}

		private void radioPause_Click(object sender, System.EventArgs e)
		{
			Send(m_driver.Events[(int)Event.PAUSE]);
		}
		
		#endregion
		private void TrackChanged_Click(object sender, System.EventArgs e)
		{
			// TRACK_CHANGED is 7, so this reads m_driver.Events[7].
			Send(m_driver.Events[(int)Event.TRACK_CHANGED]);	
		}
	}
}
