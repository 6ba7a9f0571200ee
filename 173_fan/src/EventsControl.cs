/*
 * Radio-button picker for the fan's four driver events. A click maps the button's Tag to an Event
 * value, fetches the matching DriverEvent and reports its ID and description through
 * EventItemChanged. The direction option is enabled only while the driver reports reverse support,
 * and this is rechecked on each UpdateDisplay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace fan
{
	public class EventsControl : UserControl, IEventControl
	{
		private RadioButton rb_FanOn;
		private RadioButton rb_FanOff;
		private RadioButton rb_SpeedChanged;
		private RadioButton rb_DirectionChanged;

		public event EventItemChangedEventHandler EventItemChanged;

		private Driver m_driver;
		private System.ComponentModel.Container components = null;

		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;

			// Building this events control requires information from the driver.
			// Get that info now.
			m_driver.QueryFanInfo(false);
		}

		protected override void Dispose(bool disposing)
		{
			// Removing a handler that was never added, as when Load never ran, leaves the event
			// unchanged.
			m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(UpdateEventControlDisplay);
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.rb_FanOn = new System.Windows.Forms.RadioButton();
            this.rb_FanOff = new System.Windows.Forms.RadioButton();
            this.rb_SpeedChanged = new System.Windows.Forms.RadioButton();
            this.rb_DirectionChanged = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rb_FanOn
            // 
            this.rb_FanOn.AutoSize = true;
            this.rb_FanOn.Location = new System.Drawing.Point(19, 22);
            this.rb_FanOn.Name = "rb_FanOn";
            this.rb_FanOn.Size = new System.Drawing.Size(60, 17);
            this.rb_FanOn.TabIndex = 0;
            this.rb_FanOn.TabStop = true;
            this.rb_FanOn.Tag = "ON";
            this.rb_FanOn.Text = "Fan On";
            this.rb_FanOn.UseVisualStyleBackColor = true;
            this.rb_FanOn.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_FanOff
            // 
            this.rb_FanOff.AutoSize = true;
            this.rb_FanOff.Location = new System.Drawing.Point(19, 57);
            this.rb_FanOff.Name = "rb_FanOff";
            this.rb_FanOff.Size = new System.Drawing.Size(60, 17);
            this.rb_FanOff.TabIndex = 1;
            this.rb_FanOff.TabStop = true;
            this.rb_FanOff.Tag = "OFF";
            this.rb_FanOff.Text = "Fan Off";
            this.rb_FanOff.UseVisualStyleBackColor = true;
            this.rb_FanOff.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_SpeedChanged
            // 
            this.rb_SpeedChanged.AutoSize = true;
            this.rb_SpeedChanged.Location = new System.Drawing.Point(19, 92);
            this.rb_SpeedChanged.Name = "rb_SpeedChanged";
            this.rb_SpeedChanged.Size = new System.Drawing.Size(123, 17);
            this.rb_SpeedChanged.TabIndex = 2;
            this.rb_SpeedChanged.TabStop = true;
            this.rb_SpeedChanged.Tag = "SPEED_CHANGED";
            this.rb_SpeedChanged.Text = "Fan Speed Changed";
            this.rb_SpeedChanged.UseVisualStyleBackColor = true;
            this.rb_SpeedChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // rb_DirectionChanged
            // 
            this.rb_DirectionChanged.AutoSize = true;
            this.rb_DirectionChanged.Location = new System.Drawing.Point(19, 127);
            this.rb_DirectionChanged.Name = "rb_DirectionChanged";
            this.rb_DirectionChanged.Size = new System.Drawing.Size(134, 17);
            this.rb_DirectionChanged.TabIndex = 3;
            this.rb_DirectionChanged.TabStop = true;
            this.rb_DirectionChanged.Tag = "DIRECTION_CHANGED";
            this.rb_DirectionChanged.Text = "Fan Direction Changed";
            this.rb_DirectionChanged.UseVisualStyleBackColor = true;
            this.rb_DirectionChanged.Click += new System.EventHandler(this.RB_EventClick);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rb_DirectionChanged);
            this.Controls.Add(this.rb_SpeedChanged);
            this.Controls.Add(this.rb_FanOff);
            this.Controls.Add(this.rb_FanOn);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(168, 168);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void EventsControl_Load(object sender, EventArgs e)
		{
			m_driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(UpdateEventControlDisplay);
			UpdateEventControlDisplay();
			// Preselects Fan On so that EventItemChanged fires once with a valid event.
			rb_FanOn.PerformClick();
		}


		private void UpdateEventControlDisplay()
		{
			rb_DirectionChanged.Enabled = m_driver.CanReverse;

		}

		private void RB_EventClick(object sender, EventArgs e)
		{
			RadioButton _event = (RadioButton)sender;

			// The Tag text must match an Event name exactly, since this Enum.Parse overload is
			// case-sensitive, or an ArgumentException is thrown.
			DriverEvent _driverevent = (DriverEvent)m_driver.Events[(int)(Enum.Parse(typeof(Event), _event.Tag.ToString()))];
			if(EventItemChanged != null)
				EventItemChanged(_driverevent.ID, _driverevent.RawDescription);
		}
	}

}
