namespace Quasario.Client
{
	public static partial class Utilities
	{
		/// <summary>
		/// The system manager's secure port, which the remote access service tunnels.
		/// </summary>
		private const int SECURE_SYSMAN_PORT = 5810;

		/// <summary>
		/// Whether the controller behind the remote access service's channel (address: the local
		/// end of the channel) supports that kind of connection: its system manager answers,
		/// with its host name, over the channel's secure system manager port. Controllers whose
		/// operating system is too old to do so need an update first. A null sysManager uses a
		/// new SysManager.
		/// </summary>
		public static bool ControllerSupportsRASv2(string address, ISysManager sysManager, ISystemInformation systemInformation)
		{
			ISysManager sysman = sysManager ?? new SysManager();
			try
			{
				if (!sysman.Connect(address, SECURE_SYSMAN_PORT, true))
				{
					log.InfoFormat("The system manager at {0}:{1} does not answer over the remote access channel", address, SECURE_SYSMAN_PORT);
					return false;
				}

				return !string.IsNullOrWhiteSpace(sysman.Hostname);
			}
			finally
			{
				sysman.Close();
			}
		}
	}
}
