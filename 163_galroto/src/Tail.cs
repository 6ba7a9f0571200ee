using System;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Text;
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace galroto
{
	/// <summary>
	/// Callback signature for sysman messages
	/// </summary>
	/// <param name="message">Message content</param>
	public delegate void TailMessageEventHandler(string message);

	/// <summary>
	/// A TcpClient class with the following additional properties
	/// 1. Allows access to the Connected state of the Socket
	/// </summary>
	internal class TcpClientEx : TcpClient
	{
		public TcpClientEx(string ipAddress, int port)
			:base(ipAddress, port)
		{}

		public bool Connected
		{
			get
			{
				return Client.Connected;
			}
		}
	}

	/// <summary>
	/// A class to issue commands and receive output from the controller via sysman.
	/// </summary>
	public class Tail
	{
		// Fields
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		private StringBuilder m_result = new StringBuilder();
		private TcpClientEx m_tcpClient = null;
		private Stream m_stream = null;
		private byte[] m_readBytes = null;

		/// <summary>
		/// Called when a response or unsolicited messages are received from sysman
		/// </summary>
		public event TailMessageEventHandler ReceivedMessage;

		#region Public functions

		/// <summary>
		/// Initializes the class.
		/// </summary>
		public Tail()
		{
		}

		/// <summary>
		/// Create a connection to the controller
		/// </summary>
		/// <returns>True if the connection could be established, False otherwise</returns>
		public bool Connect()
		{
			return Connect(C4SystemHelper.Instance.ControllerIPAddress, 5810, true) ||
				   Connect(C4SystemHelper.Instance.ControllerIPAddress, 5800, false);
		}

		/// <summary>
		/// Create a connection to the specified host
		/// </summary>
		/// <returns>True if the connection could be established, False otherwise</returns>
		public bool Connect(string ipAddress)
		{
			return Connect(ipAddress, 5810, true) || 
				   Connect(ipAddress, 5800, false);
		}
		
		/// <summary>
		/// Create a connection to the specified host
		/// </summary>
		/// <returns>True if the connection could be established, False otherwise</returns>
		public bool Connect(string ipAddress, int port, bool useSsl)
		{
			try
			{
				System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
				m_tcpClient = new TcpClientEx(ipAddress, port);
				m_tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

				m_readBytes = new byte[m_tcpClient.ReceiveBufferSize];
				if (useSsl)
				{
					if (FileManager.ComposerCert != null)
					{
						X509Certificate2Collection gTrustedCertList = new X509Certificate2Collection();

						SslStream sslStream = new SslStream(m_tcpClient.GetStream(), false, 
										   new RemoteCertificateValidationCallback(ValidateRemoteCertificate));
						try
						{
							sslStream.AuthenticateAsClient(ipAddress, gTrustedCertList,
								SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Default, true);
						}
						catch(Exception e)
						{
							//https://connect.microsoft.com/VisualStudio/feedback/details/1207874
							//in some instances of .net/windows the above call will fail
							//retry with the default protocols
							log.Debug(e);
							sslStream.AuthenticateAsClient(ipAddress, gTrustedCertList,
								SslProtocols.Default, false);
						}
						m_stream = sslStream;
					}
					else
					{
						SslStream sslStream = new SslStream(m_tcpClient.GetStream(), false, 
							new RemoteCertificateValidationCallback(ValidateRemoteCertificate));
						sslStream.AuthenticateAsClient("");
						m_stream = sslStream;
					}
				}
				else
					m_stream = m_tcpClient.GetStream();

				ReadSocket();
				return true;
			}
			catch (AuthenticationException ex)
			{
				log.Error(ex);
				CleanupConnection();
				return false;
			}
			catch (SocketException ex)
			{
				log.Error(string.Format("Error connecting to sysman at {0}:{1}", ipAddress, port), ex);
				CleanupConnection();
				return false;
			}
			catch (Exception ex)
			{
				log.Error(string.Format("Error connecting to sysman at {0}:{1}", ipAddress, port.ToString()), ex);
				return false;
			}
		}

		/// <summary>
		/// Validate the remote certificate against my own.
		/// Currently always returns true.
		/// </summary>
		private bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, 
			SslPolicyErrors sslPolicyErrors)
		{
			return true;
		}

		/// <summary>
		/// Close the connection
		/// </summary>
		public void Close()
		{
			try
			{
				if (m_tcpClient != null)
				{
					if (m_stream != null)
					{
						byte[] buffer = Encoding.UTF8.GetBytes("QUIT");
						m_stream.Write(buffer, 0, buffer.Length);
					}
					CleanupConnection();
				}
			}
			catch (Exception)
			{
				// Don't care if it fails because we're closing it
			}
		}

		#endregion

		#region Private functions

		/// <summary>
		/// Clean up the connection and streams
		/// </summary>
		private void CleanupConnection()
		{
			lock(this)
			{
				if (m_tcpClient != null)
				{
					if (m_tcpClient.Connected)
						if (m_stream != null)
							m_stream.Close();

					if (m_tcpClient != null)
					{
						m_tcpClient.Close();
						m_tcpClient = null;
					}

					m_stream = null;
				}
			}
		}

		/// <summary>
		/// Begin an asynchronous read from sysman.
		/// </summary>
		private void ReadSocket()
		{
			if (m_tcpClient != null)
			{
				try
				{
					m_stream.BeginRead(m_readBytes, 0, m_readBytes.Length, new AsyncCallback(ReadCallback), m_stream);
				}
				catch (Exception ex)
				{
					log.Error("Error with socket stream", ex);
					CleanupConnection();
				}
			}
		}

		/// <summary>
		/// Callback when read is complete from sysman.
		/// </summary>
		/// <param name="result">Result of the asynchonous read operation.</param>
		private void ReadCallback(IAsyncResult result)
		{
			if(m_stream == null || !m_stream.CanRead)
				return;

			int bytesRead = 0;
			try
			{
				bytesRead = m_stream.EndRead(result);
			}
			catch (Exception)
			{
				CleanupConnection();
				return;
			}

			if (bytesRead > 0)
			{
				int lastIndex = 0;
				for (int i = 0; i < bytesRead; i++)
				{
					if (m_readBytes[i] == '\n')
					{
						m_result.Append(Encoding.UTF8.GetString(m_readBytes, lastIndex, i - lastIndex));
						lastIndex = i + 1;

						if (ReceivedMessage != null)
							ReceivedMessage(m_result.ToString());

						m_result = new StringBuilder();
					}
					else if (i + 1 == bytesRead)
						m_result.Append(Encoding.UTF8.GetString(m_readBytes, lastIndex, bytesRead - lastIndex));
				}
			}
			else
			{
				CleanupConnection();
				return;
			}
			ReadSocket();
		}
		
		#endregion

		#region Internal functions

		/// <summary>
		/// Write a command to the sysman stream.
		/// Response is received in the ReadCallback delegate.
		/// </summary>
		/// <param name="command">Sysman command.</param>
		/// <param name="timeout">Timeout value in seconds. -1 for no timeout.</param>
		private void SendCommand(string command, int timeout)
		{
			lock(this)
			{
				try
				{
					byte[] buffer = Encoding.UTF8.GetBytes(string.Format("{0}\n", command));
					if(m_stream != null)
						m_stream.Write(buffer, 0, buffer.Length);
				}
				catch (Exception ex)
				{
					log.Error(string.Format("Error sending command: {0} to sysman", command), ex);
				}
			}
		}

		/// <summary>
		/// Write a tail request to the sysman stream that contains a result in 
		/// the 'TAIL' state
		/// Response is received in the ReadCallback delegate.
		/// </summary>
		/// <param name="filename">File to issue the tail command on.</param>
		public void TailFile(string filename)
		{
			SendCommand(string.Format("tail {0}", filename), -1);
		}
		
		#endregion
	}
}
