namespace Quasario.Client
{
	public partial class SysManager
	{
		/// <summary>
		/// Asks the controller to open a connection to the given host and port (sysman
		/// "testconnection HOST PORT") and returns what it reports; the error text when it does
		/// not answer (163 galroto's TestConnectionForm).
		/// </summary>
		public string TestInternetConnection(string host, int port)
		{
			try
			{
				return Command("testconnection " + host + " " + port, COMMAND_TIMEOUT_MS);
			}
			catch (System.Exception ex)
			{
				log.Info("sysman testconnection: " + ex.Message);
				return ex.Message;
			}
		}
	}
}
