/*
 * Answers SSDP discovery on one network adapter. It joins the SSDP multicast group on port 1900,
 * receives datagrams through a chain of asynchronous receives, and answers each M-SEARCH whose ST
 * or NT header equals its search term by sending a NOTIFY alive message to the group. Start and
 * Stop toggle an interlocked running flag. Each receive callback arms the next receive only while
 * that flag is set, so when Stop closes the socket the chain ends.
 */
using Quasario.Client;
using Quasario.Client.Network;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Quasario.RemoteAccessService
{
  public class SsdpSource
  {
    private static readonly IConfiguredLogger _log = Quasario.Client.Logger.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private readonly IRasAdapter _adapter;
    private readonly string _searchTerm;
    private readonly Lazy<byte[]> _lazyAliveNotifyMessage;
    private readonly string _description;

    /// <summary>
    /// This is held as an int, 1 when running and 0 when stopped, so that Interlocked.Exchange can
    /// flip it atomically.
    /// </summary>
    private int _isRunning;

    public Socket MultiCastSocket { get; private set; }
    public EndPoint ListenEndpoint { get; }
    public byte[] ReceiveBuffer { get; }

    public SsdpSource(IRasAdapter adapter, string searchTerm, Func<string> getUuid)
    {
      _adapter = adapter ?? throw new ArgumentNullException(nameof(adapter));
      if (_adapter.Status != AdapterStatus.Up)
      {
        throw new RasException($"Adapter not ready to broadcast ({_adapter.Status})");
      }
      _searchTerm = searchTerm ?? throw new ArgumentNullException(nameof(searchTerm));
      if (getUuid == null)
      {
        throw new ArgumentNullException(nameof(getUuid));
      }

      ReceiveBuffer = new byte[1024];
      ListenEndpoint = new IPEndPoint(IPAddress.Any, 0);
      // The message is built on first use, so getUuid is called once, when the first matching
      // search arrives.
      _lazyAliveNotifyMessage = new Lazy<byte[]>(() =>
      {
        return Encoding.UTF8.GetBytes($"NOTIFY * HTTP/1.1\r\nHost: {SSDP.MULTICAST_ADDRESS}:1900\r\nNTS: ssdp:alive\r\nST: {searchTerm}\r\nUSN: {searchTerm}:{getUuid()}\r\nCACHE-CONTROL: max-age=5000, no-cache=\"Ext\"\r\n");
      });
      _description = $"SSDP source {_searchTerm} on {_adapter.Address?.ToString() ?? "<no ip address>"}";
    }

    public void Start()
    {
      // Exchange returns the previous value, so only the first of several concurrent Start calls
      // creates the socket.
      if (Interlocked.Exchange(ref _isRunning, 1) == 1) // already running
        return;

      _log.DebugFormat("Starting {0}", _description);
      MultiCastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
      // Address reuse lets this socket share port 1900 with other SSDP listeners on the host.
      MultiCastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
      MultiCastSocket.Bind(new IPEndPoint(_adapter.Address, 1900));
      // Outgoing datagrams leave through this adapter, which is named by its interface index in
      // network byte order.
      MultiCastSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.HostToNetworkOrder((int)_adapter.Index));
      MultiCastSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(SSDP.MULTICAST_ADDRESS, _adapter.Address));
      Listen(ListenCallback);
    }

    public void Stop()
    {
      if (Interlocked.Exchange(ref _isRunning, 0) == 0) // already stopped
        return;

      _log.Debug("Stopping " + _description);

      try
      {
        MultiCastSocket.Close();
      }
      catch (Exception ex)
      {
        _log.Error($"Error stopping {_description}: {ex}");
      }
    }

    private void Listen(AsyncCallback listenCallback)
    {
      if (_isRunning == 0) // not running
        return;
      try
      {
        EndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);
        MultiCastSocket.BeginReceiveFrom(ReceiveBuffer, 0, ReceiveBuffer.Length, SocketFlags.None, ref endPoint, listenCallback, this);
      }
      catch (Exception ex)
      {
        _log.Error($"Error listening to {_description}: {ex}");
      }
    }

    private void ListenCallback(IAsyncResult result)
    {
      if (result.AsyncState is not SsdpSource state)
      {
        return;
      }

      try
      {
        EndPoint endPoint = state.ListenEndpoint;
        int bytes = state.MultiCastSocket.EndReceiveFrom(result, ref endPoint);

        if (bytes > 0)
        {
          string message = Encoding.UTF8.GetString(state.ReceiveBuffer, 0, bytes);
          // Get the first word of the message to determine its type.
          string messageType = Regex.Match(message, @"(?<type>[\w\W]+) \*").Groups["type"].Value;
          if (messageType == "M-SEARCH")
          {
            // Captures the value after "ST: " or "NT: " up to the end of the line, for example
            // "urn:x" from "\r\nST: urn:x\r\n". The header name must follow whitespace and be in
            // upper case.
            string st = Regex.Match(message, @"\s+(ST|NT)\: (?<ST>.?[^\r\n]+)").Groups["ST"].Value;

            if (!string.IsNullOrWhiteSpace(st) && st.Equals(_searchTerm, StringComparison.OrdinalIgnoreCase))
            {
              // If we are looking at an M-SEARCH and we can satisfy the ST, complete the search
              // by sending the NOTIFY alive message used to complete SSDP discovery.
              byte[] sendBuffer = _lazyAliveNotifyMessage.Value;
              state.MultiCastSocket.SendTo(sendBuffer, 0, sendBuffer.Length, SocketFlags.None, new IPEndPoint(SSDP.MULTICAST_ADDRESS, 1900));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // After Stop closes the socket, the pending receive fails here, but the flag is 0 by then,
        // so this expected error is not logged.
        if (_isRunning == 1) // no need to log on stop
          _log.Error($"Error reading socket for {_description}: {ex}");
      }
      finally
      {
        // Arming the next receive in finally keeps the source listening after a bad or failed
        // datagram, as long as it is still running.
        if (_isRunning == 1) // no need to keep listening on stop
          state.Listen(ListenCallback);
      }
    }
  }
}
