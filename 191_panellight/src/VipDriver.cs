/*
 * Declares a parameterless, void-returning delegate type named MiscDelegate.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;

using Quasario;

using Quasario.Client;
using Quasario.Common;



namespace panel_light
{
    public delegate void MiscDelegate();
}
