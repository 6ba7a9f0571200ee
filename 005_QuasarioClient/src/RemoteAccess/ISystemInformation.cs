using System.Security.Cryptography.X509Certificates;

namespace Quasario.Client
{
	/// <summary>
	/// What the remote access services need to know about this program and its sign-in, behind an
	/// interface so tests can pass their own.
	/// </summary>
	public partial interface ISystemInformation
	{
		/// <summary>
		/// The program's client certificate, shown to a controller on a secure connection.
		/// </summary>
		X509Certificate2 ComposerCertificate { get; }

		/// <summary>
		/// The address of the online service that lists the dealer account services' addresses.
		/// </summary>
		string DealerAccountLocatorUrl { get; }

		/// <summary>
		/// How long a request to the online services may take, in milliseconds.
		/// </summary>
		int CloudServicesRequestTimeout { get; }

		C4System.appTarget ApplicationTarget { get; }

		/// <summary>
		/// The older dealer web services, which raise UserAuthenticated when a dealer signs in
		/// there; null when there are none.
		/// </summary>
		IC4WebServices LegacyWebServices { get; }

		/// <summary>
		/// Records a successful sign-in to the online services.
		/// </summary>
		void AccountAuthenticated(string username, string token);
	}

	/// <summary>
	/// Makes the system information and cryptography the remote access services use.
	/// </summary>
	public interface ISystemFactory
	{
		ISystemInformation CreateSystemInformation();

		ICryptography CreateCryptography();
	}

	/// <summary>
	/// Encrypts the passwords the program stores.
	/// </summary>
	public interface ICryptography
	{
		string Encrypt(string text);

		string Decrypt(string text);
	}
}
