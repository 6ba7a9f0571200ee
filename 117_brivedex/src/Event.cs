/*
 * Low-battery events counting up by one from LowBattery25 at 150, so LowBattery5 is 154.
 */
using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
    public enum Event
    {
        LowBattery25 = 150,
        LowBattery20,
        LowBattery15,
        LowBattery10,
        LowBattery5,
    }
}
