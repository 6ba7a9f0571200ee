/*
 * Adapts an IRemoteConnection to IRemoteMethod. It connects with the account's decrypted password,
 * then checks that the controller OS supports this connection type. Status and message updates
 * from the connection are relayed through StatusChanged and ActivityChanged, and user
 * notifications are forwarded unchanged. Connection errors surface as ErrorOccurred. Account holds
 * the connected account and is cleared after a failed connect and after every disconnect.
 */
using System;
using System.Reflection;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccessService;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccess
{
    public class C4RAS : IRemoteMethod
    {
        private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ISysManager _sysManager;
        private readonly ISystemInformation _systemInfo;
        private readonly ICryptography _cryptography;
        private readonly IRemoteConnection _remote;

        public event Action<RemoteStatus> StatusChanged;
        public event Action<string> ActivityChanged;
        public event Action<string, string> NotifyUser;
        public event Action ErrorOccurred;

        public string Name => "Enhanced";
        public string TelemetryName => "RAS";
        public Account Account { get; private set; }
        public RemoteStatus CurrentStatus { get; private set; }

        /// <summary>
        /// Every dependency except the system manager falls back to a default instance when null.
        /// The connection's events are subscribed once here, for the object's whole lifetime.
        /// </summary>
        public C4RAS(IRemoteConnection remote = null, ISysManager sysManager = null, ICryptography cryptography = null, ISystemInformation systemInfo = null)
        {
            _sysManager = sysManager;
            _systemInfo = systemInfo ?? new C4SystemInformation();
            _cryptography = cryptography ?? new C4Cryptography();
            _remote = remote ?? new RasRemoteConnection(null, null, null);
            _remote.StatusUpdated += (RasMessageEventArgs args) => {
				SendMessage(args.Message);
				UpdateStatus(args.Status);
			};
			_remote.NotifyUser += (string message, string caption) => NotifyUser?.Invoke(message, caption);
            _remote.ErrorOccured += HandleError;
        }

        public Result Connect(Account account)
        {
			try
			{
				// Reading Result blocks until the asynchronous connect finishes. An exception from
				// it or from the version check is caught below and returned as a failed Result
				// carrying the exception message.
				var result = _remote.ConnectAsync(account.Name, account.User, _cryptography.Decrypt(account.Password)).Result;
				if (result)
				{
					SendMessage("Checking Controller OS " + Name + " connection support");
					result = Utilities.ControllerSupportsRASv2(_remote.Address.ToString(), _sysManager, _systemInfo);

					// A reachable but unsupported controller still counts as a failed connect: the
					// link is dropped and the specific unsupported-version status is reported.
					if (!result)
					{
						Disconnect();
						UpdateStatus(RemoteStatus.Failed_Controller_Version_Unsupported);
						SendMessage("Controller OS needs to be patched or upgraded");
					}
				}

				Account = result ? account : null;
				return new Result(result, result ? null : "Failed to connect");
			}
			catch(Exception e)
			{
				Account = null;
				_log.ErrorFormat("Unexpected exception: {0}", e);
                return new Result(false, e.Message);
            }
        }

        public void Disconnect()
        {
			try
			{
                _remote.Disconnect();
			}
			catch (Exception e)
			{
				_log.ErrorFormat("Unexpected exception: {0}", e);
			}
			finally
			{
				ErrorOccurred?.Invoke();
				Account = null;
			}
		}

		private void HandleError()
		{
			ErrorOccurred?.Invoke();
		}

		private void UpdateStatus(RemoteStatus status)
		{
			// Repeated identical statuses are suppressed, so two Failed updates in a row raise
			// StatusChanged once.
			if (CurrentStatus == status) return;

			CurrentStatus = status;
			StatusChanged?.Invoke(status);
		}

		private void SendMessage(string message)
		{
			ActivityChanged?.Invoke(message);
		}
	}
}
