using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using Quasario.Client;
using Quasario.RemoteAccessService.Interfaces;

namespace Quasario.RemoteAccessService
{
	public class TcpWrapper : ITcpWrapper
	{
		private readonly ISystemInformation _systemInformation;
		private readonly TcpClient _client;

		public TcpWrapper(ISystemInformation systemInformation = null)
		{
			_systemInformation = systemInformation ?? new C4SystemInformation();
			_client = new TcpClient();
		}
		
		/// <inheritdoc />
		public void Dispose()
		{
			_client.Dispose();
		}

		/// <inheritdoc />
		public Stream Connect(IPAddress address, int port)
		{
			_client.Connect(address, port);
			return _client.Connected ? _client.GetStream() : null;
		}

		/// <inheritdoc />
		public Stream ConnectSecure(IPAddress address, int port)
		{
			_client.Connect(address, port);
			if (!_client.Connected)
			{
				return null;
			}

			var sslStream = new SslStream(_client.GetStream(), false, (sender, certificate, chain, errors) => true);

			var certificateCollection = new X509Certificate2Collection(_systemInformation.ComposerCertificate);
			sslStream.AuthenticateAsClient(address.ToString(),
				certificateCollection,
				SslProtocols.Tls12,  // hard set at 1.2
				false); // checkCertificateRevocation

			return sslStream;
		}
	}
}
