// Stand-in for the Director: turns one c4soap request into a project call, its reply and the events to push (PROTOCOL.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  internal sealed class Dispatcher
  {
    private readonly Project _project;
    private readonly Dictionary<string, Func<Request, object>> _handlers;

    public Dispatcher(Project project)
    {
      _project = project;
      Project p = project;
      _handlers = new Dictionary<string, Func<Request, object>>(StringComparer.Ordinal)
      {
        // Core
        ["Ping"] = r => null,
        ["GetVersionInfo"] = r => new XElement("versions", new XElement("version", new XAttribute("name", "Director"), p.Version)),
        ["GetDirectorInfo"] = r => p.DirectorInfo,
        ["GetItems"] = r => p.SystemItems,
        ["AddItem"] = r =>
        {
          XElement item = p.AddItem(r.Int("parentid"), r.Int("type"), r.Str("name"), r.Str("c4i", ""));
          r.Event("ItemAdded", item);
          return Id(item);
        },
        ["RenameItem"] = r => r.Event("ItemChanged", p.RenameItem(r.Int("id"), r.Str("name"))),
        ["SetItemData"] = r => r.Event("ItemChanged", p.SetItemData(r.Int("id"), r.Xml("data"))),
        ["MoveItem"] = r =>
        {
          int id = r.Int("id"), parentId = r.Int("parentid");
          p.MoveItem(id, parentId);
          return r.Event("ItemMoved", new XElement("id", id), new XElement("parentid", parentId));
        },
        ["RemoveItem"] = r =>
        {
          int id = r.Int("id");
          p.RemoveItem(id);
          return r.Event("ItemRemoved", new XElement("id", id));
        },
        ["SendToDevice"] = r =>
        {
          int id = r.Int("iddevice");
          XElement command = r.Xml("data").OfType<XElement>().FirstOrDefault()
            ?? throw new DirectorException("parameter data holds no command");
          IEnumerable<XNode> answer = p.SendToDevice(id, command, out bool isGet);
          if (!isGet)
          {
            r.Event("DataToUI", new XElement("iddevice", id), new XElement("data", command));
          }
          return answer;
        },
        ["GetDeviceState"] = r => p.State(r.Int("iddevice")),

        // Bindings
        ["GetBindings"] = r => p.Bindings,
        ["Bind"] = r => r.Event("BindingChanged", p.Bind(r.Int("providerdeviceid"), r.Int("providerbinding"),
          r.Int("consumerdeviceid"), r.Int("consumerbinding"), r.Str("class", ""))),
        ["Unbind"] = r => r.Event("BindingChanged", p.Unbind(r.Int("deviceid"), r.Int("bindingid"))),

        // Variables
        ["GetVariables"] = r => p.Variables,
        ["AddVariable"] = r =>
        {
          XElement variable = p.AddVariable(r.Int("deviceid"), r.Str("name"), r.Str("type", ""), r.Str("value", ""));
          r.Event("VariableAdded", variable);
          return Id(variable);
        },
        ["SetVariable"] = r => r.Event("VariableModified", p.SetVariable(r.Int("deviceid"), r.Int("id"), r.Str("value"))),
        ["RenameVariable"] = r => r.Event("VariableRenamed", p.RenameVariable(r.Int("deviceid"), r.Int("id"), r.Str("name"))),
        ["DeleteVariable"] = r =>
        {
          int deviceId = r.Int("deviceid"), id = r.Int("id");
          p.DeleteVariable(deviceId, id);
          return r.Event("VariableRemoved", new XElement("deviceid", deviceId), new XElement("id", id));
        },

        // Programming
        ["GetCodeItems"] = r => p.CodeItems(r.Int("deviceid"), r.Int("eventid")),
        ["AddCodeItem"] = r =>
        {
          int deviceId = r.Int("deviceid"), eventId = r.Int("eventid"), parentId = r.Int("parentid", 0);
          XElement codeItem = p.AddCodeItem(deviceId, eventId, parentId, r.Int("index", -1),
            r.Str("type"), r.Str("display", ""), r.Xml("data", true));
          r.Event("CodeItemAdded", new XElement("deviceid", deviceId), new XElement("eventid", eventId),
            new XElement("parentid", parentId), codeItem);
          return Id(codeItem);
        },
        ["MoveCodeItem"] = r =>
        {
          int id = r.Int("id"), parentId = r.Int("parentid", 0), index = r.Int("index", -1);
          p.MoveCodeItem(id, parentId, index);
          return r.Event("CodeItemMoved", new XElement("id", id), new XElement("parentid", parentId), new XElement("index", index));
        },
        ["RemoveCodeItem"] = r =>
        {
          int id = r.Int("id");
          p.RemoveCodeItem(id);
          return r.Event("CodeItemRemoved", new XElement("id", id));
        },
        ["EnableCodeItem"] = r =>
        {
          int id = r.Int("id");
          bool enabled = Project.IsTrue(r.Str("enabled"));
          p.EnableCodeItem(id, enabled);
          return r.Event("CodeItemEnabled", new XElement("id", id), new XElement("enabled", enabled ? "True" : "False"));
        },

        // Media
        ["GetMedia"] = r => p.Media(r.Int("deviceid", 0)),
        ["AddMedia"] = r =>
        {
          XElement media = p.AddMedia(r.Int("deviceid"), r.Str("type", ""), r.Str("name"), r.Xml("data", true));
          r.Event("MediaAdded", media);
          return Id(media);
        },
        ["RemoveMedia"] = r =>
        {
          int id = r.Int("id");
          p.RemoveMedia(id);
          return r.Event("MediaRemoved", new XElement("id", id));
        },
      };
    }

    private static XElement Id(XElement element) => new XElement(element.Element("id"));

    internal static string Flat(XElement element) => element.ToString(SaveOptions.DisableFormatting);

    /// <summary>
    /// Answers one request; the events it caused are added to the list. A change is saved
    /// before the reply goes out.
    /// </summary>
    public string Handle(string text, List<string> events)
    {
      XElement request;
      try
      {
        request = XElement.Parse(text);
      }
      catch (XmlException ex)
      {
        return Flat(Reply("", null, false, new XElement("error", "malformed request: " + ex.Message)));
      }
      string name = (string)request.Attribute("name") ?? "";
      string seq = (string)request.Attribute("seq");
      var r = new Request(request);
      XElement reply;
      try
      {
        if (!_handlers.TryGetValue(name, out Func<Request, object> handler))
        {
          throw new DirectorException("unknown request");
        }
        object payload = handler(r);
        reply = Reply(name, seq, true, payload is Request ? null : payload);
        events.AddRange(r.Events);
      }
      catch (DirectorException ex)
      {
        reply = Reply(name, seq, false, new XElement("error", ex.Message));
      }
      catch (Exception ex)
      {
        reply = Reply(name, seq, false, new XElement("error", ex.GetType().Name + ": " + ex.Message));
      }
      _project.Save();
      return Flat(reply);
    }

    private static XElement Reply(string name, string seq, bool success, object payload)
    {
      var reply = new XElement("c4soap", new XAttribute("name", name));
      if (seq != null)
      {
        reply.Add(new XAttribute("seq", seq));
      }
      reply.Add(new XAttribute("result", success ? "1" : "0"), payload);
      return reply;
    }

    /// <summary>One request's params and the events it raises.</summary>
    private sealed class Request
    {
      private readonly XElement _request;

      public readonly List<string> Events = new List<string>();

      public Request(XElement request)
      {
        _request = request;
      }

      private XElement Param(string name) =>
        _request.Elements("param").FirstOrDefault(p => (string)p.Attribute("name") == name);

      private XElement Required(string name) => Param(name) ?? throw new DirectorException("missing parameter " + name);

      public string Str(string name) => Required(name).Value;

      public string Str(string name, string fallback) => Param(name)?.Value ?? fallback;

      public int Int(string name) => ToInt(name, Required(name).Value);

      public int Int(string name, int fallback)
      {
        XElement param = Param(name);
        return param == null ? fallback : ToInt(name, param.Value);
      }

      private static int ToInt(string name, string text)
      {
        if (!int.TryParse(text.Trim(), out int value))
        {
          throw new DirectorException("parameter " + name + " is not a number: " + text);
        }
        return value;
      }

      /// <summary>
      /// An XML param's content. Child elements are the rule; escaped XML text is read as XML too.
      /// </summary>
      public IEnumerable<XNode> Xml(string name, bool optional = false)
      {
        XElement param = optional ? Param(name) : Required(name);
        if (param == null)
        {
          return new XNode[0];
        }
        if (param.HasElements)
        {
          return param.Nodes().ToList();
        }
        string text = param.Value.Trim();
        if (text.StartsWith("<", StringComparison.Ordinal))
        {
          try
          {
            return XElement.Parse("<param>" + text + "</param>").Nodes().ToList();
          }
          catch (XmlException)
          {
          }
        }
        return text.Length == 0 ? new XNode[0] : new XNode[] { new XText(text) };
      }

      /// <summary>Queues an event to every client; returns the request, which means an empty reply.</summary>
      public Request Event(string name, params object[] payload)
      {
        Events.Add(Flat(new XElement("c4soap", new XAttribute("name", name), new XAttribute("event", "1"), payload)));
        return this;
      }
    }
  }
}
