using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;

using Quasario;
using Quasario.Connections;
using Quasario.Device;
using Quasario.Enums;
using Quasario.Events;
using Quasario.HtmlHelper;
using Quasario.Integration;
using Quasario.Media;
using Quasario.Project;

using Quasario.Client;
using Quasario.Common;
using Quasario.Interfaces;

using Quasario.Controls;

using static panel_light.Globals;

namespace panel_light
{
    /// <summary>
    /// Parameterless callback with no return value, so any handler matching this delegate carries
    /// no arguments and reports nothing back to its caller.
    /// </summary>
    public delegate void MiscDelegate();
}
