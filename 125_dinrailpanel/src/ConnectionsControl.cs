/*
 * Shows the connections of a selected device in two lists and lets the user make or remove them.
 * Selecting a device fills the top list with one row per binding and class. Selecting one top row
 * fills the bottom list with other devices' bindings of the opposite direction for that class,
 * filtered by bound state. Dragging a top row onto a bottom row calls Bind, and Delete or the
 * context menu calls UnBind after a prompt. ItemChanged and BindingChanged events from C4System
 * are moved onto the UI thread and rewrite the affected rows in place.
 */
using System;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;
using Quasario.Designer.Connections;
using Binding = Quasario.Client.Binding;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;

namespace din_rail_panel
{
	public class ConnectionsControl : BaseConnectionsControl
	{
		/// <summary>
		/// Holds the icon set for the top list. Icon indexes come from GetIndexByType, keyed on
		/// binding class and type.
		/// </summary>
		private ConnectionImages m_connectionImages = new ConnectionImages();

		private Driver			 m_driver = null;
		/// <summary>
		/// Device whose bindings fill the top list. It is null when nothing is selected, and then
		/// both lists stay empty.
		/// </summary>
		private Quasario.Client.SystemItem m_selectedItem = null;
		/// <summary>
		/// Column last sorted in the top list; -1 means none yet, so the first click on any column
		/// sorts ascending. m_bottomSortColumn plays the same part for the bottom list.
		/// </summary>
		private int				 m_topSortColumn = -1;
		private int				 m_bottomSortColumn = -1;
		private System.ComponentModel.IContainer components;

		#region ListView Groups
		/// <summary>
		/// Values 1 to 6 are passed as native group IDs to ListViewAPI, and RegroupItems computes
		/// them from binding IDs.
		/// </summary>
		private enum ListViewGroup
		{
			Slot1 = 0x00000001,
			Slot2 = 0x00000002,
			Slot3 = 0x00000003,
			Slot4 = 0x00000004,
			Slot5 = 0x00000005,
			Unknown = 0x00000006,
		};
		#endregion ListView Groups

		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.Timer m_scrollTimer;
		private System.Windows.Forms.ContextMenu m_contextMenu;
		private System.Windows.Forms.MenuItem m_disconnectItem;
		GradientPanel m_topHeader;
		ListViewEx m_topListView;
		GradientPanel m_headerPanel;
		GradientPanel m_bottomHeader;
		ListViewEx m_bottomListView;
		SplitContainer splitContainerMain;
		SplitContainer splitContainerBottom;
		GroupBox groupBoxFilterOptions;
		CheckBox checkBoxShowUnbound;
		CheckBox checkBoxShowBound;
		Label m_noConnectionsLabel;

		public ConnectionsControl()
		{
			InitializeComponent();

			// The top list shares the icon set, but the bottom list gets its own empty 16x16 list.
			// SetItemText fills it with one device image per row, and RefreshBottomList clears it.
			m_topListView.SmallImageList = m_connectionImages.ImageList;
			m_bottomListView.SmallImageList = new ImageList();
			m_bottomListView.SmallImageList.ImageSize = new System.Drawing.Size(16, 16);

			this.SetStyle(ControlStyles.ResizeRedraw, true); 
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			// These subscriptions go to a global instance, so Dispose removes them again. Equal
			// delegates built from the same method and target unsubscribe correctly.
			C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
			C4System.Instance.BindingChanged += new BindingChangedEventHandler(OnBindingChanged);
		}

		public ConnectionsControl(Driver driver) : this()
		{
			m_driver = driver;
			m_topHeader.Text = m_driver.Name;
		}

		private void ConnectionsControl_Load(object sender, System.EventArgs e)
		{
			m_driver.GetProperties();

			RefreshTopList();
			RefreshBottomList();
		}

