using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Timers;

namespace avswitch_ip_quasario
{
    /// <summary>
    /// Proxy binding id.
    /// </summary>
    enum ProxyConnection
    {
        /// <summary>
        /// Binding id for the switch's connection to the automation system.
        /// </summary>
        AVSWITCH = 5001
    }
}
