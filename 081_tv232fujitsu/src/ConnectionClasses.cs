// Missing code, written from its caller (Driver's constructor): the connection type its two
// serial connections are made with, the proxy binding and the RS-232 control connection.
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
