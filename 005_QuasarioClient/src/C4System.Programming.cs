using System;
using System.Collections.Generic;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// C4System's bindings, variables and programming: the three managers and their events.
	/// The managers are made on first use; from then on they read their part of the project
	/// whenever the item tree is read (connecting, Refresh) and follow the Director's events.
	/// </summary>
	public partial class C4System
	{
		private readonly object m_managersLock = new object();
		private BindingManager m_bindingManager;
		private VariableManager m_variableManager;
		private CodeItemManager m_codeItemManager;

		/// <summary>
		/// Makes the three managers, has them follow the Director and reads them when connected.
		/// </summary>
		private void EnsureProgrammingManagers()
		{
			if (m_codeItemManager != null)
			{
				return;
			}
			lock (m_managersLock)
			{
				if (m_codeItemManager != null)
				{
					return;
				}
				BindingManager bindings = new BindingManager(this);
				VariableManager variables = new VariableManager(this);
				CodeItemManager codeItems = new CodeItemManager(this);
				DirectorEvent += bindings.OnDirectorEvent;
				DirectorEvent += variables.OnDirectorEvent;
				DirectorEvent += codeItems.OnDirectorEvent;
				SystemRead += bindings.Load;
				SystemRead += variables.Load;
				SystemRead += codeItems.Load;
				ItemAdded += bindings.OnItemAdded;
				ItemChanged += bindings.OnItemChanged;
				ItemRemoved += bindings.OnItemRemoved;
				ItemRemoved += variables.OnItemRemoved;
				ItemRemoved += codeItems.OnItemRemoved;
				bindings.Load();
				variables.Load();
				codeItems.Load();
				m_bindingManager = bindings;
				m_variableManager = variables;
				m_codeItemManager = codeItems;
			}
		}

		/// <summary>
		/// The ids of an item and of everything under it (for a removed item: what left with it).
		/// </summary>
		internal static HashSet<int> SubtreeIds(SystemItem item)
		{
			HashSet<int> ids = new HashSet<int>();
			Stack<SystemItem> stack = new Stack<SystemItem>();
			stack.Push(item);
			while (stack.Count > 0)
			{
				SystemItem one = stack.Pop();
				if (ids.Add(one.ID))
				{
					foreach (SystemItem child in one.Children)
					{
						stack.Push(child);
					}
				}
			}
			return ids;
		}

		/// <summary>
		/// The project's bindings and network bindings.
		/// </summary>
		public BindingManager BindingManager
		{
			get
			{
				EnsureProgrammingManagers();
				return m_bindingManager;
			}
		}

		/// <summary>
		/// The project's variables.
		/// </summary>
		public VariableManager VariableManager
		{
			get
			{
				EnsureProgrammingManagers();
				return m_variableManager;
			}
		}

		/// <summary>
		/// The project's programming.
		/// </summary>
		public CodeItemManager CodeItemManager
		{
			get
			{
				EnsureProgrammingManagers();
				return m_codeItemManager;
			}
		}

		#region Binding events

		/// <summary>
		/// A binding changed on the Director (bound, unbound, flags).
		/// </summary>
		public event BindingChangedEventHandler BindingChanged;

		/// <summary>
		/// Bindings appeared (a device with connections was added).
		/// </summary>
		public event BindingsUpdatedEventHandler BindingsUpdated;

		/// <summary>
		/// A network binding got or lost its address.
		/// </summary>
		public event NetworkBindingChangedEventHandler NetworkBindingChanged;

		/// <summary>
		/// The device that answered an identify request is already identified as another device.
		/// </summary>
		public event DeviceAlreadyIdentifiedHandler DeviceAlreadyIdentified;

		internal void OnBindingChanged(Binding binding)
		{
			BindingChangedEventHandler handler = BindingChanged;
			if (handler != null)
			{
				handler(binding);
			}
		}

		internal void OnBindingsUpdated(Binding[] bindings)
		{
			BindingsUpdatedEventHandler handler = BindingsUpdated;
			if (handler != null)
			{
				handler(bindings);
			}
		}

		internal void OnNetworkBindingChanged(NetworkBinding binding)
		{
			NetworkBindingChangedEventHandler handler = NetworkBindingChanged;
			if (handler != null)
			{
				handler(binding);
			}
		}

		internal void OnDeviceAlreadyIdentified(int deviceId)
		{
			DeviceAlreadyIdentifiedHandler handler = DeviceAlreadyIdentified;
			if (handler != null)
			{
				handler(deviceId);
			}
		}

		#endregion

		#region Variable events

		public event VariableAddedEventHandler VariableAdded;
		public event VariableModifiedEventHandler VariableModified;
		public event VariableRenamedEventHandler VariableRenamed;
		public event VariableRemovedEventHandler VariableRemoved;

		/// <summary>
		/// Variable containers (VariableManager.GetVariableBindings), as the Director changes them.
		/// </summary>
		public event VariableBindingAddedEventHandler VariableBindingAdded;
		public event VariableBindingRemovedEventHandler VariableBindingRemoved;
		public event VariableBindingRenamedEventHandler VariableBindingRenamed;

		internal void OnVariableBindingAdded(VariableBinding binding)
		{
			VariableBindingAddedEventHandler handler = VariableBindingAdded;
			if (handler != null)
			{
				handler(binding);
			}
		}

		internal void OnVariableBindingRemoved(int bindingId)
		{
			VariableBindingRemovedEventHandler handler = VariableBindingRemoved;
			if (handler != null)
			{
				handler(bindingId);
			}
		}

		internal void OnVariableBindingRenamed(int bindingId, string name)
		{
			VariableBindingRenamedEventHandler handler = VariableBindingRenamed;
			if (handler != null)
			{
				handler(bindingId, name);
			}
		}

		internal void OnVariableAdded(Variable variable)
		{
			VariableAddedEventHandler handler = VariableAdded;
			if (handler != null)
			{
				handler(variable);
			}
		}

		internal void OnVariableModified(Variable variable)
		{
			VariableModifiedEventHandler handler = VariableModified;
			if (handler != null)
			{
				handler(variable);
			}
		}

		internal void OnVariableRenamed(int deviceId, int variableId, string name)
		{
			VariableRenamedEventHandler handler = VariableRenamed;
			if (handler != null)
			{
				handler(deviceId, variableId, name);
			}
		}

		internal void OnVariableRemoved(int deviceId, int variableId)
		{
			VariableRemovedEventHandler handler = VariableRemoved;
			if (handler != null)
			{
				handler(deviceId, variableId);
			}
		}

		#endregion

		#region Code item events

		public event CodeItemAddedEventHandler CodeItemAdded;
		public event CodeItemAddedToExpEventHandler CodeItemAddedToExpression;
		public event CodeItemMovedEventHandler CodeItemMoved;
		public event CodeItemRemovedEventHandler CodeItemRemoved;
		public event CodeItemEnabledEventHandler CodeItemEnabled;
		public event CodeItemCommandUpdatedEventHandler CodeItemCommandUpdated;

		internal void OnCodeItemAdded(int eventSource, int eventId, int parentId, int beforeId, CodeItem codeItem)
		{
			CodeItemAddedEventHandler handler = CodeItemAdded;
			if (handler != null)
			{
				handler(eventSource, eventId, parentId, beforeId, codeItem);
			}
		}

		internal void OnCodeItemAddedToExpression(int eventSource, int eventId, int parentId, int expressionId, int beforeId, CodeItem codeItem)
		{
			CodeItemAddedToExpEventHandler handler = CodeItemAddedToExpression;
			if (handler != null)
			{
				handler(eventSource, eventId, parentId, expressionId, beforeId, codeItem);
			}
		}

		internal void OnCodeItemMoved(int eventSource, int eventId, int parentId, int beforeId, int codeItemId, int elseItemId, int creatorId, string creatorState)
		{
			CodeItemMovedEventHandler handler = CodeItemMoved;
			if (handler != null)
			{
				handler(eventSource, eventId, parentId, beforeId, codeItemId, elseItemId, creatorId, creatorState);
			}
		}

		internal void OnCodeItemRemoved(int eventSource, int eventId, int codeItemId)
		{
			CodeItemRemovedEventHandler handler = CodeItemRemoved;
			if (handler != null)
			{
				handler(eventSource, eventId, codeItemId);
			}
		}

		internal void OnCodeItemEnabled(int eventSource, int eventId, int codeItemId, bool enabled)
		{
			CodeItemEnabledEventHandler handler = CodeItemEnabled;
			if (handler != null)
			{
				handler(eventSource, eventId, codeItemId, enabled);
			}
		}

		internal void OnCodeItemCommandUpdated(int eventSource, int eventId, int codeItemId, int deviceId, int creatorId, string description, string xmlData)
		{
			CodeItemCommandUpdatedEventHandler handler = CodeItemCommandUpdated;
			if (handler != null)
			{
				handler(eventSource, eventId, codeItemId, deviceId, creatorId, description, xmlData);
			}
		}

		#endregion
	}
}
