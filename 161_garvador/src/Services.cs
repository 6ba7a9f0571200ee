// Stand-in for the online services' addresses the agent reads (Agent: Services.UpdatesUrl, the
// default update location), taken from the program's "UpdateManager" configuration section; the
// services themselves are stand-ins that answer as unreachable.
using System.Collections.Specialized;
using System.Configuration;

namespace garvador
{
	public static class Services
	{
		/// <summary>
		/// The update web service's address: the "UpdatesUrl" setting of the "UpdateManager"
		/// configuration section.
		/// </summary>
		public static string UpdatesUrl
		{
			get { return ((NameValueCollection)ConfigurationManager.GetSection("UpdateManager"))["UpdatesUrl"]; }
		}
	}
}
