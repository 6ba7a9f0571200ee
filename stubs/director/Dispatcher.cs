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
          foreach (int id in p.RemoveItem(r.Int("id")))
          {
            r.Event("ItemRemoved", new XElement("id", id));
          }
          return r;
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
          foreach (KeyValuePair<string, XElement[]> agentEvent in p.TakeAgentEvents())
          {
            r.Event(agentEvent.Key, agentEvent.Value);
          }
          return answer;
        },
        ["GetDeviceState"] = r => p.State(r.Int("iddevice")),

        // Project, controller files, ZigBee (Project.Files.cs)
        ["SetItemC4i"] = r => r.Event("ItemChanged", p.SetItemC4i(r.Int("id"), r.Str("c4i"))),
        ["GetProject"] = r => p.WholeProject,
        ["LoadProject"] = r =>
        {
          p.LoadProject(r.Xml("project"));
          return r.Event("ProjectLoaded");
        },
        ["GetFiles"] = r => p.ListFiles(r.Str("path", ""), r.Str("pattern", "*"), Project.IsTrue(r.Str("recursive", ""))),
        ["GetFile"] = r => p.GetFile(r.Str("path")),
        ["PutFile"] = r =>
        {
          p.PutFile(r.Str("path"), r.Str("data"));
          return null;
        },
        ["DeleteFile"] = r =>
        {
          p.DeleteFile(r.Str("path"));
          return null;
        },
        ["GetZigbeeNetwork"] = r => p.Zigbee,
        ["GetDiscoveredDevices"] = r => p.Discovered,
        // EmberNet upgrade (Project.MiniApp.cs)
        ["GetMiniAppUpgrade"] = r => p.MiniAppUpgradeInfo(),
        ["SetMiniAppUpgradeController"] = r =>
        {
          p.SetMiniAppUpgradeController(r.Int("deviceid"), Project.IsTrue(r.Str("enabled")));
          return null;
        },
        ["AddMiniAppUpgradeNode"] = r =>
        {
          p.AddMiniAppUpgradeNode(r.Str("address"));
          return null;
        },

        // Bindings
        ["GetBindings"] = r => p.Bindings,
        ["Bind"] = r => r.Event("BindingChanged", p.Bind(r.Int("providerdeviceid"), r.Int("providerbinding"),
          r.Int("consumerdeviceid"), r.Int("consumerbinding"), r.Str("class", ""), r.Str("type", ""))),
        ["Unbind"] = r => r.Event("BindingChanged", p.Unbind(r.Int("deviceid"), r.Int("bindingid"))),
        ["SetBindingFlags"] = r => r.Event("BindingChanged", p.SetBindingFlags(r.Int("deviceid"), r.Int("bindingid"),
          r.Int("flags"), Project.IsTrue(r.Str("provider", "False")))),

        // Network bindings
        ["GetNetworkBindings"] = r => p.NetworkBindings,
        ["AddNetworkBinding"] = r => r.Event("NetworkBindingChanged", p.AddNetworkBinding(r.Int("deviceid"), r.Int("bindingid"),
          r.Str("addresstype", ""), r.Str("address"))),
        ["RemoveNetworkBinding"] = r => r.Event("NetworkBindingChanged", p.RemoveNetworkBinding(r.Int("deviceid"), r.Int("bindingid"))),
        ["IdentifyDevice"] = r =>
        {
          p.IdentifyDevice(r.Int("deviceid"), r.Int("bindingid"));
          return null;
        },
        ["CancelIdentify"] = r =>
        {
          p.CancelIdentify(r.Int("deviceid"));
          return null;
        },
        ["AllowZigBeeJoin"] = r =>
        {
          p.AllowZigBeeJoin(r.Int("deviceid"), r.Int("seconds", 300));
          return null;
        },
        ["GetNetworkConnections"] = r => p.NetworkConnections(),

        // Variables
        ["GetVariables"] = r => p.Variables,
        ["AddVariable"] = r =>
        {
          XElement variable = p.AddVariable(r.Int("deviceid"), r.Str("name"), r.Str("type", ""), r.Str("value", ""),
            r.Str("description", ""), Project.IsTrue(r.Str("readonly", "False")));
          r.Event("VariableAdded", variable);
          return Id(variable);
        },
        ["SetVariable"] = r => r.Event("VariableModified", p.SetVariable(r.Int("deviceid"), r.Int("id"),
          r.Str("value", null), r.Str("description", null))),
        ["SetVariableSNMPTrap"] = r => r.Event("VariableModified", p.SetVariableSNMPTrap(r.Int("deviceid"), r.Int("id"),
          Project.IsTrue(r.Str("enabled")))),
        ["RenameVariable"] = r => r.Event("VariableRenamed", p.RenameVariable(r.Int("deviceid"), r.Int("id"), r.Str("name"))),
        ["DeleteVariable"] = r =>
        {
          int deviceId = r.Int("deviceid"), id = r.Int("id");
          p.DeleteVariable(deviceId, id);
          return r.Event("VariableRemoved", new XElement("deviceid", deviceId), new XElement("id", id));
        },

        // Variable containers (Project.Variables.cs)
        ["GetVariableBindings"] = r => p.VariableBindings,
        ["AddVariableBinding"] = r =>
        {
          XElement binding = p.AddVariableBinding(r.Str("name"), r.Str("type", ""), r.Str("value", ""));
          r.Event("VariableBindingAdded", binding);
          return Id(binding);
        },
        ["RenameVariableBinding"] = r =>
        {
          XElement binding = p.RenameVariableBinding(r.Int("id"), r.Str("name"));
          return r.Event("VariableBindingRenamed", new XElement(binding.Element("id")), new XElement(binding.Element("name")));
        },
        ["RemoveVariableBinding"] = r =>
        {
          int id = r.Int("id");
          p.RemoveVariableBinding(id);
          return r.Event("VariableBindingRemoved", new XElement("id", id));
        },

        // Programming
        ["GetCodeItems"] = r => p.CodeItems(r.Int("deviceid"), r.Int("eventid")),
        ["GetProgramming"] = r => p.Programming,
        ["AddCodeItem"] = r =>
        {
          int deviceId = r.Int("deviceid"), eventId = r.Int("eventid"), parentId = r.Int("parentid", 0);
          bool expression = Project.IsTrue(r.Str("expression", "False"));
          XElement codeItem = p.AddCodeItem(deviceId, eventId, parentId, r.Int("index", -1),
            r.Str("type"), r.Str("display", ""), r.Xml("data", true), expression);
          r.Event("CodeItemAdded", new XElement("deviceid", deviceId), new XElement("eventid", eventId),
            new XElement("parentid", parentId), new XElement("index", codeItem.Parent.Elements("codeitem").ToList().IndexOf(codeItem)),
            new XElement("expression", expression ? "True" : "False"), codeItem);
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
          int id = r.Int("id"), deviceId = r.Int("deviceid", 0), eventId = r.Int("eventid", 0);
          p.RemoveCodeItem(id, deviceId, eventId);
          return id == 0
            ? r.Event("CodeItemRemoved", new XElement("id", id), new XElement("deviceid", deviceId), new XElement("eventid", eventId))
            : r.Event("CodeItemRemoved", new XElement("id", id));
        },
        ["EnableCodeItem"] = r =>
        {
          int id = r.Int("id"), deviceId = r.Int("deviceid", 0), eventId = r.Int("eventid", 0);
          bool enabled = Project.IsTrue(r.Str("enabled"));
          p.EnableCodeItem(id, enabled, deviceId, eventId);
          var enabledElement = new XElement("enabled", enabled ? "True" : "False");
          return id == 0
            ? r.Event("CodeItemEnabled", new XElement("id", id), enabledElement, new XElement("deviceid", deviceId), new XElement("eventid", eventId))
            : r.Event("CodeItemEnabled", new XElement("id", id), enabledElement);
        },
        ["UpdateCodeItem"] = r =>
        {
          XElement codeItem = p.UpdateCodeItem(r.Int("id"), r.Str("display", ""), r.Xml("data", true));
          return r.Event("CodeItemUpdated", new XElement(codeItem.Element("id")), new XElement(codeItem.Element("display")),
            new XElement(codeItem.Element("data")));
        },
        ["ExecuteEvent"] = r =>
        {
          foreach (KeyValuePair<int, XElement> sent in p.ExecuteEvent(r.Int("deviceid"), r.Int("eventid")))
          {
            r.Event("DataToUI", new XElement("iddevice", sent.Key), new XElement("data", sent.Value));
          }
          foreach (KeyValuePair<string, XElement[]> agentEvent in p.TakeAgentEvents())
          {
            r.Event(agentEvent.Key, agentEvent.Value);
          }
          return r;
        },

        // Media
        ["GetMedia"] = r => p.Media(r.Int("deviceid", 0), r.Int("id", 0), r.Int("parentid", 0), r.Str("type", "")),
        ["AddMedia"] = r =>
        {
          XElement media = p.AddMedia(r.Int("deviceid"), r.Str("type", ""), r.Str("name"), r.Xml("data", true), r.Int("parentid", 0));
          r.Event("MediaAdded", media);
          return Id(media);
        },
        ["ModifyMedia"] = r =>
        {
          XElement media = p.ModifyMedia(r.Int("id"), r.Str("name"), r.Has("data") ? r.Xml("data", true) : null,
            r.Has("parentid") ? r.Int("parentid") : (int?)null, out int oldParentId);
          return r.Event("MediaModified", media, new XElement("oldparentid", oldParentId));
        },
        ["RemoveMedia"] = r =>
        {
          var dropped = new List<XElement[]>();
          return MediaRemoved(r, p.RemoveMedia(r.Int("id"), dropped), dropped);
        },
        ["RemoveAllMedia"] = r =>
        {
          int deviceId = r.Int("deviceid");
          string type = r.Str("type", "");
          var dropped = new List<XElement[]>();
          p.RemoveAllMedia(deviceId, type, dropped);
          SongsRemoved(r, dropped);
          return r.Event("AllMediaRemoved", new XElement("deviceid", deviceId), new XElement("type", type.Length == 0 ? "ALL" : type));
        },
        ["AddSongToPlaylist"] = r =>
        {
          int id = r.Int("id"), songId = r.Int("songid"), index = r.Int("index", -1);
          XElement playlist = p.AddSongToPlaylist(id, songId, index);
          return r.Event("SongAddedToPlaylist", new XElement("id", id), new XElement(playlist.Element("deviceid")),
            new XElement("songid", songId), new XElement("index", index));
        },
        ["RemoveSongFromPlaylist"] = r =>
        {
          int id = r.Int("id"), songId = r.Int("songid");
          XElement playlist = p.RemoveSongFromPlaylist(id, songId);
          return playlist == null ? null : r.Event("SongRemovedFromPlaylist", new XElement("id", id),
            new XElement(playlist.Element("deviceid")), new XElement("songid", songId));
        },
        ["GetMediaScanSchedule"] = r => p.MediaScanSchedule,
        ["GetMediaImageFileInfo"] = r => p.MediaImageFileInfo(),
        ["SetMediaScanSchedule"] = r =>
        {
          p.SetMediaScanSchedule(r.Xml("schedule"));
          return null;
        },

        // Access control: users and groups (Project.AccessControl.cs)
        ["GetUsers"] = r => p.Users,
        ["GetGroups"] = r => p.Groups,
        ["AddUser"] = r => Id(p.SetUser(0, r.Str("login"), r.Str("fullname", ""), r.Str("email", ""), r.Str("phone", ""),
          r.Str("password", ""), Project.IsTrue(r.Str("superuser", "False")))),
        ["ModifyUser"] = r =>
        {
          p.SetUser(r.Int("id"), r.Str("login"), r.Str("fullname", ""), r.Str("email", ""), r.Str("phone", ""),
            r.Str("password", ""), Project.IsTrue(r.Str("superuser", "False")));
          return null;
        },
        ["RemoveUser"] = r => { p.RemoveUser(r.Int("id")); return null; },
        ["ClearUserGroups"] = r => { p.ClearUserGroups(r.Int("id")); return null; },
        ["AddUserGroup"] = r => { p.AddUserGroup(r.Int("id"), r.Int("groupid")); return null; },
        ["AddGroup"] = r => Id(p.SetGroup(0, r.Str("name"))),
        ["ModifyGroup"] = r => { p.SetGroup(r.Int("id"), r.Str("name")); return null; },
        ["RemoveGroup"] = r => { p.RemoveGroup(r.Int("id")); return null; },
        ["SetGroupPermission"] = r =>
        {
          p.SetGroupPermission(r.Int("id"), r.Str("name"), r.Str("key", ""), Project.IsTrue(r.Str("read", "False")),
            Project.IsTrue(r.Str("write", "False")), Project.IsTrue(r.Str("execute", "False")));
          return null;
        },
        ["ClearGroupRooms"] = r => { p.ClearGroupRooms(r.Int("id")); return null; },
        ["AddGroupRoom"] = r => { p.AddGroupRoom(r.Int("id"), r.Int("roomid")); return null; },
        ["ClearGroupAdmins"] = r => { p.ClearGroupAdmins(r.Int("id")); return null; },
        ["AddGroupAdmin"] = r => { p.AddGroupAdmin(r.Int("id"), r.Int("admingroupid")); return null; },
      };
    }

    private static XElement Id(XElement element) => new XElement(element.Element("id"));

    /// <summary>The events of a media removal: the songs dropped from playlists, then each removed item.</summary>
    private static Request MediaRemoved(Request r, List<XElement> removed, List<XElement[]> dropped)
    {
      SongsRemoved(r, dropped);
      foreach (XElement media in removed)
      {
        r.Event("MediaRemoved", new XElement(media.Element("id")), new XElement(media.Element("deviceid")),
          new XElement(media.Element("type")), new XElement(media.Element("parentid")));
      }
      return r;
    }

    private static void SongsRemoved(Request r, List<XElement[]> dropped)
    {
      foreach (XElement[] entry in dropped)
      {
        r.Event("SongRemovedFromPlaylist", entry);
      }
    }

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

      public bool Has(string name) => Param(name) != null;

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
