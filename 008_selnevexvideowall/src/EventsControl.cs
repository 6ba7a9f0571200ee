// The video wall agent's Events page: lists the events the agent gives (Agent.GetEvents) and
// reports the one picked.
namespace selnevex_videowall
{
    using System;
    using System.Windows.Forms;
    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;

    public class EventsControl : UserControl, IEventControl
    {
        private ListBox eventsList;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Agent agent)
        {
            this.InitializeComponent();
            foreach (DriverEvent driverEvent in agent.GetEvents().Values)
            {
                this.eventsList.Items.Add(driverEvent);
            }
        }

        private void eventsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DriverEvent driverEvent = this.eventsList.SelectedItem as DriverEvent;
            if (driverEvent != null && this.EventItemChanged != null)
            {
                this.EventItemChanged(driverEvent.ID, String.Format("When {0}", driverEvent.RawDescription));
            }
        }

        private void InitializeComponent()
        {
            this.eventsList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // eventsList
            // 
            this.eventsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventsList.Name = "eventsList";
            this.eventsList.TabIndex = 0;
            this.eventsList.SelectedIndexChanged += new System.EventHandler(this.eventsList_SelectedIndexChanged);
            // 
            // EventsControl
            // 
            this.Controls.Add(this.eventsList);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(180, 120);
            this.ResumeLayout(false);
        }
    }
}
