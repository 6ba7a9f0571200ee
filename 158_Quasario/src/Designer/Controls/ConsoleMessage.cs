// A page's console message as WebBrowserControl reports it.
namespace Quasario.Designer.Controls
{
    public class ConsoleMessage
    {
        public string Message { get; set; }

        /// <summary>The level name, e.g. "Error" or "Warning".</summary>
        public string Level { get; set; }

        public int LineNumber { get; set; }

        /// <summary>The script or page the message came from.</summary>
        public string Source { get; set; }
    }
}
