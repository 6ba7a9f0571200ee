using System;
using System.Collections;
using System.Drawing;
using System.Xml;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	#region Delegates

	/// <summary>
	/// A code item was added to an event's programming. parentID is the code item it went under
	/// (0: the top of the event), beforeID the one it stands before (0: it is last).
	/// </summary>
	public delegate void CodeItemAddedEventHandler(int eventSourceID, int eventID, int parentID, int beforeID, CodeItem codeItem);

	/// <summary>
	/// A code item (an operator or a condition) was added to the expression of the conditional
	/// expressionID, whose parent is parentID; it stands before beforeID (0: it is last).
	/// </summary>
	public delegate void CodeItemAddedToExpEventHandler(int eventSourceID, int eventID, int parentID, int expressionID, int beforeID, CodeItem codeItem);

	/// <summary>
	/// A code item moved under parentID (0: the top of the event), before beforeID (0: last).
	/// elseItemID is the Else moved with it (0 for none).
	/// </summary>
	public delegate void CodeItemMovedEventHandler(int eventSourceID, int eventID, int parentID, int beforeID, int codeItemID, int elseItemID, int creatorID, string creatorState);

	/// <summary>
	/// A code item was removed; codeItemID 0: every code item of the event.
	/// </summary>
	public delegate void CodeItemRemovedEventHandler(int eventSourceID, int eventID, int codeItemID);

	/// <summary>
	/// A code item was enabled or disabled; codeItemID 0: the event itself.
	/// </summary>
	public delegate void CodeItemEnabledEventHandler(int eventSourceID, int eventID, int codeItemID, bool enabled);

	/// <summary>
	/// A code item got a new command or condition (cmdCond, XML) and description.
	/// </summary>
	public delegate void CodeItemCommandUpdatedEventHandler(int eventSourceID, int eventID, int codeItemID, int codeItemDeviceId, int creatorID, string description, string cmdCond);

	#endregion

	/// <summary>
	/// One item of an event's programming: a command, a conditional (with its expression, the
	/// conditions and operators in ExpressionCodeItems), an Else, a loop, a comment or an
	/// operator; conditionals, Else and loops hold code items (CodeItems). The item an event's
	/// programming hangs from is its root: ID 0, with the event (EventSource, EventID) and its
	/// top code items.
	///
	/// A code item carries what a driver's Commands or Conditionals page built
	/// (CodeItemChangedEventHandler: type, description, XML): DeviceID is the device the command
	/// goes to or the condition asks, Description its text, XmlData its XML (a &lt;devicecommand&gt;).
	///
	/// The CodeItemManager hands out copies: a view may change its copy (SetParent, CodeItems,
	/// ItemColor, ...) as the events tell it; the project changes through the CodeItemManager.
	/// </summary>
	public class CodeItem
	{
		private ArrayList m_codeItems = new ArrayList();
		private ArrayList m_expressionCodeItems = new ArrayList();
		private CodeItem m_parent;
		private int m_id;
		private CodeItemType m_type;
		private bool m_enabled = true;
		private string m_description = "";
		private string m_xmlData = "";
		private int m_deviceId;
		private int m_creator;
		private int m_eventSource;
		private int m_eventId;

		internal CodeItem()
		{
			ItemColor = Brushes.Black;
			CreatorState = "";
		}

		/// <summary>
		/// The code item's id; 0 for an event's root.
		/// </summary>
		public int ID
		{
			get { return m_id; }
			internal set { m_id = value; }
		}

		public CodeItemType Type
		{
			get { return m_type; }
			internal set { m_type = value; }
		}

		/// <summary>
		/// For the root: whether the event runs its programming.
		/// </summary>
		public bool Enabled
		{
			get { return m_enabled; }
		}

		public void SetEnabled(bool enabled)
		{
			m_enabled = enabled;
		}

		public string Description
		{
			get { return m_description; }
		}

		public void SetDescription(string description)
		{
			m_description = description ?? "";
		}

		/// <summary>
		/// The command or condition as XML (a &lt;devicecommand&gt;); "" for none.
		/// </summary>
		public string XmlData
		{
			get { return m_xmlData; }
		}

		public void SetXmlData(string xmlData)
		{
			m_xmlData = xmlData ?? "";
		}

		/// <summary>
		/// The device the command goes to or the condition asks.
		/// </summary>
		public int DeviceID
		{
			get { return m_deviceId; }
		}

		public void SetDeviceID(int deviceId)
		{
			m_deviceId = deviceId;
		}

		/// <summary>
		/// Who made the code item (0: the user).
		/// </summary>
		public int Creator
		{
			get { return m_creator; }
			set { m_creator = value; }
		}

		public void SetCreatorID(int creator)
		{
			m_creator = creator;
		}

		/// <summary>
		/// What the creator keeps about the code item.
		/// </summary>
		public string CreatorState { get; set; }

		/// <summary>
		/// The device whose event this programming belongs to.
		/// </summary>
		public int EventSource
		{
			get { return m_eventSource; }
			internal set { m_eventSource = value; }
		}

		public int EventID
		{
			get { return m_eventId; }
			internal set { m_eventId = value; }
		}

		/// <summary>
		/// The code item this one is under; the root for a top code item; null for a root and for
		/// a copy not placed yet.
		/// </summary>
		public CodeItem Parent
		{
			get { return m_parent; }
		}

		public void SetParent(CodeItem parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// The code items under this one (CodeItem items), in order.
		/// </summary>
		public ArrayList CodeItems
		{
			get { return m_codeItems; }
		}

		/// <summary>
		/// A conditional's expression: its conditions and the operators between them (CodeItem
		/// items), in order.
		/// </summary>
		public ArrayList ExpressionCodeItems
		{
			get { return m_expressionCodeItems; }
		}

		/// <summary>
		/// How a view draws the item (black, or grey when disabled).
		/// </summary>
		public Brush ItemColor { get; set; }

		public bool IsRoot
		{
			get { return m_id == 0; }
		}

		public bool IsConditional
		{
			get { return m_type == CodeItemType.Conditional; }
		}

		public bool IsOperator
		{
			get { return m_type == CodeItemType.Operator; }
		}

		public bool IsOrOperator
		{
			get { return IsOperator && string.Equals(m_description, "OR", StringComparison.OrdinalIgnoreCase); }
		}

		public bool IsAndOperator
		{
			get { return IsOperator && string.Equals(m_description, "AND", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>
		/// A deep copy (code items and expression included) without a parent.
		/// </summary>
		public CodeItem Clone()
		{
			CodeItem copy = (CodeItem)MemberwiseClone();
			copy.m_parent = null;
			copy.m_codeItems = new ArrayList();
			copy.m_expressionCodeItems = new ArrayList();
			foreach (CodeItem child in m_codeItems)
			{
				CodeItem childCopy = child.Clone();
				childCopy.m_parent = copy;
				copy.m_codeItems.Add(childCopy);
			}
			foreach (CodeItem item in m_expressionCodeItems)
			{
				CodeItem itemCopy = item.Clone();
				itemCopy.m_parent = copy;
				copy.m_expressionCodeItems.Add(itemCopy);
			}
			return copy;
		}

		/// <summary>
		/// The code item with the id at any depth under this one (this one included, expressions
		/// included); null when there is none.
		/// </summary>
		public CodeItem Find(int id)
		{
			if (m_id == id)
			{
				return this;
			}
			foreach (CodeItem child in m_codeItems)
			{
				CodeItem found = child.Find(id);
				if (found != null)
				{
					return found;
				}
			}
			foreach (CodeItem item in m_expressionCodeItems)
			{
				CodeItem found = item.Find(id);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// True when the code item or one under it (expressions included) acts on the device.
		/// </summary>
		public bool Involves(int deviceId)
		{
			if (m_id != 0 && m_deviceId == deviceId)
			{
				return true;
			}
			foreach (CodeItem child in m_codeItems)
			{
				if (child.Involves(deviceId))
				{
					return true;
				}
			}
			foreach (CodeItem item in m_expressionCodeItems)
			{
				if (item.Involves(deviceId))
				{
					return true;
				}
			}
			return false;
		}

		public override string ToString()
		{
			return m_description;
		}

		#region The Director's form

		/// <summary>
		/// The &lt;data&gt; a code item goes to the Director with: &lt;iddevice&gt;, &lt;creator&gt;,
		/// &lt;creatorstate&gt; and the command or condition XML (as text when it is not XML).
		/// </summary>
		internal static string ToData(int deviceId, int creator, string creatorState, string xmlData)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement data = doc.CreateElement("data");
			AppendText(data, "iddevice", deviceId.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (creator != 0)
			{
				AppendText(data, "creator", creator.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			if (!string.IsNullOrEmpty(creatorState))
			{
				AppendText(data, "creatorstate", creatorState);
			}
			if (!string.IsNullOrEmpty(xmlData))
			{
				try
				{
					XmlDocumentFragment fragment = doc.CreateDocumentFragment();
					fragment.InnerXml = xmlData;
					data.AppendChild(fragment);
				}
				catch (XmlException)
				{
					AppendText(data, "text", xmlData);
				}
			}
			return data.InnerXml;
		}

		private static void AppendText(XmlElement parent, string name, string text)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(name);
			element.InnerText = text;
			parent.AppendChild(element);
		}

		/// <summary>
		/// Takes the content of a &lt;data&gt; element (ToData's form) into the item.
		/// </summary>
		internal void ReadData(XmlElement data)
		{
			m_deviceId = 0;
			m_creator = 0;
			CreatorState = "";
			m_xmlData = "";
			if (data == null)
			{
				return;
			}
			System.Text.StringBuilder xml = new System.Text.StringBuilder();
			foreach (XmlNode child in data.ChildNodes)
			{
				switch (child.Name)
				{
					case "iddevice":
						m_deviceId = XmlConvert.ToInt(child);
						break;
					case "creator":
						m_creator = XmlConvert.ToInt(child);
						break;
					case "creatorstate":
						CreatorState = child.InnerText;
						break;
					case "text":
						xml.Append(child.InnerText);
						break;
					default:
						if (child is XmlElement)
						{
							xml.Append(child.OuterXml);
						}
						break;
				}
			}
			m_xmlData = xml.ToString();
		}

		/// <summary>
		/// A code item (with those under it) from the Director's &lt;codeitem&gt;.
		/// </summary>
		internal static CodeItem FromXml(XmlElement node, int eventSource, int eventId)
		{
			CodeItem item = new CodeItem();
			item.m_id = XmlConvert.ToInt(node["id"]);
			item.m_type = ParseType(XmlConvert.ToText(node["type"]));
			item.m_enabled = node["enabled"] == null || XmlConvert.ToBoolean(node["enabled"]);
			item.m_description = XmlConvert.ToText(node["display"]);
			item.m_eventSource = eventSource;
			item.m_eventId = eventId;
			item.ReadData(node["data"]);
			item.ItemColor = item.m_enabled ? Brushes.Black : Brushes.LightGray;
			AddChildren(item, node["subitems"], item.m_codeItems, eventSource, eventId);
			AddChildren(item, node["expression"], item.m_expressionCodeItems, eventSource, eventId);
			return item;
		}

		internal static void AddChildren(CodeItem parent, XmlElement container, ArrayList list, int eventSource, int eventId)
		{
			if (container == null)
			{
				return;
			}
			foreach (XmlNode child in container.ChildNodes)
			{
				XmlElement childNode = child as XmlElement;
				if (childNode != null && childNode.Name == "codeitem")
				{
					CodeItem childItem = FromXml(childNode, eventSource, eventId);
					childItem.m_parent = parent;
					list.Add(childItem);
				}
			}
		}

		/// <summary>
		/// The type the Director's &lt;type&gt; names: a CodeItemType number or name.
		/// </summary>
		internal static CodeItemType ParseType(string text)
		{
			text = (text ?? "").Trim();
			int number;
			if (int.TryParse(text, out number))
			{
				return (CodeItemType)number;
			}
			foreach (string name in Enum.GetNames(typeof(CodeItemType)))
			{
				if (string.Equals(name, text, StringComparison.OrdinalIgnoreCase))
				{
					return (CodeItemType)Enum.Parse(typeof(CodeItemType), name);
				}
			}
			return CodeItemType.Command;
		}

		/// <summary>
		/// A new root for an event's programming.
		/// </summary>
		internal static CodeItem Root(int eventSource, int eventId, bool enabled)
		{
			CodeItem root = new CodeItem();
			root.m_eventSource = eventSource;
			root.m_eventId = eventId;
			root.m_enabled = enabled;
			return root;
		}

		#endregion
	}
}
