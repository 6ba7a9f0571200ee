// The TV's events page (Driver.EventsControl).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tv
{
	/// <summary>
	/// Lists the TV's events; choosing one reports it through EventItemChanged.
	/// </summary>
	public class EventsControl : UserControl, IEventControl
	{
		public event EventItemChangedEventHandler EventItemChanged;

		private readonly Driver m_driver;
		private readonly ListBox listEvents;

		public EventsControl(Driver driver)
		{
			m_driver = driver;

			listEvents = new ListBox();
			listEvents.Name = "listEvents";
			listEvents.Dock = DockStyle.Fill;
			listEvents.IntegralHeight = false;
			listEvents.SelectedIndexChanged += listEvents_SelectedIndexChanged;
			Controls.Add(listEvents);
			Name = "EventsControl";
			Size = new Size(300, 220);

			// By ID; the list shows each event's name.
			ArrayList events = new ArrayList(m_driver.Events.Values);
			events.Sort(new EventOrder());
			foreach (DriverEvent driverEvent in events)
			{
				listEvents.Items.Add(driverEvent);
			}
		}

		private void listEvents_SelectedIndexChanged(object sender, EventArgs e)
		{
			DriverEvent driverEvent = listEvents.SelectedItem as DriverEvent;
			if (driverEvent != null && EventItemChanged != null)
			{
				EventItemChanged(driverEvent.ID, driverEvent.RawDescription);
			}
		}

		private class EventOrder : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((DriverEvent)x).ID.CompareTo(((DriverEvent)y).ID);
			}
		}
	}
}
