// The list of the detective suite and the design view's detail tab that shows connections or
// programming as a tree of DSItems.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A tree of DSItems (a device or event, and under it its bindings or code items) that the host
	/// fills through Items, with a bar above it: "Show All" (DisplayEmpties: items with nothing
	/// under them too), "Show Hidden" (ShowHidden), for programming the Events / Actions / Both
	/// choice (ShowEvents) and Refresh (RefreshList). The host rebuilds its items on those events.
	/// With AllowGoToDevice, double-clicking a row selects its device in the composer's system tree.
	/// </summary>
	public class DSControl : UserControl
	{
		private readonly Panel m_panel;
		private readonly CheckBox m_showAllCheckBox;
		private readonly CheckBox m_showHiddenCheckBox;
		private readonly RadioButton m_eventsRadioButton;
		private readonly RadioButton m_actionsRadioButton;
		private readonly RadioButton m_bothRadioButton;
		private readonly Button m_refreshButton;
		private readonly TreeListView m_tree;
		private readonly OLVColumn m_nameColumn;
		private readonly ToolTip m_toolTip;
		private readonly ContextMenuStrip m_menu;
		private readonly ToolStripMenuItem m_goToDeviceMenuItem;

		private DSControlType m_type = DSControlType.Connections;
		private List<DSItem> m_items = new List<DSItem>();
		private string m_emptyMessage;
		private bool m_showProgrammingRadioButtons = true;
		private bool m_programmingSynced = true;
		private bool m_allowGoToDevice = true;

		public event RefreshListHandler RefreshList;
		public event ShowHiddenHandler ShowHidden;
		public event ShowEventsHandler ShowEvents;

		public DSControl()
		{
			m_panel = new Panel();
			m_showAllCheckBox = new CheckBox();
			m_showHiddenCheckBox = new CheckBox();
			m_eventsRadioButton = new RadioButton();
			m_actionsRadioButton = new RadioButton();
			m_bothRadioButton = new RadioButton();
			m_refreshButton = new Button();
			m_tree = new TreeListView();
			m_nameColumn = new OLVColumn();
			m_toolTip = new ToolTip();
			m_menu = new ContextMenuStrip();
			m_goToDeviceMenuItem = new ToolStripMenuItem("Go to Device");

			SuspendLayout();

			m_panel.Dock = DockStyle.Top;
			m_panel.Height = 28;

			m_showAllCheckBox.Text = "Show All";
			m_showAllCheckBox.AutoSize = true;
			m_showAllCheckBox.Location = new Point(4, 6);
			m_showAllCheckBox.CheckedChanged += OnShowAllChanged;

			m_showHiddenCheckBox.Text = "Show Hidden";
			m_showHiddenCheckBox.AutoSize = true;
			m_showHiddenCheckBox.Location = new Point(84, 6);
			m_showHiddenCheckBox.CheckedChanged += OnShowHiddenChanged;

			m_eventsRadioButton.Text = "Events";
			m_eventsRadioButton.AutoSize = true;
			m_eventsRadioButton.Location = new Point(190, 6);
			m_eventsRadioButton.Checked = true;
			m_eventsRadioButton.CheckedChanged += OnShowEventsChanged;

			m_actionsRadioButton.Text = "Actions";
			m_actionsRadioButton.AutoSize = true;
			m_actionsRadioButton.Location = new Point(260, 6);
			m_actionsRadioButton.CheckedChanged += OnShowEventsChanged;

			m_bothRadioButton.Text = "Both";
			m_bothRadioButton.AutoSize = true;
			m_bothRadioButton.Location = new Point(334, 6);
			m_bothRadioButton.CheckedChanged += OnShowEventsChanged;

			m_refreshButton.Text = "Refresh";
			m_refreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_refreshButton.Size = new Size(75, 23);
			m_refreshButton.Location = new Point(m_panel.Width - 79, 2);
			m_refreshButton.Click += OnRefreshClick;

			m_panel.Controls.AddRange(new Control[] { m_showAllCheckBox, m_showHiddenCheckBox, m_eventsRadioButton, m_actionsRadioButton, m_bothRadioButton, m_refreshButton });

			m_nameColumn.Text = "Name";
			m_nameColumn.FillsFreeSpace = true;
			m_nameColumn.IsEditable = false;
			m_nameColumn.AspectGetter = delegate (object model) { DSItem item = model as DSItem; return item == null ? string.Empty : item.Name ?? (item.CodeItem is Quasario.Client.Binding ? BindingText((Quasario.Client.Binding)item.CodeItem) : string.Empty); };
			m_nameColumn.ImageGetter = delegate (object model) { DSItem item = model as DSItem; return item == null ? null : item.SmallImage; };

			m_tree.Dock = DockStyle.Fill;
			m_tree.AllColumns.Add(m_nameColumn);
			m_tree.Columns.Add(m_nameColumn);
			m_tree.View = View.Details;
			m_tree.HeaderStyle = ColumnHeaderStyle.None;
			m_tree.FullRowSelect = true;
			m_tree.HideSelection = false;
			m_tree.MultiSelect = false;
			m_tree.CanExpandGetter = delegate (object model) { DSItem item = model as DSItem; return item != null && item.Children != null && item.Children.Count > 0; };
			m_tree.ChildrenGetter = delegate (object model) { DSItem item = model as DSItem; return item == null || item.Children == null ? new ArrayList() : item.Children; };
			// A row shows when it passes or one below it does (an empty device or event shows with Show All).
			m_tree.UseFiltering = true;
			m_tree.ModelFilter = new ModelFilter(delegate (object model) { DSItem item = model as DSItem; return DisplayEmpties || (item != null && (item.ItemType == DSItemType.Binding || item.ItemType == DSItemType.CodeItem || item.ItemType == DSItemType.Trigger)); });
			m_tree.FormatRow += OnFormatRow;
			m_tree.CellToolTipShowing += OnCellToolTipShowing;
			m_tree.DoubleClick += OnTreeDoubleClick;
			m_tree.ContextMenuStrip = m_menu;

			m_goToDeviceMenuItem.Click += OnGoToDevice;
			m_menu.Items.Add(m_goToDeviceMenuItem);
			m_menu.Opening += OnMenuOpening;

			Controls.Add(m_tree);
			Controls.Add(m_panel);
			Size = new Size(440, 260);

			ResumeLayout(false);
			UpdatePanel();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_toolTip.Dispose();
				m_menu.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Properties

		/// <summary>
		/// The composer's main window, in which "go to device" selects the device.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public Form ComposerForm { get; set; }

		/// <summary>
		/// Connections or programming; programming shows the Events / Actions / Both choice.
		/// </summary>
		[DefaultValue(DSControlType.Connections)]
		public DSControlType DSControlType
		{
			get { return m_type; }
			set
			{
				m_type = value;
				UpdatePanel();
			}
		}

		/// <summary>
		/// Whether items with nothing listed under them (a room or device without a listed
		/// binding, an event without programming) are listed too.
		/// </summary>
		[DefaultValue(false)]
		public bool DisplayEmpties
		{
			get { return m_showAllCheckBox.Checked; }
			set { m_showAllCheckBox.Checked = value; }
		}

		[DefaultValue(null)]
		public string DisplayEmptiesToolTip
		{
			get { return m_toolTip.GetToolTip(m_showAllCheckBox); }
			set { m_toolTip.SetToolTip(m_showAllCheckBox, value); }
		}

		[DefaultValue(true)]
		public bool DisplayShowProgrammmingRodioButtons
		{
			get { return m_showProgrammingRadioButtons; }
			set
			{
				m_showProgrammingRadioButtons = value;
				UpdatePanel();
			}
		}

		/// <summary>
		/// Whether "Go to Device" is offered.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowGoToDevice
		{
			get { return m_allowGoToDevice; }
			set { m_allowGoToDevice = value; }
		}

		/// <summary>
		/// The text shown while the list is empty (e.g. "Loading Programming...").
		/// </summary>
		[DefaultValue(null)]
		public string EmptyMessage
		{
			get { return m_emptyMessage; }
			set
			{
				m_emptyMessage = value;
				m_tree.EmptyListMsg = value ?? string.Empty;
			}
		}

		/// <summary>
		/// False when the host's items are out of date: they are asked for again (RefreshList)
		/// the next time the list is shown.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ProgrammingSynced
		{
			get { return m_programmingSynced; }
			set
			{
				m_programmingSynced = value;
				if (!value && Visible && IsHandleCreated)
					RequestRefresh();
			}
		}

		/// <summary>
		/// The items to list, each with its children; shown again (keeping what was expanded)
		/// whenever set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<DSItem> Items
		{
			get { return m_items; }
			set
			{
				m_items = value ?? new List<DSItem>();
				ShowItems();
			}
		}

		#endregion

		/// <summary>
		/// Shows or hides the bar above the list.
		/// </summary>
		public void SetPanelVisibility(bool visible)
		{
			m_panel.Visible = visible;
		}

		public void ClearObjects()
		{
			m_tree.Roots = new ArrayList();
		}

		private void UpdatePanel()
		{
			bool programming = m_type == DSControlType.Programming;
			m_eventsRadioButton.Visible = programming && m_showProgrammingRadioButtons;
			m_actionsRadioButton.Visible = programming && m_showProgrammingRadioButtons;
			m_bothRadioButton.Visible = programming && m_showProgrammingRadioButtons;
		}

		private void ShowItems()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ShowItems));
				return;
			}

			ArrayList expanded = new ArrayList();
			foreach (object model in m_tree.ExpandedObjects)
				expanded.Add(model.ToString());

			ArrayList roots = new ArrayList();
			foreach (DSItem item in m_items)
			{
				if (item != null)
					roots.Add(item);
			}

			m_tree.BeginUpdate();
			try
			{
				m_tree.Roots = roots;
				// DSItems are remade by each rebuild; branches are matched by device and id.
				ArrayList reexpand = new ArrayList();
				foreach (DSItem item in roots)
				{
					if (expanded.Contains(item.ToString()))
						reexpand.Add(item);
				}
				if (reexpand.Count > 0)
					m_tree.ExpandedObjects = reexpand;
			}
			finally
			{
				m_tree.EndUpdate();
			}
			m_programmingSynced = true;
		}

		private void RequestRefresh()
		{
			RefreshListHandler handler = RefreshList;
			if (handler != null)
				handler();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible && !m_programmingSynced)
				RequestRefresh();
		}

		#region Event handlers

		private void OnShowAllChanged(object sender, EventArgs e)
		{
			ShowItems();
		}

		private void OnShowHiddenChanged(object sender, EventArgs e)
		{
			ShowHiddenHandler handler = ShowHidden;
			if (handler != null)
				handler(m_showHiddenCheckBox.Checked);
		}

		private void OnShowEventsChanged(object sender, EventArgs e)
		{
			RadioButton button = sender as RadioButton;
			if (button == null || !button.Checked)
				return;
			ShowEventsHandler handler = ShowEvents;
			if (handler != null)
				handler(!m_actionsRadioButton.Checked, !m_eventsRadioButton.Checked);
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			RequestRefresh();
		}

		/// <summary>
		/// A binding row (a DSItem that carries its Binding and no name): the binding's name, then
		/// the ends it is bound to, e.g. "HDMI IN 1 <-> Receiver: HDMI OUT".
		/// </summary>
		private static string BindingText(Quasario.Client.Binding binding)
		{
			List<BoundBinding> ends = new List<BoundBinding>();
			if (binding is ConsumerBinding && ((ConsumerBinding)binding).Provider != null)
				ends.Add(((ConsumerBinding)binding).Provider);
			else if (binding is ProviderBinding && ((ProviderBinding)binding).Consumers != null)
				ends.AddRange(((ProviderBinding)binding).Consumers);

			List<string> names = new List<string>();
			foreach (BoundBinding end in ends)
			{
				SystemItem device = end.Device;
				names.Add(string.Format("{0}: {1}", device != null ? device.Name : end.DeviceID.ToString(), end.Name));
			}
			return names.Count == 0 ? binding.Name : string.Format("{0} <-> {1}", binding.Name, string.Join(", ", names.ToArray()));
		}

		private void OnFormatRow(object sender, FormatRowEventArgs e)
		{
			DSItem item = e.Model as DSItem;
			// A binding row carries its Binding, which has no enabled state (DSItem.Enabled reads a
			// CodeItem's).
			if (item != null && (item.CodeItem == null || item.CodeItem is CodeItem) && !item.Enabled)
				e.Item.ForeColor = SystemColors.GrayText;
		}

		private void OnCellToolTipShowing(object sender, ToolTipShowingEventArgs e)
		{
			DSItem item = e.Model as DSItem;
			if (item != null && !string.IsNullOrEmpty(item.ToolTip))
				e.Text = item.ToolTip;
		}

		private void OnMenuOpening(object sender, CancelEventArgs e)
		{
			DSItem item = m_tree.SelectedObject as DSItem;
			e.Cancel = !m_allowGoToDevice || item == null || FindDevice(item) == null;
		}

		private void OnTreeDoubleClick(object sender, EventArgs e)
		{
			if (m_allowGoToDevice)
				OnGoToDevice(sender, e);
		}

		private static SystemItem FindDevice(DSItem item)
		{
			return item.DeviceID > 0 ? C4System.Instance.ItemManager.ItemFromID(item.DeviceID) : null;
		}

		/// <summary>
		/// Selects the row's device in the composer's system tree and brings the composer forward.
		/// </summary>
		private void OnGoToDevice(object sender, EventArgs e)
		{
			DSItem item = m_tree.SelectedObject as DSItem;
			if (item == null || ComposerForm == null || ComposerForm.IsDisposed)
				return;
			SystemItem device = FindDevice(item);
			if (device == null)
				return;
			DeviceTreeSearch tree = FindSystemTree(ComposerForm);
			if (tree != null)
				tree.SelectedObject = device;
			ComposerForm.Activate();
		}

		private static DeviceTreeSearch FindSystemTree(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				DeviceTreeSearch tree = child as DeviceTreeSearch;
				if (tree != null && tree.Visible)
					return tree;
				tree = FindSystemTree(child);
				if (tree != null)
					return tree;
			}
			return null;
		}

		#endregion
	}
}
