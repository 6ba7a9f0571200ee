/*
 * Defines a driver for a serial-controlled A/V switch. The constructor registers an A/V switch
 * connection and an RS232 serial connection, and the overrides supply a two-page setup wizard and
 * the properties and commands controls.
 */
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using Quasario.Designer.Interfaces;

namespace avswitch_232_keydigital
{
    enum ControlConnection { RS_232 = 1 };
    /// <summary>
    /// The values and names of both enums match the ids and name strings passed to the two
    /// connections in the constructor.
    /// </summary>
    enum ProxyConnection { AVSWITCH = 5001 };
    
	public class Driver : ProtocolBase
	{
        public Driver()
            : base("AVSWITCH_232_KEYDIGITAL_ID", "avswitch_232_keydigital", "avswitch")
		{
            Connections.Add(new DriverConnection(5001, "A/V Switch", 2, false, "AVSWITCH"));
            Connections.Add(new DriverConnection(1, "RS232 Serial", 1, true, "RS_232"));
		}

        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("Serial Controlled A/V Switch");
            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new PMMethodWizardPage(this, "PowerManagement"));
            return wizard;
        }

        /// <summary>
        /// Each read builds a new control instance.
        /// </summary>
        public override Control PropertiesControl { get { return new PropertiesControl(this); } }
        public override Control CommandsControl { get { return new CommandsControl(this); } }
    }
}
