using Quasario.Client;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for EventSourceChangedHandler.
	/// </summary>
	public delegate void EventSourceChangedHandler( SystemItem item, int eventID, string description );
}
