/*
 * Shows a keypad engraving report by gathering devices whose driver implements
 * IEngravingProperties and supports engraving, wrapping each in a Keypad sorted by ID, and binding
 * that list to an embedded local report. Each keypad's buttons reach the report through the
 * subreport event, which finds the keypad by ID in the sorted list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Microsoft.Reporting.WinForms;

namespace Quasario.Reports
{
	public class GenerateReportForm : SizeManagedForm
	{
		public GenerateReportForm()
		{
			keypads_ = new List<Keypad>();
			// Runs before InitializeComponent, so keypads_ is already filled when the Load handler
			// binds it.
			InitKeypads();
			InitializeComponent();
			reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
			Icon = Quasario.Designer.Controls.Utility.LoadApplicationIcon();
		}

		private void InitKeypads()
		{
			keypads_.Clear();
			ItemList allDevices = C4System.Instance.ItemManager.GetAllDevices();
			foreach (Device item in allDevices)
			{
				IEngravingProperties engravingProperties = item.Driver as IEngravingProperties;
				if (engravingProperties == null)
				{
					continue;
				}
				if (!engravingProperties.ValidProperties)
				{
					// Properties are loaded when they are not yet valid, before SupportsEngraving
					// is read.
					engravingProperties.LoadProperties();
				}
				if (engravingProperties.SupportsEngraving)
				{
					keypads_.Add(new Keypad(item));
				}
			}
			// LocalReport_SubreportProcessing binary-searches this list with the same comparer, so
			// the list must stay sorted by it.
			keypads_.Sort(new KeypadIdComparer());
		}

		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			// The first value of the first subreport parameter is parsed as the keypad ID, and a
			// probe Keypad with that ID is the search key.
			int id = int.Parse(e.Parameters[0].Values[0]);
			int index = keypads_.BinarySearch(new Keypad(id), new KeypadIdComparer());
			List<KeypadButton> buttons = keypads_[index].Buttons;
			e.DataSources.Add(new ReportDataSource("Quasario_Reports_KeypadButton", buttons));
		}

		private void KeypadReportForm_Load(object sender, EventArgs e)
		{
			KeypadBindingSource.DataSource = keypads_;
			List<ReportParameter> list = new List<ReportParameter>();
			list.Add(new ReportParameter("ProjectName", C4System.Instance.SystemRoot.Name, true));
			reportViewer1.LocalReport.SetParameters(list);
			reportViewer1.LocalReport.DisplayName = C4System.Instance.SystemRoot.Name + " Engraving Report";
			reportViewer1.RefreshReport();
		}

		private void reportViewer1_ReportRefresh(object sender, CancelEventArgs e)
		{
			// Clears and refills the same list instance that KeypadBindingSource holds, so the
			// binding sees the new keypads without being reassigned.
			InitKeypads();
			reportViewer1.RefreshReport();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (keypads_ != null)
				{
					// Each Keypad in the list is disposed along with the form.
					keypads_.ForEach(delegate(Keypad keypad)
					{
						keypad.Dispose();
					});
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.KeypadBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			((System.ComponentModel.ISupportInitialize) (this.KeypadBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// KeypadBindingSource
			// 
			this.KeypadBindingSource.DataSource = typeof(Quasario.Reports.Keypad);
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = DockStyle.Fill;
			reportDataSource.Name = "Quasario_Reports_Keypad";
			reportDataSource.Value = this.KeypadBindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);
			this.reportViewer1.LocalReport.DisplayName = "Keypad Engraving";
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "Quasario.Reports.KeypadProperties.KeypadReport.rdlc";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(743, 512);
			this.reportViewer1.TabIndex = 0;
			this.reportViewer1.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer1_ReportRefresh);
			// 
			// GenerateReportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(743, 512);
			this.Controls.Add(this.reportViewer1);
			this.Name = "GenerateReportForm";
			this.Text = "Report";
			this.Load += new System.EventHandler(this.KeypadReportForm_Load);
			((System.ComponentModel.ISupportInitialize) (this.KeypadBindingSource)).EndInit();
			this.ResumeLayout(false);

		}

		private List<Keypad> keypads_;
		private IContainer components;
		private BindingSource KeypadBindingSource;
		private ReportViewer reportViewer1;
	}
}
