/*
 * Protocol base whose constructor forwards the one Control string as both control arguments of
 * ProtocolBase.
 */
using Quasario.Common;
using Quasario.Common.Driver;

namespace Quasario.Common.Driver
{
    public class ProxyProtocolBase : ProtocolBase
    {
        public ProxyProtocolBase(string DriverID, string Control)
            : base(DriverID, Control, Control)
        {
        }

    }
}
