// The controller's events page (Quasario.Common.Driver.Controller.EventsControl).
using System;
using System.Collections;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver.Controller
{
	/// <summary>
	/// Lists the controller's events as radio buttons; choosing one reports it through
	/// EventItemChanged. With showIdentify the identify button's press (200) and release (201)
	/// events are listed first.
	/// </summary>
	public class EventsControl : UserControl, IEventControl
	{
		public event EventItemChangedEventHandler EventItemChanged;

		private readonly ControllerBase m_driver;
		private readonly bool m_showIdentify;
		private readonly FlowLayoutPanel m_panel;

		public EventsControl()
			: this(null, true)
		{
		}

		public EventsControl(ControllerBase driver, bool showIdentify)
		{
			m_driver = driver;
			m_showIdentify = showIdentify;
			m_panel = new FlowLayoutPanel();
			m_panel.Dock = DockStyle.Fill;
			m_panel.FlowDirection = FlowDirection.TopDown;
			m_panel.WrapContents = false;
			m_panel.AutoScroll = true;
			m_panel.Name = "m_panel";
			Controls.Add(m_panel);
			BackColor = System.Drawing.Color.White;
			Name = "EventsControl";
			Size = new System.Drawing.Size(300, 200);
			Load += EventsControl_Load;
		}

		private void EventsControl_Load(object sender, EventArgs e)
		{
			m_panel.Controls.Clear();
			if (m_showIdentify)
			{
				AddEvent(new DriverEvent(200, "When NAME bottom button is pressed"), "Identify button pressed");
				AddEvent(new DriverEvent(201, "When NAME bottom button is released"), "Identify button released");
			}
			if (m_driver == null)
				return;
			ArrayList events = new ArrayList(m_driver.Events.Values);
			events.Sort(new EventOrder());
			foreach (DriverEvent driverEvent in events)
				AddEvent(driverEvent, driverEvent.Name);
		}

		private void AddEvent(DriverEvent driverEvent, string text)
		{
			RadioButton button = new RadioButton();
			button.Text = text;
			button.Tag = driverEvent;
			button.AutoSize = true;
			button.FlatStyle = FlatStyle.System;
			button.CheckedChanged += OnCheckedChanged;
			m_panel.Controls.Add(button);
		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			RadioButton button = (RadioButton)sender;
			DriverEvent driverEvent = button.Tag as DriverEvent;
			if (button.Checked && driverEvent != null && EventItemChanged != null)
				EventItemChanged(driverEvent.ID, driverEvent.RawDescription);
		}

		/// <summary>
		/// By sort order when both have one, otherwise by ID.
		/// </summary>
		private class EventOrder : IComparer
		{
			public int Compare(object x, object y)
			{
				DriverEvent a = (DriverEvent)x;
				DriverEvent b = (DriverEvent)y;
				if (a.SortOrder >= 0 && b.SortOrder >= 0 && a.SortOrder != b.SortOrder)
					return a.SortOrder.CompareTo(b.SortOrder);
				return a.ID.CompareTo(b.ID);
			}
		}
	}
}
