/*
 * Callback receiving a Property and its value typed as object, which handlers must cast.
 */
using Quasario;
using Quasario.Common;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;


namespace brivedex
{
    public delegate void EventHandlerProperty(Property prop, object val);
}
