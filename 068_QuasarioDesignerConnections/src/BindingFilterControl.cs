/*
 * Keeps one shared set of binding filters (room, connection state and free text) and mirrors it in
 * a small strip of editors. BindingFilterState builds its room list from the client system's items
 * and raises an event only when a list, selection or text really changes. Each
 * BindingFilterControl refills and reselects its editors from those events and writes user edits
 * back into the same state, so every strip shows the same choices. Callers pass bindings to
 * FilterBindings, which keeps a binding only if it passes the room, state and text checks in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Quasario.Designer.Connections
{
	public partial class BindingFilterControl : UserControl
	{
		/// <summary>
		/// Raised after a user edit to any filter, once the shared state has the new value and the
		/// background has been recolored.
		/// </summary>
		public event EventHandler FilterChanged;
		/// <summary>
		/// Raised by the Clear Filters button with null event args, after all three editors have
		/// been reset.
		/// </summary>
		public event EventHandler FiltersCleared;

		/// <summary>
		/// Every control holds the same instance, so a choice made in one strip appears in all
		/// others.
		/// </summary>
		private BindingFilterState m_filterState = BindingFilterState.Instance;

		public BindingFilterControl()
		{
			// Must come first, because PopulateFilters writes into the combo boxes and text box
			// created here.
			InitializeComponent();

			// Setting the combo selections fires their change handlers, which write the selections
			// back into the shared state; FilterChanged has no subscribers yet.
			PopulateFilters();

			m_filterState.RoomsChanged += HandleRoomsChanged;
			m_filterState.SelectedRoomChanged += HandleSelectedRoomChanged;

			m_filterState.BindingStatesChanged += HandleBindingStatesChanged;
			m_filterState.SelectedBindingStateChanged += HandleSelectedBindingStateChanged;

			m_filterState.FilterTextChanged += HandleFilterTextChanged;

			SetColor();
		}

		private void PopulateFilters()
		{
			PopulateRoomFilter();
			PopulateBindingStatesFilter();

			SetFilterText();
		}

		private void HandleRoomsChanged(object sender, List<string> e)
		{
			PopulateRoomFilter();
		}

		/// <summary>
		/// Marshals to the UI thread with Invoke, since RoomsChanged can come from system item
		/// events rather than from this control.
		/// </summary>
		private void PopulateRoomFilter()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(PopulateRoomFilter));
				return;
			}

			List<string> rooms = m_filterState.Rooms;

			// Clearing and refilling the list loses the selection, so SetRoomSelection restores it
			// from the shared state.
			m_roomFilter.Items.Clear();

			m_roomFilter.Items.AddRange(rooms.ToArray());

			SetRoomSelection();
		}

		private void HandleSelectedRoomChanged(object sender, string e)
		{
			SetRoomSelection();
		}

		/// <summary>
		/// Falls back to index 0, which is "All Rooms" because PopulateRooms always inserts it
		/// first. Example: state room "Kitchen" with items [All Rooms, Den, Kitchen] selects index
		/// 2; if Kitchen is gone, index 0 is selected and the change handler writes "All Rooms"
		/// back.
		/// </summary>
		private void SetRoomSelection()
		{
			string selectedRoom = m_filterState.SelectedRoom;
			// Returning when the combo already shows the room avoids re-firing OnRoomFilterChanged
			// and a redundant FilterChanged.
			if (selectedRoom != null && (m_roomFilter.SelectedItem as string) == selectedRoom)
			{
				return;
			}

			if (selectedRoom != null)
			{
				int index = m_roomFilter.FindStringExact(selectedRoom);
				if (index >= 0)
				{
					m_roomFilter.SelectedIndex = index;
					return;
				}
			}

			m_roomFilter.SelectedIndex = 0;
		}

		private void HandleBindingStatesChanged(object sender, List<string> e)
		{
			PopulateBindingStatesFilter();
		}

		private void PopulateBindingStatesFilter()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(PopulateBindingStatesFilter));
				return;
			}

			List<string> bindingStates = m_filterState.BindingStates;

			m_bindingStatesFilter.Items.Clear();

			m_bindingStatesFilter.Items.AddRange(bindingStates.ToArray());

			SetBindingStatesSelection();
		}

		private void HandleSelectedBindingStateChanged(object sender, string e)
		{
			SetBindingStatesSelection();
		}

		/// <summary>
		/// Same rule as SetRoomSelection; index 0 is All Connections because PopulateBindingStates
		/// puts it first.
		/// </summary>
		private void SetBindingStatesSelection()
		{
			string selectedBindingState = m_filterState.SelectedBindingState;
			if (selectedBindingState != null
				&& (m_bindingStatesFilter.SelectedItem as string) == selectedBindingState)
			{
				return;
			}

			if (selectedBindingState != null)
			{
				int index = m_bindingStatesFilter.FindStringExact(selectedBindingState);
				if (index >= 0)
				{
					m_bindingStatesFilter.SelectedIndex = index;
					return;
				}
			}

			m_bindingStatesFilter.SelectedIndex = 0;
		}

		private void HandleFilterTextChanged(object sender, string e)
		{
			SetFilterText();
		}

		/// <summary>
		/// Compares first because setting Text raises TextChanged, which would write the value back
		/// and raise FilterChanged again.
		/// </summary>
		private void SetFilterText()
		{
			string newValue = m_filterState.FilterText;

			if (m_textFilter.Text != newValue)
			{
				m_textFilter.Text = newValue;
			}
		}

		/// <summary>
		/// Each reset fires that editor's change handler, so the shared state is cleared and
		/// FilterChanged can fire up to three times before FiltersCleared.
		/// </summary>
		private void OnClearButtonClick(object sender, EventArgs e)
		{
			m_roomFilter.SelectedIndex = 0;
			m_bindingStatesFilter.SelectedIndex = 0;
			m_textFilter.Text = "";

			FiltersCleared?.Invoke(this, null);
		}

		private void OnTextFilterChanged(object sender, EventArgs e)
		{
			// The state raises FilterTextChanged for other strips; this strip's SetFilterText then
			// finds no difference and leaves the box alone.
			m_filterState.FilterText = (sender as TextBox).Text;
			OnAnyFilterChanged();
		}

		private void OnBindingStatesFilterChanged(object sender, EventArgs e)
		{
			string selectedBindingState = (sender as ComboBox).SelectedItem as string;
			m_filterState.SelectedBindingState = selectedBindingState;
			OnAnyFilterChanged();
		}

		private void OnRoomFilterChanged(object sender, EventArgs e)
		{
			string selectedRoom = (sender as ComboBox).SelectedItem as string;
			m_filterState.SelectedRoom = selectedRoom;
			OnAnyFilterChanged();
		}

		/// <summary>
		/// Uses the active caption color whenever any filter is set, marking the list as narrowed.
		/// </summary>
		public void SetColor()
		{
			if (m_filterState.AllFiltersClear)
			{
				BackColor = System.Drawing.SystemColors.Control;
			}
			else
			{
				BackColor = System.Drawing.SystemColors.ActiveCaption;
			}
		}

		/// <summary>
		/// The color is read from the shared state, which the calling handler has already updated.
		/// </summary>
		private void OnAnyFilterChanged()
		{
			SetColor();
			FilterChanged?.Invoke(this, null);
		}

	}

	/// <summary>
	/// Each setter raises its event only on a real change, comparing lists element by element,
	/// which stops control and state from echoing the same value back and forth.
	/// </summary>
	public sealed class BindingFilterState
	{
		/// <summary>
		/// Kept at index 0 of Rooms; selecting it, or having no room at all, means no room filter.
		/// </summary>
		public const string ALL_ROOMS = "All Rooms";

		// ReSharper disable once InconsistentNaming
		public struct BINDING_STATES
		{
			/// <summary>
			/// First entry of BindingStates; it or a null selection means no state filter.
			/// </summary>
			public const string ALL = "All Connections";
			public const string BOUND = "Connected";
			public const string UNBOUND = "Not Connected";
		}

		private List<string> m_rooms = new List<string>();
		private List<string> m_bindingStates = new List<string>();
		private string m_filterText = "";
		private string m_selectedRoom;
		private string m_selectedBindingState;

		public event EventHandler<List<string>> RoomsChanged;
		public event EventHandler<string> SelectedRoomChanged;

		public event EventHandler<List<string>> BindingStatesChanged;
		public event EventHandler<string> SelectedBindingStateChanged;

		public event EventHandler<string> FilterTextChanged;

		/// <summary>
		/// Reached only through the static instance field, so it runs once, when the type is first
		/// used, and hooks the system's item events so rooms follow added, removed or changed
		/// items.
		/// </summary>
		private BindingFilterState()
		{
			PopulateRooms();
			PopulateBindingStates();

			Client.C4System.Instance.SystemChanged += SetFilters;

			Client.C4System.Instance.ItemAdded += PopulateRooms;
			Client.C4System.Instance.ItemRemoved += PopulateRooms;
			Client.C4System.Instance.ItemChanged += PopulateRooms;
		}

		/// <summary>
		/// On a system change, text and state filters reset and the room list is rebuilt; the
		/// selected room stays as it is until a control falls back to index 0.
		/// </summary>
		private void SetFilters()
		{
			FilterText = "";
			SelectedBindingState = BINDING_STATES.ALL;
			PopulateRooms();
		}

		private void PopulateRooms(Client.SystemItem item)
		{
			PopulateRooms();
		}

		/// <summary>
		/// Example: items Den, Kitchen and a second Den give [All Rooms, Den, Kitchen]; the Rooms
		/// setter then raises RoomsChanged only if that differs from the current list.
		/// </summary>
		private void PopulateRooms()
		{
			var items = Client.C4System.Instance.ItemManager.GetAllItems();

			var newRooms = new List<string>();
			foreach (Client.SystemItem item in items)
			{
				if ((item is Client.Room) && (!newRooms.Contains(item.Name)))
				{
					newRooms.Add(item.Name);
				}
			}

			// Sorting before the insert keeps "All Rooms" at index 0 whatever the names are.
			newRooms.Sort(Comparer<string>.Default);

			// While we are here, let's add All Rooms at the top.
			newRooms.Insert(0, ALL_ROOMS);

			Rooms = newRooms;
		}

		private void PopulateBindingStates()
		{
			// This order is the order the combo box shows.
			BindingStates = new List<string> {BINDING_STATES.ALL, BINDING_STATES.UNBOUND, BINDING_STATES.BOUND};
		}

		public List<string> Rooms
		{
			get
			{
				return m_rooms;
			}

			set
			{
				// A rebuilt list with the same names in the same order does not raise
				// RoomsChanged.
				if (m_rooms.SequenceEqual(value) == false)
				{
					m_rooms = value;
					RoomsChanged?.Invoke(this, m_rooms);
				}
			}
		}

		public string SelectedRoom
		{
			get
			{
				return m_selectedRoom;
			}

			set
			{
				if (m_selectedRoom != value)
				{
					m_selectedRoom = value;
					SelectedRoomChanged?.Invoke(this, m_selectedRoom);
				}
			}
		}

		public List<string> BindingStates
		{
			get
			{
				return m_bindingStates;
			}

			set
			{
				if (m_bindingStates.SequenceEqual(value) == false)
				{
					m_bindingStates = value;
					BindingStatesChanged?.Invoke(this, m_bindingStates);
				}
			}
		}

		public string SelectedBindingState
		{
			get
			{
				return m_selectedBindingState;
			}

			set
			{
				if (m_selectedBindingState != value)
				{
					m_selectedBindingState = value;
					SelectedBindingStateChanged?.Invoke(this, m_selectedBindingState);
				}
			}
		}

		public string FilterText
		{
			get
			{
				return m_filterText;
			}

			set
			{
				if (m_filterText != value)
				{
					m_filterText = value;
					FilterTextChanged?.Invoke(this, m_filterText);
				}
			}
		}

		public bool RoomClear
		{
			get
			{
				return m_selectedRoom == null || m_selectedRoom == ALL_ROOMS;
			}
		}

		public bool BindingStateClear
		{
			get
			{
				return m_selectedBindingState == null || m_selectedBindingState == BINDING_STATES.ALL;
			}
		}

		public bool TextClear
		{
			get
			{
				return m_filterText == null || m_filterText == "";
			}
		}

		/// <summary>
		/// Drives the strip's background color in SetColor.
		/// </summary>
		public bool AllFiltersClear
		{
			get
			{
				return RoomClear && BindingStateClear && TextClear;
			}
		}

		public List<Client.Binding> FilterBindings(List<Client.Binding> bindings)
		{
			return FilterBindings(bindings, null);
		}

		/// <summary>
		/// FindAll returns a new list and leaves the input as it is; scenes maps a scene id to the
		/// items in that scene.
		/// </summary>
		public List<Client.Binding> FilterBindings(List<Client.Binding> bindings, Dictionary<string, List<Client.SystemItem>> scenes = null)
		{
			return bindings.FindAll(
				delegate (Client.Binding binding)
				{
					if (PassesRoomFilter(binding, scenes) == false)
					{
						return false;
					}
					if (PassesBindingStateFilter(binding) == false)
					{
						return false;
					}
					if (PassesTextFilter(binding) == false)
					{
						return false;
					}

					return true;
				});
		}

		// return true if the given binding's device is in the selected currentRoom
		private bool PassesRoomFilter(Client.Binding binding, Dictionary<string, List <Client.SystemItem>> scenes)
		{
			if (RoomClear)
				return true;

			// A null device reaches the default branch of GetDeviceRoom and yields an empty
			// string, so it fails any named room.
			var device = binding.Device;

			/// here we need to prepare for following list of bindings: 'Advanced Lighting ...'
			/// we know that binding.Device.Name (Advanced Lighting) refers to quasario.agent.adv_lighting
			/// the best option is to generate IR list for particular room
			/// unfortunately, this option is not so fast and we cannot provide it to UI now
			/// we can cache a result but it will nt work when adv lighting is reused across several rooms
			/// our options now are:
			///     we can check the name of the binding - 'Advanced Lighting' and check its scene by querying 'GET_SCENE'
			///     this option won't provide nested bindings that are linked to devices in targeted room, but rather in the other rooms
			if (device?.Name?.Contains("Advanced Lighting") ?? false)
			{
				// GET_SCENE has the same scene ID across all widgets - thus we don't need to get binding in its whole
				var sceneId = binding?.Name?
					.Replace("Scene ", "")?
					.Replace(" Top Button Link", "")?.
					Replace(" Bottom Button Link", "")?.
					Replace(" Toggle Button Link", "");

				// Example: binding name "Scene 12 Top Button Link" strips to "12"; the binding
				// passes if any item under that id sits in the selected room, otherwise the check
				// falls through to the binding's own device.
				if (scenes != null 
					&& !string.IsNullOrEmpty(sceneId) 
					&& scenes.ContainsKey(sceneId))
				{
					// go through all of the scenes
					foreach (var s in scenes[sceneId])
					{
						if (GetDeviceRoom(s) == this.SelectedRoom)
							return true;
					}
				}
				// in case we don't have a binding list for the scene - i.e. adv lighting is used only once across the whole environment
			}

			if (GetDeviceRoom(device) == this.SelectedRoom)
				return true;

			return false;
		}
		
		/// <summary>
		/// Type patterns never match null, so null, non-device items and devices without a room all
		/// return an empty string.
		/// </summary>
		private string GetDeviceRoom(Client.SystemItem device)
		{ 
			switch (device)
			{
				// we have to double check room type of the device due to proxy bindings taht might have been used in notifications
				case Client.ProtocolDevice protocolDevice:
					return protocolDevice.Room?.Name ?? string.Empty;
				case Client.ProxyDevice proxyDevice:
					return proxyDevice.Room?.Name ?? string.Empty;
				case Client.Room room:
					return device.Name ?? string.Empty;
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// BOUND needs Bound true and UNBOUND needs it false; any other selected value fails every
		/// binding.
		/// </summary>
		private bool PassesBindingStateFilter(Client.Binding binding)
		{
			if (BindingStateClear)
				return true;

			if (SelectedBindingState == BINDING_STATES.BOUND && binding.Bound)
				return true;

			if (SelectedBindingState == BINDING_STATES.UNBOUND && !binding.Bound)
				return true;

			return false;
		}

		// return true if the given binding's device matches any of the selected text filter
		private bool PassesTextFilter(Client.Binding binding)
		{
			if (binding == null)
				return false;

			if ((FilterText?.Length ?? 0) == 0)
				return true;

			var device = binding.Device;

			// Splitting on single spaces turns "den  lamp" into three tokens, one empty; IndexOf
			// finds an empty token at 0 in any non-null field, so extra spaces do not narrow the
			// match.
			var textFilters = new List<string>(FilterText.Split(' '));
			var searchedFields = new List<string>();

			// Add the device name if we have a valid device
			if (device != null)
			{
				searchedFields.Add(device.Name);
			}

			// Always add the binding name
			searchedFields.Add(binding.Name);

			if (device is Client.ProtocolDevice)
			{
				var realDevice = device as Client.ProtocolDevice;
				searchedFields.Add(realDevice.Manufacturer);
				searchedFields.Add(realDevice.Model);
				if (realDevice.Room != null)
				{
					searchedFields.Add(realDevice.Room.Name);
				}
			}

			if (device is Client.ProxyDevice)
			{
				var variableDevice = device as Client.ProxyDevice;
				searchedFields.Add(variableDevice.Manufacturer);
				searchedFields.Add(variableDevice.Model);
				if (variableDevice.Room != null)
				{
					searchedFields.Add(variableDevice.Room.Name);
				}
			}

			// Every token must occur, ignoring case under the current culture, in at least one
			// field, and tokens may match different fields: "kitchen dimmer" passes a device named
			// Dimmer in room Kitchen.
			if (textFilters.All(text => searchedFields.Any(
					field => field != null && System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(
						field, text, System.Globalization.CompareOptions.IgnoreCase) >= 0)))
			{
				return true;
			}

			return false;
		}

		public static BindingFilterState Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Built during type initialization, which also runs the constructor's system
		/// subscriptions.
		/// </summary>
		private static readonly BindingFilterState instance = new BindingFilterState();
	}
}
