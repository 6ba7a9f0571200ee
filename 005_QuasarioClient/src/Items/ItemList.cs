using System.Collections;
using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// A list of system items. It is an ArrayList, so callers may keep it as one.
	/// </summary>
	public class ItemList : ArrayList
	{
		public ItemList()
		{
		}

		public ItemList(ICollection items) : base(items)
		{
		}
	}

	/// <summary>
	/// An item list holding items of one kind; it enumerates as that kind too.
	/// </summary>
	public class ItemList<T> : ItemList, IEnumerable<T> where T : SystemItem
	{
		public ItemList()
		{
		}

		public ItemList(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				Add(item);
			}
		}

		/// <summary>
		/// The item at the index, as its kind.
		/// </summary>
		public new T this[int index]
		{
			get { return (T)base[index]; }
			set { base[index] = value; }
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			foreach (object item in this)
			{
				yield return (T)item;
			}
		}
	}

	/// <summary>
	/// The project's agents.
	/// </summary>
	public class SystemAgentList : List<SystemAgent>
	{
		public SystemAgentList()
		{
		}

		public SystemAgentList(IEnumerable<SystemAgent> agents) : base(agents)
		{
		}
	}
}
