/*
 * Declares an agent's contract: events that send data toward a device, a call that passes in XML
 * data from a driver, descriptive strings and permission flags, and control creation by
 * DriverControlType.
 */
using System.Windows.Forms;

namespace Quasario.Designer.Interfaces
{
   public interface IAgent
   {
      event SendToDeviceEventHandler SendToDevice;
      /// <summary>
      /// SendToDeviceEx's handler type returns a string, unlike SendToDevice's, so the raiser
      /// receives a reply value.
      /// </summary>
      event SendToDeviceExEventHandler SendToDeviceEx;

      void Initialize();

      void OnDataFromDriver(string xml);

      string Name { get; }
      string SmallImage { get; }
      string LargeImage { get; }
      string Assembly { get; }
      string ConfigData { get; }
      bool AllowUserToAdd { get; }
      bool AllowUserToDelete { get; }
      bool DisplayInConnections { get; }
      bool ShowChildrenInConnections { get; }
      bool ShowChildrenInSystemDesign { get; }
      bool ShowChildrenInProgramming { get; }

      Control CreateControl(DriverControlType controlType);

      /// <summary>
      /// HasControl takes the same DriverControlType as CreateControl, so a caller can ask about a
      /// control type as well as create one.
      /// </summary>
      bool HasControl(DriverControlType controlType);
   }
}
