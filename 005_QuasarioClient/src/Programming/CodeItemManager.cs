using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// Which programming GetAllCodeItemsInvolvedWith takes: that of the item's events, that which
	/// acts on the item, or both.
	/// </summary>
	public enum CodeItemsToInclude
	{
		Events,
		Actions,
		Both
	}

	/// <summary>
	/// The project's programming: for each device event, the code items that run when it fires,
	/// kept in step with the Director. Read whole with GetProgramming on connecting, then changed
	/// by the Director's events (CodeItemAdded, CodeItemMoved, CodeItemRemoved, CodeItemEnabled,
	/// CodeItemUpdated), which C4System raises as its own (CodeItemAdded or
	/// CodeItemAddedToExpression, CodeItemMoved, CodeItemRemoved, CodeItemEnabled,
	/// CodeItemCommandUpdated). Changes asked for here go to the Director; each returns once its
	/// event is in the model. C4System.Instance.CodeItemManager.
	///
	/// The code items handed out (GetCodeItems, GetAllCodeItems, the events' code items) are
	/// copies that a view may keep and change as the events tell it; the code items passed back
	/// are known by their ID and their event (EventSource, EventID).
	/// </summary>
	public class CodeItemManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly C4System m_system;
		private readonly object m_lock = new object();
		// The root of each event's programming, by event; in the Director's order.
		private readonly Dictionary<long, CodeItem> m_roots = new Dictionary<long, CodeItem>();
		private readonly List<long> m_order = new List<long>();

		internal CodeItemManager(C4System system)
		{
			m_system = system;
		}

		private static long Key(int eventSource, int eventId)
		{
			return ((long)eventSource << 32) | (uint)eventId;
		}

		#region Keeping in step with the Director

		/// <summary>
		/// Reads the programming again (after connecting or Refresh); empties it when not
		/// connected. A Director that cannot answer leaves it empty (logged).
		/// </summary>
		internal void Load()
		{
			XmlElement programming = null;
			if (m_system.Connected)
			{
				try
				{
					programming = m_system.Controller.Request("GetProgramming")["programming"];
				}
				catch (C4SoapException ex)
				{
					log.Error("Unable to read the programming", ex);
				}
			}
			lock (m_lock)
			{
				m_roots.Clear();
				m_order.Clear();
				if (programming == null)
				{
					return;
				}
				foreach (XmlNode child in programming.ChildNodes)
				{
					XmlElement node = child as XmlElement;
					if (node == null || node.Name != "event")
					{
						continue;
					}
					int eventSource = XmlConvert.ToInt(node.GetAttributeNode("deviceid"));
					int eventId = XmlConvert.ToInt(node.GetAttributeNode("eventid"));
					CodeItem root = RootOf(eventSource, eventId);
					root.SetEnabled(!node.HasAttribute("enabled") || XmlConvert.ToBoolean(node.GetAttribute("enabled")));
					CodeItem.AddChildren(root, node, root.CodeItems, eventSource, eventId);
				}
			}
		}

		/// <summary>
		/// The root of the event's programming, made when missing; call with m_lock held.
		/// </summary>
		private CodeItem RootOf(int eventSource, int eventId)
		{
			long key = Key(eventSource, eventId);
			CodeItem root;
			if (!m_roots.TryGetValue(key, out root))
			{
				root = CodeItem.Root(eventSource, eventId, true);
				m_roots[key] = root;
				m_order.Add(key);
			}
			return root;
		}

		/// <summary>
		/// The code item with the id in any event; null when there is none. Call with m_lock held.
		/// </summary>
		private CodeItem FindItem(int id)
		{
			if (id == 0)
			{
				return null;
			}
			foreach (long key in m_order)
			{
				CodeItem found = m_roots[key].Find(id);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The list the code item stands in: its parent's code items or its conditional's
		/// expression.
		/// </summary>
		private static ArrayList ContainerOf(CodeItem item)
		{
			CodeItem parent = item.Parent;
			if (parent == null)
			{
				return null;
			}
			return parent.ExpressionCodeItems.Contains(item) ? parent.ExpressionCodeItems : parent.CodeItems;
		}

		private static void Insert(ArrayList list, CodeItem item, int index)
		{
			if (index < 0 || index >= list.Count)
			{
				list.Add(item);
			}
			else
			{
				list.Insert(index, item);
			}
		}

		/// <summary>
		/// The id of the code item after this one in its list; 0 when it is last.
		/// </summary>
		private static int NextID(ArrayList list, CodeItem item)
		{
			int index = list.IndexOf(item);
			return index >= 0 && index + 1 < list.Count ? ((CodeItem)list[index + 1]).ID : 0;
		}

		/// <summary>
		/// A Director event, on the reader thread: takes it into the model and raises C4System's
		/// event (with a copy of the code item) on the UI thread.
		/// </summary>
		internal void OnDirectorEvent(XmlElement message)
		{
			switch (message.GetAttribute("name"))
			{
				case "CodeItemAdded":
					ApplyAdded(message);
					break;
				case "CodeItemMoved":
					ApplyMoved(message);
					break;
				case "CodeItemRemoved":
					ApplyRemoved(message);
					break;
				case "CodeItemEnabled":
					ApplyEnabled(message);
					break;
				case "CodeItemUpdated":
					ApplyUpdated(message);
					break;
			}
		}

		private void ApplyAdded(XmlElement message)
		{
			int eventSource = XmlConvert.ToInt(message["deviceid"]);
			int eventId = XmlConvert.ToInt(message["eventid"]);
			int parentId = XmlConvert.ToInt(message["parentid"]);
			int index = message["index"] != null ? XmlConvert.ToInt(message["index"]) : -1;
			bool expression = XmlConvert.ToBoolean(message["expression"]);
			XmlElement node = message["codeitem"];
			if (node == null)
			{
				return;
			}
			CodeItem copy;
			int beforeId;
			int conditionalParentId = 0;
			lock (m_lock)
			{
				CodeItem root = RootOf(eventSource, eventId);
				CodeItem parent = parentId == 0 ? root : root.Find(parentId);
				if (parent == null)
				{
					log.WarnFormat("Code item added under unknown code item {0}", parentId);
					return;
				}
				CodeItem item = CodeItem.FromXml(node, eventSource, eventId);
				item.SetParent(parent);
				ArrayList list = expression ? parent.ExpressionCodeItems : parent.CodeItems;
				Insert(list, item, index);
				beforeId = NextID(list, item);
				if (expression && parent.Parent != null)
				{
					conditionalParentId = parent.Parent.ID;
				}
				copy = item.Clone();
			}
			if (expression)
			{
				m_system.Raise(delegate() { m_system.OnCodeItemAddedToExpression(eventSource, eventId, conditionalParentId, parentId, beforeId, copy); });
			}
			else
			{
				m_system.Raise(delegate() { m_system.OnCodeItemAdded(eventSource, eventId, parentId, beforeId, copy); });
			}
		}

		private void ApplyMoved(XmlElement message)
		{
			int id = XmlConvert.ToInt(message["id"]);
			int parentId = XmlConvert.ToInt(message["parentid"]);
			int index = message["index"] != null ? XmlConvert.ToInt(message["index"]) : -1;
			int eventSource, eventId, beforeId, creator;
			string creatorState;
			lock (m_lock)
			{
				CodeItem item = FindItem(id);
				if (item == null)
				{
					return;
				}
				eventSource = item.EventSource;
				eventId = item.EventID;
				CodeItem root = m_roots[Key(eventSource, eventId)];
				CodeItem parent = parentId == 0 ? root : root.Find(parentId);
				if (parent == null)
				{
					return;
				}
				ArrayList oldList = ContainerOf(item);
				if (oldList != null)
				{
					oldList.Remove(item);
				}
				item.SetParent(parent);
				Insert(parent.CodeItems, item, index);
				beforeId = NextID(parent.CodeItems, item);
				creator = item.Creator;
				creatorState = item.CreatorState;
			}
			m_system.Raise(delegate() { m_system.OnCodeItemMoved(eventSource, eventId, parentId, beforeId, id, 0, creator, creatorState); });
		}

		private void ApplyRemoved(XmlElement message)
		{
			int id = XmlConvert.ToInt(message["id"]);
			int eventSource, eventId;
			lock (m_lock)
			{
				if (id == 0)
				{
					eventSource = XmlConvert.ToInt(message["deviceid"]);
					eventId = XmlConvert.ToInt(message["eventid"]);
					CodeItem root;
					if (m_roots.TryGetValue(Key(eventSource, eventId), out root))
					{
						root.CodeItems.Clear();
					}
				}
				else
				{
					CodeItem item = FindItem(id);
					if (item == null)
					{
						return;
					}
					eventSource = item.EventSource;
					eventId = item.EventID;
					ArrayList list = ContainerOf(item);
					if (list != null)
					{
						list.Remove(item);
					}
					item.SetParent(null);
				}
			}
			m_system.Raise(delegate() { m_system.OnCodeItemRemoved(eventSource, eventId, id); });
		}

		private void ApplyEnabled(XmlElement message)
		{
			int id = XmlConvert.ToInt(message["id"]);
			bool enabled = XmlConvert.ToBoolean(message["enabled"]);
			int eventSource, eventId;
			lock (m_lock)
			{
				CodeItem item;
				if (id == 0)
				{
					eventSource = XmlConvert.ToInt(message["deviceid"]);
					eventId = XmlConvert.ToInt(message["eventid"]);
					item = RootOf(eventSource, eventId);
				}
				else
				{
					item = FindItem(id);
					if (item == null)
					{
						return;
					}
					eventSource = item.EventSource;
					eventId = item.EventID;
				}
				item.SetEnabled(enabled);
			}
			m_system.Raise(delegate() { m_system.OnCodeItemEnabled(eventSource, eventId, id, enabled); });
		}

		private void ApplyUpdated(XmlElement message)
		{
			int id = XmlConvert.ToInt(message["id"]);
			int eventSource, eventId, deviceId, creator;
			string description, xmlData;
			lock (m_lock)
			{
				CodeItem item = FindItem(id);
				if (item == null)
				{
					return;
				}
				if (message["display"] != null)
				{
					item.SetDescription(XmlConvert.ToText(message["display"]));
				}
				if (message["data"] != null)
				{
					item.ReadData(message["data"]);
				}
				eventSource = item.EventSource;
				eventId = item.EventID;
				deviceId = item.DeviceID;
				creator = item.Creator;
				description = item.Description;
				xmlData = item.XmlData;
			}
			m_system.Raise(delegate() { m_system.OnCodeItemCommandUpdated(eventSource, eventId, id, deviceId, creator, description, xmlData); });
		}

		/// <summary>
		/// A removed item takes the programming of its events with it (the Director drops it
		/// without events).
		/// </summary>
		internal void OnItemRemoved(SystemItem item)
		{
			HashSet<int> gone = C4System.SubtreeIds(item);
			lock (m_lock)
			{
				foreach (long key in new List<long>(m_order))
				{
					if (gone.Contains((int)(key >> 32)))
					{
						m_roots.Remove(key);
						m_order.Remove(key);
					}
				}
			}
		}

		#endregion

		#region Reading

		/// <summary>
		/// A copy of the programming of the item's event: its root (ID 0) with the code items;
		/// an empty root when the event has none.
		/// </summary>
		public CodeItem GetCodeItems(SystemItem item, int eventId)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			return GetCodeItems(item.ID, eventId);
		}

		public CodeItem GetCodeItems(int eventSource, int eventId)
		{
			lock (m_lock)
			{
				CodeItem root;
				if (m_roots.TryGetValue(Key(eventSource, eventId), out root))
				{
					return root.Clone();
				}
				return CodeItem.Root(eventSource, eventId, true);
			}
		}

		/// <summary>
		/// Copies of the programming of every event that has any (their roots), in the Director's
		/// order.
		/// </summary>
		public ArrayList GetAllCodeItems()
		{
			ArrayList roots = new ArrayList();
			lock (m_lock)
			{
				foreach (long key in m_order)
				{
					roots.Add(m_roots[key].Clone());
				}
			}
			return roots;
		}

		/// <summary>
		/// Copies of the programming (roots) that involves the item: that of its events, that
		/// which acts on it, or both.
		/// </summary>
		public ArrayList GetAllCodeItemsInvolvedWith(SystemItem item, CodeItemsToInclude include)
		{
			ArrayList roots = new ArrayList();
			if (item == null)
			{
				return roots;
			}
			foreach (CodeItem root in GetAllCodeItems())
			{
				bool events = include != CodeItemsToInclude.Actions && root.EventSource == item.ID;
				bool actions = include != CodeItemsToInclude.Events && root.Involves(item.ID);
				if (events || actions)
				{
					roots.Add(root);
				}
			}
			return roots;
		}

		#endregion

		#region Changing

		/// <summary>
		/// Where a code item goes in the model's list: the index of before in it, or -1 (last).
		/// </summary>
		private int IndexIn(int eventSource, int eventId, int parentId, bool expression, CodeItem before, int leaving)
		{
			if (before == null)
			{
				return -1;
			}
			lock (m_lock)
			{
				CodeItem root;
				if (!m_roots.TryGetValue(Key(eventSource, eventId), out root))
				{
					return -1;
				}
				CodeItem parent = parentId == 0 ? root : root.Find(parentId);
				if (parent == null)
				{
					return -1;
				}
				int index = 0;
				foreach (CodeItem item in expression ? parent.ExpressionCodeItems : parent.CodeItems)
				{
					if (item.ID == before.ID)
					{
						return index;
					}
					if (item.ID != leaving)
					{
						index++;
					}
				}
				return -1;
			}
		}

		private int Add(CodeItem parent, bool expression, CodeItem before, CodeItemType type, int deviceId, int creator, string description, string xmlData)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			int index = IndexIn(parent.EventSource, parent.EventID, parent.ID, expression, before, 0);
			return SendAdd(parent.EventSource, parent.EventID, parent.ID, index, expression, type, deviceId, creator, description, xmlData);
		}

		/// <summary>
		/// Adds a code item to an event by ids: under parentId (0: the top), before the code item
		/// beforeId (0: last); with expression, to the expression of the conditional parentId.
		/// Returns its id.
		/// </summary>
		internal int AddByIds(int eventSource, int eventId, int parentId, int beforeId, bool expression, CodeItemType type, int deviceId, int creator, string description, string xmlData)
		{
			CodeItem before = null;
			if (beforeId != 0)
			{
				lock (m_lock)
				{
					before = FindItem(beforeId);
				}
			}
			int index = IndexIn(eventSource, eventId, parentId, expression, before, 0);
			return SendAdd(eventSource, eventId, parentId, index, expression, type, deviceId, creator, description, xmlData);
		}

		private int SendAdd(int eventSource, int eventId, int parentId, int index, bool expression, CodeItemType type, int deviceId, int creator, string description, string xmlData)
		{
			XmlElement reply = m_system.Controller.Request("AddCodeItem",
				C4SoapParam.Int("deviceid", eventSource),
				C4SoapParam.Int("eventid", eventId),
				C4SoapParam.Int("parentid", parentId),
				C4SoapParam.Int("index", index),
				C4SoapParam.Int("type", (int)type),
				C4SoapParam.String("display", description ?? ""),
				C4SoapParam.Xml("data", CodeItem.ToData(deviceId, creator, null, xmlData)),
				C4SoapParam.String("expression", expression ? "True" : "False"));
			int id = XmlConvert.ToInt(reply["id"]);
			m_system.Controller.Sync();
			return id;
		}

		/// <summary>
		/// Adds a code item under parent (an event's root, a conditional, an Else or a loop),
		/// before the code item before (null: last), and returns its id.
		/// </summary>
		public int AddCodeItem(CodeItem parent, CodeItem before, CodeItemType type, int deviceId, int creator, string description, string xmlData)
		{
			return Add(parent, false, before, type, deviceId, creator, description, xmlData);
		}

		/// <summary>
		/// Adds a condition or an operator to the expression of the conditional, before the
		/// expression item before (null: last), and returns its id. parent is the conditional's
		/// parent.
		/// </summary>
		public int AddCodeItemToExp(CodeItem parent, CodeItem conditional, CodeItem before, CodeItemType type, int deviceId, string description, string xmlData)
		{
			return Add(conditional, true, before, type, deviceId, 0, description, xmlData);
		}

		/// <summary>
		/// Moves a code item within its event: under newParent (the root, a conditional, an Else
		/// or a loop), before the code item before (null: last).
		/// </summary>
		public void MoveCodeItem(CodeItem item, CodeItem newParent, CodeItem before)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			int parentId = newParent != null ? newParent.ID : 0;
			int index = IndexIn(item.EventSource, item.EventID, parentId, false, before, item.ID);
			m_system.Controller.Request("MoveCodeItem",
				C4SoapParam.Int("id", item.ID),
				C4SoapParam.Int("parentid", parentId),
				C4SoapParam.Int("index", index));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Removes a code item with those under it; an event's root: every code item of the event.
		/// </summary>
		public void RemoveCodeItem(CodeItem item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			m_system.Controller.Request("RemoveCodeItem",
				C4SoapParam.Int("id", item.ID),
				C4SoapParam.Int("deviceid", item.EventSource),
				C4SoapParam.Int("eventid", item.EventID));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Enables or disables a code item; an event's root: the event.
		/// </summary>
		public void EnableCodeItem(CodeItem item, bool enabled)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			m_system.Controller.Request("EnableCodeItem",
				C4SoapParam.Int("id", item.ID),
				C4SoapParam.String("enabled", enabled ? "True" : "False"),
				C4SoapParam.Int("deviceid", item.EventSource),
				C4SoapParam.Int("eventid", item.EventID));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Gives a code item a new command or condition (XML), target device and description.
		/// </summary>
		public void UpdateCodeItemCommand(CodeItem item, int deviceId, string description, string xmlData)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			m_system.Controller.Request("UpdateCodeItem",
				C4SoapParam.Int("id", item.ID),
				C4SoapParam.String("display", description ?? ""),
				C4SoapParam.Xml("data", CodeItem.ToData(deviceId, item.Creator, item.CreatorState, xmlData)));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Has the Director run the event's programming now, as if the event had fired.
		/// </summary>
		public void ExecuteEvent(int eventSource, int eventId)
		{
			m_system.Controller.Request("ExecuteEvent", C4SoapParam.Int("deviceid", eventSource), C4SoapParam.Int("eventid", eventId));
		}

		#endregion
	}
}
