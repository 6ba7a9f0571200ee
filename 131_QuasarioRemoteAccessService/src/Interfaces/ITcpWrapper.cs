using System;
using System.IO;
using System.Net;

namespace Quasario.RemoteAccessService.Interfaces
{
    /// <summary>
    /// Each call yields a stream; disposing the wrapper is expected to release connections it
    /// opened.
    /// </summary>
    public interface ITcpWrapper : IDisposable
    {
        /// <summary>
        /// Connect without SSL over standard TCP/IP connection
        /// </summary>
        Stream Connect(IPAddress address, Int32 port);
        /// <summary>
        /// Connect with a secure connection using SSL
        /// </summary>
        Stream ConnectSecure(IPAddress address, Int32 port);
    }
}
