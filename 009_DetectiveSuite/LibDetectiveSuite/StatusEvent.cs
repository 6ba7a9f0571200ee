// Written for the detective suite from its callers: the status text a tool reports.
using System;

namespace LibDetectiveSuite
{
    /// <summary>
    /// Event args of <see cref="IDetectiveSuiteTool.UpdateStatus"/>: the text for the suite's
    /// status line, e.g. "Retrieving ZigBee information".
    /// </summary>
    public class StatusEvent : EventArgs
    {
        private string status_ = "";

        /// <summary>
        /// Readonly getter for the status text
        /// </summary>
        public string Status
        {
            get
            {
                return status_;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Status">the status text to show</param>
        public StatusEvent(string Status)
        {
            status_ = Status;
        }
    }
}
