using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// One line of output of a command the system manager runs (with its newline).
	/// </summary>
	public delegate void SysmanFeedbackEventHandler(string feedback);

	/// <summary>
	/// What the remote access service needs of a system manager connection.
	/// </summary>
	public interface ISysManager
	{
		bool Connect(string address, int port, bool secure);
		string Hostname { get; }
		void Close();
	}

	/// <summary>
	/// A connection to a controller's system manager (sysman: port 5800, or 5810 over TLS), the
	/// service that runs the controller's operating system updates. The wire is the line protocol
	/// of stubs/director/PROTOCOL.md ("Sysman"): one command a line; the lines that follow are its
	/// output (raised as Feedback) until a line "OK [value]" or "ERROR message" ends it. Commands
	/// run one at a time and block the caller until they end; the output arrives on the reader
	/// thread.
	/// </summary>
	public partial class SysManager : ISysManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const int CONNECT_TIMEOUT_MS = 10000;
		private const int COMMAND_TIMEOUT_MS = 30000;
		/// <summary>Installing packages or a kernel takes minutes on a controller.</summary>
		private const int UPDATE_TIMEOUT_MS = 60 * 60 * 1000;

		private readonly object m_commandLock = new object();
		private readonly object m_replyLock = new object();
		private TcpClient m_client;
		private Stream m_stream;
		private Thread m_reader;
		private string m_reply;
		private volatile bool m_connected;

		/// <summary>
		/// Output of the running command, a line at a time; raised on the reader thread.
		/// </summary>
		public event SysmanFeedbackEventHandler Feedback;

		public bool IsConnected
		{
			get { return m_connected; }
		}

		public bool Connect(string address, int port)
		{
			return Connect(address, port, false);
		}

		/// <summary>
		/// Opens the connection; false when nothing answers at the address and port (or the TLS
		/// handshake fails). The controller's certificate is not checked.
		/// </summary>
		public bool Connect(string address, int port, bool secure)
		{
			Close();
			TcpClient client = new TcpClient();
			try
			{
				IAsyncResult result = client.BeginConnect(address, port, null, null);
				if (!result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT_MS))
				{
					throw new TimeoutException(string.Format("No answer from {0}:{1}", address, port));
				}
				client.EndConnect(result);
				client.NoDelay = true;

				Stream stream = client.GetStream();
				if (secure)
				{
					SslStream ssl = new SslStream(stream, false, AcceptCertificate);
					ssl.AuthenticateAsClient(address);
					stream = ssl;
				}

				m_client = client;
				m_stream = stream;
				m_reply = null;
				m_connected = true;
				m_reader = new Thread(ReadLoop);
				m_reader.IsBackground = true;
				m_reader.Name = "sysman reader";
				m_reader.Start(stream);
				return true;
			}
			catch (Exception ex)
			{
				log.Info(string.Format("No system manager at {0}:{1}: {2}", address, port, ex.Message));
				client.Close();
				return false;
			}
		}

		private static bool AcceptCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			return true;
		}

		/// <summary>
		/// Says QUIT and closes; does nothing when not connected (or the controller already
		/// dropped the connection to restart).
		/// </summary>
		public void Close()
		{
			TcpClient client = m_client;
			if (client == null)
			{
				return;
			}
			m_client = null;
			if (m_connected)
			{
				try
				{
					byte[] quit = Encoding.UTF8.GetBytes("QUIT\n");
					m_stream.Write(quit, 0, quit.Length);
				}
				catch (Exception)
				{
					// the connection is going anyway
				}
			}
			m_connected = false;
			client.Close();
			lock (m_replyLock)
			{
				Monitor.PulseAll(m_replyLock);
			}
		}

		/// <summary>
		/// The controller's host name; empty when it does not answer.
		/// </summary>
		public string Hostname
		{
			get
			{
				try
				{
					return Command("hostname", COMMAND_TIMEOUT_MS);
				}
				catch (Exception ex)
				{
					log.Info("sysman hostname: " + ex.Message);
					return "";
				}
			}
		}

		/// <summary>
		/// True when the update sources offer a newer kernel than the controller runs.
		/// </summary>
		public bool CheckForKernelUpdate()
		{
			return IsTrue(Command("kernelcheck", COMMAND_TIMEOUT_MS));
		}

		/// <summary>
		/// Points the controller's package sources at the given apt repository.
		/// </summary>
		public void UpdateSourcesList(string aptUrl)
		{
			if (string.IsNullOrEmpty(aptUrl) || aptUrl.IndexOfAny(new char[] { '\r', '\n' }) >= 0)
			{
				throw new ArgumentException("Invalid update location: " + aptUrl);
			}
			Command("sources " + aptUrl, COMMAND_TIMEOUT_MS);
		}

		/// <summary>
		/// Installs the new kernel; the controller then restarts and drops the connection.
		/// </summary>
		public void UpdateKernel()
		{
			Command("kernelupdate", UPDATE_TIMEOUT_MS);
		}

		/// <summary>
		/// Installs the packages the sources offer; true when the controller restarts to finish
		/// (it then drops the connection).
		/// </summary>
		public bool Update()
		{
			return IsTrue(Command("update", UPDATE_TIMEOUT_MS));
		}

		private static bool IsTrue(string value)
		{
			value = (value ?? "").Trim();
			return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Sends one command and waits for the line that ends it: returns the value of "OK value";
		/// throws InvalidOperationException with the message of "ERROR message", IOException when
		/// the connection is lost first, TimeoutException when nothing ends it in time.
		/// </summary>
		private string Command(string command, int timeoutMs)
		{
			lock (m_commandLock)
			{
				Stream stream = m_stream;
				if (!m_connected || stream == null)
				{
					throw new IOException("Not connected to the system manager.");
				}
				lock (m_replyLock)
				{
					m_reply = null;
				}
				byte[] bytes = Encoding.UTF8.GetBytes(command + "\n");
				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();

				DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
				lock (m_replyLock)
				{
					while (m_reply == null)
					{
						if (!m_connected)
						{
							throw new IOException("The system manager closed the connection.");
						}
						TimeSpan left = deadline - DateTime.UtcNow;
						if (left <= TimeSpan.Zero)
						{
							throw new TimeoutException("No answer from the system manager to " + command.Split(' ')[0]);
						}
						Monitor.Wait(m_replyLock, left);
					}
					string reply = m_reply;
					m_reply = null;
					if (reply.StartsWith("ERROR"))
					{
						throw new InvalidOperationException(reply.Substring(5).Trim());
					}
					return reply.Substring(2).Trim();
				}
			}
		}

		private static bool IsEndLine(string line)
		{
			return line == "OK" || line.StartsWith("OK ") || line == "ERROR" || line.StartsWith("ERROR ");
		}

		private void ReadLoop(object state)
		{
			Stream stream = (Stream)state;
			StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (IsEndLine(line))
					{
						lock (m_replyLock)
						{
							m_reply = line;
							Monitor.PulseAll(m_replyLock);
						}
					}
					else
					{
						SysmanFeedbackEventHandler handler = Feedback;
						if (handler != null)
						{
							try
							{
								handler(line + "\n");
							}
							catch (Exception ex)
							{
								// a subscriber's failure must not end the reading
								log.Error("sysman feedback handler failed", ex);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (m_connected)
				{
					log.Info("sysman connection lost: " + ex.Message);
				}
			}
			finally
			{
				if (m_stream == stream)
				{
					m_connected = false;
				}
				lock (m_replyLock)
				{
					Monitor.PulseAll(m_replyLock);
				}
			}
		}
	}
}
