/*
 * Declares a parameterless display-update callback type and a four-state connection status.
 */
using Quasario.Client;
using System.Windows.Forms;

namespace Quasario.Common.Driver
{
    public delegate void UpdateDisplayHandler();

    public enum StatusType
    {
        /// <summary>
        /// Unknown is first, so it equals zero and is the default.
        /// </summary>
        Unknown,
        Online,
        Offline,
        Connecting
    }
}
