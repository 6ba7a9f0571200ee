using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Quasario.Client.Network;

namespace Quasario.RemoteAccessService.Interfaces
{
    /// <summary>
    /// Interface for RAS adapters
    /// </summary>
    public interface IRasAdapter : IDisposable
    {
        /// <summary>
        /// Whether the adapter is available, bound, or unbound
        /// </summary>
        AdapterStatus Status { get; }

        /// <summary>
        /// Ports that failed to bind
        /// </summary>
        List<int> FailedBindingPorts { get; }

        /// <summary>
        /// The IP Address of this adapter
        /// </summary>
        IPAddress Address { get; }

        /// <summary>
        /// The index of the adapter
        /// </summary>
        uint Index { get; }

        /// <summary>
        /// Does initial setup
        /// </summary>
        Task InitializeAsync();
    }
}
