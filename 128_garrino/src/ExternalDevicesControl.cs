/*
 * Shows the agent's external devices in a ListView and lets the user add, edit or delete them
 * through dialogs. Init must run first: its first call stores the agent and subscribes to
 * OnExDeviceChanged, and every call rebuilds the list and hides the Add Mobile button. The button
 * handlers never touch the ListView. They pass dialog results to the agent, and rows are rebuilt
 * from AgentExDevices only by build_exdevice_list, which Init and the change event call. Each
 * row's Tag holds its device object, so edit and delete act on that object.
 */
using System;
using System.Windows.Forms;

namespace garrino
{
    public partial class ExternalDevicesControl : UserControl
    {
        /// <summary>
        /// Keeps repeated Init calls from attaching the change handler more than once.
        /// </summary>
        Boolean initialized = false;

        public Agent CommunicationAgent { get; set; }

        public ExternalDevicesControl ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs at the end of every Init, so the Add Mobile button stays hidden and disabled after
        /// each rebuild.
        /// </summary>
        public void OverideInitialize()
        {
            this.btn_add_mobile.Visible = false;
            this.btn_add_mobile.Enabled = false;
        }

        public void Init(Agent agent)
        {
            // Only the first call stores the agent. An agent passed on a later call is ignored,
            // though the list is still rebuilt from the first agent.
            if (initialized == false)
            {
                // Sub the change event
                this.CommunicationAgent = agent;
                this.CommunicationAgent.OnExDeviceChanged += OnExDeviceChanged;

                initialized = true;
            }

            // Build and Select the first device for the view
            build_exdevice_list();

            OverideInitialize();
        }

        // Select the first device in the list
        private void select_first_exdevice()
        {
            if (lstvw_external.Items.Count > 0)
            {
                update_exdevice_selection(0);
            }
        }

        /// <summary>
        /// Focuses the ListView and selects the row at index, which must be in range. MultiSelect
        /// is off, so this replaces any other selection.
        /// </summary>
        private void update_exdevice_selection(int index)
        {
            lstvw_external.Select();
            lstvw_external.Items[index].Selected = true;
        }

        // Update the device list with the devices
        private void update_exdevice_list(ExternalCollection exdevices)
        {
            // Clearing first makes each rebuild show exactly the current collection; any previous
            // selection is lost and reset to the first row at the end.
            lstvw_external.Items.Clear();

            foreach (ExternalDevice ex_device in exdevices)
            {
                // A camera id of 0 is shown as a blank cell rather than "0".
                String dev_id = "";
                    if (ex_device.CameraDevID != 0)
                    {
                        dev_id = ex_device.CameraDevID.ToString();
                    }
                    String proxy_id = "";
                    if (ex_device.CameraProxyID != 0)
                    {
                        proxy_id = ex_device.CameraProxyID.ToString();
                    }

                    // The twelve values follow the designer's column order, from caller id to the
                    // exclude flag; flags appear as True or False.
                    var item = new ListViewItem(new[] {ex_device.CallerId, ex_device.SipAor, ex_device.UseCamera.ToString(), 
                                                       ex_device.CameraName, dev_id, proxy_id, ex_device.IsDoorStation.ToString(),
                                                       ex_device.Button1Enabled.ToString(), ex_device.Button1Label,
                                                       ex_device.Button2Enabled.ToString(), ex_device.Button2Label, 
                                                       ex_device.ExcludeFromNav.ToString() });
                // Keeps the device object on its row, so edit and delete hand that same object to
                // the agent.
                item.Tag = ex_device;
                lstvw_external.Items.Add(item);
            }
            select_first_exdevice();
        }

        // Build the list from the data provided
        public void build_exdevice_list ()
        {
            // Requires Init to have set the agent first.
            update_exdevice_list(this.CommunicationAgent.AgentExDevices);
        }

        // When the ExDevice Change event is fired this function gets called
        public void OnExDeviceChanged ()
        {
            // The event may be raised off the UI thread. Invoke re-runs this method synchronously
            // on the control's thread, where the rebuild can touch the ListView.
            if (this.InvokeRequired)
            {
                this.Invoke(new ExDeviceChanged(OnExDeviceChanged));
            }
            else
            {
                build_exdevice_list();
            }
        }

