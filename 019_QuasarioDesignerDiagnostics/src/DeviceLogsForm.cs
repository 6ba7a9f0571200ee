/*
 * Diagnostics window that opens the web page's "/logs" route titled "Device Logs" and keeps the
 * base form's size.
 */
namespace Quasario.Designer.Diagnostics
{
    public class DeviceLogsForm : DiagnosticsForm
    {
        public override string TargetRoute
        {
            get {
                return "/logs";
            }
        }

        public override string PageTitle
        {
            get {
                return "Device Logs";
            }
        }
    }
}
