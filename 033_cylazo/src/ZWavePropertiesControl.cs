/*
 * Lists the Z-Wave controllers reported by an Agent in an ObjectListView and lets the user enable
 * one, reset it to defaults, or broadcast its node info. The Agent constructor subscribes to agent
 * events and installs aspect getters that turn each controller's fields into column text. Handlers
 * that may fire off the UI thread re-post themselves with BeginInvoke or Invoke before touching
 * controls. Enabling a controller while another is enabled takes two round trips: the existing one
 * is deselected, the wanted one is held in controllerToSelect, and it is selected once the agent
 * reports a successful deselect. Restoring a saved configuration is tracked by
 * m_promptForRestoring, m_restoringMesh and m_ProgressDialog across the NVM prompt, progress
 * events and daemon status events.
 */
using System;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using System.Threading.Tasks;
using System.Threading;


namespace cylazo
{
    public partial class ZWavePropertiesControl : UserControl
    {
        /// <summary>
        /// Set only by the Agent constructor; with the parameterless constructor it stays null, and
        /// Dispose wraps its unsubscribes in a try/catch.
        /// </summary>
        Agent zagent;
        /// <summary>
        /// Set in the checkbox handler only when another controller is already selected, then read
        /// and cleared by Zagent_ZWaveSelectControllerEvent.
        /// </summary>
        ZWaveController controllerToSelect; // controller we want to select after deselecting the existing one

