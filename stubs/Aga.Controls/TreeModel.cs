// Replacement for Aga.Controls (not served on NuGet): only the members this program calls.
using System;
using System.Collections;

namespace Aga.Controls.Tree
{
	/// <summary>
	/// The path from the (invisible) root to a node: the model objects of each level, outermost
	/// first. The empty path stands for the root.
	/// </summary>
	public class TreePath
	{
		public static readonly TreePath Empty = new TreePath(new object[0]);

		private readonly object[] m_path;

		public TreePath(object node)
			: this(new object[] { node })
		{
		}

		public TreePath(object[] path)
		{
			m_path = path ?? new object[0];
		}

		internal TreePath(TreePath parent, object node)
		{
			m_path = new object[parent.m_path.Length + 1];
			parent.m_path.CopyTo(m_path, 0);
			m_path[m_path.Length - 1] = node;
		}

		public object LastNode
		{
			get { return m_path.Length == 0 ? null : m_path[m_path.Length - 1]; }
		}

		public bool IsEmpty()
		{
			return m_path.Length == 0;
		}
	}

	/// <summary>Names the parent path of a change and the child objects it concerns.</summary>
	public class TreeModelEventArgs : EventArgs
	{
		private readonly TreePath m_path;
		private readonly object[] m_children;

		public TreeModelEventArgs(TreePath parent, object[] children)
		{
			m_path = parent ?? TreePath.Empty;
			m_children = children ?? new object[0];
		}

		public TreePath Path
		{
			get { return m_path; }
		}

		public object[] Children
		{
			get { return m_children; }
		}
	}

	/// <summary>
	/// The data behind a TreeViewAdv. Children are asked for by path; a view rereads the model when
	/// any of the events is raised.
	/// </summary>
	public interface ITreeModel
	{
		IEnumerable GetChildren(TreePath treePath);
		bool IsLeaf(TreePath treePath);

		event EventHandler<TreeModelEventArgs> NodesChanged;
		event EventHandler<TreeModelEventArgs> NodesInserted;
		event EventHandler<TreeModelEventArgs> NodesRemoved;
		event EventHandler<TreeModelEventArgs> StructureChanged;
	}

	/// <summary>Base of the program's models: subclasses give the children and raise the events.</summary>
	public abstract class TreeModelBase : ITreeModel
	{
		public abstract IEnumerable GetChildren(TreePath treePath);
		public abstract bool IsLeaf(TreePath treePath);

		public event EventHandler<TreeModelEventArgs> NodesChanged;
		public event EventHandler<TreeModelEventArgs> NodesInserted;
		public event EventHandler<TreeModelEventArgs> NodesRemoved;
		public event EventHandler<TreeModelEventArgs> StructureChanged;

		protected void OnNodesChanged(TreeModelEventArgs args)
		{
			if (NodesChanged != null)
				NodesChanged(this, args);
		}

		protected void OnNodesInserted(TreeModelEventArgs args)
		{
			if (NodesInserted != null)
				NodesInserted(this, args);
		}

		protected void OnNodesRemoved(TreeModelEventArgs args)
		{
			if (NodesRemoved != null)
				NodesRemoved(this, args);
		}

		protected void OnStructureChanged(TreeModelEventArgs args)
		{
			if (StructureChanged != null)
				StructureChanged(this, args);
		}
	}

	/// <summary>
	/// Wraps a model and orders every level's children with Comparer (none keeps the inner order).
	/// Setting Comparer makes attached views reread, so the tree is sorted again at once.
	/// </summary>
	public class SortedTreeModel : TreeModelBase
	{
		private readonly ITreeModel m_innerModel;
		private IComparer m_comparer;

		public SortedTreeModel(ITreeModel innerModel)
		{
			m_innerModel = innerModel;
			m_innerModel.NodesChanged += delegate(object sender, TreeModelEventArgs e) { OnNodesChanged(e); };
			m_innerModel.NodesInserted += delegate(object sender, TreeModelEventArgs e) { OnNodesInserted(e); };
			m_innerModel.NodesRemoved += delegate(object sender, TreeModelEventArgs e) { OnNodesRemoved(e); };
			m_innerModel.StructureChanged += delegate(object sender, TreeModelEventArgs e) { OnStructureChanged(e); };
		}

		public IComparer Comparer
		{
			get { return m_comparer; }
			set
			{
				m_comparer = value;
				OnStructureChanged(new TreeModelEventArgs(TreePath.Empty, null));
			}
		}

		public override IEnumerable GetChildren(TreePath treePath)
		{
			IEnumerable children = m_innerModel.GetChildren(treePath);
			if (children == null || m_comparer == null)
				return children;

			ArrayList sorted = new ArrayList();
			foreach (object child in children)
				sorted.Add(child);
			sorted.Sort(m_comparer);
			return sorted;
		}

		public override bool IsLeaf(TreePath treePath)
		{
			return m_innerModel.IsLeaf(treePath);
		}
	}
}
