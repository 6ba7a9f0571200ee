/*
 * Builds an upgrade-readiness report for the open project on a background worker, saves it as a
 * PDF in the reports folder, and then replaces the panel's scanning control with result controls.
 * The Shown handler shows the scanning control and starts the worker. DoWork reads the restriction
 * results, works out the primary controller's status and the upgrade path text, and finds driver
 * updates. It groups the restriction results into message lists held in fields, sets the report
 * parameters and renders the report. SubreportProcessing hands those same fields to the subreports
 * during rendering. RunWorkerCompleted treats a null Result as success and any string as error
 * text, then picks which controls to show; the buttons and Escape set DialogResult and close the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Quasario.Broker;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Quasario.Designer.Interfaces;
using Quasario.Reports;

using Microsoft.Reporting.WinForms;

using Newtonsoft.Json.Linq;

namespace Quasario.Reports
{
    public partial class UpgradeReportForm : SizeManagedForm
    {
        /// <summary>
        /// Used by bgWrkr_RunWorkerCompleted to log the error text that DoWork put into e.Result.
        /// </summary>
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Goes into the UpgradePathInstructions parameter when the primary controller got the
        /// green value 2, both on 2.10 and on 2.9 or lower.
        /// </summary>
        private static string AllowedControllerBelow210Instructions = "3.0 Upgrade Path:" + Environment.NewLine +
        "Step 1 - Upgrade your project to Quasario OS 2.9.1 (Required to properly migrate)." + Environment.NewLine +
        "Step 2 - Upgrade your project to Quasario OS 2.10 (Required to properly migrate)." + Environment.NewLine +
        "Step 3 - Re-run Tools->Update Manager to run the Upgrade Assistant and correct any issues that are identified." + Environment.NewLine +
        "Step 4 - Upgrade to Quasario OS 3." + Environment.NewLine;

        /// <summary>
        /// Goes into the UpgradePathInstructions parameter when the primary controller got value 0
        /// or 1: forbidden, end of support, or secondary-only.
        /// </summary>
        private static string NotAllowedControllerInstructions = "3.0 Upgrade Path:" + Environment.NewLine +
        "Step 1 - Migrate your controller, using the Controller Migration Wizard (Tools->Wizards->Controller Migration) to an EA-1/3/5 model of controller." + Environment.NewLine +
        "Step 2 - Upgrade your project to latest Quasario OS 2.10." + Environment.NewLine +
        "Step 3 - Re-run Tools->Update Manager to run the Upgrade Assistant and correct any issues that are identified." + Environment.NewLine +
        "Step 4 - Upgrade to Quasario OS 3." + Environment.NewLine;

        public UpgradeReportForm()
        {
            // The designer code wires Shown, KeyUp, FormClosing and both worker events, so none of
            // the handlers below run without this call.
            InitializeComponent();
        }
        /// <summary>
        /// Stays empty on success; when the report fails it holds the worker's error text, and
        /// DialogResult is set to Abort, so the caller can read it after the dialog returns.
        /// </summary>
        public string UpgradeReportError = String.Empty;
        /// <summary>
        /// Messages are grouped by restriction identifier. They are filled in DoWork and read by
        /// LocalReport_SubreportProcessing while Render runs, so they must be complete before
        /// Render is called.
        /// </summary>
        private List<ItemRestrictionMessage> m_DriversRestrictedMessages = new List<ItemRestrictionMessage>();
        private List<ItemRestrictionMessage> m_DriversInfoMessages = new List<ItemRestrictionMessage>();
        /// <summary>
        /// One entry per project driver filename whose online version number is higher than the
        /// local one.
        /// </summary>
        private List<ItemRestrictionMessage> m_DriversUpdates = new List<ItemRestrictionMessage>();

        /// <summary>
        /// Agent lists are filled the same way as the driver lists but only from AGENT-type
        /// restriction results; there is no agent update list.
        /// </summary>
        private List<ItemRestrictionMessage> m_AgentsRestrictedMessages = new List<ItemRestrictionMessage>();
        private List<ItemRestrictionMessage> m_AgentsInfoMessages = new List<ItemRestrictionMessage>();

        /// <summary>
        /// Summary phrase such as "3 Drivers, 1 Agent", built in DoWork and shown by the complete
        /// control after the worker finishes.
        /// </summary>
        private string m_devicesMessage = String.Empty;

        /// <summary>
        /// The scanning control fills the panel while the worker runs; the other two are added only
        /// in RunWorkerCompleted.
        /// </summary>
        private UpgradeReportScanningControl urs = new UpgradeReportScanningControl();
        private CustomerConsentControl ccc = new CustomerConsentControl();
        private UpgradeReportCompleteControl urc = new UpgradeReportCompleteControl();

        private void UpgradeReportForm_Shown(object sender, EventArgs e)
        {
            // Add the UpgradeReportScanningControl.
            urs.Dock = DockStyle.Fill;
            // The panel keeps this control until RunWorkerCompleted clears the panel.
            panel1.Controls.Add(urs);
            // Shown fires only on the first display of a form, so the report is built once per
            // form instance.
            bgWrkr.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread. Result convention: null means the PDF was written; otherwise a
        /// string. Failures while building or rendering give the full exception text, and failures
        /// while writing the file give only the message.
        /// </summary>
        private void bgWrkr_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set inside the first try block; the write step runs only when that block finished,
            // so the path is always set by then.
            string exportLocation = string.Empty;
            byte[] pdfBytes;

            try
            {
                // Called first, before SystemRestrictionResults and SystemRestrictionsManager on
                // C4System.Instance are read below and FoundSystemRestrictions is read in
                // RunWorkerCompleted.
                C4System.Instance.CheckForSystemRestrictions(new Client.ControllerVersion("3.3.0.0"));

                // Strips characters that are not allowed in file names. If nothing is left, for
                // example a name made only of slashes, the file name falls back to "PROJECT".
                string projectName = sanitizeProjectName(C4System.Instance.SystemRoot.Name);
                if (projectName.Length == 0)
                    projectName = "PROJECT";

                // A project named "Main House" gives Upgrade_Main House.pdf in the default reports
                // folder; FileMode.Create below overwrites an earlier report of the same name.
                exportLocation = Path.Combine(FileManager.DefaultReportsLocation, string.Format("Upgrade_{0}.pdf", projectName));

                // The viewer serves only as a host for its LocalReport. Local mode renders from
                // the embedded rdlc definitions loaded next, with no report server.
                ReportViewer reports = new ReportViewer();
                reports.ProcessingMode = ProcessingMode.Local;

                reports.Reset();

                Assembly thisAssembly = Assembly.GetExecutingAssembly();

                // The main definition is loaded first. The subreports are registered as
                // "DriversMessages" and "AgentsMessages", names that must match the subreport
                // references in the main report and the ReportPath cases in
                // LocalReport_SubreportProcessing.
                var stream = thisAssembly.GetManifestResourceStream("Quasario.Reports.UpgradeReport.UpgradeReport.rdlc");
                reports.LocalReport.LoadReportDefinition(stream);
                stream.Close();
                
                stream = thisAssembly.GetManifestResourceStream("Quasario.Reports.UpgradeReport.DriversMessagesReport.rdlc");
                reports.LocalReport.LoadSubreportDefinition("DriversMessages", stream);
                stream.Close();

                stream = thisAssembly.GetManifestResourceStream("Quasario.Reports.UpgradeReport.AgentsMessagesReport.rdlc");
                reports.LocalReport.LoadSubreportDefinition("AgentsMessages", stream);
                stream.Close();

                reports.LocalReport.DisplayName = "Upgrade Report";

                // parameters
                ReportParameter RedIcon = new ReportParameter("RedIcon", Reports.Properties.Resources.alert_red.ToString());
                ReportParameter YellowIcon = new ReportParameter("YellowIcon", Reports.Properties.Resources.alert_Yellow.ToString());
                ReportParameter GreenIcon = new ReportParameter("GreenIcon", Reports.Properties.Resources.check_green.ToString());

                // Uses the raw system name, unlike the sanitized one used for the file name.
                ReportParameter ProjectName = new ReportParameter("ProjectName", C4System.Instance.SystemRoot.Name);

                string homeOwnerName = string.Empty;
                bool foundOwner = false;

                // Looks in the "System Owner" tab for the first non-empty "Name" entry, after
                // combining the system root's project info into the file manager's.
                ProjectInfo pi = C4System.Instance.FileManager.ProjectInfo;
                pi.Combine(C4System.Instance.SystemRoot.ProjectInfo);
                foreach(ProjectInfoTab tab in pi.Tabs)
                {
                    if (tab.Name.Equals("System Owner"))
                    {
                        foreach (ProjectInfoEntry entry in tab.Entries)
                        {
                            if (entry.Name.Equals("Name"))
                            {
                                if (!String.IsNullOrEmpty(entry.Value))
                                {
                                    // Formatted as " [owner]" so it can follow other text
                                    // directly; with no owner found the parameter stays an empty
                                    // string.
                                    homeOwnerName = " [" + entry.Value + "]";
                                    foundOwner = true;
                                    break;
                                }
                            }
                        }

                        // The inner break only leaves the entries loop, so this flag also stops
                        // the tab loop at the first owner found.
                        if(foundOwner)
                            break;
                    }
                }

                ReportParameter HomeOwner = new ReportParameter("HomeOwner", homeOwnerName);

                ReportParameter ReportDate = new ReportParameter("ReportDate", " " + DateTime.Now.ToLocalTime().ToString());

                string primaryControllerStatement = "Primary controller is Unknown.";
                // Besides the codes noted below, -1 marks a director device that is not found in
                // the project.
                int iconValue = 0;

                //0 Red, 1 Yellow, 2 Green
                // Look up the DirectorID to find the corresponding device
                Device primaryController = C4System.Instance.ItemManager.DeviceFromID(C4System.Instance.DirectorInformation.DevId);
                // This application's product version is the target OS named in the controller and
                // upgrade path texts, in its ShortVersion form.
                ControllerVersion controllerVersion = new ControllerVersion(Application.ProductVersion);
                // The checks run in order and the first match wins: forbidden, then end of
                // support, then secondary-only, then end of life. End of life still gives green,
                // the same as no restriction.
                if (primaryController != null)
                {
                    // Set icon based upon forbidden or end of support or end of life
                    if (C4System.Instance.SystemRestrictionsManager.GetForbiddenItem(primaryController.ConfigDataFile, ProjectRestrictionType.DEVICE) != null)
                    {
                        iconValue = 0;
                        primaryControllerStatement = string.Format("{0} is NOT compatible with OS {1}", primaryController.Name, controllerVersion.ShortVersion);
                    }
                    else if (C4System.Instance.SystemRestrictionsManager.GetEndOfSupport(primaryController.ConfigDataFile, ProjectRestrictionType.DEVICE) != null)
                    {
                        iconValue = 0;
                        primaryControllerStatement = string.Format("{0} is NOT compatible with OS {1}", primaryController.Name, controllerVersion.ShortVersion);
                    }
                    else if (C4System.Instance.SystemRestrictionsManager.SlaveOnlyControllers().Contains(primaryController.ConfigDataFile))
                    {
                        iconValue = 1;
                        primaryControllerStatement = string.Format("{0} is compatible, only as a secondary controller, with OS {1}", primaryController.Name, controllerVersion.ShortVersion);
                    }
                    else if (C4System.Instance.SystemRestrictionsManager.GetEndOfLife(primaryController.ConfigDataFile, ProjectRestrictionType.DEVICE) != null)
                    {
                        iconValue = 2;
                        primaryControllerStatement = string.Format("{0} is compatible with OS {1}", primaryController.Name, controllerVersion.ShortVersion);
                    }
                    else
                    {
                        iconValue = 2;
                        primaryControllerStatement = string.Format("{0} is compatible with OS {1}", primaryController.Name, controllerVersion.ShortVersion);
                    }
                }
                else
                {
                    // The director's device id does not resolve to a project device.
                    iconValue = -1; //Hide icon
                    primaryControllerStatement = "The controller running director is not currently identified in the project.";
                }

                ReportParameter PrimaryController = new ReportParameter("PrimaryController", primaryControllerStatement);
                // The value -1 is sent as "0". This parameter is built here, so changes to
                // iconValue in the upgrade path block below do not reach the report.
                ReportParameter PrimaryControllerIconValue = new ReportParameter("PrimaryControllerIconValue", iconValue == -1 ? "0" : iconValue.ToString());

                // Upgrade Path
                string upgradePathMessage = string.Empty;
                string upgradePathInstructions = string.Empty;

                // A zero result against 2.10 takes the first branch. Otherwise a result of zero or
                // less against 2.9 takes the second, and any other version reaches the final
                // message with no instructions.
                if (C4System.Instance.ControllerVersion.CompareMajorMinorTo(new ControllerVersion("2.10.0.0")) == 0)
                {
                    // The controller is not identified, so no instructions are given.
                    if (iconValue == -1)
                    {
                        upgradePathInstructions = string.Empty;
                        iconValue = 0;
                    }
                    else if (iconValue == 0 || iconValue == 1)
                        upgradePathInstructions = NotAllowedControllerInstructions;
                    else
                    {
                        // Reached only with value 2, which is set only when primaryController is
                        // non-null, so .Name is safe here.
                        upgradePathMessage = string.Format("The {0} has OS 2.10. This OS is ready to be upgraded to OS {1}.", primaryController.Name, controllerVersion.ShortVersion);
                        upgradePathInstructions = AllowedControllerBelow210Instructions;
                    }
                }
                else if (C4System.Instance.ControllerVersion.CompareMajorMinorTo(new ControllerVersion("2.9.0.0")) <= 0)
                {
                    if (iconValue == -1)
                    {
                        upgradePathInstructions = string.Empty;
                        iconValue = 0;
                    }
                    else if (iconValue == 0 || iconValue == 1)
                        upgradePathInstructions = NotAllowedControllerInstructions;
                    else
                    {
                        // A green controller on 2.9 or lower gets the step-by-step path, and the
                        // message says the OS is not yet ready.
                        upgradePathInstructions = AllowedControllerBelow210Instructions;
                        upgradePathMessage = string.Format("The {0} has OS {1}.{2}. This OS is NOT ready to be upgraded to OS {3}.",
                        primaryController.Name, C4System.Instance.ControllerVersion.Major.ToString(), C4System.Instance.ControllerVersion.Minor.ToString(), controllerVersion.ShortVersion);
                    }
                }
                else
                {
                    // Instructions stay empty in this branch.
                    upgradePathMessage = "The OS being reported is not valid and could be the result of a corrupted project or controller.";
                }

                ReportParameter UpgradePathMessage = new ReportParameter("UpgradePathMessage", upgradePathMessage);
                ReportParameter UpgradePathInstructions = new ReportParameter("UpgradePathInstructions", upgradePathInstructions);

                // Device aggregation
                ReportParameter TotalItems = new ReportParameter("TotalItems", C4System.Instance.ItemManager.GetAllItems().Count.ToString() + " Items");

                int controllers = C4System.Instance.ItemManager.GetAllControllerDevices().Count;

                // Collects each distinct non-empty "filename" from the local driver list; entries
                // without the key are skipped.
                List<string> driversFilenames = new List<string>();

                var driverList = Broker.Broker.Instance.Drivers.GetLocalDriverList(false);
                foreach (JObject obj in driverList)
                {
                    JToken o;
                    string filename = string.Empty;
                    if (obj.TryGetValue("filename", out o))
                        filename = o.ToString();

                    if (!string.IsNullOrEmpty(filename))
                        if (!driversFilenames.Contains(filename))
                            driversFilenames.Add(filename);
                }

                // Get latest from version.xml for driver filenames in the project.
                var versionXmlDrivers = C4System.Instance.ConfigDataManager.GetOnlineDriversVersion(driversFilenames);
                int driversFound = versionXmlDrivers.Count;
                // Each online entry pairs a driver filename (Key) with an integer version (Value).
                // It is matched against the local entries with the same filename, and only drivers
                // used by at least one project device count.
                foreach (var driver in versionXmlDrivers)
                {
                    foreach (JObject obj in driverList)
                    {
                        JToken o;
                        string filename = string.Empty;
                        int currentDriverVersion = 0;
                        if (obj.TryGetValue("filename", out o))
                        {
                            if (o != null)
                            {
                                filename = o.ToString();
                                if (!string.IsNullOrEmpty(filename))
                                {
                                    if (filename.Equals(driver.Key))
                                    {
                                        bool shouldAdd = false;
                                        // Filter in drivers that are actually included in the system solution.
                                        var items = C4System.Instance.ItemManager.GetDevicesByFilename(filename).ToList();
                                        if (items.Any())
                                            shouldAdd = true;

                                        if (shouldAdd)
                                        {
                                            // A missing "version" key leaves the version at 0, so
                                            // any positive online version counts as an update. A
                                            // null token skips to the next local entry, and text
                                            // that cannot be parsed also becomes 0.
                                            if (obj.TryGetValue("version", out o))
                                            {
                                                if (o != null)
                                                {
                                                    try
                                                    {
                                                        currentDriverVersion = int.Parse(o.ToString());
                                                    }
                                                    catch
                                                    {
                                                        currentDriverVersion = 0;
                                                    }
                                                }
                                                else
                                                    continue;
                                            }

                                            // Local "7" against online 9 adds "Current version:
                                            // 7" and "Updated version: 9" on two lines. The break
                                            // stops scanning local entries once one update is
                                            // recorded for this driver.
                                            if (driver.Value > currentDriverVersion)
                                            {
                                                // Add driver to list of drivers with updates available
                                                m_DriversUpdates.Add(new ItemRestrictionMessage(driver.Key, driver.Key,
                                                    String.Format("Current version:  {0}\nUpdated version: {1}",
                                                    currentDriverVersion.ToString(), driver.Value.ToString())));

                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                int agents = 0;
                foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
                    if (agent.Loaded)
                        agents++;

                // Blocking driver results are DEVICE or PROXY types that are FORBIDDEN or
                // END_OF_SUPPORT, plus those that require a discontinuation with the ON_ADD
                // result. The four filters exclude one another, so no result is added twice.
                List<DeviceRestriction> driverRestrictionResults = new List<DeviceRestriction>();
                if (C4System.Instance.SystemRestrictionResults != null)
                {
                    driverRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.DEVICE && (r.Restriction.Condition == ProjectRestrictionCondition.FORBIDDEN || r.Restriction.Condition == ProjectRestrictionCondition.END_OF_SUPPORT)));
                    driverRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.PROXY && (r.Restriction.Condition == ProjectRestrictionCondition.FORBIDDEN || r.Restriction.Condition == ProjectRestrictionCondition.END_OF_SUPPORT)));
                    driverRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.DEVICE && (r.Restriction.Condition == ProjectRestrictionCondition.PROJ_REQUIRES_DISCONT && r.Restriction.Result == ProjectRestrictionResult.ON_ADD)));
                    driverRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.PROXY && (r.Restriction.Condition == ProjectRestrictionCondition.PROJ_REQUIRES_DISCONT && r.Restriction.Result == ProjectRestrictionResult.ON_ADD)));

                    foreach (DeviceRestriction restriction in driverRestrictionResults)
                    {
                        // The first result with a given restriction identifier creates a message.
                        // Later results with that identifier append a "\n• " line with their
                        // item's display text to the same message, so the report shows one entry
                        // listing every affected item.
                        ItemRestrictionMessage loc = m_DriversRestrictedMessages.Find(r => r.Identifier.Equals(restriction.Restriction.Identifier));
                        if (loc != null)
                        {
                            if (restriction.SystemItem is ProxyDevice)
                            {
                                // For a proxy, the display text of its protocol device is used
                                // when there is one, and otherwise the proxy's own.
                                if (((ProxyDevice)restriction.SystemItem).ProtocolDevice != null)
                                    loc.ItemName += String.Format("\n• {0}", ((ProxyDevice)restriction.SystemItem).ProtocolDevice.DisplayItem.ToString());
                                else
                                    loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                            }
                            else
                                loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                        }
                        else
                        {
                            m_DriversRestrictedMessages.Add(new ItemRestrictionMessage(restriction));
                        }
                    }

                    // List.Sort with the default comparer throws InvalidOperationException unless
                    // ItemRestrictionMessage is comparable.
                    m_DriversRestrictedMessages.Sort();
                }

                // Informational driver results are CUSTOMER_AGREEMENT, or a required
                // discontinuation whose result is CONNECTION_LOST or ITEM_DISABLED. ON_ADD results
                // went to the blocking list above, so each result lands in at most one list.
                List<DeviceRestriction> driverInformationalRestrictionResults = new List<DeviceRestriction>();
                if (C4System.Instance.SystemRestrictionResults != null)
                {
                    driverInformationalRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.DEVICE && r.Restriction.Condition == ProjectRestrictionCondition.CUSTOMER_AGREEMENT));
                    driverInformationalRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.PROXY && r.Restriction.Condition == ProjectRestrictionCondition.CUSTOMER_AGREEMENT));
                    driverInformationalRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.DEVICE && r.Restriction.Condition == ProjectRestrictionCondition.PROJ_REQUIRES_DISCONT && (r.Restriction.Result == ProjectRestrictionResult.CONNECTION_LOST || r.Restriction.Result == ProjectRestrictionResult.ITEM_DISABLED)));
                    driverInformationalRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.PROXY && r.Restriction.Condition == ProjectRestrictionCondition.PROJ_REQUIRES_DISCONT && (r.Restriction.Result == ProjectRestrictionResult.CONNECTION_LOST || r.Restriction.Result == ProjectRestrictionResult.ITEM_DISABLED)));

                    foreach (DeviceRestriction restriction in driverInformationalRestrictionResults)
                    {
                        ItemRestrictionMessage loc = m_DriversInfoMessages.Find(r => r.Identifier.Equals(restriction.Restriction.Identifier));
                        if (loc != null)
                        {
                            if (restriction.SystemItem is ProxyDevice)
                            {
                                if (((ProxyDevice)restriction.SystemItem).ProtocolDevice != null)
                                    loc.ItemName += String.Format("\n• {0}", ((ProxyDevice)restriction.SystemItem).ProtocolDevice.DisplayItem.ToString());
                                else
                                    loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                            }
                            else
                                loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                        }
                        else
                        {
                            m_DriversInfoMessages.Add(new ItemRestrictionMessage(restriction));
                        }
                    }

                    m_DriversInfoMessages.Sort();
                }

                // Same grouping as for drivers but only for AGENT-type results; the proxy branch
                // handles any proxy that appears as the item.
                List<DeviceRestriction> agentRestrictionResults = new List<DeviceRestriction>();
                if (C4System.Instance.SystemRestrictionResults != null)
                {
                    agentRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.AGENT && (r.Restriction.Condition == ProjectRestrictionCondition.FORBIDDEN || r.Restriction.Condition == ProjectRestrictionCondition.END_OF_SUPPORT)));
                    agentRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.AGENT && (r.Restriction.Condition == ProjectRestrictionCondition.PROJ_REQUIRES_DISCONT && r.Restriction.Result == ProjectRestrictionResult.ON_ADD)));
                    
                    foreach (DeviceRestriction restriction in agentRestrictionResults)
                    {
                        ItemRestrictionMessage loc = m_AgentsRestrictedMessages.Find(r => r.Identifier.Equals(restriction.Restriction.Identifier));
                        if (loc != null)
                        {
                            if (restriction.SystemItem is ProxyDevice)
                            {
                                if (((ProxyDevice)restriction.SystemItem).ProtocolDevice != null)
                                    loc.ItemName += String.Format("\n• {0}", ((ProxyDevice)restriction.SystemItem).ProtocolDevice.DisplayItem.ToString());
                                else
                                    loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                            }
                            else
                                loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                        }
                        else
                        {
                            m_AgentsRestrictedMessages.Add(new ItemRestrictionMessage(restriction));
                        }
                    }

                    m_AgentsRestrictedMessages.Sort();
                }

                // Informational agent results, split by the same conditions and results as the
                // driver informational list.
                List<DeviceRestriction> agentInformationalRestrictionResults = new List<DeviceRestriction>();
                if (C4System.Instance.SystemRestrictionResults != null)
                {
                    agentInformationalRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.AGENT && r.Restriction.Condition == ProjectRestrictionCondition.CUSTOMER_AGREEMENT));
                    agentInformationalRestrictionResults.AddRange(C4System.Instance.SystemRestrictionResults.FindAll(r => r.Restriction.Type == ProjectRestrictionType.AGENT && r.Restriction.Condition == ProjectRestrictionCondition.PROJ_REQUIRES_DISCONT && (r.Restriction.Result == ProjectRestrictionResult.CONNECTION_LOST || r.Restriction.Result == ProjectRestrictionResult.ITEM_DISABLED)));

                    foreach (DeviceRestriction restriction in agentInformationalRestrictionResults)
                    {
                        ItemRestrictionMessage loc = m_AgentsInfoMessages.Find(r => r.Identifier.Equals(restriction.Restriction.Identifier));
                        if (loc != null)
                        {
                            if (restriction.SystemItem is ProxyDevice)
                            {
                                if (((ProxyDevice)restriction.SystemItem).ProtocolDevice != null)
                                    loc.ItemName += String.Format("\n• {0}", ((ProxyDevice)restriction.SystemItem).ProtocolDevice.DisplayItem.ToString());
                                else
                                    loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                            }
                            else
                                loc.ItemName += String.Format("\n• {0}", restriction.SystemItem.DisplayItem.ToString());
                        }
                        else
                        {
                            m_AgentsInfoMessages.Add(new ItemRestrictionMessage(restriction));
                        }
                    }

                    m_AgentsInfoMessages.Sort();
                }

                List<string> requiredDisconts = new List<string>();
                // Driver count is blocking plus informational plus updates. For example 2, 0 and 1
                // give "3 Drivers"; one agent gives "1 Agent", and the joined phrase is "3
                // Drivers, 1 Agent". Zero takes the plural form: "0 Drivers".
                int driverDiscontCount = m_DriversRestrictedMessages.Count + m_DriversInfoMessages.Count + m_DriversUpdates.Count;
                requiredDisconts.Add(string.Format("{0} {1}", driverDiscontCount, driverDiscontCount == 1 ? "Driver" : "Drivers"));

                int agentDiscontCount = m_AgentsRestrictedMessages.Count + m_AgentsInfoMessages.Count;
                requiredDisconts.Add(string.Format("{0} {1}", agentDiscontCount, agentDiscontCount == 1 ? "Agent" : "Agents"));

                m_devicesMessage = string.Join(", ", requiredDisconts);

                ReportParameter AgentAndDriverDiscontPhrase = new ReportParameter("RequiredUpdates", m_devicesMessage);
                // Only the two blocking lists count toward this value; informational messages and
                // updates do not.
                ReportParameter BlockingItemsCount = new ReportParameter("BlockingItemsCount", (m_AgentsRestrictedMessages.Count + m_DriversRestrictedMessages.Count).ToString());
                ReportParameter DriversCount = new ReportParameter("DriversCount", (m_DriversRestrictedMessages.Count + m_DriversInfoMessages.Count + m_DriversUpdates.Count).ToString());
                ReportParameter AgentsCount = new ReportParameter("AgentsCount", (m_AgentsRestrictedMessages.Count + m_AgentsInfoMessages.Count).ToString());

                // run the report
                reports.LocalReport.SetParameters(new ReportParameter[] {   RedIcon, 
                                                                            YellowIcon, 
                                                                            GreenIcon, 
                                                                            ProjectName, 
                                                                            HomeOwner, 
                                                                            ReportDate, 
                                                                            PrimaryController, 
                                                                            TotalItems, 
                                                                            AgentAndDriverDiscontPhrase, 
                                                                            UpgradePathMessage, 
                                                                            UpgradePathInstructions,
                                                                            PrimaryController, 
                                                                            PrimaryControllerIconValue, 
                                                                            DriversCount, 
                                                                            AgentsCount, 
                                                                            BlockingItemsCount});

                // Attached before rendering because the subreports request their data through this
                // event during Render.
                reports.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
                reports.RefreshReport();

                // Rendering runs the subreport callbacks, which read the message fields filled
                // above.
                pdfBytes = reports.LocalReport.Render("PDF");
            }
            catch (Exception outP)
            {
                // Returns before writing, so no file is created or overwritten on this path.
                e.Result = outP.ToString();
                return;
            }

            try
            {
                using (FileStream stream = new FileStream(exportLocation, FileMode.Create))
                {
                    // Write to file and close.
                    stream.Write(pdfBytes, 0, pdfBytes.Length);
                    // The using block would also close the stream on exit.
                    stream.Close();
                }
            }
            catch(Exception outP)
            {
                e.Result = outP.Message;
                return;
            }

            // Null tells RunWorkerCompleted the report was saved.
            e.Result = null;
        }

        /// <summary>
        /// Gives each subreport its data sets. It matches on the name the definition was registered
        /// under, and when ReportPath is empty it falls back to the first data source the subreport
        /// asks for. Either way all data sets of that subreport are added together, and the names
        /// must match the data sets in the rdlc files. Unknown names add nothing.
        /// </summary>
        private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            if (!String.IsNullOrEmpty(e.ReportPath))
            {
                switch (e.ReportPath)
                {
                    case "DriversMessages":
                    {
                        e.DataSources.Add(new ReportDataSource("DriversRestrictions", m_DriversRestrictedMessages));
                        e.DataSources.Add(new ReportDataSource("DriversInformation", m_DriversInfoMessages));
                        e.DataSources.Add(new ReportDataSource("DriversUpdates", m_DriversUpdates));
                        break;
                    }

                    case "AgentsMessages":
                    {
                        e.DataSources.Add(new ReportDataSource("AgentsRestrictions", m_AgentsRestrictedMessages));
                        e.DataSources.Add(new ReportDataSource("AgentsInformation", m_AgentsInfoMessages));
                        break;
                    }

                    default:
                        return;
                }
            }
            else
            {
                // Fallback path: the first data source name stands in for the whole subreport.
                if (e.DataSourceNames.Count > 0)
                {
                    if (!String.IsNullOrEmpty(e.DataSourceNames[0]))
                    {
                        switch (e.DataSourceNames[0])
                        {
                            case "DriversRestrictions":
                            {
                                e.DataSources.Add(new ReportDataSource("DriversRestrictions", m_DriversRestrictedMessages));
                                e.DataSources.Add(new ReportDataSource("DriversInformation", m_DriversInfoMessages));
                                e.DataSources.Add(new ReportDataSource("DriversUpdates", m_DriversUpdates));
                                break;
                            }

                            case "AgentsRestrictions":
                            {
                                e.DataSources.Add(new ReportDataSource("AgentsRestrictions", m_AgentsRestrictedMessages));
                                e.DataSources.Add(new ReportDataSource("AgentsInformation", m_AgentsInfoMessages));
                                break;
                            }

                            default:
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once DoWork returns. A non-null Result is logged and kept in
        /// UpgradeReportError, with the dialog result set to Abort.
        /// </summary>
        private void bgWrkr_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                log.Error(e.Result as String);
                UpgradeReportError = e.Result as String;
                this.DialogResult = DialogResult.Abort;
                Close();
            }

            // Remove the UpgradeReportScanningControl
            panel1.SuspendLayout();
            // Removes the scanning control before the result controls are added.
            panel1.Controls.Clear();

            // Update the interface to reflect if a blocking upgrade is required.
            urc.BlockingUpgrade = C4System.Instance.FoundSystemRestrictions;

            // Fill in the counts
            urc.DevicesScanned = C4System.Instance.ItemManager.GetAllItems().Count.ToString();
            // The phrase built in DoWork is read here, after the worker has finished writing it.
            urc.RequiredUpdates = m_devicesMessage;
            // Both controls share one handler, which reads the DialogResult from the Tag of the
            // control that raised the event.
            urc.SelectedButton += Urc_SelectedButton;
            ccc.SelectedButton += Urc_SelectedButton;

            // Three layouts. When restrictions are found, only the complete control is shown,
            // centred. Without them, if there are any restriction results, the two controls sit
            // side by side at half width each. With no results at all, only the consent control is
            // shown, centred and marked ready to upgrade.
            if (C4System.Instance.FoundSystemRestrictions)
            {
                // Centres horizontally: a panel width of 828 and a control width of 400 give Left
                // = 214.
                urc.Left = panel1.Width / 2 - urc.Width / 2;
                AcceptButton = urc.DefaultButton;
                panel1.Controls.Add(urc);
            }
            else
            {
                if (C4System.Instance.SystemRestrictionResults != null && C4System.Instance.SystemRestrictionResults.Count > 0)
                {
                    // Each control gets half the panel: 414 pixels at the designer's width of 828,
                    // with the consent control starting at x = 414.
                    ccc.Size = urc.Size = new System.Drawing.Size(panel1.Width / 2, panel1.Height);
                    urc.Location = new System.Drawing.Point(0, 0);
                    ccc.Location = new System.Drawing.Point(panel1.Width / 2, 0);

                    AcceptButton = ccc.DefaultButton;
                    panel1.Controls.Add(ccc);
                    panel1.Controls.Add(urc);
                }
                else
                {
                    ccc.ReadyToUpgrade = true;
                    ccc.Left = panel1.Width / 2 - ccc.Width / 2;

                    AcceptButton = ccc.DefaultButton;
                    panel1.Controls.Add(ccc);
                }
            }

            // Passing true makes the layout that was held back since SuspendLayout run now.
            panel1.ResumeLayout(true);
        }

        /// <summary>
        /// Builds a regex character class from the platform's invalid file name characters, escaped
        /// with Regex.Escape, and removes every match; "Smith: Main/Home" becomes "Smith MainHome".
        /// </summary>
        private string sanitizeProjectName(string name)
        {
            string invalidChars = new string(Path.GetInvalidFileNameChars());
            string invalidRegStr = string.Format(@"[{0}]", Regex.Escape(invalidChars));

            Regex rgx = new Regex(invalidRegStr);
            return rgx.Replace(name, "");
        }

        void Urc_SelectedButton(object sender, EventArgs e)
        {
            // Ignores senders that are not controls or whose Tag is not a DialogResult, so the
            // form stays open in that case.
            Control control = sender as Control;
            if (control == null || !(control.Tag is DialogResult))
                return;

            // The Tag's value becomes the dialog's result, for example OK or Cancel, before the
            // form closes.
            DialogResult = (DialogResult)control.Tag;
            Close();
        }

        private void UpgradeReportForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes the dialog with Cancel, the same outcome as a Cancel-tagged button.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void UpgradeReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If we are still scanning, kill the background job
            if (bgWrkr.IsBusy)
            {
                // CancelAsync only sets CancellationPending on the worker. It is allowed because
                // the designer enables WorkerSupportsCancellation; without that setting
                // CancelAsync throws InvalidOperationException.
                bgWrkr.CancelAsync();
            }
        }
    }
}
