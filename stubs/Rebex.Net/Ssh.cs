// Stand-in for Rebex.Net: a paid SSH/SCP client library; it has no SSH transport, so Connect always fails with SshException as an unreachable server does, and the session stays Disconnected.
using System;
using System.IO;
using System.Text;

namespace Rebex.Net
{
    public enum SshState
    {
        Disconnected,
        Authenticated
    }

    [Flags]
    public enum SshEncryptionAlgorithm
    {
        None = 0,
        Blowfish = 1
    }

    [Flags]
    public enum SshEncryptionMode
    {
        None = 0,
        Any = -1
    }

    public class SshException : Exception
    {
        public SshException(string message)
            : base(message)
        {
        }
    }

    public class SshParameters
    {
        public bool Compression { get; set; }
        public SshEncryptionAlgorithm EncryptionAlgorithms { get; set; }
        public SshEncryptionMode EncryptionModes { get; set; } = SshEncryptionMode.Any;
    }

    public class SshSession : IDisposable
    {
        public SshState State { get; private set; } = SshState.Disconnected;
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        /// <summary>Always throws SshException: this build has no SSH client.</summary>
        public void Connect(string serverName)
        {
            throw new SshException(string.Format("Cannot connect to '{0}': this build has no SSH client.", serverName));
        }

        /// <summary>Throws SshException, as on any session that is not connected.</summary>
        public void Authenticate(string userName, string password)
        {
            throw NotConnected();
        }

        /// <summary>Throws SshException, as on any session that is not connected.</summary>
        public SshChannel OpenSession()
        {
            throw NotConnected();
        }

        public void Disconnect()
        {
            State = SshState.Disconnected;
        }

        public void Dispose()
        {
            Disconnect();
        }

        internal static SshException NotConnected()
        {
            return new SshException("Not connected to the server.");
        }
    }

    /// <summary>A command channel of a session; none can be opened, since no session connects.</summary>
    public class SshChannel
    {
        private SshChannel()
        {
        }

        public void RequestExec(string command)
        {
            throw SshSession.NotConnected();
        }

        public int Receive(byte[] buffer, int offset, int count)
        {
            throw SshSession.NotConnected();
        }

        public void Close()
        {
        }
    }

    public class ScpSettings
    {
        public SshParameters SshParameters { get; } = new SshParameters();
    }

    public class Scp : IDisposable
    {
        private SshSession _session;

        public ScpSettings Settings { get; } = new ScpSettings();
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        /// <summary>Uses an authenticated session; throws SshException for any other.</summary>
        public void Bind(SshSession session)
        {
            if (session == null)
            {
                throw new ArgumentNullException(nameof(session));
            }

            if (session.State != SshState.Authenticated)
            {
                throw SshSession.NotConnected();
            }

            _session = session;
        }

        /// <summary>Throws SshException: no session is ever bound, so there is nothing to copy from.</summary>
        public long GetFile(string remotePath, Stream outputStream)
        {
            throw SshSession.NotConnected();
        }

        public void Disconnect()
        {
            _session = null;
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
