// The connection type the Driver's constructor makes its two serial connections with, the proxy
// binding and the RS-232 control connection.
using Quasario.Common;

namespace tv_232_fujitsu
{
    internal static class ProxyConnectionClass
    {
        public const ConnectionType SERIAL = ConnectionType.Proxy;
    }

    internal static class ControlConnectionClass
    {
        public const ConnectionType SERIAL = ConnectionType.Control;
    }
}
