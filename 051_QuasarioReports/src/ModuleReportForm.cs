/*
 * Builds the Panel list behind the module report and answers its subreport requests. The
 * parameterless constructor collects unbound modules first, then panels, adding a placeholder
 * panel with ID 0 for those modules; the panel-ID constructor keeps only the matching panel and
 * never creates the unbound list. On load, subreport definitions and the project-name parameter
 * are set before the report renders. Subreports ask for slots by panel ID and for loads by module
 * and panel ID, and both are looked up in the current panel list. Refresh rebuilds that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Client.Settings;
using Microsoft.Reporting.WinForms;


namespace Quasario.Reports
{
    public partial class ModuleReportForm : SizeManagedForm
    {
        /// <summary>
        /// False only for the panel-ID constructor; it decides both the panel filter and whether
        /// refresh rebuilds the unbound modules.
        /// </summary>
        private bool showAllPanels_ = true;
        private int panelId_;

        private List<Panel> panels_;
        /// <summary>
        /// Stays null in the panel-ID constructor, which InitPanels and the refresh handler both
        /// allow for.
        /// </summary>
        private List<Slot> slots_;
        public ModuleReportForm() //constructor for showing all panels
        {
            slots_ = new List<Slot>();
            // Must run before InitPanels, which reads slots_ to decide whether to add the
            // placeholder panel.
            InitModules();
            panels_ = new List<Panel>();
            InitPanels();

            InitializeComponent();
            Icon = Utility.LoadApplicationIcon();

            // Attached after InitializeComponent because reportViewer1 is created there.
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
        }

        public ModuleReportForm(int panelId) //contructor for showing specified panel
        {
            showAllPanels_ = false;
            panelId_ = panelId;
            panels_ = new List<Panel>();
            InitPanels();

            InitializeComponent();
            Icon = Utility.LoadApplicationIcon();

            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
        }

        private void InitPanels()
        {
            panels_.Clear();
            DeviceList devices = C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "din_rail_5_panel", "din_rail_2_panel" });

            foreach (Device device in devices)
            {
                // In single-panel mode only the device whose ID equals panelId_ is kept; if none
                // matches, the report has no panels.
                if (showAllPanels_ || panelId_ == device.ID)
                {
                    panels_.Add(new Panel(device));
                }
            }

            //if there are modules not bound to a panel we add them to a panel for display
            if (slots_ != null && slots_.Count > 0)
            {
                // The placeholder holds the same list object as slots_, so its rows are exactly
                // the unbound modules found by InitModules.
                panels_.Add(new Panel(0, "*NA*", "*NA*", "*NA*", slots_));
            }

            // Orders panels by ascending PanelId, which places the placeholder by its ID 0 among
            // the real panels.
            panels_.Sort(new PanelIdComparer());
        }

        private void InitModules()
        {
            slots_.Clear();
            // Each listed module type gets a Module built from its bindings; only those not seated
            // in a panel slot become rows here.
            DeviceList deviceList = C4System.Instance.ItemManager.GetDevicesOfType(new string[] { 
                                                                               "din_rail_8_channel_dimmer_module", 
                                                                               "din_rail_8_channel_relay_module", 
                                                                               "din_rail_8_channel_0-10V_module",
                                                                               "bus_power_supply",
                                                                               "preussen_bridge"
            });

            foreach (Device device in deviceList)
            {
                Module module = new Module(device);

                if (!module.BoundToPanel)
                {
                    slots_.Add(new Slot(module));
                }
            }
        }

        private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Dispatches on the report path or, failing that, the first data source name; a
            // request matching neither gets no data source.
            if (e.ReportPath == "ModuleSubReportSlot" || e.DataSourceNames[0] == "Quasario_Reports_Slot")
            {
                // Parameter 0 carries the panel ID; a negative value returns without adding data.
                int panelId = Int32.Parse(e.Parameters[0].Values[0]);
                if (panelId < 0)
                    return;

                List<Slot> lSlot = panels_.Find(delegate(Panel s){return s.PanelId.Equals(panelId);}).Slots;

                ReportDataSource reportDataSource = new ReportDataSource("Quasario_Reports_Slot", lSlot);
                e.DataSources.Add(reportDataSource);
            }
            else if (e.ReportPath == "ModuleSubReportLoad" || e.DataSourceNames[0] == "Quasario_Reports_Load")
            {
                // The load subreport sends module ID first and panel ID second.
                int moduleId = Int32.Parse(e.Parameters[0].Values[0]);
                int panelId = Int32.Parse(e.Parameters[1].Values[0]);
                if (moduleId < 0 || panelId < 0)
                    return;

                List<Slot> panelSlots = panels_.Find(delegate(Panel s) { return s.PanelId.Equals(panelId); }).Slots;
                if (panelSlots == null)
                    return;

                // The slot is matched on ModuleId within the panel's slot list.
                List<Load> lLoad = panelSlots.Find(delegate(Slot l) { return l.ModuleId.Equals(moduleId); }).Loads;
                if (lLoad == null)
                    return;

                ReportDataSource reportDataSource = new ReportDataSource("Quasario_Reports_Load", lLoad);
                e.DataSources.Add(reportDataSource);
            }
        }

        private void ModuleReportForm_Load(object sender, EventArgs e)
        {
            // Definitions are registered under the names the main report uses and must be loaded
            // before RefreshReport; each stream is closed once read.
            Stream subreportStreamLoad = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.ModuleReport.ModuleSubReportLoad.rdlc");
            reportViewer1.LocalReport.LoadSubreportDefinition("ModuleSubReportLoad", subreportStreamLoad);
            subreportStreamLoad.Close();

            Stream subreportStreamSlot = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.ModuleReport.ModuleSubReportSlot.rdlc");
            reportViewer1.LocalReport.LoadSubreportDefinition("ModuleSubReportSlot", subreportStreamSlot);
            subreportStreamSlot.Close();

            // Feeds the binding source that the designer registered as data source
            // "Quasario_Reports_Panel".
            panelBindingSource.DataSource = panels_;

            List<ReportParameter> lParams = new List<ReportParameter>();
            // The report title text comes from the system root's name.
            lParams.Add(new ReportParameter("ProjectName", C4System.Instance.SystemRoot.Name, true));
            reportViewer1.LocalReport.SetParameters(lParams);

            this.reportViewer1.LocalReport.DisplayName = C4System.Instance.SystemRoot.Name + " Module Report";
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// InitModules is skipped for a single-panel form because its slots_ list was never
        /// created.
        /// </summary>
        private void reportViewer1_ReportRefresh(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(showAllPanels_)
            {
                InitModules();
            }
            
            InitPanels();    
            this.reportViewer1.RefreshReport();
          
        }
    }
}
