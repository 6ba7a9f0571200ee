using System;
using System.Windows.Forms;
using Quasario.Common;

namespace uidevice
{
    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// Set in the constructor and used by every handler, so the control only works with the
        /// driver it was built for.
        /// </summary>
        private Driver m_driver;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            // The driver raises this event from its background thread; the handler is removed in
            // Dispose so a disposed control is not called back.
            driver.UpdateDisplay += UpdatePropertiesControlDisplay;
            m_driver = driver;
        }

        /// <summary>
        /// The query runs before any control is filled, so the values read below are the driver's
        /// current ones.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // go to the driver and ask it to query the device
            // for the properties if we don't have them already
            m_driver.QueryUIDeviceSetup(true);

            // if we have a backlight fill in the Backlight tab
            if (m_driver.HasBacklight)
            {
                ck_AdaptiveBrightnessEnabled.Visible = m_driver.HasAdaptiveBrightness;

                cb_BacklightTimeout.Items.Clear();
                foreach (UIDevTimeInterval ud in m_driver.BacklightTimeoutSelection.EntryList)
                    cb_BacklightTimeout.Items.Add(ud);
                // This assignment can raise SelectedValueChanged, which writes the same selection
                // back to the driver.
                cb_BacklightTimeout.SelectedItem = m_driver.CurrentBacklightSelection;

                // The timeout list is filled but kept hidden even when a backlight is present.
                lb_BackLightTimeout.Visible = false;
                cb_BacklightTimeout.Visible = false;
            }
            else
            {
                // Hiding the group box hides its child controls too; the checkbox is also hidden
                // here directly.
                gb_Backlight.Visible = false;
                ck_AdaptiveBrightnessEnabled.Visible = false;
            }

            if (m_driver.HasNetwork)
                gb_NetworkConnection.Visible = true;
            else
                gb_NetworkConnection.Visible = false;

            if (m_driver.HasVirtualButtons)
                gb_VirtualButtons.Visible = true;
            else
                gb_VirtualButtons.Visible = false;

            // Run once on load so the display is filled before the first update from the driver.
            UpdatePropertiesControlDisplay();
        }

        // called from the background thread in the driver indicating
        // there may be "critical information" to display
        private void UpdatePropertiesControlDisplay() // could add arguments to the delegate to provide specific info
        {
            // only the GUI thread can modify the display so if this request comes from the background
            // thread use BeginInvoke to to call the same method again (this time it will be executed
            // on the GUI thread and we can just short-circuit and return).
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the background thread never
                // waits on the GUI thread.
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
                return;
            }
            
            // Set the brightness (ud_Brightness)
            ud_Brightness.Value = m_driver.CurrentBrightness;

            // Set the virtual button count (ud_VirtualButtonCount)
            ud_VirtualButtonCount.Value = m_driver.VirtualButtonCount;

            // set the AdaptiveBrightness checkbox (ck_AdaptiveBrightnessEnabled)
            ck_AdaptiveBrightnessEnabled.Checked = m_driver.AdaptiveBrightness;

            PopulateVirtualButtonsComboBox();
            DisplaySignalStrength();
        }

        // wrapper for wireless strength progress bar/textbox
        private void DisplaySignalStrength()
        {
            if (m_driver.UsingWiFi)
            {
                // if we're using WiFi stuff
                tb_NetworkStatus.Text = "Wifi";
                WifiStuffVisible = true;
                // ProgressBar.Value throws if the number falls outside its Minimum and Maximum,
                // which are 0 and 100 by default.
                pb_WifiSignalStrength.Value = m_driver.WiFiSignalStrength;
                tb_SignalStrengthNumber.Text = m_driver.WiFiSignalStrength.ToString() + "%";
            }
            else
            {
                // ... otherwise suppress Signal strength display
                WifiStuffVisible = false;
                if (m_driver.UsingEthernet)
                    tb_NetworkStatus.Text = "Ethernet";
                else
                    tb_NetworkStatus.Text = "None";
            }
        }

        private bool WifiStuffVisible
        {
            set
            {
                pb_WifiSignalStrength.Visible = value;
                tb_SignalStrengthNumber.Visible = value;
                lb_WifiSignalStrength.Visible = value;
            }
        }

        // method that attempts to preserve the selection across the change to the list
        private void PopulateVirtualButtonsComboBox()
        {
            // remember the selected item so we can re-select it after we repopulate the list
            int selected_index = cb_VirtualButtons.SelectedIndex;

            // clear the list
            cb_VirtualButtons.Items.Clear();

            // build the list if there are any buttons
            if (m_driver.VirtualButtonList.Count > 0)
            {
                // Items are added in the order the driver's collection yields them; the old index
                // is applied to this new order.
                foreach (VirtualButton vb in m_driver.VirtualButtonList.Values)
                    cb_VirtualButtons.Items.Add(vb);
                // set the selection to the remembered selection if it is still
                // in range, otherwise to the first item
                cb_VirtualButtons.SelectedIndex = (selected_index >= 0 && selected_index < cb_VirtualButtons.Items.Count)
                                                    ? selected_index : 0;

                // enable all the controls associated with the drop down list box
                cb_VirtualButtons.Enabled = true;
                // Edit is enabled only while the list holds at least one button, so the dialog
                // always gets a selected item.
                bt_EditButton.Enabled = true;

            }
            else
            {
                // disable all the controls associated with the drop down list box
                cb_VirtualButtons.Enabled = false;
                bt_EditButton.Enabled = false;
            }
        }

        private void bt_EditButton_Click(object sender, EventArgs e)
        {
            // bring the dialog out on edit
            VirtualButtonEditDlg vbe = new VirtualButtonEditDlg(m_driver, cb_VirtualButtons.SelectedItem as VirtualButton);
            vbe.ShowDialog();
        }

        private void bt_SetVirtualButtonCount_Click(object sender, EventArgs e)
        {
            // The count takes effect only when Set is pressed, not when the spinner changes.
            m_driver.VirtualButtonCount = (int)ud_VirtualButtonCount.Value;
        }

        private void bt_RefreshSignalStrength_Click(object sender, EventArgs e)
        {
            m_driver.RequestWifiSignalStrength();
        }

        private void ck_AdaptiveBrightnessEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked from UpdatePropertiesControlDisplay raises this event too, so every
            // refresh writes the value back to the driver.
            m_driver.AdaptiveBrightness = ck_AdaptiveBrightnessEnabled.Checked;
        }

        private void bt_SetBacklightBrightness_Click(object sender, EventArgs e)
        {
            m_driver.CurrentBrightness = (int)ud_Brightness.Value;
        }

        private void cb_BacklightTimeout_SelectedValueChanged(object sender, EventArgs e)
        {
            m_driver.CurrentBacklightSelection = (UIDevTimeInterval)cb_BacklightTimeout.SelectedItem;
        }

        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, including from the finalizer, so the driver stops
            // holding this control.
            m_driver.UpdateDisplay -= UpdatePropertiesControlDisplay;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
