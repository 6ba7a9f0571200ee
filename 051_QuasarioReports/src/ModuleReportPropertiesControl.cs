/*
 * Lets the user choose between reporting all modules or one panel, then opens a ModuleReportForm
 * for that choice. Loading fills the panel combo with panel devices and checks the "All Modules"
 * radio; the radio clicks set the mode flag that the Display Report button reads.
 */
using System;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;

namespace Quasario.Reports
{
	public partial class ModuleReportPropertiesControl : UserControl
	{
        public ModuleReportPropertiesControl()
		{
			InitializeComponent();
		}

        public System.Collections.ArrayList PanelDevices
        {
            get { return panelDevices_; }
            set { panelDevices_ = value; }
        }

        private void InitPanelCombo()
        {
            // Panel devices are the same two DIN-rail panel types the report form uses.
            panelDevices_ = C4System.Instance.ItemManager.GetDevicesOfType(new string[] { "din_rail_5_panel", "din_rail_2_panel" });

            comboBoxSelectedPanel.DataSource = panelDevices_;

            // Setting Checked in code does not raise Click, so showAllPanels relies on its initial
            // true here.
            radioButtonAllModules.Checked = true;
        }

        private void displayReportButton_Click(object sender, EventArgs e)
        {
            Form form = null;
            if(showAllPanels)
            {
                form = new ModuleReportForm();
            }
            else
            {
                // With no selection, or an item that is not a Device, no form is opened.
                Device selectedPanel = comboBoxSelectedPanel.SelectedItem as Device;
                if(selectedPanel != null)
                {
                    form = new ModuleReportForm(selectedPanel.ID);
                }
            }

            if(form != null)
            {
                // The report opens modeless and centered, so several reports can be open together.
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Show();
            }
        }

        private void radioButtonAllModules_Click(object sender, EventArgs e)
        {
            showAllPanels = true;
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            showAllPanels = false;
        }

        private void ModuleReportPropertiesControl_Load(object sender, EventArgs e)
        {
            InitPanelCombo();
        }
    }
}
