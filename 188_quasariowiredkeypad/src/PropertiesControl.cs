/*
 * Shows the keypad driver's ambient-light profile, network details and firmware version, and lets
 * the user blink the LEDs for a chosen number of seconds.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer.Controls;

namespace quasario_wired_keypad
{
	public partial class PropertiesControl : UserControl
	{
		private Driver m_driver;

		public PropertiesControl ( Driver driver )
		{
			InitializeComponent();
			m_driver = driver;
			m_driver.miscChanged += new MiscDelegate(miscChanged);
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// Fetches fresh properties before copying them into the read-only boxes.
			m_driver.GetProperties ();
			ambientProfileSelector.setOwner ( m_driver );

			fwVersionBox.Text = m_driver.FwVersion;
			busAddrTB.Text = m_driver.BusAddress;
			macAddrTB.Text = m_driver.MacAddress;
		}

		private void blinkBtn_Click ( object sender, EventArgs e )
		{
			int time = (int)blinkTimeUpDown.Value;
			// A time of 0 sends STATE 0, stopping the blink; any positive time starts it.
			m_driver.blinkLEDs ( time > 0, time );
		}
		private void miscChanged()
		{
			// When called from another thread, the call is re-posted to the control's thread with
			// BeginInvoke before the text box is touched.
			if ( InvokeRequired )
			{
				BeginInvoke(new MiscDelegate(miscChanged));
				return;
			}
			// Empty or missing sensing text leaves the box's current text in place.
			if ( m_driver.AmbientSensing != null && m_driver.AmbientSensing != "" )
			{
				sensing.Text = m_driver.AmbientSensing;
			}
		}
	}
}
