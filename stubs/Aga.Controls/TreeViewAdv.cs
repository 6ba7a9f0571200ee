// Replacement for Aga.Controls (not served on NuGet): only the members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	/// <summary>Gives tool tips for cells; only ever set to null by the callers.</summary>
	public interface IToolTipProvider
	{
	}

	/// <summary>One column of a TreeViewAdv; its node controls name it as their ParentColumn.</summary>
	[ToolboxItem(false)]
	public class TreeColumn : Component
	{
		private string m_header = "";
		private int m_width = 50;
		private SortOrder m_sortOrder = SortOrder.None;

		internal TreeViewAdv Owner;

		public string Header
		{
			get { return m_header; }
			set { m_header = value ?? ""; if (Owner != null) Owner.SyncColumns(); }
		}

		public int Width
		{
			get { return m_width; }
			set { m_width = value; if (Owner != null) Owner.SyncColumns(); }
		}

		public SortOrder SortOrder
		{
			get { return m_sortOrder; }
			set { m_sortOrder = value; if (Owner != null) Owner.SyncColumns(); }
		}

		public bool Sortable { get; set; }

		public string TooltipText { get; set; }

		internal void SetWidthFromView(int width)
		{
			m_width = width;
		}

		internal string HeaderText
		{
			get
			{
				if (m_sortOrder == SortOrder.Ascending)
					return m_header + " \u25B2";
				if (m_sortOrder == SortOrder.Descending)
					return m_header + " \u25BC";
				return m_header;
			}
		}
	}

	public class TreeColumnEventArgs : EventArgs
	{
		private readonly TreeColumn m_column;

		public TreeColumnEventArgs(TreeColumn column)
		{
			m_column = column;
		}

		public TreeColumn Column
		{
			get { return m_column; }
		}
	}

	/// <summary>A row of the tree: Tag is the model object it shows.</summary>
	public class TreeNodeAdv
	{
		private readonly TreeViewAdv m_tree;
		internal readonly TreeNodeAdv Parent;
		internal readonly List<TreeNodeAdv> Children = new List<TreeNodeAdv>();
		internal bool IsExpanded;
		internal bool IsLeaf = true;

		internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv parent, object tag)
		{
			m_tree = tree;
			Parent = parent;
			Tag = tag;
		}

		public object Tag { get; private set; }

		internal int Level
		{
			get
			{
				int level = -1;
				for (TreeNodeAdv node = Parent; node != null; node = node.Parent)
					level++;
				return level;
			}
		}

		public void Expand()
		{
			if (!IsExpanded)
			{
				IsExpanded = true;
				m_tree.RefreshRows();
			}
		}

		public void Collapse()
		{
			if (IsExpanded)
			{
				IsExpanded = false;
				m_tree.RefreshRows();
			}
		}
	}

	/// <summary>
	/// A tree with columns, read from an ITreeModel. It is a details ListView whose rows are the
	/// expanded part of the tree; each cell is drawn by the node controls of its column, the first
	/// column indented by level with a plus/minus box. Any model event rereads the model, keeping
	/// expanded nodes and the selection (matched by model object).
	/// </summary>
	public class TreeViewAdv : Control
	{
		private const int IndentWidth = 16;

		private sealed class RowListView : ListView
		{
			public RowListView()
			{
				DoubleBuffered = true;
			}
		}

		private sealed class ColumnCollection : Collection<TreeColumn>
		{
			private readonly TreeViewAdv m_owner;

			public ColumnCollection(TreeViewAdv owner)
			{
				m_owner = owner;
			}

			protected override void InsertItem(int index, TreeColumn item)
			{
				base.InsertItem(index, item);
				item.Owner = m_owner;
				m_owner.SyncColumns();
			}

			protected override void SetItem(int index, TreeColumn item)
			{
				this[index].Owner = null;
				base.SetItem(index, item);
				item.Owner = m_owner;
				m_owner.SyncColumns();
			}

			protected override void RemoveItem(int index)
			{
				this[index].Owner = null;
				base.RemoveItem(index);
				m_owner.SyncColumns();
			}

			protected override void ClearItems()
			{
				foreach (TreeColumn column in this)
					column.Owner = null;
				base.ClearItems();
				m_owner.SyncColumns();
			}
		}

		private sealed class NodeControlCollection : Collection<NodeControl>
		{
			private readonly TreeViewAdv m_owner;

			public NodeControlCollection(TreeViewAdv owner)
			{
				m_owner = owner;
			}

			protected override void InsertItem(int index, NodeControl item)
			{
				base.InsertItem(index, item);
				m_owner.m_list.Invalidate();
			}

			protected override void RemoveItem(int index)
			{
				base.RemoveItem(index);
				m_owner.m_list.Invalidate();
			}
		}

		private readonly RowListView m_list = new RowListView();
		private readonly ColumnCollection m_columns;
		private readonly NodeControlCollection m_nodeControls;
		private ITreeModel m_model;
		private TreeNodeAdv m_root;
		private TreeNodeAdv m_selectedNode;
		private int m_updateCount;
		private bool m_rowsDirty;
		private bool m_syncingSelection;
		private bool m_showPlusMinus = true;
		private bool m_useColumns;

		public event EventHandler<TreeColumnEventArgs> ColumnClicked;
		public event EventHandler SelectionChanged;

		public TreeViewAdv()
		{
			m_columns = new ColumnCollection(this);
			m_nodeControls = new NodeControlCollection(this);
			m_root = new TreeNodeAdv(this, null, null);

			m_list.Dock = DockStyle.Fill;
			m_list.View = View.Details;
			m_list.OwnerDraw = true;
			m_list.FullRowSelect = true;
			m_list.MultiSelect = false;
			m_list.HideSelection = false;
			m_list.HeaderStyle = ColumnHeaderStyle.None;
			m_list.SmallImageList = new ImageList();
			m_list.SmallImageList.ImageSize = new Size(1, 18);
			m_list.DrawColumnHeader += delegate(object sender, DrawListViewColumnHeaderEventArgs e) { e.DrawDefault = true; };
			m_list.DrawItem += delegate(object sender, DrawListViewItemEventArgs e) { e.DrawDefault = false; };
			m_list.DrawSubItem += OnDrawCell;
			m_list.ColumnClick += OnListColumnClick;
			m_list.ColumnWidthChanged += OnListColumnWidthChanged;
			m_list.SelectedIndexChanged += OnListSelectedIndexChanged;
			m_list.MouseDown += OnListMouseDown;
			m_list.KeyDown += OnListKeyDown;
			m_list.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
			Controls.Add(m_list);
		}

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITreeModel Model
		{
			get { return m_model; }
			set
			{
				if (m_model == value)
					return;
				if (m_model != null)
				{
					m_model.NodesChanged -= OnModelChanged;
					m_model.NodesInserted -= OnModelChanged;
					m_model.NodesRemoved -= OnModelChanged;
					m_model.StructureChanged -= OnModelChanged;
				}
				m_model = value;
				if (m_model != null)
				{
					m_model.NodesChanged += OnModelChanged;
					m_model.NodesInserted += OnModelChanged;
					m_model.NodesRemoved += OnModelChanged;
					m_model.StructureChanged += OnModelChanged;
				}
				// A new model starts collapsed and unselected.
				m_root = new TreeNodeAdv(this, null, null);
				m_selectedNode = null;
				ReadModel();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Collection<TreeColumn> Columns
		{
			get { return m_columns; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Collection<NodeControl> NodeControls
		{
			get { return m_nodeControls; }
		}

		/// <summary>Every node of the tree, depth first, whether expanded or not.</summary>
		[Browsable(false)]
		public IEnumerable<TreeNodeAdv> AllNodes
		{
			get
			{
				Stack<TreeNodeAdv> stack = new Stack<TreeNodeAdv>();
				for (int i = m_root.Children.Count - 1; i >= 0; i--)
					stack.Push(m_root.Children[i]);
				while (stack.Count > 0)
				{
					TreeNodeAdv node = stack.Pop();
					yield return node;
					for (int i = node.Children.Count - 1; i >= 0; i--)
						stack.Push(node.Children[i]);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNodeAdv SelectedNode
		{
			get { return m_selectedNode; }
			set
			{
				if (m_selectedNode == value)
					return;
				m_selectedNode = value;
				// Selecting a hidden node opens its parents so the row can be shown.
				for (TreeNodeAdv parent = value == null ? null : value.Parent; parent != null && parent != m_root; parent = parent.Parent)
					parent.IsExpanded = true;
				RefreshRows();
				OnSelectionChanged();
			}
		}

		public bool ShowPlusMinus
		{
			get { return m_showPlusMinus; }
			set { m_showPlusMinus = value; m_list.Invalidate(); }
		}

		public bool UseColumns
		{
			get { return m_useColumns; }
			set
			{
				m_useColumns = value;
				m_list.HeaderStyle = value ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None;
			}
		}

		public bool FullRowSelect
		{
			get { return m_list.FullRowSelect; }
			set { m_list.FullRowSelect = value; }
		}

		public bool HideSelection
		{
			get { return m_list.HideSelection; }
			set { m_list.HideSelection = value; }
		}

		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; m_list.BackColor = value; }
		}

		public bool ShowLines { get; set; }

		public bool AutoRowHeight { get; set; }

		public Color LineColor { get; set; }

		public Color DragDropMarkColor { get; set; }

		public IToolTipProvider DefaultToolTipProvider { get; set; }

		#endregion

		#region Methods

		public void BeginUpdate()
		{
			m_updateCount++;
		}

		public void EndUpdate()
		{
			if (m_updateCount > 0)
				m_updateCount--;
			if (m_updateCount == 0 && m_rowsDirty)
				RefreshRows();
		}

		public void ExpandAll()
		{
			foreach (TreeNodeAdv node in AllNodes)
				node.IsExpanded = !node.IsLeaf;
			RefreshRows();
		}

		protected virtual void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		protected virtual void OnColumnClicked(TreeColumn column)
		{
			if (ColumnClicked != null)
				ColumnClicked(this, new TreeColumnEventArgs(column));
		}

		#endregion

		#region Model

		private void OnModelChanged(object sender, TreeModelEventArgs e)
		{
			ReadModel();
		}

		/// <summary>Rebuilds the nodes from the model, keeping expanded nodes and the selection.</summary>
		private void ReadModel()
		{
			HashSet<object> expanded = new HashSet<object>();
			foreach (TreeNodeAdv node in AllNodes)
				if (node.IsExpanded && node.Tag != null)
					expanded.Add(node.Tag);
			object selectedTag = m_selectedNode == null ? null : m_selectedNode.Tag;

			m_root = new TreeNodeAdv(this, null, null);
			m_root.IsExpanded = true;
			if (m_model != null)
				ReadChildren(m_root, TreePath.Empty, expanded, 0);

			TreeNodeAdv selected = null;
			if (selectedTag != null)
			{
				foreach (TreeNodeAdv node in AllNodes)
				{
					if (Equals(node.Tag, selectedTag))
					{
						selected = node;
						break;
					}
				}
			}
			bool selectionChanged = (selected == null) != (m_selectedNode == null);
			m_selectedNode = selected;
			RefreshRows();
			if (selectionChanged)
				OnSelectionChanged();
		}

		private void ReadChildren(TreeNodeAdv parent, TreePath path, HashSet<object> expanded, int depth)
		{
			IEnumerable children = m_model.GetChildren(path);
			// The depth guard keeps a model that contains itself from recursing forever.
			if (children == null || depth > 64)
				return;
			foreach (object tag in children)
			{
				TreeNodeAdv node = new TreeNodeAdv(this, parent, tag);
				parent.Children.Add(node);
				TreePath childPath = new TreePath(path, tag);
				if (!m_model.IsLeaf(childPath))
				{
					ReadChildren(node, childPath, expanded, depth + 1);
					node.IsExpanded = !node.IsLeaf && tag != null && expanded.Contains(tag);
				}
			}
			parent.IsLeaf = parent.Children.Count == 0;
		}

		#endregion

		#region Rows

		private List<TreeNodeAdv> VisibleRows()
		{
			List<TreeNodeAdv> rows = new List<TreeNodeAdv>();
			AddVisible(m_root, rows);
			return rows;
		}

		private static void AddVisible(TreeNodeAdv parent, List<TreeNodeAdv> rows)
		{
			foreach (TreeNodeAdv node in parent.Children)
			{
				rows.Add(node);
				if (node.IsExpanded)
					AddVisible(node, rows);
			}
		}

		/// <summary>
		/// Matches the list's items to the visible rows. Items are reused so the scroll position is
		/// kept; their texts are the first text of each cell (used by the list's own type-ahead).
		/// </summary>
		internal void RefreshRows()
		{
			if (m_updateCount > 0)
			{
				m_rowsDirty = true;
				return;
			}
			m_rowsDirty = false;

			List<TreeNodeAdv> rows = VisibleRows();
			int cells = Math.Max(1, m_columns.Count);
			m_syncingSelection = true;
			m_list.BeginUpdate();
			try
			{
				while (m_list.Items.Count > rows.Count)
					m_list.Items.RemoveAt(m_list.Items.Count - 1);
				while (m_list.Items.Count < rows.Count)
					m_list.Items.Add(new ListViewItem());

				for (int i = 0; i < rows.Count; i++)
				{
					ListViewItem item = m_list.Items[i];
					item.Tag = rows[i];
					while (item.SubItems.Count < cells)
						item.SubItems.Add("");
					for (int c = 0; c < cells; c++)
						item.SubItems[c].Text = CellText(rows[i], c);
					if (item.Selected != (rows[i] == m_selectedNode))
						item.Selected = rows[i] == m_selectedNode;
				}
			}
			finally
			{
				m_list.EndUpdate();
				m_syncingSelection = false;
			}
			m_list.Invalidate();
		}

		private string CellText(TreeNodeAdv node, int columnIndex)
		{
			foreach (NodeControl control in ControlsOfColumn(columnIndex))
			{
				if (control is NodeTextBox)
				{
					object value = control.GetValue(node);
					return value == null ? "" : value.ToString();
				}
			}
			return "";
		}

		private IEnumerable<NodeControl> ControlsOfColumn(int columnIndex)
		{
			TreeColumn column = columnIndex < m_columns.Count ? m_columns[columnIndex] : null;
			foreach (NodeControl control in m_nodeControls)
			{
				bool mine = control.ParentColumn == column || (columnIndex == 0 && (control.ParentColumn == null || !m_columns.Contains(control.ParentColumn)));
				if (mine)
					yield return control;
			}
		}

		internal void SyncColumns()
		{
			bool sameCount = m_list.Columns.Count == Math.Max(1, m_columns.Count);
			if (!sameCount)
			{
				m_list.Columns.Clear();
				if (m_columns.Count == 0)
					m_list.Columns.Add("", 200);
				foreach (TreeColumn column in m_columns)
					m_list.Columns.Add(column.HeaderText, column.Width);
				RefreshRows();
				return;
			}
			for (int i = 0; i < m_columns.Count; i++)
			{
				m_list.Columns[i].Text = m_columns[i].HeaderText;
				if (m_list.Columns[i].Width != m_columns[i].Width)
					m_list.Columns[i].Width = m_columns[i].Width;
			}
		}

		#endregion

		#region Drawing and input

		private void OnDrawCell(object sender, DrawListViewSubItemEventArgs e)
		{
			TreeNodeAdv node = e.Item.Tag as TreeNodeAdv;
			if (node == null)
				return;

			Rectangle bounds = e.Bounds;
			bool selected = e.Item.Selected && (m_list.Focused || !m_list.HideSelection);
			if (selected && (m_list.FullRowSelect || e.ColumnIndex == 0))
			{
				e.Graphics.FillRectangle(m_list.Focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, bounds);
			}
			else
			{
				using (Brush back = new SolidBrush(m_list.BackColor))
					e.Graphics.FillRectangle(back, bounds);
			}
			Color foreColor = selected && m_list.Focused ? SystemColors.HighlightText : m_list.ForeColor;

			int x = bounds.X;
			if (e.ColumnIndex == 0)
			{
				x += node.Level * IndentWidth;
				if (m_showPlusMinus)
				{
					if (!node.IsLeaf)
						DrawPlusMinus(e.Graphics, new Rectangle(x, bounds.Y, IndentWidth, bounds.Height), node.IsExpanded, foreColor);
					x += IndentWidth;
				}
			}

			GraphicsState state = e.Graphics.Save();
			e.Graphics.SetClip(bounds);
			List<NodeControl> controls = new List<NodeControl>(ControlsOfColumn(e.ColumnIndex));
			for (int i = 0; i < controls.Count; i++)
			{
				x += controls[i].LeftMargin;
				bool last = i == controls.Count - 1;
				int width = last ? Math.Max(0, bounds.Right - x) : controls[i].MeasureWidth(e.Graphics, node, m_list.Font);
				controls[i].Draw(e.Graphics, node, new Rectangle(x, bounds.Y, width, bounds.Height), m_list.Font, foreColor);
				x += width;
			}
			e.Graphics.Restore(state);
		}

		private void DrawPlusMinus(Graphics g, Rectangle cell, bool expanded, Color foreColor)
		{
			Rectangle box = new Rectangle(cell.X + (cell.Width - 9) / 2, cell.Y + (cell.Height - 9) / 2, 8, 8);
			Color border = LineColor.IsEmpty ? SystemColors.ControlDark : LineColor;
			using (Pen pen = new Pen(border))
				g.DrawRectangle(pen, box);
			using (Pen pen = new Pen(foreColor))
			{
				g.DrawLine(pen, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
				if (!expanded)
					g.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
			}
		}

		private void OnListMouseDown(object sender, MouseEventArgs e)
		{
			ListViewItem item = m_list.GetItemAt(e.X, e.Y);
			TreeNodeAdv node = item == null ? null : item.Tag as TreeNodeAdv;
			if (node == null || node.IsLeaf || !m_showPlusMinus)
				return;
			int glyphLeft = item.GetBounds(ItemBoundsPortion.Entire).X + node.Level * IndentWidth;
			if (e.X >= glyphLeft && e.X < glyphLeft + IndentWidth)
			{
				if (node.IsExpanded)
					node.Collapse();
				else
					node.Expand();
			}
		}

		private void OnListKeyDown(object sender, KeyEventArgs e)
		{
			TreeNodeAdv node = m_selectedNode;
			if (node == null || node.IsLeaf)
				return;
			if (e.KeyCode == Keys.Right && !node.IsExpanded)
			{
				node.Expand();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Left && node.IsExpanded)
			{
				node.Collapse();
				e.Handled = true;
			}
		}

		private void OnListSelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_syncingSelection)
				return;
			TreeNodeAdv selected = m_list.SelectedItems.Count > 0 ? m_list.SelectedItems[0].Tag as TreeNodeAdv : null;
			if (selected == m_selectedNode)
				return;
			m_selectedNode = selected;
			OnSelectionChanged();
		}

		private void OnListColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column >= 0 && e.Column < m_columns.Count)
				OnColumnClicked(m_columns[e.Column]);
		}

		private void OnListColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			if (e.ColumnIndex >= 0 && e.ColumnIndex < m_columns.Count)
				m_columns[e.ColumnIndex].SetWidthFromView(m_list.Columns[e.ColumnIndex].Width);
		}

		#endregion
	}
}
