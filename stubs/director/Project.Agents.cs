// Stand-in for the Director's project store, continued: the agents that answer their pages' commands from data they keep in their item's <agentdata> (PROTOCOL.md, "Agents").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  /// <summary>
  /// Commands sent (SendToDevice) to the agent items whose pages read a result: the agent keeps its
  /// lists and settings in the item's &lt;agentdata&gt; element, gives new entries the next free id of
  /// their list, and answers in the form the agent's page reads. What a command makes the agent push
  /// to the clients (DataToUI, VariableModified) waits in a queue the dispatcher takes.
  /// </summary>
  internal sealed partial class Project
  {
    /// <summary>A list an agent keeps whose entries come and go as whole XML elements.</summary>
    private sealed class AgentList
    {
      /// <summary>The agent's driver (c4i), the list element and its entries' element.</summary>
      public string Agent, List, Entry;
      /// <summary>The entry's id and name: child elements, or attributes written "@name".</summary>
      public string Id, Name;
      /// <summary>The commands: the whole list, one entry (by IdParam), add, modify and delete.</summary>
      public string GetList, Get, Add, Modify, Delete;
      /// <summary>The params: the entry's id and the entry's XML.</summary>
      public string IdParam, XmlParam;
      /// <summary>The answer to an add: the new id.</summary>
      public Func<int, XElement> Added;
      /// <summary>The answer to a refused add, modify or delete: the reason.</summary>
      public Func<string, XElement> Refused;
      /// <summary>The answer to a modify or delete done (null: an empty answer).</summary>
      public Func<XElement> Done = () => null;
      /// <summary>What the agent tells its pages (DataToUI) of the entry added, modified or deleted (null: nothing).</summary>
      public Func<XElement, XElement> AddedTold, ModifiedTold, DeletedTold;
      /// <summary>What it tells them of a refused command: the command, the reason (null: nothing).</summary>
      public Func<string, string, XElement> RefusedTold;
    }

    private static readonly AgentList[] AgentLists =
    {
      // 153 obvevel, lighting scenes: AddScene reads <sceneid> (0: not added).
      new AgentList
      {
        Agent = "obvevel", List = "scenes", Entry = "scene", Id = "sceneid",
        GetList = "GET_SCENE_LIST", Get = "GET_SCENE", Add = "ADD_SCENE", Modify = "MODIFY_SCENE", Delete = "DELETE_SCENE",
        IdParam = "SCENE_ID", XmlParam = "SCENE_XML",
        Added = id => new XElement("sceneid", id), Refused = reason => new XElement("sceneid", 0),
      },
      // 110 zendatro, email templates: the navigation reads //templateid (0: the name is in use).
      new AgentList
      {
        Agent = "zendatro", List = "templates", Entry = "template", Id = "templateid", Name = "name",
        GetList = "GET_TEMPLATE_LIST", Get = "GET_TEMPLATE", Add = "ADD_TEMPLATE", Modify = "MODIFY_TEMPLATE", Delete = "DELETE_TEMPLATE",
        IdParam = "TEMPLATE_ID", XmlParam = "TEMPLATE_XML",
        Added = id => new XElement("templateid", id), Refused = reason => new XElement("templateid", 0),
      },
      // 196 prirador, announcements: //success holds the new id, //fail the reason.
      new AgentList
      {
        Agent = "prirador", List = "announcements", Entry = "announcement", Id = "@id", Name = "@name",
        GetList = "get_announcements", Get = "get_announcement", Add = "add_announcement", Modify = "modify_announcement",
        Delete = "remove_announcement", IdParam = "id", XmlParam = "announcement",
        Added = id => new XElement("success", id), Refused = reason => new XElement("fail", reason),
        Done = () => new XElement("success"),
      },
      // 101 fenmelia, wakeup scenes: the pages list an added scene from <wakeup_added><scene> and drop a
      // deleted one on <wakeup_deleted><sceneid>; the commands are sent without reading an answer.
      new AgentList
      {
        Agent = "fenmelia", List = "scenes", Entry = "scene", Id = "sceneid",
        GetList = "GET_WAKEUPSCENE_LIST", Get = "GET_WAKEUPSCENE", Add = "ADD_WAKEUPSCENE", Modify = "MODIFY_WAKEUPSCENE",
        Delete = "DELETE_WAKEUPSCENE", IdParam = "SCENE_ID", XmlParam = "WAKEUP_XML",
        Added = id => null, Refused = reason => null,
        AddedTold = scene => new XElement("wakeup_added", scene),
        DeletedTold = scene => new XElement("wakeup_deleted", scene.Element("sceneid")),
      },
      // 147 galberex, push notification templates: the pages take <template_added>, <template_modified> (each
      // with the <template>), <template_deleted><templateid>, <add_template_failed> and <modify_template_failed>.
      new AgentList
      {
        Agent = "galberex", List = "templates", Entry = "template", Id = "templateid", Name = "name",
        GetList = "GET_TEMPLATE_LIST", Get = "GET_TEMPLATE", Add = "ADD_TEMPLATE", Modify = "MODIFY_TEMPLATE", Delete = "DELETE_TEMPLATE",
        IdParam = "TEMPLATE_ID", XmlParam = "TEMPLATE_XML",
        Added = id => new XElement("templateid", id), Refused = reason => null,
        AddedTold = template => new XElement("template_added", template),
        ModifiedTold = template => new XElement("template_modified", template),
        DeletedTold = template => new XElement("template_deleted", template.Element("templateid")),
        RefusedTold = (command, reason) => command == "DELETE_TEMPLATE" ? null
          : new XElement(command == "ADD_TEMPLATE" ? "add_template_failed" : "modify_template_failed", reason),
      },
      // 199 fenbenex, media scenes: ADD_SCENE reads <sceneid> (<sceneid>0</sceneid>: the name is in use); the
      // pages read the list again after each change.
      new AgentList
      {
        Agent = "fenbenex", List = "scenes", Entry = "scene", Id = "sceneid", Name = "name",
        GetList = "GET_SCENE_LIST", Get = "GET_SCENE", Add = "ADD_SCENE", Modify = "MODIFY_SCENE", Delete = "DELETE_SCENE",
        IdParam = "SCENE_ID", XmlParam = "SCENE_XML",
        Added = id => new XElement("sceneid", id), Refused = reason => new XElement("sceneid", 0),
      },
    };

    /// <summary>What agent commands raised, each an event name and its payload, until the dispatcher takes them.</summary>
    private readonly List<KeyValuePair<string, XElement[]>> _agentEvents = new List<KeyValuePair<string, XElement[]>>();

    /// <summary>The history agent's open queries: query id, the events found (newest first).</summary>
    private readonly Dictionary<string, List<XElement>> _historyQueries = new Dictionary<string, List<XElement>>();

    private int _nextHistoryQuery = 1;

    /// <summary>Takes the agents' own data out of a copy of items (the item tree clients get holds none).</summary>
    private static XElement WithoutAgentData(XElement items)
    {
      items.Descendants("agentdata").Remove();
      return items;
    }

    /// <summary>The events the last requests raised, to push to every client; the queue is emptied.</summary>
    public List<KeyValuePair<string, XElement[]>> TakeAgentEvents()
    {
      var events = new List<KeyValuePair<string, XElement[]>>(_agentEvents);
      _agentEvents.Clear();
      return events;
    }

    private void PushToAgent(XElement item, XElement data)
    {
      _agentEvents.Add(new KeyValuePair<string, XElement[]>("DataToUI",
        new[] { new XElement("iddevice", IdOf(item)), new XElement("data", data) }));
    }

    /// <summary>
    /// Answers a command to an agent that keeps data here; false leaves the command to the rule of
    /// every device (GET_X answers SET_X). A command to any other device is also written down in the
    /// history agent's history.
    /// </summary>
    private bool AgentAnswer(XElement item, string name, XElement command, out IEnumerable<XNode> answer)
    {
      answer = new XNode[0];
      if ((string)item.Element("type") != "9")
      {
        RecordHistory(item, name);
        return false;
      }
      string agent = ((string)item.Element("c4i") ?? "").Trim();
      XElement reply;
      AgentList list = AgentLists.FirstOrDefault(l => l.Agent == agent);
      if (list != null)
      {
        if (!ListCommand(item, list, name, command, out reply) && !(agent == "prirador" && AnnouncementPart(item, list, name, command, out reply)))
        {
          return false;
        }
      }
      else
      {
        switch (agent)
        {
          case "jalsalia": if (!AdvancedScene(item, name, command, out reply)) return false; break;
          case "zalrilio": if (!TimerCommand(item, name, command, out reply)) return false; break;
          case "cysaren": if (!HistoryQuery(item, name, command, out reply) && !HistoryProperties(item, name, command, out reply)) return false; break;
          case "minolin": if (!AccessSetting(item, name, command, out reply)) return false; break;
          case "dalletro": if (!MediaSessionsInfo(item, name, command, out reply)) return false; break;
          case "solvino": if (!Registration(name, out reply)) return false; break;
          case "selnevex_driverupdate": if (!DriverUpdate(item, name, command, out reply)) return false; break;
          case "valretro": if (!WmbPinCode(item, name, out reply)) return false; break;
          case "elsaren": if (!NavigatorDelay(item, name, command, out reply)) return false; break;
          case "belriro": if (!IdentityUser(item, name, command, out reply)) return false; break;
          case "evberia": if (!GuestService(item, name, command, out reply)) return false; break;
          case "calvilio": if (!IntercomCommand(item, name, command, out reply) && !GroupCommand(item, IntercomGroupLists.Single(g => g.Agent == agent), name, command, out reply)) return false; break;
          case "garrino": if (!GroupCommand(item, IntercomGroupLists.Single(g => g.Agent == agent), name, command, out reply)) return false; break;
          case "selnevex_macros": if (!MacroCommand(item, name, command, out reply)) return false; break;
          case "selnevex_rhapsody": if (!RhapsodyAccount(item, name, command, out reply)) return false; break;
          case "cybetec": if (!SnmpCommand(item, name, command, out reply)) return false; break;
          default: return false;
        }
      }
      if (reply != null)
      {
        answer = new XNode[] { reply };
      }
      return true;
    }

    // ---- Params and entries ----

    private static XElement ParamOf(XElement command, string name) =>
      command.Element("params")?.Elements("param").FirstOrDefault(p => ((string)p.Element("name") ?? "").Trim() == name);

    private static XElement Holder(XElement param)
    {
      XElement value = param.Element("value");
      return value?.Element("static") ?? value ?? param;
    }

    /// <summary>A param's text; null when missing and optional.</summary>
    private static string Arg(XElement command, string name, bool optional = false)
    {
      XElement param = ParamOf(command, name);
      if (param == null)
      {
        return optional ? null : throw new DirectorException("missing parameter " + name);
      }
      return Holder(param).Value.Trim();
    }

    private static int IntArg(XElement command, string name)
    {
      string text = Arg(command, name);
      if (!double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
      {
        throw new DirectorException("parameter " + name + " is not a number: " + text);
      }
      return (int)value;
    }

    /// <summary>An XML param: its element, sent as child elements or as escaped text.</summary>
    private static XElement XmlArg(XElement command, string name)
    {
      XElement param = ParamOf(command, name) ?? throw new DirectorException("missing parameter " + name);
      XElement holder = Holder(param);
      XElement child = holder.Elements().FirstOrDefault();
      if (child != null)
      {
        return new XElement(child);
      }
      try
      {
        return XElement.Parse(holder.Value.Trim());
      }
      catch (XmlException)
      {
        throw new DirectorException("parameter " + name + " holds no XML");
      }
    }

    /// <summary>A section of the agent's data (item/agentdata/name), made empty when missing.</summary>
    private XElement AgentData(XElement item, string name)
    {
      XElement data = Child(item, "agentdata");
      XElement section = data.Element(name);
      if (section == null)
      {
        section = new XElement(name);
        data.Add(section);
        Changed = true;
      }
      return section;
    }

    private static string Field(XElement entry, string name) =>
      name.StartsWith("@", StringComparison.Ordinal) ? (string)entry.Attribute(name.Substring(1)) : (string)entry.Element(name);

    private static void SetField(XElement entry, string name, object value)
    {
      if (name.StartsWith("@", StringComparison.Ordinal))
      {
        entry.SetAttributeValue(name.Substring(1), value);
      }
      else
      {
        entry.SetElementValue(name, value);
      }
    }

    private static XElement Entry(XElement list, string idName, int id) =>
      id == 0 ? null : list.Elements().FirstOrDefault(e => ToInt(Field(e, idName)) == id);

    /// <summary>The list's next id: one above the highest it holds (ids of removed entries may come back).</summary>
    private static int NextId(XElement list, string idName) =>
      list.Elements().Select(e => ToInt(Field(e, idName))).DefaultIfEmpty(0).Max() + 1;

    /// <summary>Another entry of the list has the entry's name (lists without names: never).</summary>
    private static bool NameInUse(XElement list, string nameField, XElement entry, XElement except) =>
      nameField != null && list.Elements().Any(e => e != except && (Field(e, nameField) ?? "").Trim() == (Field(entry, nameField) ?? "").Trim());

    // ---- Lists of whole entries (153 obvevel, 110 zendatro, 196 prirador) ----

    private bool ListCommand(XElement item, AgentList spec, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement list = AgentData(item, spec.List);
      if (name == spec.GetList)
      {
        reply = new XElement(list);
      }
      else if (name == spec.Get)
      {
        reply = Copy(Entry(list, spec.Id, IntArg(command, spec.IdParam)));
      }
      else if (name == spec.Add)
      {
        XElement entry = XmlArg(command, spec.XmlParam);
        if (entry.Name.LocalName != spec.Entry)
        {
          reply = Refuse(item, spec, name, "not a " + spec.Entry);
        }
        else if (NameInUse(list, spec.Name, entry, null))
        {
          reply = Refuse(item, spec, name, "The name " + Field(entry, spec.Name) + " is in use.");
        }
        else
        {
          int id = NextId(list, spec.Id);
          SetField(entry, spec.Id, id);
          list.Add(entry);
          Changed = true;
          reply = spec.Added(id);
          Tell(item, spec.AddedTold?.Invoke(entry));
        }
      }
      else if (name == spec.Modify)
      {
        XElement entry = XmlArg(command, spec.XmlParam);
        int id = ToInt(Arg(command, spec.IdParam, true) ?? Field(entry, spec.Id));
        XElement old = Entry(list, spec.Id, id);
        if (old == null || entry.Name.LocalName != spec.Entry)
        {
          reply = Refuse(item, spec, name, "There is no " + spec.Entry + " " + id + ".");
        }
        else if (NameInUse(list, spec.Name, entry, old))
        {
          reply = Refuse(item, spec, name, "The name " + Field(entry, spec.Name) + " is in use.");
        }
        else
        {
          SetField(entry, spec.Id, id);
          old.ReplaceWith(entry);
          Changed = true;
          reply = spec.Done();
          Tell(item, spec.ModifiedTold?.Invoke(entry));
        }
      }
      else if (name == spec.Delete)
      {
        int id = IntArg(command, spec.IdParam);
        XElement old = Entry(list, spec.Id, id);
        if (old == null)
        {
          reply = Refuse(item, spec, name, "There is no " + spec.Entry + " " + id + ".");
        }
        else
        {
          old.Remove();
          Changed = true;
          reply = spec.Done();
          Tell(item, spec.DeletedTold?.Invoke(old));
        }
      }
      else
      {
        return false;
      }
      return true;
    }

    /// <summary>Tells the agent's pages what a command did, when the agent tells them anything (data not null).</summary>
    private void Tell(XElement item, XElement data)
    {
      if (data != null)
      {
        PushToAgent(item, data);
      }
    }

    /// <summary>The answer to a refused command, after telling the agent's pages when the agent does.</summary>
    private XElement Refuse(XElement item, AgentList spec, string name, string reason)
    {
      Tell(item, spec.RefusedTold?.Invoke(name, reason));
      return spec.Refused(reason);
    }

    /// <summary>
    /// 196 prirador: the rooms and navigators of an announcement (add_room, modify_room, remove_room,
    /// add_navigator, remove_navigator), each kept under the announcement by its id attribute.
    /// </summary>
    private bool AnnouncementPart(XElement item, AgentList spec, string name, XElement command, out XElement reply)
    {
      reply = null;
      string part;
      switch (name)
      {
        case "add_room": case "modify_room": case "remove_room": part = "room"; break;
        case "add_navigator": case "remove_navigator": part = "navigator"; break;
        default: return false;
      }
      int id = IntArg(command, "id");
      XElement announcement = Entry(AgentData(item, spec.List), spec.Id, id);
      if (announcement == null)
      {
        reply = new XElement("fail", "There is no announcement " + id + ".");
        return true;
      }
      XElement parts = Child(announcement, part + "s");
      if (name.StartsWith("remove_", StringComparison.Ordinal))
      {
        int partId = IntArg(command, part + "_id");
        XElement old = Entry(parts, "@id", partId);
        if (old == null)
        {
          reply = new XElement("fail", "The announcement has no " + part + " " + partId + ".");
          return true;
        }
        old.Remove();
      }
      else
      {
        XElement entry = XmlArg(command, part);
        XElement old = Entry(parts, "@id", ToInt(Field(entry, "@id")));
        if (name.StartsWith("modify_", StringComparison.Ordinal) && old == null)
        {
          reply = new XElement("fail", "The announcement has no " + part + " " + Field(entry, "@id") + ".");
          return true;
        }
        if (old != null)
        {
          old.ReplaceWith(entry);
        }
        else
        {
          parts.Add(entry);
        }
      }
      Changed = true;
      reply = new XElement("success");
      return true;
    }

    // ---- 137 jalsalia: advanced lighting scenes ----

    private const int NO_SCENE = 65535;

    /// <summary>
    /// The scenes are kept whole (&lt;AdvScene&gt;, as GET_SCENE answers); GET_SCENE_LIST answers
    /// their ids and names. A new scene is told to the agent with &lt;adv_scene_added&gt;, a deleted one
    /// with &lt;adv_scene_delete&gt;, as its list learns of them.
    /// </summary>
    private bool AdvancedScene(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement scenes = AgentData(item, "scenes");
      switch (name)
      {
        case "GET_SCENE_LIST":
          reply = new XElement("scenes", scenes.Elements("AdvScene").Select(s =>
            new XElement("scene_info", new XElement(s.Element("scene_id")), new XElement(s.Element("name")))));
          return true;
        case "GET_SCENE":
          reply = Copy(Entry(scenes, "scene_id", IntArg(command, "SCENE_ID")));
          return true;
        case "NEW_SCENE":
        case "DUPLICATE_SCENE":
        {
          string sceneName = Arg(command, "name");
          XElement source = name == "DUPLICATE_SCENE" ? Entry(scenes, "scene_id", IntArg(command, "SCENE_ID")) : null;
          int id = NextId(scenes, "scene_id");
          if (sceneName.Length == 0 || NameInUse(scenes, "name", new XElement("AdvScene", new XElement("name", sceneName)), null))
          {
            reply = new XElement("failure", "Name in use");
            return true;
          }
          if (id >= NO_SCENE)
          {
            reply = new XElement("failure", "No more scene IDs available");
            return true;
          }
          if (name == "DUPLICATE_SCENE" && source == null)
          {
            reply = new XElement("failure", "No such scene");
            return true;
          }
          XElement scene = source != null ? new XElement(source) : new XElement("AdvScene",
            new XElement("scene_id"), new XElement("name"), new XElement("is_active", "false"), new XElement("toggle_id", NO_SCENE),
            new XElement("track_mode", 0), new XElement("hold_rate_up", 2000), new XElement("hold_rate_down", 2000),
            new XElement("active_color", "0000ff"), new XElement("inactive_color", "000000"), new XElement("all_members"));
          scene.SetElementValue("scene_id", id);
          scene.SetElementValue("name", sceneName);
          scene.SetElementValue("is_active", "false");
          scene.SetElementValue("toggle_id", NO_SCENE);
          scenes.Add(scene);
          Changed = true;
          reply = source != null ? new XElement(scene) : new XElement("scene_id", id);
          PushToAgent(item, new XElement("adv_scene_added", id));
          return true;
        }
        case "DELETE_SCENE":
        {
          int id = IntArg(command, "SCENE_ID");
          XElement scene = Entry(scenes, "scene_id", id);
          if (scene == null)
          {
            reply = new XElement("failure", "No such scene");
            return true;
          }
          scene.Remove();
          Changed = true;
          reply = new XElement("success");
          PushToAgent(item, new XElement("adv_scene_delete", id));
          return true;
        }
        case "EDIT_SCENE":
        case "ADD_MEMBERS":
        case "DELETE_MEMBER":
        case "EDIT_MEMBER":
        case "ADD_ELEMENT":
        case "DELETE_ELEMENT":
        case "EDIT_ELEMENT":
        {
          XElement scene = Entry(scenes, "scene_id", IntArg(command, "SCENE_ID"));
          reply = scene == null ? new XElement("failure", "No such scene")
            : name == "EDIT_SCENE" ? EditAdvancedScene(item, scenes, scene, command)
            : name == "ADD_MEMBERS" ? AddSceneMembers(item, scene, command)
            : SceneMemberCommand(item, scene, name, command);
          Changed = true;
          return true;
        }
        default:
          return false;
      }
    }

    /// <summary>What EDIT_MEMBER sets, as the member keeps it.</summary>
    private static readonly string[] SceneMemberSettings = { "track_level_tracking", "track_level", "track_color_tracking",
      "track_color_mode", "track_color_x", "track_color_y", "flash", "ignore_ramp" };

    /// <summary>What EDIT_ELEMENT sets (the element keeps level_preset_id as levelPresetID).</summary>
    private static readonly string[] SceneElementSettings = { "delay", "level_rate", "level", "level_enabled", "level_preset_id",
      "color_enabled", "color_rate", "color_preset_id", "color_preset_origin", "color_x", "color_y", "color_mode" };

    /// <summary>The element of a new member, and the one ADD_ELEMENT adds: at once, full level, no colour.</summary>
    private static XElement NewSceneElement() => new XElement("element", new XElement("delay", 0), new XElement("levelRate", 0),
      new XElement("level", 100), new XElement("levelEnabled", "true"), new XElement("colorEnabled", "false"));

    private static XElement SceneMemberOf(XElement scene, int deviceId) =>
      Child(scene, "all_members").Elements("AdvSceneMember").FirstOrDefault(m => ToInt((string)m.Element("device_id")) == deviceId);

    /// <summary>
    /// EDIT_SCENE sets one thing: RENAME (tells the agent &lt;scene_name_change&gt;), TOGGLE_ID, HOLD_RATE_UP,
    /// HOLD_RATE_DOWN, TRACK_MODE, ACTIVE_COLOR or INACTIVE_COLOR of BUTTON_ID (0 top, 1 bottom, 2 toggle;
    /// the scene's one pair of colours becomes a pair per button), or USE_CURRENT_LEVELS / USE_CURRENT_COLORS:
    /// each member's last element takes the level (SET_LEVEL, SET_BRIGHTNESS_TARGET) or the x/y colour
    /// (SET_COLOR_TARGET) its device was last sent.
    /// </summary>
    private XElement EditAdvancedScene(XElement item, XElement scenes, XElement scene, XElement command)
    {
      string rename = Arg(command, "RENAME", true);
      if (rename != null)
      {
        if (rename.Length == 0 || NameInUse(scenes, "name", new XElement("AdvScene", new XElement("name", rename)), scene))
        {
          return new XElement("failure", "Name in use");
        }
        scene.SetElementValue("name", rename);
        PushToAgent(item, new XElement("scene_name_change", new XElement(scene.Element("scene_id")), new XElement("name", rename)));
        return new XElement("success");
      }
      string setting = new[] { "TOGGLE_ID", "HOLD_RATE_UP", "HOLD_RATE_DOWN", "TRACK_MODE" }.FirstOrDefault(s => ParamOf(command, s) != null);
      if (setting != null)
      {
        scene.SetElementValue(setting.ToLowerInvariant(), IntArg(command, setting));
        return new XElement("success");
      }
      string kind = new[] { "active", "inactive" }.FirstOrDefault(k => ParamOf(command, k.ToUpperInvariant() + "_COLOR") != null);
      if (kind != null)
      {
        string[] buttons = { "top", "btm", "toggle" };
        int button = IntArg(command, "BUTTON_ID");
        if (button < 0 || button >= buttons.Length)
        {
          return new XElement("failure", "No such button");
        }
        if (scene.Element("active_color") != null)
        {
          foreach (string b in buttons)
          {
            scene.SetElementValue(b + "_active_color", (string)scene.Element("active_color"));
            scene.SetElementValue(b + "_inactive_color", (string)scene.Element("inactive_color"));
          }
          scene.Elements().Where(e => e.Name == "active_color" || e.Name == "inactive_color").Remove();
        }
        scene.SetElementValue(buttons[button] + "_" + kind + "_color", Arg(command, kind.ToUpperInvariant() + "_COLOR"));
        return new XElement("success");
      }
      bool levels = IsTrue(Arg(command, "USE_CURRENT_LEVELS", true));
      if (!levels && !IsTrue(Arg(command, "USE_CURRENT_COLORS", true)))
      {
        return new XElement("failure", "Nothing to edit");
      }
      foreach (XElement member in Child(scene, "all_members").Elements("AdvSceneMember"))
      {
        XElement element = member.Element("all_elements")?.Elements("element").LastOrDefault();
        XElement device = TryItem(ToInt((string)member.Element("device_id")));
        Func<string, string, XElement> sent = (set, param) => device?.Element("state")?.Elements("command")
          .Where(c => (string)c.Attribute("name") == set).Select(c => c.Elements().First()).FirstOrDefault(c => ParamOf(c, param) != null);
        XElement level = sent("SET_LEVEL", "LEVEL") ?? sent("SET_BRIGHTNESS_TARGET", "LIGHT_BRIGHTNESS_TARGET_LEVEL");
        XElement color = sent("SET_COLOR_TARGET", "LIGHT_COLOR_TARGET_Y");
        if (element != null && levels && level != null)
        {
          element.SetElementValue("level", IntArg(level, ParamOf(level, "LEVEL") != null ? "LEVEL" : "LIGHT_BRIGHTNESS_TARGET_LEVEL"));
          element.SetElementValue("levelEnabled", "true");
        }
        else if (element != null && !levels && color != null && ParamOf(color, "LIGHT_COLOR_TARGET_X") != null)
        {
          element.SetElementValue("colorX", Arg(color, "LIGHT_COLOR_TARGET_X"));
          element.SetElementValue("colorY", Arg(color, "LIGHT_COLOR_TARGET_Y"));
          element.SetElementValue("colorMode", 0);
          element.SetElementValue("colorEnabled", "true");
        }
      }
      return new XElement("success");
    }

    /// <summary>
    /// ADD_MEMBERS: SCENE_ID, members (&lt;MEMBER_ID&gt; device ids). Each device not yet in the scene becomes a
    /// member with one element (tells the agent &lt;added_members&gt;); the answer is &lt;success/&gt;, or the ids that
    /// are no device or already members under &lt;failure&gt;.
    /// </summary>
    private XElement AddSceneMembers(XElement item, XElement scene, XElement command)
    {
      XElement holder = Holder(ParamOf(command, "members") ?? throw new DirectorException("missing parameter members"));
      IEnumerable<XElement> ids = holder.Elements().Any() ? holder.Elements() : XElement.Parse("<members>" + holder.Value + "</members>").Elements();
      var added = new XElement("added_members", new XElement("SCENE_ID", (string)scene.Element("scene_id")));
      var failed = new XElement("failure");
      foreach (XElement id in ids.ToList())
      {
        int deviceId = ToInt(id.Value);
        string type = (string)TryItem(deviceId)?.Element("type");
        if ((type != "5" && type != "7") || SceneMemberOf(scene, deviceId) != null)
        {
          failed.Add(new XElement(id));
          continue;
        }
        Child(scene, "all_members").Add(new XElement("AdvSceneMember", new XElement("device_id", deviceId),
          new XElement("track_level_tracking", 4), new XElement("track_level", 100), new XElement("track_color_tracking", 0),
          new XElement("track_color_mode", 0), new XElement("track_color_x", 0.3), new XElement("track_color_y", 0.3),
          new XElement("flash", "false"), new XElement("ignore_ramp", "false"), new XElement("all_elements", NewSceneElement())));
        added.Add(new XElement("MEMBER_ID", deviceId));
      }
      if (added.Elements("MEMBER_ID").Any())
      {
        PushToAgent(item, added);
      }
      return failed.HasElements ? failed : new XElement("success");
    }

    /// <summary>
    /// A member's commands, SCENE_ID and MEMBER_ID (its device id): DELETE_MEMBER (tells the agent
    /// &lt;deleted_members&gt;), EDIT_MEMBER (one of SceneMemberSettings), ADD_ELEMENT (answers the new &lt;element&gt;,
    /// tells &lt;added_elements&gt;), and with ELEMENT_ID (the element's place, from 0) DELETE_ELEMENT (tells
    /// &lt;modified_element_list&gt;, the member's elements now) and EDIT_ELEMENT (SceneElementSettings).
    /// </summary>
    private XElement SceneMemberCommand(XElement item, XElement scene, string name, XElement command)
    {
      int memberId = IntArg(command, "MEMBER_ID");
      XElement ids = new XElement("ids", new XElement("SCENE_ID", (string)scene.Element("scene_id")), new XElement("MEMBER_ID", memberId));
      XElement member = SceneMemberOf(scene, memberId);
      if (member == null)
      {
        return new XElement("failure", "No such member");
      }
      XElement elements = Child(member, "all_elements");
      switch (name)
      {
        case "DELETE_MEMBER":
          member.Remove();
          PushToAgent(item, new XElement("deleted_members", ids.Elements()));
          return new XElement("success");
        case "ADD_ELEMENT":
          elements.Add(NewSceneElement());
          PushToAgent(item, new XElement("added_elements", ids.Elements(), NewSceneElement()));
          return NewSceneElement();
      }
      XElement target = member;
      string[] settings = SceneMemberSettings;
      if (name != "EDIT_MEMBER")
      {
        target = elements.Elements("element").ElementAtOrDefault(IntArg(command, "ELEMENT_ID"));
        settings = SceneElementSettings;
        if (target == null)
        {
          return new XElement("failure", "No such element");
        }
        if (name == "DELETE_ELEMENT")
        {
          target.Remove();
          PushToAgent(item, new XElement("modified_element_list", ids.Elements(), new XElement(elements)));
          return new XElement("success");
        }
      }
      List<XElement> values = command.Element("params").Elements("param")
        .Where(p => !new[] { "SCENE_ID", "MEMBER_ID", "ELEMENT_ID" }.Contains(((string)p.Element("name") ?? "").Trim())).ToList();
      string unknown = values.Select(p => ((string)p.Element("name")).Trim()).FirstOrDefault(n => !settings.Contains(n));
      if (values.Count == 0 || unknown != null)
      {
        return new XElement("failure", values.Count == 0 ? "Nothing to edit" : "Unknown setting " + unknown);
      }
      foreach (XElement value in values)
      {
        string setting = ((string)value.Element("name")).Trim();
        if (target != member)
        {
          // level_preset_id is kept as levelPresetID, color_x as colorX.
          string[] words = setting.Split('_');
          setting = words[0] + string.Concat(words.Skip(1).Select(w => w == "id" ? "ID" : char.ToUpperInvariant(w[0]) + w.Substring(1)));
        }
        target.SetElementValue(setting, Holder(value).Value.Trim());
      }
      return new XElement("success");
    }

    // ---- 171 zalrilio: timers ----

    /// <summary>Milliseconds since 1970 (UTC), as the timers and the history count time.</summary>
    private static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

    /// <summary>
    /// Timers: &lt;timer id name timeval repeating status expired paused_remaining/&gt; (status 1:
    /// running), with the time it last started (started, ms). The stand-in pushes no expiry: a
    /// running timer that is not repeating reads as expired (status 0, expired 1) once its time is
    /// up. Each start, stop, reset, pause and resume tells the agent &lt;event id offset/&gt;.
    /// </summary>
    private bool TimerCommand(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement timers = AgentData(item, "timers");
      if (name == "GetTimers")
      {
        foreach (XElement t in timers.Elements("timer").Where(t => (string)t.Attribute("status") == "1" && (string)t.Attribute("repeating") != "1"))
        {
          if (Now - ToInt64((string)t.Attribute("started")) >= ToInt((string)t.Attribute("timeval")))
          {
            t.SetAttributeValue("status", 0);
            t.SetAttributeValue("expired", 1);
            Changed = true;
          }
        }
        reply = new XElement(timers);
        return true;
      }
      if (name == "AddTimer")
      {
        int id = NextId(timers, "@id");
        timers.Add(new XElement("timer", new XAttribute("id", id), new XAttribute("name", Arg(command, "name")),
          new XAttribute("timeval", IntArg(command, "timeval")), new XAttribute("repeating", IntArg(command, "repeating") != 0 ? 1 : 0),
          new XAttribute("status", 0), new XAttribute("expired", 0), new XAttribute("paused_remaining", 0)));
        Changed = true;
        reply = new XElement("id", id);
        return true;
      }
      int offset;
      switch (name)
      {
        case "DeleteTimer": case "ModifyTimer": offset = 0; break;
        case "StartTimer": case "RestartTimer": offset = 200000; break;
        case "StopTimer": offset = 300000; break;
        case "ResetTimer": offset = 400000; break;
        case "PauseTimer": offset = 500000; break;
        case "ResumeTimer": offset = 600000; break;
        default: return false;
      }
      int timerId = IntArg(command, "id");
      XElement timer = Entry(timers, "@id", timerId) ?? throw new DirectorException("no timer " + timerId);
      int interval = ToInt((string)timer.Attribute("timeval"));
      switch (name)
      {
        case "DeleteTimer":
          timer.Remove();
          break;
        case "ModifyTimer":
          foreach (string attribute in new[] { "name", "timeval", "repeating" })
          {
            string value = Arg(command, attribute, true);
            if (value != null)
            {
              timer.SetAttributeValue(attribute, attribute == "name" ? value : IntArg(command, attribute).ToString());
            }
          }
          break;
        case "StartTimer":
        case "RestartTimer":
        case "ResetTimer":
          if (name != "ResetTimer" || (string)timer.Attribute("status") == "1")
          {
            timer.SetAttributeValue("status", 1);
            timer.SetAttributeValue("started", Now);
          }
          timer.SetAttributeValue("expired", 0);
          timer.SetAttributeValue("paused_remaining", 0);
          break;
        case "StopTimer":
          timer.SetAttributeValue("status", 0);
          timer.SetAttributeValue("paused_remaining", 0);
          break;
        case "PauseTimer":
          if ((string)timer.Attribute("status") == "1")
          {
            long elapsed = Now - ToInt64((string)timer.Attribute("started"));
            timer.SetAttributeValue("status", 0);
            timer.SetAttributeValue("paused_remaining", Math.Max(0, interval - (interval > 0 ? elapsed % interval : 0)));
          }
          break;
        case "ResumeTimer":
          int remaining = ToInt((string)timer.Attribute("paused_remaining"));
          if ((string)timer.Attribute("status") != "1" && remaining > 0)
          {
            timer.SetAttributeValue("status", 1);
            timer.SetAttributeValue("started", Now - (interval - remaining));
            timer.SetAttributeValue("paused_remaining", 0);
          }
          break;
      }
      Changed = true;
      if (offset != 0)
      {
        PushToAgent(item, new XElement("event", new XAttribute("id", timerId), new XAttribute("offset", offset)));
      }
      return true;
    }

    private static long ToInt64(string text) => long.TryParse((text ?? "").Trim(), out long value) ? value : 0;

    // ---- 063 cysaren: history ----

    /// <summary>
    /// Writes a command a device got into the history agent's history (when the project has one):
    /// the time (ms since 1970, UTC), severity Info, the device's name, its category and
    /// subcategory from the agent's device list (GET_DEVICES; else Devices and its driver), and the
    /// command as the type. Events beyond the agent's storage_max_records (the oldest) or older than
    /// its storage_days (its &lt;history_properties&gt;) go.
    /// </summary>
    private void RecordHistory(XElement device, string command)
    {
      if (command.StartsWith("GET_", StringComparison.Ordinal))
      {
        return;
      }
      XElement agent = Section("systemitems").Descendants("item").FirstOrDefault(i =>
        (string)i.Element("type") == "9" && ((string)i.Element("c4i") ?? "").Trim() == "cysaren");
      if (agent == null)
      {
        return;
      }
      XElement state = Child(agent, "state");
      XElement known = state.Descendants("devices").Elements("device").FirstOrDefault(d => ToInt((string)d.Attribute("id")) == IdOf(device));
      XElement category = known?.Descendants("category").FirstOrDefault();
      XElement subcategory = category?.Descendants("subcategory").FirstOrDefault();
      string deviceName = (string)device.Element("name") ?? "";
      XElement history = AgentData(agent, "history");
      history.Add(new XElement("event",
        new XElement("time_stamp", Now), new XElement("severity", "Info"), new XElement("fully_qualified_name", deviceName),
        new XElement("description", deviceName + ": " + command),
        new XElement("category", (string)category?.Attribute("name") ?? "Devices"),
        new XElement("subcategory", (string)subcategory?.Attribute("name") ?? ((string)device.Element("c4i") ?? "").Replace(".c4i", "")),
        new XElement("type", command)));
      XElement properties = AgentData(agent, "history_properties");
      int max = ToInt((string)properties.Element("storage_max_records"));
      int days = ToInt((string)properties.Element("storage_days"));
      List<XElement> events = history.Elements("event").ToList();
      for (int i = 0; i < events.Count - 1; i++)
      {
        if ((max > 0 && i < events.Count - max) || (days > 0 && ToInt64((string)events[i].Element("time_stamp")) < Now - days * 86400000L))
        {
          events[i].Remove();
        }
      }
      Changed = true;
    }

    /// <summary>
    /// BEGIN_QUERY_EVENTS finds the history's events that match (newest first, at most the agent's
    /// max_result_set_size), answers the query's id and tells the agent &lt;result_set_ready&gt;;
    /// GET_NEXT_EVENTS answers a page of them, END_QUERY forgets the query; beyond the agent's
    /// max_concurrent_queries open queries the oldest is forgotten. BEGIN_TS is the later
    /// bound, END_TS the earlier one (0: none); SEVERITY lists severities joined by ':' (empty: all);
    /// the others match the event's fields, with * and ? as wildcards (empty: all).
    /// </summary>
    private bool HistoryQuery(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      switch (name)
      {
        case "BEGIN_QUERY_EVENTS":
        {
          long later = ToInt64(Arg(command, "BEGIN_TS", true)), earlier = ToInt64(Arg(command, "END_TS", true));
          string[] severities = (Arg(command, "SEVERITY", true) ?? "").Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
          var fields = new[] { "fully_qualified_name", "category", "subcategory", "type" };
          var patterns = new[] { "FULLY_QUALIFIED_NAME", "CATEGORY", "SUBCATEGORY", "TYPE" }.Select(p => Arg(command, p, true) ?? "").ToArray();
          XElement properties = AgentData(item, "history_properties");
          int max = ToInt((string)properties.Element("max_result_set_size"));
          List<XElement> found = AgentData(item, "history").Elements("event").Reverse().Where(e =>
          {
            long time = ToInt64((string)e.Element("time_stamp"));
            return (later == 0 || time <= later) && (earlier == 0 || time >= earlier)
              && (severities.Length == 0 || severities.Contains((string)e.Element("severity"), StringComparer.OrdinalIgnoreCase))
              && fields.Select((f, i) => Matches((string)e.Element(f) ?? "", patterns[i])).All(m => m);
          }).Take(max > 0 ? max : int.MaxValue).Select(e => new XElement(e)).ToList();
          for (int open = ToInt((string)properties.Element("max_concurrent_queries")); open > 0 && _historyQueries.Count >= open; )
          {
            _historyQueries.Remove(_historyQueries.Keys.OrderBy(ToInt).First());
          }
          string queryId = (_nextHistoryQuery++).ToString();
          _historyQueries[queryId] = found;
          reply = new XElement("begin_query_response", new XElement("query_id", queryId));
          PushToAgent(item, new XElement("result_set_ready", new XElement("query_id", queryId), new XElement("result_set_size", found.Count)));
          return true;
        }
        case "GET_NEXT_EVENTS":
        {
          string queryId = Arg(command, "QUERY_ID");
          if (!_historyQueries.TryGetValue(queryId, out List<XElement> found))
          {
            reply = new XElement("error_response", new XElement("error_code", 2), new XElement("error_message", "No query " + queryId));
            return true;
          }
          reply = new XElement("historical_events", found.Skip(Math.Max(0, IntArg(command, "OFFSET"))).Take(Math.Max(0, IntArg(command, "LENGTH")))
            .Select(e => new XElement(e)));
          return true;
        }
        case "END_QUERY":
          _historyQueries.Remove(Arg(command, "QUERY_ID"));
          return true;
        default:
          return false;
      }
    }

    private static bool Matches(string text, string pattern) =>
      pattern.Length == 0 || Regex.IsMatch(text, "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);

    // ---- 021 minolin: access settings per user ----

    /// <summary>
    /// Each user's settings (&lt;user name&gt; in &lt;access&gt;, the elements QUERY_CURRENT_SETTINGS
    /// answers); a user without settings of its own has those of &lt;defaults&gt;. SET_HIDE_DIGITS (hide),
    /// SET_IS_ACTIVE (is_active), SET_LOCK_SCREEN_TIMEOUT (Value: lock_timeout), SET_ACCESS_CODE (code)
    /// and SET_X (Value: x) change the user's.
    /// </summary>
    private bool AccessSetting(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      string setting, param;
      switch (name)
      {
        case "QUERY_CURRENT_SETTINGS":
        case "QUERY_ACCESS_CODE":
          XElement settings = AccessUser(item, Arg(command, "username"), false);
          reply = name == "QUERY_ACCESS_CODE"
            ? new XElement("access_code", (string)settings.Element("code") ?? "")
            : new XElement("settings", settings.Elements().Where(e => e.Name.LocalName != "code").Select(e => new XElement(e)));
          return true;
        case "SET_HIDE_DIGITS": setting = "hide_digits"; param = "hide"; break;
        case "SET_IS_ACTIVE": setting = "is_active"; param = "is_active"; break;
        case "SET_LOCK_SCREEN_TIMEOUT": setting = "lock_timeout"; param = "Value"; break;
        case "SET_ACCESS_CODE": setting = "code"; param = "code"; break;
        default:
          setting = name.StartsWith("SET_", StringComparison.Ordinal) ? name.Substring(4).ToLowerInvariant() : null;
          param = "Value";
          if (setting == null || AgentData(item, "access").Element("defaults")?.Element(setting) == null)
          {
            return false;
          }
          break;
      }
      AccessUser(item, Arg(command, "username"), true).SetElementValue(setting, Arg(command, param));
      Changed = true;
      return true;
    }

    private XElement AccessUser(XElement item, string user, bool own)
    {
      XElement access = AgentData(item, "access");
      XElement defaults = access.Element("defaults") ?? new XElement("defaults");
      XElement settings = access.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == user);
      if (settings == null)
      {
        settings = new XElement("user", new XAttribute("name", user), defaults.Elements().Select(e => new XElement(e)));
        if (!own)
        {
          return settings;
        }
        access.Add(settings);
      }
      return settings;
    }

    // ---- 047 dalletro: media sessions ----

    /// <summary>
    /// GET_AGENT_INFO answers &lt;media_sessions_agent_info&gt; (the upper volume threshold and its
    /// range); SET_UPPER_VOLUME_THRESHOLD keeps the value within the range and sets the agent's
    /// variable 1000 to it (event VariableModified).
    /// </summary>
    private bool MediaSessionsInfo(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement info = AgentData(item, "media_sessions_agent_info");
      if (name == "GET_AGENT_INFO")
      {
        reply = new XElement(info);
        return true;
      }
      if (name != "SET_UPPER_VOLUME_THRESHOLD")
      {
        return false;
      }
      int min = ToInt((string)info.Element("min_upper_volume_threshold"));
      int max = ToInt((string)info.Element("max_upper_volume_threshold"));
      int threshold = Math.Min(max, Math.Max(min, IntArg(command, "upper_volume_threshold")));
      info.SetElementValue("upper_volume_threshold", threshold);
      XElement variable = Section("variables").Elements("variable").FirstOrDefault(v =>
        ToInt((string)v.Element("deviceid")) == IdOf(item) && IdOf(v) == 1000);
      if (variable != null)
      {
        variable.SetElementValue("value", threshold);
        _agentEvents.Add(new KeyValuePair<string, XElement[]>("VariableModified", new[] { new XElement(variable) }));
      }
      Changed = true;
      return true;
    }

    // ---- 076 solvino: controller registration ----

    /// <summary>
    /// Registering the controller needs the online dealer account service, which the stand-in never
    /// reaches: CheckIn, GenerateCert and RemoveCert fail (&lt;fail&gt;) and no certificate is issued.
    /// </summary>
    private static bool Registration(string name, out XElement reply)
    {
      reply = null;
      if (name != "CheckIn" && name != "GenerateCert" && name != "RemoveCert")
      {
        return false;
      }
      reply = new XElement("fail", "The account service cannot be reached.");
      return true;
    }

    // ---- 063 cysaren: the history's settings ----

    /// <summary>
    /// An agent's settings element (item/agentdata/section), which the command get answers; each of
    /// sets gives its setting the value it makes of the command.
    /// </summary>
    private bool SettingsCommand(XElement item, string section, string get, string name, XElement command, out XElement reply,
      params (string Command, string Setting, Func<XElement, object> Value)[] sets)
    {
      reply = null;
      XElement settings = AgentData(item, section);
      if (name == get)
      {
        reply = new XElement(settings);
        return true;
      }
      var set = sets.FirstOrDefault(s => s.Command == name);
      if (set.Command == null)
      {
        return false;
      }
      settings.SetElementValue(set.Setting, set.Value(command));
      Changed = true;
      return true;
    }

    /// <summary>
    /// The history's one &lt;history_properties&gt; (storage_days, storage_max_records, max_result_set_size,
    /// max_concurrent_queries, record_system_events), which GET_PROPERTIES answers, the history and its
    /// queries keep to, and SET_STORAGE_DAYS, SET_STORAGE_MAX_RECORDS, SET_MAX_CONCURRENT_QUERIES (COUNT),
    /// SET_MAX_RESULT_SIZE (SIZE) and SET_RECORD_SYSTEM_EVENTS (RECORD_EVENTS) change.
    /// </summary>
    private bool HistoryProperties(XElement item, string name, XElement command, out XElement reply) =>
      SettingsCommand(item, "history_properties", "GET_PROPERTIES", name, command, out reply,
        ("SET_STORAGE_DAYS", "storage_days", c => Math.Max(0, IntArg(c, "COUNT"))),
        ("SET_STORAGE_MAX_RECORDS", "storage_max_records", c => Math.Max(0, IntArg(c, "COUNT"))),
        ("SET_MAX_RESULT_SIZE", "max_result_set_size", c => Math.Max(0, IntArg(c, "SIZE"))),
        ("SET_MAX_CONCURRENT_QUERIES", "max_concurrent_queries", c => Math.Max(0, IntArg(c, "COUNT"))),
        ("SET_RECORD_SYSTEM_EVENTS", "record_system_events", c => IsTrue(Arg(c, "RECORD_EVENTS")) ? "True" : "False"));

    // ---- 190 selnevex_driverupdate: automatic driver updates ----

    /// <summary>
    /// &lt;auto_update&gt;&lt;auto_update_enabled/&gt;&lt;exclude/&gt;&lt;/auto_update&gt;, which GET_STATE answers,
    /// SET_STATE (auto_update_enabled) and SET_EXCLUDE (exclude: the file names left out, comma separated)
    /// change. GET_SETUP answers the driver files of the project's devices and of its agents, each once
    /// with its first item's name, model and manufacturer: &lt;setup&gt;&lt;drivers&gt;&lt;driver include&gt;&lt;filename/&gt;
    /// &lt;name/&gt;&lt;model/&gt;&lt;manufacturer/&gt;&lt;version/&gt;&lt;/driver&gt;...&lt;/drivers&gt;&lt;agents&gt;(the same)&lt;/agents&gt;&lt;/setup&gt;,
    /// include False for a file left out.
    /// </summary>
    private bool DriverUpdate(XElement item, string name, XElement command, out XElement reply)
    {
      if (name != "GET_SETUP")
      {
        return SettingsCommand(item, "auto_update", "GET_STATE", name, command, out reply,
          ("SET_STATE", "auto_update_enabled", c => IsTrue(Arg(c, "auto_update_enabled")) ? "true" : "false"),
          ("SET_EXCLUDE", "exclude", c => Arg(c, "exclude")));
      }
      var excluded = new HashSet<string>(((string)AgentData(item, "auto_update").Element("exclude") ?? "").Split(',').Select(f => f.Trim()), StringComparer.OrdinalIgnoreCase);
      Func<string, string[], XElement> files = (list, types) => new XElement(list, Section("systemitems").Descendants("item")
        .Where(i => types.Contains((string)i.Element("type")) && !string.IsNullOrWhiteSpace((string)i.Element("c4i")))
        .GroupBy(i => ((string)i.Element("c4i")).Trim(), StringComparer.OrdinalIgnoreCase)
        .Select(g => new XElement("driver", new XAttribute("include", excluded.Contains(g.Key) ? "False" : "True"),
          new XElement("filename", g.Key), new XElement("name", (string)g.First().Element("name")),
          new XElement("model", (string)g.First().Element("model")), new XElement("manufacturer", (string)g.First().Element("manufacturer")),
          new XElement("version"))));
      reply = new XElement("setup", files("drivers", new[] { "5", "6", "7", "10" }), files("agents", new[] { "9" }));
      return true;
    }

    // ---- 018 elsaren: the navigators' screen saver delays ----

    /// <summary>Hospitality: each navigator type's screen saver delay, in minutes.</summary>
    private bool NavigatorDelay(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      if (name != "GET_NAV_SCREENSAVER_DELAY" && name != "SET_NAV_SCREENSAVER_DELAY")
      {
        return false;
      }
      string type = Arg(command, "type");
      XElement delays = AgentData(item, "navigator_delays");
      XElement delay = delays.Elements("delay").FirstOrDefault(d => (string)d.Attribute("type") == type);
      if (name == "GET_NAV_SCREENSAVER_DELAY")
      {
        reply = Copy(delay);
        return true;
      }
      delay?.Remove();
      delays.Add(new XElement("delay", new XAttribute("type", type), Arg(command, "delay")));
      Changed = true;
      return true;
    }

    // ---- 100 valretro: the music bridges' PIN ----

    private static readonly Random PinCodes = new Random();

    /// <summary>
    /// The bridges (&lt;wmb_devices&gt;&lt;wmb_device&gt;...&lt;/wmb_devices&gt;, which GET_WMB_DEVICES answers) and the
    /// PIN they pair with, &lt;pin_code valid&gt;CODE&lt;/pin_code&gt; in the same element, as the view reads it from
    /// there; GET_PIN_CODE answers the PIN (nothing before the first). GENERATE_PIN_CODE makes a new
    /// six-digit PIN, valid; RESET_PIN_CODE makes it 000000, not valid; each tells the agent
    /// &lt;pin_code_changed&gt;&lt;pin_code/&gt;&lt;/pin_code_changed&gt;.
    /// </summary>
    private bool WmbPinCode(XElement item, string name, out XElement reply)
    {
      reply = null;
      XElement devices = AgentData(item, "wmb_devices");
      XElement pin = devices.Element("pin_code");
      string code = "000000";
      switch (name)
      {
        case "GET_WMB_DEVICES":
          reply = new XElement(devices);
          return true;
        case "GET_PIN_CODE":
          reply = Copy(pin);
          return true;
        case "GENERATE_PIN_CODE":
          while (code == "000000" || code == (string)pin)
          {
            code = PinCodes.Next(1000000).ToString("D6");
          }
          break;
        case "RESET_PIN_CODE":
          break;
        default:
          return false;
      }
      pin?.Remove();
      pin = new XElement("pin_code", new XAttribute("valid", name == "GENERATE_PIN_CODE" ? "True" : "False"), code);
      devices.AddFirst(pin);
      Changed = true;
      PushToAgent(item, new XElement("pin_code_changed", new XElement(pin)));
      return true;
    }

    // ---- 023 belriro: identity users ----

    /// <summary>
    /// Users &lt;user&gt;&lt;type/&gt;(0 portal, 1 stock, 2 local)&lt;username/&gt;&lt;display_name/&gt;&lt;password/&gt;&lt;/user&gt;:
    /// GET_USERS answers them without their passwords. ADD_USER (USERNAME, PASSWORD) adds a local user,
    /// UPDATE_USER (USERNAME, PASSWORD) sets a user's password, REMOVE_USER (USERNAME) removes one; each tells
    /// the agent &lt;user_added&gt; (the user), &lt;user_updated&gt; or &lt;user_removed&gt; (&lt;username/&gt;). An add
    /// of an empty name or one in use (without case) and a change of an unknown user fail the request.
    /// </summary>
    private bool IdentityUser(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement users = AgentData(item, "users");
      if (name == "GET_USERS")
      {
        reply = new XElement("users", users.Elements("user").Select(u => new XElement("user", u.Elements().Where(e => e.Name != "password"))));
        return true;
      }
      if (name != "ADD_USER" && name != "UPDATE_USER" && name != "REMOVE_USER")
      {
        return false;
      }
      string username = Arg(command, "USERNAME");
      XElement user = users.Elements("user").FirstOrDefault(u => string.Equals((string)u.Element("username"), username, StringComparison.OrdinalIgnoreCase));
      if (name == "ADD_USER")
      {
        if (user != null || username.Length == 0)
        {
          throw new DirectorException("The user name '" + username + "' is empty or in use.");
        }
        user = new XElement("user", new XElement("type", 2), new XElement("username", username), new XElement("display_name", username),
          new XElement("password", Arg(command, "PASSWORD")));
        users.Add(user);
        PushToAgent(item, new XElement("user_added", user.Elements().Where(e => e.Name != "password")));
      }
      else
      {
        if (user == null)
        {
          throw new DirectorException("There is no user " + username + ".");
        }
        if (name == "UPDATE_USER")
        {
          user.SetElementValue("password", Arg(command, "PASSWORD"));
        }
        else
        {
          user.Remove();
        }
        PushToAgent(item, new XElement(name == "UPDATE_USER" ? "user_updated" : "user_removed", new XElement(user.Element("username"))));
      }
      Changed = true;
      return true;
    }

    // ---- 122 evberia: guest services ----

    /// <summary>
    /// The services, in their order: &lt;guest_service id name description delay operarequest icon/&gt; and
    /// &lt;shortcut id shortcut_id/&gt;. GET_ALL_SERVICES answers them; ADD_SERVICE (name, description, icon,
    /// delay, operarequest; or type shortcut and shortcut_id) adds one, EDIT_SERVICE (guest_service or
    /// shortcut: the service by its id) replaces one, REMOVE_SERVICE (id) removes one; each tells the agent
    /// &lt;service_added&gt; or &lt;service_changed&gt; (the service) or &lt;service_removed&gt;&lt;id/&gt;.
    /// REORDER_SERVICES (order: the ids joined by ',') puts them in that order. An unknown service fails the request.
    /// </summary>
    private bool GuestService(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement services = AgentData(item, "services");
      switch (name)
      {
        case "GET_ALL_SERVICES":
          reply = new XElement(services);
          return true;
        case "ADD_SERVICE":
        {
          XElement service = Arg(command, "type", true) == "shortcut"
            ? new XElement("shortcut", new XAttribute("id", 0), new XAttribute("shortcut_id", IntArg(command, "shortcut_id")))
            : new XElement("guest_service", new XAttribute("id", 0), new[] { "name", "description", "delay", "operarequest", "icon" }.Select(a => new XAttribute(a, Arg(command, a))));
          service.SetAttributeValue("id", NextId(services, "@id"));
          services.Add(service);
          PushToAgent(item, new XElement("service_added", service));
          break;
        }
        case "EDIT_SERVICE":
        {
          XElement service = XmlArg(command, ParamOf(command, "guest_service") != null ? "guest_service" : "shortcut");
          int id = ToInt(Field(service, "@id"));
          (Entry(services, "@id", id) ?? throw new DirectorException("There is no service " + id + ".")).ReplaceWith(service);
          PushToAgent(item, new XElement("service_changed", service));
          break;
        }
        case "REMOVE_SERVICE":
        {
          int id = IntArg(command, "id");
          (Entry(services, "@id", id) ?? throw new DirectorException("There is no service " + id + ".")).Remove();
          PushToAgent(item, new XElement("service_removed", new XElement("id", id)));
          break;
        }
        case "REORDER_SERVICES":
          List<int> order = Arg(command, "order").Split(',').Select(ToInt).ToList();
          services.ReplaceNodes(services.Elements().OrderBy(e =>
          {
            int place = order.IndexOf(ToInt(Field(e, "@id")));
            return place >= 0 ? place : order.Count;
          }).ToList());
          break;
        default:
          return false;
      }
      Changed = true;
      return true;
    }

    // ---- 007 calvilio, 128 garrino: intercom groups ----

    /// <summary>An agent's intercom groups: &lt;groups&gt;&lt;group&gt;&lt;groupId/&gt;&lt;name/&gt;...&lt;devices/&gt;&lt;/group&gt;...&lt;/groups&gt;.</summary>
    private sealed class IntercomGroupList
    {
      public string Agent;
      /// <summary>The commands: the list, add (name), copy (groupId, name), delete (groupId), rename (groupId, name),
      /// the group's devices (xml; the group by MembersBy), its ring type (name, ringType).</summary>
      public string GetList, Add, Copy, Delete, Rename, Members, RingType;
      /// <summary>The param that names the group whose devices are set: groupId or name.</summary>
      public string MembersBy;
      /// <summary>A new group's elements after groupId and name (the devices last).</summary>
      public Func<XElement[]> Empty;
      /// <summary>The agent's pages are told &lt;GroupAdded/&gt;, &lt;GroupRemoved/&gt; and &lt;GroupChanged/&gt; (each with the &lt;groupId/&gt;).</summary>
      public bool Tells;
    }

    private static readonly IntercomGroupList[] IntercomGroupLists =
    {
      // 007 calvilio: the devices as <devices><idDevice>N</idDevice>...</devices>.
      new IntercomGroupList
      {
        Agent = "calvilio", GetList = "getGroupList", Add = "addGroup", Copy = "copyGroup", Delete = "deleteGroup",
        Members = "setGroupState", MembersBy = "groupId", Empty = () => new[] { new XElement("devices") }, Tells = true,
      },
      // 128 garrino: the devices as <devices><device><deviceId/><name/><room/>...</device>...</devices>.
      new IntercomGroupList
      {
        Agent = "garrino", GetList = "GET_GROUPS", Add = "CREATE_GROUP", Copy = "COPY_GROUP", Delete = "DELETE_GROUP",
        Rename = "RENAME_GROUP", Members = "SET_GROUP_DEVICES", RingType = "SET_GROUP_RING_TYPE", MembersBy = "name",
        Empty = () => new[] { new XElement("ringType", "RING_ALL"), new XElement("devices") },
      },
    };

    /// <summary>
    /// Intercom groups (group 0, All, stays): the list answers them; an add or copy answers the new
    /// &lt;groupId/&gt;, the other changes &lt;success/&gt;; a name in use (or empty) or an unknown group
    /// answers &lt;fail&gt;reason&lt;/fail&gt;. A set of the devices without xml empties them.
    /// </summary>
    private bool GroupCommand(XElement item, IntercomGroupList spec, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement groups = AgentData(item, "groups");
      Func<string, string, XElement> find = (field, value) => groups.Elements("group").FirstOrDefault(g => ((string)g.Element(field) ?? "").Trim() == value);
      if (name == spec.GetList)
      {
        reply = new XElement(groups);
        return true;
      }
      if (name != spec.Add && name != spec.Copy && name != spec.Delete && name != spec.Rename && name != spec.Members && name != spec.RingType)
      {
        return false;
      }
      string by = name == spec.Members ? spec.MembersBy : name == spec.RingType ? "name" : "groupId";
      XElement group = name == spec.Add ? null : find(by, by == "name" ? Arg(command, "name") : IntArg(command, "groupId").ToString());
      string newName = name == spec.Add || name == spec.Copy || name == spec.Rename ? Arg(command, "name") : null;
      if (name != spec.Add && group == null)
      {
        reply = new XElement("fail", "There is no group " + (by == "name" ? Arg(command, "name") : Arg(command, "groupId")) + ".");
        return true;
      }
      if (name == spec.Delete && ToInt((string)group.Element("groupId")) == 0)
      {
        reply = new XElement("fail", "The group " + (string)group.Element("name") + " cannot be deleted.");
        return true;
      }
      if (newName != null && (newName.Length == 0 || (find("name", newName) is XElement other && other != group)))
      {
        reply = new XElement("fail", "The name " + newName + " is in use.");
        return true;
      }
      string told = "GroupChanged";
      if (name == spec.Add || name == spec.Copy)
      {
        int id = NextId(groups, "groupId");
        XElement added = name == spec.Copy ? new XElement(group) : new XElement("group", new XElement("groupId"), new XElement("name"), spec.Empty());
        added.SetElementValue("groupId", id);
        added.SetElementValue("name", newName);
        groups.Add(added);
        group = added;
        reply = new XElement("groupId", id);
        told = "GroupAdded";
      }
      else if (name == spec.Delete)
      {
        group.Remove();
        told = "GroupRemoved";
      }
      else if (name == spec.Rename)
      {
        group.SetElementValue("name", newName);
      }
      else if (name == spec.RingType)
      {
        group.SetElementValue("ringType", Arg(command, "ringType"));
      }
      else
      {
        Child(group, "devices").ReplaceWith(ParamOf(command, "xml") != null ? XmlArg(command, "xml") : new XElement("devices"));
      }
      reply = reply ?? new XElement("success");
      Changed = true;
      if (spec.Tells)
      {
        PushToAgent(item, new XElement(told, new XElement(group.Element("groupId"))));
      }
      return true;
    }

    // ---- 007 calvilio: intercom devices, popup timeout and services ----

    /// <summary>
    /// The intercom agent's devices in their order, &lt;devices&gt;&lt;device&gt;&lt;idDevice/&gt;...&lt;/device&gt;...&lt;/devices&gt;,
    /// its popup &lt;timeout/&gt; and its &lt;services&gt;&lt;service&gt;&lt;name/&gt;&lt;host/&gt;&lt;username/&gt;&lt;password/&gt;&lt;/service&gt;...&lt;/services&gt;:
    /// getDeviceList, getPopupTimeout (nothing while none is set) and getServiceList answer them; setDeviceState (idDevice and the settings) and
    /// setDeviceOrder (xml, the ids in their new order; those left out go last) push &lt;DeviceChanged/&gt;;
    /// setPopupTimeout (timeout); editService (name, host, username, password; a new name adds the service) and
    /// removeService (name) push &lt;ServiceChanged/&gt;. A change answers &lt;success/&gt;, an unknown device or
    /// service &lt;fail&gt;reason&lt;/fail&gt;.
    /// </summary>
    private bool IntercomCommand(XElement item, string name, XElement command, out XElement reply)
    {
      reply = new XElement("success");
      string told = "DeviceChanged";
      switch (name)
      {
        case "getDeviceList": reply = new XElement(AgentData(item, "devices")); return true;
        case "getPopupTimeout":
          XElement timeout = AgentData(item, "timeout");
          reply = timeout.Value.Length > 0 ? new XElement(timeout) : null;
          return true;
        case "getServiceList": reply = new XElement(AgentData(item, "services")); return true;
        case "setPopupTimeout":
          AgentData(item, "timeout").Value = IntArg(command, "timeout").ToString();
          told = null;
          break;
        case "setDeviceState":
          XElement device = Entry(AgentData(item, "devices"), "idDevice", IntArg(command, "idDevice"));
          if (device == null)
          {
            reply = new XElement("fail", "There is no intercom device " + Arg(command, "idDevice") + ".");
            return true;
          }
          foreach (XElement param in command.Element("params").Elements("param"))
          {
            device.SetElementValue(((string)param.Element("name")).Trim(), Holder(param).Value.Trim());
          }
          break;
        case "setDeviceOrder":
          if (ParamOf(command, "xml") != null)
          {
            XElement devices = AgentData(item, "devices");
            List<int> order = XmlArg(command, "xml").Elements("idDevice").Select(id => ToInt(id.Value)).ToList();
            devices.ReplaceNodes(devices.Elements("device").OrderBy(d => order.IndexOf(ToInt((string)d.Element("idDevice"))) is int at && at >= 0 ? at : int.MaxValue).ToList());
          }
          break;
        case "editService":
        case "removeService":
          XElement services = AgentData(item, "services");
          string serviceName = Arg(command, "name");
          XElement service = services.Elements("service").FirstOrDefault(s => (string)s.Element("name") == serviceName);
          if (name == "removeService" && service == null)
          {
            reply = new XElement("fail", "There is no service " + serviceName + ".");
            return true;
          }
          if (name == "removeService")
          {
            service.Remove();
          }
          else
          {
            if (service == null)
            {
              services.Add(service = new XElement("service"));
            }
            foreach (string field in new[] { "name", "host", "username", "password" })
            {
              service.SetElementValue(field, Arg(command, field));
            }
          }
          told = "ServiceChanged";
          break;
        default:
          return false;
      }
      Changed = true;
      if (told != null)
      {
        PushToAgent(item, new XElement(told));
      }
      return true;
    }

    // ---- 069 selnevex_macros: macros ----

    /// <summary>The macros whose event runs now (EXECUTE_MACRO): a macro that executes itself runs once.</summary>
    private readonly HashSet<int> _runningMacros = new HashSet<int>();

    /// <summary>
    /// The macros, &lt;macros&gt;&lt;macro&gt;&lt;id/&gt;&lt;name/&gt;&lt;/macro&gt;...&lt;/macros&gt;, each the agent's event of
    /// its id: GET_MACROS answers them, ADD_MACRO (name) answers the new &lt;id&gt;, DELETE_MACRO (id)
    /// also removes its event's programming (a new macro may get the id again), EXECUTE_MACRO (id)
    /// runs its event's programming.
    /// </summary>
    private bool MacroCommand(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement macros = AgentData(item, "macros");
      switch (name)
      {
        case "GET_MACROS":
          reply = new XElement(macros);
          return true;
        case "ADD_MACRO":
          int id = NextId(macros, "id");
          macros.Add(new XElement("macro", new XElement("id", id), new XElement("name", Arg(command, "name"))));
          reply = new XElement("id", id);
          break;
        case "DELETE_MACRO":
          int deleted = IntArg(command, "id");
          Entry(macros, "id", deleted)?.Remove();
          if (EventCode(IdOf(item), deleted, false)?.Elements("codeitem").Any() == true)
          {
            RemoveCodeItem(0, IdOf(item), deleted);
            _agentEvents.Add(new KeyValuePair<string, XElement[]>("CodeItemRemoved",
              new[] { new XElement("id", 0), new XElement("deviceid", IdOf(item)), new XElement("eventid", deleted) }));
          }
          break;
        case "EXECUTE_MACRO":
          int run = IntArg(command, "id");
          if (Entry(macros, "id", run) != null && _runningMacros.Add(run))
          {
            try
            {
              foreach (KeyValuePair<int, XElement> sent in ExecuteEvent(IdOf(item), run))
              {
                PushToAgent(Item(sent.Key), sent.Value);
              }
            }
            finally
            {
              _runningMacros.Remove(run);
            }
          }
          return true;
        default:
          return false;
      }
      Changed = true;
      return true;
    }

    // ---- 185 selnevex_rhapsody: Rhapsody accounts ----

    /// <summary>
    /// The accounts, &lt;Accounts&gt;&lt;RAAccount&gt;&lt;AccountId/&gt;&lt;DisplayName/&gt;&lt;AccountName/&gt;
    /// &lt;AccountPassword/&gt;&lt;AccountFlags/&gt;&lt;AccountType/&gt;&lt;/RAAccount&gt;...&lt;/Accounts&gt;:
    /// GET_ACCOUNT_LIST answers them, GET_ACCOUNT (AccountId) the one; ADD_ACCOUNT (DisplayName),
    /// MODIFY_ACCOUNT (AccountId, DisplayName, AccountName, AccountPassword, AccountFlags) and
    /// DELETE_ACCOUNT (AccountId) answer its &lt;AccountId&gt;, 0 for a display name another account
    /// has or an unknown account.
    /// </summary>
    private bool RhapsodyAccount(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement accounts = AgentData(item, "Accounts");
      if (name == "GET_ACCOUNT_LIST")
      {
        reply = new XElement(accounts);
        return true;
      }
      if (name != "GET_ACCOUNT" && name != "ADD_ACCOUNT" && name != "MODIFY_ACCOUNT" && name != "DELETE_ACCOUNT")
      {
        return false;
      }
      XElement account = name == "ADD_ACCOUNT"
        ? new XElement("RAAccount", new XElement("AccountId", NextId(accounts, "AccountId")), new XElement("DisplayName", Arg(command, "DisplayName")),
            new XElement("AccountName", ""), new XElement("AccountPassword", ""), new XElement("AccountFlags", 0), new XElement("AccountType", 0))
        : Entry(accounts, "AccountId", IntArg(command, "AccountId"));
      if (name == "GET_ACCOUNT")
      {
        reply = Copy(account);
        return true;
      }
      XElement changed = Copy(account);
      if (name == "MODIFY_ACCOUNT")
      {
        foreach (string field in new[] { "DisplayName", "AccountName", "AccountPassword", "AccountFlags" })
        {
          changed?.SetElementValue(field, Arg(command, field));
        }
      }
      if (changed == null || (name != "DELETE_ACCOUNT" && NameInUse(accounts, "DisplayName", changed, account)))
      {
        reply = new XElement("AccountId", 0);
        return true;
      }
      if (name == "ADD_ACCOUNT")
      {
        accounts.Add(changed);
      }
      else if (name == "MODIFY_ACCOUNT")
      {
        account.ReplaceWith(changed);
      }
      else
      {
        account.Remove();
      }
      Changed = true;
      reply = new XElement(changed.Element("AccountId"));
      return true;
    }

    // ---- 065 cybetec: SNMP settings of the project's devices ----

    /// <summary>
    /// Each device in a room has SNMP settings: those a command set are kept in &lt;managedDevices&gt;,
    /// in the shape GetDeviceList answers (&lt;managedDevices&gt;&lt;device&gt;...&lt;deviceId/&gt;&lt;/device&gt;...),
    /// the others are the defaults. SetDeviceState (xml: the device's &lt;state&gt;) keeps them,
    /// AddManagedDevice and DeleteManagedDevice (deviceId) set snmpIsManagedDevice and tell the agent
    /// &lt;ManagedDeviceAdded&gt; or &lt;ManagedDeviceDeleted&gt;; these and RebootController, StopMasterAgent
    /// and StartMasterAgent (deviceId) answer &lt;Success /&gt;, &lt;Fail /&gt; for a device in no room.
    /// </summary>
    private bool SnmpCommand(XElement item, string name, XElement command, out XElement reply)
    {
      reply = null;
      XElement kept = AgentData(item, "managedDevices");
      List<XElement> devices = Section("systemitems").Descendants("item").Where(i => (string)i.Element("type") == "8")
        .SelectMany(room => room.Descendants("item")).Where(i => (string)i.Element("type") == "6" || (string)i.Element("type") == "7").ToList();
      Func<XElement, XElement> settings = device => kept.Elements("device").FirstOrDefault(d => ToInt((string)d.Element("deviceId")) == IdOf(device))
        ?? new XElement("device", new XElement("snmpIsManagedDevice", "False"), new XElement("snmpEnabledSetting", "False"),
          new XElement("snmpCommunityReadSetting", "public"), new XElement("snmpCommunityWriteSetting", "private"),
          new XElement("snmpSysContactSetting", ""), new XElement("snmpUsePrimaryContactSetting", "False"),
          new XElement("snmpSysLocationSetting", ""), new XElement("snmpUseProjectOwnerAddressSetting", "False"),
          new XElement("snmpSysNameSetting", (string)device.Element("name")), new XElement("snmpUseRoomDeviceSetting", "False"),
          new XElement("snmpTrapTargets"), new XElement("deviceId", IdOf(device)));
      if (name == "GetDeviceList")
      {
        reply = new XElement("managedDevices", devices.Select(d => new XElement(settings(d))));
        return true;
      }
      if (!new[] { "SetDeviceState", "AddManagedDevice", "DeleteManagedDevice", "RebootController", "StopMasterAgent", "StartMasterAgent" }.Contains(name))
      {
        return false;
      }
      XElement state = name == "SetDeviceState" ? XmlArg(command, "xml") : null;
      int id = state != null ? ToInt((string)state.Element("deviceId")) : IntArg(command, "deviceId");
      XElement device = devices.FirstOrDefault(d => IdOf(d) == id);
      reply = new XElement(device == null ? "Fail" : "Success");
      if (device == null || (state == null && !name.EndsWith("ManagedDevice", StringComparison.Ordinal)))
      {
        return true;
      }
      XElement entry = settings(device);
      if (entry.Parent == null)
      {
        kept.Add(entry);
      }
      if (state != null)
      {
        // Without trap targets the agent leaves snmpTrapTargets out; its list reads it in every device.
        entry.ReplaceWith(new XElement("device", state.Elements(), state.Element("snmpTrapTargets") == null ? new XElement("snmpTrapTargets") : null));
      }
      else
      {
        entry.SetElementValue("snmpIsManagedDevice", name == "AddManagedDevice" ? "True" : "False");
        PushToAgent(item, new XElement(name == "AddManagedDevice" ? "ManagedDeviceAdded" : "ManagedDeviceDeleted", new XElement("deviceId", id)));
      }
      Changed = true;
      return true;
    }
  }
}
