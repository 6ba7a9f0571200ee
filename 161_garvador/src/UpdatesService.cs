// Stand-in for the update web service (garvador.UpdatesService.Updates, used by
// Agent.GetVersionsFromWebService): an online service, so it answers as unreachable.
using System.Net;

namespace garvador.UpdatesService
{
	public class Updates
	{
		public string Url { get; set; }

		/// <summary>
		/// The versions the service authorizes for the controller; the service cannot be reached.
		/// </summary>
		public string[] GetAuthorizedVersions(string certificateCommonName, string currentVersion, bool includeEarlierVersions, string userAgent)
		{
			throw new WebException("The update service at " + Url + " cannot be reached.", WebExceptionStatus.ConnectFailure);
		}
	}
}