        /// <summary>
        /// Builds the controls only; no agent events are subscribed and no aspect getters are set,
        /// so the list shows nothing useful.
        /// </summary>
        public ZWavePropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the column objects exist before
        /// their AspectGetter delegates are assigned below.
        /// </summary>
        public ZWavePropertiesControl(Agent agent) : this()
        {
            this.zagent = agent;
            this.zagent.ZWaveControllersChanged += zagent_ZWaveControllersChanged;
            this.zagent.ZWaveFirmwareUpdatePercentCompleteChanged += Zagent_ZWaveFirmwareUpdatePercentCompleteChanged;

            this.zagent.ZwaveBackupRestorePercentComplete += Zagent_ZwaveBackupRestorePercentComplete;
            this.zagent.ZWaveRestoreFoundNVM += Zagent_ZWaveRestoreFoundNVM;
            this.zagent.ZWaveResetDefaultsEvent += Zagent_ZWaveResetDefaultsEvent;
            this.zagent.ZWaveSelectControllerEvent += Zagent_ZWaveSelectControllerEvent;

            // Falls back to an empty cell for a null row, a non-controller row or a controller
            // with no Device.
            controllerColumn.AspectGetter = x =>
            {
                if (x == null)
                    return string.Empty;
                ZWaveController c = x as ZWaveController;
                if (c == null)
                    return string.Empty;
                if(c != null && c.Device != null)
                    return c.Device.DisplayItem.ToString();
                return string.Empty;
            };

            // Precedence is firmware progress, then status detail, then status: a controller at 40
            // percent shows "Updating (40%)" even if its detail is timeout; at 0 percent it falls
            // through.
            controllerstatusColumn.AspectGetter = x =>
            {
                if (x == null)
                    return string.Empty;
                ZWaveController c = x as ZWaveController;
                if (c == null)
                    return string.Empty;
                if (c.FirmwareUpdatePercentComplete > 0)
                {
                    return "Updating (" + c.FirmwareUpdatePercentComplete + "%)";
                }
                // Any detail other than noDetail hides the plain status entirely; detail values
                // not listed below show "Unknown".
                if (c.StatusDetail != ZWaveDaemonStatusDetail.noDetail)
                {
                    switch (c.StatusDetail)
                    {
                        case ZWaveDaemonStatusDetail.moduleNotPresent:
                            return "Module Not Present";
                        case ZWaveDaemonStatusDetail.moduleInitializing:
                            return "Module Initializing";
                        case ZWaveDaemonStatusDetail.invalidCountryCode:
                            return "Invalid Country Code";
                        case ZWaveDaemonStatusDetail.firmwareFileNotFound:
                            return "Firmware Not Found";
                        case ZWaveDaemonStatusDetail.connecting:
                            return "Connecting";
                        case ZWaveDaemonStatusDetail.timeout:
                            return "Timeout";
                        default:
                            return "Unknown";
                    }
                }
                switch (c.Status)
                {
                    case ZWaveDaemonStatus.notReady:
                        return "Not Ready";
                    case ZWaveDaemonStatus.firmwareUpdateRequired:
                        return "Firmware Update Required";
                    case ZWaveDaemonStatus.notSecure:
                        return "Not Secure";
                    case ZWaveDaemonStatus.secure:
                        return "Secure";
                    case ZWaveDaemonStatus.secureS0:
                        return "SecureS0";
                    case ZWaveDaemonStatus.secureS2:
                        return "SecureS2";
                    default:
                        return "Unknown";
                }
            };

            homeidColumn.AspectGetter = x =>
            {
                ZWaveController c = x as ZWaveController;
                if (c == null || string.IsNullOrEmpty(c.ModuleUuid))
                    return string.Empty;
                // ModuleUuid is read as colon-separated fields; for "a:b:c" the home ID is "b",
                // and a value without a colon gives an empty cell.
                var modsplit = c.ModuleUuid.Split(':');
                if (modsplit.Length > 1)
                    return modsplit[1];
                return string.Empty;
            };

            nodeidColumn.AspectGetter = x =>
            {
                ZWaveController c = x as ZWaveController;
                if (c == null || string.IsNullOrEmpty(c.ModuleUuid))
                    return string.Empty;

                // Same split as the Home ID column but takes the third field, so "a:b:c" gives
                // "c"; fewer than three fields gives an empty cell.
                var modsplit = c.ModuleUuid.Split(':');
                if (modsplit.Length > 2)
                    return modsplit[2];
                return string.Empty;
            };

            sucColumn.AspectGetter = x =>
            {
                ZWaveController c = x as ZWaveController;
                if (c == null)
                    return string.Empty;

                // Takes the third colon-separated field of SucUuid; fewer than three fields gives
                // an empty cell.
                string[] split = c.SucUuid.Split(':');
                if (split.Length > 2)
                    return split[2];
                return string.Empty;
            };

            roleColumn.AspectGetter = x =>
            {
                ZWaveController c = x as ZWaveController;
                if (c == null)
                    return string.Empty;

                // Flags are tested in this fixed order, so a role with several of these bits shows
                // only the first match; other roles fall back to the enum's own name text.
                if (c.Role.HasFlag(ZWaveControllerRole.nodeIdServerPresent))
                    return "Node ID Server";
                if (c.Role.HasFlag(ZWaveControllerRole.inclusion))
                    return "Inclusion controller";
                if (c.Role.HasFlag(ZWaveControllerRole.SecondaryController))
                    return "Secondary controller";
                return c.Role.ToString();
            };
        }
        /// <summary>
        /// Subscribed only when the restore progress dialog is first shown. A notReady status
        /// during a restore is turned into a completion call with the detail name as message; since
        /// that message is non-empty, the progress handler takes its error branch, closes the
        /// dialog and shows the detail text.
        /// </summary>
        void Zagent_ZWaveDaemonStatusEvent(string result, int deviceId, string homeId, ZWaveDaemonStatus status, ZWaveDaemonStatusDetail detail)
        {
            if (this.m_restoringMesh && this.m_ProgressDialog != null && status == ZWaveDaemonStatus.notReady)
            {
                Zagent_ZwaveBackupRestorePercentComplete(string.Empty, 100, detail.ToString());
                this.zagent.ZWaveDaemonStatusEvent -= Zagent_ZWaveDaemonStatusEvent;
            }
        }

