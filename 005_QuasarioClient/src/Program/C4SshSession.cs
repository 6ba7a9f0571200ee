using System;
using System.Reflection;

using Rebex.Net;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// An SSH session to a controller, signed in.
	/// </summary>
	public class C4SshConnection
	{
		internal C4SshConnection(SshSession session)
		{
			Session = session;
		}

		public SshSession Session { get; private set; }
	}

	/// <summary>
	/// Signs in to a controller over SSH as root, with the password given or else the project's
	/// system password.
	/// </summary>
	public class C4SshSession
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string USER_NAME = "root";

		public ControllerVersion ControllerVersion { get; set; }

		/// <summary>
		/// The controller's MAC address, naming it in the log.
		/// </summary>
		public string DeviceMAC { get; set; }

		/// <summary>
		/// The controller's address.
		/// </summary>
		public string DeviceAddress { get; set; }

		/// <summary>
		/// Connects and signs in; null (logged) when the controller cannot be reached or refuses.
		/// </summary>
		public C4SshConnection EstablishSSHSession(string password)
		{
			if (string.IsNullOrEmpty(DeviceAddress))
			{
				return null;
			}
			string secret = !string.IsNullOrEmpty(password) ? password : Crypto.Decrypt(C4System.Instance.ProjectPassword);
			SshSession session = new SshSession();
			try
			{
				session.Connect(DeviceAddress);
				session.Authenticate(USER_NAME, secret ?? "");
				if (session.State == SshState.Authenticated)
				{
					return new C4SshConnection(session);
				}
			}
			catch (SshException ex)
			{
				log.Warn(string.Format("Unable to sign in over SSH to {0} ({1}, version {2})", DeviceAddress, DeviceMAC,
					ControllerVersion != null ? ControllerVersion.Version : "unknown"), ex);
			}
			session.Dispose();
			return null;
		}
	}
}
