// The DriverEvent constructor the advanced lighting agent (137 jalsalia) calls with named
// arguments (pEventName, pEventDisplayName), optionally with the event's sort order.
namespace Quasario.Common.Driver
{
	public partial class DriverEvent
	{
		public DriverEvent(int id, string pEventName, string pEventDisplayName, int pSortOrder = -1)
			: this(id, pEventName, pEventDisplayName)
		{
			m_sortOrder = pSortOrder;
		}
	}
}
