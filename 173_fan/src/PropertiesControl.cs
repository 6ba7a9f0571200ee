/*
 * Lets a user view and change a driver's preset speed from a drop-down list. The constructor
 * subscribes to the driver's UpdateDisplay event and asks the driver for fan info. On Load the
 * list is filled from the driver's speed names and the selection is matched to the preset, and
 * each later update selects it again. A choice the user makes is written back to the driver's
 * PresetSpeedName.
 */
using System;
using System.Windows.Forms;

namespace fan
{
    public partial class PropertiesControl : UserControl
    {
        private Driver driver;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay);
            this.driver = driver;
            driver.QueryFanInfo(true);
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            PopulatePresetsComboBox();
            UpdatePropertiesControlDisplay();
        }

        void UpdatePropertiesControlDisplay()
        {
            if (this.InvokeRequired)
            {
                // Posts the call again on the UI thread, because the update can arrive from
                // another thread.
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
            }
            else
            {
                cb_Presets.SelectedItem = driver.PresetSpeedName;
            }
        }

        private void PopulatePresetsComboBox()
        {
            if (driver == null || cb_Presets == null || cb_Presets.Items == null || driver.SpeedNamesArray == null || driver.PresetSpeedName == null)
            {
                return;
            }
            cb_Presets.Items.Clear();
            foreach (string driverSpeedName in driver.SpeedNamesArray)
            {
                // Off is left out, so it cannot be chosen as the preset.
                if (driverSpeedName != "Off")
                {
                    cb_Presets.Items.Add(driverSpeedName);
                }
            }
            if (cb_Presets.Items.Count > 0)
            {
                cb_Presets.SelectedItem = driver.PresetSpeedName;
            }
        }

        private void cb_Presets_SelectedIndexChanged(object sender, EventArgs e)
        {
            driver.PresetSpeedName = cb_Presets.SelectedItem.ToString();
        }
    }
}
