/*
 * Declares the operations each telemetry backend implements: app-level session start and end with
 * dealer details, project sessions around project data, and recording of navigation, field
 * changes, named events, view entry and exit, and crashes. Callers pass timestamps and elapsed
 * times, and each implementation chooses which of them it uses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quasario.Telemetry.Adapters
{
    internal interface IAdapter
    {
        void BeginAppSession(string app);
        void EndAppSession();
        void UpdateDealerInfo(Dictionary<string, string> data);

        void BeginProjectSession(ProjectData projectData, DateTime timestamp, TimeSpan elapsed);
        void EndProjectSession(DateTime timestamp, TimeSpan elapsed);
        void UpdateProjectInfo(Dictionary<string, string> data);

        void RecordNavigationClick(string targetName, Control containingControl);
        void RecordFieldChange(Control control);
        void RecordEvent(string name);
        void RecordEvent(string name, int count);
        void RecordEvent(string name, Dictionary<string, string> data);
        void RecordEnterView(string typeName, DateTime timestamp);
        void RecordLeaveView(string typeName, DateTime timestamp, TimeSpan elapsed);
        void RecordCrash(Exception exception);

    }
}
