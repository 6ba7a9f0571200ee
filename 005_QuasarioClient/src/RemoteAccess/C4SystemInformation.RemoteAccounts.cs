using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using Quasario.Client.Network;

namespace Quasario.Client
{
	/// <summary>
	/// The remote account files live in the "Quasario" folder of the user's application data:
	/// remoteaccounts.json (the store) and vpnaccounts.xml (the older account list).
	/// </summary>
	public partial class C4SystemInformation
	{
		private const string REMOTE_ACCOUNTS_FOLDER = "Quasario";
		private const string REMOTE_ACCOUNT_STORE_FILE = "remoteaccounts.json";
		private const string LEGACY_REMOTE_ACCOUNT_STORE_FILE = "vpnaccounts.xml";

		public string ApplicationName
		{
			get { return Application.ProductName; }
		}

		public string ApplicationVersion
		{
			get { return C4System.Instance.ApplicationVersion.ToString(); }
		}

		public string DefaultTAPAdapterName
		{
			get { return TapAdapter.DEFAULT_ADAPTER_NAME; }
		}

		public (string Username, string Password) DealerInfo
		{
			get { return (C4System.Instance.DealerLogin ?? "", Crypto.Decrypt(C4System.Instance.DealerPassword) ?? ""); }
		}

		private static string RemoteAccountsPath(string fileName)
		{
			return Path.Combine(FileManager.GetApplicationPath(), REMOTE_ACCOUNTS_FOLDER, fileName);
		}

		private static async Task<string> ReadIfExistsAsync(string path)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			using (StreamReader reader = new StreamReader(path))
			{
				return await reader.ReadToEndAsync();
			}
		}

		public Task<string> ReadRemoteAccountStoreFileAsync()
		{
			return ReadIfExistsAsync(RemoteAccountsPath(REMOTE_ACCOUNT_STORE_FILE));
		}

		public async Task WriteRemoteAccountStoreFileAsync(string contents)
		{
			string path = RemoteAccountsPath(REMOTE_ACCOUNT_STORE_FILE);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (StreamWriter writer = new StreamWriter(path, false))
			{
				await writer.WriteAsync(contents ?? "");
			}
		}

		public Task DeleteRemoteAccountStoreFileAsync()
		{
			string path = RemoteAccountsPath(REMOTE_ACCOUNT_STORE_FILE);
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			return Task.CompletedTask;
		}

		public Task<string> ReadLegacyRemoteAccountStoreFileAsync()
		{
			return ReadIfExistsAsync(RemoteAccountsPath(LEGACY_REMOTE_ACCOUNT_STORE_FILE));
		}
	}
}