        /// <summary>
        /// m_promptForRestoring blocks a second prompt while the message box is open;
        /// m_restoringMesh stays true from the user's Yes until completion, error or cancel.
        /// </summary>
        bool m_promptForRestoring = false;
        bool m_restoringMesh = false;
        ProgressDialog m_ProgressDialog = null;
        bool m_ZwaveRestoreCancelled = false;
        /// <summary>
        /// Asks the user whether to restore the configuration the controller reports, unless a
        /// prompt or restore is already under way, and passes the answer to the agent.
        /// </summary>
        void Zagent_ZWaveRestoreFoundNVM()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ZWaveRestoreFoundNVMHandler(Zagent_ZWaveRestoreFoundNVM));
                return;
            }

            if (m_promptForRestoring == true || m_restoringMesh == true)
                return;

            m_promptForRestoring = true;

            DialogResult dr = C4System.Instance.ShowMessageBox("The controller has a Z-Wave configuration from a previous restore operation.\r" +
                                   "\r" + 
                                   "Would you like to restore the configuration?",
                                   "Restore Z-Wave configuration",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button1
                                   );

            // The same answer both authorizes the agent and opens the gate that lets restore
            // progress events through.
            this.m_restoringMesh = (dr == System.Windows.Forms.DialogResult.Yes) ? true : false;

            this.zagent.AuthorizeNVM(this.m_restoringMesh);

            m_promptForRestoring = false;
        }

        /// <summary>
        /// Drives the restore progress dialog from agent progress events; a non-empty message ends
        /// the restore as an error, and percentComplete of 100 or more ends it normally.
        /// </summary>
        void Zagent_ZwaveBackupRestorePercentComplete(string operation, int percentComplete, string message)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ZWaveBackupRestorePercentCompleteHandler(Zagent_ZwaveBackupRestorePercentComplete), operation, percentComplete, message);
                return;
            }

            // Ignored while the system is running its own backup or restore, and whenever the user
            // has not accepted a restore.
            if (C4System.Instance.ControllerPerformingBackupOrRestore == true || this.m_restoringMesh == false)
                return;

            // Error path: clears restore state, closes the dialog and stops listening for daemon
            // status before showing the message.
            if (string.IsNullOrEmpty(message) == false)
            {
                this.zagent.ZWaveDaemonStatusEvent -= Zagent_ZWaveDaemonStatusEvent;

                this.m_restoringMesh = false;

                if (this.m_ProgressDialog != null)
                {
                    this.m_ProgressDialog.Close();
                    this.m_ProgressDialog = null;
                }

                C4System.Instance.ShowMessageBox(message,
                                                "Z-Wave Error",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Hand,
                                                MessageBoxDefaultButton.Button1
                                                );

                return;
            }

            // If the user is cancelling the restore don't show any progress
            if (this.m_ZwaveRestoreCancelled == true)
            {
                this.zagent.ZWaveDaemonStatusEvent -= Zagent_ZWaveDaemonStatusEvent;

                if (this.m_ProgressDialog.Visible)
                    this.m_ProgressDialog.Close();

                return;
            }

            // The first accepted progress event only creates and shows the dialog; its own
            // percentage is not displayed.
            if (this.m_ProgressDialog == null)
            {
                this.m_ProgressDialog = new ProgressDialog();
                this.m_ProgressDialog.MaxValue = 100;
                this.m_ProgressDialog.LabelText = "Restoring Z-Wave Configuration...";
                this.m_ProgressDialog.AllowCancel = false;

                this.m_ProgressDialog.Show(this);

                this.m_restoringMesh = true;

                // Listening to daemon status lets a notReady report end the restore even if no
                // final progress event arrives.
                this.zagent.ZWaveDaemonStatusEvent += Zagent_ZWaveDaemonStatusEvent;
            }
            else if (this.m_ProgressDialog != null)
            {
                // For example 99 updates the bar, while 100 unsubscribes, clears the restore flag
                // and closes the dialog.
                if (percentComplete < 100)
                {
                    this.m_ProgressDialog.ShowProgress(percentComplete);
                }
                else
                {
                    this.zagent.ZWaveDaemonStatusEvent -= Zagent_ZWaveDaemonStatusEvent;

                    this.m_restoringMesh = false;

                    this.m_ProgressDialog.Close();
                    this.m_ProgressDialog = null;
                }
            }
        }

        /// <summary>
        /// Clears restore state and raises the cancelled flag, so later progress events close the
        /// dialog instead of updating it.
        /// </summary>
        private void M_ProgressDialog_DialogCancelled()
        {
            this.m_restoringMesh = false;
            this.m_ProgressDialog = null;

            this.m_ZwaveRestoreCancelled = true;
        }

        /// <summary>
        /// Rebuilds the controller list from the agent and enables the buttons only when some
        /// controller is selected.
        /// </summary>
        void zagent_ZWaveControllersChanged()
        {
            // Checked before InvokeRequired, because BeginInvoke needs a window handle and the
            // control may already be gone.
            if (!this.IsHandleCreated || this.Disposing || this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(zagent_ZWaveControllersChanged), null);
                return;
            }

            if (zagent == null || zwavecontrollersListView.IsDisposed)
                return;

            if (zagent.IsBusy)
            {
                this.zwavecontrollersListView.EmptyListMsg = "Z-Wave Agent is busy.";
            }
            else
            {
                this.zwavecontrollersListView.EmptyListMsg = "No Z-Wave Information Found.";
            }

            // if the city setting isn't set, we don't allow this to load and tell the user why
            if (string.IsNullOrEmpty(C4System.Instance.SystemRoot.CityName))
            {
                this.zwavecontrollersListView.EmptyListMsg = "The project does not have location values set. Go to Project Settings to set location";
                this.resetDefaults.Enabled = false;
                this.sendNodeInfo.Enabled = false;
                return;
            }

            this.zwavecontrollersListView.BeginUpdate();
            var newControllers = zagent.ZWaveControllers;
            // The highlighted row is captured before clearing and reassigned afterwards, so the
            // user's row selection survives the rebuild.
            var oldControllerSelected = zwavecontrollersListView.SelectedObject;
            this.zwavecontrollersListView.ClearObjects();

            this.zwavecontrollersListView.UpdateObjects(newControllers);

            // Only the first controller flagged Selected counts; unidentified controllers are
            // greyed out unless they are that one.
            var selectedController = newControllers.FirstOrDefault(zc => zc.Selected == true);
            foreach (var controller in newControllers)
            {
                if (!controller.IsIdentified && controller != selectedController)
                    zwavecontrollersListView.DisableObject(controller);
                else
                    zwavecontrollersListView.EnableObject(controller);
            }

            this.zwavecontrollersListView.SelectedObject = oldControllerSelected;
            
            this.zwavecontrollersListView.EndUpdate();

            this.resetDefaults.Enabled = (selectedController != null) ? true : false;
            this.sendNodeInfo.Enabled = (selectedController != null) ? true : false;
        }
        /// <summary>
        /// Repaints only the row of the updating controller; the Status getter reads its
        /// percentage.
        /// </summary>
        void Zagent_ZWaveFirmwareUpdatePercentCompleteChanged(IZWaveController zc, int percentComplete)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ZWaveFirmwareUpdatePercentCompleteHandler(Zagent_ZWaveFirmwareUpdatePercentCompleteChanged), zc, percentComplete);
                return;
            }
            zwavecontrollersListView.UpdateObject(zc);
        }

        /// <summary>
        /// Turns a click on the Z-Wave Enabled checkbox into agent select and deselect requests.
        /// </summary>
        void zwavecontrollersListView_SubItemChecking(object sender, BrightIdeasSoftware.SubItemCheckingEventArgs e)
        {
            ZWaveController zc = e.RowObject as ZWaveController;
            if (zc == null)
                return;

            // A NewValue of 0 is the unchecked state, so unchecking sends a deselect for that
            // controller directly.
            if ((int)e.NewValue == 0)
            {
                zagent.SelectController(zc.DeviceID, false);
                return;
            }
            else 
            {
                var currentControllerUuid = zagent.ZWaveControllers;
                var existingController = zagent.ZWaveControllers.FirstOrDefault(x => x.Selected == true); 
                if (existingController != null)
                {
                    var result = MessageBox.Show("An Z-Wave network is present. If you proceed, the current mesh will disabled and any connected devices will need to be added manually to the new mesh.",
                        "Existing Z-Wave Network",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Exclamation);


                    // Cancelling the warning cancels the check, so the checkbox keeps its old
                    // state and nothing is sent.
                    if (result == DialogResult.Cancel)
                    {
                        e.Canceled = true;
                        return;
                    }
                }

                // With controller A selected and B checked, this sends SelectController(A, false)
                // and stores B; B is selected later when the agent reports "success" for
                // "deselect".
                if (existingController != null)
                    this.controllerToSelect = zc;

                var select = existingController == null;
                zagent.SelectController(existingController != null ? existingController.DeviceID : zc.DeviceID, select);

                // After one second on a worker thread the project is refreshed, whatever the agent
                // answered.
                Task.Factory.StartNew(
                    ()=>{
                        Thread.Sleep(1000);
                        zagent.RefreshProject();; //refresh project
                    });
            }
        }

        /// <summary>
        /// The confirmation defaults to No, so pressing Enter does not reset the controller.
        /// </summary>
        void resetDefaults_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this,
                                "Resetting the Z-Wave controller to defaults will cause it to leave the mesh and create a new one. " +
                                "You will no longer be able to control any Z-Wave device currently on your mesh.\r" +
                                "\r" +
                                "Are you sure you want to reset the Z-Wave controller?",
                                "Reset Z-Wave Controller?",
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Question,
                                 MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                this.zagent.ResetDefaults();
            }
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has shown any message; only a
        /// "busy" result is reported, other results are ignored here.
        /// </summary>
        void Zagent_ZWaveResetDefaultsEvent(string result)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ZWaveResetDefaultsHandler(Zagent_ZWaveResetDefaultsEvent), result);
                return;
            }
            if (result == "busy")
            {
                MessageBox.Show(this, "Reset Defaults cannot be performed. The agent is busy.",
                    "Reset Defaults Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }            
        }

        /// <summary>
        /// Completes the two-step controller switch or reverts the list to the agent's state.
        /// </summary>
        void Zagent_ZWaveSelectControllerEvent(string result, string operation)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ZWaveSelectControllerHandler(Zagent_ZWaveSelectControllerEvent), result, operation);
                return;
            }

            if (result == "busy")
            {
                MessageBox.Show(this, "The controller cannot be selected. The agent is busy.",
                    "Select Controller Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                // Refreshing the controller list resets the checkbox to what the agent actually
                // has selected.
                zagent.UpdateZwaveControllers();
            }
            else if (result == "success" && operation == "deselect" && controllerToSelect != null)
            {
                // Second step of a switch: the pending controller is selected and the pending slot
                // cleared so a later deselect does not reselect it.
                this.zagent.SelectController(controllerToSelect.DeviceID, true);
                this.controllerToSelect = null;
            }
            else
            {
                zagent.UpdateZwaveControllers();
            }
        }

        /// <summary>
        /// Uses the agent's Selected controller rather than the row highlighted in the list, and
        /// identifies it to the agent by ModuleUuid.
        /// </summary>
        void sendNodeInfo_Click(object sender, EventArgs e)
        {
            var selectedController = this.zagent.ZWaveControllers.FirstOrDefault(c => c.Selected == true);
            if (selectedController != null)
            {
                this.zagent.SendNodeInfo(selectedController.ModuleUuid);
            }
            else
            {
                MessageBox.Show(this, "Can't send node info. There is no selected controller.",
                    "Send Node Info Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }
    }
}
