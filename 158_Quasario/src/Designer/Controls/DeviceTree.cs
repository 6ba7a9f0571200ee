// The tree of the project's system items (project, sites, buildings, floors, rooms, devices,
// proxies, agents) used by DeviceTreeSearch and the browse forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A tree list of the client's system items, built from C4System.Instance and rebuilt when
	/// items are added, changed, moved or removed. Which items appear is set by Initialize: the
	/// ItemFilter, an optional list of driver file names (e.g. "keypad_proxy.c4i") or device types,
	/// and a callback that can leave single items out. Names can be edited in place unless
	/// ReadOnly is set; an edit renames the item in the project.
	/// </summary>
	public class DeviceTree : TreeListView
	{
		private OLVColumn m_nameColumn;
		private ItemFilter m_filter = ItemFilter.Devices;
		private string[] m_initialTypes;
		private AddItemCallback m_callback;
		private bool m_showAllProxies = true;
		private bool m_excludeVariables;
		private bool m_initialized;
		private bool m_readOnly;
		private bool m_autoEdit;
		private bool m_delaySelection;
		private bool m_selectionPending;
		private string m_viewName = string.Empty;
		private string m_variableTypeFilter = string.Empty;
		private string[] m_typesFilter;
		private IModelFilter m_deviceFilter;
		private object m_lastSelectedObject;
		private static bool s_allReadOnly;

		public event SelectedItemChangedEventHandler SelectedItemChanged;
		public event SelectedVariableChangedEventHandler SelectedVariableChanged;
		public event ExpandedObjectsChangedEventHandler ExpandedObjectsChanged;
		public event TreeChangedEventHandler TreeChanged;

		public DeviceTree()
		{
			m_nameColumn = new OLVColumn();
			m_nameColumn.Text = "Name";
			m_nameColumn.AspectGetter = delegate (object model) { return model == null ? string.Empty : model.ToString(); };
			m_nameColumn.ImageGetter = delegate (object model) { SystemItem item = model as SystemItem; return item == null ? null : item.SmallImage; };
			m_nameColumn.FillsFreeSpace = true;
			m_nameColumn.Width = 200;
			AllColumns.Add(m_nameColumn);
			Columns.Add(m_nameColumn);

			CanExpandGetter = delegate (object model) { return GetChildren(model as SystemItem).Count > 0; };
			ChildrenGetter = delegate (object model) { return GetChildren(model as SystemItem); };

			View = View.Details;
			FullRowSelect = true;
			HeaderStyle = ColumnHeaderStyle.None;
			HideSelection = false;
			MultiSelect = false;
			SmallImageList = new ImageList();
			SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
			SmallImageList.ImageSize = new Size(16, 16);

			m_deviceFilter = new ModelFilter(PassesDeviceFilter);

			CellEditActivation = ReadOnly ? CellEditActivateMode.None : CellEditActivateMode.DoubleClick;
			CellEditFinishing += new CellEditEventHandler(OnCellEditFinishing);
			SelectionChanged += new EventHandler(OnSelectionChanged);
		}

		public DeviceTree(IContainer container) : this()
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		#region Properties

		/// <summary>
		/// Names cannot be edited while set (nor while AllReadOnly is set).
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return m_readOnly || s_allReadOnly; }
			set
			{
				m_readOnly = value;
				CellEditActivation = ReadOnly ? CellEditActivateMode.None : CellEditActivateMode.DoubleClick;
			}
		}

		/// <summary>
		/// Makes every device tree of the program read-only (an edition that cannot rename items).
		/// Set before the trees are made.
		/// </summary>
		public static bool AllReadOnly
		{
			get { return s_allReadOnly; }
			set { s_allReadOnly = value; }
		}

		/// <summary>
		/// The object whose selection was last reported. A host that moves the selection itself
		/// clears it, so the next selection is reported even when it is the same object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object LastSelectedObject
		{
			get { return m_lastSelectedObject; }
			set { m_lastSelectedObject = value; }
		}

		/// <summary>
		/// When set, an item added to the project while the tree is shown is selected and its
		/// name opened for editing.
		/// </summary>
		[DefaultValue(false)]
		public bool AutoEdit
		{
			get { return m_autoEdit; }
			set { m_autoEdit = value; }
		}

		/// <summary>
		/// Whether a device's control (the proxy that speaks for it) is shown as its child. With
		/// false only the primary proxies of protocol devices appear.
		/// </summary>
		[DefaultValue(true)]
		public bool DisplayControlControl
		{
			get { return m_showAllProxies; }
			set
			{
				if (m_showAllProxies == value)
					return;
				m_showAllProxies = value;
				if (m_initialized)
					BuildTree();
			}
		}

		/// <summary>
		/// The view the tree belongs to (e.g. "Connections"); kept so hosts can tell trees apart.
		/// </summary>
		[DefaultValue("")]
		public string ViewName
		{
			get { return m_viewName; }
			set { m_viewName = value ?? string.Empty; }
		}

		/// <summary>
		/// Comma-separated variable types to show when variables are listed; empty shows all.
		/// </summary>
		[DefaultValue("")]
		public string VariableTypeFilter
		{
			get { return m_variableTypeFilter; }
			set { m_variableTypeFilter = value ?? string.Empty; }
		}

		/// <summary>
		/// Driver file names ("x.c4i") or device types that DeviceFilter lets through.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string[] TypesFilter
		{
			get { return m_typesFilter; }
			set { m_typesFilter = value; }
		}

		/// <summary>
		/// A model filter that keeps devices matching TypesFilter, everything under them, and the
		/// locations that lead to them. Hosts assign it to ModelFilter.
		/// </summary>
		[Browsable(false)]
		public IModelFilter DeviceFilter
		{
			get { return m_deviceFilter; }
		}

		/// <summary>
		/// While set, selection changes are not reported; the last one is reported when it is
		/// cleared.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DelaySelection
		{
			get { return m_delaySelection; }
			set
			{
				m_delaySelection = value;
				if (!value && m_selectionPending)
				{
					m_selectionPending = false;
					RaiseSelectionChanged();
				}
			}
		}

		#endregion

		#region Building

		public void Initialize(ItemFilter filter)
		{
			Initialize(filter, null, null, true, false);
		}

		public void Initialize(ItemFilter filter, string[] typesFilter)
		{
			Initialize(filter, typesFilter, null, true, false);
		}

		public void Initialize(ItemFilter filter, string[] typesFilter, AddItemCallback callback)
		{
			Initialize(filter, typesFilter, callback, true, false);
		}

		public void Initialize(ItemFilter filter, string[] typesFilter, AddItemCallback callback, bool showAllProxies)
		{
			Initialize(filter, typesFilter, callback, showAllProxies, false);
		}

		/// <summary>
		/// Sets what the tree shows and builds it. The tree then follows the project's changes
		/// until it is disposed.
		/// </summary>
		public void Initialize(ItemFilter filter, string[] typesFilter, AddItemCallback callback, bool showAllProxies, bool excludeVariables)
		{
			m_filter = filter;
			m_initialTypes = typesFilter;
			m_callback = callback;
			m_showAllProxies = showAllProxies;
			m_excludeVariables = excludeVariables;

			if (!m_initialized)
			{
				m_initialized = true;
				C4System system = C4System.Instance;
				system.ItemAdded += new ItemAddedEventHandler(OnItemAdded);
				system.ItemChanged += new Quasario.Client.ItemChangedEventHandler(OnItemChanged);
				system.ItemRemoved += new ItemRemovedEventHandler(OnItemRemoved);
				system.ItemMoved += new ItemMovedEventHandler(OnItemMoved);
				system.SystemChanged += new SystemChangedEventHandler(OnSystemChanged);
				system.VariableAdded += new VariableAddedEventHandler(OnVariableAdded);
				system.VariableRenamed += new VariableRenamedEventHandler(OnVariableRenamed);
				system.VariableRemoved += new VariableRemovedEventHandler(OnVariableRemoved);
			}
			BuildTree();
		}

		/// <summary>
		/// Rebuilds the tree from the project, keeping expanded branches and the selection.
		/// </summary>
		public void BuildTree()
		{
			ArrayList expanded = new ArrayList();
			foreach (object model in ExpandedObjects)
			{
				expanded.Add(model);
			}
			object selected = SelectedObject;

			BeginUpdate();
			try
			{
				SmallImageList.Images.Clear();
				SystemRoot root = C4System.Instance.SystemRoot;
				Roots = root == null ? new ArrayList() : new ArrayList { root };
				if (expanded.Count == 0 && root != null)
				{
					// A new tree opens down to the rooms (an engraving tree, whose keypads its host
					// checks as it loads, down to the devices).
					ExpandToRooms(root);
				}
				else
				{
					ExpandedObjects = expanded;
				}
				if (selected != null)
				{
					SelectedObject = selected;
				}
			}
			finally
			{
				EndUpdate();
			}

			TreeChanged?.Invoke();
		}

		/// <summary>
		/// Reapplies the current model filter after the tree or the filter changed.
		/// </summary>
		public void UpdateDTFiltering()
		{
			BuildList(true);
		}

		private void ExpandToRooms(SystemItem item)
		{
			if (item is Device || (item is Room && (m_filter & ItemFilter.ItemFilterEngraving) == 0))
				return;
			Expand(item);
			foreach (SystemItem child in GetChildItems(item))
			{
				ExpandToRooms(child);
			}
		}

		/// <summary>
		/// What the tree shows under item: its child items, then (when the filter shows variables)
		/// its variables.
		/// </summary>
		private ArrayList GetChildren(SystemItem item)
		{
			ArrayList children = GetChildItems(item);
			if (item != null && ShowsVariables)
				children.AddRange(GetVariables(item));
			return children;
		}

		private bool ShowsVariables
		{
			get { return (m_filter & VariableFilters) != 0 && !m_excludeVariables; }
		}

		/// <summary>
		/// The variables of a device (and, with ItemFilter.ShowGlobals, the project's own variables
		/// under the project), of the types VariableTypeFilter names.
		/// </summary>
		private ArrayList GetVariables(SystemItem item)
		{
			var result = new ArrayList();
			int owner;
			if (item is Device || item is SystemAgent)
				owner = item.ID;
			else if (item is SystemRoot && (m_filter & ItemFilter.ShowGlobals) != 0)
				owner = VariableManager.VariableAgentID;
			else
				return result;

			VariableManager manager = C4System.Instance.VariableManager;
			if (manager == null)
				return result;

			List<VariableType> types = ParseVariableTypes();
			foreach (Variable variable in manager.GetVariables(false, true))
			{
				if (variable.DeviceID != owner)
					continue;
				if (types.Count > 0 && !types.Contains(variable.VariableType))
					continue;
				result.Add(variable);
			}
			return result;
		}

		private List<VariableType> ParseVariableTypes()
		{
			var types = new List<VariableType>();
			foreach (string name in m_variableTypeFilter.Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
			{
				VariableType type;
				if (Enum.TryParse(name.Trim(), true, out type) && !types.Contains(type))
					types.Add(type);
			}
			return types;
		}

		/// <summary>
		/// The children of item that the tree's filter, types and callback let through.
		/// </summary>
		private ArrayList GetChildItems(SystemItem item)
		{
			var result = new ArrayList();
			if (item == null)
				return result;

			IEnumerable children = item.Children;
			if (item is SystemRoot && (m_filter & ItemFilter.ShowSystemAgent) != 0)
			{
				var withAgents = new ArrayList(item.Children);
				foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
				{
					if (!withAgents.Contains(agent))
						withAgents.Add(agent);
				}
				children = withAgents;
			}

			foreach (object child in children)
			{
				SystemItem childItem = child as SystemItem;
				if (childItem != null && ShowsItem(childItem))
				{
					result.Add(childItem);
				}
			}
			return result;
		}

		private bool ShowsItem(SystemItem item)
		{
			if (item is SystemAgent)
			{
				if ((m_filter & ItemFilter.ShowSystemAgent) == 0)
					return false;
			}
			else if (item is ProxyDevice)
			{
				if (!ShowsProxies)
					return false;
				ProxyDevice proxy = (ProxyDevice)item;
				if (!m_showAllProxies && proxy.Parent is ProtocolDevice && !proxy.IsPrimaryProxy)
					return false;
				if (!MatchesInitialTypes(item) && !HasMatchingDescendant(item))
					return false;
			}
			else if (item is ProtocolDevice)
			{
				// A protocol device stands outside the rooms; the tree shows it as its proxies.
				return false;
			}
			else if (item is Device)
			{
				bool matches = MatchesInitialTypes(item);
				if (!(ShowsDevices && matches) && !((ShowsDevices || ShowsProxies) && HasMatchingDescendant(item)))
					return false;
			}
			else if (item is Room)
			{
				if (!ShowsRooms)
					return false;
			}

			return m_callback == null || m_callback(item);
		}

		private const ItemFilter VariableFilters = ItemFilter.Variable | ItemFilter.StateVariables | ItemFilter.EventVariables | ItemFilter.isDriverVariable;

		/// <summary>
		/// Devices appear with no filter, for Device, for engraving and whenever variables are
		/// asked for (the variables hang under their devices).
		/// </summary>
		private bool ShowsDevices
		{
			get { return m_filter == ItemFilter.NoFilter || (m_filter & (ItemFilter.Device | ItemFilter.ItemFilterEngraving | VariableFilters)) != 0; }
		}

		private bool ShowsProxies
		{
			get { return ShowsDevices || (m_filter & ItemFilter.ProxyDevice) != 0; }
		}

		private bool ShowsRooms
		{
			get { return ShowsProxies || (m_filter & ItemFilter.Room) != 0; }
		}

		private bool MatchesInitialTypes(SystemItem item)
		{
			return m_initialTypes == null || m_initialTypes.Length == 0 || MatchesTypes(item, m_initialTypes);
		}

		private bool HasMatchingDescendant(SystemItem item)
		{
			foreach (object child in item.Children)
			{
				SystemItem childItem = child as SystemItem;
				if (childItem != null && (MatchesInitialTypes(childItem) || HasMatchingDescendant(childItem)))
					return true;
			}
			return false;
		}

		/// <summary>
		/// An item matches a list of types when its driver file name or its device type is in it
		/// (case ignored).
		/// </summary>
		private static bool MatchesTypes(SystemItem item, string[] types)
		{
			string file = item.ConfigDataFile ?? string.Empty;
			string type = item.DeviceTypeName ?? string.Empty;
			foreach (string t in types)
			{
				if (string.IsNullOrEmpty(t))
					continue;
				if (string.Equals(t, file, StringComparison.OrdinalIgnoreCase) || string.Equals(t, type, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		private bool PassesDeviceFilter(object model)
		{
			SystemItem item = model as SystemItem;
			if (item == null || m_typesFilter == null || m_typesFilter.Length == 0)
				return true;
			// Under a matching device everything stays.
			for (SystemItem walk = item; walk != null; walk = walk.Parent)
			{
				if (walk is Device && MatchesTypes(walk, m_typesFilter))
					return true;
			}
			return ContainsMatch(item);
		}

		private bool ContainsMatch(SystemItem item)
		{
			foreach (object child in item.Children)
			{
				SystemItem childItem = child as SystemItem;
				if (childItem == null)
					continue;
				if ((childItem is Device && MatchesTypes(childItem, m_typesFilter)) || ContainsMatch(childItem))
					return true;
			}
			return false;
		}

		#endregion

		#region Queries

		/// <summary>
		/// Names of the driver files (without ".c4i") of the proxy devices in the tree, each once.
		/// </summary>
		public ArrayList GetCurrentProxies()
		{
			var names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (Device device in AllDevices())
			{
				if (device is ProxyDevice && !string.IsNullOrEmpty(device.ConfigDataFile))
				{
					names.Add(StripExtension(device.ConfigDataFile));
				}
			}
			return new ArrayList(names.ToList());
		}

		/// <summary>
		/// The categories of the drivers of the devices in the tree, each once.
		/// </summary>
		public ArrayList GetCurrentCategories()
		{
			var categories = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (Device device in AllDevices())
			{
				ConfigInfo info = device.ConfigInfo;
				if (info != null && info.Categories != null)
				{
					foreach (string category in info.Categories)
					{
						if (!string.IsNullOrEmpty(category))
							categories.Add(category);
					}
				}
			}
			return new ArrayList(categories.ToList());
		}

		/// <summary>
		/// The driver file names of the devices in the tree whose driver is in category.
		/// </summary>
		public List<string> GetMatchingItemsByCategory(string category)
		{
			var files = new List<string>();
			foreach (Device device in AllDevices())
			{
				ConfigInfo info = device.ConfigInfo;
				if (info != null && info.Categories != null && info.Categories.Any(c => string.Equals(c, category, StringComparison.OrdinalIgnoreCase)))
				{
					string file = device.ConfigDataFile;
					if (!string.IsNullOrEmpty(file) && !files.Contains(file, StringComparer.OrdinalIgnoreCase))
						files.Add(file);
				}
			}
			return files;
		}

		/// <summary>
		/// The index of the next row at or after start (or at or before it, going up) whose text
		/// contains text, case ignored; -1 if there is none.
		/// </summary>
		public int FindMatchingRowContains(string text, int start, SearchDirectionHint direction)
		{
			int count = GetItemCount();
			if (string.IsNullOrEmpty(text) || count == 0)
				return -1;
			int step = direction == SearchDirectionHint.Up ? -1 : 1;
			for (int i = start; i >= 0 && i < count; i += step)
			{
				object model = GetModelObject(i);
				string name = model == null ? string.Empty : model.ToString();
				if (name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
					return i;
			}
			return -1;
		}

		private IEnumerable<Device> AllDevices()
		{
			var devices = new List<Device>();
			foreach (object root in Roots)
			{
				CollectDevices(root as SystemItem, devices);
			}
			return devices;
		}

		private void CollectDevices(SystemItem item, List<Device> devices)
		{
			if (item == null)
				return;
			foreach (SystemItem child in GetChildItems(item))
			{
				Device device = child as Device;
				if (device != null)
					devices.Add(device);
				CollectDevices(child, devices);
			}
		}

		private static string StripExtension(string file)
		{
			return file.EndsWith(".c4i", StringComparison.OrdinalIgnoreCase) ? file.Substring(0, file.Length - 4) : file;
		}

		#endregion

		#region Expanding

		public override void Expand(object model)
		{
			base.Expand(model);
			RaiseExpandedObjectsChanged();
		}

		public override void Collapse(object model)
		{
			base.Collapse(model);
			RaiseExpandedObjectsChanged();
		}

		/// <summary>
		/// Expands every branch, loading children as it goes.
		/// </summary>
		public void DTExpandAll()
		{
			ExpandAll();
			RaiseExpandedObjectsChanged();
		}

		/// <summary>
		/// Folds every room (CollapseFilter.Rooms) or every device (CollapseFilter.Devices), keeping
		/// the other branches as they are.
		/// </summary>
		public void CollapseObjectsByFilter(CollapseFilter filter)
		{
			var keep = new ArrayList();
			foreach (object model in ExpandedObjects)
			{
				bool fold = filter == CollapseFilter.Rooms ? (model is Room || model is Device) : model is Device;
				if (!fold)
					keep.Add(model);
			}
			ExpandedObjects = keep;
			RaiseExpandedObjectsChanged();
		}

		private void RaiseExpandedObjectsChanged()
		{
			if (ExpandedObjectsChanged == null)
				return;
			var expanded = new ArrayList();
			foreach (object model in ExpandedObjects)
				expanded.Add(model);
			ExpandedObjectsChanged(expanded);
		}

		#endregion

		#region Events

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			if (m_delaySelection)
			{
				m_selectionPending = true;
				return;
			}
			RaiseSelectionChanged();
		}

		private void RaiseSelectionChanged()
		{
			object selected = SelectedObject;
			if (selected != null && Equals(selected, m_lastSelectedObject))
				return;
			m_lastSelectedObject = selected;

			Variable variable = selected as Variable;
			if (variable != null)
				SelectedVariableChanged?.Invoke(variable);
			else
				SelectedItemChanged?.Invoke(selected as SystemItem);
		}

		private void OnCellEditFinishing(object sender, CellEditEventArgs e)
		{
			SystemItem item = e.RowObject as SystemItem;
			string name = e.NewValue as string;
			if (e.Cancel || item == null || ReadOnly)
				return;
			if (string.IsNullOrWhiteSpace(name) || name == item.Name)
			{
				e.Cancel = true;
				return;
			}
			C4System.Instance.ItemManager.RenameItem(item, name.Trim());
		}

		private void OnItemAdded(SystemItem item)
		{
			if (InvokeIfNeeded(() => OnItemAdded(item)))
				return;
			BuildTree();
			if (m_autoEdit && IndexOf(item) >= 0 && !ReadOnly)
			{
				SelectedObject = item;
				EnsureModelVisible(item);
				StartCellEdit(ModelToItem(item), 0);
			}
		}

		private void OnItemChanged(SystemItem item)
		{
			if (InvokeIfNeeded(() => OnItemChanged(item)))
				return;
			if (IndexOf(item) >= 0)
				RefreshObject(item);
			else
				BuildTree();
		}

		private void OnItemRemoved(SystemItem item)
		{
			if (InvokeIfNeeded(() => OnItemRemoved(item)))
				return;
			BuildTree();
		}

		private void OnItemMoved(SystemItem item, SystemItem oldParent, SystemItem before)
		{
			if (InvokeIfNeeded(() => OnItemMoved(item, oldParent, before)))
				return;
			BuildTree();
		}

		private void OnVariableAdded(Variable variable)
		{
			OnVariablesChanged();
		}

		private void OnVariableRenamed(int deviceID, int variableID, string name)
		{
			OnVariablesChanged();
		}

		private void OnVariableRemoved(int deviceID, int variableID)
		{
			OnVariablesChanged();
		}

		private void OnVariablesChanged()
		{
			if (InvokeIfNeeded(OnVariablesChanged))
				return;
			if (ShowsVariables)
				BuildTree();
		}

		private void OnSystemChanged()
		{
			if (InvokeIfNeeded(OnSystemChanged))
				return;
			BuildTree();
		}

		/// <summary>
		/// Project events can come from the connection's thread; they are handed to the UI
		/// thread. Returns true when the call was handed on (or the tree is gone).
		/// </summary>
		private bool InvokeIfNeeded(Action action)
		{
			if (IsDisposed)
				return true;
			if (InvokeRequired)
			{
				if (IsHandleCreated)
					BeginInvoke(action);
				return true;
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_initialized)
			{
				C4System system = C4System.Instance;
				system.ItemAdded -= new ItemAddedEventHandler(OnItemAdded);
				system.ItemChanged -= new Quasario.Client.ItemChangedEventHandler(OnItemChanged);
				system.ItemRemoved -= new ItemRemovedEventHandler(OnItemRemoved);
				system.ItemMoved -= new ItemMovedEventHandler(OnItemMoved);
				system.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
				system.VariableAdded -= new VariableAddedEventHandler(OnVariableAdded);
				system.VariableRenamed -= new VariableRenamedEventHandler(OnVariableRenamed);
				system.VariableRemoved -= new VariableRemovedEventHandler(OnVariableRemoved);
				m_initialized = false;
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
