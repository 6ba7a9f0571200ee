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
          case "cysaren": if (!HistoryQuery(item, name, command, out reply)) return false; break;
          case "minolin": if (!AccessSetting(item, name, command, out reply)) return false; break;
          case "dalletro": if (!MediaSessionsInfo(item, name, command, out reply)) return false; break;
          case "solvino": if (!Registration(name, out reply)) return false; break;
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
          reply = spec.Refused("not a " + spec.Entry);
        }
        else if (NameInUse(list, spec.Name, entry, null))
        {
          reply = spec.Refused("The name " + Field(entry, spec.Name) + " is in use.");
        }
        else
        {
          int id = NextId(list, spec.Id);
          SetField(entry, spec.Id, id);
          list.Add(entry);
          Changed = true;
          reply = spec.Added(id);
        }
      }
      else if (name == spec.Modify)
      {
        XElement entry = XmlArg(command, spec.XmlParam);
        int id = ToInt(Arg(command, spec.IdParam, true) ?? Field(entry, spec.Id));
        XElement old = Entry(list, spec.Id, id);
        if (old == null || entry.Name.LocalName != spec.Entry)
        {
          reply = spec.Refused("There is no " + spec.Entry + " " + id + ".");
        }
        else if (NameInUse(list, spec.Name, entry, old))
        {
          reply = spec.Refused("The name " + Field(entry, spec.Name) + " is in use.");
        }
        else
        {
          SetField(entry, spec.Id, id);
          old.ReplaceWith(entry);
          Changed = true;
          reply = spec.Done();
        }
      }
      else if (name == spec.Delete)
      {
        int id = IntArg(command, spec.IdParam);
        XElement old = Entry(list, spec.Id, id);
        if (old == null)
        {
          reply = spec.Refused("There is no " + spec.Entry + " " + id + ".");
        }
        else
        {
          old.Remove();
          Changed = true;
          reply = spec.Done();
        }
      }
      else
      {
        return false;
      }
      return true;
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
        default:
          return false;
      }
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
    /// its storage_days go.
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
      int max = ToInt((string)state.Descendants("storage_max_records").FirstOrDefault());
      int days = ToInt((string)state.Descendants("storage_days").FirstOrDefault());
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
    /// GET_NEXT_EVENTS answers a page of them, END_QUERY forgets the query. BEGIN_TS is the later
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
          int max = ToInt((string)Child(item, "state").Descendants("max_result_set_size").FirstOrDefault());
          List<XElement> found = AgentData(item, "history").Elements("event").Reverse().Where(e =>
          {
            long time = ToInt64((string)e.Element("time_stamp"));
            return (later == 0 || time <= later) && (earlier == 0 || time >= earlier)
              && (severities.Length == 0 || severities.Contains((string)e.Element("severity"), StringComparer.OrdinalIgnoreCase))
              && fields.Select((f, i) => Matches((string)e.Element(f) ?? "", patterns[i])).All(m => m);
          }).Take(max > 0 ? max : int.MaxValue).Select(e => new XElement(e)).ToList();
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
