/*
 * Builds the thermostat command panel for one driver and queries its setup and state before the
 * Load handler reads the driver's properties.
 */
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace thermostatV2
{
    public partial class CommandsControl : BaseCommandsControl
    {
        public CommandsControl( Driver driver )
        {
            InitializeComponent();
            // Dispose and the Load handler both dereference m_driver, so it must be set here.
            this.m_driver = driver;
            m_driver.GetThermostatSetup( false );
            m_driver.GetThermostatState();            
        }
    } // end of class CommandsControl
} // end of namespace thermostatV2
