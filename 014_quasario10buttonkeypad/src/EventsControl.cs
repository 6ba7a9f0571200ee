/*
 * Designer panel for choosing which keypad event a rule reacts to: the bottom shortcut button
 * being pressed or released. Checking a radio button looks up the matching DriverEvent in the
 * driver's Events collection. It then raises EventItemChanged with that event's ID and raw
 * description. On load, the release option is disabled when the driver has no release event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common;

namespace quasario_10button_keypad
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		#region windows desiner stuff
		private System.ComponentModel.Container components = null;
        #endregion

        private RadioButton radioButton_BottomButtonPress;
        private RadioButton radioButton_BottomButtonRelease;
        private readonly Driver m_driver;

        public event Quasario.Designer.Interfaces.EventItemChangedEventHandler EventItemChanged;

        public EventsControl()
        {
            InitializeComponent();
        }

        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        private void EventsControl_Load(object sender, System.EventArgs e)
        {
            // With no release entry in Events, the release option cannot be chosen.
            if (m_driver.Events[UI.BUTTON_BOTTOM_RELEASE] == null)
            {
                this.radioButton_BottomButtonRelease.Enabled = false;
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



        private void InitializeComponent()
        {
            this.radioButton_BottomButtonPress = new System.Windows.Forms.RadioButton();
            this.radioButton_BottomButtonRelease = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioButton_BottomButtonPress
            // 
            this.radioButton_BottomButtonPress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton_BottomButtonPress.Location = new System.Drawing.Point(28, 8);
            this.radioButton_BottomButtonPress.Name = "radioButton_BottomButtonPress";
            this.radioButton_BottomButtonPress.Size = new System.Drawing.Size(152, 32);
            this.radioButton_BottomButtonPress.TabIndex = 1;
            this.radioButton_BottomButtonPress.Text = "Shortcut button pressed";
            this.radioButton_BottomButtonPress.CheckedChanged += new System.EventHandler(this.radioButton_BottomButtonPress_CheckedChanged);
            // 
            // radioButton_BottomButtonRelease
            // 
            this.radioButton_BottomButtonRelease.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton_BottomButtonRelease.Location = new System.Drawing.Point(28, 40);
            this.radioButton_BottomButtonRelease.Name = "radioButton_BottomButtonRelease";
            this.radioButton_BottomButtonRelease.Size = new System.Drawing.Size(152, 32);
            this.radioButton_BottomButtonRelease.TabIndex = 2;
            this.radioButton_BottomButtonRelease.Text = "Shortcut button released";
            this.radioButton_BottomButtonRelease.CheckedChanged += new System.EventHandler(this.radioButton_BottomButtonRelease_CheckedChanged);
            // 
            // EventsControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioButton_BottomButtonRelease);
            this.Controls.Add(this.radioButton_BottomButtonPress);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(240, 152);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);

        }

        private void FireEventItemChanged(DriverEvent Event)
        {
            if (this.EventItemChanged != null)
            {
                // Passes the event's ID and RawDescription, so Event must not be null.
                this.EventItemChanged(Event.ID, Event.RawDescription);
            }
        }

        private void radioButton_BottomButtonRelease_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, and only the newly checked
            // button reports.
            if (!radioButton_BottomButtonRelease.Checked) return;
            if (m_driver.Events[UI.BUTTON_BOTTOM_RELEASE] != null)
            {
                FireEventItemChanged(m_driver.Events[UI.BUTTON_BOTTOM_RELEASE]);
            }
        }

        private void radioButton_BottomButtonPress_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioButton_BottomButtonPress.Checked) return;
            // The press event is passed without a null check, so Events must contain it.
            FireEventItemChanged(m_driver.Events[UI.BUTTON_BOTTOM_PRESS]);
        }
	}
}
