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
  internal sealed class Project
  {
    private const int ROOT_ID = 1;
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
      foreach (string section in new[] { "directorinfo", "systemitems", "bindings", "variables", "programming", "media" })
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

    public XElement SystemItems => Copy(Section("systemitems"));

    public XElement Item(int id)
    {
      return Section("systemitems").Descendants("item").FirstOrDefault(i => IdOf(i) == id)
        ?? throw new DirectorException("no item " + id);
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
    /// </summary>
    public void RemoveItem(int id)
    {
      XElement item = Item(id);
      if (id == ROOT_ID)
      {
        throw new DirectorException("cannot remove the root item");
      }
      var ids = new HashSet<string>(item.DescendantsAndSelf("item").Select(i => IdOf(i).ToString()));
      item.Remove();
      Section("bindings").Elements("binding").Where(b => ids.Contains((string)b.Element("deviceid"))).Remove();
      Section("bindings").Descendants("boundto").Where(b => ids.Contains((string)b.Element("deviceid"))).Remove();
      Section("variables").Elements("variable").Where(v => ids.Contains((string)v.Element("deviceid"))).Remove();
      Section("programming").Elements("event").Where(e => ids.Contains((string)e.Attribute("deviceid"))).Remove();
      Section("media").Elements("item").Where(m => ids.Contains((string)m.Element("deviceid"))).Remove();
      Changed = true;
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
    /// The value a command carries: with one parameter, the content of its value's static
    /// element (or of the value itself); otherwise the whole params element.
    /// </summary>
    private static IEnumerable<XNode> ValueOf(XElement command)
    {
      XElement parameters = command.Element("params");
      List<XElement> list = parameters?.Elements("param").ToList() ?? new List<XElement>();
      if (list.Count != 1)
      {
        return parameters == null ? new XNode[0] : new XNode[] { new XElement(parameters) };
      }
      XElement value = list[0].Element("value");
      XElement holder = value?.Element("static") ?? value ?? list[0];
      return Copy(holder.Nodes());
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

    private static XElement Link(XElement binding) =>
      new XElement("boundto", new XElement(binding.Element("deviceid")), new XElement(binding.Element("bindingid")));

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
    public List<XElement> Bind(int providerDevice, int providerBinding, int consumerDevice, int consumerBinding, string bindingClass)
    {
      XElement provider = Endpoint(providerDevice, providerBinding, true, bindingClass);
      XElement consumer = Endpoint(consumerDevice, consumerBinding, false, bindingClass);
      List<XElement> changed = Disconnect(consumer);
      provider.Add(Link(consumer));
      consumer.Add(Link(provider));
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

    public XElement AddVariable(int deviceId, string name, string type, string value)
    {
      Item(deviceId);
      if (Section("variables").Elements("variable").Any(v =>
        ToInt((string)v.Element("deviceid")) == deviceId && (string)v.Element("name") == name))
      {
        throw new DirectorException("device " + deviceId + " already has a variable " + name);
      }
      var variable = new XElement("variable",
        new XElement("deviceid", deviceId), new XElement("id", _nextId++), new XElement("name", name),
        new XElement("type", type), new XElement("value", value), new XElement("readonly", "False"));
      Section("variables").Add(variable);
      Changed = true;
      return variable;
    }

    public XElement SetVariable(int deviceId, int id, string value)
    {
      XElement variable = Variable(deviceId, id, true);
      variable.SetElementValue("value", value);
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
        Item(deviceId);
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

    /// <summary>Where code items go: the event's list for parent 0, else the parent's subitems.</summary>
    private XElement Container(XElement code, int parentId)
    {
      if (parentId == 0)
      {
        return code;
      }
      XElement parent = CodeItem(parentId);
      if (parent.Ancestors("event").First() != code)
      {
        throw new DirectorException("code item " + parentId + " belongs to another event");
      }
      return Child(parent, "subitems");
    }

    public XElement AddCodeItem(int deviceId, int eventId, int parentId, int index, string type, string display, IEnumerable<XNode> data)
    {
      XElement code = EventCode(deviceId, eventId, true);
      XElement container = Container(code, parentId);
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

    public void RemoveCodeItem(int id)
    {
      CodeItem(id).Remove();
      Changed = true;
    }

    public void EnableCodeItem(int id, bool enabled)
    {
      CodeItem(id).SetElementValue("enabled", enabled ? "True" : "False");
      Changed = true;
    }

    // ---- Media ----

    public XElement Media(int deviceId)
    {
      return new XElement("media", Section("media").Elements("item")
        .Where(m => deviceId == 0 || ToInt((string)m.Element("deviceid")) == deviceId).Select(Copy));
    }

    public XElement AddMedia(int deviceId, string type, string name, IEnumerable<XNode> data)
    {
      Item(deviceId);
      var media = new XElement("item",
        new XElement("id", _nextId++), new XElement("type", type), new XElement("name", name),
        new XElement("deviceid", deviceId), new XElement("data", Copy(data)));
      Section("media").Add(media);
      Changed = true;
      return media;
    }

    public void RemoveMedia(int id)
    {
      XElement media = Section("media").Elements("item").FirstOrDefault(m => IdOf(m) == id)
        ?? throw new DirectorException("no media " + id);
      media.Remove();
      Changed = true;
    }
  }
}
