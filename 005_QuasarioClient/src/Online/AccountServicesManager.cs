using System;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The account services a registered system may use.
	/// </summary>
	public enum AccountServiceTypes
	{
		Media,
		Music,
		MediaServices,
		SongMetadataLookup,
		DiskIdentification,
		VideoDiscs,
		RadioLocator,
		ControlAdvanced
	}

	/// <summary>
	/// Answers whether the system may use an account service (C4System.Instance.AccountServicesManager).
	/// The account agent registers itself and is asked by the service's name; with no agent
	/// registered the system is not registered, and no service is allowed.
	/// </summary>
	public class AccountServicesManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private ICheckAccountServices m_checker;

		internal AccountServicesManager()
		{
		}

		/// <summary>
		/// The account agent that answers IsAllowed from now on.
		/// </summary>
		public void RegisterAccountServices(ICheckAccountServices checker)
		{
			m_checker = checker;
		}

		public bool IsAllowed(AccountServiceTypes service)
		{
			ICheckAccountServices checker = m_checker;
			if (checker == null)
			{
				return false;
			}
			try
			{
				return checker.IsAllowed(service.ToString());
			}
			catch (Exception ex)
			{
				log.Error("Unable to check the account service " + service, ex);
				return false;
			}
		}

		/// <summary>
		/// Tells the user that the service needs a registered system.
		/// </summary>
		public static void ShowAccountServicesDeniedDialog(IWin32Window owner)
		{
			MessageBox.Show(owner,
				"This feature needs a system registered with an account.\n\nRegister the system in the Account Services agent, then try again.",
				"Account Services", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
