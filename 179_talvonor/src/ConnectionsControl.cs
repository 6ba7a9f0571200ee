/*
 * Lists the bindings of the selected system item in a grouped, sortable list, and shows a detail
 * control for the selected row in the lower pane. OnSelectedItem stores the item, passes it to
 * both lower controls, and rebuilds both lists. RefreshTopList makes one row per binding class,
 * tagged with a BindingInfo. SetItemText fills the row's columns, and RegroupItems files each row
 * under a group by its index. BindingChanged events from C4System update matching rows in place,
 * and disconnecting through the Delete key or the context menu calls BindingManager.UnBind after a
 * confirmation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;

namespace talvonor
{
	public class ConnectionsControl : Quasario.Designer.Connections.BaseConnectionsControl
	{
	
		/// <summary>
		/// Set only by the driver constructor and read there for the header text, so it stays null
		/// when the parameterless constructor is used alone.
		/// </summary>
		private Driver m_driver;
		/// <summary>
		/// Item last passed to OnSelectedItem. When it is null, the top list stays empty and the
		/// "no connections" label is hidden.
		/// </summary>
		private Quasario.Client.SystemItem m_selectedItem;

		/// <summary>
		/// The numeric values are passed to ListViewAPI as group ids: ControlInput is 1,
		/// ControlOutput 2 and Unknown 3.
		/// </summary>
		private enum ListViewGroup
		{
			ControlInput = 1,
			ControlOutput,
			Unknown
		}

		// LVM_ENABLEGROUPVIEW
		private const int LVM_ENABLEGROUPVIEW = 0x109D;

		/// <summary>
		/// Both lower-pane controls are created only in the driver constructor, and OnSelectedItem
		/// uses them, so that constructor must have run before any selection arrives.
		/// </summary>
		private Quasario.Designer.Connections.DestPanelModuleConnectionsControl m_moduleControl;
		private Quasario.Designer.Connections.DestConnectionsControl m_bottomControl;

		/// <summary>
		/// Supplies the top list's image list and maps a binding class and type to an icon index in
		/// SetItemText.
		/// </summary>
		private ConnectionImages m_connectionImages = new ConnectionImages();

		private System.ComponentModel.IContainer components;

		#region UI controls

		private System.Windows.Forms.SplitContainer splitContainerMain;
		private GradientPanel m_topHeader;
		private GradientPanel m_headerPanel;

		private ListViewEx m_topListView;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderType;
		private System.Windows.Forms.ColumnHeader columnHeaderConnection;
		private System.Windows.Forms.ColumnHeader columnHeaderIO;
		private System.Windows.Forms.ColumnHeader columnHeaderConnectedTo;
		private GradientPanel m_bottomHeader;
		private System.Windows.Forms.ContextMenu m_contextMenu;
		private System.Windows.Forms.MenuItem m_disconnectItem;
		private Label m_noConnectionsLabel;
		/// <summary>
		/// Column index of the last sort. -1 matches no column, so the first click on any header
		/// sorts ascending.
		/// </summary>
		private int m_topSortColumn = -1;
		private System.Windows.Forms.ColumnHeader columnHeaderWatts;
		private BindingFilterControl m_bindingFilterControl;

		#endregion
		
		/// <summary>
		/// Subscribes to the C4System singleton's BindingChanged event. Dispose removes the
		/// handler, so the singleton stops referencing this control.
		/// </summary>
		public ConnectionsControl()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because the list view does not exist until then.
			m_topListView.SmallImageList = m_connectionImages.ImageList;

			//for double buffering
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer, true);

			// hook up our events
			C4System.Instance.BindingChanged += new BindingChangedEventHandler(OnBindingChanged);
		}

		/// <summary>
		/// Chains to this() so designer setup and the event subscription happen before the lower
		/// controls are built.
		/// </summary>
		public ConnectionsControl(Driver driver) : this()
		{
			m_driver = driver;

			m_moduleControl = new Quasario.Designer.Connections.DestPanelModuleConnectionsControl(false, false);
			m_bottomControl = new Quasario.Designer.Connections.DestConnectionsControl();	
	 
			// set the text for the header control.
			m_topHeader.Text = m_driver.Name;
		}

		#region Utility functions

		/// <summary>
		/// Rebuilds a row from its BindingInfo tag. Subitems are added in header order: Type,
		/// Connection (class), Input/Output, Watts, Connected To. The `top` argument is not read.
		/// </summary>
		private void SetItemText(ListViewItem item, bool top)
		{
			BindingInfo bindingInfo = item.Tag as BindingInfo;
			
			if (bindingInfo != null)
			{
				ConsumerBinding cb = bindingInfo.Binding as ConsumerBinding;
				ProviderBinding pb = bindingInfo.Binding as ProviderBinding;

				// default to "no connection"
				string name = bindingInfo.Binding.Name;
				string cType = bindingInfo.Binding.BindingType.ToString();
				string bClass = bindingInfo.BindingClass;
				string ioType = cb != null ? "Input" : "Output";
				string connectionDesc = "";
				string info = bindingInfo.Binding.BindingInfo;
				string watts = "";

				// For RELAY rows, the binding's info string is parsed as XML, and the watts column
				// takes the inner XML of a "watts" child of the first node. LoadXml throws on
				// malformed or empty text, and nothing here catches it.
				if(bindingInfo.BindingClass == "RELAY")
				{
					XmlDocument doc = new XmlDocument();

					doc.LoadXml(info);

					XmlNode node = doc.FirstChild.SelectSingleNode("watts");

					if(node != null)
					{
						watts = node.InnerXml;
					}

				}
				
				// check for consumer bindings
				if (cb != null)
				{
					// A consumer shows a connection only when it is bound and has a provider.
					// Example: provider "Out1" on device "Amp" gives "Amp->Out1".
					if (cb.Bound && cb.Provider != null)
					{
						string providerName = cb.Provider.Device != null ? cb.Provider.Device.Name : "";
						connectionDesc = string.Format("{0}->{1}", providerName, cb.Provider.Name);
					}
				}
				// check for provider bindings
				else if (pb != null && pb.Consumers != null)
				{
					// A provider lists only the consumers whose bound classes include this row's
					// class, joined with ", ". Example: two matches give "A->In1, B->In2". A
					// missing device name leaves the part before "->" empty.
					foreach (BoundBinding b in pb.Consumers)
					foreach (string s in b.BoundClasses)
					{
						if (s == bindingInfo.BindingClass)
						{
							string consumerName = b.Device != null  ? b.Device.Name : "";
							connectionDesc += string.Format("{0}{1}->{2}", (connectionDesc.Length > 0) ? ", " : "", consumerName, b.Name);
						}
					}
				}

				// Clearing first means repeated calls from OnBindingChanged replace the columns
				// instead of appending to them.
				item.SubItems.Clear();

				item.Text = name;
				item.SubItems.AddRange(new string[] {cType, bClass, ioType, watts, connectionDesc});
				item.ImageIndex = m_connectionImages.GetIndexByType(bindingInfo.BindingClass, bindingInfo.BindingType);
			}
		}

		/// <summary>
		/// Redraw is suspended while rows are rebuilt from GetVisibleDeviceBindings. A binding with
		/// three classes yields three rows that share the same Binding.
		/// </summary>
		private void RefreshTopList()
		{
			this.Update();
			Cursor.Current = Cursors.WaitCursor;
			ListViewAPI.SetRedraw(m_topListView, false);

			m_topListView.Items.Clear();

			if (m_selectedItem != null)
			{
				IList  bindings = C4System.Instance.BindingManager.GetVisibleDeviceBindings(m_selectedItem);

				foreach (Quasario.Client.Binding binding in bindings)
				{
					// make one ListViewItem for every class
					foreach (string bindingClass in binding.Classes)
					{
						BindingInfo bindingInfo		= new BindingInfo();
						bindingInfo.Binding         = binding;
						bindingInfo.BindingClass    = bindingClass;
						bindingInfo.BindingType     = binding.BindingType;

						ListViewItem item = new ListViewItem();
						item.Tag = bindingInfo;

						SetItemText(item, true);
						m_topListView.Items.Add(item);
					}
				}
				// Regroup the items
				RegroupItems();
			}
			// The label appears only when an item is selected and yields no rows.
			m_noConnectionsLabel.Visible = m_selectedItem != null && m_topListView.Items.Count == 0;

			ListViewAPI.SetRedraw(m_topListView, true);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Recreates the three groups and files each row: a Control-type provider goes to Control
		/// Outputs, a Control-type consumer to Control Inputs, and every other binding to Unknown.
		/// </summary>
		private void RegroupItems()
		{
			ListViewAPI.ClearListViewGroup(m_topListView);
			int bAlignLeft = 0;
			// wParam 1 turns group view on. It is sent on every regroup, after the old groups are
			// cleared.
			ListViewAPI.SendMessage( m_topListView.Handle, LVM_ENABLEGROUPVIEW, 1, ref bAlignLeft );
			ListViewAPI.AddListViewGroup(m_topListView, "Control Inputs", (int)ListViewGroup.ControlInput);
			ListViewAPI.AddListViewGroup(m_topListView, "Control Outputs", (int)ListViewGroup.ControlOutput);
			ListViewAPI.AddListViewGroup(m_topListView, "Unknown", (int)ListViewGroup.Unknown);
			foreach (ListViewItem item in m_topListView.Items)
			{
				BindingInfo bindingInfo = item.Tag as BindingInfo;
				if (bindingInfo != null)
				{
					Quasario.Client.Binding binding = bindingInfo.Binding;
				
					// initially no group
					ListViewGroup group = ListViewGroup.Unknown;
					if ( binding is ProviderBinding)
					{
						if ( binding.BindingType == BindingType.Control)
						{
							group = ListViewGroup.ControlOutput;
						}
					}
					else if (binding is ConsumerBinding && binding.BindingType == BindingType.Control)
					{
						group = ListViewGroup.ControlInput;
					}

					// if we get here, move the item to the group.
					ListViewAPI.AddItemToGroup(m_topListView, item.Index, (int)group);
				}
			}
		}

		/// <summary>
		/// Acts only when exactly one top row is selected. Otherwise the lower pane keeps whatever
		/// it last showed.
		/// </summary>
		private void RefreshBottomList()
		{			
			this.Update();
			Cursor.Current = Cursors.WaitCursor;

			// get current selection
			if (m_topListView.SelectedItems.Count == 1)
			{
				BindingInfo bindingInfo = m_topListView.SelectedItems[0].Tag as BindingInfo;

				// Empties the lower pane before adding a control. The first call also removes the
				// filter control and header that the designer placed there.
				while(splitContainerMain.Panel2.Controls.Count > 0)
				{
					Control control = splitContainerMain.Panel2.Controls[0];

					splitContainerMain.Panel2.Controls.Remove(control);
				}

				// RELAY rows get the module control. Other classes get the generic control with
				// the class and a direction flag, which is true for consumer (input) bindings.
				if(bindingInfo.BindingClass == "RELAY")
				{
					m_moduleControl.Dock = DockStyle.Fill;

					splitContainerMain.Panel2.Controls.Add(m_moduleControl);

					m_moduleControl.RefreshBottomList(bindingInfo);
				}
				else
				{
					m_bottomControl.Dock = DockStyle.Fill;

					// add the quasario one.
					splitContainerMain.Panel2.Controls.Add(m_bottomControl);

					bool bInConnections = bindingInfo.Binding is ConsumerBinding;
					
					m_bottomControl.RefreshBottomList(bindingInfo.BindingClass, bInConnections);
				}
			}

			Cursor.Current = Cursors.Default;
		}

		#endregion

		#region BaseConnectionsControl overrides
		/// <summary>
		/// Passes the item to both lower controls before the refreshes, so RefreshBottomList works
		/// against the new item.
		/// </summary>
		protected override void OnSelectedItem(Quasario.Client.SystemItem item)
		{
			m_selectedItem = item;
			m_bottomControl.SelectedItem = m_selectedItem;
			m_bottomControl.AllowLoopback = false;

			m_moduleControl.SelectedItem = m_selectedItem;

			// set the text for the header control.
			if (m_selectedItem != null)
			{
				m_topHeader.Text = m_selectedItem.Name;
			}
			else
			{
				m_topHeader.Text = "No device selected.";
			}

			RefreshTopList();
			RefreshBottomList();
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The event may arrive off the UI thread. BeginInvoke re-posts the call asynchronously,
		/// and the handler returns at once. Rows match on both DeviceID and ID, so every class row
		/// of that binding is refreshed. Replacing the stored Binding means later disconnects see
		/// its current state.
		/// </summary>
		private void OnBindingChanged(Quasario.Client.Binding binding)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new BindingChangedEventHandler(OnBindingChanged), new object[] { binding });
				return;
			}
			foreach (ListViewItem item in m_topListView.Items)
			{
				BindingInfo info = item.Tag as BindingInfo;

				// Every row is created in RefreshTopList with a BindingInfo tag, so the cast is
				// expected to succeed.
				if (info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
				{
					info.Binding = binding;
					SetItemText(item, true);
				}
			}
		}

		private void OnTopSelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshBottomList();
		}

		/// <summary>
		/// The drag payload is the row's BindingInfo, offered as a copy.
		/// </summary>
		private void OnDragTopItem(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			ListViewItem item = e.Item as ListViewItem;
			DoDragDrop(item.Tag, DragDropEffects.Copy);
		}

		/// <summary>
		/// Runs only while the top list has focus; OnMouseUp gives it focus so the context menu
		/// path passes this check. Only the first selected row is used.
		/// </summary>
		private void DisconnectSelectedItem()
		{			
			// retrieve the currently selected entry, 
			ListView selectedList = null;
			if (m_topListView.Focused)
			{
				selectedList = m_topListView;
			} 
			if (selectedList != null && selectedList.SelectedItems.Count > 0)
			{					
				// get the binding for the selected item so we can unbind it
				BindingInfo bInfo = selectedList.SelectedItems[0].Tag as BindingInfo;
				if (bInfo != null)
				{
					ConsumerBinding cb = bInfo.Binding	as ConsumerBinding;
					ProviderBinding pb = bInfo.Binding as ProviderBinding;			

					// check for consumer bindings
					if (cb != null)
					{
						// Shows one confirmation for each of the provider's bound classes that
						// equals this row's class. A confirmed prompt unbinds the consumer side
						// for that class.
						if (cb.Provider != null)
						{
							// find this class type and remove it
							foreach (string s in cb.Provider.BoundClasses)
							{
								if (s == bInfo.BindingClass)
								{
									if (DialogResult.Yes == MessageBox.Show(this, string.Format("Are you sure you want to disconnect {0} from {1}?", cb.Device.Name, cb.Provider.Device != null ? cb.Provider.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
									{
										C4System.Instance.BindingManager.UnBind(cb.DeviceID, cb.ID, bInfo.BindingClass);
									}
								}
							}
						}
					}

					// check for provider bindings
					else if (pb != null && pb.Consumers != null)
					{
						// Each consumer bound with this class gets its own prompt. A confirmed
						// prompt unbinds that consumer, so declining one still lets the others be
						// disconnected.
						foreach (BoundBinding b in pb.Consumers)
						{
							foreach (string s in b.BoundClasses)
							{

								if (s == bInfo.BindingClass)
								{
									if (DialogResult.Yes == MessageBox.Show(this, string.Format("Are you sure you want to disconnect {0} from {1}?", pb.Device.Name, b.Device != null ? b.Device.Name : ""), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
									{
										C4System.Instance.BindingManager.UnBind(b.DeviceID, b.ID, bInfo.BindingClass);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the Delete key triggers a disconnect, and only when a list raised the event.
		/// </summary>
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && sender is ListView)
			{
				DisconnectSelectedItem();
			}
		}

		private void OnClickDisconnect(object sender, System.EventArgs e)
		{
			DisconnectSelectedItem();
		}

		/// <summary>
		/// Focuses the list first so DisconnectSelectedItem's focus check passes. On a right-click,
		/// the row under the cursor is selected. Disconnect is enabled for a consumer with a
		/// provider or a provider with a consumers list, and disabled over empty space.
		/// </summary>
		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ListView list = sender as ListView;
			if (list != null)
			{
				list.Focus();
				if (e.Button == MouseButtons.Right)
				{
					m_disconnectItem.Enabled = false;
					ListViewItem item = list.GetItemAt(e.X, e.Y);
					if (item != null)
					{
						item.Selected = true;
						BindingInfo bindingInfo = item.Tag as BindingInfo;
						if (bindingInfo != null)
						{
							ConsumerBinding cb = bindingInfo.Binding as ConsumerBinding;
							ProviderBinding pb = bindingInfo.Binding as ProviderBinding;
							// if this is a consumer binding (input)
							if (cb != null)
							{
								m_disconnectItem.Enabled = cb.Provider != null;
							}
							// if its a provider binding (output)
							else if (pb != null)
							{
								m_disconnectItem.Enabled = pb.Consumers != null;
							}
						}
					}
					// show the context menu
					m_contextMenu.Show(list, new Point(e.X, e.Y));
				}
			}
		}

		/// <summary>
		/// Items are copied out and cleared, the comparer is set, and the items are re-added, so no
		/// events fire during the sort. Example: clicking column 2 twice sorts it ascending, then
		/// descending, and clicking column 0 next sorts ascending.
		/// </summary>
		private void OnColumnClickTopList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			ListViewAPI.SetRedraw(m_topListView, false);

			// get a full copy of the items
			ListViewItem[] items;

			// get all items out of the listview, so no events are fired during the sort
			items = new ListViewItem[m_topListView.Items.Count];

			m_topListView.Items.CopyTo(items, 0);
			m_topListView.Items.Clear();
		
			// default the sort order based on the clicked column.
			if (e.Column != m_topSortColumn)
			{
				// force the first click to Ascending
				m_topSortColumn = e.Column;
				m_topListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}
			else
			{
				// if we have already sorted by this column then
				if (m_topListView.Sorting == System.Windows.Forms.SortOrder.Ascending)
					m_topListView.Sorting = System.Windows.Forms.SortOrder.Descending;
				else
					m_topListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}

			// update the sorter, and tell the control to use it, then re-add the items
			m_topListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_topListView.Sorting);
			m_topListView.Items.AddRange(items);
			
			// Regroup the items
			RegroupItems();

			ListViewAPI.SetRedraw(m_topListView, true);
			Cursor.Current = Cursors.Default;
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Unsubscribing with a new delegate works because delegates compare equal by target and
		/// method. The lower controls are disposed here because they may not be in Controls at that
		/// moment.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				C4System.Instance.BindingChanged -= new BindingChangedEventHandler(OnBindingChanged);
				m_moduleControl?.Dispose();
				m_bottomControl?.Dispose();

				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	#endregion

	#region Component Designer generated code
		/// <summary> 
		/// Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.m_noConnectionsLabel = new System.Windows.Forms.Label();
			this.m_topListView = new Quasario.Designer.Controls.ListViewEx();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderConnection = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIO = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderConnectedTo = new System.Windows.Forms.ColumnHeader();
			this.m_topHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
			this.m_bindingFilterControl = new Quasario.Designer.Connections.BindingFilterControl();
			this.m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_contextMenu = new System.Windows.Forms.ContextMenu();
			this.m_disconnectItem = new System.Windows.Forms.MenuItem();
			this.columnHeaderWatts = new System.Windows.Forms.ColumnHeader();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMain.Name = "splitContainerMain";
			this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.m_noConnectionsLabel);
			this.splitContainerMain.Panel1.Controls.Add(this.m_topListView);
			this.splitContainerMain.Panel1.Controls.Add(this.m_topHeader);
			this.splitContainerMain.Panel1.Controls.Add(this.m_headerPanel);
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.m_bindingFilterControl);
			this.splitContainerMain.Panel2.Controls.Add(this.m_bottomHeader);
			this.splitContainerMain.Size = new System.Drawing.Size(769, 600);
			this.splitContainerMain.SplitterDistance = 365;
			this.splitContainerMain.TabIndex = 0;
			// 
			// m_noConnectionsLabel
			// 
			this.m_noConnectionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
			this.m_noConnectionsLabel.Location = new System.Drawing.Point(4, 71);
			this.m_noConnectionsLabel.Name = "m_noConnectionsLabel";
			this.m_noConnectionsLabel.Size = new System.Drawing.Size(765, 24);
			this.m_noConnectionsLabel.TabIndex = 15;
			this.m_noConnectionsLabel.Text = "There are no connections for the selected item";
			this.m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_topListView
			// 
			this.m_topListView.AlternateRows = false;
			this.m_topListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_topListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderType,
            this.columnHeaderConnection,
            this.columnHeaderIO,
            this.columnHeaderWatts,
            this.columnHeaderConnectedTo});
			this.m_topListView.CustomHighlight = false;
			this.m_topListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_topListView.FullRowSelect = true;
			this.m_topListView.HideSelection = false;
			this.m_topListView.HighlightColor = System.Drawing.SystemColors.Highlight;
			this.m_topListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
			this.m_topListView.Location = new System.Drawing.Point(0, 46);
			this.m_topListView.MultiSelect = false;
			this.m_topListView.Name = "m_topListView";
			this.m_topListView.Size = new System.Drawing.Size(769, 319);
			this.m_topListView.TabIndex = 7;
			this.m_topListView.UseCompatibleStateImageBehavior = false;
			this.m_topListView.View = System.Windows.Forms.View.Details;
			this.m_topListView.SelectedIndexChanged += new System.EventHandler(this.OnTopSelectedIndexChanged);
			this.m_topListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.m_topListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
			this.m_topListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.m_topListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTopItem);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 154;
			// 
			// columnHeaderType
			// 
			this.columnHeaderType.Text = "Type";
			this.columnHeaderType.Width = 97;
			// 
			// columnHeaderConnection
			// 
			this.columnHeaderConnection.Text = "Connection";
			this.columnHeaderConnection.Width = 134;
			// 
			// columnHeaderIO
			// 
			this.columnHeaderIO.Text = "Input/Output";
			this.columnHeaderIO.Width = 84;
			// 
			// columnHeaderConnectedTo
			// 
			this.columnHeaderConnectedTo.Text = "Connected To";
			this.columnHeaderConnectedTo.Width = 274;
			// 
			// m_topHeader
			// 
			this.m_topHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_topHeader.HasBottomBorder = true;
			this.m_topHeader.HasTopBorder = false;
			this.m_topHeader.Location = new System.Drawing.Point(0, 23);
			this.m_topHeader.Name = "m_topHeader";
			this.m_topHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Independent;
			this.m_topHeader.Size = new System.Drawing.Size(769, 23);
			this.m_topHeader.TabIndex = 6;
			this.m_topHeader.Text = "No device selected";
			// 
			// m_headerPanel
			// 
			this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_headerPanel.HasBottomBorder = true;
			this.m_headerPanel.HasTopBorder = false;
			this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
			this.m_headerPanel.Name = "m_headerPanel";
			this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Dependent;
			this.m_headerPanel.Size = new System.Drawing.Size(769, 23);
			this.m_headerPanel.TabIndex = 5;
			this.m_headerPanel.Text = "Control & Audio Video Connections";
			// 
			// m_bindingFilterControl
			// 
			this.m_bindingFilterControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_bindingFilterControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_bindingFilterControl.Location = new System.Drawing.Point(0, 59);
			this.m_bindingFilterControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_bindingFilterControl.Name = "bindingFilterControl";
			this.m_bindingFilterControl.Size = new System.Drawing.Size(502, 36);
			this.m_bindingFilterControl.TabIndex = 7;
			// 
			// m_bottomHeader
			// 
			this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_bottomHeader.HasBottomBorder = true;
			this.m_bottomHeader.HasTopBorder = false;
			this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
			this.m_bottomHeader.Name = "m_bottomHeader";
			this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Independent;
			this.m_bottomHeader.Size = new System.Drawing.Size(769, 23);
			this.m_bottomHeader.TabIndex = 6;
			this.m_bottomHeader.Text = "Output Devices";
			// 
			// m_contextMenu
			// 
			this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_disconnectItem});
			// 
			// m_disconnectItem
			// 
			this.m_disconnectItem.Index = 0;
			this.m_disconnectItem.Text = "Disconnect";
			this.m_disconnectItem.Click += new System.EventHandler(this.OnClickDisconnect);
			// 
			// columnHeaderWatts
			// 
			this.columnHeaderWatts.Text = "Watts";
			this.columnHeaderWatts.Width = 64;
			// 
			// ConnectionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerMain);
			this.Name = "ConnectionsControl";
			this.Size = new System.Drawing.Size(769, 600);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	#endregion
	}
}
