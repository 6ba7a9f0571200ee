/*
 * Parameterless callback returning a string, visible only inside this assembly.
 */
using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
    internal delegate string GetPropertiesEventHandler();
}
