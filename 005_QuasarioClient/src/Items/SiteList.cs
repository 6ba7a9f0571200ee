// SiteList, the project's sites as the report generator (112) and the Detective (205) keep them.
using System.Collections;
using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// The sites of the project, in order (SiteList sites = SystemRoot.Sites): a copy of the list
	/// taken when it is made.
	/// </summary>
	public class SiteList : IEnumerable<Site>
	{
		private readonly List<Site> m_sites;

		public SiteList(IEnumerable<Site> sites)
		{
			m_sites = new List<Site>(sites);
		}

		public static implicit operator SiteList(ItemList<Site> sites)
		{
			return new SiteList(sites);
		}

		public IEnumerator<Site> GetEnumerator()
		{
			return m_sites.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
