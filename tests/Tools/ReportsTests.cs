using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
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
                // The user's own ZigBee network: the HC-800's server on channel 20, with the CORE5 as a second access point.
                XElement project = XElement.Parse(director.Send("GetProject")).Element("project");
                XElement zserver = project.Element("zigbee").Element("zserver");
                zserver.Element("channel").Value = "20";
                zserver.Element("zaps").Add(XElement.Parse("<zap><deviceid>1037</deviceid><status>up</status><zapenabled>True</zapenabled><coordinator>False</coordinator></zap>"));
                Assert.Contains("result=\"1\"", director.Send("LoadProject", "project", project.ToString(SaveOptions.DisableFormatting)));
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
                        ((CheckBox)Field(page, "m_zigbeeinfoCheckBox")).Checked = true;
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

                        // The ZigBee Configuration subreport, as the controllers' drivers read the network: the server, running on its
                        // channel, and its access points under it.
                        Assert.Equal(new[] { "HC-800|0|False|20|Running|False", "CORE5|1036|True|||False", "HC-800|1036|True|||True" },
                            ((IEnumerable)Field(report, "m_zserverzapinfo")).Cast<object>().Select(r => string.Join("|",
                                new[] { "DeviceName", "ParentID", "IsZap", "Channel", "ZserverEnabled", "IsCoordinator" }.Select(n => (string)r.GetType().GetProperty(n).GetValue(r)))));

                        // The viewer asks for the subreports' data: the programming report lists the TV's command.
                        Assert.Contains("Ceiling Light: Set level to 50", ((System.Collections.ArrayList)Field(report, "m_programming")).Cast<object>()
                            .Select(c => (string)c.GetType().GetProperty("Description").GetValue(c)));

                        // The viewer's Refresh makes the report again: no parameter and no ZigBee row is repeated.
                        typeof(SystemReportForm).GetMethod("reportViewer1_ReportRefresh", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(report, new object[] { report, new System.ComponentModel.CancelEventArgs() });
                        Assert.Single(((List<ReportParameter>)Field(report, "m_paramList")).Where(p => p.Name == "ProjectName"));
                        Assert.Equal(3, ((IEnumerable)Field(report, "m_zserverzapinfo")).Cast<object>().Count());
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

        [Fact]
        public void ToolsReportsShowsTheEngravingOfEachKeypadOfARoomOnce()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // The user's own keypad, added to the Living Room as My Drivers adds it (its protocol device goes under the
                    // project), renamed, with an engraved button.
                    Room livingRoom = system.ItemManager.GetRoomsInItem(system.SystemRoot).Single(r => r.Name == "Living Room");
                    var protocol = (ProtocolDevice)system.ItemManager.AddDevice(livingRoom, system.ConfigDataManager.GetConfigInfoByFilename("keypad_proxy.c4i"));
                    Assert.True(Pump(() => protocol.Proxies.Count == 1, 5000), "the keypad's proxy is not bound to its protocol device");
                    ProxyDevice keypad = protocol.Proxies[0];
                    system.ItemManager.RenameItem(keypad, "Garage Door Keypad");
                    Assert.True(Pump(() => keypad.Name == "Garage Door Keypad", 5000), "the rename did not come back from the Director");
                    Engrave(director, keypad.ID.ToString(), "Open Door");

                    form.Show();
                    form.ExecuteCommand("Tools.Reports");
                    ReportsMainForm reports = Application.OpenForms.OfType<ReportsMainForm>().Single();
                    try
                    {
                        // Engraving > Keypad Engraving > Display Report.
                        PageButton<KeypadPropertiesControl>(reports, "KeypadEngravingNode", "displayReportButton").PerformClick();
                        using (GenerateReportForm report = Application.OpenForms.OfType<GenerateReportForm>().Single())
                        {
                            // Each keypad of a room once, with its room's place; the viewer asks for each one's buttons (subreport).
                            Assert.Equal(new[] { "Keypad|Main Building > Ground Floor > Kitchen", "Keypad Dimmer|Main Building > Ground Floor > Kitchen",
                                "Garage Door Keypad|Main Building > Ground Floor > Living Room" },
                                ((IEnumerable)Field(report, "keypads_")).Cast<object>().Select(k => k.GetType().GetProperty("Name").GetValue(k) + "|" + k.GetType().GetProperty("Location").GetValue(k)));
                            var viewer = (ReportViewer)Field(report, "reportViewer1");
                            var engravings = new List<string>();
                            viewer.LocalReport.SubreportProcessing += (sender, e) =>
                            {
                                if (e.Parameters[0].Values[0] == keypad.ID.ToString())
                                    engravings.AddRange(((IEnumerable<KeypadButton>)e.DataSources.Single().Value).Select(b => b.Engraving));
                            };
                            viewer.RefreshReport();
                            Assert.Equal(new[] { "Open Door" }, engravings);
                        }
                    }
                    finally
                    {
                        reports.Close();
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        [Fact]
        public void ReportsWithoutAConnectionWarnAndMakeNoSystemReport()
        {
            // Reports on their own: no Director is connected. Each warning is closed.
            Assert.False(C4System.Instance.Connected);
            int warnings = 0;
            var dismiss = new Timer { Interval = 100 };
            dismiss.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                warnings++;
                box.DialogResult = DialogResult.OK;
            };
            dismiss.Start();
            try
            {
                using (var reports = new ReportsMainForm())
                {
                    reports.Show();
                    Assert.Equal(1, warnings);
                    Assert.True(Pump(() => All(reports).OfType<SystemReportPropertiesControl>().Any(c => c.Visible), 5000));
                    var page = All(reports).OfType<SystemReportPropertiesControl>().Single();
                    ((Button)Field(page, "m_displayreportButton")).PerformClick();
                    Assert.Equal(2, warnings);
                    Assert.Empty(Application.OpenForms.OfType<SystemReportForm>());
                    reports.Close();
                }
            }
            finally
            {
                dismiss.Dispose();
            }
        }

        [Fact]
        public void ToolsReportsExportsTheEngravingOrderOfAnEngravedKeypad()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                // The user's own keypad in the Living Room, with an engraved button.
                string added = director.Send("AddItem", "parentid", "5", "type", "7", "name", "Hall Keypad", "c4i", "keypad_proxy.c4i");
                string keypad = System.Text.RegularExpressions.Regex.Match(added, "<id>(\\d+)</id>").Groups[1].Value;
                Engrave(director, keypad, "Welcome");
                string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "engraving-" + System.Guid.NewGuid().ToString("N") + ".xml");
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    form.Show();
                    form.ExecuteCommand("Tools.Reports");
                    ReportsMainForm reports = Application.OpenForms.OfType<ReportsMainForm>().Single();
                    try
                    {
                        // Engraving > Export Engraving Order: the keypad is listed and checked, so the order can be exported.
                        Button export = PageButton<KeypadEngravingOrderPropertiesControl>(reports, "ExportEngravingOrderNode", "exportDevicesButton");

                        // The save dialog is given the file's path.
                        var save = new Timer { Interval = 200 };
                        save.Tick += delegate
                        {
                            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.AcceptButton != null);
                            ComboBox name = dialog == null ? null : All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith("Engraving Order.xml"));
                            if (name == null) return;
                            save.Stop();
                            name.Text = file;
                            ((Button)dialog.AcceptButton).PerformClick();
                        };
                        save.Start();
                        export.PerformClick();
                        save.Dispose();
                        Assert.True(Pump(() => System.IO.File.Exists(file), 5000), "no engraving order was written");
                        string order = System.IO.File.ReadAllText(file);
                        Assert.Contains("Hall Keypad", order);
                        Assert.Contains("Welcome", order);
                    }
                    finally
                    {
                        reports.Close();
                        System.IO.File.Delete(file);
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        // The keypad's first button, engraved, as the keypad reports it to the Director.
        private static void Engrave(DirectorStandIn director, string keypad, string engraving)
        {
            Assert.Contains("result=\"1\"", director.Send("SendToDevice", "iddevice", keypad, "data",
                "<devicecommand><command>SET_PROPERTIES</command><params><param><name>properties</name><value type=\"XML\"><static><properties>"
                + "<FINISH>0</FINISH><ENGRAVING_ALIGNMENT>0</ENGRAVING_ALIGNMENT><TEXT_SIZE>0</TEXT_SIZE><BUTTON_LIST_INFO><KEYPAD_BUTTON_INFO>"
                + "<BUTTON_ID>0</BUTTON_ID><NAME>Lights On</NAME><ENGRAVING>" + engraving + "</ENGRAVING><SLOTS>1</SLOTS></KEYPAD_BUTTON_INFO></BUTTON_LIST_INFO>"
                + "</properties></static></value></param></params></devicecommand>"));
        }

        // The button of the page the node of the reports' tree shows, once it is enabled.
        private static Button PageButton<TPage>(ReportsMainForm reports, string node, string button) where TPage : Control
        {
            TreeView pages = All(reports).OfType<TreeView>().Single();
            pages.SelectedNode = pages.Nodes.Find(node, true).Single();
            Button found = null;
            Assert.True(Pump(() => (found = All(reports).OfType<TPage>().SingleOrDefault()?.Controls.Cast<Control>()
                .SelectMany(c => new[] { c }.Concat(All(c))).OfType<Button>().SingleOrDefault(b => b.Name == button)) != null && found.Enabled, 10000),
                button + " stays disabled");
            return found;
        }
    }
}
