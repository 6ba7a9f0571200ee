namespace Quasario.Client
{
	public partial class SysManager
	{
		/// <summary>
		/// The controller's full host name, the name the remote access service announces it under:
		/// the system manager's "hostname" answers the full name. Empty when it does not answer.
		/// </summary>
		public string FullHostname
		{
			get { return Hostname; }
		}
	}
}
