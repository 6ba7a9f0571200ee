/*
 * A modal dialog that lets the user pick system items from a DeviceTree, either by checking rows
 * or, with MultiSelect off, by selecting one row, plus an optional settings combo box. The caller
 * sets properties such as DeviceTypes, ItemFilter, CheckAll and CheckedItems before showing the
 * form. OnLoad then initializes the tree with them and re-checks the earlier items. Checking a row
 * cascades to all its descendants through SyncChildCheckStates. In single-select mode, selection
 * skips rows IsItemAllowed rejects. After OK, CheckedItems returns the allowed checked objects, or
 * the row selected at OK. m_initializing stops the handlers from reacting to changes they or
 * OnLoad make themselves.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;
using BrightIdeasSoftware;

namespace intercom
{
    public class IntercomItemsForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Turns multi-select on, which through the property setter also shows the tree's check
        /// boxes.
        /// </summary>
        public IntercomItemsForm()
        {
            InitializeComponent();

            MultiSelect = true;
            Icon = Quasario.Designer.Controls.Utility.LoadApplicationIcon();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the Load, OK-click, SelectionChanged and ItemChecked
        /// handlers. OnLoad later turns DisplayControlControl off again after Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_description = new System.Windows.Forms.Label();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_deviceLVTree = new Quasario.Designer.Controls.DeviceTree(this.components);
            this.cmbIntercomSetting = new System.Windows.Forms.ComboBox();
            this.lblSetting = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_deviceLVTree)).BeginInit();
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
            // m_deviceLVTree
            // 
            this.m_deviceLVTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deviceLVTree.AutoEdit = false;
            this.m_deviceLVTree.CheckBoxes = true;
            this.m_deviceLVTree.DisplayControlControl = true;
            this.m_deviceLVTree.FullRowSelect = true;
            this.m_deviceLVTree.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_deviceLVTree.HideSelection = false;
            this.m_deviceLVTree.Location = new System.Drawing.Point(16, 126);
            this.m_deviceLVTree.Name = "m_deviceLVTree";
            this.m_deviceLVTree.OwnerDraw = true;
            this.m_deviceLVTree.ReadOnly = true;
            this.m_deviceLVTree.ShowGroups = false;
            this.m_deviceLVTree.ShowImagesOnSubItems = true;
            this.m_deviceLVTree.Size = new System.Drawing.Size(272, 358);
            this.m_deviceLVTree.TabIndex = 3;
            this.m_deviceLVTree.UseCellFormatEvents = true;
            this.m_deviceLVTree.UseCompatibleStateImageBehavior = false;
            this.m_deviceLVTree.UseFiltering = true;
            this.m_deviceLVTree.UseHotItem = true;
            this.m_deviceLVTree.VariableTypeFilter = "";
            this.m_deviceLVTree.View = System.Windows.Forms.View.Details;
            this.m_deviceLVTree.VirtualMode = true;
            this.m_deviceLVTree.SelectionChanged += new System.EventHandler(this.m_deviceLVTree_SelectionChanged);
            this.m_deviceLVTree.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_deviceLVTree_ItemChecked);
            // 
            // cmbIntercomSetting
            // 
            this.cmbIntercomSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIntercomSetting.DropDownWidth = 80;
            this.cmbIntercomSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIntercomSetting.FormattingEnabled = true;
            this.cmbIntercomSetting.Location = new System.Drawing.Point(141, 98);
            this.cmbIntercomSetting.Name = "cmbIntercomSetting";
            this.cmbIntercomSetting.Size = new System.Drawing.Size(146, 21);
            this.cmbIntercomSetting.TabIndex = 36;
            // 
            // lblSetting
            // 
            this.lblSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetting.Location = new System.Drawing.Point(16, 101);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(119, 14);
            this.lblSetting.TabIndex = 37;
            this.lblSetting.Text = "Setting:";
            this.lblSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // IntercomItemsForm
            //
            this.AcceptButton = this.m_okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(304, 538);
            this.Controls.Add(this.lblSetting);
            this.Controls.Add(this.cmbIntercomSetting);
            this.Controls.Add(this.m_deviceLVTree);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_description);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntercomItemsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Intercom Items";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_deviceLVTree)).EndInit();
            this.ResumeLayout(false);

        }

        //***************************************************************************
        // Public Properties - Settable
        //***************************************************************************

        public bool MultiSelect
        {
            get
            {
                return m_multiSelect;
            }
            set
            {
                // Keeps the tree's check boxes in step with the mode. With it false, CheckedItems
                // uses the row selected at OK instead of check states.
                m_multiSelect = value;
                m_deviceLVTree.CheckBoxes = m_multiSelect;
            }
        }

        /// <summary>
        /// Only stored here and passed to the tree's Initialize in OnLoad, so it must be set before
        /// the form loads.
        /// </summary>
        public bool ShowAllProxies
        {
            get
            {
                return m_showAllProxies;
            }
            set
            {
                m_showAllProxies = value;
            }
        }

        /// <summary>
        /// OnLoad hands this to the tree's Initialize. Each time the tree calls it with an item, it
        /// checks or unchecks that item according to CheckAll, and it always returns true.
        /// </summary>
        private bool AddIntercomItemCallback(SystemItem item)
        {
            if (m_all_checked)
            { 
                m_deviceLVTree.CheckObject(item);
            }
            else
            {
                m_deviceLVTree.UncheckObject(item);
            }
            return true;
        }

        public AddItemCallback AddItemCallback
        {
            set
            {
                m_addItemCallback = value;
            }
        }

        public String Description
        {
            get
            {
                return m_description.Text;
            }
            set
            {
                m_description.Text = value;
            }
        }

        /// <summary>
        /// If the list contains "roomdevice.c4i", the filter becomes Room and rooms become allowed.
        /// Any other non-null list leaves the filter alone, and null sets Items. Because
        /// m_includeRooms is never reset, and ItemFilter set later overrides this, the order of
        /// property calls matters.
        /// </summary>
        public String[] DeviceTypes
        {
            get
            {
                return m_deviceTypes;
            }
            set
            {
                m_deviceTypes = value;
                if (m_deviceTypes != null)
                {
                    foreach (String deviceType in m_deviceTypes)
                    {
                        if (deviceType == "roomdevice.c4i")
                        {
                            //Only room devices have preferences
                            ItemFilter = ItemFilter.Room;
                            m_includeRooms = true;
                            break;
                        }
                    }
                }
                else
                    ItemFilter = ItemFilter.Items;
            }
        }

        /// <summary>
        /// A non-null array replaces the combo's options and shows it, while null hides it. No
        /// option is selected, so SelectedSetting returns "" until one is chosen.
        /// </summary>
        public String[] ComboItems
        {
            get
            {
                return m_combo_items;
            }
            set
            {
                m_combo_items = value;
                if (m_combo_items != null)
                {
                    cmbIntercomSetting.Items.Clear();
                    cmbIntercomSetting.Show();
                    foreach (String option in m_combo_items)
                    {
                        cmbIntercomSetting.Items.Add(option);
                    }
                }
                else
                    cmbIntercomSetting.Hide();
            }
        }

        public String SettingLabel
        {
          set
          {
            // For example, "Mode" becomes "Mode:".
            String labelName = value + ":";
            lblSetting.Text = labelName;
          }
        }

        public String SelectedSetting 
        { 
          get
          {
            String settingSelected = "";
            // SelectedIndex is -1 when nothing is chosen, so this returns "".
            if (cmbIntercomSetting.SelectedIndex >= 0)
            {
              settingSelected = cmbIntercomSetting.SelectedItem.ToString();
            }
            return settingSelected;
          }
          set
          {
            // FindString matches the first item beginning with value, ignoring case. It returns -1
            // when nothing matches, which clears the selection.
            cmbIntercomSetting.SelectedIndex = cmbIntercomSetting.FindString(value);
          }          
        }
  
        /// <summary>
        /// Read by AddIntercomItemCallback during Initialize, so it must be set before the form
        /// loads.
        /// </summary>
        public bool CheckAll
        {
            get
            {
                return m_all_checked;
            }
            set
            {
                m_all_checked = value;               
            }
        }

        public ItemFilter ItemFilter
        {
            get
            {
                return m_itemFilter;
            }
            set
            {
                m_itemFilter = value;
            }
        }

        public String VariableTypeFilter
        {
            set
            {
                m_deviceLVTree.VariableTypeFilter = value;
            }
            get
            {
                return m_deviceLVTree.VariableTypeFilter;
            }
        }

        /// <summary>
        /// The getter rebuilds its list from the tree on every call. The setter only stores the
        /// items that OnLoad checks, so reading right after setting does not return the stored
        /// list.
        /// </summary>
        public ArrayList CheckedItems
        {
            get
            {
                ArrayList checkedObjects = new ArrayList();
                AddCheckedChildren(m_deviceLVTree.Roots, checkedObjects);
                return checkedObjects;
            }
            set
            {
                m_checkedItems = value;
            }
        }

        /// <summary>
        /// A ProxyDevice is allowed when its own or its protocol device's ConfigDataFile equals any
        /// DeviceTypes entry, so a null DeviceTypes rejects all proxies. Rooms need m_includeRooms,
        /// and Variables are always allowed. SystemRoot and any other type are rejected.
        /// </summary>
        private bool IsItemAllowed(Object item)
        {
            bool isAllowed = false;

            if (item is ProxyDevice)
            {
                ProxyDevice pd = (ProxyDevice)item;
                if (m_deviceTypes != null)
                {
                    foreach (String deviceType in m_deviceTypes)
                    {
                        if (pd.ConfigDataFile == deviceType)
                        {
                            isAllowed = true;
                            break;
                        }
                        else if (pd.ProtocolDevice != null && pd.ProtocolDevice.ConfigDataFile == deviceType)
                        {
                            isAllowed = true;
                            break;
                        }
                    }
                }
            }
            else if (item is Room)
            {
                if (m_includeRooms && item is Room)
                    isAllowed = true;
            }
            else if (item is Variable)
            {
                isAllowed = item is Variable;
            }
            else if (item is SystemRoot)
            {
                //Root is not allowed since we do not want "Entire System" listed as a children of any other items.
                isAllowed = false;
            }

            return isAllowed;
        }

        /// <summary>
        /// In multi-select mode it walks every row object depth-first, including children of
        /// unchecked parents, and adds checked, allowed objects in tree order. In single-select
        /// mode it ignores list and adds at most the row captured at OK, if that row is allowed.
        /// </summary>
        private void AddCheckedChildren(IEnumerable list, ArrayList items)
        {
            if (MultiSelect)
            {
                foreach (object o in list)
                {
                    if (m_deviceLVTree.IsChecked(o) && IsItemAllowed(o))
                    {
                        items.Add(o);
                    }

                    AddCheckedChildren(m_deviceLVTree.GetChildren(o), items);
                }
            }
            else if (m_selectedOLVItem != null && IsItemAllowed(m_selectedOLVItem.RowObject))
            {
                items.Add(m_selectedOLVItem.RowObject);
            }
        }

        private void OnLoad(Object sender, EventArgs e)
        {
            // Set while checking the earlier items so the ItemChecked events this raises don't
            // cascade to children.
            m_initializing = true;
            m_addItemCallback = new AddItemCallback(AddIntercomItemCallback);
            m_deviceLVTree.Initialize(m_itemFilter, m_deviceTypes, m_addItemCallback, m_showAllProxies);
            //We do not want to display the Control Options editor
            m_deviceLVTree.DisplayControlControl = false;
            if (m_checkedItems != null)
            {
                m_deviceLVTree.CheckObjects(m_checkedItems);
                // In single-select mode, one earlier item is also selected so that OK returns it
                // unless the user changes the selection.
                if (!MultiSelect && m_checkedItems.Count == 1)
                {
                    SystemItem item = m_checkedItems[0] as SystemItem;
                    if (item != null)
                    {
                        m_deviceLVTree.SelectObject(item, true);
                    }
                }
            }
            m_initializing = false;
        }

        private void m_deviceLVTree_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Setting child Checked states inside SyncChildCheckStates raises ItemChecked again;
            // the flag keeps those events from cascading recursively.
            if (!m_initializing)
            {
                m_initializing = true;
                //We must call SyncChildCheckStates to select/deselect all or nothing children
                SyncChildCheckStates(e.Item as OLVListItem, m_deviceLVTree);
                m_initializing = false;
            }
        }

        private void m_deviceLVTree_SelectionChanged(object sender, System.EventArgs e)
        {
            // Changing Selected here raises SelectionChanged again, which the flag ignores.
            if (!MultiSelect && !m_initializing)
            {
                m_initializing = true;
                m_deviceLVTree.BeginUpdate();
                OLVListItem item = m_deviceLVTree.SelectedItem;
                // A rejected row is deselected and the selection moves to the next allowed row
                // below it. If there is none, nothing stays selected.
                if (item != null && !IsItemAllowed(item.RowObject))
                {
                    item.Selected = false;
                    //Should fix a problem with the items not staying highlighted when (descriptions) is selectable
                    m_deviceLVTree.LastSelectedObject = null;
                    OLVListItem selectedItem = m_deviceLVTree.GetNextItem(item);
                    while (selectedItem != null)
                    {
                        if (IsItemAllowed(selectedItem.RowObject))
                        {
                            selectedItem.Selected = true;
                            break;
                        }
                        selectedItem = m_deviceLVTree.GetNextItem(selectedItem);
                    }
                }
                m_deviceLVTree.EndUpdate();
                m_initializing = false;
            }
        }

        private void m_okButton_Click(object sender, System.EventArgs e)
        {
            // Captured here because CheckedItems in single-select mode reads this field after the
            // dialog closes.
            m_selectedOLVItem = m_deviceLVTree.SelectedItem;

        }

        /// <summary>
        /// Only visible rows have list items whose Checked can be set, so the clicked row and its
        /// descendants are expanded. All descendants are collected, then the following rows are
        /// walked. Each descendant row not expanded at the start is expanded, which makes its
        /// children rows the same walk reaches later, and is set to the parent's state. A second
        /// pass collapses the rows that were expanded here, and the clicked row is collapsed again
        /// if it was. BeginUpdate and EndUpdate hold off repainting during all this.
        /// </summary>
        public static void SyncChildCheckStates(OLVListItem item, DeviceTree deviceTree)
        {
            deviceTree.BeginUpdate();            
            bool allChecked = item.Checked;
            object o = item.RowObject;
            bool isExpanded = deviceTree.IsExpanded(o);
            // Snapshot taken before any expansion, so only rows this method opens are collapsed
            // afterwards.
            ArrayList initialExpandedObjects = new ArrayList();
            foreach (object expandObj in deviceTree.ExpandedObjects)
            {
                initialExpandedObjects.Add(expandObj);
            }

            //We will need to expand the children to check/uncheck the checkboxes and properly synchronize the check states
            if (!isExpanded)
                deviceTree.Expand(o);
            
            ArrayList itemChildren = GetItemChildren((ArrayList)deviceTree.GetChildren(o), deviceTree);

            OLVListItem nextItem = deviceTree.GetNextItem(item);
            while (nextItem != null)
            {
                if (itemChildren.Contains(nextItem.RowObject))
                {
                    if (!initialExpandedObjects.Contains(nextItem.RowObject))
                    {
                        //We will need to expand the child to check the checkbox and properly synchronize the check states
                        deviceTree.Expand(nextItem.RowObject);
                        nextItem.Checked = allChecked;
                    }
                    else
                        nextItem.Checked = allChecked;
                }
                nextItem = deviceTree.GetNextItem(nextItem);
            }

            nextItem = deviceTree.GetNextItem(item);
            while (nextItem != null)
            {
                if ((itemChildren.Contains(nextItem.RowObject)) && !initialExpandedObjects.Contains(nextItem.RowObject))
                    deviceTree.Collapse(nextItem.RowObject);
                nextItem = deviceTree.GetNextItem(nextItem);
            }
                       
            if (!isExpanded)
                deviceTree.Collapse(o);

            deviceTree.EndUpdate();
        }

        /// <summary>
        /// Appends all descendants to the given list and returns that same list. Each child is
        /// expanded for a moment so GetChildren can list its children, then collapsed again if it
        /// was closed. Direct children come before deeper ones. For example, if A has children [B,
        /// C] and B has [D], the result is [B, C, D].
        /// </summary>
        public static ArrayList GetItemChildren(ArrayList children, DeviceTree deviceTree)
        {
            ArrayList grandChildren = new ArrayList();
            foreach (object child in children)
            {
                bool childExpanded = deviceTree.IsExpanded(child);
                if (!childExpanded)
                    deviceTree.Expand(child);
                grandChildren.AddRange(GetItemChildren((ArrayList)deviceTree.GetChildren(child), deviceTree));
                if (!childExpanded)
                    deviceTree.Collapse(child);
            }
            children.AddRange(grandChildren);
            return children;
        }

        #region Data Members
        private Label m_description;
        private Button m_okButton;
        private Button m_cancelButton;       
        private ArrayList m_checkedItems;
        private String[] m_deviceTypes;
        private bool m_multiSelect;
        private bool m_showAllProxies;
        private bool m_includeRooms;
        /// <summary>
        /// Re-entrancy flag shared by OnLoad and both tree handlers.
        /// </summary>
        private bool m_initializing;
        private bool m_all_checked;
        private DeviceTree m_deviceLVTree;
        private AddItemCallback m_addItemCallback;
        private IContainer components;
        /// <summary>
        /// Stays Devices unless DeviceTypes or the ItemFilter setter changes it before OnLoad.
        /// </summary>
        private ItemFilter m_itemFilter = ItemFilter.Devices;
        private OLVListItem m_selectedOLVItem;
        private ComboBox cmbIntercomSetting;
        private Label lblSetting;
        private String[] m_combo_items;      


        #endregion
       
    }
}
