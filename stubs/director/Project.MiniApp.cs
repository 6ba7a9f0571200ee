// Stand-in for the Director's project store, continued: the EmberNet (ZigBee mini application) upgrade, kept in the project's <miniappupgrade> section and answered from its <zigbee> nodes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  /// <summary>
  /// &lt;miniappupgrade&gt;&lt;controller&gt;ID&lt;/controller&gt;...&lt;node&gt;EUID&lt;/node&gt;...&lt;/miniappupgrade&gt;: the
  /// controllers (those that run a ZigBee server or are its access points) that upgrade their ZigBee mini application, and the ZigBee
  /// nodes (addresses of &lt;zigbee&gt; nodes) added to the upgrade. The upgrade is available while
  /// a controller upgrades.
  /// </summary>
  internal sealed partial class Project
  {
    private XElement MiniAppUpgrade => Child(Root, "miniappupgrade");

    private IEnumerable<XElement> ZServers => Root.Element("zigbee")?.Elements("zserver") ?? Enumerable.Empty<XElement>();

    private IEnumerable<int> UpgradingControllers => MiniAppUpgrade.Elements("controller").Select(c => ToInt(c.Value));

    private XElement ZigbeeNode(string address) =>
      ZServers.SelectMany(z => z.Elements("nodes").Elements("node")).FirstOrDefault(n =>
        string.Equals(((string)n.Element("address") ?? "").Trim(), address.Trim(), StringComparison.OrdinalIgnoreCase));

    /// <summary>The channel of the ZigBee server a controller runs or whose access point it is; "" for none.</summary>
    private string ControllerChannel(int deviceId)
    {
      XElement zserver = ZServers.FirstOrDefault(z => ToInt((string)z.Element("deviceid")) == deviceId
        || z.Elements("zaps").Elements("zap").Any(zap => ToInt((string)zap.Element("deviceid")) == deviceId));
      return ((string)zserver?.Element("channel") ?? "").Trim();
    }

    /// <summary>
    /// &lt;upgrade available="True|False"&gt;&lt;controller deviceid="" channel=""/&gt;...&lt;node deviceid="" euid=""
    /// online="" status="" percent="" failurecount="" hopcount="" channel=""/&gt;...&lt;/upgrade&gt;.
    /// </summary>
    public XElement MiniAppUpgradeInfo()
    {
      var upgrade = new XElement("upgrade", new XAttribute("available", UpgradingControllers.Any() ? "True" : "False"));
      foreach (int controller in UpgradingControllers)
      {
        upgrade.Add(new XElement("controller", new XAttribute("deviceid", controller), new XAttribute("channel", ControllerChannel(controller))));
      }
      foreach (XElement added in MiniAppUpgrade.Elements("node"))
      {
        XElement node = ZigbeeNode(added.Value);
        if (node == null)
        {
          continue;
        }
        XElement route = node.Element("routes")?.Element("route");
        upgrade.Add(new XElement("node",
          new XAttribute("deviceid", ToInt((string)node.Element("deviceid"))),
          new XAttribute("euid", ((string)node.Element("address")).Trim()),
          new XAttribute("online", IsTrue((string)node.Element("online")) ? "True" : "False"),
          // ZProStatus: 1 ready (waiting for its turn), 2 reflashing.
          new XAttribute("status", IsTrue((string)node.Element("updating")) ? 2 : 1),
          new XAttribute("percent", ToInt((string)node.Element("updatepercentage"))),
          new XAttribute("failurecount", IsTrue((string)node.Element("updatefailed")) ? 1 : 0),
          new XAttribute("hopcount", route == null ? -1 : route.Elements("hop").Count() + 1),
          new XAttribute("channel", ((string)node.Parent.Parent.Element("channel") ?? "").Trim())));
      }
      return upgrade;
    }

    public void SetMiniAppUpgradeController(int deviceId, bool enabled)
    {
      Item(deviceId);
      if (ControllerChannel(deviceId) == "")
      {
        throw new DirectorException("item " + deviceId + " is no controller of a ZigBee network");
      }
      MiniAppUpgrade.Elements("controller").Where(c => ToInt(c.Value) == deviceId).Remove();
      if (enabled)
      {
        MiniAppUpgrade.Add(new XElement("controller", deviceId));
      }
      Changed = true;
    }

    public void AddMiniAppUpgradeNode(string address)
    {
      if (!UpgradingControllers.Any())
      {
        throw new DirectorException("no controller upgrades the ZigBee mini application");
      }
      XElement node = ZigbeeNode(address ?? "") ?? throw new DirectorException("no ZigBee node " + address);
      string euid = ((string)node.Element("address")).Trim();
      if (MiniAppUpgrade.Elements("node").Any(n => string.Equals(n.Value, euid, StringComparison.OrdinalIgnoreCase)))
      {
        throw new DirectorException("node " + euid + " is in the upgrade already");
      }
      MiniAppUpgrade.Add(new XElement("node", euid));
      Changed = true;
    }
  }
}
