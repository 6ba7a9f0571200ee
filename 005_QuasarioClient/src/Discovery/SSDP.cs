using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// A controller that answered a search or announced itself: its unique id and address.
	/// </summary>
	public delegate void NewControllerEventHandler(string uuid, string ipAddress);

	/// <summary>
	/// An SSDP message as it arrived, and who sent it.
	/// </summary>
	public delegate void RawDataReceivedEventHandler(string rawData, IPEndPoint from);

	/// <summary>
	/// Finds Directors with SSDP (HTTP over UDP, port 1900). This build listens on the SSDP port
	/// of this computer (127.0.0.1:1900, shared with other listeners; another free port when it
	/// cannot be had) and sends its searches there only. The messages that arrive are read on a
	/// worker thread; each Director's answer or announcement (ST or NT "c4:director", USN
	/// "c4:director:UUID" or "uuid:UUID[::...]") raises NewController there with the sender's address.
	/// </summary>
	public static class SSDP
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// SSDP's multicast group.
		/// </summary>
		public static readonly IPAddress MULTICAST_ADDRESS = IPAddress.Parse("239.255.255.250");

		public const int SSDP_PORT = 1900;

		private static readonly object s_lock = new object();
		private static UdpClient s_client;

		public static event NewControllerEventHandler NewController;
		public static event RawDataReceivedEventHandler RawSSDPDataReceived;

		/// <summary>
		/// Where the searches go: the SSDP port of this computer.
		/// </summary>
		private static IPEndPoint SearchTarget
		{
			get { return new IPEndPoint(IPAddress.Loopback, SSDP_PORT); }
		}

		/// <summary>
		/// Opens the socket and starts reading; a second call does nothing.
		/// </summary>
		public static void Start()
		{
			lock (s_lock)
			{
				if (s_client != null)
				{
					return;
				}
				try
				{
					UdpClient client = Open(SSDP_PORT) ?? Open(0);
					s_client = client;
					client.BeginReceive(OnReceive, client);
				}
				catch (SocketException ex)
				{
					log.Warn("Unable to open the SSDP socket", ex);
				}
			}
		}

		private static UdpClient Open(int port)
		{
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			try
			{
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
			}
			catch (SocketException ex)
			{
				socket.Close();
				if (port == 0)
				{
					throw;
				}
				log.Debug("SSDP port " + port + " is taken: " + ex.Message);
				return null;
			}
			UdpClient client = new UdpClient();
			client.Client = socket;
			return client;
		}

		/// <summary>
		/// Closes the socket.
		/// </summary>
		public static void Stop()
		{
			lock (s_lock)
			{
				if (s_client != null)
				{
					s_client.Close();
					s_client = null;
				}
			}
		}

		/// <summary>
		/// Sends a search for Directors (ST DiscoveryManager.ControllerST()).
		/// </summary>
		public static void SearchForControllers()
		{
			SendRawData(string.Format("M-SEARCH * HTTP/1.1\r\nHOST: {0}:{1}\r\nMAN: \"ssdp:discover\"\r\nMX: 3\r\nST: {2}\r\n\r\n", MULTICAST_ADDRESS, SSDP_PORT, DiscoveryManager.ControllerST()));
		}

		/// <summary>
		/// Sends an SSDP message as it is; starts the socket first when needed.
		/// </summary>
		public static void SendRawData(string data)
		{
			Start();
			UdpClient client;
			lock (s_lock)
			{
				client = s_client;
			}
			if (client == null || string.IsNullOrEmpty(data))
			{
				return;
			}
			try
			{
				byte[] bytes = Encoding.UTF8.GetBytes(data);
				client.Send(bytes, bytes.Length, SearchTarget);
			}
			catch (Exception ex)
			{
				log.Warn("Unable to send an SSDP message", ex);
			}
		}

		private static void OnReceive(IAsyncResult result)
		{
			UdpClient client = (UdpClient)result.AsyncState;
			IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
			byte[] bytes;
			try
			{
				bytes = client.EndReceive(result, ref from);
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			catch (SocketException ex)
			{
				// A search that reached no SSDP responder comes back as "connection reset".
				log.Debug("SSDP receive: " + ex.Message);
				bytes = null;
			}
			if (bytes != null)
			{
				Handle(Encoding.UTF8.GetString(bytes), from);
			}
			lock (s_lock)
			{
				if (s_client != client)
				{
					return;
				}
			}
			try
			{
				client.BeginReceive(OnReceive, client);
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private static void Handle(string text, IPEndPoint from)
		{
			try
			{
				RawDataReceivedEventHandler raw = RawSSDPDataReceived;
				if (raw != null)
				{
					raw(text, from);
				}
				string st = Header(text, "ST") ?? Header(text, "NT");
				string usn = Header(text, "USN");
				if (st == null || usn == null || !st.Equals(DiscoveryManager.ControllerST(), StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
				// USN: c4:director:ID, or uuid:ID[::ST]
				string uuid = usn;
				if (uuid.StartsWith(st + ":", StringComparison.OrdinalIgnoreCase))
				{
					uuid = uuid.Substring(st.Length + 1);
				}
				else if (uuid.StartsWith("uuid:", StringComparison.OrdinalIgnoreCase))
				{
					uuid = uuid.Substring(5);
				}
				int end = uuid.IndexOf("::", StringComparison.Ordinal);
				if (end >= 0)
				{
					uuid = uuid.Substring(0, end);
				}
				NewControllerEventHandler handler = NewController;
				if (handler != null)
				{
					handler(uuid, from.Address.ToString());
				}
			}
			catch (Exception ex)
			{
				log.Error("Error handling an SSDP message", ex);
			}
		}

		private static string Header(string text, string name)
		{
			foreach (string line in text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
			{
				int colon = line.IndexOf(':');
				if (colon > 0 && line.Substring(0, colon).Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
				{
					return line.Substring(colon + 1).Trim();
				}
			}
			return null;
		}
	}

	/// <summary>
	/// SDDP, the device discovery protocol. The Director listens for SDDP announcements and
	/// keeps the discovered devices (DiscoveryManager); the program opens no SDDP socket of its
	/// own, so stopping leaves nothing open.
	/// </summary>
	public static class SDDP
	{
		public static void Stop()
		{
		}
	}
}
