/*
 * Exception that carries only a message, passed straight to the base Exception.
 */
using System;

namespace Quasario.RemoteAccessService.Models
{
    public class CloudServicesException : Exception
    {
        public CloudServicesException(string message) : base(message)
        {
        }
    }
}
