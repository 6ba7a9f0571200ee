// Controller.EnableEvents.
namespace Quasario.Client
{
	public partial class Controller
	{
		/// <summary>
		/// True while the Director's events are kept from the client (EnableEvents).
		/// </summary>
		private volatile bool m_eventsDisabled;

		/// <summary>
		/// Lets the Director's events reach the client (true, as from connecting on) or keeps them
		/// from it (false): the Director pushes its events to every connected client (PROTOCOL.md,
		/// Events), and while they are off the client drops them as they arrive, so the model and
		/// C4System's events no longer follow the Director.
		/// </summary>
		public void EnableEvents(bool enable)
		{
			m_eventsDisabled = !enable;
			log.DebugFormat("Director events {0} for {1}", enable ? "enabled" : "disabled", IPAddress);
		}
	}
}
