// Stand-in for the Director's project store, continued: the variables agent's variable containers, kept in the project's <variablebindings> section.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  /// <summary>
  /// &lt;variablebindings&gt;&lt;variablebinding&gt;&lt;id/&gt;&lt;name/&gt;&lt;type/&gt;&lt;value/&gt;&lt;/variablebinding&gt;...&lt;/variablebindings&gt;:
  /// named, typed containers of the variables agent. Names are unique (without case); ids come
  /// from the project's one counter.
  /// </summary>
  internal sealed partial class Project
  {
    private XElement VariableBindingList => Child(Root, "variablebindings");

    public XElement VariableBindings => new XElement(VariableBindingList);

    private XElement VariableBinding(int id) =>
      VariableBindingList.Elements("variablebinding").FirstOrDefault(b => IdOf(b) == id)
      ?? throw new DirectorException("no variable container " + id);

    private void RequireFreeContainerName(string name, int id)
    {
      if (name.Length == 0)
      {
        throw new DirectorException("the name is empty");
      }
      if (VariableBindingList.Elements("variablebinding").Any(b => IdOf(b) != id &&
        string.Equals((string)b.Element("name"), name, StringComparison.OrdinalIgnoreCase)))
      {
        throw new DirectorException("a variable container " + name + " exists");
      }
    }

    public XElement AddVariableBinding(string name, string type, string value)
    {
      name = (name ?? "").Trim();
      RequireFreeContainerName(name, 0);
      var binding = new XElement("variablebinding", new XElement("id", _nextId++), new XElement("name", name),
        new XElement("type", type), new XElement("value", value));
      VariableBindingList.Add(binding);
      Changed = true;
      return binding;
    }

    public XElement RenameVariableBinding(int id, string name)
    {
      name = (name ?? "").Trim();
      XElement binding = VariableBinding(id);
      RequireFreeContainerName(name, id);
      binding.SetElementValue("name", name);
      Changed = true;
      return binding;
    }

    public void RemoveVariableBinding(int id)
    {
      VariableBinding(id).Remove();
      Changed = true;
    }
  }
}
