/*
 * Sends a zero-terminated UTF-8 string over a stream and gathers the reply asynchronously in
 * 4096-byte chunks until a termination test accepts the latest chunk. Read starts the loop, and
 * each callback appends to Response and then either reads again or sets ReadCompleteEvent, so a
 * caller waits on the event and then checks WasSuccess and Response.
 */
using Quasario.Designer.Interfaces;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Quasario.RemoteAccessService
{
  public class SocketEventState
  {
    private static readonly IConfiguredLogger _log = Quasario.Client.Logger.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private readonly Func<string, bool> _terminationPredicate;
    private const int BUFFER_SIZE = 4096;

    public byte[] Buffer { get; }
    public Stream Stream { get; }
    public ManualResetEvent ReadCompleteEvent { get; }
    public string Response { get; set; }
    public bool WasSuccess { get; set; }

    public SocketEventState(Stream stream, Func<string, bool> terminationPredicate = null)
    {
      // By default a reply ends when a chunk ends with the same terminator that Write appends.
      terminationPredicate ??= (response => response.EndsWith("\0"));
      _terminationPredicate = terminationPredicate;
      Stream = stream;
      Buffer = new byte[BUFFER_SIZE];
      ReadCompleteEvent = new ManualResetEvent(false);
      Response = string.Empty;
    }

    public void Write(string data)
    {
      byte[] bytes = Encoding.UTF8.GetBytes(data + "\0");
      Stream.Write(bytes, 0, bytes.Length);
    }

    public void Read()
    {
      Array.Clear(Buffer, 0, BUFFER_SIZE);
      Stream.BeginRead(Buffer, 0, BUFFER_SIZE, HandleData, this);
    }

    private void HandleData(IAsyncResult result)
    {
      // AsyncState is this same instance, passed in by Read, so eventState and the fields set
      // below refer to one object.
      SocketEventState eventState = (SocketEventState)result.AsyncState;
      try
      {
        if (!eventState.Stream.CanRead)
        {
          WasSuccess = false;
          ReadCompleteEvent.Set();
          return;
        }
        int bytesRead = eventState.Stream.EndRead(result);
        // A zero-byte read releases waiters with WasSuccess set to false, and so does an
        // exception.
        if (bytesRead > 0)
        {
          string text = Encoding.UTF8.GetString(eventState.Buffer, 0, bytesRead);
          Response += text;
          // Only the newest chunk is tested, not the whole Response: a reply "ok\0" that arrives
          // in one chunk ends at once, while "o" followed by "k\0" reads once more and then ends.
          if (_terminationPredicate(text))
          {
            // This strips every terminator, so Response holds "ok" for that reply.
            Response = Response.Replace("\0", string.Empty);
            WasSuccess = true;
            ReadCompleteEvent.Set();
          }
          else
          {
            Read();
          }
        }
        else
        {
          WasSuccess = false;
          ReadCompleteEvent.Set();
        }
      }
      catch (Exception ex)
      {
        _log.Error($"Error reading data: {ex}");
        WasSuccess = false;
        ReadCompleteEvent.Set();
      }
    }
  }
}
