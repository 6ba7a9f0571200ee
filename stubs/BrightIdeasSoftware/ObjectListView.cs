// Replacement for the BrightIdeasSoftware list views (not served on NuGet): only the members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A details-view ListView whose rows are model objects. Each OLVColumn reads its cell from the
    /// model; the list keeps the models, filters and sorts them and rebuilds its rows from them.
    /// Rows are always real ListViewItems (VirtualMode is accepted but not used).
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode { None = 0, SingleClick = 1, DoubleClick = 2, F2Only = 3 }
        public enum ColumnSelectBehaviour { None, InlineMenu, Submenu, ModelDialog }

        internal const int CheckBoxWidth = 18;
        readonly List<OLVColumn> allColumns = new List<OLVColumn>();
        readonly List<object> objects = new List<object>(), checkedModels = new List<object>(), disabledModels = new List<object>();
        readonly List<INotifyPropertyChanged> watched = new List<INotifyPropertyChanged>();
        List<OLVGroup> groups = new List<OLVGroup>();
        readonly ToolTipControl cellToolTip = new ToolTipControl();
        readonly Timer toolTipTimer = new Timer { Interval = 500 };
        OLVListItem tipItem;
        int tipColumn = -1;
        Label emptyLabel;
        string emptyListMsg;
        Font emptyListMsgFont;
        IModelFilter modelFilter, additionalFilter;
        readonly IRenderer defaultRenderer = new BaseRenderer();
        IDropSink dropSink;
        OLVColumn groupByColumn;
        SortOrder groupByOrder = SortOrder.Ascending;
        bool showGroups = true, useFiltering, useNotifyPropertyChanged, initializing, building, selectionEventPending, resizingColumns;
        Control cellEditor;
        CellEditEventArgs cellEditArgs;
        internal Rectangle dropFeedback = Rectangle.Empty;

        public ObjectListView()
        {
            View = View.Details;
            base.OwnerDraw = true;
            DoubleBuffered = true;
            toolTipTimer.Tick += (s, e) => { toolTipTimer.Stop(); ShowCellToolTip(); };
        }

        // ------------------------------------------------------------ settings kept for the designer

        public bool SelectAllOnControlA { get; set; } = true;
        public bool SelectColumnsMenuStaysOpen { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowFilterMenuOnRightClick { get; set; }
        public bool ShowCommandMenuOnRightClick { get; set; }
        public int SpaceBetweenGroups { get; set; }
        public bool HasCollapsibleGroups { get; set; } = true;
        public bool SortGroupItemsByPrimaryColumn { get; set; } = true;
        public bool UseFilterIndicator { get; set; }
        public bool UseOverlays { get; set; }
        public bool IncludeHiddenColumnsInDataTransfer { get; set; }
        public bool CopySelectionOnControlC { get; set; } = true;
        public bool CopySelectionOnControlCUsesDragSource { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public bool HeaderUsesThemes { get; set; } = true;
        public bool TintSortColumn { get; set; }
        public bool ShowHeaderInAllViews { get; set; } = true;
        public bool ShowSortIndicators { get; set; } = true;
        public bool TriggerCellOverEventsWhenOverHeader { get; set; } = true;
        public ImageList GroupImageList { get; set; }
        /// <summary>Kept for the designer; rows take the height the list gives them.</summary>
        public int RowHeight { get; set; } = -1;
        /// <summary>Accepted for the designer; rows are always real items.</summary>
        public new bool VirtualMode { get; set; }

        // ------------------------------------------------------------ behaviour settings

        public bool ShowItemCountOnGroups { get; set; }
        public bool IsSearchOnSortColumn { get; set; } = true;
        public bool CellEditUseWholeCell { get; set; } = true;
        public CellEditActivateMode CellEditActivation { get; set; }
        public bool UseCellFormatEvents { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        public bool UseHotItem { get; set; }
        public bool UseAlternatingBackColors { get; set; }
        public Color AlternateRowBackColor { get; set; } = Color.Empty;
        public SimpleItemStyle DisabledItemStyle { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HotItemStyle HotItemStyle { get; set; }
        [Browsable(false)] public int HotRowIndex { get; private set; } = -1;
        /// <summary>Cell tool tips come from CellToolTipShowing, so the native item tips stay off.</summary>
        public new bool ShowItemToolTips { get; set; }
        [Browsable(false)] public ToolTipControl CellToolTip => cellToolTip;
        public string EmptyListMsg { get => emptyListMsg; set { emptyListMsg = value; UpdateEmptyMessage(); } }
        public Font EmptyListMsgFont { get => emptyListMsgFont; set { emptyListMsgFont = value; UpdateEmptyMessage(); } }

        /// <summary>Outlines the row under the mouse with a translucent box.</summary>
        public bool UseTranslucentHotItem
        {
            get => HotItemStyle?.Decoration is RowBorderDecoration;
            set
            {
                UseHotItem |= value;
                if (value && HotItemStyle == null)
                    HotItemStyle = new HotItemStyle { Decoration = new RowBorderDecoration { BorderPen = new Pen(Color.FromArgb(160, 51, 153, 255)), FillBrush = new SolidBrush(Color.FromArgb(48, 51, 153, 255)), CornerRounding = 4, BoundsPadding = Size.Empty } };
            }
        }

        /// <summary>Models that raise PropertyChanged get their rows redrawn.</summary>
        public bool UseNotifyPropertyChanged { get => useNotifyPropertyChanged; set { useNotifyPropertyChanged = value; WatchModels(); } }

        void WatchModels()
        {
            var wanted = useNotifyPropertyChanged ? objects.OfType<INotifyPropertyChanged>().Distinct().ToList() : new List<INotifyPropertyChanged>();
            foreach (INotifyPropertyChanged m in watched.Except(wanted).ToList()) { m.PropertyChanged -= ModelPropertyChanged; watched.Remove(m); }
            foreach (INotifyPropertyChanged m in wanted.Except(watched).ToList()) { m.PropertyChanged += ModelPropertyChanged; watched.Add(m); }
        }

        void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired) BeginInvoke((MethodInvoker)delegate { RefreshObject(sender); });
            else RefreshObject(sender);
        }

        /// <summary>A plain list caches nothing beyond its rows.</summary>
        public virtual void ClearCachedInfo() { }

        // ------------------------------------------------------------ events

        public event CellEditEventHandler CellEditStarting, CellEditFinishing;
        public event EventHandler<ToolTipShowingEventArgs> CellToolTipShowing;
        public event EventHandler<FormatRowEventArgs> FormatRow;
        public event EventHandler<FormatCellEventArgs> FormatCell;
        public event EventHandler<CellClickEventArgs> CellClick;
        public event EventHandler<SubItemCheckingEventArgs> SubItemChecking;
        public event EventHandler<BeforeSortingEventArgs> BeforeSorting;
        public event EventHandler<AfterSortingEventArgs> AfterSorting;
        public event EventHandler<FilterEventArgs> Filter;
        public event EventHandler SelectionChanged;
        public event EventHandler<OlvDropEventArgs> CanDrop, Dropped;
        public event EventHandler<ModelDropEventArgs> ModelCanDrop, ModelDropped;
        public event EventHandler<ScrollEventArgs> Scroll;

        protected virtual void OnCellEditStarting(CellEditEventArgs e) => CellEditStarting?.Invoke(this, e);
        protected virtual void OnCellEditFinishing(CellEditEventArgs e) => CellEditFinishing?.Invoke(this, e);
        protected virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);
        internal void RaiseCanDrop(OlvDropEventArgs e) { if (e is ModelDropEventArgs m) ModelCanDrop?.Invoke(this, m); CanDrop?.Invoke(this, e); }
        internal void RaiseDropped(OlvDropEventArgs e) { if (e is ModelDropEventArgs m) ModelDropped?.Invoke(this, m); Dropped?.Invoke(this, e); }

        // ------------------------------------------------------------ columns

        /// <summary>Every column, shown or hidden. Columns holds only the shown ones.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<OLVColumn> AllColumns => allColumns;

        public OLVColumn GetColumn(int index) => index >= 0 && index < Columns.Count ? Columns[index] as OLVColumn : null;

        /// <summary>The column (shown or hidden) whose header text is the given name.</summary>
        public OLVColumn GetColumn(string name) { SyncAllColumns(); return allColumns.FirstOrDefault(c => c.Text == name); }

        void SyncAllColumns() => allColumns.AddRange(Columns.OfType<OLVColumn>().Where(c => !allColumns.Contains(c)).ToList());

        IEnumerable<ColumnHeader> ColumnsInDisplayOrder => Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex);

        /// <summary>Shows the columns of AllColumns whose IsVisible is set, then rebuilds the rows.</summary>
        public virtual void RebuildColumns()
        {
            SyncAllColumns();
            OLVColumn[] visible = allColumns.Where(c => c.IsVisible).ToArray();
            if (!visible.SequenceEqual(Columns.OfType<OLVColumn>()))
            {
                BeginUpdate();
                Columns.Clear();
                Columns.AddRange(visible);
                EndUpdate();
            }
            BuildList(true);
            ResizeFreeSpaceFillingColumns();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeFreeSpaceFillingColumns();
            UpdateEmptyMessage();
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            OLVColumn column = GetColumn(e.ColumnIndex);
            if (resizingColumns || column == null) return;
            resizingColumns = true;
            int width = Clamp(column, column.Width);
            if (width != column.Width) column.Width = width;
            resizingColumns = false;
            if (!column.FillsFreeSpace) ResizeFreeSpaceFillingColumns();
        }

        static int Clamp(OLVColumn c, int width)
        {
            if (c.MinimumWidth >= 0 && width < c.MinimumWidth) width = c.MinimumWidth;
            return c.MaximumWidth >= 0 && width > c.MaximumWidth ? c.MaximumWidth : width;
        }

        void ResizeFreeSpaceFillingColumns()
        {
            var fillers = Columns.OfType<OLVColumn>().Where(c => c.FillsFreeSpace).ToList();
            if (fillers.Count == 0 || resizingColumns || !IsHandleCreated) return;
            int free = ClientSize.Width - Columns.Cast<ColumnHeader>().Where(c => !fillers.Contains(c)).Sum(c => c.Width);
            resizingColumns = true;
            foreach (OLVColumn c in fillers) c.Width = Clamp(c, Math.Max(free / fillers.Count, 20));
            resizingColumns = false;
        }

        // ------------------------------------------------------------ model objects

        /// <summary>All the models (before filtering), in the order they were given.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IEnumerable Objects { get => new ArrayList(objects); set => SetObjects(value); }

        public virtual void SetObjects(IEnumerable collection)
        {
            objects.Clear();
            if (collection != null) objects.AddRange(collection.Cast<object>());
            ForgetMissing();
            BuildList(true);
        }

        public void AddObject(object modelObject) => AddObjects(new[] { modelObject });

        public virtual void AddObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            objects.AddRange(modelObjects.Cast<object>());
            BuildList(true);
        }

        public void RemoveObject(object modelObject) => RemoveObjects(new[] { modelObject });

        public virtual void RemoveObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            foreach (object m in modelObjects.Cast<object>().ToList()) objects.Remove(m);
            ForgetMissing();
            BuildList(true);
        }

        public void ClearObjects() => SetObjects(null);

        /// <summary>Refreshes the row of a listed model (an equal model replaces it) and adds the
        /// model when it is not listed yet.</summary>
        public void UpdateObject(object modelObject) => UpdateObjects(new[] { modelObject });

        public virtual void UpdateObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            foreach (object m in modelObjects)
            {
                int i = objects.IndexOf(m);
                if (i < 0) objects.Add(m); else objects[i] = m;
            }
            BuildList(true);
        }

        /// <summary>Redraws the row of the model from its current values.</summary>
        public void RefreshObject(object modelObject) => RefreshObjects(new[] { modelObject });

        public virtual void RefreshObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            foreach (object m in modelObjects) RefreshItem(ModelToItem(m), m);
        }

        internal void RefreshItem(OLVListItem item, object model)
        {
            if (item == null) return;
            item.RowObject = model;
            FillItem(item, item.Index);
            Invalidate(item.Bounds);
        }

        /// <summary>Moves the models so that they stand before the row now at index, unsorted.</summary>
        public virtual void MoveObjects(int index, ICollection modelObjects)
        {
            object before = GetModelObject(index);
            var moving = modelObjects.Cast<object>().ToList();
            foreach (object m in moving) objects.Remove(m);
            int at = before == null || moving.Contains(before) ? -1 : objects.IndexOf(before);
            objects.InsertRange(at < 0 ? objects.Count : at, moving);
            PrimarySortColumn = null;
            PrimarySortOrder = SortOrder.None;
            BuildList(true);
            SelectedObjects = moving;
        }

        /// <summary>Drops the check and disabled marks of models no longer listed.</summary>
        protected virtual void ForgetMissing()
        {
            checkedModels.RemoveAll(m => !objects.Contains(m));
            disabledModels.RemoveAll(m => !objects.Contains(m));
        }

        // ------------------------------------------------------------ building rows

        /// <summary>The models to show, in order: the filtered objects, sorted.</summary>
        protected virtual IList<object> GetDisplayedModels()
        {
            List<object> rows = objects.Where(PassesFilters).ToList();
            if (UseFiltering && Filter != null)
            {
                var args = new FilterEventArgs(rows);
                Filter(this, args);
                if (args.FilteredObjects != null) rows = args.FilteredObjects.Cast<object>().ToList();
            }
            if (ListViewItemSorter == null && PrimarySortColumn != null && PrimarySortOrder != SortOrder.None)
                rows = rows.OrderBy(m => m, new ModelObjectComparer(PrimarySortColumn, PrimarySortOrder, SecondarySortColumn, SecondarySortOrder)).ToList();
            return rows;
        }

        /// <summary>ModelFilter, AdditionalFilter and the columns' ValuesChosenForFiltering, when UseFiltering.</summary>
        internal bool PassesFilters(object model)
        {
            if (!UseFiltering) return true;
            if ((modelFilter != null && !modelFilter.Filter(model)) || (additionalFilter != null && !additionalFilter.Filter(model))) return false;
            foreach (OLVColumn c in Columns.OfType<OLVColumn>().Where(c => c.UseFiltering && c.ValuesChosenForFiltering != null && c.ValuesChosenForFiltering.Count > 0))
            {
                object value = c.ClusteringStrategy != null ? c.ClusteringStrategy.GetClusterKey(model) : c.GetValue(model);
                IEnumerable values = value is IEnumerable e && !(value is string) ? e : new[] { value };
                if (!values.Cast<object>().Any(v => c.ValuesChosenForFiltering.Cast<object>().Any(chosen => Equals(chosen, v)))) return false;
            }
            return true;
        }

        /// <summary>True when some filter is set and UseFiltering.</summary>
        internal bool IsFiltering => UseFiltering && (modelFilter != null || additionalFilter != null
            || Columns.OfType<OLVColumn>().Any(c => c.UseFiltering && c.ValuesChosenForFiltering != null && c.ValuesChosenForFiltering.Count > 0));

        public void BuildList() => BuildList(true);

        /// <summary>Rebuilds every row from the models; shouldPreserveState keeps the selection,
        /// focus and scroll position.</summary>
        public virtual void BuildList(bool shouldPreserveState)
        {
            if (initializing) return;
            CancelCellEdit();
            var selected = shouldPreserveState ? SelectedObjects.Cast<object>().ToList() : new List<object>();
            object focused = shouldPreserveState && FocusedItem is OLVListItem f ? f.RowObject : null;
            int top = shouldPreserveState ? TopItemIndex : -1;
            IList<object> rows = GetDisplayedModels();
            WatchModels();
            building = true;
            BeginUpdate();
            try
            {
                Items.Clear();
                Groups.Clear();
                var items = rows.Select(MakeItem).ToArray();
                if (ShowGroups && CanGroup && View == View.Details && GroupColumn != null) items = MakeGroups(items);
                else groups = new List<OLVGroup>();
                Items.AddRange(items);
                foreach (OLVListItem item in items)
                {
                    if (item.Enabled && selected.Contains(item.RowObject)) item.Selected = true;
                    if (focused != null && Equals(focused, item.RowObject)) item.Focused = true;
                }
                if (top > 0) TopItemIndex = top;
            }
            finally
            {
                EndUpdate();
                building = false;
            }
            UpdateEmptyMessage();
        }

        protected virtual OLVListItem MakeItem(object model, int index)
        {
            var item = new OLVListItem(model);
            FillItem(item, index);
            return item;
        }

        /// <summary>Writes the model's cell texts, images, check and enabled states into the row,
        /// then lets FormatRow (and FormatCell) restyle it.</summary>
        protected virtual void FillItem(OLVListItem item, int rowIndex)
        {
            object model = item.RowObject;
            bool wasBuilding = building;
            building = true;
            while (item.SubItems.Count > 1) item.SubItems.RemoveAt(item.SubItems.Count - 1);
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn c = GetColumn(i);
                string text = c == null ? string.Empty : c.GetStringValue(model);
                object image = c?.GetImage(model);
                if (i > 0)
                {
                    item.SubItems.Add(new OLVListSubItem { Text = text, ImageSelector = image });
                    continue;
                }
                item.Text = text;
                item.ImageSelector = image;
                if (image is int index) item.ImageIndex = index;
                else if (image is string key) item.ImageKey = key;
            }
            item.Enabled = !disabledModels.Contains(model);
            item.Checked = checkedModels.Contains(model);
            item.UseItemStyleForSubItems = true;
            item.ForeColor = item.Enabled ? ForeColor : ColorOr(DisabledItemStyle?.ForeColor, SystemColors.GrayText);
            item.BackColor = UseAlternatingBackColors && rowIndex % 2 == 1 && !AlternateRowBackColor.IsEmpty ? AlternateRowBackColor
                : item.Enabled ? BackColor : ColorOr(DisabledItemStyle?.BackColor, BackColor);
            if (!item.Enabled && DisabledItemStyle?.Font != null) item.Font = DisabledItemStyle.Font;
            var args = new FormatRowEventArgs { ListView = this, Item = item, RowIndex = rowIndex, UseCellFormatEvents = UseCellFormatEvents };
            FormatRow?.Invoke(this, args);
            if (args.UseCellFormatEvents && FormatCell != null)
            {
                item.UseItemStyleForSubItems = false;
                for (int i = 0; i < Columns.Count; i++)
                    FormatCell(this, new FormatCellEventArgs { ListView = this, Item = item, RowIndex = rowIndex, ColumnIndex = i, Column = GetColumn(i), SubItem = item.GetSubItem(i) });
            }
            building = wasBuilding;
        }

        static Color ColorOr(Color? c, Color fallback) => c == null || c.Value.IsEmpty ? fallback : c.Value;

        // ------------------------------------------------------------ groups

        /// <summary>Groups show when ShowGroups is on and a group column is known: AlwaysGroupByColumn,
        /// the column given to BuildGroups, or else the groupable sort column.</summary>
        public new bool ShowGroups
        {
            get => showGroups;
            set { if (showGroups != value) { showGroups = value; base.ShowGroups = value; BuildList(true); } }
        }

        public OLVColumn AlwaysGroupByColumn { get; set; }
        /// <summary>Whether this kind of list can show groups at all (trees cannot).</summary>
        protected virtual bool CanGroup => true;
        OLVColumn GroupColumn => AlwaysGroupByColumn ?? groupByColumn ?? (PrimarySortColumn != null && PrimarySortColumn.Groupable ? PrimarySortColumn : null);
        [Browsable(false)] public IList<OLVGroup> OLVGroups => groups;

        /// <summary>The groups marked collapsed; setting it marks the groups with the same keys.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OLVGroup> CollapsedGroups
        {
            get => groups.Where(g => g.Collapsed).ToList();
            set
            {
                var keys = value == null ? new List<object>() : value.Select(g => g.Key).ToList();
                foreach (OLVGroup g in groups) g.Collapsed = keys.Contains(g.Key);
            }
        }

        public void BuildGroups(OLVColumn column, SortOrder order) =>
            BuildGroups(column, order, PrimarySortColumn ?? column, PrimarySortOrder == SortOrder.None ? order : PrimarySortOrder, SecondarySortColumn, SecondarySortOrder);

        public void BuildGroups(OLVColumn groupByColumn, SortOrder groupByOrder, OLVColumn column, SortOrder order, OLVColumn secondaryColumn, SortOrder secondaryOrder)
        {
            this.groupByColumn = groupByColumn;
            this.groupByOrder = groupByOrder;
            PrimarySortColumn = column;
            PrimarySortOrder = order;
            SecondarySortColumn = secondaryColumn;
            SecondarySortOrder = secondaryOrder;
            BuildList(true);
        }

        OLVListItem[] MakeGroups(OLVListItem[] items)
        {
            OLVColumn column = GroupColumn;
            var made = new List<OLVGroup>();
            var members = new Dictionary<OLVGroup, List<OLVListItem>>();
            foreach (OLVListItem item in items)
            {
                object key = column.GetGroupKey(item.RowObject);
                OLVGroup g = made.FirstOrDefault(x => Equals(x.Key, key));
                if (g == null)
                {
                    made.Add(g = new OLVGroup(key, Convert.ToString(key)) { Collapsed = groups.Any(old => old.Collapsed && Equals(old.Key, key)) });
                    members[g] = new List<OLVListItem>();
                }
                g.Contents.Add(item.RowObject);
                members[g].Add(item);
            }
            int sign = groupByOrder == SortOrder.Descending ? -1 : 1;
            made = made.OrderBy(g => g.Key, Comparer<object>.Create((a, b) => sign * ModelObjectComparer.CompareValues(a, b))).ToList();
            foreach (OLVGroup g in made)
            {
                var group = new ListViewGroup(ShowItemCountOnGroups ? string.Format("{0} [{1} items]", g.Header, g.Contents.Count) : g.Header);
                Groups.Add(group);
                members[g].ForEach(item => item.Group = group);
            }
            groups = made;
            return made.SelectMany(g => members[g]).ToArray(); // rows in display order, so indexes follow the screen
        }

        // ------------------------------------------------------------ filtering

        public bool UseFiltering { get => useFiltering; set { if (useFiltering != value) { useFiltering = value; BuildList(true); } } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelFilter ModelFilter { get => modelFilter; set { modelFilter = value; BuildList(true); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelFilter AdditionalFilter { get => additionalFilter; set { additionalFilter = value; BuildList(true); } }
        /// <summary>Applies the columns' ValuesChosenForFiltering (and the other filters) again.</summary>
        public void UpdateColumnFiltering() => BuildList(true);

        // ------------------------------------------------------------ sorting

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OLVColumn PrimarySortColumn { get; set; }
        public SortOrder PrimarySortOrder { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OLVColumn SecondarySortColumn { get; set; }
        public SortOrder SecondarySortOrder { get; set; }
        /// <summary>The order of the sort column; the native list never sorts by itself.</summary>
        public new SortOrder Sorting { get => PrimarySortOrder; set => PrimarySortOrder = value; }
        /// <summary>Sorts in place of the model sort, usually by setting ListViewItemSorter; when it
        /// leaves ListViewItemSorter unset the models are sorted by the column.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortDelegate CustomSorter { get; set; }

        /// <summary>Sorts again by the current sort column.</summary>
        public new void Sort()
        {
            if (PrimarySortColumn != null) Sort(PrimarySortColumn);
            else if (ListViewItemSorter != null) base.Sort();
        }

        public void Sort(OLVColumn columnToSort) => Sort(columnToSort, PrimarySortOrder == SortOrder.None ? SortOrder.Ascending : PrimarySortOrder);

        public virtual void Sort(OLVColumn columnToSort, SortOrder order)
        {
            if (columnToSort == null || order == SortOrder.None) return;
            var args = new BeforeSortingEventArgs { ColumnToSort = columnToSort, SortOrder = order, SecondaryColumnToSort = SecondarySortColumn, SecondarySortOrder = SecondarySortOrder };
            BeforeSorting?.Invoke(this, args);
            if (args.Canceled) return;
            PrimarySortColumn = args.ColumnToSort;
            PrimarySortOrder = args.SortOrder;
            if (CustomSorter != null)
            {
                ListViewItemSorter = null;
                CustomSorter(args.ColumnToSort, args.SortOrder);
            }
            if (ListViewItemSorter != null) SortItems(ListViewItemSorter);
            else DoSort(args.ColumnToSort, args.SortOrder);
            AfterSorting?.Invoke(this, new AfterSortingEventArgs(args));
        }

        protected virtual void DoSort(OLVColumn column, SortOrder order) => BuildList(true);
        /// <summary>Sorts the rows with the comparer a CustomSorter installed.</summary>
        protected virtual void SortItems(IComparer itemSorter) => base.Sort();

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            OLVColumn column = GetColumn(e.Column);
            if (column != null && column.Sortable && HeaderStyle == ColumnHeaderStyle.Clickable)
                Sort(column, column == PrimarySortColumn && PrimarySortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
        }

        // ------------------------------------------------------------ rows and selection

        public OLVListItem GetItem(int index) => index >= 0 && index < Items.Count ? Items[index] as OLVListItem : null;
        public object GetModelObject(int index) => GetItem(index)?.RowObject;
        public int GetItemCount() => Items.Count;
        public OLVListItem GetNthItemInDisplayOrder(int n) => GetItem(n);
        public OLVListItem GetNextItem(OLVListItem itemToFind) => itemToFind == null ? GetItem(0) : GetItem(itemToFind.Index + 1);
        public OLVListItem GetPreviousItem(OLVListItem itemToFind) => itemToFind == null ? GetItem(Items.Count - 1) : GetItem(itemToFind.Index - 1);
        public OLVListItem ModelToItem(object modelObject) => GetItem(IndexOf(modelObject));

        /// <summary>The row index of the model (compared with Equals), or -1.</summary>
        public int IndexOf(object modelObject)
        {
            for (int i = 0; modelObject != null && i < Items.Count; i++)
                if (Equals(((OLVListItem)Items[i]).RowObject, modelObject)) return i;
            return -1;
        }

        public void EnsureModelVisible(object modelObject) { int i = IndexOf(modelObject); if (i >= 0) EnsureVisible(i); }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TopItemIndex
        {
            get { try { return TopItem == null ? -1 : TopItem.Index; } catch (Exception) { return -1; } }
            set { if (value >= 0 && value < Items.Count) try { TopItem = Items[value]; } catch (Exception) { EnsureVisible(value); } }
        }

        /// <summary>The rows as shown (this list keeps no virtual source of its own).</summary>
        [Browsable(false)] public IVirtualListDataSource VirtualListDataSource => new RowSource(this);

        class RowSource : IVirtualListDataSource
        {
            readonly ObjectListView olv;
            public RowSource(ObjectListView olv) { this.olv = olv; }
            public object GetNthObject(int n) => olv.GetModelObject(n);
            public int GetObjectCount() => olv.Items.Count;
        }

        /// <summary>The model of the single selected row; null when none or several are selected.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object SelectedObject { get => SelectedIndices.Count == 1 ? GetModelObject(SelectedIndices[0]) : null; set => SelectObject(value, false); }

        /// <summary>A new list of the selected models (changing the list selects nothing).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList SelectedObjects
        {
            get => new ArrayList(SelectedItems.OfType<OLVListItem>().Select(i => i.RowObject).ToList());
            set
            {
                SelectedItems.Clear();
                foreach (object m in value ?? new object[0])
                    if (ModelToItem(m) is OLVListItem item) item.Selected = true;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual OLVListItem SelectedItem
        {
            get => SelectedIndices.Count == 1 ? GetItem(SelectedIndices[0]) : null;
            set
            {
                SelectedItems.Clear();
                if (value != null) value.Selected = value.Focused = true;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex { get => SelectedIndices.Count == 1 ? SelectedIndices[0] : -1; set => SelectedItem = GetItem(value); }

        public void SelectObject(object modelObject) => SelectObject(modelObject, false);

        /// <summary>Selects only the row of the model (none when it is not listed).</summary>
        public virtual void SelectObject(object modelObject, bool setFocus)
        {
            SelectedItem = ModelToItem(modelObject);
            if (SelectedItem != null && setFocus) Select();
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected && e.Item is OLVListItem item && !item.Enabled) item.Selected = false;
            else base.OnItemSelectionChanged(e);
        }

        /// <summary>Raises SelectionChanged once for a burst of selection changes.</summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!IsHandleCreated) { OnSelectionChanged(EventArgs.Empty); return; }
            if (selectionEventPending) return;
            selectionEventPending = true;
            BeginInvoke((MethodInvoker)delegate { selectionEventPending = false; if (!IsDisposed) OnSelectionChanged(EventArgs.Empty); });
        }

        /// <summary>The first row from start (going up or down) whose text in the first column, or
        /// the sort column when IsSearchOnSortColumn, begins with the text; -1 if none.</summary>
        public int FindMatchingRow(string text, int start, SearchDirectionHint direction)
        {
            OLVColumn column = IsSearchOnSortColumn && PrimarySortColumn != null && Columns.Contains(PrimarySortColumn) ? PrimarySortColumn : GetColumn(0);
            int step = direction == SearchDirectionHint.Up || direction == SearchDirectionHint.Left ? -1 : 1;
            for (int i = start; column != null && i >= 0 && i < Items.Count; i += step)
                if (column.GetStringValue(GetModelObject(i)).StartsWith(text ?? string.Empty, StringComparison.CurrentCultureIgnoreCase)) return i;
            return -1;
        }

        // ------------------------------------------------------------ check boxes and disabled rows

        [Browsable(false)] public virtual IList CheckedObjects => new ArrayList(checkedModels);

        public void CheckObject(object modelObject) => SetChecked(modelObject, true);
        public void UncheckObject(object modelObject) => SetChecked(modelObject, false);
        public bool IsChecked(object modelObject) => checkedModels.Contains(modelObject);
        public void CheckObjects(IEnumerable modelObjects) { foreach (object m in modelObjects.Cast<object>().ToList()) CheckObject(m); }

        void SetChecked(object model, bool value)
        {
            if (model == null) return;
            checkedModels.Remove(model);
            if (value) checkedModels.Add(model);
            if (ModelToItem(model) is OLVListItem item && item.Checked != value) item.Checked = value;
        }

        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            if (building) return;
            if (GetItem(e.Index) is OLVListItem item && !item.Enabled) e.NewValue = e.CurrentValue;
            base.OnItemCheck(e);
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            if (building || !(e.Item is OLVListItem item)) return;
            checkedModels.Remove(item.RowObject);
            if (item.Checked) checkedModels.Add(item.RowObject);
            base.OnItemChecked(e);
        }

        public void DisableObject(object modelObject)
        {
            if (!disabledModels.Contains(modelObject)) disabledModels.Add(modelObject);
            OLVListItem item = ModelToItem(modelObject);
            RefreshItem(item, modelObject);
            if (item != null) item.Selected = false;
        }

        public void EnableObject(object modelObject)
        {
            disabledModels.Remove(modelObject);
            RefreshItem(ModelToItem(modelObject), modelObject);
        }

        public bool IsDisabled(object modelObject) => disabledModels.Contains(modelObject);

        // ------------------------------------------------------------ saving column state

        /// <summary>Column widths, visibility and order plus the sort, for RestoreState.</summary>
        public byte[] SaveState()
        {
            SyncAllColumns();
            using (var stream = new MemoryStream())
            using (var w = new BinaryWriter(stream))
            {
                w.Write("OLVState1");
                w.Write(allColumns.Count);
                foreach (OLVColumn c in allColumns)
                {
                    w.Write(c.IsVisible);
                    w.Write(c.Width);
                    w.Write(c.ListView == this ? c.DisplayIndex : -1);
                }
                w.Write(allColumns.IndexOf(PrimarySortColumn));
                w.Write((int)PrimarySortOrder);
                w.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>Applies a SaveState blob; false when it does not fit these columns.</summary>
        public bool RestoreState(byte[] state)
        {
            SyncAllColumns();
            try
            {
                using (var r = new BinaryReader(new MemoryStream(state)))
                {
                    if (r.ReadString() != "OLVState1" || r.ReadInt32() != allColumns.Count) return false;
                    var order = new Dictionary<OLVColumn, int>();
                    foreach (OLVColumn c in allColumns)
                    {
                        c.IsVisible = r.ReadBoolean() || !c.Hideable;
                        c.Width = r.ReadInt32();
                        order[c] = r.ReadInt32();
                    }
                    int sortIndex = r.ReadInt32();
                    var sortOrder = (SortOrder)r.ReadInt32();
                    RebuildColumns();
                    int next = 0;
                    foreach (var pair in order.Where(p => p.Key.ListView == this && p.Value >= 0).OrderBy(p => p.Value)) pair.Key.DisplayIndex = next++;
                    if (sortIndex >= 0 && sortIndex < allColumns.Count && allColumns[sortIndex].IsVisible) Sort(allColumns[sortIndex], sortOrder);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // ------------------------------------------------------------ cells and the mouse

        /// <summary>The bounds of a cell in client coordinates.</summary>
        public Rectangle CalculateCellBounds(OLVListItem item, int subItemIndex)
        {
            Rectangle row = GetItemRect(item.Index);
            int x = row.X;
            foreach (ColumnHeader c in ColumnsInDisplayOrder)
            {
                if (c.Index == subItemIndex) return new Rectangle(x, row.Y, c.Width, row.Height);
                x += c.Width;
            }
            return row;
        }

        /// <summary>The part of a cell that holds its text (past check box, tree indent and image).</summary>
        public Rectangle CalculateCellTextBounds(OLVListItem item, int subItemIndex)
        {
            Rectangle r = CalculateCellBounds(item, subItemIndex);
            int offset = subItemIndex == 0 ? (CheckBoxes ? CheckBoxWidth : 0) + GetIndentWidth(item) : 0;
            if (HasImage(item, subItemIndex)) offset += (SmallImageList != null ? SmallImageList.ImageSize.Width : 16) + 2;
            return new Rectangle(r.X + offset, r.Y, Math.Max(r.Width - offset, 0), r.Height);
        }

        internal object CellImage(OLVListItem item, int column) =>
            column == 0 ? item.ImageSelector : ShowImagesOnSubItems ? item.GetSubItem(column)?.ImageSelector : null;

        bool HasImage(OLVListItem item, int column) { object i = CellImage(item, column); return i != null && !(i is string s && s.Length == 0); }

        /// <summary>Width of the tree indent and expander in the first column.</summary>
        internal virtual int GetIndentWidth(OLVListItem item) => 0;

        /// <summary>The column under a point of the client area (-1 if none), and its row.</summary>
        internal int ColumnAt(Point p, out OLVListItem item)
        {
            try { item = HitTest(p).Item as OLVListItem; } catch (Exception) { item = null; }
            if (item == null) return -1;
            int x = GetItemRect(item.Index).X;
            foreach (ColumnHeader c in ColumnsInDisplayOrder)
            {
                if (p.X >= x && p.X < x + c.Width) return c.Index;
                x += c.Width;
            }
            return -1;
        }

        /// <summary>Where a cell's check box is drawn (and clicked).</summary>
        internal static Rectangle CheckBoxBounds(Rectangle cell, HorizontalAlignment align)
        {
            int x = align == HorizontalAlignment.Center ? cell.X + (cell.Width - 13) / 2 : align == HorizontalAlignment.Right ? cell.Right - 15 : cell.X + 2;
            return new Rectangle(x, cell.Y + (cell.Height - 13) / 2, 13, 13);
        }

        /// <summary>Handles a left press on a cell (sub-item check box); true when it was used.</summary>
        internal virtual bool HandleCellClick(OLVListItem item, int column, Point p)
        {
            OLVColumn c = GetColumn(column);
            if (c == null || column == 0 || !UseSubItemCheckBoxes || !c.CheckBoxes || !item.Enabled || !CheckBoxBounds(CalculateCellBounds(item, column), c.TextAlign).Contains(p))
                return false;
            object value = c.GetValue(item.RowObject);
            CheckState current = value is CheckState cs ? cs : value is bool b && b ? CheckState.Checked : CheckState.Unchecked;
            var args = new SubItemCheckingEventArgs { Column = c, ListViewItem = item, SubItemIndex = column, CurrentValue = current, NewValue = current == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked };
            SubItemChecking?.Invoke(this, args);
            if (!args.Canceled)
            {
                c.PutValue(item.RowObject, value is CheckState ? (object)args.NewValue : args.NewValue == CheckState.Checked);
                RefreshItem(item, item.RowObject);
            }
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            int column = ColumnAt(e.Location, out OLVListItem item);
            if (e.Button != MouseButtons.Left || item == null || !HandleCellClick(item, column, e.Location)) base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            CellMouse(e, 1, CellEditActivateMode.SingleClick);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            CellMouse(e, 2, CellEditActivateMode.DoubleClick);
        }

        void CellMouse(MouseEventArgs e, int clicks, CellEditActivateMode editMode)
        {
            int column = ColumnAt(e.Location, out OLVListItem item);
            CellClick?.Invoke(this, new CellClickEventArgs { ListView = this, Item = item, Column = GetColumn(column), ColumnIndex = column, RowIndex = item == null ? -1 : item.Index, ClickCount = clicks, ModifierKeys = ModifierKeys, Location = e.Location });
            if (e.Button == MouseButtons.Left && CellEditActivation == editMode && item != null) StartCellEdit(item, column);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            OLVColumn first = Columns.OfType<OLVColumn>().FirstOrDefault(c => c.IsEditable);
            if (e.KeyCode == Keys.F2 && CellEditActivation != CellEditActivateMode.None && SelectedItem != null && first != null)
            {
                StartCellEdit(SelectedItem, first.Index);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        // ------------------------------------------------------------ cell editing

        [Browsable(false)] public bool IsCellEditing => cellEditor != null;

        /// <summary>Starts editing the model's row in its first editable column.</summary>
        public void EditModel(object rowModel)
        {
            if (!(ModelToItem(rowModel) is OLVListItem item)) return;
            for (int i = 0; i < Columns.Count; i++)
                if (GetColumn(i) is OLVColumn c && c.IsEditable) { StartCellEdit(item, i); return; }
        }

        /// <summary>Puts an editor over the cell. CellEditStarting may cancel, adjust or replace it;
        /// Enter or leaving the editor ends the edit (writing the value), Escape cancels it.</summary>
        public virtual void StartCellEdit(OLVListItem item, int subItemIndex)
        {
            OLVColumn column = GetColumn(subItemIndex);
            if (item == null || column == null || !column.IsEditable || !item.Enabled || (column.CheckBoxes && UseSubItemCheckBoxes)) return;
            FinishCellEdit();
            EnsureVisible(item.Index);
            Rectangle bounds = CellEditUseWholeCell ? CalculateCellBounds(item, subItemIndex) : CalculateCellTextBounds(item, subItemIndex);
            int lead = CellEditUseWholeCell && subItemIndex == 0 ? (CheckBoxes ? CheckBoxWidth : 0) + GetIndentWidth(item) : 0;
            bounds = new Rectangle(bounds.X + lead, bounds.Y, Math.Max(bounds.Width - lead, 20), bounds.Height);
            object value = column.GetValue(item.RowObject);
            Control editor = MakeEditor(value);
            editor.Bounds = bounds;
            editor.Font = Font;
            var args = new CellEditEventArgs(column, editor, bounds, item, subItemIndex) { Value = value, NewValue = value };
            OnCellEditStarting(args);
            if (args.Control != editor) editor.Dispose();
            if (args.Cancel || args.Control == null)
            {
                if (args.Control != null && args.AutoDispose) args.Control.Dispose();
                return;
            }
            cellEditArgs = args;
            cellEditor = args.Control;
            if (cellEditor.Width == 0) cellEditor.Bounds = bounds;
            Controls.Add(cellEditor);
            cellEditor.BringToFront();
            cellEditor.Leave += CellEditorLeave;
            cellEditor.KeyDown += CellEditorKeyDown;
            cellEditor.Select();
        }

        static Control MakeEditor(object value)
        {
            if (value is bool b) return new CheckBox { Checked = b, CheckAlign = ContentAlignment.MiddleCenter };
            if (value is int || value is short || value is long || value is byte || value is decimal)
                return new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, Value = Convert.ToDecimal(value) };
            return new TextBox { Text = value?.ToString() ?? string.Empty, BorderStyle = BorderStyle.FixedSingle };
        }

        static object EditorValue(Control c, object oldValue)
        {
            if (c is CheckBox cb) return cb.Checked;
            if (c is NumericUpDown n) return oldValue == null ? (object)n.Value : Convert.ChangeType(n.Value, oldValue.GetType());
            if (c is DateTimePicker dt) return dt.Value;
            if (c is ComboBox combo && combo.SelectedItem != null) return combo.SelectedItem;
            return c.Text;
        }

        void CellEditorLeave(object sender, EventArgs e) => FinishCellEdit();

        void CellEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !(sender is TextBox tb && tb.Multiline)) FinishCellEdit();
            else if (e.KeyCode == Keys.Escape) CancelCellEdit();
            else return;
            e.Handled = e.SuppressKeyPress = true;
        }

        public void FinishCellEdit() => EndCellEdit(false);
        public void CancelCellEdit() => EndCellEdit(true);

        void EndCellEdit(bool cancel)
        {
            if (cellEditor == null) return;
            Control editor = cellEditor;
            CellEditEventArgs args = cellEditArgs;
            cellEditor = null;
            cellEditArgs = null;
            editor.Leave -= CellEditorLeave;
            editor.KeyDown -= CellEditorKeyDown;
            try { args.NewValue = EditorValue(editor, args.Value); } catch (Exception) { args.NewValue = args.Value; }
            args.Cancel = cancel;
            OnCellEditFinishing(args);
            if (!args.Cancel)
            {
                try { args.Column.PutValue(args.RowObject, args.NewValue); } catch (Exception) { }
                RefreshItem(args.ListViewItem, args.RowObject);
            }
            Controls.Remove(editor);
            if (args.AutoDispose) editor.Dispose();
            if (!IsDisposed) Select();
        }

        // ------------------------------------------------------------ tool tips, hot row, empty message

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int column = ColumnAt(e.Location, out OLVListItem item);
            SetHotRow(item == null ? -1 : item.Index);
            if (item == tipItem && column == tipColumn) return;
            tipItem = item;
            tipColumn = column;
            cellToolTip.Hide(this);
            toolTipTimer.Stop();
            if (item != null && CellToolTipShowing != null) toolTipTimer.Start();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHotRow(-1);
            tipItem = null;
            toolTipTimer.Stop();
            cellToolTip.Hide(this);
        }

        /// <summary>Asks CellToolTipShowing for the text of the cell under the mouse and shows it.</summary>
        void ShowCellToolTip()
        {
            if (tipItem == null || tipItem.ListView != this || CellToolTipShowing == null) return;
            var args = new ToolTipShowingEventArgs { ListView = this, Item = tipItem, Column = GetColumn(tipColumn), ColumnIndex = tipColumn, RowIndex = tipItem.Index, Model = tipItem.RowObject, ToolTipControl = cellToolTip };
            CellToolTipShowing(this, args);
            if (string.IsNullOrEmpty(args.Text)) return;
            var icon = args.StandardIcon ?? ToolTipControl.StandardIcons.None;
            cellToolTip.ToolTipTitle = args.Title ?? string.Empty;
            cellToolTip.IsBalloon = args.IsBalloon ?? false;
            cellToolTip.ToolTipIcon = icon == ToolTipControl.StandardIcons.None ? ToolTipIcon.None : (ToolTipIcon)(((int)icon - 1) % 3 + 1);
            Point p = PointToClient(Cursor.Position);
            cellToolTip.Show(args.Text, this, p.X + 12, p.Y + 18, args.AutoPopDelay ?? 5000);
        }

        void SetHotRow(int index)
        {
            if (index == HotRowIndex) return;
            int old = HotRowIndex;
            HotRowIndex = index;
            if (HotItemStyle == null) return;
            if (old >= 0 && old < Items.Count) Invalidate(GetItemRect(old));
            if (index >= 0 && index < Items.Count) Invalidate(GetItemRect(index));
        }

        void UpdateEmptyMessage()
        {
            bool show = Items.Count == 0 && !string.IsNullOrEmpty(emptyListMsg);
            if (!show && emptyLabel == null) return;
            if (emptyLabel == null)
                Controls.Add(emptyLabel = new Label { ForeColor = SystemColors.GrayText, BackColor = Color.Transparent, TextAlign = ContentAlignment.TopCenter, Enabled = false });
            emptyLabel.Text = emptyListMsg;
            emptyLabel.Font = emptyListMsgFont ?? new Font(Font.FontFamily, Font.Size * 1.5f);
            emptyLabel.Bounds = new Rectangle(4, HeaderStyle == ColumnHeaderStyle.None ? 8 : 32, Math.Max(ClientSize.Width - 8, 0), emptyLabel.Font.Height * 3);
            emptyLabel.Visible = show;
        }

        // ------------------------------------------------------------ drawing

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        /// <summary>Cells with a renderer, a tree indent, a sub-item image or check box, and the cells
        /// of a decorated row are drawn here; the list draws the others itself.</summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            OLVListItem item = e.Item as OLVListItem;
            OLVColumn column = GetColumn(e.ColumnIndex);
            bool decorated = item != null && ((HotItemStyle != null && item.Index == HotRowIndex) || (DropSink is SimpleDropSink sink && sink.DropTargetItem == item));
            IRenderer renderer = item == null || column == null ? null : column.Renderer ?? GetCellRenderer(item, e.ColumnIndex) ?? (decorated ? defaultRenderer : null);
            Rectangle cell = e.Bounds;
            if (e.ColumnIndex == 0) cell.Width = column?.Width ?? cell.Width;
            if (renderer == null || !renderer.RenderSubItem(e, e.Graphics, cell, item.RowObject)) e.DrawDefault = true;
            else if (decorated && ColumnsInDisplayOrder.Last() == column) DrawDecorations(e.Graphics, item);
        }

        /// <summary>The renderer a cell needs although its column has none.</summary>
        protected virtual IRenderer GetCellRenderer(OLVListItem item, int columnIndex)
        {
            bool needed = (UseSubItemCheckBoxes && GetColumn(columnIndex).CheckBoxes && columnIndex > 0)
                || (item.Selected && !item.SelectedForeColor.IsEmpty)
                || CellImage(item, columnIndex) is Image || (columnIndex > 0 && HasImage(item, columnIndex));
            return needed ? defaultRenderer : null;
        }

        void DrawDecorations(Graphics g, OLVListItem item)
        {
            if (HotItemStyle?.Decoration != null && item.Index == HotRowIndex) HotItemStyle.Decoration.Draw(this, g, GetItemRect(item.Index));
            if (DropSink is SimpleDropSink sink && sink.DropTargetItem == item && !dropFeedback.IsEmpty)
                using (var pen = new Pen(Color.FromArgb(180, Color.MediumBlue), 2)) g.DrawRectangle(pen, dropFeedback);
        }

        // ------------------------------------------------------------ drag and drop

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDragSource DragSource { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDropSink DropSink
        {
            get => dropSink;
            set
            {
                if (dropSink != null) dropSink.ListView = null;
                dropSink = value;
                if (dropSink != null) dropSink.ListView = this;
                AllowDrop = value != null;
            }
        }

        /// <summary>Dragging rows carries their models (an OLVDataObject).</summary>
        public bool IsSimpleDragSource { get => DragSource != null; set => DragSource = value ? new SimpleDragSource() : null; }
        /// <summary>Drops raise CanDrop/ModelCanDrop and Dropped/ModelDropped.</summary>
        public bool IsSimpleDropSink { get => dropSink != null; set => DropSink = value ? new SimpleDropSink() : null; }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            object data = DragSource?.StartDrag(this, e.Button, e.Item as OLVListItem);
            if (data != null) DragSource.EndDrag(data, DoDragDrop(data, DragSource.GetAllowedEffects(data)));
        }

        protected override void OnDragEnter(DragEventArgs e) { base.OnDragEnter(e); dropSink?.Enter(e); }
        protected override void OnDragOver(DragEventArgs e) { base.OnDragOver(e); dropSink?.Over(e); }
        protected override void OnDragDrop(DragEventArgs e) { base.OnDragDrop(e); dropSink?.Drop(e); }
        protected override void OnDragLeave(EventArgs e) { base.OnDragLeave(e); dropSink?.Leave(); }

        // ------------------------------------------------------------ misc

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_HSCROLL / WM_VSCROLL: tell Scroll listeners, with the scroll code as the event type.
            if ((m.Msg == 0x114 || m.Msg == 0x115) && Scroll != null)
                Scroll(this, new ScrollEventArgs((ScrollEventType)((int)m.WParam.ToInt64() & 0xFFFF), 0, m.Msg == 0x114 ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll));
        }

        /// <summary>Mono draws the list's scroll bars itself (private fields h_scroll/v_scroll) and
        /// sends no scroll messages, so Scroll listens to those bars when they exist.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (string name in new[] { "h_scroll", "v_scroll" })
                if (typeof(ListView).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(this) is ScrollBar bar)
                {
                    bar.Scroll -= ScrollBarScroll;
                    bar.Scroll += ScrollBarScroll;
                }
            // A list made while hidden (e.g. on a tab not yet shown) fills its width once it has a window.
            ResizeFreeSpaceFillingColumns();
        }

        void ScrollBarScroll(object sender, ScrollEventArgs e) => Scroll?.Invoke(this, e);

        public virtual void BeginInit() => initializing = true;

        public virtual void EndInit()
        {
            initializing = false;
            SyncAllColumns();
            BuildList(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTipTimer.Dispose();
                cellToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The same list: it always keeps real rows, like ObjectListView here.</summary>
    public class FastObjectListView : ObjectListView
    {
    }
}