        private void btn_add_external_Click(object sender, EventArgs e)
        {
            ExternalDevice temp_device = null;
            // Passes null as the device. Nothing reaches the agent unless the dialog closes with
            // OK, reports a change and returns a device. On success the control only repaints;
            // rows change only when the list is rebuilt.
            using (ExDeviceInfoForm exdifo_form = new ExDeviceInfoForm(this.CommunicationAgent, temp_device))
            {
                DialogResult dr = exdifo_form.ShowDialog(this);
                if (DialogResult.OK == dr)
                {
                    if (exdifo_form.DeviceChanged)
                    {
                        if (exdifo_form.Device != null)
                        {
                            if (!this.CommunicationAgent.AddExDevice(exdifo_form.Device))
                            {
                                // Display an error - device can't be added
                                MessageBox.Show(this, "External Device '" + exdifo_form.Device.CallerId + "' was not added!",
                                                "External Device Can Not Be Added", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // Update the UI
                                this.Invalidate();
                            }
                        }
                    }
                }
            }
        }

        private void btn_edit_external_Click(object sender, EventArgs e)
        {
            ExternalDevice temp_device = null;
            // Needs a selected row; with none, the handler returns without opening the dialog.
            if (lstvw_external.SelectedItems.Count > 0)
            {
                ListViewItem temp_item = lstvw_external.SelectedItems[0];
                if (temp_item != null)
                {
                    temp_device = (ExternalDevice)temp_item.Tag;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return; // Exit - nothing selected
            }

            using (ExDeviceInfoForm exdifo_form = new ExDeviceInfoForm(this.CommunicationAgent, temp_device))
            {
                DialogResult dr = exdifo_form.ShowDialog(this);
                if (DialogResult.OK == dr)
                {
                    if (exdifo_form.DeviceChanged)
                    {
                        if (exdifo_form.Device != null)
                        {
                            // EditExDevice receives the dialog's values under the selected row's
                            // id.
                            exdifo_form.Device.ID = temp_device.ID;
                            if (!this.CommunicationAgent.EditExDevice(exdifo_form.Device))
                            {
                                // Display an error - device can't be changed
                                MessageBox.Show(this, "External Device '" + exdifo_form.Device.CallerId + "' was not changed!",
                                                "External Device Can Not Be Changed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected row's device at once, with no confirmation step. If the agent
        /// reports failure, an error naming the device's caller id is shown.
        /// </summary>
        private void btn_delete_external_Click(object sender, EventArgs e)
        {
            ExternalDevice ex_device = null;
            if (lstvw_external.SelectedItems.Count > 0)
            {
                ListViewItem item = lstvw_external.SelectedItems[0];
                if (item != null)
                {
                    ex_device = (ExternalDevice)item.Tag;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return; // Exit - nothing selected
            }

            if (!this.CommunicationAgent.RemoveExDevice(ex_device))
            {
                // Display an error - device can't be found
                MessageBox.Show(this, "External Device '" + ex_device.CallerId + "' was not found!",
                                "External Device Can Not Be Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_add_mobile_Click(object sender, EventArgs e)
        {
            ExternalDevice mobile_device = null;
            // Follows the same flow as adding an external device, but uses the mobile dialog and
            // AddMobileUser.
            using (MobileDeviceInfoForm exdifo_form = new MobileDeviceInfoForm(this.CommunicationAgent, mobile_device))
            {
                DialogResult dr = exdifo_form.ShowDialog(this);
                if (DialogResult.OK == dr)
                {
                    if (exdifo_form.DeviceChanged)
                    {
                        if (exdifo_form.Device != null)
                        {
                            if (!this.CommunicationAgent.AddMobileUser(exdifo_form.Device))
                            {
                                // Display an error - user can't be added
                                MessageBox.Show(this, "Mobile User '" + exdifo_form.Device.CallerId + "' was not added!",
                                                "Mobile User Can Not Be Added", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // Update the UI
                                this.Invalidate();
                            }
                        }
                    }
                }
            }
        }
    }
}
