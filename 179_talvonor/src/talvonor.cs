using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Designer.Connections;

/*
 * Proxy to support control of a simple relay.
 */
namespace talvonor
{
    #region EnumerationDeclarations

    enum ControlConnection
    {
        /*  The connection to the actual relay. */
        RELAY = 1
    };

    enum Variable
    {
        /*  The set state of the relay (false = 0 = open, true = 1 = closed).*/
        RELAY_STATE = 1000
    }
    ;

    /// <summary>
    /// Settable options for the relay; the values are fixed indices, so keep them unchanged.
    /// </summary>
    enum Property
    {
        InvertProperty = 0,
        PulseTypeProperty = 1
    }

    #endregion

    #region DelegateDeclarations

    /// <summary>
    /// Callback with no arguments or result, used to refresh the control's display.
    /// </summary>
    public delegate void ControlUpdater();

    #endregion

}
