using System.Collections.Generic;
using System.Linq;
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
                        ((Button)Field(page, "m_displayreportButton")).PerformClick();
                        SystemReportForm report = null;
                        Assert.True(Pump(() => (report = Application.OpenForms.OfType<SystemReportForm>().FirstOrDefault()) != null
                            && ((List<ReportParameter>)Field(report, "m_paramList")).Any(p => p.Name == "ProjectName"), 20000));
                        var parameters = (List<ReportParameter>)Field(report, "m_paramList");
                        Assert.Equal(C4System.Instance.SystemRoot.Name, parameters.First(p => p.Name == "ProjectName").Values[0]);
                        Assert.Equal("Project", C4System.Instance.SystemRoot.Name);
                        // The viewer asks for the subreports' data: the programming report lists the TV's command.
                        Assert.Contains("Ceiling Light: Set level to 50", ((System.Collections.ArrayList)Field(report, "m_programming")).Cast<object>()
                            .Select(c => (string)c.GetType().GetProperty("Description").GetValue(c)));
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
