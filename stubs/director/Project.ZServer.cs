// Stand-in for the Director's project store, continued: what a controller's driver is told of the ZigBee server it runs, or whose access point it is, answered from the project's <zigbee> section.
using System.Linq;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  internal sealed partial class Project
  {
    /// <summary>
    /// The answer to a controller's ZigBee query (PROTOCOL.md), from the &lt;zserver&gt; it runs
    /// (its &lt;deviceid&gt;) and the &lt;zap&gt; it is; false for any other command.
    /// </summary>
    private bool ZServerAnswer(int deviceId, string command, out XElement answer)
    {
      // Every command to a device comes here first: only a ZigBee query looks the network up.
      if (!command.StartsWith("GET_ZSERVER_", System.StringComparison.Ordinal) && !command.StartsWith("GET_ZAP_", System.StringComparison.Ordinal))
      {
        answer = null;
        return false;
      }
      XElement server = ZServers.FirstOrDefault(z => ToInt((string)z.Element("deviceid")) == deviceId);
      XElement zap = ZServers.SelectMany(z => z.Elements("zaps").Elements("zap")).FirstOrDefault(z => ToInt((string)z.Element("deviceid")) == deviceId);
      switch (command)
      {
        case "GET_ZSERVER_ENABLED_EX":
          answer = new XElement("zserver2", server != null && IsTrue((string)server.Element("online")) ? "Running" : "Not Running");
          return true;
        case "GET_ZSERVER_USER_STATE_EX":
          answer = new XElement("zserver2", server != null ? "Running" : "Not Running");
          return true;
        case "GET_ZSERVER_CHANNEL_EX":
          answer = new XElement("zserverchannel", ControllerChannel(deviceId));
          return true;
        case "GET_ZAP_ENABLED_EX":
          answer = new XElement("zap", zap != null && IsTrue((string)zap.Element("zapenabled")) ? "1" : "0");
          return true;
        case "GET_ZAP_IS_COORDINATOR_EX":
          answer = new XElement("coordinator", zap != null && IsTrue((string)zap.Element("coordinator")) ? "1" : "0");
          return true;
        case "GET_ZAP_INFO":
          answer = new XElement("zap", zap == null ? null : new XAttribute("owner", ToInt((string)zap.Parent.Parent.Element("deviceid"))));
          return true;
        default:
          answer = null;
          return false;
      }
    }
  }
}
