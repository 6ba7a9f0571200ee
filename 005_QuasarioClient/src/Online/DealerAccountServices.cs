// Stand-in for the dealer account web services (cloud sign-in, customer accounts, cloud file storage): an online service that this build never reaches, so it answers as an unreachable service does and is never signed in.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;

namespace Quasario.Client
{
	public delegate void WebFileDownloadProgressHandler(DownloadProgressChangedEventArgs e);
	public delegate void WebFileDownloadCompleteHandler(AsyncCompletedEventArgs e);
	public delegate void WebFileUploadProgressHandler(UploadProgressChangedEventArgs e);
	public delegate void WebFileUploadCompleteHandler(UploadFileCompletedEventArgs e);

	/// <summary>
	/// A dealer signed in: the sign-in answer and the services' addresses.
	/// </summary>
	public delegate void UserAuthenticatedHandler(string username, string responseXml, NameValueCollection serviceEndPoints);

	/// <summary>
	/// The error of the last call to the account services.
	/// </summary>
	public class ErrorResponse
	{
		public ErrorResponse(int code, int subCode, string message, string details)
		{
			Code = code;
			SubCode = subCode;
			Message = message ?? "";
			Details = details ?? "";
		}

		/// <summary>
		/// The HTTP status of the answer; 0 when the service gave none (not reached).
		/// </summary>
		public int Code { get; private set; }
		public int SubCode { get; private set; }
		public string Message { get; private set; }
		public string Details { get; private set; }

		internal static ErrorResponse Unreachable()
		{
			return new ErrorResponse(0, 0, "Unable to connect to the remote server.", "The account services could not be reached.");
		}
	}

	/// <summary>
	/// The account services, as the feedback form uses them.
	/// </summary>
	public interface IC4WebServices
	{
		/// <summary>
		/// The signed-in user; null when no one is signed in or the services cannot be reached.
		/// </summary>
		AccountUser GetCurrentAccountUser();

		/// <summary>
		/// The error of the last call; null after a call that worked.
		/// </summary>
		ErrorResponse LastError { get; }

		/// <summary>
		/// Raised after a dealer signed in.
		/// </summary>
		event UserAuthenticatedHandler UserAuthenticated;
	}

	/// <summary>
	/// The addresses of the account services by name ("AUTHENTICATION", ...), as the locator
	/// service gives them. A name the locator did not give reads as null.
	/// </summary>
	public class ServiceEndpointList
	{
		private readonly Dictionary<string, string> m_endpoints = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string this[string name]
		{
			get
			{
				string url;
				return name != null && m_endpoints.TryGetValue(name, out url) ? url : null;
			}
		}

		public bool ContainsKey(string name)
		{
			return name != null && m_endpoints.ContainsKey(name);
		}

		public int Count
		{
			get { return m_endpoints.Count; }
		}

		internal void Clear()
		{
			m_endpoints.Clear();
		}
	}

	/// <summary>
	/// The dealer account services (C4System.Instance.DealerAccountServices): sign-in, the
	/// dealer's customer accounts and their controllers, and the accounts' cloud files. Every
	/// call fails as with a service that cannot be reached: ErrorResponse is set and nothing is
	/// returned, and no one is ever signed in.
	/// </summary>
	public class DealerAccountServices : IC4WebServices
	{
		private readonly ServiceEndpointList m_endpoints = new ServiceEndpointList();
		private readonly DealerServices m_dealerServices;
		private readonly WebStorage m_webStorage;
		private ErrorResponse m_error;

		internal DealerAccountServices()
		{
			m_dealerServices = new DealerServices(this);
			m_webStorage = new WebStorage(this);
		}

		/// <summary>
		/// The error of the last call; null after a call that worked.
		/// </summary>
		public ErrorResponse ErrorResponse
		{
			get { return m_error; }
		}

		public ErrorResponse LastError
		{
			get { return m_error; }
		}

		/// <summary>
		/// The services' addresses, filled by GetServiceLocations.
		/// </summary>
		public ServiceEndpointList ServiceEndpoints
		{
			get { return m_endpoints; }
		}

		public DealerServices DealerServices
		{
			get { return m_dealerServices; }
		}

		public WebStorage WebStorage
		{
			get { return m_webStorage; }
		}

		/// <summary>
		/// Raised after a dealer signed in; never, as no one signs in here.
		/// </summary>
		public event UserAuthenticatedHandler UserAuthenticated
		{
			add { }
			remove { }
		}

