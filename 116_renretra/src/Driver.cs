/*
 * Supplies an identification control built from an embedded image and prompt, and a setup wizard
 * with one information page. For XML arriving from the driver, the base class handles it first,
 * then it is parsed, then UpdateDisplay subscribers are notified.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace renretra
{
public delegate void EventHandlerDisplayUpdate();

public class Driver : Quasario.Common.Driver.DriverBase
{

public event EventHandlerDisplayUpdate UpdateDisplay;

public Driver() : base("100054", "renretra", "renretra") {
}


   public override Control IdentifyControl
   {
      get
      {
         // Each read of this property loads the image again and builds a new control.
         Image image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("renretra.res.C4-IOX-Back.gif"));
         String prompt = "V1: Press the button on the front of the IO Extender, or V2: Press the ID button on the back of the IO Extender, or type the network address below.";
         return new IdentifyControl(image, prompt);
      }
   }

   protected override Form OnGetWizardForm()
   {
      VirtualDriverWizard wizard = new VirtualDriverWizard("IOX");
      wizard.AddPage(new InfoWizardPage(this, "Information"));
      return wizard;
   }

   public override void OnDataFromDriver(string xml)
   {
      base.OnDataFromDriver(xml);
      XmlDocument doc = new XmlDocument();
      // Malformed XML throws here, after the base class has already processed it, so UpdateDisplay
      // is not raised.
      doc.LoadXml(xml);

      if (UpdateDisplay != null) {
         UpdateDisplay();
      }
   }

}
}
