/*
 * Immutable event data pairing a message string with a RemoteStatus, both set only in the
 * constructor.
 */
using System;
using Quasario.Client;

namespace Quasario.RemoteAccessService.Models
{
    public class RasMessageEventArgs : EventArgs
    {
        public RasMessageEventArgs(string message, RemoteStatus status)
        {
            Message = message;
            Status = status;
        }

        public string Message { get; }
        public RemoteStatus Status { get; }
    }
}
