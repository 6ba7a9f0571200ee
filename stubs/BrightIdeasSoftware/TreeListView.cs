// Replacement for the BrightIdeasSoftware list views (not served on NuGet): only the members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// An ObjectListView whose rows form a tree. The roots are its objects; CanExpandGetter says
    /// whether a model has children and ChildrenGetter fetches them when the model is first shown
    /// expanded or filtered (and again after RefreshObject/UpdateObject/RebuildAll). A branch
    /// shows when it or one of its descendants passes the filters. The first column draws
    /// the indent, the lines and the expander, which a click toggles.
    /// </summary>
    public class TreeListView : ObjectListView
    {
        public delegate bool CanExpandGetterDelegate(object model);
        public delegate IEnumerable ChildrenGetterDelegate(object model);
        public delegate Tree TreeFactoryDelegate(TreeListView view);

        internal const int IndentWidth = 16;
        Tree treeModel;
        TreeFactoryDelegate treeFactory;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CanExpandGetterDelegate CanExpandGetter { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChildrenGetterDelegate ChildrenGetter { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeRenderer TreeColumnRenderer { get; set; } = new TreeRenderer();
        /// <summary>The column that shows the tree.</summary>
        [Browsable(false)] public OLVColumn TreeColumn => GetColumn(0);

        /// <summary>Makes the Tree that holds the branches; setting it moves the roots to a new tree.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeFactoryDelegate TreeFactory
        {
            get => treeFactory;
            set
            {
                IEnumerable roots = treeModel?.RootObjects;
                treeFactory = value;
                treeModel = null;
                if (roots != null) TreeModel.SetRoots(roots);
            }
        }

        protected Tree TreeModel => treeModel ?? (treeModel = treeFactory != null ? treeFactory(this) : new Tree(this));

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IEnumerable Roots { get => TreeModel.RootObjects; set { TreeModel.SetRoots(value); BuildList(true); } }
        public override IEnumerable Objects { get => Roots; set => Roots = value; }
        public override void SetObjects(IEnumerable collection) => Roots = collection;

        public override void AddObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            TreeModel.AddRoots(modelObjects);
            BuildList(true);
        }

        public override void RemoveObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            TreeModel.RemoveRoots(modelObjects.Cast<object>().ToList());
            BuildList(true);
        }

        /// <summary>A listed model (root or child) is replaced and its children fetched again; an
        /// unknown model becomes a new root.</summary>
        public override void UpdateObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            var added = new List<object>();
            foreach (object m in modelObjects)
            {
                Branch b = TreeModel.GetBranch(m);
                if (b == null) added.Add(m);
                else { b.Model = m; b.RefreshChildren(); }
            }
            TreeModel.AddRoots(added);
            BuildList(true);
        }

        /// <summary>Redraws the models' rows and fetches their children again.</summary>
        public override void RefreshObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null) return;
            foreach (object m in modelObjects) TreeModel.GetBranch(m)?.RefreshChildren();
            BuildList(true);
        }

        /// <summary>Every branch fetches its children again when next shown.</summary>
        public override void ClearCachedInfo() { foreach (Branch b in TreeModel.AllBranches()) b.RefreshChildren(); }

        /// <summary>Fetches every child list again; without preserveState all branches collapse.</summary>
        public void RebuildAll(bool preserveState)
        {
            foreach (Branch b in TreeModel.AllBranches())
            {
                b.RefreshChildren();
                b.IsExpanded &= preserveState;
            }
            BuildList(preserveState);
        }

        protected override void ForgetMissing() { }
        protected override bool CanGroup => false;

        protected override IList<object> GetDisplayedModels()
        {
            TreeModel.RebuildList();
            return TreeModel.VisibleBranches.Select(b => b.Model).ToList();
        }

        protected override OLVListItem MakeItem(object model, int index)
        {
            var item = new OLVListItem(model) { Branch = index < TreeModel.VisibleBranches.Count ? TreeModel.VisibleBranches[index] : null };
            FillItem(item, index);
            return item;
        }

        protected override void DoSort(OLVColumn column, SortOrder order)
        {
            TreeModel.Sort(column, order);
            BuildList(true);
        }

        /// <summary>A CustomSorter's item comparer sorts each branch's children, keeping the tree.</summary>
        protected override void SortItems(IComparer itemSorter)
        {
            ListViewItemSorter = null;
            TreeModel.SortWith(new BranchComparer(Comparer<object>.Create((a, b) => itemSorter.Compare(new OLVListItem(a), new OLVListItem(b)))));
            BuildList(true);
        }

        // ------------------------------------------------------------ expansion

        public bool CanExpand(object model) => TreeModel.GetBranch(model)?.CanExpand ?? false;
        public bool IsExpanded(object model) => TreeModel.GetBranch(model)?.IsExpanded ?? false;
        public object GetParent(object model) => TreeModel.GetBranch(model)?.ParentBranch?.Model;

        /// <summary>The model's children (fetched when needed), as an ArrayList.</summary>
        public IEnumerable GetChildren(object model)
        {
            Branch b = TreeModel.GetBranch(model);
            if (b == null) return new ArrayList((ChildrenGetter?.Invoke(model) ?? new object[0]).Cast<object>().ToList());
            b.FetchChildren();
            return new ArrayList(b.ChildBranches.Select(c => c.Model).ToList());
        }

        public virtual void Expand(object model)
        {
            Branch b = TreeModel.GetBranch(model);
            if (b == null) TreeModel.ExpandLater(model);
            else if (!b.IsExpanded && b.CanExpand) { b.IsExpanded = true; BuildList(true); }
        }

        public virtual void Collapse(object model)
        {
            Branch b = TreeModel.GetBranch(model);
            if (b != null && b.IsExpanded) { b.IsExpanded = false; BuildList(true); }
        }

        public void ToggleExpansion(object model) { if (IsExpanded(model)) Collapse(model); else Expand(model); }

        public virtual void ExpandAll()
        {
            var pending = new Stack<Branch>(TreeModel.Trunk.ChildBranches);
            while (pending.Count > 0)
            {
                Branch b = pending.Pop();
                if (!b.CanExpand || b.Level > 64) continue;
                b.IsExpanded = true;
                b.FetchChildren();
                b.ChildBranches.ForEach(pending.Push);
            }
            BuildList(true);
        }

        public virtual void CollapseAll()
        {
            foreach (Branch b in TreeModel.AllBranches()) b.IsExpanded = false;
            BuildList(true);
        }

        /// <summary>The models whose branches are expanded; setting it expands exactly those (models
        /// not reached yet expand when they appear).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable ExpandedObjects
        {
            get => new ArrayList(TreeModel.AllBranches().Where(b => b.IsExpanded).Select(b => b.Model).ToList());
            set
            {
                foreach (Branch b in TreeModel.AllBranches()) b.IsExpanded = false;
                TreeModel.ClearPendingExpansions();
                foreach (object m in value ?? new object[0]) Expand(m);
                BuildList(true);
            }
        }

        // ------------------------------------------------------------ drawing and mouse

        internal override int GetIndentWidth(OLVListItem item) => item.Branch == null ? 0 : (item.Branch.Level + 1) * IndentWidth;

        /// <summary>The expander box of a row inside its first cell.</summary>
        internal Rectangle GetExpanderBounds(OLVListItem item, Rectangle cell) =>
            new Rectangle(cell.X + (CheckBoxes ? CheckBoxWidth : 0) + item.Branch.Level * IndentWidth, cell.Y, IndentWidth, cell.Height);

        protected override IRenderer GetCellRenderer(OLVListItem item, int columnIndex) =>
            columnIndex == 0 && item.Branch != null ? TreeColumnRenderer : base.GetCellRenderer(item, columnIndex);

        internal override bool HandleCellClick(OLVListItem item, int column, Point p)
        {
            if (column != 0 || item.Branch == null || !item.Branch.CanExpand || !GetExpanderBounds(item, CalculateCellBounds(item, 0)).Contains(p))
                return base.HandleCellClick(item, column, p);
            ToggleExpansion(item.RowObject);
            return true;
        }

        // ------------------------------------------------------------ the tree model

        /// <summary>Holds the branches of a TreeListView and the flat list of the shown ones.</summary>
        public class Tree
        {
            protected TreeListView treeView;
            protected Branch trunk;
            protected OLVColumn lastSortColumn;
            protected SortOrder lastSortOrder;
            readonly Dictionary<object, Branch> map = new Dictionary<object, Branch>();
            readonly List<object> expandLater = new List<object>();
            BranchComparer customComparer;

            public Tree(TreeListView treeView)
            {
                this.treeView = treeView;
                trunk = new Branch(null, this, null) { IsExpanded = true };
            }

            internal TreeListView TreeView => treeView;
            internal Branch Trunk => trunk;
            internal List<Branch> VisibleBranches { get; private set; } = new List<Branch>();
            public IEnumerable RootObjects => new ArrayList(trunk.ChildBranches.Select(b => b.Model).ToList());

            public virtual void SetRoots(IEnumerable roots)
            {
                map.Clear();
                trunk.ChildBranches.Clear();
                AddRoots(roots);
            }

            internal void AddRoots(IEnumerable roots)
            {
                foreach (object m in roots ?? new object[0])
                    if (m != null && !trunk.ChildBranches.Any(b => Equals(b.Model, m))) trunk.ChildBranches.Add(MakeBranch(trunk, m));
                trunk.Sort(CurrentComparer());
            }

            internal void RemoveRoots(IList models)
            {
                foreach (Branch b in trunk.ChildBranches.Where(b => models.Contains(b.Model)).ToList())
                {
                    trunk.ChildBranches.Remove(b);
                    Forget(b);
                }
            }

            internal Branch MakeBranch(Branch parent, object model)
            {
                var b = new Branch(parent, this, model) { IsExpanded = expandLater.Remove(model) };
                map[model] = b;
                return b;
            }

            internal void Remember(Branch b) => map[b.Model] = b;

            internal void Forget(Branch b)
            {
                if (GetBranch(b.Model) == b) map.Remove(b.Model);
                b.ChildBranches.ForEach(Forget);
            }

            internal void ExpandLater(object model) { if (model != null && !expandLater.Contains(model)) expandLater.Add(model); }
            internal void ClearPendingExpansions() => expandLater.Clear();
            internal Branch GetBranch(object model) => model != null && map.TryGetValue(model, out Branch b) ? b : null;
            internal List<Branch> AllBranches() => map.Values.ToList();

            internal void SortWith(BranchComparer comparer)
            {
                customComparer = comparer;
                trunk.Sort(comparer);
                RebuildList();
            }

            public virtual void Sort(OLVColumn column, SortOrder order)
            {
                customComparer = null;
                lastSortColumn = column;
                lastSortOrder = order;
                trunk.Sort(GetBranchComparer());
                RebuildList();
            }

            /// <summary>Sorts branches by the last sort column, then the view's secondary column.</summary>
            protected virtual BranchComparer GetBranchComparer() => lastSortColumn == null ? null
                : new BranchComparer(new ModelObjectComparer(lastSortColumn, lastSortOrder, treeView.SecondarySortColumn, treeView.SecondarySortOrder));

            internal BranchComparer CurrentComparer() => customComparer ?? GetBranchComparer();

            /// <summary>Recomputes the flat list of shown branches (expanded and passing the filters).</summary>
            public virtual void RebuildList()
            {
                var list = new List<Branch>();
                trunk.Flatten(list);
                VisibleBranches = list;
            }
        }

        /// <summary>One model in the tree and its child branches.</summary>
        public class Branch
        {
            bool fetched;

            public Branch(Branch parent, Tree tree, object model)
            {
                ParentBranch = parent;
                Tree = tree;
                Model = model;
                fetched = model == null;
            }

            public object Model { get; set; }
            public Branch ParentBranch { get; private set; }
            public Tree Tree { get; private set; }
            public List<Branch> ChildBranches { get; set; } = new List<Branch>();
            public bool IsExpanded { get; set; }
            public bool IsFirstBranch { get; set; }
            public bool IsLastChild { get; internal set; }
            public int Level => ParentBranch == null ? -1 : ParentBranch.Level + 1;

            public virtual bool CanExpand
            {
                get
                {
                    TreeListView view = Tree.TreeView;
                    if (Model == null) return true;
                    if (view.CanExpandGetter != null) return view.CanExpandGetter(Model);
                    FetchChildren();
                    return ChildBranches.Count > 0;
                }
            }

            /// <summary>Asks ChildrenGetter for the children once; known children keep their branches.</summary>
            public virtual void FetchChildren()
            {
                if (fetched) return;
                fetched = true;
                TreeListView view = Tree.TreeView;
                bool can = view.CanExpandGetter == null || view.CanExpandGetter(Model);
                IEnumerable children = view.ChildrenGetter == null || !can ? null : view.ChildrenGetter(Model);
                List<Branch> old = ChildBranches;
                ChildBranches = new List<Branch>();
                foreach (object m in children ?? new object[0])
                {
                    if (m == null) continue;
                    Branch b = old.FirstOrDefault(x => Equals(x.Model, m));
                    if (b == null) b = Tree.MakeBranch(this, m);
                    else { b.Model = m; b.fetched = false; Tree.Remember(b); }
                    ChildBranches.Add(b);
                }
                old.Except(ChildBranches).ToList().ForEach(Tree.Forget);
                Sort(Tree.CurrentComparer());
            }

            public void RefreshChildren() { if (Model != null) fetched = false; }

            /// <summary>Sorts the children, then each child's children.</summary>
            public virtual void Sort(BranchComparer comparer)
            {
                if (comparer == null || ChildBranches.Count == 0) return;
                ChildBranches.Sort(comparer);
                foreach (Branch b in ChildBranches) b.Sort(comparer);
            }

            internal void Flatten(List<Branch> list)
            {
                for (int i = 0; i < ChildBranches.Count; i++)
                {
                    Branch b = ChildBranches[i];
                    b.IsLastChild = i == ChildBranches.Count - 1;
                    if (!b.Shows()) continue;
                    list.Add(b);
                    if (!b.IsExpanded) continue;
                    b.FetchChildren();
                    b.Flatten(list);
                }
            }

            /// <summary>While filtering, a branch shows when it passes the filters or one of its
            /// descendants does; the descendants are asked first.</summary>
            internal bool Shows()
            {
                TreeListView view = Tree.TreeView;
                if (!view.IsFiltering) return true;
                bool below = false;
                if (CanExpand)
                {
                    FetchChildren();
                    foreach (Branch b in ChildBranches) below |= b.Shows();
                }
                return view.PassesFilters(Model) || below;
            }
        }

        /// <summary>Compares branches by their models with the given comparer.</summary>
        public class BranchComparer : IComparer<Branch>
        {
            readonly IComparer actualComparer;
            public BranchComparer(IComparer actualComparer) { this.actualComparer = actualComparer; }
            public virtual int Compare(Branch x, Branch y) => actualComparer.Compare(x.Model, y.Model);
        }

        /// <summary>Draws the first cell of a row: check box, indent, lines, expander, image, text.</summary>
        public class TreeRenderer : BaseRenderer
        {
            public bool IsShowLines { get; set; } = true;
            static readonly Pen LinePen = new Pen(Color.Gray) { DashStyle = DashStyle.Dot };

            protected override void StandardRender(Graphics g, Rectangle r)
            {
                DrawBackground(g, r);
                Branch branch = ListItem.Branch;
                if (!(ListView is TreeListView view) || branch == null)
                {
                    DrawContents(g, r);
                    return;
                }
                if (view.CheckBoxes) r = DrawCheckBox(g, r, ListItem.Checked ? CheckState.Checked : CheckState.Unchecked);
                Rectangle box = view.GetExpanderBounds(ListItem, Bounds);
                int mid = box.X + box.Width / 2, midY = box.Y + box.Height / 2;
                if (IsShowLines)
                {
                    for (Branch p = branch.ParentBranch; p != null && p.Level >= 0; p = p.ParentBranch)
                        if (!p.IsLastChild) g.DrawLine(LinePen, mid - (branch.Level - p.Level) * IndentWidth, box.Top, mid - (branch.Level - p.Level) * IndentWidth, box.Bottom);
                    g.DrawLine(LinePen, mid, box.Top, mid, branch.IsLastChild ? midY : box.Bottom);
                    g.DrawLine(LinePen, mid, midY, box.Right, midY);
                }
                if (branch.CanExpand)
                {
                    var glyph = new Rectangle(mid - 4, midY - 4, 8, 8);
                    g.FillRectangle(SystemBrushes.Window, glyph);
                    g.DrawRectangle(SystemPens.ControlDarkDark, glyph);
                    g.DrawLine(SystemPens.ControlText, glyph.X + 2, midY, glyph.Right - 2, midY);
                    if (!branch.IsExpanded) g.DrawLine(SystemPens.ControlText, mid, glyph.Y + 2, mid, glyph.Bottom - 2);
                }
                r = new Rectangle(box.Right, r.Y, Math.Max(r.Right - box.Right, 0), r.Height);
                DrawText(g, DrawImage(g, r, ListItem.ImageSelector), ListItem.Text);
            }
        }
    }
}
