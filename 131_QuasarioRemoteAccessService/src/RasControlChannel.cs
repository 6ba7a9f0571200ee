using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;

namespace Quasario.RemoteAccessService
{
	public class RasControlChannel : IRasControlChannel
	{
		public InviteInfo Invite { get; }

		public const int DEFAULT_TIMEOUT = 15000;
		private Lazy<Stream> _lazyControlChannel;

		private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private static readonly object _lock = new object();

		public RasControlChannel(InviteInfo invite)
		{
			Invite = invite;
			InitializeControlChannel();
		}

		public ServiceResponse RequestService(RasService rasService, int timeout = DEFAULT_TIMEOUT)
		{
			if (_lazyControlChannel.Value == null) return null;

			Func<ServiceResponse> operation = () => _lazyControlChannel.Value.SendJsonAsync<ServiceRequest, ServiceResponse>(rasService.CreateServiceRequest(), timeout);

			lock (_lock) return operation.ExecuteWithFixAttempt(InitializeControlChannel);
		}

		public CancelServiceResponse CancelService(RasService rasService, int timeout = DEFAULT_TIMEOUT)
		{
			if (_lazyControlChannel.Value == null) return null;

			Func<CancelServiceResponse> operation = () => _lazyControlChannel.Value.SendJsonAsync<CancelServiceRequest, CancelServiceResponse>(rasService.CreateCancelServiceRequest(), timeout);

			lock (_lock) return operation.ExecuteWithFixAttempt(InitializeControlChannel);
		}

		private void InitializeControlChannel()
		{
			_lazyControlChannel = new Lazy<Stream>(() => GetControlChannel(Invite.Host, Invite.Port, Invite.LinkKey));
		}

		private Stream GetControlChannel(string host, string port, string linkKey)
		{
			try
			{
				var linkKeyBytes = linkKey.ConvertToLengthByteArray();
				var client = new TcpClient();
				var endpoint = new IPEndPoint(IPAddress.Parse(host), Convert.ToInt32(port));
				client.Connect(endpoint);
				if (!client.Connected) return null;

				client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
				client.SendTimeout = client.ReceiveTimeout = 10000;
				var sslStream = new SslStream(client.GetStream(), false);

				sslStream.AuthenticateAsClient(host, new X509CertificateCollection(), false);
				sslStream.Write(linkKeyBytes, 0, linkKeyBytes.Length);

				return sslStream;
			}
			catch (Exception e)
			{
				_log.Error($"Error creating RAS control channel: {e}");
				return null;
			}
		}
	}
}
