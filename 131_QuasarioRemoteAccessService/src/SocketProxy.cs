/*
 * Relays bytes in both directions between two streams, and each direction runs its own
 * read-write-reread loop on its own buffer. Start launches both loops. The end of a stream, a
 * closed side, a failed read or write, or the service's Stopped event calls Shutdown, which closes
 * both streams and so ends the other loop too.
 */
using Quasario.Designer.Interfaces;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Quasario.RemoteAccessService.Interfaces;

namespace Quasario.RemoteAccessService
{
  public class SocketProxy
  {
    private static readonly IConfiguredLogger _log = Quasario.Client.Logger.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private const int BUFFER_SIZE = 4096;

    private readonly IRasProxyService _service;
    private readonly string _description;

    private readonly Stream _sourceStream;
    private readonly Stream _targetStream;
    private readonly byte[] _sourceBuffer;
    private readonly byte[] _targetBuffer;

    public SocketProxy(IRasProxyService service, Stream sourceStream, Stream targetStream, string description)
    {
      _sourceBuffer = new byte[BUFFER_SIZE];
      _targetBuffer = new byte[BUFFER_SIZE];
      _sourceStream = sourceStream;
      _targetStream = targetStream;
      _service = service;
      _description = description;

      // This subscription ties the proxy's lifetime to the service, and Shutdown removes it again.
      _service.Stopped += OnServiceStopped;
    }

    public void Shutdown()
    {
      try
      {
        _service.Stopped -= OnServiceStopped;

        _sourceStream.Close();
        _targetStream.Close();
      }
      catch (Exception ex)
      {
        _log.Error($"Error shutting down socket communication: {ex}");
      }
    }

    public void Start()
    {
      BeginRead(_sourceStream, _sourceBuffer, _targetStream, _targetBuffer);
      BeginRead(_targetStream, _targetBuffer, _sourceStream, _sourceBuffer);
    }

    private void BeginRead(Stream source, byte[] sourceBuffer, Stream target, byte[] targetBuffer)
    {
      Array.Clear(sourceBuffer, 0, BUFFER_SIZE);
      // The continuation receives the read task whether it completed, faulted or was canceled.
      source.ReadAsync(sourceBuffer, 0, BUFFER_SIZE).ContinueWith(CreateReadHandler(source, sourceBuffer, target, targetBuffer));
    }

    public override string ToString()
    {
      return _description;
    }

    private void OnServiceStopped(IRasProxyService service) => Shutdown();

    private Action<Task<int>> CreateReadHandler(Stream source, byte[] sourceBuffer, Stream target, byte[] targetBuffer)
    {
      return task =>
      {
        try
        {
          if (!source.CanRead)
          {
            Shutdown();
            return;
          }
          // A faulted or canceled read throws here and lands in the catch, which shuts the proxy
          // down.
          int bytes = task.Result;

          if (bytes > 0)
          {
            if (target.CanWrite)
            {
              // The write finishes before the next read is issued, so the buffer is not
              // overwritten while its bytes are still being sent, and chunks stay in order.
              target.Write(sourceBuffer, 0, bytes);
              BeginRead(source, sourceBuffer, target, targetBuffer);
            }
            else
              Shutdown();
          }
          else
            Shutdown();
        }
        catch (Exception ex)
        {
          _log.Error($"Error processing data in socket proxy({this}): {ex}");
          Shutdown();
        }
      };
    }
  }
}
