/*
 * Renews every lease it sponsors for another five minutes whenever asked.
 */
using System;
using System.Runtime.Remoting.Lifetime;

namespace Quasario.RemoteAccessService
{
    public class StreamSponsor : ISponsor
    {
        public TimeSpan Renewal(ILease lease)
        {
            return TimeSpan.FromMinutes(5);
        }
    }
}
