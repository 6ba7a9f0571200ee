/*
 * A single radio button offers one event, a push notification being sent. Clicking it raises
 * EventItemChanged with event id 1 and the text "When push notification is sent".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;

namespace galberex
{
    public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.ComponentModel.Container components;

		public event EventItemChangedEventHandler EventItemChanged;
		private Agent m_agent;
		private System.Windows.Forms.RadioButton rdbNotificationSent;

        public EventsControl(Agent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            m_agent = agent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


        private void InitializeComponent()
        {
            this.rdbNotificationSent = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdbNotificationSent
            // 
            this.rdbNotificationSent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdbNotificationSent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbNotificationSent.Location = new System.Drawing.Point(8, 8);
            this.rdbNotificationSent.Name = "rdbNotificationSent";
            this.rdbNotificationSent.Size = new System.Drawing.Size(150, 24);
            this.rdbNotificationSent.TabIndex = 0;
            this.rdbNotificationSent.Text = "Push Notification Sent";
            this.rdbNotificationSent.Click += new System.EventHandler(this.rdbNotificationSent_Click);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rdbNotificationSent);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(160, 40);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Fires on every click, even when the button is already checked, so the host receives the
        /// event again.
        /// </summary>
        private void rdbNotificationSent_Click(object sender, System.EventArgs e)
        {
            if (this.EventItemChanged != null)
            {
                this.EventItemChanged.Invoke(1, "When push notification is sent");
            }
        }
    }
}
