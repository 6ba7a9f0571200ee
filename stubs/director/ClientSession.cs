// Stand-in for the Director: one connected client; reads NUL-terminated c4soap messages and writes replies and events.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Quasario.DirectorStub
{
  internal sealed class ClientSession
  {
    private const int SEND_TIMEOUT_MS = 5000;

    private readonly TcpClient _client;
    private readonly NetworkStream _stream;
    private readonly DirectorServer _server;
    private readonly object _sendLock = new object();
    private bool _closed;

    public ClientSession(TcpClient client, DirectorServer server)
    {
      _client = client;
      // A client that stops reading is dropped instead of holding up the others.
      _client.SendTimeout = SEND_TIMEOUT_MS;
      _stream = client.GetStream();
      _server = server;
    }

    public void Start()
    {
      new Thread(Run) { IsBackground = true, Name = "c4soap session" }.Start();
    }

    private void Run()
    {
      var buffer = new byte[8192];
      var pending = new MemoryStream();
      try
      {
        int count;
        while ((count = _stream.Read(buffer, 0, buffer.Length)) > 0)
        {
          // Split on the NUL byte before decoding: UTF-8 never uses 0 inside a character.
          int start = 0;
          for (int i = 0; i < count; i++)
          {
            if (buffer[i] != 0)
            {
              continue;
            }
            pending.Write(buffer, start, i - start);
            string message = Encoding.UTF8.GetString(pending.GetBuffer(), 0, (int)pending.Length);
            pending.SetLength(0);
            start = i + 1;
            if (message.Trim().Length > 0)
            {
              _server.Handle(this, message);
            }
          }
          pending.Write(buffer, start, count - start);
        }
      }
      catch (IOException)
      {
      }
      catch (ObjectDisposedException)
      {
      }
      finally
      {
        Close();
      }
    }

    /// <summary>
    /// Writes one message and its NUL terminator. A failed write closes the session.
    /// </summary>
    public void Send(string message)
    {
      byte[] bytes = Encoding.UTF8.GetBytes(message + "\0");
      lock (_sendLock)
      {
        if (_closed)
        {
          return;
        }
        try
        {
          _stream.Write(bytes, 0, bytes.Length);
          return;
        }
        catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
        {
        }
      }
      Close();
    }

    private void Close()
    {
      lock (_sendLock)
      {
        if (_closed)
        {
          return;
        }
        _closed = true;
      }
      _server.Remove(this);
      _client.Close();
    }
  }
}
