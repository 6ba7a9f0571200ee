/*
 * Wraps a DeviceTree in a user control that adds incremental text search, filtering by device type
 * or category, and a "sync views" menu whose choices are reported to the host as settings
 * dictionaries. Typing in the search box runs a search over the expanded tree, and the next and
 * previous buttons move m_searchIndex through the matching rows, wrapping at both ends. Checking
 * items in the proxy or category lists builds a TypesFilter and installs the tree's DeviceFilter
 * as the model filter; checking one list clears the other and the search text. When the tree
 * reports a change, both lists are rebuilt and previous checks restored. Closing either menu can
 * raise SettingsChanged; the DeviceTreeSearchSettings setter takes the same dictionary shape back.
 */
using Quasario.Client;
using Quasario.Designer;
using Quasario.Designer.Controls.InputUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Quasario.Designer.Controls
{
    public partial class DeviceTreeSearch : UserControl 
    {
        #region Fields

        /// <summary>
        /// Form found at load time; used only to unsubscribe the hotkeys when that form closes,
        /// then set back to null.
        /// </summary>
        private Form _owner;
        /// <summary>
        /// Row index of the current search match, shared by the text-changed search, FindNext and
        /// FindPrevious so each continues from where the last one stopped.
        /// </summary>
        private int m_searchIndex;
        /// <summary>
        /// Positions of the two persist entries in persistViewToolStripCheckedListBox and in
        /// m_persistFlags; they match the order the constructor adds the items.
        /// </summary>
        private const int PERSIST_CATEGORY_INDEX = 0;
        private const int PERSIST_PROGRAMMING_INDEX = 1;
        /// <summary>
        /// Re-entrancy guard for HandleItemCheckedWrappedCategory.
        /// </summary>
        private bool m_alreadyInHandleItemCheckedCategory = false;
        /// <summary>
        /// Re-entrancy guard for OnItemCheckedPersist.
        /// </summary>
        private bool m_alreadyInOnItemCheckedPersist = false;
        /// <summary>
        /// One flag per persist list item, indexed the same way as the list, updated whenever
        /// persist settings are read or applied.
        /// </summary>
        private bool[] m_persistFlags;
        /// <summary>
        /// Set when a persist checkbox changes while the sync menu is open; the menu's Closing
        /// handler only publishes settings when it is true.
        /// </summary>
        private bool m_persistIsDirty;
        /// <summary>
        /// Idle and active icons for the filter and sync buttons; the code swaps between each pair
        /// to show whether a filter or sync is in effect.
        /// </summary>
        private Image m_filterImage;
        private Image m_activeFilterImage;
        private Image m_persistImage;
        private Image m_activePersistImage;
        /// <summary>
        /// Backing store for ViewName; Persisting compares it against "System Design" and the
        /// persist item texts.
        /// </summary>
        private string m_ViewName;

        #endregion
        #region Events
        /// <summary>
        /// Raised with a dictionary keyed "persist", "filter_by_category" and "filter_by_proxy" (or
        /// only "persist"), each mapping item text to a CheckState name.
        /// </summary>
        [Category("DeviceTreeSearch")]
        public event SettingsChangedEventHandler SettingsChanged;
        /// <summary>
        /// Raised either when the inner tree reports expansion changes or after the sync menu
        /// closes with changes.
        /// </summary>
        [Category("DeviceTreeSearch")]
        public event ExpandedObjectsChangedEventHandler ExpandedObjectsChanged;
        [Category("DeviceTreeSearch")]
        public event DeviceTreeChangedEventHandler DeviceTreeChanged;
        /// <summary>
        /// These events re-raise the inner tree's events of the same kind so hosts never subscribe
        /// to m_deviceTree directly; the drop events pass this control as sender.
        /// </summary>
        [Category("DeviceTree")]
        public event SelectedItemChangedEventHandler SelectedItemChanged;
        [Category("DeviceTree")]
        public event SelectedVariableChangedEventHandler SelectedVariableChanged;
        [Category("DeviceTree")]
        public event EventHandler<BrightIdeasSoftware.OlvDropEventArgs> CanDrop;
        [Category("DeviceTree")]
        public event EventHandler<BrightIdeasSoftware.OlvDropEventArgs> Dropped;

        #endregion
        #region Constructors

        /// <summary>
        /// Builds the designer controls, then loads every button and menu icon from embedded
        /// resources, and seeds the persist list.
        /// </summary>
        public DeviceTreeSearch()
        {
            InitializeComponent();
            // Searches start from the first row until a match moves the index.
            m_searchIndex = 0;

            // Each image stream is opened from the assembly manifest and closed right after the
            // Bitmap is made; the same pattern repeats for every icon below.
            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.FilterIcon.png"))

            {
                m_filterImage = new Bitmap(inputStream);
            }
            // The filter and sync buttons start with their idle icons; the active versions are
            // kept aside for ApplyCategoryFilter, the ItemCheck handlers and UpdatePersistStatus.
            m_buttonFilter.Image = m_filterImage;

            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.sync.png"))
            {
                m_persistImage = new Bitmap(inputStream);
            }
            m_buttonPersistSelect.Image = m_persistImage;

            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.clear-filter.png"))
            {
                clearAllFiltersToolStripMenuItem.Image = new Bitmap(inputStream);
            }

            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.clear-persist.png"))
            {
                clearAllPersistToolStripMenuItem.Image = new Bitmap(inputStream);
            }

            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.filter.png"))
            {
                m_activeFilterImage = new Bitmap(inputStream);
            }

            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.sync_active.png"))
            {
                m_activePersistImage = new Bitmap(inputStream);
            }

            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.next.png"))
            {
                m_buttonNext.Image = new Bitmap(inputStream);
            }

            using (Stream inputStream = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Controls.Images.previous.png"))
            {
                m_buttonPrevious.Image = new Bitmap(inputStream);
            }


            // persist init

            m_persistFlags = new bool[2];
            // Both views start unsynchronized, and their flags give the initial check state of the
            // two list items added next.
            m_persistFlags[PERSIST_CATEGORY_INDEX] = false;
            m_persistFlags[PERSIST_PROGRAMMING_INDEX] = false;

            // Item order here defines PERSIST_CATEGORY_INDEX and PERSIST_PROGRAMMING_INDEX, and
            // Persisting matches these texts against ViewName + " View".
            persistViewToolStripCheckedListBox.AddItem("Connections View", m_persistFlags[PERSIST_CATEGORY_INDEX]);
            persistViewToolStripCheckedListBox.AddItem("Programming View", m_persistFlags[PERSIST_PROGRAMMING_INDEX]);

            // category filter


            toolStripCheckedListBoxByCategory.ItemCheck += HandleItemCheckedWrappedCategory;
            // The category list now has two ItemCheck handlers, the designer-wired
            // toolStripCheckedListBoxByCategory_ItemCheck and the wrapped one added just above, so
            // a category check runs both; the persist list gets only OnItemCheckedPersist.
            persistViewToolStripCheckedListBox.ItemCheck += OnItemCheckedPersist;

            
        }

        /// <summary>
        /// The overloads chain down with defaults: ItemFilter.Devices, no types filter and no
        /// callback.
        /// </summary>
        public void Initialize()
        {
            Initialize(ItemFilter.Devices);
        }

        public void Initialize(ItemFilter filter)
        {
            Initialize(filter, null);
        }

        public void Initialize(ItemFilter filter, string[] typesFilter)
        {
            Initialize(filter, typesFilter, null);
        }

        /// <summary>
        /// Filtering is switched on before the tree is initialized so the tree is built with
        /// filtering already available to the filter menus.
        /// </summary>
        public void Initialize(ItemFilter filter, string[] typesFilter, AddItemCallback callback, bool excludeVariables = false)
        {
            // set up normal filtering
            m_deviceTree.UseFiltering = true;
            m_deviceTree.Initialize(filter, typesFilter, callback, true, excludeVariables);
        }

        /// <summary>
        /// Fills the search combo box with strings read from DeviceTreeHistory.xml in the
        /// application data folder, serialized as a List of string.
        /// </summary>
        private void LoadHistry()
        {
            string appDataPath = System.IO.Path.Combine(FileManager.AppDataPath, @"DeviceTreeHistory.xml");
            XmlSerializer xs = new XmlSerializer(typeof(List<string>));
            try
            {
                // A missing file leaves the history empty, and any exception while reading is
                // swallowed, so the items added before the failure stay in the box.
                if (File.Exists(appDataPath))
                {
                    using (StreamReader reader = new StreamReader(appDataPath))
                    {
                        List<string> hList = (List<string>)xs.Deserialize(reader);
                        foreach (string s in hList)
                        {
                            m_comboBoxSearch.Items.Add(s.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Writes every combo box item, as text, to DeviceTreeHistory.xml as an indented UTF-8 List
        /// of string, the same shape LoadHistry reads.
        /// </summary>
        private void SaveHistory()
        {
            string appDataPath = System.IO.Path.Combine(FileManager.AppDataPath, @"DeviceTreeHistory.xml");
            List<string> hList = new List<string>();
            XmlSerializer xs = new XmlSerializer(typeof(List<string>));
            XmlTextWriter xmlWriter = null;
            foreach (var i in m_comboBoxSearch.Items)
            {
                hList.Add(i.ToString());
            }
            try
            {
                xmlWriter = new XmlTextWriter(appDataPath, System.Text.Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                xs.Serialize(xmlWriter, hList);
                // Exceptions during writing are swallowed; the finally block still closes the
                // writer whether the write succeeded or threw.
                return;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                if (xmlWriter != null)
                    {xmlWriter.Close();}
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Public reset: unchecks both filter lists, removes the model filter, restores the idle
        /// icon and repaints the button at once. It does not raise SettingsChanged.
        /// </summary>
        public void ClearFiltering()
        {
            toolStripCheckedListBoxByProxy.UncheckAll();
            toolStripCheckedListBoxByCategory.UncheckAll();
            m_deviceTree.ModelFilter = null;
            m_buttonFilter.Image = m_filterImage;
            m_buttonFilter.Update();
        }

        /// <summary>
        /// Setting the name also sets it on the inner tree, and it decides which persist item, if
        /// any, makes Persisting true.
        /// </summary>
        public string ViewName
        {
            get { return m_ViewName; }
            set { 
                m_ViewName = value;
                m_deviceTree.ViewName = m_ViewName;
             }
        }

        public DeviceTree GetDeviceTree()
        {
            return m_deviceTree;
        }

        /// <summary>
        /// The properties below are thin pass-throughs to the inner tree, so the hosting designer
        /// can configure it through this control.
        /// </summary>
        public bool AutoEdit
        {
            get { return m_deviceTree.AutoEdit; }
            set { m_deviceTree.AutoEdit = value; }
        }

        public bool ReadOnly
        {
            get { return m_deviceTree.ReadOnly; }
            set { m_deviceTree.ReadOnly = value; }
        }

        /// <summary>
        /// Shows or hides the sync button only; the persist list and its settings keep working
        /// either way.
        /// </summary>
        public bool UsePersistView
        {
            set
            {
                if (value)
                {
                    m_buttonPersistSelect.Show();
                }
                else
                {
                    m_buttonPersistSelect.Hide();
                }
            }
        }

        public bool FillsFreeSpace
        {
            set
            {
                m_deviceTree.TreeColumn.FillsFreeSpace = value;
            }
        }

        /// <summary>
        /// Only assigns when the object differs from the tree's current selection, so reassigning
        /// the same object leaves the tree alone.
        /// </summary>
        public Object SelectedObject
        {
            set
            {
                if (m_deviceTree.SelectedObject != value)
                {
                    m_deviceTree.SelectedObject = value;
                }
            }
        }

        /// <summary>
        /// After replacing the expanded set, the tree is fully rebuilt and its filtering reapplied
        /// so the new expansion shows up under the active filter.
        /// </summary>
        public ArrayList ExpandedObjects
        {
            set
            {
                m_deviceTree.ExpandedObjects = value;
                m_deviceTree.RebuildAll(true);
                m_deviceTree.UpdateDTFiltering();
            }
        }

        /// <summary>
        /// Applies a saved settings dictionary of the shape SettingsChanged produces: "persist",
        /// "filter_by_category" and "filter_by_proxy" sections mapping item text to a CheckState
        /// name. Keys not present in a list are skipped. A section with at least one "Checked"
        /// value applies its filter; since ApplyCategoryFilter and ApplyProxyFilter each uncheck
        /// the other list, when both sections hold checks the one handled later wins.
        /// </summary>
        public Dictionary<String, Dictionary<String, String>> DeviceTreeSearchSettings
        {
            set
            {
                bool appliedCategoryFilter = false;
                bool appliedProxyFilter = false;
                foreach (String filter in value.Keys)
                {
                    if (filter == "persist")
                    {
                        // persist types...not create_connected for now
                        foreach (String type in value[filter].Keys)
                        {
                            // Persist entries are matched by item text; for example "Programming
                            // View" finds index 1 and sets both the checkbox and
                            // m_persistFlags[1].
                            int i = persistViewToolStripCheckedListBox.Items.IndexOf(type);
                            if (i >= 0)
                            {
                                persistViewToolStripCheckedListBox.SetItemState(i, (value[filter][type] == CheckState.Checked.ToString() ? CheckState.Checked : CheckState.Unchecked));
                                m_persistFlags[i] = value[filter][type] == CheckState.Checked.ToString();
                            }
                        }
                        // Refreshes the sync icon from the new check states before the filter
                        // sections are handled.
                        UpdatePersistStatus();
                    }
                    else if (filter == "filter_by_category")
                    {
                        foreach (String type in value[filter].Keys)
                        {
                            int i = toolStripCheckedListBoxByCategory.Items.IndexOf(type);
                            if (i >= 0)
                            {
                                toolStripCheckedListBoxByCategory.SetItemState(i, (value[filter][type] == CheckState.Checked.ToString() ? CheckState.Checked : CheckState.Unchecked));
                            }
                            // appliedCategoryFilter turns true even for a checked name not
                            // currently in the list; ApplyCategoryFilter then works only from the
                            // list's own checked items.
                            if (value[filter][type] == CheckState.Checked.ToString())
                            {
                                appliedCategoryFilter = true;
                            }
                        }
                        if (appliedCategoryFilter)
                        {
                            ApplyCategoryFilter();
                        }
                    }
                    else if (filter == "filter_by_proxy")
                    {
                        foreach (String type in value[filter].Keys)
                        {
                            int i = toolStripCheckedListBoxByProxy.Items.IndexOf(type);
                            if (i >= 0)
                            {
                                toolStripCheckedListBoxByProxy.SetItemState(i, (value[filter][type] == CheckState.Checked.ToString() ? CheckState.Checked : CheckState.Unchecked));
                            }
                            if(value[filter][type] == CheckState.Checked.ToString())
                            {
                                appliedProxyFilter = true;
                            }
                        }
                        if (appliedProxyFilter)
                        {
                            ApplyProxyFilter();
                        }
                    }
                }
                // When syncing is on but the saved settings carry no checked filter, any filter
                // left from earlier is removed so this view matches the synced state.
                if (Persisting() && !appliedCategoryFilter && !appliedProxyFilter)
                {
                    m_deviceTree.ModelFilter = null;
                    m_buttonFilter.Image = m_filterImage;
                    toolStripCheckedListBoxByProxy.UncheckAll();
                    toolStripCheckedListBoxByCategory.UncheckAll();
                }
            }
        }

        [Category("DeviceTree"), Description("How does the user indicate that they want to edit a cell?"), DefaultValue(BrightIdeasSoftware.ObjectListView.CellEditActivateMode.None)]
        public BrightIdeasSoftware.ObjectListView.CellEditActivateMode CellEditActivation
        {
            get { return m_deviceTree.CellEditActivation; }
            set { m_deviceTree.CellEditActivation = value; }
        }

        [Category("DeviceTree"), Description("Should this control use a SimpleDragSource to initiate drags out from this control"), DefaultValue(false)]
        public bool IsSimpleDragSource
        {
            get { return m_deviceTree.IsSimpleDragSource; }
            set { m_deviceTree.IsSimpleDragSource = value; }
        }

        [Category("DeviceTree"), Description("Should this control will use a SimpleDropSink to receive drops."), DefaultValue(false)]
        public bool IsSimpleDropSink
        {
            get { return m_deviceTree.IsSimpleDropSink; }
            set { m_deviceTree.IsSimpleDropSink = value; }
        }

        [Category("DeviceTree"), Description("Indicates whether all SubItems are hightlighted along with the item when selected."), DefaultValue(false)]
        public bool FullRowSelect
        {
            get { return m_deviceTree.FullRowSelect; }
            set { m_deviceTree.FullRowSelect = value; }
        }

        [Category("DeviceTree"), Description("The style of the column headers in Details view."), DefaultValue(false)]
        public ColumnHeaderStyle HeaderStyle
        {
            get { return m_deviceTree.HeaderStyle; }
            set { m_deviceTree.HeaderStyle = value; }
        }

        [Category("DeviceTree"), Description("Removes highlighting from the selected item when the control does not have focus."), DefaultValue(true)]
        public bool HideSelection
        {
            get { return m_deviceTree.HideSelection; }
            set { m_deviceTree.HideSelection = value; }
        }

        [Category("DeviceTree"), Description("Determines whether label text can wrap to a new line."), DefaultValue(true), Localizable(true)]
        public bool LabelWrap
        {
            get { return m_deviceTree.LabelWrap; }
            set { m_deviceTree.LabelWrap = value; }
        }

        [Category("DeviceTree"), Description("Allows multiple items to be selected."), DefaultValue(true)]
        public bool MultiSelect
        {
            get { return m_deviceTree.MultiSelect; }
            set { m_deviceTree.MultiSelect = value; }
        }

        [Category("DeviceTree"), Description("The style of the column headers in Details view."), DefaultValue(false)]
        public bool OwnerDraw
        {
            get { return m_deviceTree.OwnerDraw; }
            set { m_deviceTree.OwnerDraw = value; }
        }

        [Category("DeviceTree"), Description("Should FormatCell events be triggered to every cell that is built?"), DefaultValue(false)]
        public bool UseCellFormatEvents
        {
            get { return m_deviceTree.UseCellFormatEvents; }
            set { m_deviceTree.UseCellFormatEvents = value; }
        }

        [Category("DeviceTree"), Description("Should HotTracking be used? Hot tracking applies special formatting to the row under the cursor"), DefaultValue(false)]
        public bool UseHotItem
        {
            get { return m_deviceTree.UseHotItem; }
            set { m_deviceTree.UseHotItem = value; }
        }

        [Category("DeviceTree"), Description("Selects one of five different views that items can be shown in.")]
        public System.Windows.Forms.View View
        {
            get { return m_deviceTree.View; }
            set { m_deviceTree.View = value; }
        }

        [Category("DeviceTree"), Description("Should the list view show items in groups."), DefaultValue(true)]
        public bool ShowGroups
        {
            get { return m_deviceTree.ShowGroups; }
            set { m_deviceTree.ShowGroups = value; }
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Scrolls the newly selected object into view before forwarding the event.
        /// </summary>
        private void m_deviceTree_SelectedItemChanged(SystemItem item)
        {
            // bring forward whatever item was just selected.
            m_deviceTree.EnsureVisible(m_deviceTree.IndexOf(m_deviceTree.SelectedObject));
            if (SelectedItemChanged != null)
            {
                SelectedItemChanged(item);
            }
        }

        private void m_deviceTree_SelectedVariableChanged(Variable variable)
        {
            if (SelectedVariableChanged != null)
            {
                SelectedVariableChanged(variable);
            }
        }

        /// <summary>
        /// Rebuilds both filter lists from the tree's current proxies and categories, sorted, while
        /// keeping the user's checks. Checked items are copied out first because clearing the lists
        /// discards their states; each name that still exists afterwards is checked again, and
        /// names that vanished lose their check. For example, with "A" and "C" checked and the new
        /// set being A, B, D, only "A" comes back checked.
        /// </summary>
        private void m_deviceTree_TreeChanged()
        {
            // let's remember what's checked
            // first proxies
            object[] selectedProxies = new object[toolStripCheckedListBoxByProxy.CheckedItems.Count];
            toolStripCheckedListBoxByProxy.CheckedItems.CopyTo(selectedProxies, 0);
            // now categories
            object[] selectedCategories = new object[toolStripCheckedListBoxByCategory.CheckedItems.Count];
            toolStripCheckedListBoxByCategory.CheckedItems.CopyTo(selectedCategories, 0);
            // now build the device types
            toolStripCheckedListBoxByProxy.Items.Clear();
            ArrayList proxies = m_deviceTree.GetCurrentProxies();
            proxies.Sort();
            toolStripCheckedListBoxByProxy.Items.AddRange(proxies.ToArray());
            // put back the proxies
            
            foreach (string prevCheckedItem in selectedProxies)
            {
                if (toolStripCheckedListBoxByProxy.Items.Contains(prevCheckedItem))
                {
                    int index = toolStripCheckedListBoxByProxy.Items.IndexOf(prevCheckedItem);
                    toolStripCheckedListBoxByProxy.SetItemState(index, CheckState.Checked);
                }
            }
            //now categories
            toolStripCheckedListBoxByCategory.Items.Clear();
            ArrayList categories = m_deviceTree.GetCurrentCategories();
            categories.Sort();
            toolStripCheckedListBoxByCategory.Items.AddRange(categories.ToArray());
            foreach (string prevCheckedItem in selectedCategories)
            {
                if (toolStripCheckedListBoxByCategory.Items.Contains(prevCheckedItem))
                {
                    int index = toolStripCheckedListBoxByCategory.Items.IndexOf(prevCheckedItem);
                    toolStripCheckedListBoxByCategory.SetItemState(index, CheckState.Checked);
                }
            }
            // Filtering is reapplied to the rebuilt tree before hosts are told the tree changed.
            m_deviceTree.UpdateDTFiltering();
            // call the outside handler
            if (DeviceTreeChanged != null)
            {
                DeviceTreeChanged();
            }
        }

        private void m_deviceTree_CanDrop(object sender, BrightIdeasSoftware.OlvDropEventArgs e)
        {
            if (CanDrop != null)
            {
                CanDrop(this, e);
            }
        }

        private void m_deviceTree_Dropped(object sender, BrightIdeasSoftware.OlvDropEventArgs e)
        {
            if (Dropped != null)
            {
                Dropped(this, e);
            }
        }

        /// <summary>
        /// Copies the tree's expanded objects into a new ArrayList and raises
        /// ExpandedObjectsChanged; used after the sync menu closes with changes so the host can
        /// share the expansion.
        /// </summary>
        private void UpdateExpandedObjects()
        {
            ArrayList expandedObjects = new ArrayList();
            foreach (object obj in m_deviceTree.ExpandedObjects)
            {
                expandedObjects.Add(obj);
            }
            if (ExpandedObjectsChanged != null)
            {
                ExpandedObjectsChanged(expandedObjects);
            }
        }

        private void m_deviceTree_ExpandedObjectsChanged(ArrayList expandedObjects)
        {
            if (ExpandedObjectsChanged != null)
            {
                ExpandedObjectsChanged(expandedObjects);
            }
        }

        private void DeviceTreeSearch_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared dispatcher for the search box; each keystroke hands it a new search action
        /// instead of searching inline.
        /// </summary>
        private InputUtils.DebounceDispatcher debounceTimer = new Quasario.Designer.Controls.InputUtils.DebounceDispatcher();
        /// <summary>
        /// The search action runs through the dispatcher with a 1000 value and ApplicationIdle
        /// priority; an empty box does nothing.
        /// </summary>
        private void m_comboBoxSearch_TextChanged(object sender, EventArgs e)
        {
            Action<object> action = (p) =>
            {
                if (m_comboBoxSearch.Text.Length == 0)
                    return;
                // With no selection, row 0 is selected so the search has a start row; if the index
                // is still negative the search is abandoned.
                if (m_deviceTree.SelectedObject == null)
                    m_deviceTree.SelectedIndex = 0;

                m_searchIndex = m_deviceTree.IndexOf(m_deviceTree.SelectedObject);
                if (m_searchIndex < 0)
                    return;
                // Everything is expanded first so matches inside collapsed branches are reachable
                // as rows.
                m_deviceTree.ExpandAll();
                // The search starts at the current row and includes it, so typing more letters
                // keeps the same match while it still fits.
                int index = m_deviceTree.FindMatchingRowContains(m_comboBoxSearch.Text, m_searchIndex, SearchDirectionHint.Down);
                ListViewItem item = m_deviceTree.GetItem(index);
                if (item != null)
                {
                    m_comboBoxSearch.ForeColor = Color.Black;
                    m_searchIndex = item.Index;
                    item.Selected = true;
                    m_deviceTree.EnsureVisible(m_searchIndex);
                }
                else
                {
                    // Red text signals that nothing from the current row downward contains the
                    // text; the next match turns it black again.
                    m_comboBoxSearch.ForeColor = Color.Red;
                }
            };
            this.debounceTimer.Debounce(1000, action, null, System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
        }
        /// <summary>
        /// Enter finds the next match, and only a successful, non-blank search that is not already
        /// listed is added at the top of the history. The key is marked handled and its key press
        /// suppressed so Enter goes no further to the combo box.
        /// </summary>
        private void m_comboBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (FindNext())
                {
                    if (m_comboBoxSearch.Text.Trim() != "" && !m_comboBoxSearch.Items.Contains(m_comboBoxSearch.Text))
                    {
                        // Insert new entry to Combobox
                        m_comboBoxSearch.Items.Insert(0, m_comboBoxSearch.Text);
                    }
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Clears both the current search text and the whole history list.
        /// </summary>
        public void ClearSearches()
        {
            m_comboBoxSearch.Text = String.Empty;
            m_comboBoxSearch.Items.Clear();
        }

        private void clearSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearSearches();
        }

        private void m_buttonFilter_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu opens at offset 22,22 from the 24-pixel button, near its lower right
            // corner.
            Point origin = new Point(22, 22);
            this.contextMenuStripFiltering.Show(this.m_buttonFilter, origin);
        }

        /// <summary>
        /// Steps m_searchIndex back one row, wrapping from 0 to the last object in the virtual
        /// list, then searches upward from there. For example, with 10 objects and index 0 the
        /// search starts at row 9. On a match the row is selected, scrolled into view and becomes
        /// the new index; otherwise the index stays at the stepped-to row.
        /// </summary>
        private bool FindPrevious()
        {
            bool found = false;
            if (m_searchIndex == 0)
            {
                m_searchIndex = m_deviceTree.VirtualListDataSource.GetObjectCount() - 1;
            }
            else
            {
                m_searchIndex--;
            }
            int index = m_deviceTree.FindMatchingRowContains(m_comboBoxSearch.Text, m_searchIndex, SearchDirectionHint.Up);
            if (index >= 0)
            {
                ListViewItem item = m_deviceTree.GetItem(index);
                if (item != null)
                {
                    found = true;
                    m_searchIndex = item.Index;
                    item.Selected = true;
                    m_deviceTree.EnsureVisible(m_searchIndex);
                }
            };
            return found;
        }

        /// <summary>
        /// Mirror of FindPrevious: steps forward one row, wrapping past the last object to 0, then
        /// searches downward. With 10 objects and index 9 the search starts at row 0. Returns
        /// whether a row was found and selected.
        /// </summary>
        private bool FindNext()
        {
            bool found = false;
            m_searchIndex++;
            if (m_searchIndex > m_deviceTree.VirtualListDataSource.GetObjectCount() - 1)
            {
                m_searchIndex = 0;
            }
            int index = m_deviceTree.FindMatchingRowContains(m_comboBoxSearch.Text, m_searchIndex, SearchDirectionHint.Down);
            if (index >= 0)
            {
                ListViewItem item = m_deviceTree.GetItem(index);
                if (item != null)
                {
                    found = true;
                    m_searchIndex = item.Index;
                    item.Selected = true;
                    m_deviceTree.EnsureVisible(m_searchIndex);
                }
            };
            return found;
        }
        /// <summary>
        /// Both buttons expand the whole tree first so the row-based search covers hidden children.
        /// </summary>
        private void m_buttonPrevious_MouseClick(object sender, MouseEventArgs e)
        {
            m_deviceTree.ExpandAll();
            FindPrevious();
        }

        private void m_buttonNext_MouseClick(object sender, MouseEventArgs e)
        {
            m_deviceTree.ExpandAll();
            FindNext();
        }

        /// <summary>
        /// Only records that a persist checkbox changed; the real work waits for the sync menu's
        /// Closing event.
        /// </summary>
        private void OnItemCheckedPersist(object sender, ItemCheckEventArgs e)
        {
            if (this.m_alreadyInOnItemCheckedPersist)
                return;

            bool wasInOnItemCheckedPersist = m_alreadyInOnItemCheckedPersist;

            try
            {
                m_alreadyInOnItemCheckedPersist = true;
                m_persistIsDirty = true;
            }
            finally
            {
                m_alreadyInOnItemCheckedPersist = wasInOnItemCheckedPersist;
            }
        }

        /// <summary>
        /// Runs HandleItemChecked under a flag so a nested ItemCheck on the category list returns
        /// at once instead of recursing; the previous flag value is restored in finally even if the
        /// handler throws.
        /// </summary>
        private void HandleItemCheckedWrappedCategory(object sender, ItemCheckEventArgs e)
        {
            if (this.m_alreadyInHandleItemCheckedCategory)
                return;

            bool alreadyInHandleItemChecked = this.m_alreadyInHandleItemCheckedCategory;

            try
            {
                this.m_alreadyInHandleItemCheckedCategory = true;
                HandleItemChecked(sender, e);
            }
            finally
            {
                this.m_alreadyInHandleItemCheckedCategory = alreadyInHandleItemChecked;
            }
        }

        /// <summary>
        /// Resolves the sender to a ToolStripCheckedListBox, its Tag to an OLVColumn and that
        /// column's list view, returning at the first one of the wrong type; a derived class can
        /// override it to act on the check.
        /// </summary>
        protected virtual void HandleItemChecked(object sender, ItemCheckEventArgs e)
        {
            BrightIdeasSoftware.ToolStripCheckedListBox tscb = sender as BrightIdeasSoftware.ToolStripCheckedListBox;
            if (tscb == null)
                return;

            BrightIdeasSoftware.OLVColumn column = tscb.Tag as BrightIdeasSoftware.OLVColumn;
            if (column == null)
                return;

            BrightIdeasSoftware.ObjectListView olv = column.ListView as BrightIdeasSoftware.ObjectListView;
            if (olv == null)
                return;
        }

        /// <summary>
        /// Shows the active sync icon whenever Persisting is true for the current view.
        /// </summary>
        private void UpdatePersistStatus()
        {
            if (Persisting())
            {
                m_buttonPersistSelect.Image = m_activePersistImage;
            }
            else
            {
                m_buttonPersistSelect.Image = m_persistImage;
            }

        }

        /// <summary>
        /// Decides whether this view is synchronized. In "System Design" any checked persist item
        /// counts. In other views only the item named ViewName + " View" counts, for example
        /// ViewName "Connections" looks only at "Connections View". The loop stops at the first
        /// item with that name whether or not it is checked.
        /// </summary>
        private bool Persisting()
        {
            bool persist = false;
            if (ViewName == "System Design")
            {
                foreach (string item in persistViewToolStripCheckedListBox.Items)
                {
                    int index = persistViewToolStripCheckedListBox.Items.IndexOf(item);
                    if (persistViewToolStripCheckedListBox.GetItemCheckState(index) == CheckState.Checked)
                    {
                        persist = true;
                        break;
                    }
                }
            }
            else
            {
                foreach (string item in persistViewToolStripCheckedListBox.Items)
                {
                    if (ViewName + " View" == item)
                    {
                        int index = persistViewToolStripCheckedListBox.Items.IndexOf(item);
                        if (persistViewToolStripCheckedListBox.GetItemCheckState(index) == CheckState.Checked)
                        {
                            persist = true;
                            break;
                        }
                        break;
                    }
                }
            }
            return persist;

        }
        /// <summary>
        /// Publishes all three settings sections, but only while Persisting is true, so unsynced
        /// views never report filter changes. Each section maps every item text in its list to its
        /// CheckState name, and m_persistFlags is refreshed on the way.
        /// </summary>
        private void UpdateSettings()
        {
            if (!Persisting())
            {
                return;
            }
            
            Dictionary<String, String> persist = new Dictionary<string, string>();
            foreach (string item in persistViewToolStripCheckedListBox.Items)
            {
                int index = persistViewToolStripCheckedListBox.Items.IndexOf(item);
                CheckState cs = persistViewToolStripCheckedListBox.GetItemCheckState(index);
                persist.Add(item, cs.ToString());
                m_persistFlags[index] = cs == CheckState.Checked;
            }

            Dictionary<String, String> filterByCategory = new Dictionary<string, string>();
            foreach (string item in toolStripCheckedListBoxByCategory.Items)
            {
                int index = toolStripCheckedListBoxByCategory.Items.IndexOf(item);
                CheckState cs = toolStripCheckedListBoxByCategory.GetItemCheckState(index);
                filterByCategory.Add(item, cs.ToString());
            }

            Dictionary<String, String> filterByProxy = new Dictionary<string, string>();
            foreach (string item in toolStripCheckedListBoxByProxy.Items)
            {
                int index = toolStripCheckedListBoxByProxy.Items.IndexOf(item);
                CheckState cs = toolStripCheckedListBoxByProxy.GetItemCheckState(index);
                filterByProxy.Add(item, cs.ToString());
            }
            Dictionary<String, Dictionary<String, String>> settings = new Dictionary<string, Dictionary<string, string>>();
            settings.Add("persist", persist);
            settings.Add("filter_by_category", filterByCategory);
            settings.Add("filter_by_proxy", filterByProxy);
            if (SettingsChanged != null)
            {
                SettingsChanged(settings);
            }
        }
        /// <summary>
        /// Publishes only the "persist" section, whether or not this view is persisting, so
        /// clearing or changing sync choices is always reported.
        /// </summary>
        private void UpdatePersistSettings()
        {
            Dictionary<String, String> persist = new Dictionary<string, string>();
            foreach (string item in persistViewToolStripCheckedListBox.Items)
            {
                int index = persistViewToolStripCheckedListBox.Items.IndexOf(item);
                CheckState cs = persistViewToolStripCheckedListBox.GetItemCheckState(index);
                persist.Add(item, cs.ToString());
                m_persistFlags[index] = cs == CheckState.Checked;
            }
            Dictionary<String, Dictionary<String, String>> settings = new Dictionary<string, Dictionary<string, string>>();
            settings.Add("persist", persist);
            if (SettingsChanged != null)
            {
                SettingsChanged(settings);
            }
        }
        /// <summary>
        /// Builds the filter from the category list's current checks: proxy checks and search text
        /// are cleared, every checked category's matching types are concatenated into TypesFilter,
        /// and the tree's DeviceFilter becomes the model filter. With no checks the filter is
        /// removed and the idle icon restored.
        /// </summary>
        private void ApplyCategoryFilter()
        {
            toolStripCheckedListBoxByProxy.UncheckAll();
            m_comboBoxSearch.Text = "";
            if (toolStripCheckedListBoxByCategory.CheckedItems.Count > 0)
            {
                List<string> typesCollection = new List<string>();
                foreach (String category in toolStripCheckedListBoxByCategory.CheckedItems)
                {
                   typesCollection.AddRange(m_deviceTree.GetMatchingItemsByCategory(category));
                }
                string[] types = new string[typesCollection.Count];
                int n = 0;
                foreach (string s in typesCollection)
                {
                    types[n] = s;
                    n++;
                }
                m_deviceTree.TypesFilter = types;
                m_deviceTree.ModelFilter = m_deviceTree.DeviceFilter;
                m_buttonFilter.Image = m_activeFilterImage;
            }
            else
            {
                m_deviceTree.ModelFilter = null;
                m_buttonFilter.Image = m_filterImage;
            }
        }
        /// <summary>
        /// Marshals to the UI thread with Invoke when called from another thread, then rebuilds the
        /// category filter.
        /// </summary>
        private void toolStripCheckedListBoxByCategory_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = delegate
                {
                    toolStripCheckedListBoxByCategory_ItemCheck(sender, e);
                };
                this.Invoke(invoker);
            }
            else
            {
                bool newCheck = false;
                // ItemCheck fires before CheckedItems reflects the change, so the count is
                // adjusted by hand and the toggled item is handled separately. For example, with A
                // and B checked, unchecking B gives currentChecked 1 and skips B in the loop,
                // leaving only A's types.
                int currentChecked = toolStripCheckedListBoxByCategory.CheckedItems.Count;
                string itemName = toolStripCheckedListBoxByCategory.Items[e.Index].ToString();
                toolStripCheckedListBoxByProxy.UncheckAll();
                m_comboBoxSearch.Text = "";
                if (e.NewValue == CheckState.Checked)
                {
                    newCheck = true;
                    currentChecked++;
                }
                else
                {
                    newCheck = false;
                    currentChecked--;
                }
                if (currentChecked > 0)
                {
                    List<string> typesCollection = new List<string>();
                    foreach (String category in toolStripCheckedListBoxByCategory.CheckedItems)
                    {
                        // Every already-checked category is kept when checking; when unchecking,
                        // the item being cleared is left out.
                        if (newCheck || category.ToString() != itemName)
                        {
                            typesCollection.AddRange(m_deviceTree.GetMatchingItemsByCategory(category));
                        }
                    } if (newCheck)
                    {
                        // The newly checked category is not yet in CheckedItems, so its types are
                        // added here.
                        typesCollection.AddRange(m_deviceTree.GetMatchingItemsByCategory(itemName));
                    }
                    string[] types = new string[typesCollection.Count];
                    int n = 0;
                    foreach (string s in typesCollection)
                    {
                        types[n] = s;
                        n++;

                    }
                    m_deviceTree.TypesFilter = types;
                    m_deviceTree.ModelFilter = m_deviceTree.DeviceFilter;
                    m_buttonFilter.Image = m_activeFilterImage;
                }
                else
                {
                    m_deviceTree.ModelFilter = null;
                    m_buttonFilter.Image = m_filterImage;
                }
            }
        }
        /// <summary>
        /// Proxy counterpart of ApplyCategoryFilter: clears category checks and the search text,
        /// then turns each checked proxy name into a type string by appending ".c4i" and installs
        /// DeviceFilter; with no checks the filter is removed.
        /// </summary>
        private void ApplyProxyFilter()
        {
            toolStripCheckedListBoxByCategory.UncheckAll();
            m_comboBoxSearch.Text = "";
            if (toolStripCheckedListBoxByProxy.CheckedItems.Count > 0)
            {
                string[] types = new string[toolStripCheckedListBoxByProxy.CheckedItems.Count];
                int i = 0;
                foreach (object item in toolStripCheckedListBoxByProxy.CheckedItems)
                {
                    types[i] = item.ToString() + ".c4i";
                    i++;
                }
                m_deviceTree.TypesFilter = types;
                m_deviceTree.ModelFilter = m_deviceTree.DeviceFilter;
                m_buttonFilter.Image = m_activeFilterImage;
            }
            else
            {
                m_deviceTree.ModelFilter = null;
                m_buttonFilter.Image = m_filterImage;
            }
        }
        /// <summary>
        /// Same before-the-change bookkeeping as the category handler, but the types array is sized
        /// from the adjusted count. For example, with A and B checked, checking C gives
        /// currentChecked 3 and types A.c4i, B.c4i, then C.c4i in the last slot; unchecking B
        /// instead gives 1 slot holding A.c4i.
        /// </summary>
        private void toolStripCheckedListBoxByProxy_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            bool newCheck = false;
            int currentChecked = toolStripCheckedListBoxByProxy.CheckedItems.Count;
            string itemName = toolStripCheckedListBoxByProxy.Items[e.Index].ToString();
            toolStripCheckedListBoxByCategory.UncheckAll();
            m_comboBoxSearch.Text = "";
            if (e.NewValue == CheckState.Checked)
            {
                newCheck = true;
                currentChecked++;
            }
            else
            {
                newCheck = false;
                currentChecked--;
            }
            if (currentChecked > 0)
            {
                string[] types = new string[currentChecked];
                int i = 0;
                foreach (object item in toolStripCheckedListBoxByProxy.CheckedItems)
                {
                    if (newCheck || item.ToString() != itemName)
                    {
                        types[i] = item.ToString() + ".c4i";
                        i++;
                    }
                } if (newCheck)
                {
                    types[i] = itemName + ".c4i";
                }
                m_deviceTree.TypesFilter = types;
                m_deviceTree.ModelFilter = m_deviceTree.DeviceFilter;
                m_buttonFilter.Image = m_activeFilterImage;
            }
            else
            {
                m_deviceTree.ModelFilter = null;
                m_buttonFilter.Image = m_filterImage;
            }
        }
        /// <summary>
        /// Filter choices are published only when the menu closes, and then only if this view is
        /// persisting.
        /// </summary>
        private void contextMenuStripFiltering_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>
        /// Same reset as ClearFiltering, but it also publishes the now-empty filter settings.
        /// </summary>
        private void clearAllFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripCheckedListBoxByProxy.UncheckAll();
            toolStripCheckedListBoxByCategory.UncheckAll();
            m_deviceTree.ModelFilter = null;
            m_buttonFilter.Image = m_filterImage;
            UpdateSettings();
        }

        private void m_buttonPersistSelect_MouseUp(object sender, MouseEventArgs e)
        {
            // Shows the sync menu at the same offset as the filter menu and starts its change
            // tracking from a clean state.
            Point origin = new Point(22, 22);
            this.contextMenuStripPersistSelect.Show(this.m_buttonPersistSelect, origin);
            m_persistIsDirty = false;
        }

        /// <summary>
        /// Unchecks every view, restores the idle sync icon and publishes the persist section right
        /// away.
        /// </summary>
        private void clearAllPersistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            persistViewToolStripCheckedListBox.UncheckAll();
            m_buttonPersistSelect.Image = m_persistImage;
            UpdatePersistSettings();
        }

        /// <summary>
        /// Only when a persist checkbox changed while the menu was open: publish persist settings,
        /// refresh the icon, then publish the current expanded objects so the newly synced views
        /// can share them.
        /// </summary>
        private void contextMenuStripPersistSelect_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (m_persistIsDirty)
            {
                UpdatePersistSettings();
                UpdatePersistStatus();
                UpdateExpandedObjects();
            }
        }
        /// <summary>
        /// Sleeps on the UI thread for 400 ms every time the filter menu opens.
        /// </summary>
        private void contextMenuStripFiltering_Opening(object sender, CancelEventArgs e)
        {
            // The default width and height of the ToolStripCheckedListBox cannot be changed,
            // therefore a hard coded pause lets the DeviceTreeSearch work with the new size.

            Thread.Sleep(400);
            
        }


        /// <summary>
        /// Paired with ResumeSelection; sets and clears the tree's DelaySelection flag around work
        /// a host wants done before selection is applied.
        /// </summary>
        public void DelaySelection()
        {
            m_deviceTree.DelaySelection = true;
        }

        public void ResumeSelection()
        {
            m_deviceTree.DelaySelection = false;
        }

        #endregion

        #region Hotkeys

        /// <summary>
        /// Hotkey handlers; the object argument is not used.
        /// </summary>
        private void CollapseRoomHandler(object obj)
        {
            m_deviceTree.CollapseObjectsByFilter(CollapseFilter.Rooms);
        }

        private void CollapseDeviceHandler(object obj)
        {
            m_deviceTree.CollapseObjectsByFilter(CollapseFilter.Devices);
        }

        private void ExpandAllHandler(object obj)
        {
            m_deviceTree.DTExpandAll();
        }

        /// <summary>
        /// Registers Ctrl+R, Ctrl+D and Ctrl+E only when the control sits on a form, since the
        /// unsubscribe depends on that form's FormClosing. Each Unsubscribe call repeats the exact
        /// key, handler and argument of its Subscribe call.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _owner = this.FindForm();
            if (_owner == null) return;

            GlobalHotkey.Subscribe(Keys.R | Keys.Control, CollapseRoomHandler, 0);
            GlobalHotkey.Subscribe(Keys.D | Keys.Control, CollapseDeviceHandler, 0);
            GlobalHotkey.Subscribe(Keys.E | Keys.Control, ExpandAllHandler, 0);

            _owner.FormClosing += (sender, args) =>
            {
                GlobalHotkey.Unsubscribe(Keys.R | Keys.Control, CollapseRoomHandler, 0);
                GlobalHotkey.Unsubscribe(Keys.D | Keys.Control, CollapseDeviceHandler, 0);
                GlobalHotkey.Unsubscribe(Keys.E | Keys.Control, ExpandAllHandler, 0);
                _owner = null;
            };
        }


        #endregion Hotkeys

    }
}
