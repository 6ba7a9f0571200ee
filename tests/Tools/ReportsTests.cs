using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Quasario.Client;
using Quasario.ComposerHE;
using Quasario.Reports;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Tools
{
    public class ReportsTests
    {
        [Fact]
        public void ToolsReportsMakesTheSystemReportOfTheDirectorsProject()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    form.Show();
                    form.ExecuteCommand("Tools.Reports");
                    ReportsMainForm reports = Application.OpenForms.OfType<ReportsMainForm>().Single();
                    try
                    {
                        // The System page is shown first; its Display Report button makes the report.
                        Assert.True(Pump(() => All(reports).OfType<SystemReportPropertiesControl>().Any(c => c.Visible), 5000));
                        var page = All(reports).OfType<SystemReportPropertiesControl>().Single();
                        ((CheckBox)Field(page, "m_systemdesignCheckBox")).Checked = true;
                        ((Button)Field(page, "m_displayreportButton")).PerformClick();
                        SystemReportForm report = null;
                        Assert.True(Pump(() => (report = Application.OpenForms.OfType<SystemReportForm>().FirstOrDefault()) != null
                            && ((List<ReportParameter>)Field(report, "m_paramList")).Any(p => p.Name == "ProjectName"), 20000));
                        var parameters = (List<ReportParameter>)Field(report, "m_paramList");
                        Assert.Equal(C4System.Instance.SystemRoot.Name, parameters.First(p => p.Name == "ProjectName").Values[0]);
                        Assert.Equal("Project", C4System.Instance.SystemRoot.Name);

                        // The System Design section, as the viewer asks for its subreport's data: each room's devices
                        // (proxies) with their protocol devices' driver files.
                        var args = new SubreportProcessingEventArgs("SystemDesignReport", null, null);
                        typeof(SystemReportForm).GetMethod("LocalReport_SubreportProcessing", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(report, new object[] { report, args });
                        var rows = ((IEnumerable)args.DataSources.Single(d => d.Name == "systemdesignclass").Value).Cast<object>()
                            .Select(r => string.Join("|", new[] { "Room", "Device", "Driver" }.Select(n => (string)r.GetType().GetProperty(n).GetValue(r))))
                            .ToList();
                        Assert.Contains("Kitchen|Thermostat|thermostat232enviracom.c4i", rows);
                        Assert.Contains("Kitchen|DIN Rail Dimmer|meltavia.c4i", rows);
                        report.Close();
                    }
                    finally
                    {
                        reports.Close();
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }
    }
}
