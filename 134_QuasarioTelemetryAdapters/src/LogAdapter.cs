/*
 * Writes telemetry calls as log4net entries, giving a readable trace of sessions, views, events,
 * dealer details and crashes. Project and view entries carry the timestamps and elapsed times the
 * caller passes, while app session entries use the current local time. Navigation clicks, field
 * changes and project info updates record nothing.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Quasario.Telemetry.Adapters
{
    class LogAdapter : IAdapter
    {
        private ProjectData? _projectData;

        /// <summary>
        /// One logger for the class, named after the declaring type found by reflection and shared
        /// by every instance.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void BeginAppSession(string app)
        {
            log.InfoFormat("Beginning Session: {0}, {1}", app, DateTime.Now);
        }

        public void BeginProjectSession(ProjectData projectData, DateTime timestamp, TimeSpan elapsed)
        {
            // Only the project flags, location, versions and controller hash are logged; the user,
            // dealer and employee fields are not written.
            _projectData = projectData;
            log.InfoFormat("Beginning Project Session: {0} ({1})", timestamp, elapsed);
            log.InfoFormat("Virtual: {0}", projectData.Virtual);
            log.InfoFormat("Remote: {0}", projectData.Remote);
            log.InfoFormat("Project Location: {0}", projectData.ProjectLocation);
            log.InfoFormat("OS Version: {0}", projectData.OSVersion);
            log.InfoFormat("Client Version: {0}", projectData.ClientVersion);
            log.InfoFormat("Controller Hash: {0}", projectData.ControllerHash);
        }

        public void EndAppSession()
        {
            log.InfoFormat("Ending Session, {0}", DateTime.Now);
            _projectData = null;
        }

        public void EndProjectSession(DateTime timestamp, TimeSpan elapsed)
        {
            log.InfoFormat("Ending Project Session: {0} ({1})", timestamp, elapsed);
        }

        public void RecordEnterView(string typeName, DateTime timestamp)
        {
            log.InfoFormat("Entered: {0}, {1}", typeName, timestamp);
        }

        public void RecordEvent(string name)
        {
            log.InfoFormat(name);
        }

        public void RecordEvent(string name, int count)
        {
            log.InfoFormat("{0}: {1}", name, count);
        }

        public void RecordEvent(string name, Dictionary<string, string> data)
        {
            log.InfoFormat(name);

            // Each pair gets its own entry after the event name, so an event with three pairs
            // writes four lines.
            foreach (var pair in data)
            {
                log.InfoFormat("{0}: {1}", pair.Key, pair.Value);
            }
        }

        public void RecordFieldChange(Control control)
        {
        }

        public void RecordLeaveView(string typeName, DateTime timestamp, TimeSpan elapsed)
        {
            log.InfoFormat("Left: {0}, {1} ({2})", typeName, timestamp, elapsed);
        }

        public void RecordNavigationClick(string targetName, Control containingControl)
        {
        }

        public void UpdateDealerInfo(Dictionary<string, string> data)
        {
            foreach (var pair in data)
            {
                log.InfoFormat("Dealer {0}: {1}", pair.Key, pair.Value);
            }
        }

        public void UpdateProjectInfo(Dictionary<string, string> data)
        {
        }

        public void RecordCrash(Exception exception)
        {
            // Logged at error level together with the exception object, so log4net can include its
            // type and stack trace in the output.
            log.Error("Crash Detected", exception);
        }
    }
}
