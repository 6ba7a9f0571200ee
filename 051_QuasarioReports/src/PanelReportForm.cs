/*
 * Shows a local report of panel devices. Devices of two panel types become a sorted list that is
 * bound to the report's main data source on load. When the viewer asks for a subreport, that
 * panel's slots are found by id in the list. A refresh rebuilds the list before redrawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Microsoft.Reporting.WinForms;

namespace Quasario.Reports
{
    public partial class PanelReportForm : SizeManagedForm
    {
        private List<Panel> panels_;

        public PanelReportForm()
        {
            panels_ = new List<Panel>();
            InitPanels();
            InitializeComponent();
            reportViewer1.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
            this.Icon = Utility.LoadApplicationIcon();
        }

        private void InitPanels()
        {
            panels_.Clear();

            List<Device> panelDevices =  C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "din_rail_5_panel", "din_rail_2_panel" });
            foreach (Device d in panelDevices)
            {
                panels_.Add(new Panel(d));
            }
            // BinarySearch in the subreport handler needs the list ordered by this same comparer,
            // so this sort must stay after the list is filled.
            panels_.Sort(new PanelIdComparer());
        }

        private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // The subreport's first parameter carries the panel id as text, so "12" becomes 12
            // before it is looked up in the sorted list.
            int panelId = int.Parse(e.Parameters[0].Values[0]);

            int index = panels_.BinarySearch(new Panel(panelId), new PanelIdComparer());
            List<Slot> slots = panels_[index].Slots;

            e.DataSources.Add(new ReportDataSource("Quasario_Reports_Slot", slots));
        }

        private void PanelReportForm_Load(object sender, EventArgs e)
        {
            PanelBindingSource.DataSource = panels_;

            // Set the Project Name dynamically
            List<ReportParameter> reportParams = new List<ReportParameter>();
            reportParams.Add(new ReportParameter("ProjectName", C4System.Instance.SystemRoot.Name, true));
            reportViewer1.LocalReport.SetParameters(reportParams);

            reportViewer1.LocalReport.DisplayName = C4System.Instance.SystemRoot.Name + " Panel Report";
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Because panels_ is cleared and refilled, not replaced, the binding source set on load
        /// still points at it and sees the current devices.
        /// </summary>
        private void reportViewer1_ReportRefresh(object sender, CancelEventArgs e)
        {
            InitPanels();
            reportViewer1.RefreshReport();
        }
    }
}
