using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// A request the Director answered with result="0", or that got no answer.
	/// </summary>
	public class C4SoapException : Exception
	{
		public C4SoapException(string message) : base(message)
		{
		}

		public C4SoapException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	/// <summary>
	/// One param of a c4soap request. An XML param's value is XML put in as child elements.
	/// </summary>
	internal class C4SoapParam
	{
		internal readonly string Name;
		internal readonly string Type;
		internal readonly string Value;

		internal C4SoapParam(string name, string type, string value)
		{
			Name = name;
			Type = type;
			Value = value ?? "";
		}

		internal static C4SoapParam String(string name, string value)
		{
			return new C4SoapParam(name, "STRING", value);
		}

		internal static C4SoapParam Int(string name, int value)
		{
			return new C4SoapParam(name, "INT", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		internal static C4SoapParam Xml(string name, string xml)
		{
			return new C4SoapParam(name, "XML", xml);
		}
	}

	/// <summary>
	/// The TCP connection to the Director (stubs/director/PROTOCOL.md): each message either way is
	/// one XML element and a NUL byte. Requests carry a seq number and wait for the reply with
	/// the same seq; messages with event="1" go to EventReceived. A reader thread reads all
	/// messages; EventReceived and Disconnected are raised on it.
	/// </summary>
	internal class C4SoapConnection
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		internal const int DEFAULT_TIMEOUT_MS = 30000;
		private const int CONNECT_TIMEOUT_MS = 10000;

		private class PendingRequest
		{
			internal readonly ManualResetEvent Done = new ManualResetEvent(false);
			internal XmlElement Reply;
		}

		private readonly object m_sendLock = new object();
		private readonly object m_pendingLock = new object();
		private readonly Dictionary<int, PendingRequest> m_pending = new Dictionary<int, PendingRequest>();
		// Posted requests, with what to do with a successful reply (null: nothing).
		private readonly Dictionary<int, Action<XmlElement>> m_posted = new Dictionary<int, Action<XmlElement>>();
		private TcpClient m_client;
		private NetworkStream m_stream;
		private Thread m_reader;
		private int m_seq;
		private volatile bool m_connected;

		/// <summary>
		/// An event message (the c4soap element) arrived; raised on the reader thread.
		/// </summary>
		internal event Action<XmlElement> EventReceived;

		/// <summary>
		/// The connection was lost or closed; raised once, on the reader thread.
		/// </summary>
		internal event Action Disconnected;

		internal string Host { get; private set; }
		internal int Port { get; private set; }

		internal bool Connected
		{
			get { return m_connected; }
		}

		/// <summary>
		/// Opens the connection and starts reading; throws SocketException or TimeoutException
		/// when the Director cannot be reached.
		/// </summary>
		internal void Connect(string host, int port)
		{
			TcpClient client = new TcpClient();
			IAsyncResult result = client.BeginConnect(host, port, null, null);
			if (!result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT_MS))
			{
				client.Close();
				throw new TimeoutException(string.Format("No answer from {0}:{1}", host, port));
			}
			client.EndConnect(result);
			client.NoDelay = true;

			Host = host;
			Port = port;
			m_client = client;
			m_stream = client.GetStream();
			m_connected = true;
			m_reader = new Thread(ReadLoop);
			m_reader.IsBackground = true;
			m_reader.Name = "c4soap reader";
			m_reader.Start();
		}

		internal void Close()
		{
			TcpClient client = m_client;
			if (client != null)
			{
				client.Close();
			}
			if (m_reader != null && m_reader != Thread.CurrentThread)
			{
				m_reader.Join(2000);
			}
			OnLost();
		}

		/// <summary>
		/// Sends a request and returns the reply's c4soap element. Throws C4SoapException when
		/// the Director answers result="0" (with its error text), when there is no reply within
		/// the timeout, or when the connection is lost.
		/// </summary>
		internal XmlElement Request(string name, params C4SoapParam[] parameters)
		{
			return Request(DEFAULT_TIMEOUT_MS, name, parameters);
		}

		internal XmlElement Request(int timeoutMs, string name, params C4SoapParam[] parameters)
		{
			if (!m_connected)
			{
				throw new C4SoapException("Not connected to the Director");
			}
			int seq = Interlocked.Increment(ref m_seq);
			PendingRequest pending = new PendingRequest();
			lock (m_pendingLock)
			{
				m_pending[seq] = pending;
			}
			try
			{
				Send(BuildRequest(name, seq, parameters));
				if (!pending.Done.WaitOne(timeoutMs))
				{
					throw new C4SoapException(string.Format("The Director did not answer {0} in time", name));
				}
				XmlElement reply = pending.Reply;
				if (reply == null)
				{
					throw new C4SoapException(string.Format("The connection to the Director was lost during {0}", name));
				}
				if (reply.GetAttribute("result") != "1")
				{
					XmlElement error = reply["error"];
					throw new C4SoapException(string.Format("{0} failed: {1}", name, error != null ? error.InnerText : "no reason given"));
				}
				return reply;
			}
			finally
			{
				lock (m_pendingLock)
				{
					m_pending.Remove(seq);
				}
				pending.Done.Close();
			}
		}

		/// <summary>
		/// Sends a request without waiting for its reply; the reply is dropped when it comes.
		/// A failed reply is logged.
		/// </summary>
		internal void Post(string name, params C4SoapParam[] parameters)
		{
			Post(null, name, parameters);
		}

		/// <summary>
		/// Sends a request without waiting for its reply; a successful reply goes to replied (on
		/// the reader thread) when it comes, a failed one is logged.
		/// </summary>
		internal void Post(Action<XmlElement> replied, string name, params C4SoapParam[] parameters)
		{
			if (!m_connected)
			{
				throw new C4SoapException("Not connected to the Director");
			}
			int seq = Interlocked.Increment(ref m_seq);
			lock (m_pendingLock)
			{
				m_posted.Add(seq, replied);
			}
			Send(BuildRequest(name, seq, parameters));
		}

		private static string BuildRequest(string name, int seq, C4SoapParam[] parameters)
		{
			StringBuilder text = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			using (XmlWriter writer = XmlWriter.Create(text, settings))
			{
				writer.WriteStartElement("c4soap");
				writer.WriteAttributeString("name", name);
				writer.WriteAttributeString("session", "0");
				writer.WriteAttributeString("operation", "RWX");
				writer.WriteAttributeString("category", "composer");
				writer.WriteAttributeString("async", "false");
				writer.WriteAttributeString("seq", seq.ToString(System.Globalization.CultureInfo.InvariantCulture));
				if (parameters != null)
				{
					foreach (C4SoapParam param in parameters)
					{
						writer.WriteStartElement("param");
						writer.WriteAttributeString("name", param.Name);
						writer.WriteAttributeString("type", param.Type);
						if (param.Type == "XML")
						{
							writer.WriteRaw(param.Value);
						}
						else
						{
							writer.WriteString(param.Value);
						}
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		private void Send(string message)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(message + "\0");
			lock (m_sendLock)
			{
				try
				{
					m_stream.Write(bytes, 0, bytes.Length);
				}
				catch (Exception ex)
				{
					if (ex is IOException || ex is ObjectDisposedException || ex is SocketException || ex is NullReferenceException)
					{
						throw new C4SoapException("Unable to send to the Director", ex);
					}
					throw;
				}
			}
		}

		private void ReadLoop()
		{
			byte[] buffer = new byte[16384];
			MemoryStream message = new MemoryStream();
			try
			{
				int count;
				while ((count = m_stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					int start = 0;
					for (int i = 0; i < count; i++)
					{
						if (buffer[i] != 0)
						{
							continue;
						}
						message.Write(buffer, start, i - start);
						start = i + 1;
						string text = Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length);
						message.SetLength(0);
						if (text.Trim().Length > 0)
						{
							Dispatch(text);
						}
					}
					message.Write(buffer, start, count - start);
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			catch (SocketException)
			{
			}
			catch (Exception ex)
			{
				log.Error("The c4soap reader stopped", ex);
			}
			finally
			{
				OnLost();
			}
		}

		private void Dispatch(string text)
		{
			XmlElement element;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(text);
				element = doc.DocumentElement;
			}
			catch (XmlException ex)
			{
				log.Error("Unreadable message from the Director: " + text, ex);
				return;
			}

			if (element.GetAttribute("event") == "1")
			{
				Action<XmlElement> handler = EventReceived;
				if (handler != null)
				{
					try
					{
						handler(element);
					}
					catch (Exception ex)
					{
						log.Error("Error handling the Director event " + element.GetAttribute("name"), ex);
					}
				}
				return;
			}

			int seq;
			if (int.TryParse(element.GetAttribute("seq"), out seq))
			{
				Action<XmlElement> replied;
				bool posted;
				lock (m_pendingLock)
				{
					PendingRequest pending;
					if (m_pending.TryGetValue(seq, out pending))
					{
						pending.Reply = element;
						pending.Done.Set();
						return;
					}
					posted = m_posted.TryGetValue(seq, out replied);
					m_posted.Remove(seq);
				}
				if (posted)
				{
					if (element.GetAttribute("result") != "1")
					{
						log.ErrorFormat("The Director failed {0}: {1}", element.GetAttribute("name"), element.InnerText);
					}
					else if (replied != null)
					{
						try
						{
							replied(element);
						}
						catch (Exception ex)
						{
							log.Error("Error handling the reply to " + element.GetAttribute("name"), ex);
						}
					}
					return;
				}
			}
			log.DebugFormat("Unexpected message from the Director: {0}", text);
		}

		private void OnLost()
		{
			lock (m_pendingLock)
			{
				if (!m_connected)
				{
					return;
				}
				m_connected = false;
				// Waiting requests see a null reply: the connection was lost.
				foreach (PendingRequest pending in m_pending.Values)
				{
					pending.Done.Set();
				}
			}
			if (m_client != null)
			{
				m_client.Close();
			}
			Action handler = Disconnected;
			if (handler != null)
			{
				handler();
			}
		}
	}
}
