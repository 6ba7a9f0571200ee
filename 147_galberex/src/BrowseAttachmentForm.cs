using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;
using BrightIdeasSoftware;
using Quasario.Client.Settings;

namespace galberex
{
	public class BrowseAttachmentForm : SizeManagedForm
	{
		private System.Windows.Forms.Label m_description;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private ArrayList m_checkedItems;
		private bool m_multiSelect;
		private bool m_showAllProxies;
		private bool m_initializing;
		
		private Quasario.Designer.Controls.DeviceTree m_deviceLVTree;
		private AddItemCallback m_addItemCallback;
		private ItemFilter m_itemFilter = ItemFilter.StateVariables | ItemFilter.EventVariables;
		
		private OLVListItem m_selectedOLVItem;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ArrayList m_AttachmentTypes;

		/// <summary>
		/// Pass in list to be included in the browing tree.
		/// </summary>
		public BrowseAttachmentForm(ArrayList AttachmentTypes)
		{
			this.m_AttachmentTypes = AttachmentTypes;
			// Required designer support
			InitializeComponent();

			// Setting MultiSelect to false also turns off the checkboxes enabled in the designer.
			this.MultiSelect = false;
			this.ShowAllProxies = true;
			Description = "Select an attachment to be added to the notification:";
			this.Text = "Select an attachment...";
			Icon = Utility.LoadApplicationIcon();

			// Set the delegates for the browse tree's can expand and children getters.
			this.m_deviceLVTree.CanExpandGetter = new TreeListView.CanExpandGetterDelegate(MyCanExpandGetter);
			this.m_deviceLVTree.ChildrenGetter = new TreeListView.ChildrenGetterDelegate(MyChildrenGetter);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseAttachmentForm));
			this.m_description = new System.Windows.Forms.Label();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_deviceLVTree = new Quasario.Designer.Controls.DeviceTree(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_deviceLVTree)).BeginInit();
			this.SuspendLayout();
			// 
			// m_description
			// 
			this.m_description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_description.Location = new System.Drawing.Point(8, 8);
			this.m_description.Name = "m_description";
			this.m_description.Size = new System.Drawing.Size(288, 40);
			this.m_description.TabIndex = 0;
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(126, 350);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 1;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cancelButton.Location = new System.Drawing.Point(214, 350);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_deviceLVTree
			// 
			this.m_deviceLVTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_deviceLVTree.AutoEdit = false;
			this.m_deviceLVTree.CellEditUseWholeCell = false;
			this.m_deviceLVTree.CheckBoxes = true;
			this.m_deviceLVTree.DelaySelection = false;
			this.m_deviceLVTree.DisplayControlControl = true;
			this.m_deviceLVTree.FullRowSelect = true;
			this.m_deviceLVTree.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_deviceLVTree.HideSelection = false;
			this.m_deviceLVTree.IsSearchOnSortColumn = false;
			this.m_deviceLVTree.Location = new System.Drawing.Point(16, 56);
			this.m_deviceLVTree.Name = "m_deviceLVTree";
			this.m_deviceLVTree.ReadOnly = true;
			this.m_deviceLVTree.ShowGroups = false;
			this.m_deviceLVTree.ShowImagesOnSubItems = true;
			this.m_deviceLVTree.Size = new System.Drawing.Size(272, 280);
			this.m_deviceLVTree.TabIndex = 3;
			this.m_deviceLVTree.UseCellFormatEvents = true;
			this.m_deviceLVTree.UseCompatibleStateImageBehavior = false;
			this.m_deviceLVTree.UseFiltering = true;
			this.m_deviceLVTree.UseHotItem = true;
			this.m_deviceLVTree.VariableTypeFilter = "";
			this.m_deviceLVTree.View = System.Windows.Forms.View.Details;
			this.m_deviceLVTree.ViewName = "";
			this.m_deviceLVTree.VirtualMode = true;
			this.m_deviceLVTree.SelectionChanged += new System.EventHandler(this.m_deviceLVTree_SelectionChanged);
			this.m_deviceLVTree.ItemChecked += new ItemCheckedEventHandler(m_deviceLVTree_ItemChecked);
			// 
			// BrowseAttachmentForm
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(304, 382);
			this.Controls.Add(this.m_deviceLVTree);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_description);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BrowseAttachmentForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_deviceLVTree)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Method used by the browse tree to determine if the passed in node can be expanded.
		/// </summary>
		/// <param name="x"></param>
		public bool MyCanExpandGetter(object x)
		{
			// A room is expandable when any of its devices owns an attachment type. A device is
			// expandable when it owns one itself. For a proxy with a protocol device, ownership is
			// checked against the protocol device's ID, not the proxy's own ID.
			bool bRet = false;

			// Only device hierarchy nodes are system items.
			if(x as SystemItem != null)
			{
				SystemItem node = x as SystemItem;

				// If its a room,
				if(node as Room != null)
				{
					Room r = node as Room;
					if(r != null && r.Devices != null)
					{
						// See if any of its devices meet the filter criteria
						foreach(Device d in r.Devices)
						{
							foreach (ViewControl.AttachmentType type in m_AttachmentTypes)
							{
								int id = d.ID;
								if(d as ProxyDevice != null && ((ProxyDevice)d).ProtocolDevice != null)
								{
									id = ((ProxyDevice)d).ProtocolDevice.ID;
									if(type.owner != id)
										continue;
									else
									{
										bRet = true;
										break;
									}
								}
								else
								{
									if(type.owner == d.ID)
									{
										bRet = true;
										break;
									}
								}
							}
						}
					}
				}
				else if(node as Device != null)
				{
					// 4-8-05 Did not originally have code to allow non proxy devices to be expanded.  Fixed that problem.
					Device d = node as Device;
					int id = d.ID;
					if(d as ProxyDevice != null && ((ProxyDevice)d).ProtocolDevice != null)
					{
						id = ((ProxyDevice)d).ProtocolDevice.ID;
					}
					foreach (ViewControl.AttachmentType type in m_AttachmentTypes)
					{
						if(type.owner == id)
						{
							bRet = true;
							break;
						}
					}
				}
				else
				{
					// This is a floor, it can be expanded if it has any children.
					if(node != null && node.Children != null && node.Children.Count > 0)
						bRet = true;
				}
			}

			return bRet;
		}

		/// <summary>
		/// Method used by the browse tree to get a nodes children.
		/// </summary>
		/// <param name="x"></param>
		public System.Collections.IEnumerable MyChildrenGetter(object x)
		{
			// Floors list every room. Rooms list only devices that own an attachment type, and a
			// proxied device is listed only through its primary proxy. Devices list one
			// AttachmentNode for each owned type. Anything other than a SystemItem has no
			// children.
			if(x as SystemItem != null)
			{
				System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();

				SystemItem node = x as SystemItem;
				// If its a floor, go through the rooms
				if(node as Floor != null)
				{
					foreach(Room r in ((Floor)node).Rooms)
					{
						list.Add(r);
					}
					return list;
				}
				// If its a room, go through the devices and determine if they can be filtered.
				else if(node as Room != null)
				{
					foreach(Device d in ((Room)node).Devices)
					{
						// Only add primary proxies of proxied devices to the list.
						if(d as ProxyDevice != null && ((ProxyDevice)d).ProtocolDevice != null)
						{
							ProxyDevice pd = d as ProxyDevice;
							if(pd.IsPrimaryProxy)
							{
								foreach (ViewControl.AttachmentType type in m_AttachmentTypes)
								{
									if(type.owner == pd.ProtocolDevice.ID)
									{
										list.Add(pd);
										break;
									}
								}
							}
						}
						else
						{
							foreach (ViewControl.AttachmentType type in m_AttachmentTypes)
							{
								if(type.owner == d.ID)
								{
									list.Add(d);
									break;
								}
							}
						}
					}
					return list;
				}
				// If its a device, add its attachments
				else if(node as Device != null)
				{
					Device d = node as Device;
					if(d as ProxyDevice != null && ((ProxyDevice)d).ProtocolDevice != null)
					{
						ProxyDevice pd = node as ProxyDevice;
						if(pd.IsPrimaryProxy)
						{
							foreach (ViewControl.AttachmentType type in m_AttachmentTypes)
							{
								if(type.owner == pd.ProtocolDevice.ID)
								{
									AttachmentNode rdt = new AttachmentNode(type);
									list.Add(rdt);
								}
							}
						}
					}
					else
					{
						foreach (ViewControl.AttachmentType type in m_AttachmentTypes)
						{
							if(type.owner == d.ID)
							{
								AttachmentNode rdt = new AttachmentNode(type);
								list.Add(rdt);
							}
						}
					}

					return list;
				}
				
				// Return the nodes children
				return node == null ? null : node.Children;
			}

			return null;
		}

		/// <summary>
		/// Get or set whether this should allow multiselect.
		/// </summary>
		public bool MultiSelect
		{
			get { return m_multiSelect; }
			set
			{
				m_multiSelect = value;
				m_deviceLVTree.CheckBoxes = m_multiSelect; 
			}

		}

		/// <summary>
		/// Get or set whether to show all proxy devices.
		/// </summary>
		public bool ShowAllProxies
		{
			get { return m_showAllProxies; }
			set { m_showAllProxies = value; }
		}

		/// <summary>
		/// Set the function for adding new items.
		/// </summary>
		public AddItemCallback AddItemCallback
		{
			set { m_addItemCallback = value; }

		}

		/// <summary>
		/// Get or set the text to describe what the browse tree is for.
		/// </summary>
		public string Description
		{
			get { return m_description.Text; }
			set	{ m_description.Text = value; }
		}

		/// <summary>
		/// Get or set the filter to apply to the item list.
		/// </summary>
		public ItemFilter ItemFilter
		{
			get { return m_itemFilter; }
			set { m_itemFilter = value;	}
		}

		/// <summary>
		/// Get or set the variable type filter to apply to the item list.
		/// </summary>
		public string VariableTypeFilter
		{
			get { return this.m_deviceLVTree.VariableTypeFilter; }
			set { m_deviceLVTree.VariableTypeFilter = value; }
		}

		/// <summary>
		/// This is null unless OK was clicked while an AttachmentNode row was selected. The owner
		/// and ID are taken from that node's attachment type.
		/// </summary>
		public NotificationTemplate.Attachment SelectedAttachment
		{
			get
			{
				if(m_selectedOLVItem != null && IsItemAllowed(this.m_selectedOLVItem.RowObject))
				{
					if(this.m_selectedOLVItem.RowObject is AttachmentNode)
					{
						AttachmentNode atn = this.m_selectedOLVItem.RowObject as AttachmentNode;
						if(atn != null)
						{
							NotificationTemplate.Attachment att = new NotificationTemplate.Attachment();
							att.m_nOwner = atn.m_type.owner;
							att.m_nID = atn.m_type.ID;
							return att;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Determine if the passed in item is a selected item.
		/// </summary>
		private bool IsItemAllowed(object item)
		{
			bool bRet = false;

			if(item as AttachmentNode != null)
				bRet = item is AttachmentNode;

			return bRet;
		}

		/// <summary>
		/// Recursively add items into the list of things that shuold be returned
		/// </summary>
		private void AddCheckedChildren(System.Collections.IEnumerable list, ArrayList items)
		{
			// With multi-select, checked attachment rows are collected from the whole subtree.
			// Otherwise only the single selected row is added, and only if it is an attachment.
			if(this.m_multiSelect)
			{
				// If this tree hsa more elements
				foreach(object child in list)
				{
					// If this tree element is checked and it is supposed to be added, add it.
					if(m_deviceLVTree.IsChecked(child) && IsItemAllowed(child))
						items.Add(child);

					// Recursively add items into the list.
					AddCheckedChildren(m_deviceLVTree.GetChildren(child), items);
				}
			}
			else
			{
				if(this.m_selectedOLVItem != null && IsItemAllowed(m_selectedOLVItem.RowObject))
					items.Add(m_selectedOLVItem.RowObject);
			}
		}

		/// <summary>
		/// Clickback method for when the form is first loaded.  Used to set any initial variables.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			// Checking and selecting items during load raises ItemChecked and SelectionChanged.
			// The flag makes both handlers ignore them.
			m_initializing = true;

			// Initialize the tree with the proper filter and add item callback
			m_deviceLVTree.Initialize(m_itemFilter, null, m_addItemCallback, m_showAllProxies);
			m_deviceLVTree.DisplayControlControl = false;

			// Set the checked states in the device tree
			if(m_checkedItems != null)
			{
				m_deviceLVTree.CheckObjects(m_checkedItems);

				// In single-select mode, one preset item is also selected so that it is the
				// initial choice.
				if(!MultiSelect && m_checkedItems.Count == 1)
				{
					SystemItem item = m_checkedItems[0] as SystemItem;
					if(item != null)
						m_deviceLVTree.SelectObject(item, true);
				}
			}

			m_initializing = false;
		}

		/// <summary>
		/// Clickback for when a device item is checked.
		/// </summary>
		private void m_deviceLVTree_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// SyncChildCheckStates sets Checked on child rows, which raises ItemChecked again. The
			// flag keeps those nested events from recursing.
			if(!m_initializing)
			{
				m_initializing = true;

				SyncChildCheckStates(e.Item as OLVListItem);

				m_initializing = false;
			}
		}

		/// <summary>
		/// Clickback for when the selection on the tree is changed.
		/// </summary>
		private void m_deviceLVTree_SelectionChanged(object sender, System.EventArgs e)
		{
			// In single-select mode, a selected row that is not an attachment is moved forward to
			// the next attachment row. If none follows, nothing stays selected. The flag stops the
			// selection changes made here from re-entering this handler.
			if(!MultiSelect && ! m_initializing)
			{
				m_initializing = true;
				m_deviceLVTree.BeginUpdate();

				// Ensure that the currently selected item is an allowed item.
				// If it isnt, select the next closest item.
				OLVListItem olvi = m_deviceLVTree.SelectedItem;
				if(olvi != null && !IsItemAllowed(olvi.RowObject))
				{
					olvi.Selected = false;
					m_deviceLVTree.LastSelectedObject = null;
					OLVListItem search = m_deviceLVTree.GetNextItem(olvi);
					while(search != null)
					{
						if(IsItemAllowed(search.RowObject))
						{
							search.Selected = true;
							break;
						}
						search = m_deviceLVTree.GetNextItem(search);
					}
				}

				m_deviceLVTree.EndUpdate();
				m_initializing = false;
			}
		}

		/// <summary>
		/// Clickback for when the ok button is clicked.
		/// </summary>
		private void m_okButton_Click(object sender, System.EventArgs e)
		{
			// The selection is captured here because SelectedAttachment reads this item after the
			// dialog has closed.
			m_selectedOLVItem = m_deviceLVTree.SelectedItem;
		}

		/// <summary>
		/// Recursive function to determine which children are to be checked given
		/// a certain check state.
		/// </summary>
		/// <param name="item">The item to toggle it's children.</param>
		public void SyncChildCheckStates(OLVListItem item)
		{
			// Suspend updates on the tree to prevent screen updates.
			m_deviceLVTree.BeginUpdate();

			// GetNextItem walks only visible rows, so collapsed descendants are expanded so they
			// can be checked. The set of already expanded objects is saved first, so only nodes
			// opened here are collapsed again afterwards.
			bool bItemChecked = item.Checked;
			object parent = item.RowObject;
			bool bItemExpanded = m_deviceLVTree.IsExpanded(parent);
			ArrayList expandedObjects = new ArrayList();
			foreach(object ob in m_deviceLVTree.ExpandedObjects)
				expandedObjects.Add(ob);

			// Store the expanded state and expand all children into view
			if(!bItemExpanded)
				m_deviceLVTree.Expand(parent);
			// This list holds every descendant of the item, at all depths, and decides which rows
			// get the item's check state.
			ArrayList children = GetItemChildren((ArrayList)m_deviceLVTree.GetChildren(parent));

			// Go forwards until a new root is reached.
			OLVListItem search = (OLVListItem)m_deviceLVTree.GetNextItem(item);
			while(search != null)
			{
				if(children.Contains(search.RowObject))
				{
					// First, determine the old expanded state of this item.
					// If it was collapsed initially, just set it's state without changing expand statues.
					if(!expandedObjects.Contains(search.RowObject))
					{
						m_deviceLVTree.Expand(search.RowObject);
						search.Checked = bItemChecked;
					}
					else
						search.Checked = bItemChecked;
				}
				search = (OLVListItem)m_deviceLVTree.GetNextItem(search);
			}

			// Go forwards again - collapse each child that was not expanded initially.
			search = (OLVListItem)m_deviceLVTree.GetNextItem(item);
			while(search != null)
			{
				if(children.Contains(search.RowObject) && !expandedObjects.Contains(search.RowObject))
					m_deviceLVTree.Collapse(search.RowObject);
				search = (OLVListItem)m_deviceLVTree.GetNextItem(search);
			}

			// If it wasnt expanded previously, collapse the tree to retain the initial state.
			if(!bItemExpanded)
				m_deviceLVTree.Collapse(parent);

			m_deviceLVTree.EndUpdate();
		}

		/// <summary>
		/// Recursive function to obtain all the objects in a tree.
		/// </summary>
		/// <param name="children"></param>
		public ArrayList GetItemChildren(ArrayList children)
		{
			// The descendants are appended to the list passed in, and that same list is returned.
			// Collapsed nodes are expanded only long enough to read their children and are then
			// collapsed again.
			ArrayList temp = new ArrayList();
			foreach(object child in children)
			{
				bool bExpanded = m_deviceLVTree.IsExpanded(child);
				if(!bExpanded)
					m_deviceLVTree.Expand(child);
				temp.AddRange(GetItemChildren((ArrayList)m_deviceLVTree.GetChildren(child)));
				if(!bExpanded)
					m_deviceLVTree.Collapse(child);
			}
			children.AddRange(temp);
			return children;
		}

		/// <summary>
		/// Helper class to map attachment types to tree nodes.
		/// </summary>
		public class AttachmentNode
		{
			public ViewControl.AttachmentType m_type;
			public AttachmentNode(ViewControl.AttachmentType type)
			{
				m_type = type;
			}

			public string Name
			{
				get
				{
					// "CURRENT_SNAPSHOT" is shown as "Current Snapshot", and "CUSTOM" shows the
					// type's custom description. Any other description is shown as it is.
					if(m_type.description == "CURRENT_SNAPSHOT")
						return "Current Snapshot";
					else if(m_type.description == "CUSTOM")
						return m_type.custom_description;
					else
						return m_type.description;
				}
			}
		}
	}
}
