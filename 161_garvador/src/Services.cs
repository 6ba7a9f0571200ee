// Stand-in for the online services' addresses the agent reads (Agent: Services.UpdatesUrl, the
// default update location); the services themselves are stand-ins that answer as unreachable.
namespace garvador
{
	public static class Services
	{
		/// <summary>
		/// The update web service's address, the one the generated service client names.
		/// </summary>
		public static string UpdatesUrl
		{
			get { return "http://services.quasario.com/Updates2/v2_0/Updates.asmx"; }
		}
	}
}
