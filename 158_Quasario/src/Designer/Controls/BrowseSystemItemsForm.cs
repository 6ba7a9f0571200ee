// The dialog in which a driver's page picks rooms, devices or variables of the project.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Shows the project's tree (DeviceTree) under a description. With MultiSelect the rows have
	/// check boxes and CheckedItems are the ticked rooms, devices or variables that may be chosen
	/// (checking a room or device ticks what is under it); without it the one selected row is the
	/// choice. Which rows may be chosen: devices whose driver file (or their protocol device's) is
	/// in DeviceTypes, rooms when DeviceTypes names "roomdevice.c4i", variables when variables are
	/// shown, any device when DeviceTypes is empty.
	/// </summary>
	public partial class BrowseSystemItemsForm : Form
	{
		private const string ROOM_DEVICE_TYPE = "roomdevice.c4i";

		private readonly IContainer components = new Container();
		private readonly Label m_description;
		private readonly DeviceTree m_tree;
		private readonly Button m_okButton;
		private readonly Button m_cancelButton;
		private readonly Button m_clearButton;

		private ArrayList m_checkedItems = new ArrayList();
		private ArrayList m_result;
		private string[] m_deviceTypes;
		private bool m_multiSelect;
		private bool m_showAllProxies = true;
		private bool m_includeRooms;
		private bool m_itemFilterSet;
		private bool m_syncing;
		private ItemFilter m_itemFilter = ItemFilter.Room | ItemFilter.Device;
		private AddItemCallback m_addItemCallback;

		public BrowseSystemItemsForm()
		{
			m_description = new Label();
			m_tree = new DeviceTree(components);
			m_okButton = new Button();
			m_cancelButton = new Button();
			m_clearButton = new Button();

			SuspendLayout();

			m_description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_description.Location = new Point(12, 9);
			m_description.Size = new Size(300, 48);

			m_tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_tree.Location = new Point(12, 60);
			m_tree.Size = new Size(300, 380);
			m_tree.ReadOnly = true;
			m_tree.AutoEdit = false;
			m_tree.HideSelection = false;
			m_tree.ItemChecked += OnItemChecked;
			m_tree.SelectionChanged += OnSelectionChanged;

			m_clearButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			m_clearButton.Location = new Point(12, 450);
			m_clearButton.Size = new Size(75, 23);
			m_clearButton.Text = "Clear";
			m_clearButton.Visible = false;
			m_clearButton.Click += OnClearClick;

			m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_okButton.Location = new Point(156, 450);
			m_okButton.Size = new Size(75, 23);
			m_okButton.Text = "OK";
			m_okButton.DialogResult = DialogResult.OK;
			m_okButton.Click += OnOkClick;

			m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_cancelButton.Location = new Point(237, 450);
			m_cancelButton.Size = new Size(75, 23);
			m_cancelButton.Text = "Cancel";
			m_cancelButton.DialogResult = DialogResult.Cancel;

			AcceptButton = m_okButton;
			CancelButton = m_cancelButton;
			ClientSize = new Size(324, 485);
			Controls.AddRange(new Control[] { m_description, m_tree, m_clearButton, m_okButton, m_cancelButton });
			MinimumSize = new Size(280, 300);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Select Items";
			Icon = Utility.LoadApplicationIcon();

			ResumeLayout(false);

			MultiSelect = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Properties

		public string Description
		{
			get { return m_description.Text; }
			set { m_description.Text = value; }
		}

		/// <summary>
		/// Check boxes and any number of items, or one selected item.
		/// </summary>
		public bool MultiSelect
		{
			get { return m_multiSelect; }
			set
			{
				m_multiSelect = value;
				m_tree.CheckBoxes = value;
				m_tree.MultiSelect = false;
			}
		}

		public bool ShowAllProxies
		{
			get { return m_showAllProxies; }
			set { m_showAllProxies = value; }
		}

		/// <summary>
		/// Asked for each item before it is shown; false leaves it out.
		/// </summary>
		public AddItemCallback AddItemCallback
		{
			get { return m_addItemCallback; }
			set { m_addItemCallback = value; }
		}

		/// <summary>
		/// The driver files ("camera.c4i") of the devices that may be chosen. Naming
		/// "roomdevice.c4i" offers rooms; null offers variables (and any device).
		/// </summary>
		public string[] DeviceTypes
		{
			get { return m_deviceTypes; }
			set
			{
				m_deviceTypes = value;
				m_includeRooms = false;
				if (value != null)
				{
					foreach (string type in value)
					{
						if (string.Equals(type, ROOM_DEVICE_TYPE, StringComparison.OrdinalIgnoreCase))
							m_includeRooms = true;
					}
				}
				if (!m_itemFilterSet)
				{
					if (m_includeRooms)
						m_itemFilter = ItemFilter.Room;
					else if (value == null)
						m_itemFilter = ItemFilter.Room | ItemFilter.Device | ItemFilter.ProxyDevice | ItemFilter.Variable;
					else
						m_itemFilter = ItemFilter.Room | ItemFilter.Device;
				}
			}
		}

		public ItemFilter ItemFilter
		{
			get { return m_itemFilter; }
			set
			{
				m_itemFilter = value;
				m_itemFilterSet = true;
			}
		}

		/// <summary>
		/// Comma-separated variable types that are offered when variables are shown.
		/// </summary>
		public string VariableTypeFilter
		{
			get { return m_tree.VariableTypeFilter; }
			set
			{
				m_tree.VariableTypeFilter = value;
				if (!string.IsNullOrEmpty(value) && !m_itemFilterSet)
					m_itemFilter |= ItemFilter.Variable;
			}
		}

		/// <summary>
		/// A Clear button that ends the dialog with OK and nothing chosen.
		/// </summary>
		public bool ShowClearButton
		{
			get { return m_clearButton.Visible; }
			set { m_clearButton.Visible = value; }
		}

		/// <summary>
		/// Set: the items ticked (or, single-select, selected) when the dialog opens. Get: the
		/// items chosen.
		/// </summary>
		public ArrayList CheckedItems
		{
			get
			{
				if (m_result != null)
					return new ArrayList(m_result);
				return IsHandleCreated ? CollectChosen() : new ArrayList(m_checkedItems);
			}
			set
			{
				m_checkedItems = value == null ? new ArrayList() : new ArrayList(value);
				m_result = null;
			}
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_result = null;
			m_syncing = true;
			try
			{
				m_tree.Initialize(m_itemFilter, m_deviceTypes, m_addItemCallback, m_showAllProxies);
				m_tree.DisplayControlControl = false;
				if (m_multiSelect)
				{
					m_tree.CheckObjects(m_checkedItems);
				}
				else if (m_checkedItems.Count > 0)
				{
					RevealAndSelect(m_checkedItems[0]);
				}
			}
			finally
			{
				m_syncing = false;
			}
		}

		private void RevealAndSelect(object model)
		{
			SystemItem item = model as SystemItem;
			for (SystemItem walk = item == null ? null : item.Parent; walk != null; walk = walk.Parent)
			{
				m_tree.Expand(walk);
			}
			m_tree.SelectObject(model, true);
			m_tree.EnsureModelVisible(model);
		}

		/// <summary>
		/// Whether a row stands for something the caller may be given.
		/// </summary>
		private bool IsItemAllowed(object model)
		{
			if (model is Variable)
				return true;
			if (model is SystemRoot)
				return false;
			if (model is Room)
				return m_includeRooms;

			Device device = model as Device;
			if (device == null)
				return false;
			if (m_deviceTypes == null || m_deviceTypes.Length == 0)
				return (m_itemFilter & (ItemFilter.Variable | ItemFilter.StateVariables | ItemFilter.EventVariables | ItemFilter.isDriverVariable)) == 0;
			foreach (string type in m_deviceTypes)
			{
				if (string.Equals(device.ConfigDataFile, type, StringComparison.OrdinalIgnoreCase))
					return true;
				ProxyDevice proxy = device as ProxyDevice;
				if (proxy != null && proxy.ProtocolDevice != null && string.Equals(proxy.ProtocolDevice.ConfigDataFile, type, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		private ArrayList CollectChosen()
		{
			ArrayList chosen = new ArrayList();
			if (m_multiSelect)
			{
				CollectChecked(m_tree.Roots, chosen);
			}
			else
			{
				object selected = m_tree.SelectedObject;
				if (selected != null && IsItemAllowed(selected))
					chosen.Add(selected);
			}
			return chosen;
		}

		private void CollectChecked(IEnumerable models, ArrayList chosen)
		{
			foreach (object model in models)
			{
				if (m_tree.IsChecked(model) && IsItemAllowed(model) && !chosen.Contains(model))
					chosen.Add(model);
				CollectChecked(m_tree.GetChildren(model), chosen);
			}
		}

		/// <summary>
		/// Ticking a row ticks (or clears) everything under it.
		/// </summary>
		private void OnItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (m_syncing)
				return;
			OLVListItem item = e.Item as OLVListItem;
			if (item == null)
				return;
			m_syncing = true;
			try
			{
				SetCheckedBelow(item.RowObject, item.Checked);
			}
			finally
			{
				m_syncing = false;
			}
		}

		private void SetCheckedBelow(object model, bool isChecked)
		{
			foreach (object child in m_tree.GetChildren(model))
			{
				if (isChecked)
					m_tree.CheckObject(child);
				else
					m_tree.UncheckObject(child);
				SetCheckedBelow(child, isChecked);
			}
		}

		/// <summary>
		/// Single-select: a row that cannot be chosen passes the selection on to the next row that
		/// can.
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			if (m_multiSelect || m_syncing)
				return;
			OLVListItem item = m_tree.SelectedItem;
			if (item == null || IsItemAllowed(item.RowObject))
			{
				m_okButton.Enabled = item != null;
				return;
			}
			m_syncing = true;
			try
			{
				item.Selected = false;
				m_tree.LastSelectedObject = null;
				for (OLVListItem next = m_tree.GetNextItem(item); next != null; next = m_tree.GetNextItem(next))
				{
					if (IsItemAllowed(next.RowObject))
					{
						next.Selected = true;
						break;
					}
				}
				m_okButton.Enabled = m_tree.SelectedItem != null;
			}
			finally
			{
				m_syncing = false;
			}
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			m_result = CollectChosen();
		}

		private void OnClearClick(object sender, EventArgs e)
		{
			m_result = new ArrayList();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
