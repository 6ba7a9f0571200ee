// Stand-in for the dealer account web services, continued: the account, user and controller
// registration details the remote access agent (076 solvino) shows. No service fills them here.
using System;

namespace Quasario.Client
{
	public partial class AccountUser
	{
		/// <summary>
		/// Whether the user owns the account.
		/// </summary>
		public bool IsOwner { get; set; }
	}

	public partial class CustomerAccount
	{
		public bool Enabled { get; set; }
		public DateTime Created { get; set; }
		public DateTime LastCheckIn { get; set; }
		public DateTime Modified { get; set; }
	}

	public partial class ControllerStatus
	{
		/// <summary>
		/// The code the controller registers with (its certificate's key).
		/// </summary>
		public string RegistrationCode { get; set; }

		/// <summary>
		/// The controller's common name.
		/// </summary>
		public string CommonName { get; set; }
	}
}
