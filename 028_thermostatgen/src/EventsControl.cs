using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace thermostat_gen
{
	/// <summary>
	/// Events panel for the thermostat. It reports the selected event through EventItemChanged.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private readonly Driver m_driver;

		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(288, 102);
			this.ResumeLayout(false);
		}
		#endregion

        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary>
        /// Passes the event ID and raw description to listeners. With no subscriber, nothing
        /// happens.
        /// </summary>
        private void Send(DriverEvent Event)
        {
            if (EventItemChanged != null)
                EventItemChanged(Event.ID, Event.RawDescription);
        }
	}
}
