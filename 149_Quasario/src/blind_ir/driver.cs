using System.Xml;
using System.Windows.Forms;


namespace blind_ir
{
	// used by AddCapability and set to true if your driver has stop command
	enum Capability
	{
		/// <summary>
		/// The member name is written via ToString as the capability key, so renaming it changes
		/// the saved capability.
		/// </summary>
		can_stop,
	}

	// all the IR codes as specified in the C4I
	enum IR
	{
		/// <summary>
		/// These values are cast to int and registered as the command codes for Up, Down and Stop.
		/// </summary>
		STOP	= 0x00000002,
		UP = 0x00000071,
		DOWN = 0x00000072,
	}
	
	// All the proxy connections in alphabetical order as specified in the C4I
	enum ProxyConnection
	{
		BLIND	= 5001,
	}
	
	// All the control connections in alhpabetical order as specified in the C4I
	enum ControlConnection
	{
		IR_OUT	= 1,
	}
}

namespace blind_ir
{
  public class Driver : Quasario.Common.Driver.IRProtocolBase
  {
    // constructor for class
    public Driver() : base("100021", "blind_ir", "blind")
    {
      // first parameter is the proxy connection code - in enum ProxyConnection
      this.Connections.Add(new Quasario.Common.Driver.DriverConnection((int)ProxyConnection.BLIND, "BLIND", 2, false, "" + ProxyConnection.BLIND));

      // first parameter is control connection code - in enum ControlConnection
      this.Connections.Add(new Quasario.Common.Driver.DriverConnection((int)ControlConnection.IR_OUT, "IR Sensor", 1, true, "" + ControlConnection.IR_OUT));

      // first parameter is the control command code - in enum IR, 2nd parameter is the string that will be passed by Composer
      this.CommandCodes.Add(new Quasario.Common.Driver.CommandCode((int)IR.UP, "Up"));
      this.CommandCodes.Add(new Quasario.Common.Driver.CommandCode((int)IR.DOWN, "Down"));

      // add this if you have a stop command
      this.CommandCodes.Add(new Quasario.Common.Driver.CommandCode((int)IR.STOP, "Stop"));
    }
		
    // Called when user should add, edit or delte codes in driver
    protected override Form OnGetWizardForm()
    {
      Quasario.Common.Driver.WizardPages.VirtualDriverWizard wizard = new Quasario.Common.Driver.WizardPages.VirtualDriverWizard("IR Controlled Blinds");

			wizard.AddPage(new Quasario.Common.Driver.WizardPages.InfoWizardPage(this, "Information"));
			
			// The constructor registers three codes, so this page normally appears.
			if (this.CommandCodes.Count > 0)
        wizard.AddPage(new Quasario.Common.Driver.WizardPages.SetCodesWizardPage(this, "Edit IR Codes"));
      
			return(wizard);
    }
		
    // called when driver is saved - add capabilities here
    protected override void OnSaveConfigData(System.Xml.XmlWriter writer)
    {
			// Declared true on every save, matching the Stop command code the constructor always
			// registers; it is added before the base call runs.
			AddCapability(Capability.can_stop.ToString(), bool.TrueString);
			base.OnSaveConfigData (writer);
    }

    // called when driver is loaded - load anything specific to your driver
    protected override void OnLoadConfigData(System.Xml.XmlNode node)
    {
			base.OnLoadConfigData (node);
    }
  }
}
