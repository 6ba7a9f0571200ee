/*
 * Exception type with the three usual constructors: none, a message, or a message plus an inner
 * exception.
 */
using System;

namespace Quasario.RemoteAccessService.Models
{
    public class RasException : Exception
    {
        public RasException()
        {
        }

        public RasException(string message)
            : base(message)
        {
        }

        public RasException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