		/// <summary>
		/// Fills the columns of a row from the BindingInfo in its Tag. Top rows show name, type,
		/// class, Input/Output and connected-to. Bottom rows show device, binding name, device
		/// parent and connected-to. Rows whose Tag is not a BindingInfo are left untouched.
		/// </summary>
		private void SetItemText(ListViewItem item, bool top)
		{
			BindingInfo info = item.Tag as BindingInfo;
			if(info != null)
			{
				ConsumerBinding consumerBinding = info.Binding as ConsumerBinding;
				ProviderBinding providerBinding = info.Binding as ProviderBinding;
				
				string itemColumn1 = info.Binding.Name;
                string itemColumn2 = info.Binding.BindingType.ToString();
                string itemColumn3 = info.BindingClass;
				string itemColumn4 = (consumerBinding != null) ? "Input" : "Output";
				string itemColumn5 = "";

				// A consumer shows its one provider as "Device->Binding", and only if that
				// provider is bound under this row's class. If several classes match, the last
				// match written wins.
				if(consumerBinding != null)
				{
					if(consumerBinding.Provider != null)
					{
						foreach(string providedClass in consumerBinding.Provider.BoundClasses)
						{
							if(providedClass == info.BindingClass)
							{
								string itemName = (consumerBinding.Provider.Device != null) ? consumerBinding.Provider.Device.Name : "";
								itemColumn5 = String.Format("{0}->{1}", itemName, consumerBinding.Provider.Name);
							}
						}
					}
				}
				else if(providerBinding != null)
				{
					// A provider lists every consumer bound under this class, joined with ", ".
					// For example, two matching consumers give "A->x, B->y"; none leaves the
					// column empty.
					if(providerBinding.Consumers != null)
					{
						foreach(BoundBinding consumer in providerBinding.Consumers)
						{
							foreach(string consumerClass in consumer.BoundClasses)
							{
								if(consumerClass == info.BindingClass)
								{
									string consumerItemName = (consumer.Device != null) ? consumer.Device.Name : "";
									itemColumn5 += String.Format("{0}{1}->{2}", (itemColumn5.Length > 0) ? ", " : "", consumerItemName, consumer.Name);
								}
							}
						}
					}
				}

				// Old sub-items are dropped so the same row can be rewritten when a binding
				// changes.
				item.SubItems.Clear();

				if(top)
				{
					item.Text = itemColumn1;
					item.SubItems.AddRange(new string[] {itemColumn2, itemColumn3, itemColumn4, itemColumn5});
					item.ImageIndex = m_connectionImages.GetIndexByType(info.BindingClass, info.BindingType);
				}
				else
				{
					string itemColumn1a = "";
					string itemColumn2a = "";

					if(info.Binding.Device != null)
					{
						itemColumn1a = info.Binding.Device.Name;

						if(info.Binding.Device.Parent != null)
						{
							itemColumn2a = info.Binding.Device.Parent.Name;
						}
						// Each call appends a fresh copy of the device image and uses its new
						// index. Rows therefore never share an image slot.
						item.ImageIndex = m_bottomListView.SmallImageList.Images.Add(info.Binding.Device.SmallImage, Color.Transparent);
					}
					item.Text = itemColumn1a;
					item.SubItems.AddRange(new string[] {itemColumn1, itemColumn2a, itemColumn5});
				}
			}
		}
	
