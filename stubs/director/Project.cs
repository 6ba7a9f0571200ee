// Stand-in for the Director's project store: the item tree, bindings, variables, programming and media of one home, kept in one XML file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  /// <summary>A request the project refuses; its message goes back to the client as the error.</summary>
  internal sealed class DirectorException : Exception
  {
    public DirectorException(string message) : base(message)
    {
    }
  }

  /// <summary>
  /// The project, held as the XML document it is saved as. The sections use the shapes the
  /// replies use (PROTOCOL.md), so a Get request answers with a copy of a section. Ids of items,
  /// variables, code items and media all come from one counter and are never reused.
  /// </summary>
  internal sealed partial class Project
  {
    private const int ROOT_ID = 1;
    /// <summary>The variables agent: it holds the user variables and has no item.</summary>
    private const int VARIABLES_AGENT = 100001;
    /// <summary>Item types that are devices: protocol, device, proxy, agent, controller.</summary>
    private static readonly int[] DeviceTypes = { 5, 6, 7, 9, 10 };

    private readonly XDocument _doc;
    private readonly string _savePath;
    private int _nextId;

    /// <summary>Set by every change; Save clears it.</summary>
    public bool Changed { get; private set; }

    private Project(XDocument doc, string savePath)
    {
      _doc = doc;
      _savePath = savePath;
      foreach (string section in new[] { "directorinfo", "systemitems", "bindings", "networkbindings", "variables", "programming", "media" })
      {
        if (Root.Element(section) == null)
        {
          Root.Add(new XElement(section));
        }
      }
      int maxId = _doc.Descendants("id").Select(e => ToInt(e.Value)).DefaultIfEmpty(0).Max();
      _nextId = Math.Max(maxId + 1, ToInt((string)Root.Attribute("nextid")));
    }

    private XElement Root => _doc.Root;

    private XElement Section(string name) => Root.Element(name);

    /// <summary>Loads a project file; with saveChanges every change is written back to it.</summary>
    public static Project Load(string path, bool saveChanges)
    {
      return new Project(XDocument.Load(path), saveChanges ? path : null);
    }

    public void Save()
    {
      if (Changed && _savePath != null)
      {
        Root.SetAttributeValue("nextid", _nextId);
        _doc.Save(_savePath);
      }
      Changed = false;
    }

    public static int ToInt(string text) => int.TryParse((text ?? "").Trim(), out int value) ? value : 0;

    public static bool IsTrue(string text)
    {
      text = (text ?? "").Trim();
      return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    private static int IdOf(XElement element) => ToInt((string)element.Element("id"));

    private static XElement Copy(XElement element) => element == null ? null : new XElement(element);

    /// <summary>Copies nodes (a container clones content that already has a parent).</summary>
    private static IEnumerable<XNode> Copy(IEnumerable<XNode> nodes) => new XElement("copy", nodes).Nodes().ToList();

    /// <summary>The child element of the given name, added (before any subitems) when missing.</summary>
    private static XElement Child(XElement parent, string name)
    {
      XElement child = parent.Element(name);
      if (child == null)
      {
        child = new XElement(name);
        XElement subitems = parent.Element("subitems");
        if (subitems != null && name != "subitems")
        {
          subitems.AddBeforeSelf(child);
        }
        else
        {
          parent.Add(child);
        }
      }
      return child;
    }

    /// <summary>Puts a code item at the index among the container's code items; out of range appends.</summary>
    private static void Insert(XElement container, XElement codeItem, int index)
    {
      List<XElement> items = container.Elements("codeitem").ToList();
      if (index < 0 || index >= items.Count)
      {
        container.Add(codeItem);
      }
      else
      {
        items[index].AddBeforeSelf(codeItem);
      }
    }

    // ---- Director ----

    public XElement DirectorInfo => Copy(Section("directorinfo"));

    public string Version => (string)Section("directorinfo").Element("version") ?? "";

    // ---- Items ----

    /// <summary>The item tree, without what agents keep for themselves (Project.Agents.cs).</summary>
    public XElement SystemItems => WithoutAgentData(Copy(Section("systemitems")));

    public XElement Item(int id)
    {
      return TryItem(id) ?? throw new DirectorException("no item " + id);
    }

    /// <summary>The item with the id; null when there is none.</summary>
    private XElement TryItem(int id)
    {
      return Section("systemitems").Descendants("item").FirstOrDefault(i => IdOf(i) == id);
    }

    public XElement AddItem(int parentId, int type, string name, string c4i)
    {
      XElement parent = Item(parentId);
      var item = new XElement("item",
        new XElement("id", _nextId++), new XElement("name", name),
        new XElement("type", type), new XElement("parentid", parentId));
      if (DeviceTypes.Contains(type))
      {
        item.Add(new XElement("c4i", c4i), new XElement("model"), new XElement("manufacturer"),
          new XElement("devicetype"), new XElement("itemdata"), new XElement("state"));
      }
      item.Add(new XElement("subitems"));
      Child(parent, "subitems").Add(item);
      Changed = true;
      return item;
    }

    public XElement RenameItem(int id, string name)
    {
      XElement item = Item(id);
      item.SetElementValue("name", name);
      Changed = true;
      return item;
    }

    public XElement SetItemData(int id, IEnumerable<XNode> data)
    {
      XElement item = Item(id);
      Child(item, "itemdata").ReplaceNodes(Copy(data));
      Changed = true;
      return item;
    }

    public void MoveItem(int id, int parentId)
    {
      XElement item = Item(id);
      XElement parent = Item(parentId);
      if (id == ROOT_ID || parent == item || parent.Ancestors("item").Contains(item))
      {
        throw new DirectorException("cannot move item " + id + " under item " + parentId);
      }
      item.Remove();
      Child(parent, "subitems").Add(item);
      item.SetElementValue("parentid", parentId);
      Changed = true;
    }

    /// <summary>
    /// Removes the item with everything under it, and what belongs to the removed devices:
    /// their bindings (and the links to them), variables, programming and media.
    /// A device goes as a whole: a removed proxy's protocol device goes with it when no other proxy
    /// is bound to it, a removed protocol device's proxies go with it. Answers the ids of the items
    /// removed (each with its subtree), the one asked for first.
    /// </summary>
    public List<int> RemoveItem(int id)
    {
      XElement item = Item(id);
      if (id == ROOT_ID)
      {
        throw new DirectorException("cannot remove the root item");
      }
      var removed = new List<int> { id };
      var ids = new HashSet<string>(item.DescendantsAndSelf("item").Select(i => IdOf(i).ToString()));
      for (int added = 1; added > 0; )
      {
        added = 0;
        // Proxy bindings (type 2) of the removed items, and the devices at their other ends.
        foreach (XElement binding in Section("bindings").Elements("binding").Where(b => (string)b.Element("type") == "2" && ids.Contains((string)b.Element("deviceid"))).ToList())
        {
          foreach (string other in binding.Elements("boundto").Select(b => (string)b.Element("deviceid")).ToList())
          {
            XElement otherItem = Section("systemitems").Descendants("item").FirstOrDefault(i => IdOf(i).ToString() == other);
            bool otherIsProtocol = otherItem != null && (string)otherItem.Element("type") == "5";
            // A protocol device stays while a proxy that is not removed is bound to it.
            bool keep = otherIsProtocol && Section("bindings").Elements("binding").Any(b => (string)b.Element("deviceid") == other
              && (string)b.Element("type") == "2" && b.Elements("boundto").Any(t => !ids.Contains((string)t.Element("deviceid"))));
            if (otherItem != null && !ids.Contains(other) && !keep)
            {
              removed.Add(IdOf(otherItem));
              ids.UnionWith(otherItem.DescendantsAndSelf("item").Select(i => IdOf(i).ToString()));
              added++;
            }
          }
        }
      }
      foreach (int gone in removed)
      {
        Item(gone).Remove();
      }
      Section("bindings").Elements("binding").Where(b => ids.Contains((string)b.Element("deviceid"))).Remove();
      Section("bindings").Descendants("boundto").Where(b => ids.Contains((string)b.Element("deviceid"))).Remove();
      Section("networkbindings").Elements("networkbinding").Where(b => ids.Contains((string)b.Element("deviceid"))).Remove();
      Section("variables").Elements("variable").Where(v => ids.Contains((string)v.Element("deviceid"))).Remove();
      Section("programming").Elements("event").Where(e => ids.Contains((string)e.Attribute("deviceid"))).Remove();
      Section("media").Elements("item").Where(m => ids.Contains((string)m.Element("deviceid"))).Remove();
      Changed = true;
      return removed;
    }

    // ---- Device traffic ----

    public XElement State(int id) => Copy(Child(Item(id), "state"));

    /// <summary>
    /// Records a command in the device's state (one entry per command name, newest last) and
    /// answers it: GET_X answers the value the last SET_X carried (nothing when there was none);
    /// any other command answers the recorded command.
    /// </summary>
    public IEnumerable<XNode> SendToDevice(int id, XElement command, out bool isGet)
    {
      XElement state = Child(Item(id), "state");
      string name = ((string)command.Element("command") ?? command.Name.LocalName).Trim();
      state.Elements("command").Where(c => (string)c.Attribute("name") == name).Remove();
      state.Add(new XElement("command", new XAttribute("name", name), new XElement(command)));
      Changed = true;

      // An agent that keeps data answers from it, and its answer is all (Project.Agents.cs).
      if (AgentAnswer(Item(id), name, command, out IEnumerable<XNode> agentAnswer))
      {
        isGet = true;
        return agentAnswer;
      }
      // A controller answers its ZigBee queries from the project's ZigBee network (Project.ZServer.cs).
      if (ZServerAnswer(id, name, out XElement zserverAnswer))
      {
        isGet = true;
        return new XNode[] { zserverAnswer };
      }
      isGet = name.StartsWith("GET_", StringComparison.Ordinal);
      if (!isGet)
      {
        return new XNode[] { new XElement(command) };
      }
      string setName = "SET_" + name.Substring(4);
      XElement set = state.Elements("command").LastOrDefault(c => (string)c.Attribute("name") == setName);
      return set == null ? new XNode[0] : ValueOf(set.Elements().First());
    }

    /// <summary>
    /// The value a command carries: with one parameter, its value as a query answers it
    /// (Project.Replies.cs); otherwise the whole params element.
    /// </summary>
    private static IEnumerable<XNode> ValueOf(XElement command)
    {
      XElement parameters = command.Element("params");
      List<XElement> list = parameters?.Elements("param").ToList() ?? new List<XElement>();
      if (list.Count != 1)
      {
        return parameters == null ? new XNode[0] : new XNode[] { new XElement(parameters) };
      }
      return Answer(list[0]);
    }

    // ---- Bindings ----

    public XElement Bindings => Copy(Section("bindings"));

    private XElement FindBinding(int deviceId, int bindingId)
    {
      return Section("bindings").Elements("binding").FirstOrDefault(b =>
        ToInt((string)b.Element("deviceid")) == deviceId && ToInt((string)b.Element("bindingid")) == bindingId);
    }

    /// <summary>The binding of a device, made when the project has none of that id yet.</summary>
    private XElement Endpoint(int deviceId, int bindingId, bool provider, string bindingClass)
    {
      XElement binding = FindBinding(deviceId, bindingId);
      if (binding == null)
      {
        Item(deviceId);
        binding = new XElement("binding",
          new XElement("deviceid", deviceId), new XElement("bindingid", bindingId), new XElement("type"),
          new XElement("provider", provider ? "True" : "False"), new XElement("class", bindingClass), new XElement("name"));
        Section("bindings").Add(binding);
        return binding;
      }
      if (IsTrue((string)binding.Element("provider")) != provider)
      {
        throw new DirectorException("binding " + bindingId + " of device " + deviceId + " is not a " + (provider ? "provider" : "consumer"));
      }
      string ownClass = (string)binding.Element("class") ?? "";
      if (ownClass.Length > 0 && bindingClass.Length > 0 && !ownClass.Equals(bindingClass, StringComparison.OrdinalIgnoreCase))
      {
        throw new DirectorException("binding " + bindingId + " of device " + deviceId + " has class " + ownClass + ", not " + bindingClass);
      }
      return binding;
    }

    private static XElement Link(XElement binding, string bindingClass) =>
      new XElement("boundto", new XElement(binding.Element("deviceid")), new XElement(binding.Element("bindingid")),
        bindingClass.Length > 0 ? new XElement("class", bindingClass) : null);

    private static bool LinksTo(XElement boundTo, XElement binding) =>
      (string)boundTo.Element("deviceid") == (string)binding.Element("deviceid")
      && (string)boundTo.Element("bindingid") == (string)binding.Element("bindingid");

    /// <summary>Drops every link of the binding, on both sides; returns the bindings that changed.</summary>
    private List<XElement> Disconnect(XElement binding)
    {
      var changed = new List<XElement> { binding };
      foreach (XElement link in binding.Elements("boundto").ToList())
      {
        XElement partner = FindBinding(ToInt((string)link.Element("deviceid")), ToInt((string)link.Element("bindingid")));
        if (partner != null)
        {
          partner.Elements("boundto").Where(b => LinksTo(b, binding)).Remove();
          changed.Add(partner);
        }
        link.Remove();
      }
      return changed;
    }

    /// <summary>
    /// Binds a consumer to a provider. A consumer has one provider, so its old link goes;
    /// a provider keeps its other consumers. Returns the bindings that changed.
    /// </summary>
    public List<XElement> Bind(int providerDevice, int providerBinding, int consumerDevice, int consumerBinding, string bindingClass, string type = "")
    {
      XElement provider = Endpoint(providerDevice, providerBinding, true, bindingClass);
      XElement consumer = Endpoint(consumerDevice, consumerBinding, false, bindingClass);
      // A type given (2: a proxy bound to its protocol device) goes to an end that has none.
      foreach (XElement end in new[] { provider, consumer })
      {
        if (type.Length > 0 && ((string)end.Element("type") ?? "").Length == 0)
        {
          end.SetElementValue("type", type);
        }
      }
      List<XElement> changed = Disconnect(consumer);
      provider.Add(Link(consumer, bindingClass));
      consumer.Add(Link(provider, bindingClass));
      if (!changed.Contains(provider))
      {
        changed.Add(provider);
      }
      Changed = true;
      return changed;
    }

    public List<XElement> Unbind(int deviceId, int bindingId)
    {
      XElement binding = FindBinding(deviceId, bindingId)
        ?? throw new DirectorException("no binding " + bindingId + " on device " + deviceId);
      Changed = true;
      return Disconnect(binding);
    }

    /// <summary>Sets a binding's flags (made when the project has none of that id yet).</summary>
    public XElement SetBindingFlags(int deviceId, int bindingId, int flags, bool provider)
    {
      XElement binding = FindBinding(deviceId, bindingId) ?? Endpoint(deviceId, bindingId, provider, "");
      binding.SetElementValue("flags", flags);
      Changed = true;
      return binding;
    }

    // ---- Network bindings ----

    public XElement NetworkBindings => Copy(Section("networkbindings"));

    private XElement FindNetworkBinding(int deviceId, int bindingId)
    {
      return Section("networkbindings").Elements("networkbinding").FirstOrDefault(b =>
        ToInt((string)b.Element("deviceid")) == deviceId && ToInt((string)b.Element("bindingid")) == bindingId);
    }

    /// <summary>Gives a device's network binding an address; a device may be identified once.</summary>
    public XElement AddNetworkBinding(int deviceId, int bindingId, string addressType, string address)
    {
      Item(deviceId);
      if (address.Trim().Length == 0)
      {
        throw new DirectorException("no address given");
      }
      XElement other = Section("networkbindings").Elements("networkbinding").FirstOrDefault(b =>
        (string)b.Element("address") == address.Trim() && (string)b.Element("addresstype") == addressType
        && !(ToInt((string)b.Element("deviceid")) == deviceId && ToInt((string)b.Element("bindingid")) == bindingId));
      if (other != null)
      {
        throw new DirectorException("address " + address + " is already device " + (string)other.Element("deviceid") + "'s");
      }
      XElement binding = FindNetworkBinding(deviceId, bindingId);
      if (binding == null)
      {
        binding = new XElement("networkbinding", new XElement("deviceid", deviceId), new XElement("bindingid", bindingId),
          new XElement("addresstype"), new XElement("address"));
        Section("networkbindings").Add(binding);
      }
      binding.SetElementValue("addresstype", addressType);
      binding.SetElementValue("address", address.Trim());
      Changed = true;
      return binding;
    }

    /// <summary>Takes a network binding's address away; returns it with an empty address.</summary>
    public XElement RemoveNetworkBinding(int deviceId, int bindingId)
    {
      XElement binding = FindNetworkBinding(deviceId, bindingId)
        ?? throw new DirectorException("no network binding " + bindingId + " on device " + deviceId);
      binding.Remove();
      Changed = true;
      return new XElement("networkbinding", new XElement("deviceid", deviceId), new XElement("bindingid", bindingId),
        new XElement(binding.Element("addresstype")), new XElement("address"));
    }

    /// <summary>
    /// Waits for the device of a network binding to identify itself (no device on this network
    /// answers the stand-in, so it waits until cancelled).
    /// </summary>
    public void IdentifyDevice(int deviceId, int bindingId)
    {
      Item(deviceId);
      Section("networkbindings").SetAttributeValue("identifying", deviceId + ":" + bindingId);
    }

    public void CancelIdentify(int deviceId)
    {
      string waiting = (string)Section("networkbindings").Attribute("identifying") ?? "";
      if (waiting.StartsWith(deviceId + ":", StringComparison.Ordinal))
      {
        Section("networkbindings").SetAttributeValue("identifying", null);
      }
    }

    /// <summary>Opens the ZigBee mesh of a ZigBee server (a device) for joining; 0 seconds closes it.</summary>
    public void AllowZigBeeJoin(int deviceId, int seconds)
    {
      Item(deviceId);
      Section("networkbindings").SetAttributeValue("zigbeejoin", seconds > 0 ? deviceId + ":" + seconds : null);
    }

    /// <summary>
    /// The network connections: the Director's own, and one per addressed network binding (no
    /// device answers the stand-in, so none is connected).
    /// </summary>
    public XElement NetworkConnections()
    {
      var connections = new XElement("connections", new XElement("connection",
        new XElement("id", "Director"), new XElement("name", "Director"), new XElement("deviceid", 0),
        new XElement("bindingid", 0), new XElement("type", "IPAddress"), new XElement("address", "127.0.0.1"),
        new XElement("connected", "True")));
      foreach (XElement binding in Section("networkbindings").Elements("networkbinding"))
      {
        int deviceId = ToInt((string)binding.Element("deviceid"));
        string name = (string)TryItem(deviceId)?.Element("name") ?? "";
        connections.Add(new XElement("connection",
          new XElement("id", deviceId + ":" + (string)binding.Element("bindingid")), new XElement("name", name),
          new XElement(binding.Element("deviceid")), new XElement(binding.Element("bindingid")),
          new XElement("type", (string)binding.Element("addresstype")), new XElement(binding.Element("address")),
          new XElement("connected", "False")));
      }
      return connections;
    }

    // ---- Variables ----

    public XElement Variables => Copy(Section("variables"));

    private XElement Variable(int deviceId, int id, bool change)
    {
      XElement variable = Section("variables").Elements("variable").FirstOrDefault(v =>
        ToInt((string)v.Element("deviceid")) == deviceId && IdOf(v) == id)
        ?? throw new DirectorException("no variable " + id + " on device " + deviceId);
      if (change && IsTrue((string)variable.Element("readonly")))
      {
        throw new DirectorException("variable " + id + " on device " + deviceId + " is read-only");
      }
      return variable;
    }

    /// <summary>The device must be an item of the project, or the variables agent.</summary>
    private void RequireDevice(int deviceId)
    {
      if (deviceId != VARIABLES_AGENT)
      {
        Item(deviceId);
      }
    }

    public XElement AddVariable(int deviceId, string name, string type, string value, string description = "", bool readOnly = false)
    {
      RequireDevice(deviceId);
      if (Section("variables").Elements("variable").Any(v =>
        ToInt((string)v.Element("deviceid")) == deviceId && (string)v.Element("name") == name))
      {
        throw new DirectorException("device " + deviceId + " already has a variable " + name);
      }
      var variable = new XElement("variable",
        new XElement("deviceid", deviceId), new XElement("id", _nextId++), new XElement("name", name),
        new XElement("type", type), new XElement("value", value), new XElement("readonly", readOnly ? "True" : "False"));
      if (description.Length > 0)
      {
        variable.Add(new XElement("description", description));
      }
      Section("variables").Add(variable);
      Changed = true;
      return variable;
    }

    /// <summary>Sets a variable's value and (when given) its description; null keeps either.</summary>
    public XElement SetVariable(int deviceId, int id, string value, string description = null)
    {
      XElement variable = Variable(deviceId, id, true);
      if (value != null)
      {
        variable.SetElementValue("value", value);
      }
      if (description != null)
      {
        variable.SetElementValue("description", description);
      }
      Changed = true;
      return variable;
    }

    /// <summary>Turns the SNMP trap sent on each change of a variable on or off (read-only ones too).</summary>
    public XElement SetVariableSNMPTrap(int deviceId, int id, bool enabled)
    {
      XElement variable = Variable(deviceId, id, false);
      variable.SetElementValue("snmptrap", enabled ? "True" : "False");
      Changed = true;
      return variable;
    }

    public XElement RenameVariable(int deviceId, int id, string name)
    {
      XElement variable = Variable(deviceId, id, true);
      variable.SetElementValue("name", name);
      Changed = true;
      return variable;
    }

    public void DeleteVariable(int deviceId, int id)
    {
      Variable(deviceId, id, true).Remove();
      Changed = true;
    }

    // ---- Programming ----

    /// <summary>The code items of one device event: programming/event[@deviceid][@eventid].</summary>
    private XElement EventCode(int deviceId, int eventId, bool create)
    {
      XElement code = Section("programming").Elements("event").FirstOrDefault(e =>
        ToInt((string)e.Attribute("deviceid")) == deviceId && ToInt((string)e.Attribute("eventid")) == eventId);
      if (code == null && create)
      {
        RequireDevice(deviceId);
        code = new XElement("event", new XAttribute("deviceid", deviceId), new XAttribute("eventid", eventId));
        Section("programming").Add(code);
      }
      return code;
    }

    private XElement CodeItem(int id)
    {
      return Section("programming").Descendants("codeitem").FirstOrDefault(c => IdOf(c) == id)
        ?? throw new DirectorException("no code item " + id);
    }

    public XElement CodeItems(int deviceId, int eventId)
    {
      XElement code = EventCode(deviceId, eventId, false);
      return new XElement("codeitems", code?.Elements("codeitem").Select(Copy));
    }

    /// <summary>
    /// Where code items go: the event's list for parent 0, else the parent's subitems, or with
    /// expression the parent's (a conditional's) expression.
    /// </summary>
    private XElement Container(XElement code, int parentId, bool expression = false)
    {
      if (parentId == 0)
      {
        if (expression)
        {
          throw new DirectorException("an expression item needs a conditional");
        }
        return code;
      }
      XElement parent = CodeItem(parentId);
      if (parent.Ancestors("event").First() != code)
      {
        throw new DirectorException("code item " + parentId + " belongs to another event");
      }
      return Child(parent, expression ? "expression" : "subitems");
    }

    /// <summary>The whole programming: every event's code items (event attribute enabled="False" when off).</summary>
    public XElement Programming => Copy(Section("programming"));

    public XElement AddCodeItem(int deviceId, int eventId, int parentId, int index, string type, string display, IEnumerable<XNode> data,
      bool expression = false)
    {
      XElement code = EventCode(deviceId, eventId, true);
      XElement container = Container(code, parentId, expression);
      var codeItem = new XElement("codeitem",
        new XElement("id", _nextId++), new XElement("type", type), new XElement("enabled", "True"),
        new XElement("display", display), new XElement("data", Copy(data)), new XElement("subitems"));
      Insert(container, codeItem, index);
      Changed = true;
      return codeItem;
    }

    /// <summary>Moves a code item within its event, to the top (parent 0) or into another item.</summary>
    public void MoveCodeItem(int id, int parentId, int index)
    {
      XElement codeItem = CodeItem(id);
      XElement container = Container(codeItem.Ancestors("event").First(), parentId);
      if (container.AncestorsAndSelf("codeitem").Contains(codeItem))
      {
        throw new DirectorException("cannot move code item " + id + " into itself");
      }
      codeItem.Remove();
      Insert(container, codeItem, index);
      Changed = true;
    }

    /// <summary>Removes a code item; id 0: every code item of the event.</summary>
    public void RemoveCodeItem(int id, int deviceId = 0, int eventId = 0)
    {
      if (id == 0)
      {
        EventCode(deviceId, eventId, false)?.Elements("codeitem").Remove();
      }
      else
      {
        CodeItem(id).Remove();
      }
      Changed = true;
    }

    /// <summary>Enables or disables a code item; id 0: the event itself.</summary>
    public void EnableCodeItem(int id, bool enabled, int deviceId = 0, int eventId = 0)
    {
      if (id == 0)
      {
        EventCode(deviceId, eventId, true).SetAttributeValue("enabled", enabled ? null : "False");
      }
      else
      {
        CodeItem(id).SetElementValue("enabled", enabled ? "True" : "False");
      }
      Changed = true;
    }

    /// <summary>Gives a code item a new display text and data (its command or condition).</summary>
    public XElement UpdateCodeItem(int id, string display, IEnumerable<XNode> data)
    {
      XElement codeItem = CodeItem(id);
      codeItem.SetElementValue("display", display);
      Child(codeItem, "data").ReplaceNodes(Copy(data));
      Changed = true;
      return codeItem;
    }

    /// <summary>
    /// Runs an event's programming as if the event fired: each enabled command at the top of an
    /// enabled event goes to its device (as SendToDevice). Conditionals, loops and the items under
    /// them are not run: the stand-in has no device values to test. Returns the commands sent.
    /// </summary>
    public List<KeyValuePair<int, XElement>> ExecuteEvent(int deviceId, int eventId)
    {
      var sent = new List<KeyValuePair<int, XElement>>();
      XElement code = EventCode(deviceId, eventId, false);
      if (code == null || (code.Attribute("enabled") != null && !IsTrue((string)code.Attribute("enabled"))))
      {
        return sent;
      }
      foreach (XElement codeItem in code.Elements("codeitem").ToList())
      {
        string type = (string)codeItem.Element("type") ?? "";
        if (!IsTrue((string)codeItem.Element("enabled")) || (type != "1" && !type.Equals("Command", StringComparison.OrdinalIgnoreCase)))
        {
          continue;
        }
        XElement data = codeItem.Element("data");
        int target = ToInt((string)data?.Element("iddevice"));
        XElement command = data?.Elements().FirstOrDefault(e => e.Name.LocalName != "iddevice" && e.Name.LocalName != "creator"
          && e.Name.LocalName != "creatorstate" && e.Name.LocalName != "text");
        if (target == 0 || command == null)
        {
          continue;
        }
        SendToDevice(target, command, out bool isGet);
        if (!isGet)
        {
          sent.Add(new KeyValuePair<int, XElement>(target, new XElement(command)));
        }
      }
      return sent;
    }

    // ---- Media ----

    private IEnumerable<XElement> MediaItems => Section("media").Elements("item");

    private static int ParentOf(XElement media) => ToInt((string)media.Element("parentid"));

    private static int DeviceOf(XElement media) => ToInt((string)media.Element("deviceid"));

    private XElement MediaItem(int id)
    {
      return MediaItems.FirstOrDefault(m => IdOf(m) == id) ?? throw new DirectorException("no media " + id);
    }

    /// <summary>
    /// The media items that match every filter given: device (0 for all), id, parent and type.
    /// An id that names no media fails.
    /// </summary>
    public XElement Media(int deviceId, int id = 0, int parentId = 0, string type = "")
    {
      if (id != 0)
      {
        MediaItem(id);
      }
      return new XElement("media", MediaItems
        .Where(m => deviceId == 0 || DeviceOf(m) == deviceId)
        .Where(m => id == 0 || IdOf(m) == id)
        .Where(m => parentId == 0 || ParentOf(m) == parentId)
        .Where(m => type.Length == 0 || (string)m.Element("type") == type)
        .Select(Copy));
    }

    /// <summary>
    /// Adds a media item to a device; a parent (a song's album) must be media of the same device.
    /// A playlist gets an empty song list.
    /// </summary>
    public XElement AddMedia(int deviceId, string type, string name, IEnumerable<XNode> data, int parentId = 0)
    {
      Item(deviceId);
      if (parentId != 0 && DeviceOf(MediaItem(parentId)) != deviceId)
      {
        throw new DirectorException("media " + parentId + " is not media of device " + deviceId);
      }
      var media = new XElement("item",
        new XElement("id", _nextId++), new XElement("type", type), new XElement("name", name),
        new XElement("deviceid", deviceId), new XElement("parentid", parentId), new XElement("data", Copy(data)));
      if (type == "PLAYLIST")
      {
        media.Add(new XElement("songs"));
      }
      Section("media").Add(media);
      Changed = true;
      return media;
    }

    /// <summary>
    /// Changes a media item's name, and its data and parent when given (null keeps them).
    /// oldParentId is the parent it had.
    /// </summary>
    public XElement ModifyMedia(int id, string name, IEnumerable<XNode> data, int? parentId, out int oldParentId)
    {
      XElement media = MediaItem(id);
      oldParentId = ParentOf(media);
      if (parentId.HasValue && parentId.Value != oldParentId)
      {
        if (parentId.Value == id || (parentId.Value != 0 && DeviceOf(MediaItem(parentId.Value)) != DeviceOf(media)))
        {
          throw new DirectorException("media " + id + " cannot go under media " + parentId.Value);
        }
        media.SetElementValue("parentid", parentId.Value);
      }
      media.SetElementValue("name", name);
      if (data != null)
      {
        Child(media, "data").ReplaceNodes(Copy(data));
      }
      Changed = true;
      return media;
    }

    /// <summary>
    /// Removes a media item with the items under it and drops the removed songs from every
    /// playlist. Returns the removed items, those under it first, and the playlist entries
    /// dropped (playlist, device, song).
    /// </summary>
    public List<XElement> RemoveMedia(int id, List<XElement[]> droppedFromPlaylists)
    {
      return RemoveMediaItems(new[] { MediaItem(id) }, droppedFromPlaylists);
    }

    /// <summary>
    /// Removes a device's media (of one type when given, else all of it) as RemoveMedia does.
    /// </summary>
    public List<XElement> RemoveAllMedia(int deviceId, string type, List<XElement[]> droppedFromPlaylists)
    {
      Item(deviceId);
      List<XElement> items = MediaItems.Where(m => DeviceOf(m) == deviceId)
        .Where(m => type.Length == 0 || (string)m.Element("type") == type).ToList();
      return RemoveMediaItems(items, droppedFromPlaylists);
    }

    private List<XElement> RemoveMediaItems(IEnumerable<XElement> items, List<XElement[]> droppedFromPlaylists)
    {
      var removed = new List<XElement>();
      foreach (XElement media in items)
      {
        foreach (XElement child in MediaItems.Where(m => ParentOf(m) == IdOf(media)).ToList())
        {
          if (!removed.Contains(child))
          {
            removed.Add(child);
          }
        }
        if (!removed.Contains(media))
        {
          removed.Add(media);
        }
      }
      var ids = new HashSet<int>(removed.Select(IdOf));
      foreach (XElement playlist in MediaItems.Where(m => !ids.Contains(IdOf(m))))
      {
        foreach (XElement songId in playlist.Elements("songs").Elements("songid").Where(s => ids.Contains(ToInt(s.Value))).ToList())
        {
          songId.Remove();
          droppedFromPlaylists.Add(new[] { new XElement("id", IdOf(playlist)), new XElement("deviceid", DeviceOf(playlist)), new XElement("songid", songId.Value) });
        }
      }
      foreach (XElement media in removed)
      {
        media.Remove();
      }
      Changed = true;
      return removed;
    }

    /// <summary>Puts a song in a playlist at the index (-1 or out of range appends); returns the playlist.</summary>
    public XElement AddSongToPlaylist(int id, int songId, int index)
    {
      XElement playlist = MediaItem(id);
      if ((string)playlist.Element("type") != "PLAYLIST" || (string)MediaItem(songId).Element("type") != "SONG")
      {
        throw new DirectorException("media " + songId + " is not a song or media " + id + " is not a playlist");
      }
      XElement songs = Child(playlist, "songs");
      List<XElement> entries = songs.Elements("songid").ToList();
      var entry = new XElement("songid", songId);
      if (index < 0 || index >= entries.Count)
      {
        songs.Add(entry);
      }
      else
      {
        entries[index].AddBeforeSelf(entry);
      }
      Changed = true;
      return playlist;
    }

    /// <summary>
    /// Takes every entry of the song out of the playlist; returns the playlist, or null when the
    /// song was not in it.
    /// </summary>
    public XElement RemoveSongFromPlaylist(int id, int songId)
    {
      XElement playlist = MediaItem(id);
      List<XElement> entries = playlist.Elements("songs").Elements("songid").Where(s => ToInt(s.Value) == songId).ToList();
      if (entries.Count == 0)
      {
        return null;
      }
      entries.ForEach(e => e.Remove());
      Changed = true;
      return playlist;
    }

    /// <summary>The schedule of the digital media scan, as the client last set it (empty when never set).</summary>
    public XElement MediaScanSchedule => Copy(Child(Section("media"), "scanschedule"));

    public void SetMediaScanSchedule(IEnumerable<XNode> schedule)
    {
      Child(Section("media"), "scanschedule").ReplaceNodes(Copy(schedule));
      Changed = true;
    }
  }
}
