using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Quasario.Designer.Interfaces;
using Quasario.RemoteAccessService.Interfaces;
using Quasario.RemoteAccessService.Models;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.RemoteAccess
{
    public class DirectorRasServiceTests
    {
        [Fact]
        public void KeepAliveLogsAFailureOnlyWhenTheDirectorDoesNotAnswerResultOne()
        {
            using (var director = new DirectorStandIn())
            {
                var log = new RecordingLogger();

                // Ping is answered result="1": nothing is logged as a failure.
                var service = new DirectorRasService(new PlainTcpFactory(null), log) { KeepAliveTimeout = 10000 };
                service.SendKeepAlive(IPAddress.Loopback, director.Port);
                Assert.Empty(log.Failures);

                // The same keep-alive renamed on the wire to a request the Director does not know:
                // its reply carries result="0", which counts as no response.
                var renamed = new DirectorRasService(new PlainTcpFactory(text => text.Replace("name=\"Ping\"", "name=\"NoSuchRequest\"")), log)
                    { KeepAliveTimeout = 10000 };
                renamed.SendKeepAlive(IPAddress.Loopback, director.Port);
                Assert.Equal(new[] { "WARN RAS Director keep alive failure: No response" }, log.Failures);
            }
        }

        /// <summary>
        /// The Director stand-in speaks plain TCP (no TLS), so the secure connection is a plain one
        /// here; rewrite, when given, changes the text sent.
        /// </summary>
        private sealed class PlainTcpFactory : INetworkFactory, ITcpWrapper
        {
            private readonly Func<string, string> _rewrite;
            private TcpClient _client;

            public PlainTcpFactory(Func<string, string> rewrite)
            {
                _rewrite = rewrite;
            }

            public ITcpWrapper CreateTcpClient() => new PlainTcpFactory(_rewrite);

            public Stream Connect(IPAddress address, int port)
            {
                _client = new TcpClient();
                _client.Connect(address, port);
                return _client.GetStream();
            }

            public Stream ConnectSecure(IPAddress address, int port)
            {
                Stream stream = Connect(address, port);
                return _rewrite == null ? stream : new RewritingStream(stream, _rewrite);
            }

            public void Dispose() => _client?.Close();
        }

        private sealed class RewritingStream : Stream
        {
            private readonly Stream _inner;
            private readonly Func<string, string> _rewrite;

            public RewritingStream(Stream inner, Func<string, string> rewrite)
            {
                _inner = inner;
                _rewrite = rewrite;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(_rewrite(Encoding.UTF8.GetString(buffer, offset, count)));
                _inner.Write(bytes, 0, bytes.Length);
            }

            public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state) =>
                _inner.BeginRead(buffer, offset, count, callback, state);

            public override int EndRead(IAsyncResult asyncResult) => _inner.EndRead(asyncResult);
            public override int Read(byte[] buffer, int offset, int count) => _inner.Read(buffer, offset, count);
            public override bool CanRead => _inner.CanRead;
            public override bool CanSeek => false;
            public override bool CanWrite => _inner.CanWrite;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() => _inner.Flush();
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();

            protected override void Dispose(bool disposing)
            {
                if (disposing) _inner.Dispose();
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Keeps the warnings and errors logged, as "LEVEL message".
        /// </summary>
        private sealed class RecordingLogger : IConfiguredLogger
        {
            public List<string> Failures { get; } = new List<string>();

            private void Add(string level, object message) { lock (Failures) Failures.Add(level + " " + message); }

            public Type callingType => typeof(DirectorRasService);
            public bool IsDebugEnabled => true;
            public bool IsInfoEnabled => true;
            public bool IsWarnEnabled => true;
            public bool IsErrorEnabled => true;
            public bool IsFatalEnabled => true;
            public void Debug(object message) { }
            public void Info(object message) { }
            public void Warn(object message) => Add("WARN", message);
            public void Error(object message) => Add("ERROR", message);
            public void Fatal(object message) => Add("FATAL", message);
            public void Debug(object message, Exception t) { }
            public void Info(object message, Exception t) { }
            public void Warn(object message, Exception t) => Add("WARN", message + " " + t);
            public void Error(object message, Exception t) => Add("ERROR", message + " " + t);
            public void Fatal(object message, Exception t) => Add("FATAL", message + " " + t);
            public void DebugFormat(string format, params object[] args) { }
            public void InfoFormat(string format, params object[] args) { }
            public void WarnFormat(string format, params object[] args) => Add("WARN", string.Format(format, args));
            public void ErrorFormat(string format, params object[] args) => Add("ERROR", string.Format(format, args));
            public void FatalFormat(string format, params object[] args) => Add("FATAL", string.Format(format, args));
            public void DebugFormat(IFormatProvider provider, string format, params object[] args) { }
            public void InfoFormat(IFormatProvider provider, string format, params object[] args) { }
            public void WarnFormat(IFormatProvider provider, string format, params object[] args) => Add("WARN", string.Format(provider, format, args));
            public void ErrorFormat(IFormatProvider provider, string format, params object[] args) => Add("ERROR", string.Format(provider, format, args));
            public void FatalFormat(IFormatProvider provider, string format, params object[] args) => Add("FATAL", string.Format(provider, format, args));
            public LogLevel GetLevel() => LogLevel.Debug;
            public void SetLevel(LogLevel level) { }
            public void SetLevel(string level) { }
            public string getFile() => null;
            public void clearLog() { }
        }
    }
}