		/// <summary>
		/// Rebuilds the top list from the selected device's visible bindings. A binding with
		/// several classes gives one row per class, so a binding with three classes makes three
		/// rows. Redraw is switched off during the rebuild and switched back on at the end.
		/// </summary>
		private void RefreshTopList()
		{
			Update();
			Cursor.Current = Cursors.WaitCursor;

			ListViewAPI.SetRedraw(m_topListView, false);
			m_topListView.Items.Clear();

			if(m_selectedItem != null)
			{
				ArrayList visibleBindings = C4System.Instance.BindingManager.GetVisibleDeviceBindings(m_selectedItem);

				foreach(Binding binding in visibleBindings)
				{
					foreach(string bindingClass in binding.Classes)
					{
						BindingInfo info = new BindingInfo();
						info.Binding = binding;
						info.BindingClass = bindingClass;
						info.BindingType = binding.BindingType;

						ListViewItem item = new ListViewItem();
						item.Tag = info;

						SetItemText(item, true);
						m_topListView.Items.Add(item);
					}
				}

				// Groups are assigned by item index through the native API. They must be set again
				// after every rebuild.
				RegroupItems();
			}

			// The "no connections" label appears only when a device is selected and it produced no
			// rows.
			m_noConnectionsLabel.Visible = (m_selectedItem != null) && m_topListView.Items.Count == 0;

			ListViewAPI.SetRedraw(m_topListView, true);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Clears the native groups, rebuilds the six slot groups and files each row into one of
		/// them by binding ID. It must run after any change that reorders or replaces the rows.
		/// </summary>
		private void RegroupItems()
		{
			ListViewAPI.ClearListViewGroup(m_topListView);

			int dummy = 0;
			ListViewAPI.SendMessage(m_topListView.Handle, 4253, 1, ref dummy);

			ListViewAPI.AddListViewGroup(m_topListView, "Slot 1", (int)ListViewGroup.Slot1);
			ListViewAPI.AddListViewGroup(m_topListView, "Slot 2", (int)ListViewGroup.Slot2);
			ListViewAPI.AddListViewGroup(m_topListView, "Slot 3", (int)ListViewGroup.Slot3);
			ListViewAPI.AddListViewGroup(m_topListView, "Slot 4", (int)ListViewGroup.Slot4);
			ListViewAPI.AddListViewGroup(m_topListView, "Slot 5", (int)ListViewGroup.Slot5);
			ListViewAPI.AddListViewGroup(m_topListView, "Unknown", (int)ListViewGroup.Unknown);

			foreach(ListViewItem item in m_topListView.Items)
			{
				BindingInfo bInfo = item.Tag as BindingInfo;
				if(bInfo != null)
				{
					Binding binding = bInfo.Binding;

					// IDs from 100 to 399 map to a group by their last two digits plus one, so ID
					// 102 or 302 goes to Slot 3. Other IDs go into the Unknown group.
					ListViewGroup group = ListViewGroup.Unknown;

					if(binding.ID >= 100 && binding.ID < 200)
					{
						group = (ListViewGroup)((binding.ID % 100) + 1);
					}
					else if(binding.ID >= 200 && binding.ID < 300)
					{
						group = (ListViewGroup)((binding.ID % 100) + 1);
					}
					else if(binding.ID >= 300 && binding.ID < 400)
					{
						group = (ListViewGroup)((binding.ID % 100) + 1);
					}

					ListViewAPI.AddItemToGroup(m_topListView, item.Index, (int)group);
				}
			}
		}

		/// <summary>
		/// Lists the candidate partners for the single selected top row. A consumer row lists
		/// providers of the same class, and a provider row lists consumers. With zero or several
		/// selected rows, the list and header stay empty.
		/// </summary>
		private void RefreshBottomList()
		{
			Update();
			Cursor.Current = Cursors.WaitCursor;

			m_bottomListView.Items.Clear();
			m_bottomListView.SmallImageList.Images.Clear();
			m_bottomHeader.Text = "";

			if(m_topListView.SelectedItems.Count == 1)
			{
				BindingInfo info = m_topListView.SelectedItems[0].Tag as BindingInfo;
				ArrayList inverseBindings = null;
			
				if(info.Binding is ConsumerBinding)
				{
					m_bottomHeader.Text = String.Format("{0} Output Devices", info.BindingClass);
					inverseBindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(info.BindingClass);
				}
				else if(info.Binding is ProviderBinding)
				{
					m_bottomHeader.Text = String.Format("{0} Input Devices", info.BindingClass);
					inverseBindings = C4System.Instance.BindingManager.GetConsumerBindingsByClass(info.BindingClass);
				}

				foreach(Binding inverseBinding in inverseBindings)
				{
					// Bindings on the selected device itself are skipped, so a device is never
					// offered as its own partner.
					if(inverseBinding.DeviceID != m_selectedItem.ID)
					{
						foreach(string bClass in inverseBinding.Classes)
						{
							if(bClass == info.BindingClass)
							{
								// The two check boxes act as an OR filter. If both are cleared, no
								// rows appear.
								if(checkBoxShowBound.Checked && inverseBinding.Bound == true ||
									checkBoxShowUnbound.Checked && inverseBinding.Bound == false)
								{
									ListViewItem item = new ListViewItem();
									BindingInfo inverseInfo = new BindingInfo();
									inverseInfo.Binding = inverseBinding;
									inverseInfo.BindingClass = bClass;
									inverseInfo.BindingType = inverseBinding.BindingType;
									item.Tag = inverseInfo;

									SetItemText(item, false);
									m_bottomListView.Items.Add(item);
								}
								// The loop stops after the first matching class, so each inverse
								// binding yields at most one row.
								break;
							}
						}
					}
				}
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Switching device rebuilds the top list, which clears its selection. The bottom list is
		/// then rebuilt empty.
		/// </summary>
		protected override void OnSelectedItem(SystemItem item)
		{
			m_selectedItem = item;

			if(m_selectedItem != null)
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

		/// <summary>
		/// Draws a one-pixel border on all four sides in the scheme's border colour.
		/// </summary>
		private void OnPaint(object sender, PaintEventArgs e)
		{
			Color borderColor = Scheme.BorderColor;
			ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, 
				borderColor, 1, ButtonBorderStyle.Solid, // left
				borderColor, 1, ButtonBorderStyle.Solid, // top
				borderColor, 1, ButtonBorderStyle.Solid, // right
				borderColor, 1, ButtonBorderStyle.Solid);// bottom
		}

		private void OnPaintSplitContainer1(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Events may arrive off the UI thread, so the handler re-posts itself with BeginInvoke
		/// before touching controls.
		/// </summary>
		private void OnItemChanged(SystemItem item)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new ItemChangedEventHandler(OnItemChanged), new object[] {item});
			}
			else
			{
				// Only proxy device renames are handled. Column 0 of matching bottom rows (the
				// device name) is updated, and the top list is left as is.
				if(item is ProxyDevice)
				{
					foreach(ListViewItem bottomItem in m_bottomListView.Items)
					{
						BindingInfo info = bottomItem.Tag as BindingInfo;
						if(info.Binding.Device != null)
						{
							if(info.Binding.Device.ID == item.ID)
							{
								bottomItem.SubItems[0].Text = item.Name;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Rows are matched on the DeviceID and ID pair. Matching rows get the new binding object
		/// and are redrawn. Rows are never added or removed here, so the bound/unbound filter is
		/// applied again only on the next RefreshBottomList.
		/// </summary>
		private void OnBindingChanged(Binding binding)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new BindingChangedEventHandler(OnBindingChanged), new object[] {binding});
			}
			else
			{
				foreach(ListViewItem item in m_topListView.Items)
				{
					BindingInfo info = item.Tag as BindingInfo;
					if(info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
					{
						info.Binding = binding;
						SetItemText(item, true);
					}
				}

				foreach(ListViewItem item in m_bottomListView.Items)
				{
					BindingInfo info = item.Tag as BindingInfo;
					if(info.Binding.DeviceID == binding.DeviceID && info.Binding.ID == binding.ID)
					{
						info.Binding = binding;
						SetItemText(item, false);
					}
				}
			}
		}

		/// <summary>
		/// The dragged data is the row's BindingInfo. OnDragOverBottom and OnDropBottom read it
		/// back by type.
		/// </summary>
		private void OnDragTopItem(object sender, ItemDragEventArgs e)
		{
			ListViewItem item = e.Item as ListViewItem;

			DoDragDrop(item.Tag, DragDropEffects.Copy);
		}

		private void OnTopSelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshBottomList();
		}

		/// <summary>
		/// Acts on whichever list has focus; OnMouseUp focuses the list on any click, so the
		/// context-menu path works too. UnBind is always called with the consumer side's DeviceID
		/// and ID plus the row's class.
		/// </summary>
		private void DisconnectSelectedItem()
		{
			ListView lv = null; 
			if(m_topListView.Focused)
			{
				lv = m_topListView;
			}
			else if(m_bottomListView.Focused)
			{
				lv = m_bottomListView;
			}

			if(lv != null)
			{
				if(lv.SelectedItems.Count > 0)
				{
					BindingInfo tag = lv.SelectedItems[0].Tag as BindingInfo;
					if(tag != null)
					{
						ConsumerBinding cb = tag.Binding as ConsumerBinding;
						ProviderBinding pb = tag.Binding as ProviderBinding;

						if(cb != null)
						{
							if(cb.Provider != null)
							{
								foreach(string pClass in cb.Provider.BoundClasses)
								{
									if(pClass == tag.BindingClass)
									{
										if(DialogResult.Yes == MessageBox.Show(this,
											String.Format("Are you sure you want to disconnect {0} from {1}?", cb.Device.Name, (cb.Provider.Device != null) ? cb.Provider.Device.Name : ""),
											Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
										{
											C4System.Instance.BindingManager.UnBind(cb.DeviceID, cb.ID, tag.BindingClass);
										}
									}
								}
							}
						}
						else if(pb != null)
						{
							if(pb.Consumers != null)
							{
								foreach(BoundBinding consumer in pb.Consumers)
								{
									foreach(string consumerClass in consumer.BoundClasses)
									{
										if(consumerClass == tag.BindingClass)
										{
											if(DialogResult.Yes == MessageBox.Show(this,
												String.Format("Are you sure you want to disconnect {0} from {1}?", pb.Device.Name, (consumer.Device != null) ? consumer.Device.Name : ""),
												Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
											{
												C4System.Instance.BindingManager.UnBind(consumer.DeviceID, consumer.ID, tag.BindingClass);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete && sender is ListView)
			{
				DisconnectSelectedItem();
			}
		}
		
		private void OnClickDisconnect(object sender, EventArgs e)
		{
			DisconnectSelectedItem();
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			ListView lv = sender as ListView;
			if(lv != null)
			{
				lv.Focus();

				// A right click selects the row under the pointer and always shows the menu.
				// Disconnect is enabled only when the binding has a provider, or a consumer list;
				// on empty space it stays disabled.
				if(e.Button == MouseButtons.Right)
				{
					m_disconnectItem.Enabled = false;

					ListViewItem item = lv.GetItemAt(e.X, e.Y);
					if(item != null)
					{
						item.Selected = true;
						BindingInfo tag = item.Tag as BindingInfo;
						if(tag != null)
						{
							ConsumerBinding cb = tag.Binding as ConsumerBinding;
							ProviderBinding pb = tag.Binding as ProviderBinding;

							if(cb != null)
							{
								m_disconnectItem.Enabled = cb.Provider != null;
							}
							else if(pb != null)
							{
								m_disconnectItem.Enabled = pb.Consumers != null;
							}
						}
					}
					m_contextMenu.Show(lv, new Point(e.X, e.Y));
				}
			}
		}

		/// <summary>
		/// Runs every 300 ms while a drag is over the bottom list, to scroll near the edges. With
		/// an item height of 17, a pointer at Y=20 is below 34 and shows the previous row; within
		/// 17 pixels of the bottom edge it shows the next row.
		/// </summary>
		private void OnScrollTimer(object sender, EventArgs e)
		{
			Point pt = m_bottomListView.PointToClient(Control.MousePosition);

			ListViewItem hitItem = m_bottomListView.GetItemAt(pt.X, pt.Y);
			if(hitItem != null)
			{
				Rectangle itemBounds = hitItem.GetBounds(ItemBoundsPortion.Entire);
				
				if(pt.Y < itemBounds.Height * 2)
				{
					if(hitItem.Index > 0)
					{
						hitItem.Selected = false;
						m_bottomListView.Items[hitItem.Index - 1].EnsureVisible();
					}
				}
				else if(pt.Y > m_bottomListView.Size.Height - itemBounds.Height && m_bottomListView.Items.Count > hitItem.Index + 1)
				{
					hitItem.Selected = false;
					m_bottomListView.Items[hitItem.Index + 1].EnsureVisible();
				}
			}

		}

		/// <summary>
		/// The drop target is the bottom row that OnDragOverBottom selected, not the drop point.
		/// Bind always receives the provider's IDs first and the consumer's second, whichever way
		/// the drag went.
		/// </summary>
		private void OnDropBottom(object sender, DragEventArgs e)
		{
			m_scrollTimer.Enabled = false;

			BindingInfo dragInfo = e.Data.GetData(typeof(BindingInfo)) as BindingInfo;
			BindingInfo selectedInfo = null;

			if(m_bottomListView.SelectedItems.Count > 0)
			{
				selectedInfo = m_bottomListView.SelectedItems[0].Tag as BindingInfo;
			}

			if(dragInfo != null && selectedInfo != null)
			{
				Binding dragBinding = dragInfo.Binding;
				Binding dropBinding = selectedInfo.Binding;

				// When a consumer is dragged, the row under it is a provider, as RefreshBottomList
				// builds it. A provider that is already bound and not one-to-many is refused with
				// a warning.
				if(dragBinding is ConsumerBinding)
				{
					if(dropBinding.Bound && !dropBinding.OneToMany)
					{
						String warningMessage = String.Format("Only one device can be connected to the {0} {1} connection.", dropBinding.Device.Name, dropBinding.Name);
						MessageBox.Show(this, warningMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						C4System.Instance.BindingManager.Bind(dropBinding.DeviceID, dropBinding.ID, 
							dragBinding.DeviceID, dragBinding.ID, dragInfo.BindingClass);
					}
				}
				else if(dragBinding is ProviderBinding)
				{
					// When a provider is dragged, the same one-connection rule is checked on the
					// dragged provider itself.
					if(dragBinding.Bound && !dragBinding.OneToMany)
					{
						String warningMessage = String.Format("Only one device can be connected to the {0} {1} connection.", dragBinding.Device.Name, dragBinding.Name);
						MessageBox.Show(this, warningMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						C4System.Instance.BindingManager.Bind(dragBinding.DeviceID, dragBinding.ID, 
							dropBinding.DeviceID, dropBinding.ID, dragInfo.BindingClass);
					}
				}
			}
		}

		private void OnDragEnter(object sender, DragEventArgs e)
		{
			m_scrollTimer.Enabled = true;
		}

		private void OnDragLeave(object sender, EventArgs e)
		{
			m_scrollTimer.Enabled = false;
		}

		/// <summary>
		/// Selects the row under the pointer and allows Copy only when that row's binding lists the
		/// dragged class. Otherwise the effect stays None and no drop happens.
		/// </summary>
		private void OnDragOverBottom(object sender, DragEventArgs e)
		{
			Point pt = m_bottomListView.PointToClient(new Point(e.X , e.Y));
			m_bottomListView.Focus();
			e.Effect = DragDropEffects.None;

			BindingInfo dropInfo = e.Data.GetData(typeof(BindingInfo)) as BindingInfo;
			if(dropInfo != null)
			{
				ListViewItem item = m_bottomListView.GetItemAt(pt.X, pt.Y);
				if(item != null)
				{
					item.Selected = true;
					BindingInfo selectedInfo = item.Tag as BindingInfo;

					if(selectedInfo != null)
					{
						foreach(String bClassDrop in selectedInfo.Binding.Classes)
						{
							if(bClassDrop == dropInfo.BindingClass)
							{
								e.Effect = DragDropEffects.Copy;
								return;
							}
						}
					}
				}
			}
		}

		private void checkBoxShowUnbound_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshBottomList();
		}

		private void checkBoxShowBound_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshBottomList();
		}

		/// <summary>
		/// The items are taken out and put back so that the sorter and the native groups line up.
		/// Clicking the same column again flips the order, and a new column starts ascending.
		/// </summary>
		private void OnColumnClickTopList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			ListViewAPI.SetRedraw(m_topListView, false);

			// copy items, clear list, add sorted items
			ListViewItem[] itemArray = new ListViewItem[m_topListView.Items.Count];
			m_topListView.Items.CopyTo(itemArray, 0);
			m_topListView.Items.Clear();

			// if new column, sort ascending
			if(e.Column != m_topSortColumn)
			{
				m_topSortColumn = e.Column;
				m_topListView.Sorting = SortOrder.Ascending;
			}
			else
			{
				if(m_topListView.Sorting == SortOrder.Ascending)
				{
					m_topListView.Sorting = SortOrder.Descending;
				}
				else
				{
					m_topListView.Sorting = SortOrder.Ascending;
				}
			}
			m_topListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_topListView.Sorting);
			m_topListView.Items.AddRange(itemArray);

			// The row indexes changed, so the group membership has to be rebuilt.
			RegroupItems();

			ListViewAPI.SetRedraw(m_topListView, true);
			Cursor.Current = Cursors.Default;
		}

		private void OnColumnClickBottomList(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// if new column, sort ascending
			if(e.Column != m_bottomSortColumn)
			{
				m_bottomSortColumn = e.Column;
				m_bottomListView.Sorting = SortOrder.Ascending;
			}
			else
			{
				if(m_bottomListView.Sorting == SortOrder.Ascending)
				{
					m_bottomListView.Sorting = SortOrder.Descending;
				}
				else
				{
					m_bottomListView.Sorting = SortOrder.Ascending;
				}
			}
			// Setting the sorter sorts the list at once. The bottom list has no groups, so nothing
			// else is redone.
			m_bottomListView.ListViewItemSorter = new ListViewItemComparer(e.Column, m_bottomListView.Sorting);
			
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Unsubscribing from the global C4System events keeps the shared instance from holding on
		/// to, and calling into, a disposed control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);
				C4System.Instance.BindingChanged -= new BindingChangedEventHandler(OnBindingChanged);
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The layout splits top and bottom horizontally. The top half holds the headers, the list
		/// and the overlaid label; the bottom half holds the list beside a fixed filter panel. Both
		/// filter boxes start checked, so all candidates show at first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.m_topListView = new Quasario.Designer.Controls.ListViewEx();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.m_topHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
			this.splitContainerBottom = new System.Windows.Forms.SplitContainer();
			this.m_bottomListView = new Quasario.Designer.Controls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.groupBoxFilterOptions = new System.Windows.Forms.GroupBox();
			this.checkBoxShowUnbound = new System.Windows.Forms.CheckBox();
			this.checkBoxShowBound = new System.Windows.Forms.CheckBox();
			this.m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_scrollTimer = new System.Windows.Forms.Timer(this.components);
			this.m_contextMenu = new System.Windows.Forms.ContextMenu();
			this.m_disconnectItem = new System.Windows.Forms.MenuItem();
			this.m_noConnectionsLabel = new System.Windows.Forms.Label();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.splitContainerBottom.Panel1.SuspendLayout();
			this.splitContainerBottom.Panel2.SuspendLayout();
			this.splitContainerBottom.SuspendLayout();
			this.groupBoxFilterOptions.SuspendLayout();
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
			this.splitContainerMain.Panel2.Controls.Add(this.splitContainerBottom);
			this.splitContainerMain.Panel2.Controls.Add(this.m_bottomHeader);
			this.splitContainerMain.Size = new System.Drawing.Size(845, 600);
			this.splitContainerMain.SplitterDistance = 365;
			this.splitContainerMain.TabIndex = 0;
			// 
			// m_topListView
			// 
			this.m_topListView.AlternateRows = false;
			this.m_topListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_topListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader9,
            this.columnHeader4,
            this.columnHeader5});
			this.m_topListView.CustomHighlight = false;
			this.m_topListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_topListView.FullRowSelect = true;
			this.m_topListView.HideSelection = false;
			this.m_topListView.HighlightColor = System.Drawing.SystemColors.Highlight;
			this.m_topListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
			this.m_topListView.Location = new System.Drawing.Point(0, 46);
			this.m_topListView.MultiSelect = false;
			this.m_topListView.Name = "m_topListView";
			this.m_topListView.Size = new System.Drawing.Size(845, 319);
			this.m_topListView.TabIndex = 7;
			this.m_topListView.UseCompatibleStateImageBehavior = false;
			this.m_topListView.View = System.Windows.Forms.View.Details;
			this.m_topListView.SelectedIndexChanged += new System.EventHandler(this.OnTopSelectedIndexChanged);
			this.m_topListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.m_topListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickTopList);
			this.m_topListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.m_topListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTopItem);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 154;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Type";
			this.columnHeader3.Width = 97;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Connection";
			this.columnHeader9.Width = 134;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Input/Output";
			this.columnHeader4.Width = 84;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Connected To";
			this.columnHeader5.Width = 274;
			// 
			// m_topHeader
			// 
			this.m_topHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_topHeader.HasBottomBorder = true;
			this.m_topHeader.HasTopBorder = false;
			this.m_topHeader.Location = new System.Drawing.Point(0, 23);
			this.m_topHeader.Name = "m_topHeader";
			this.m_topHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.MainArea;
			this.m_topHeader.Size = new System.Drawing.Size(845, 23);
			this.m_topHeader.TabIndex = 4;
			this.m_topHeader.Text = "No device selected";
			// 
			// m_headerPanel
			// 
			this.m_headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_headerPanel.HasBottomBorder = true;
			this.m_headerPanel.HasTopBorder = false;
			this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
			this.m_headerPanel.Name = "m_headerPanel";
			this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Panel;
			this.m_headerPanel.Size = new System.Drawing.Size(845, 23);
			this.m_headerPanel.TabIndex = 3;
			this.m_headerPanel.Text = "Control & Audio Video Connections";
			// 
			// splitContainerBottom
			// 
			this.splitContainerBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerBottom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerBottom.IsSplitterFixed = true;
			this.splitContainerBottom.Location = new System.Drawing.Point(0, 23);
			this.splitContainerBottom.Name = "splitContainerBottom";
			// 
			// splitContainerBottom.Panel1
			// 
			this.splitContainerBottom.Panel1.Controls.Add(this.m_bottomListView);
			// 
			// splitContainerBottom.Panel2
			// 
			this.splitContainerBottom.Panel2.Controls.Add(this.groupBoxFilterOptions);
			this.splitContainerBottom.Size = new System.Drawing.Size(845, 208);
			this.splitContainerBottom.SplitterDistance = 657;
			this.splitContainerBottom.TabIndex = 4;
			// 
			// m_bottomListView
			// 
			this.m_bottomListView.AllowDrop = true;
			this.m_bottomListView.AlternateRows = false;
			this.m_bottomListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_bottomListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
			this.m_bottomListView.CustomHighlight = false;
			this.m_bottomListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_bottomListView.FullRowSelect = true;
			this.m_bottomListView.HideSelection = false;
			this.m_bottomListView.HighlightColor = System.Drawing.SystemColors.Highlight;
			this.m_bottomListView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
			this.m_bottomListView.Location = new System.Drawing.Point(0, 0);
			this.m_bottomListView.MultiSelect = false;
			this.m_bottomListView.Name = "m_bottomListView";
			this.m_bottomListView.Size = new System.Drawing.Size(657, 208);
			this.m_bottomListView.TabIndex = 6;
			this.m_bottomListView.UseCompatibleStateImageBehavior = false;
			this.m_bottomListView.View = System.Windows.Forms.View.Details;
			this.m_bottomListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.m_bottomListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDropBottom);
			this.m_bottomListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClickBottomList);
			this.m_bottomListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			this.m_bottomListView.DragLeave += new System.EventHandler(this.OnDragLeave);
			this.m_bottomListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.m_bottomListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOverBottom);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Device";
			this.columnHeader1.Width = 154;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Name";
			this.columnHeader6.Width = 107;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Location";
			this.columnHeader7.Width = 92;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Connections";
			this.columnHeader8.Width = 400;
			// 
			// groupBoxFilterOptions
			// 
			this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowUnbound);
			this.groupBoxFilterOptions.Controls.Add(this.checkBoxShowBound);
			this.groupBoxFilterOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxFilterOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxFilterOptions.Location = new System.Drawing.Point(0, 0);
			this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
			this.groupBoxFilterOptions.Size = new System.Drawing.Size(184, 80);
			this.groupBoxFilterOptions.TabIndex = 8;
			this.groupBoxFilterOptions.TabStop = false;
			this.groupBoxFilterOptions.Text = "Filter Options";
			// 
			// checkBoxShowUnbound
			// 
			this.checkBoxShowUnbound.AutoSize = true;
			this.checkBoxShowUnbound.Checked = true;
			this.checkBoxShowUnbound.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowUnbound.Location = new System.Drawing.Point(19, 21);
			this.checkBoxShowUnbound.Name = "checkBoxShowUnbound";
			this.checkBoxShowUnbound.Size = new System.Drawing.Size(142, 17);
			this.checkBoxShowUnbound.TabIndex = 5;
			this.checkBoxShowUnbound.Text = "Show Unbound Devices";
			this.checkBoxShowUnbound.UseVisualStyleBackColor = true;
			this.checkBoxShowUnbound.CheckedChanged += new System.EventHandler(this.checkBoxShowUnbound_CheckedChanged);
			// 
			// checkBoxShowBound
			// 
			this.checkBoxShowBound.AutoSize = true;
			this.checkBoxShowBound.Checked = true;
			this.checkBoxShowBound.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowBound.Location = new System.Drawing.Point(19, 44);
			this.checkBoxShowBound.Name = "checkBoxShowBound";
			this.checkBoxShowBound.Size = new System.Drawing.Size(129, 17);
			this.checkBoxShowBound.TabIndex = 4;
			this.checkBoxShowBound.Text = "Show Bound Devices";
			this.checkBoxShowBound.UseVisualStyleBackColor = true;
			this.checkBoxShowBound.CheckedChanged += new System.EventHandler(this.checkBoxShowBound_CheckedChanged);
			// 
			// m_bottomHeader
			// 
			this.m_bottomHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_bottomHeader.HasBottomBorder = true;
			this.m_bottomHeader.HasTopBorder = false;
			this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
			this.m_bottomHeader.Name = "m_bottomHeader";
			this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.MainArea;
			this.m_bottomHeader.Size = new System.Drawing.Size(845, 23);
			this.m_bottomHeader.TabIndex = 3;
			this.m_bottomHeader.Text = "Output Devices";
			// 
			// m_scrollTimer
			// 
			this.m_scrollTimer.Interval = 300;
			this.m_scrollTimer.Tick += new System.EventHandler(this.OnScrollTimer);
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
			// m_noConnectionsLabel
			// 
			this.m_noConnectionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
			this.m_noConnectionsLabel.Location = new System.Drawing.Point(0, 69);
			this.m_noConnectionsLabel.Name = "m_noConnectionsLabel";
			this.m_noConnectionsLabel.Size = new System.Drawing.Size(845, 24);
			this.m_noConnectionsLabel.TabIndex = 16;
			this.m_noConnectionsLabel.Text = "There are no connections for the selected item";
			this.m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ConnectionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerMain);
			this.Name = "ConnectionsControl";
			this.Size = new System.Drawing.Size(845, 600);
			this.Load += new System.EventHandler(this.ConnectionsControl_Load);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.splitContainerBottom.Panel1.ResumeLayout(false);
			this.splitContainerBottom.Panel2.ResumeLayout(false);
			this.splitContainerBottom.ResumeLayout(false);
			this.groupBoxFilterOptions.ResumeLayout(false);
			this.groupBoxFilterOptions.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