		public event WebFileDownloadProgressHandler FileDownloadProgress;
		public event WebFileDownloadCompleteHandler FileDownloadComplete;
		public event WebFileUploadProgressHandler FileUploadProgress;
		public event WebFileUploadCompleteHandler FileUploadComplete;

		internal void Fail()
		{
			m_error = ErrorResponse.Unreachable();
		}

		internal void RaiseDownloadComplete(AsyncCompletedEventArgs e)
		{
			WebFileDownloadCompleteHandler handler = FileDownloadComplete;
			if (handler != null)
			{
				handler(e);
			}
		}

		internal void RaiseUploadComplete(UploadFileCompletedEventArgs e)
		{
			WebFileUploadCompleteHandler handler = FileUploadComplete;
			if (handler != null)
			{
				handler(e);
			}
		}

		/// <summary>
		/// Asks the locator service for the services' addresses. Not reached: ServiceEndpoints stays empty.
		/// </summary>
		public void GetServiceLocations()
		{
			m_endpoints.Clear();
			Fail();
		}

		/// <summary>
		/// Signs in with DealerLogin and DealerPassword at the authentication address; the token,
		/// or null when signing in failed (ErrorResponse says why).
		/// </summary>
		public string Authenticate(string authenticationUrl)
		{
			C4System.Instance.DealerAuthorizationToken = null;
			Fail();
			return null;
		}

		/// <summary>
		/// The signed-in dealer's account; null when not signed in.
		/// </summary>
		public CustomerAccount GetCurrentAccount()
		{
			Fail();
			return null;
		}

		/// <summary>
		/// The signed-in user; null when not signed in.
		/// </summary>
		public AccountUser GetCurrentAccountUser()
		{
			Fail();
			return null;
		}

		/// <summary>
		/// The customer account the controller of that name is registered to; null when unknown.
		/// </summary>
		public CustomerAccount GetCustomerControllerStatus(string controllerCommonName)
		{
			Fail();
			return null;
		}

		/// <summary>
		/// The dealer's own account the controller of that name is registered to; null when unknown.
		/// </summary>
		public CustomerAccount GetAccountControllerStatus(string controllerCommonName)
		{
			Fail();
			return null;
		}

		/// <summary>
		/// Removes the controller from its account.
		/// </summary>
		public bool UnregisterController(string controllerHref)
		{
			Fail();
			return false;
		}
	}

	/// <summary>
	/// The dealer's customer accounts (DealerAccountServices.DealerServices).
	/// </summary>
	public class DealerServices
	{
		private readonly DealerAccountServices m_services;

		internal DealerServices(DealerAccountServices services)
		{
			m_services = services;
		}

		public List<DealersAccounts> GetCustomerAccounts()
		{
			m_services.Fail();
			return new List<DealersAccounts>();
		}

		public CustomerAccount GetCustomerAccount(string accountHref)
		{
			m_services.Fail();
			return null;
		}

		public string GetCustomerAccountHref(string accountName)
		{
			m_services.Fail();
			return null;
		}

		public bool GetAccountLicenses(ref CustomerAccount account)
		{
			m_services.Fail();
			return false;
		}

		public bool getAccountUsers(ref CustomerAccount account)
		{
			m_services.Fail();
			return false;
		}
	}

	/// <summary>
	/// The accounts' cloud files (DealerAccountServices.WebStorage).
	/// </summary>
	public class WebStorage
	{
		private readonly DealerAccountServices m_services;

		internal WebStorage(DealerAccountServices services)
		{
			m_services = services;
		}

		/// <summary>
		/// Fills account.Files with the account's files of that kind ("project"); false when they
		/// could not be read.
		/// </summary>
		public bool getAccountFiles(ref CustomerAccount account, string fileType)
		{
			m_services.Fail();
			return false;
		}

		public bool CanUploadFile(ref CustomerAccount account)
		{
			m_services.Fail();
			return false;
		}

		/// <summary>
		/// Uploads a project file to the account; FileUploadComplete is raised when it ends.
		/// </summary>
		public bool UploadFile(ref CustomerAccount account, string fileName, ProjectBackupRestoreOptions options)
		{
			m_services.Fail();
			m_services.RaiseUploadComplete(null);
			return false;
		}

