using System.Drawing;
using System.ComponentModel;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;


namespace uidevice_glassedge
{
	// Summary:
	// Supports custom implementation of device events support.
	// A control that implements the IEventControl interface can be returned from the driver instance's EventsControl property.
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
        #region Members
        private System.ComponentModel.Container components; // Required designer variable.
        private readonly Driver m_driver;

        public event EventItemChangedEventHandler EventItemChanged;
        #endregion
        #region Constructor & Destructor

		/// <summary>
		/// The driver is stored only after InitializeComponent, and nothing in this class reads it
		/// during construction.
		/// </summary>
		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            m_driver = driver;
		}
        #endregion
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
        /// <summary>
        /// Raises EventItemChanged with the event's ID and raw description. When there are no
        /// subscribers, it does nothing.
        /// </summary>
        private void Send(DriverEvent Event)
		{
            if (EventItemChanged != null)
                EventItemChanged(Event.ID, Event.RawDescription);
		}
	}
}
