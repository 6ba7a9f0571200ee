using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace Quasario.Client
{
	/// <summary>
	/// The running program's system information, read from C4System, FileManager and the settings.
	/// The online service addresses are in C4SystemInformation.Cloud.cs.
	/// </summary>
	public partial class C4SystemInformation : ISystemInformation
	{
		private const int DEFAULT_CLOUD_SERVICES_REQUEST_TIMEOUT = 30000;

		public X509Certificate2 ComposerCertificate
		{
			get { return FileManager.ComposerCert; }
		}

		/// <summary>
		/// The setting CloudServicesRequestTimeout (milliseconds); 30 seconds unless set.
		/// </summary>
		public int CloudServicesRequestTimeout
		{
			get
			{
				string text = Settings.Settings.Instance["CloudServicesRequestTimeout"];
				return text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int timeout) && timeout > 0
					? timeout : DEFAULT_CLOUD_SERVICES_REQUEST_TIMEOUT;
			}
		}

		public C4System.appTarget ApplicationTarget
		{
			get { return C4System.Instance.ApplicationTarget(); }
		}

		public IC4WebServices LegacyWebServices
		{
			get { return C4System.Instance.DealerAccountServices; }
		}

		/// <summary>
		/// The signed-in dealer and the token become the program's current dealer sign-in.
		/// </summary>
		public void AccountAuthenticated(string username, string token)
		{
			C4System.Instance.DealerLogin = username;
			C4System.Instance.DealerAuthorizationToken = token;
		}
	}

	public class C4SystemFactory : ISystemFactory
	{
		public ISystemInformation CreateSystemInformation()
		{
			return new C4SystemInformation();
		}

		public ICryptography CreateCryptography()
		{
			return new C4Cryptography();
		}
	}

	/// <summary>
	/// The program's password encryption (Crypto).
	/// </summary>
	public class C4Cryptography : ICryptography
	{
		public string Encrypt(string text)
		{
			return Crypto.Encrypt(text);
		}

		public string Decrypt(string text)
		{
			return Crypto.Decrypt(text);
		}
	}
}
