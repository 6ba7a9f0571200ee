namespace Quasario.Common.Driver.Controller
{
	/// <summary>
	/// Summary description for PropertiesControl.
	/// </summary>
	public partial class PropertiesControl : System.Windows.Forms.UserControl
	{
		private void m_driver_ZapStatusChanged( string status )
		{
			if ( InvokeRequired )
			{
				Invoke( new Quasario.Designer.Interfaces.ZapStatusChangedHandler( m_driver_ZapStatusChanged ), new object[] { status } );
				return;
			}
			m_zapStatusTextBox.Text = status;
		}

		public PropertiesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( m_controller.SupportsZServer2 )
				{
					m_controller.ZServerStatusChanged -= new Quasario.Designer.Interfaces.ZServerStatusChangedHandler( m_driver_ZServerStatusChanged );
					m_controller.ZapStatusChanged -= new Quasario.Designer.Interfaces.ZapStatusChangedHandler( m_driver_ZapStatusChanged );
					m_controller.UpdateDisplay -= new EventHandlerDisplayUpdate( UpdatePropertiesDisplay );
				}

				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
