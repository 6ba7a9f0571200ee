// Stand-in for Microsoft.Reporting.WinForms: a report viewer control and renderer; the viewer is a blank panel that draws no report, and it keeps its settings and its local report, whose subreports ask for their data when it refreshes.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public enum PageCountMode
    {
        Estimate,
        Actual
    }

    public class ReportViewer : Control
    {
        public ReportViewer()
        {
            BackColor = Color.White;
            LocalReport = new LocalReport();
        }

        public LocalReport LocalReport { get; private set; }
        public ProcessingMode ProcessingMode { get; set; }
        public DisplayMode DisplayMode { get; private set; }
        public PageCountMode PageCountMode { get; set; }
        public bool DocumentMapCollapsed { get; set; }
        public int DocumentMapWidth { get; set; }
        public bool PromptAreaCollapsed { get; set; }
        public bool ShowContextMenu { get; set; } = true;
        public bool ShowCredentialPrompts { get; set; } = true;
        public bool ShowDocumentMapButton { get; set; } = true;
        public bool ShowParameterPrompts { get; set; } = true;
        public bool ShowPromptAreaButton { get; set; } = true;
        public int WaitControlDisplayAfter { get; set; }

        /// <summary>
        /// Raised when the user asks the viewer's toolbar to refresh; this viewer has no toolbar,
        /// so it is never raised.
        /// </summary>
        public event CancelEventHandler ReportRefresh;

        /// <summary>Drops the local report, with its definitions, data sources, parameters and handlers.</summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
        }

        /// <summary>
        /// The local report is processed (its subreports ask for their data); nothing is drawn, the
        /// panel stays blank. As the viewer shows a processing error in its panel instead of
        /// throwing, a handler's exception ends the processing and is only traced.
        /// </summary>
        public void RefreshReport()
        {
            try
            {
                LocalReport.Process();
            }
            catch (Exception ex)
            {
                Trace.TraceError("An error occurred during local report processing: " + ex);
            }
            Invalidate();
        }

        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }
    }
}
