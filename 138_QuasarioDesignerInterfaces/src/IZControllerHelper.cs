/*
 * Enums for a Z-Wave controller's readiness and its security state.
 */
using System.Windows.Forms;

namespace Quasario.Designer.Interfaces
{
    public enum ZWaveControllerStatus
    {
        /// <summary>
        /// Zero is the enum default, so an unset status reads as unknown.
        /// </summary>
        unknown = 0,
        noHardware,
        notConnected,
        notResponding,
        configuring,
        updating,
        ready
    }

    public enum ZWaveSecurityStatus
    {
        none = 0,
        notSupported,
        configuring,
        secure,
        notSecure
    }
}
