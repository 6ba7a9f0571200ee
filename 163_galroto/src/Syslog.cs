using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace galroto
{
	/// <summary>
	/// Callback signature for new log messages received on the syslog port
	/// </summary>
	/// <param name="timestamp">Time the message was received</param>
	/// <param name="severity">Severity of the message</param>
	/// <param name="host">Send of the log message</param>
	/// <param name="header">Header of the message (from Syslog rfc - 'Unix process name[pid]:')</param>
	/// <param name="message">The log message</param>
	public delegate void NewLogMessageEventHandler(DateTime timestamp, Syslog.Severity severity, string host, string header, string message);

	/// <summary>
	/// A basic Syslog server that receives messages from devices on the syslog port.
	/// </summary>
	public class Syslog
	{
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		/// <summary>
		/// Syslog severity
		/// </summary>
		public enum Severity{Emergency, Alert, Critical, Error, Warning, Notice, Info, Debug}
		
		/// <summary>
		/// Called when a new log message has been received
		/// </summary>
		public event NewLogMessageEventHandler NewLogMessage;

		private Socket m_socket;

        public byte[] m_receiveBytes = new byte[1024];

		/// <summary>
		/// Start the syslog server
		/// </summary>
		public void Start()
		{
			try
			{
				m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
				m_socket.Bind(new IPEndPoint(IPAddress.Any, 514));
				Listen(m_socket);
			}
			catch (Exception ex)
			{
				log.Error("Error starting syslog server", ex);
			}
		}

		public void Stop()
		{
		}

		private void Listen(Socket socket)
		{
			try
			{
				EndPoint epFrom = new IPEndPoint(IPAddress.Any, 0);
				socket.BeginReceiveFrom(m_receiveBytes, 0, m_receiveBytes.Length, SocketFlags.None, ref epFrom, new AsyncCallback(ListenCallback), socket);
			}
			catch (Exception ex)
			{
				log.Error("Error listening on syslog socket", ex);
			}
		}

		private void ListenCallback(IAsyncResult Result)
		{
			Socket socket = Result.AsyncState as Socket;
			try
			{
				EndPoint epFrom = new IPEndPoint(IPAddress.Any, 0);
				int length = socket.EndReceiveFrom(Result, ref epFrom);
				if (length > 0 && NewLogMessage != null)
				{
					// Get the message
					string receiveString = Encoding.UTF8.GetString(m_receiveBytes, 0, length);

					// Parse message
					Severity severity;
					string host = "";
					string header = "";
					string message = "";

					host = ((IPEndPoint) epFrom).Address.ToString();

					Match m = Regex.Match(receiveString,
						@"\<(?<Priority>.+?)\>(?<Header>.+?)\:*\s+(?<Message>.+?)(\n|$)", 
						RegexOptions.Multiline);

					if (m.Success)
					{
						severity = (Severity) (Convert.ToInt32(m.Groups["Priority"].Value) % 8);
						header = m.Groups["Header"] != null ? m.Groups["Header"].Value : "";
						message = m.Groups["Message"] != null ? m.Groups["Message"].Value : "";
						NewLogMessage(DateTime.Now, severity, host, header, message);
					}
				}
			}
			catch (Exception ex)
			{
				log.Error("Error reading syslog socket", ex);
			}
			finally
			{
				Listen(socket);
			}
		}
	}
}
