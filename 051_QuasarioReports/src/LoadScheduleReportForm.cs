/*
 * Shows the load schedule report by wrapping each device of the three panel light types in a Load
 * and binding that list to an embedded local report, with the project name passed as a parameter.
 * Refreshing the viewer rebuilds the same list before re-rendering.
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
	public class LoadScheduleReportForm : SizeManagedForm
	{
		public LoadScheduleReportForm()
		{
			loads_ = new List<Load>();
			// Filled before InitializeComponent, so the Load handler binds a populated list.
			InitLoads();
			InitializeComponent();
			Icon = Quasario.Designer.Controls.Utility.LoadApplicationIcon();
		}

		private void InitLoads()
		{
			loads_.Clear();
			ItemList allDevices = C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "panel_dimmable_light", "panel_nondimmable_light", "panel_0-10V_light" });
			foreach (Device item in allDevices)
			{
				loads_.Add(new Load(item));
			}
		}

		private void LoadScheduleReportForm_Load(object sender, EventArgs e)
		{
			loadBindingSource.DataSource = loads_;
			List<ReportParameter> list = new List<ReportParameter>();
			list.Add(new ReportParameter("ProjectName", C4System.Instance.SystemRoot.Name, true));
			reportViewer1.LocalReport.SetParameters(list);
			reportViewer1.LocalReport.DisplayName = C4System.Instance.SystemRoot.Name + " Load Schedule Report";
			reportViewer1.RefreshReport();
		}

		private void reportViewer1_ReportRefresh(object sender, CancelEventArgs e)
		{
			// Clears and refills the list instance the binding source already holds, so every Load
			// is rebuilt from the current bindings.
			InitLoads();
			reportViewer1.RefreshReport();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.loadBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			((System.ComponentModel.ISupportInitialize)(this.loadBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// loadBindingSource
			// 
			this.loadBindingSource.DataSource = typeof(Load);
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			reportDataSource.Name = "Quasario_Reports_Load";
			reportDataSource.Value = this.loadBindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "Quasario.Reports.LoadSchedule.LoadScheduleReport.rdlc";			
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(922, 550);
			this.reportViewer1.TabIndex = 0;
			this.reportViewer1.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer1_ReportRefresh);
			// 
			// LoadScheduleReportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(922, 550);
			this.Controls.Add(this.reportViewer1);
			this.Name = "LoadScheduleReportForm";
			this.Text = "Load Schedule Report";
			this.Load += new System.EventHandler(this.LoadScheduleReportForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.loadBindingSource)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private List<Load> loads_;
		private IContainer components;
		private BindingSource loadBindingSource;
		private ReportViewer reportViewer1;

	}
}
