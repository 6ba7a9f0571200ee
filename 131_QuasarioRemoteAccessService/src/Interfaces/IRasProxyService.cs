/*
 * Declares a service that can start and stop and raises Stopped with itself as argument.
 */
using System;

namespace Quasario.RemoteAccessService.Interfaces
{
    public interface IRasProxyService
    {
        event Action<IRasProxyService> Stopped;

        void Start();

        void Stop();
    }
}