		/// <summary>
		/// Downloads a file to the path; FileDownloadComplete is raised when it ends (with the
		/// error when it failed).
		/// </summary>
		public void DownloadFile(string downloadLink, string path)
		{
			m_services.Fail();
			m_services.RaiseDownloadComplete(new AsyncCompletedEventArgs(new WebException(m_services.ErrorResponse.Message, WebExceptionStatus.ConnectFailure), false, null));
		}

		/// <summary>
		/// Fills file.FileHistory with the file's earlier versions.
		/// </summary>
		public bool GetHistoryOfFile(ref CustomerAccount account, ref CustomerFile file)
		{
			m_services.Fail();
			return false;
		}

		public bool RemoveFile(string fileHref)
		{
			m_services.Fail();
			return false;
		}

		/// <summary>
		/// Stops the transfer in progress; there is none.
		/// </summary>
		public void CancelFileTransaction()
		{
		}
	}

	/// <summary>
	/// An entry of the dealer's list of customer accounts.
	/// </summary>
	public class DealersAccounts
	{
		public string Name { get; set; }
		public string Href { get; set; }

		public override string ToString()
		{
			return Name ?? "";
		}
	}

	/// <summary>
	/// A user of an account.
	/// </summary>
	public partial class AccountUser
	{
		public string ID { get; set; }
		public string Firstname { get; set; }
		public string Lastname { get; set; }
		public string Email { get; set; }
	}

	/// <summary>
	/// A customer (or the dealer's own) account, as the account services give it.
	/// </summary>
	public partial class CustomerAccount
	{
		private readonly List<CustomerFile> m_files = new List<CustomerFile>();
		private readonly List<AccountUser> m_users = new List<AccountUser>();

		public string Name { get; set; }
		public string AccountHref { get; set; }
		public string HRef { get; set; }
		public string ControllerHref { get; set; }

		public List<CustomerFile> Files
		{
			get { return m_files; }
		}

		public List<AccountUser> Users
		{
			get { return m_users; }
		}

		/// <summary>
		/// Whether the account allows the dealer's support to reach its controller.
		/// </summary>
		public bool AllowsSupport { get; set; }

		/// <summary>
		/// The name of the account's controller (its device name).
		/// </summary>
		public string ControllerName { get; set; }

		/// <summary>
		/// The account's controller's registration; null when it has none.
		/// </summary>
		public ControllerStatus ControllerStatus { get; set; }

		private readonly List<CustomerLicense> m_licenses = new List<CustomerLicense>();

		/// <summary>
		/// The account's licenses (GetAccountLicenses).
		/// </summary>
		public List<CustomerLicense> Licenses
		{
			get { return m_licenses; }
		}

		public override string ToString()
		{
			return Name ?? "";
		}
	}

	/// <summary>
	/// A controller's registration with an account.
	/// </summary>
	public partial class ControllerStatus
	{
		public string OSVersion { get; set; }
		public string RegistrationStatus { get; set; }
	}

	/// <summary>
	/// A license of an account.
	/// </summary>
	public class CustomerLicense
	{
		public string Name { get; set; }

		/// <summary>
		/// When it expires, as the service writes the date.
		/// </summary>
		public string Expiration { get; set; }
	}

	/// <summary>
	/// A file kept in an account's cloud storage.
	/// </summary>
	public class CustomerFile
	{
		private readonly List<CustomerFile> m_history = new List<CustomerFile>();
		private readonly Dictionary<string, string> m_metaData = new Dictionary<string, string>();

		public string FileName { get; set; }
		public string FileHref { get; set; }
		public string DownloadLink { get; set; }
		public DateTime Created { get; set; }
		public int FileSize { get; set; }

		/// <summary>
		/// The version of the program that wrote the file.
		/// </summary>
		public string BuildVersion { get; set; }

		public Dictionary<string, string> MetaData
		{
			get { return m_metaData; }
		}

		public List<CustomerFile> FileHistory
		{
			get { return m_history; }
		}
	}
}

namespace Quasario.Client.DealerAccountService
{
	/// <summary>
	/// The dealer's sign-in name and password as the other parts read them.
	/// </summary>
	public static class DealerAccountInfo
	{
		public static string Username
		{
			get { return C4System.Instance.DealerLogin ?? ""; }
		}

		/// <summary>
		/// The password, encrypted as stored.
		/// </summary>
		public static string Password
		{
			get { return C4System.Instance.DealerPassword ?? ""; }
		}
	}
}
