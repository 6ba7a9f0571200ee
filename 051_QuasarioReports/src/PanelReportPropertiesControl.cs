/*
 * Shows a note that the report has no properties, and a button that opens a new panel report
 * window centered on screen at each click, without blocking this control.
 */
using System;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace Quasario.Reports
{
    public partial class PanelReportPropertiesControl : UserControl
    {
       public PanelReportPropertiesControl()
        {
            InitializeComponent();
        }

        private void displayReportButton_Click(object sender, EventArgs e)
        {
            PanelReportForm reportForm = new PanelReportForm();
            reportForm.StartPosition = FormStartPosition.CenterScreen;
            reportForm.Show();
        }
    }
}
