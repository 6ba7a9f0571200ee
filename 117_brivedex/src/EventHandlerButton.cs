using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
    //    *******************************************************************
    //    Emitted when a button is pressed
    //
    //      Params - ButtonName
    //  
    public delegate void EventHandlerButton(string data);
}
