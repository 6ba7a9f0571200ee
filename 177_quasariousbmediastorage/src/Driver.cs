using Quasario.Common;
using Quasario.Common.Driver;

namespace quasario_usb_mediastorage
{
    /// <summary>
    /// Inherits all behavior from ExternalStorageBase and declares only a constructor.
    /// </summary>
    public class Driver : ExternalStorageBase
    {
        /// <summary>
        /// Passes two fixed strings, an identifier and the driver name, to the base.
        /// </summary>
        public Driver() : base("100056", "quasario_usb_mediastorage") { }
    }
}
