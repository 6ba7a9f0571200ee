/*
 * Diagnostics window for the page's root route at a fixed 1200x640 size. Before the base
 * disconnect it saves the user preferences gathered by heartbeats, so the next connect sends them
 * back.
 */
using System.Drawing;
using System.Threading.Tasks;

namespace Quasario.Designer.Diagnostics
{
    public class ZigbeeHealthForm : DiagnosticsForm
    {
        public override string TargetRoute
        {
            get {
                return "/";
            }
        }

        public override string PageTitle
        {
            get {
                return "Zigbee Health";
            }
        }

        public override void SetSize()
        {
            Size = new Size(1200, 640);
        }

        public override Task Disconnect()
        {
            SaveStoredUserPrefs();
            return base.Disconnect();
        }
    }
}
