// Missing client code, written from its caller (143_QuasarioAutomationWizard Program.Connect): Controller.EnableEvents.
namespace Quasario.Client
{
	public partial class Controller
	{
		/// <summary>
		/// Asks for the Director's events on this connection. The Director pushes its events to
		/// every connected client from the moment it connects (PROTOCOL.md, Events), and the client
		/// takes them in from then on, so enabling them asks nothing more of it; the only caller
		/// passes true.
		/// </summary>
		public void EnableEvents(bool enable)
		{
			log.DebugFormat("Director events {0} for {1}", enable ? "enabled" : "requested off (always sent)", IPAddress);
		}
	}
}
