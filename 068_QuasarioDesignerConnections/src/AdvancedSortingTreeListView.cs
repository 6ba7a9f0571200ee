using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Quasario.Client;
using System.ComponentModel;

namespace Quasario.Designer.Connections
{
    /// <summary>
    ///   An extension to TreeListView to allow more advanced sorting of columns(IpAdress and Int16)
    /// </summary>
    public class AdvancedSortingTreeListView : BrightIdeasSoftware.TreeListView
    {
        #region Properties
        /// <summary>
        ///   Build a new tigher!
        /// </summary>
        public AdvancedSortingTreeListView()
        {
            // Swaps in AdvancedSortingTree, so branch sorting goes through the custom branch and
            // comparer classes below.
            TreeFactory = GetAdvancedSortingTree;
        }


        private bool useChildColumnValueForSorting;
        /// <summary>
        /// Hidden from the designer and not serialized, so it must be set in code.
        /// GetBranchComparer reads it on every sort, and a change takes effect at the next sort.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool UseChildColumnValueForSorting
        {
            get { return useChildColumnValueForSorting; }
            set { useChildColumnValueForSorting = value; }
        }

        #endregion




        #region Custom Sorting

        private Tree GetAdvancedSortingTree(BrightIdeasSoftware.TreeListView view)
        {
            return new AdvancedSortingTree(view);
        }

        public class AdvancedSortingTree : Tree
        {
            public AdvancedSortingTree(BrightIdeasSoftware.TreeListView treeView)
                : base(treeView)
            {
                // The root branch has no parent and no model. It is expanded so its children are
                // listed, and it uses AdvancedSortingBranch so sorting recurses through the
                // override below.
                trunk = new AdvancedSortingBranch(null, this, null);
                trunk.IsExpanded = true;
            }

#pragma warning disable IDE1006 // Naming Styles
            public override void Sort(BrightIdeasSoftware.OLVColumn column, SortOrder order)
#pragma warning restore IDE1006 // Naming Styles
            {
                // The column and order are stored first because GetBranchComparer builds the
                // comparer from them.
                this.lastSortColumn = column;
                this.lastSortOrder = order;
                foreach (Branch b in this.trunk.ChildBranches)
                {
                    b.IsFirstBranch = false;
                }

                this.trunk.Sort(this.GetBranchComparer());
                // The list is rebuilt after sorting so the displayed rows follow the new branch
                // order.
                this.RebuildList();
            }

            /// <summary>
            /// Return a comparer that sorts first on branch order and then on the
            /// given column and then sort order.
            /// </summary>
            /// <returns></returns>
            protected override BranchComparer GetBranchComparer()
            {
                if (this.lastSortColumn == null)
                {
                    // There is no comparer until a column has been sorted.
                    // AdvancedSortingBranch.Sort then still recurses but changes no order.
                    return null;
                }

                // With no secondary column set, column 0 is used with the primary order. The
                // comparer ignores it when it equals the primary column. The child-value flag is
                // false when the tree's view is not an AdvancedSortingTreeListView.
                return new AdvancedSortingBranchComparer(new AdvancedSortingModelObjectComparer(this.lastSortColumn,
                    this.lastSortOrder,
                    this.treeView.SecondarySortColumn ?? this.treeView.GetColumn(0),
                    this.treeView.SecondarySortColumn == null ? this.lastSortOrder : this.treeView.SecondarySortOrder,
                            (this.treeView as AdvancedSortingTreeListView)?.UseChildColumnValueForSorting ?? false));
            }



        }

        /// <summary>
        ///   A Branch in a tree that can perform sorting
        /// </summary>
        public class AdvancedSortingBranch : Branch
        {
            /// <summary>
            ///   Create a Branch
            /// </summary>
            /// <param name = "parent">The parent of this branch</param>
            /// <param name = "tree">The tree of which this branch is a part</param>
            /// <param name = "model">The model object that this branch represents</param>
            public AdvancedSortingBranch(Branch parent, Tree tree, object model)
                : base(parent, tree, model)
            {
            }

            /// <summary>
            ///   Sort this branch using the given comparer
            ///   This only sorts the direct children of this branch.
            ///   The type of sort used is a mergesort.
            /// </summary>
            /// <param name = "comparer"></param>
            public override void Sort(BranchComparer comparer)
            {
                // Children are sorted depth-first before this branch's own list. List.Sort does
                // not keep the order of branches that compare equal, so tied rows can change
                // places between sorts.
                if (this.ChildBranches.Count == 0)
                    return;

                foreach (Branch b in this.ChildBranches)
                {
                    b.Sort(comparer);
                }

                if (comparer != null)
                {
                    this.ChildBranches.Sort(comparer);
                }
            }
        }

        /// <summary>
        ///   A comparer used to sort branches.
        ///   It stores comparer used to do the actual sorting
        /// </summary>
        public class AdvancedSortingBranchComparer : BranchComparer, IComparer<Branch>
        {
            private readonly IComparer actualComparer;

            /// <summary>
            ///   Create a BranchComparer
            /// </summary>
            /// <param name = "actualComparer"></param>
            public AdvancedSortingBranchComparer(IComparer actualComparer)
                : base(actualComparer)
            {
                this.actualComparer = actualComparer;
            }

            /// <summary>
            ///   Compare the two given branches
            /// </summary>
            /// <param name = "x"></param>
            /// <param name = "y"></param>
            /// <returns></returns>
            public override int Compare(Branch x, Branch y)
            {
                // The wrapped comparer receives Branch objects, not models.
                // AdvancedSortingModelObjectComparer reads the model from each branch itself.
                return this.actualComparer.Compare(x, y);
            }
        }
        #endregion
    }
}
