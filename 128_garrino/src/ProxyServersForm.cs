/*
 * Shows a modal dialog for picking proxy devices, rooms or variables from a DeviceTree, either as
 * one selected row or as several checked rows. Callers set the properties before showing it.
 * OnLoad then builds the tree from the item filter and controller types, checks the items passed
 * in, and selects the row whose proxy DeviceID text equals OriginalSelection. In single-select
 * mode a selection change moves off rows that are not allowed, and OK is enabled only for the
 * original proxy. Clicking OK captures the selected row, which CheckedItems then returns, and the
 * combo swaps in another controller type list and rebuilds the tree.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace garrino
{
	/// <summary>
	/// Summary description for ProxyServersForm.
	/// </summary>
	public class ProxyServersForm : System.Windows.Forms.Form
	{
		private	System.Windows.Forms.Label				m_description;
		private System.Windows.Forms.Button				m_okButton;
		private System.Windows.Forms.Button				m_cancelButton;
		private AddItemCallback							m_addItemCallback;
		/// <summary>
		/// When true, the add-item callback checks each item the tree adds; otherwise it unchecks
		/// it.
		/// </summary>
		private bool									m_all_checked = false;
		private bool									m_multiSelect = false;
		private bool									m_showAllProxies = false;
		private bool									m_includeRooms = false;
		/// <summary>
		/// Set during OnLoad and while SelectionChanged corrects the selection, so selection
		/// changes made by the code itself are not corrected again.
		/// </summary>
		private bool									m_initializing = false;
		/// <summary>
		/// Default filter, passed to the tree in OnLoad; the ControllerTypes setter can replace it,
		/// so that setter must run before the form loads.
		/// </summary>
		ItemFilter										m_itemFilter = ItemFilter.MinorVariable | ItemFilter.ProxyDevice;
		private string[]								m_combo_items = null;
		private string[]								m_controllerTypes = null;
		/// <summary>
		/// One controller type array per combo entry, indexed by the combo's SelectedIndex.
		/// </summary>
		private string[][]								m_controllerLists = null;
		private	string									m_originalSelection = "";
		/// <summary>
		/// Items to check when the form loads; the CheckedItems getter does not return this list.
		/// </summary>
		private	ArrayList								m_checkedItems = null;
		private global::Quasario.Designer.Controls.DeviceTree m_controllerLVTree;
		/// <summary>
		/// Row captured when OK is clicked; it is the only source of the single-select result.
		/// </summary>
		private global::BrightIdeasSoftware.OLVListItem m_selectedOLVItem;
		private System.ComponentModel.IContainer		m_components = null;
		private System.Windows.Forms.ComboBox m_cmbProxyType;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lblProxyType;

		public ProxyServersForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.Icon = Utility.LoadApplicationIcon();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyServersForm));
			this.m_description = new System.Windows.Forms.Label();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_controllerLVTree = new global::Quasario.Designer.Controls.DeviceTree(this.components);
			this.m_cmbProxyType = new System.Windows.Forms.ComboBox();
			this.m_lblProxyType = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_controllerLVTree)).BeginInit();
			this.SuspendLayout();
			// 
			// m_description
			// 
			this.m_description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_description.Location = new System.Drawing.Point(16, 14);
			this.m_description.Name = "m_description";
			this.m_description.Size = new System.Drawing.Size(273, 73);
			this.m_description.TabIndex = 0;
			// 
			// m_okButton
			// 
			this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_okButton.Location = new System.Drawing.Point(126, 503);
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
			this.m_cancelButton.Location = new System.Drawing.Point(214, 503);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 2;
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_controllerLVTree
			// 
			this.m_controllerLVTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_controllerLVTree.AutoEdit = false;
			this.m_controllerLVTree.CellEditUseWholeCell = false;
			this.m_controllerLVTree.DisplayControlControl = true;
			this.m_controllerLVTree.FullRowSelect = true;
			this.m_controllerLVTree.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_controllerLVTree.HideSelection = false;
			this.m_controllerLVTree.IsSearchOnSortColumn = false;
			this.m_controllerLVTree.Location = new System.Drawing.Point(16, 126);
			this.m_controllerLVTree.Name = "m_controllerLVTree";
			this.m_controllerLVTree.ReadOnly = true;
			this.m_controllerLVTree.ShowGroups = false;
			this.m_controllerLVTree.ShowImagesOnSubItems = true;
			this.m_controllerLVTree.Size = new System.Drawing.Size(272, 358);
			this.m_controllerLVTree.TabIndex = 3;
			this.m_controllerLVTree.UseCellFormatEvents = true;
			this.m_controllerLVTree.UseCompatibleStateImageBehavior = false;
			this.m_controllerLVTree.UseFiltering = true;
			this.m_controllerLVTree.UseHotItem = true;
			this.m_controllerLVTree.VariableTypeFilter = "";
			this.m_controllerLVTree.View = System.Windows.Forms.View.Details;
			this.m_controllerLVTree.ViewName = "";
			this.m_controllerLVTree.VirtualMode = true;
			this.m_controllerLVTree.SelectionChanged += new System.EventHandler(this.m_controllerLVTree_SelectionChanged);
			// 
			// m_cmbProxyType
			// 
			this.m_cmbProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cmbProxyType.DropDownWidth = 80;
			this.m_cmbProxyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbProxyType.FormattingEnabled = true;
			this.m_cmbProxyType.Location = new System.Drawing.Point(141, 98);
			this.m_cmbProxyType.Name = "m_cmbProxyType";
			this.m_cmbProxyType.Size = new System.Drawing.Size(146, 21);
			this.m_cmbProxyType.TabIndex = 36;
			this.m_cmbProxyType.SelectedIndexChanged += new System.EventHandler(this.m_cmbProxyType_SelectedIndexChanged);
			// 
			// m_lblProxyType
			// 
			this.m_lblProxyType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.m_lblProxyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblProxyType.Location = new System.Drawing.Point(16, 101);
			this.m_lblProxyType.Name = "m_lblProxyType";
			this.m_lblProxyType.Size = new System.Drawing.Size(119, 14);
			this.m_lblProxyType.TabIndex = 37;
			this.m_lblProxyType.Text = "Proxy Type:";
			this.m_lblProxyType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProxyServersForm
			// 
			this.AcceptButton = this.m_okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(304, 538);
			this.Controls.Add(this.m_lblProxyType);
			this.Controls.Add(this.m_cmbProxyType);
			this.Controls.Add(this.m_controllerLVTree);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_description);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProxyServersForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose Intercom Items";
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_controllerLVTree)).EndInit();
			this.ResumeLayout(false);
		}

		public bool MultiSelect
		{
			get { return m_multiSelect;  }
			// Turns the tree's checkboxes on or off with the flag, so multi-select results come
			// from check state.
			set { m_controllerLVTree.CheckBoxes = m_multiSelect = value; }
		}

		public bool ShowAllProxies
		{
			get { return m_showAllProxies;  }
			set { m_showAllProxies = value; }
		}

		/// <summary>
		/// Passed to the tree in OnLoad and applied to each item it adds; it returns true in every
		/// case.
		/// </summary>
		private bool AddProxyServerCallback( SystemItem item )
		{
			if ( m_all_checked )
			{
				m_controllerLVTree.CheckObject( item );
			}
			else
			{
				m_controllerLVTree.UncheckObject( item );
			}
			return true;
		}

		public AddItemCallback AddItemCallback
		{
			set { this.m_addItemCallback = value; }
		}

		public string Description
		{
			get { return m_description.Text; }
			set { m_description.Text = value; }
		}

		public string[][] ControllerLists
		{
			get { return m_controllerLists; }
			set { m_controllerLists = value; }
		}

		public string OriginalSelection
		{
			get { return m_originalSelection; }
			set { m_originalSelection = value; }
		}

		public string[] ControllerTypes
		{
			get { return m_controllerTypes; }
			set 
			{ 
				m_controllerTypes = value;

				if (m_controllerTypes != null)
				{
					//	Check to see if the room device is requested in the controller filters,
					//	if so, include rooms in the list.
					foreach (string item in m_controllerTypes)
					{
						// For example, ["a.c4i", "roomdevice.c4i"] narrows the filter to Room and
						// allows rooms; a list without it leaves the filter as it was, and
						// m_includeRooms is never reset to false here.
						if (item == "roomdevice.c4i")
						{
							m_itemFilter = ItemFilter.Room;
							m_includeRooms = true;
							break;
						}
					}
				}
				else
					m_itemFilter = ItemFilter.MinorVariable | ItemFilter.ProxyDevice | ItemFilter.Room | ItemFilter.Device | ItemFilter.Variable;
			}
		}
		public string[] ComboItems
		{
			get { return m_combo_items; }
			set
			{
				m_combo_items = value;
				// A null list hides the combo, while a non-null list replaces its entries and
				// shows it.
				if (value != null)
				{
					this.m_cmbProxyType.Items.Clear();
					this.m_cmbProxyType.Show();
					foreach (string item in m_combo_items)
						this.m_cmbProxyType.Items.Add(item);
				}
				else
					this.m_cmbProxyType.Hide();
			}
		}
		public string ProxyTypeLabel
		{
			set
			{
				// For example, "Intercom" is shown as "Intercom:".
				string ptLabel = value + ":";
				this.m_lblProxyType.Text = ptLabel;
			}
		}
		public string SelectedSetting
		{
			get 
			{
				string setting = "";
				// Returns an empty string when nothing is selected.
				if (this.m_cmbProxyType.SelectedIndex >= 0)
					setting = this.m_cmbProxyType.SelectedItem.ToString();
				return setting;
			}
			set 
			{
				// FindString matches by prefix and returns -1 when nothing matches, which clears
				// the selection; any index change raises SelectedIndexChanged, which can swap the
				// controller types.
				this.m_cmbProxyType.SelectedIndex = 
					this.m_cmbProxyType.FindString(value);
			}
		}
		public bool CheckAll
		{
			get { return m_all_checked; }
			set { m_all_checked = value; }
		}

		public ItemFilter ItemFilter
		{
			get { return m_itemFilter; }
			set { m_itemFilter = value; }
		}

		public string VariableTypeFilter
		{
			get { return m_controllerLVTree.VariableTypeFilter; }
			set { m_controllerLVTree.VariableTypeFilter = value; }
		}

		public ArrayList CheckedItems
		{
			get
			{
				// Builds a new list on each read; the setter only stores items for OnLoad to
				// check.
				ArrayList list = new ArrayList();
				AddCheckedChildren( m_controllerLVTree.Roots, list );

				return list;
			}
			set
			{
				m_checkedItems = value;
			}
		}

		/// <summary>
		/// True when the device's own config file, or its protocol device's config file, equals any
		/// listed controller type.
		/// </summary>
		bool FindAllowedProxyDevices(ProxyDevice device)
		{
			if (m_controllerTypes != null)
			{
				foreach ( string controllerType in m_controllerTypes)
				{
					if ( device.ConfigDataFile == controllerType)
					{
						return true;
					}

					if (device.ProtocolDevice != null && device.ProtocolDevice.ConfigDataFile == controllerType)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Proxy devices pass only when they match the controller types, and rooms pass only when a
		/// room device was requested. Variables always pass, while roots and any other type do not.
		/// </summary>
		private bool IsItemAllowed( object item )
		{
			bool fAllowed = false;
			if ( item is ProxyDevice )
			{
				ProxyDevice device = item as ProxyDevice;
				if ( m_controllerTypes != null )
				{
					fAllowed = FindAllowedProxyDevices(device);
				}
			}
			else if ( item is Room )
			{
				if ( m_includeRooms && item is Room )
				{
					fAllowed = true;
				}
			}
			else if ( item is Variable )
			{
				fAllowed = item is Variable;
			}
			else if ( item is SystemRoot )
			{
				fAllowed = false;
			}

			return fAllowed;
		}
		private void AddCheckedChildren( System.Collections.IEnumerable list, ArrayList items )
		{
			// Walks the whole tree and descends into the children of every row, checked or not, so
			// a checked child under an unchecked parent is still found.
			if ( this.MultiSelect )
			{
				foreach ( object item in list )
				{
					if ( m_controllerLVTree.IsChecked( item ) && IsItemAllowed( item ) )
					{
						items.Add( item );
					}

					AddCheckedChildren( m_controllerLVTree.GetChildren( item ), items );
				}
			}
			else
			{
				// Single-select mode ignores check state and uses the row captured at OK.
				if ( ( m_selectedOLVItem != null ) && IsItemAllowed( m_selectedOLVItem.RowObject ) )
				{
					items.Add( m_selectedOLVItem.RowObject );
				}
			}
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			m_initializing = true;

			m_addItemCallback = new AddItemCallback( this.AddProxyServerCallback );

			m_controllerLVTree.Initialize( m_itemFilter, this.m_controllerTypes, this.m_addItemCallback, this.ShowAllProxies );
			m_controllerLVTree.DisplayControlControl = false;

			// Checked items are restored before the search below, so the OriginalSelection match
			// can replace the selection made for a single checked item.
			if ( m_checkedItems != null )
			{
				m_controllerLVTree.CheckObjects( m_checkedItems );
				if ( !this.m_multiSelect && m_checkedItems.Count == 1 )
				{
					//	Only one item is supported for single selection mode, so select the item that was checked.
					SystemItem item = m_checkedItems[0] as SystemItem;
					if ( item != null )
					{
						m_controllerLVTree.SelectObject( item, true );
					}
				}
			}


			//loop through all items to find the item that is selected
			BrightIdeasSoftware.OLVListItem listItem = m_controllerLVTree.GetItem(0);
			while (listItem != null)
			{
				ProxyDevice pd = listItem.RowObject as ProxyDevice;
				if (pd != null)
				{
					if (pd.DeviceID.ToString() == this.OriginalSelection)
					{
						m_controllerLVTree.SelectedItem = listItem;
						break;
					}
				}
				listItem = m_controllerLVTree.GetNextItem(listItem);
			}
			m_initializing = false;
		}

		private void m_controllerLVTree_SelectionChanged(object sender, System.EventArgs e)
		{
			if ( !this.MultiSelect )
			{
				// If the new selection is not allowed, it is cleared and the next allowed row
				// below it is selected; when none is found, nothing stays selected.
				if ( !m_initializing)
				{
					m_initializing = true;
					m_controllerLVTree.BeginUpdate();
					BrightIdeasSoftware.OLVListItem oldSelection =  m_controllerLVTree.SelectedItem;
					if ( (oldSelection != null) && ( !IsItemAllowed( oldSelection.RowObject ) ) )
					{
						oldSelection.Selected = false;
						m_controllerLVTree.LastSelectedObject = null;

						BrightIdeasSoftware.OLVListItem item = m_controllerLVTree.GetNextItem( oldSelection );
						while ( item != null )
						{
							if ( IsItemAllowed( item.RowObject ) )
							{
								item.Selected = true;
								break;
							}
							item = m_controllerLVTree.GetNextItem( item );
						}
					}
					m_controllerLVTree.EndUpdate();
					m_initializing = false;
				}
				BrightIdeasSoftware.OLVListItem selected = m_controllerLVTree.SelectedItem;
				ProxyDevice selectedProxy = selected != null ? selected.RowObject as ProxyDevice : null;

				// For example, with OriginalSelection "12", only a proxy row with DeviceID 12
				// enables OK; any other row, or no row, disables it.
				m_okButton.Enabled = selected != null && selectedProxy != null && selectedProxy.DeviceID.ToString() == this.OriginalSelection;
			}
		}

		private void m_cmbProxyType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int n = this.m_cmbProxyType.SelectedIndex;
			if (n < 0 || this.ControllerLists == null)
				return;
			// Compares array references, so the tree is filtered and rebuilt only when this entry
			// maps to a different array.
			if (this.m_controllerTypes != this.ControllerLists[n])
			{
				this.m_controllerTypes = this.ControllerLists[n];
				m_controllerLVTree.TypesFilter = this.m_controllerTypes;
				m_controllerLVTree.BuildTree();
			}
		}

		private void m_okButton_Click(object sender, EventArgs e)
		{
			// Saves the selection while the dialog is still open, because CheckedItems reads this
			// row after it closes.
			m_selectedOLVItem = m_controllerLVTree.SelectedItem;
		}
	}
}
