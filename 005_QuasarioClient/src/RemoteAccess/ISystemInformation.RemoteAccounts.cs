using System.Threading.Tasks;

namespace Quasario.Client
{
	/// <summary>
	/// What the remote access windows need to know about this program, its dealer sign-in and
	/// the files that keep the remote accounts.
	/// </summary>
	public partial interface ISystemInformation
	{
		string ApplicationName { get; }

		string ApplicationVersion { get; }

		/// <summary>
		/// The name of the virtual network adapter remote connections run over.
		/// </summary>
		string DefaultTAPAdapterName { get; }

		/// <summary>
		/// The dealer's sign-in name and password (plain text); empty when never signed in.
		/// </summary>
		(string Username, string Password) DealerInfo { get; }

		/// <summary>
		/// The remote account store (recent and favourite customers, JSON); null when there is
		/// none yet.
		/// </summary>
		Task<string> ReadRemoteAccountStoreFileAsync();

		Task WriteRemoteAccountStoreFileAsync(string contents);

		Task DeleteRemoteAccountStoreFileAsync();

		/// <summary>
		/// The older remote account list (the accounts XML of the first account window); null
		/// when there is none.
		/// </summary>
		Task<string> ReadLegacyRemoteAccountStoreFileAsync();
	}
}
