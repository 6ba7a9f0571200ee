/*
 * Lists the ZigBee servers that are running among the controller's drivers and lets the user add,
 * modify or remove them. Controller must be assigned before the form loads, because the Load
 * handler and every button handler read it. Each list row is a ControllerItem that records a
 * server, its coordinator and its other zap drivers. Add and Modify fill a ZigbeeNewNetworkForm
 * with candidate drivers and then write the user's choice back through CommitSettings(true).
 * Remove calls CommitSettings(false). After any commit the list is rebuilt from the current driver
 * states.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.Controller;

#endregion

namespace Quasario.Common.Driver
{
    public partial class ZigbeeManageServersForm : Form
    {
        /// <summary>
        /// Shared by the list builder and all handlers; it is dereferenced without a null check, so
        /// a form shown without Controller set fails on Load.
        /// </summary>
        ControllerBase m_controller;

        public ControllerBase Controller
        {
            get { return m_controller; }
            set { m_controller = value; }
        }

        public ZigbeeManageServersForm()
        {
            InitializeComponent();
        }

        void ZigbeeManageServersForm_Load(object sender, EventArgs e)
        {
            BuildZServerList();
        }

        /// <summary>
        /// A driver is listed only when it supports ZServer2 and its ZServerUserState equals the
        /// exact string "Running". Each item receives the full driver list so it can find the
        /// coordinator and zaps tied to that server.
        /// </summary>
        void BuildZServerList()
        {
            this.m_controllerList.Items.Clear();

            List<IDriver> allControllers = m_controller.GetAllControllers();

            foreach (IController controller in allControllers)
            {
                if (controller.SupportsZServer2)
                {
                    IZServerDriver ctrl = controller as IZServerDriver;

                    if (ctrl.ZServerUserState == "Running")
                    {
                        ControllerItem item = new ControllerItem(ctrl, allControllers);
                        this.m_controllerList.Items.Add(item);
                    }
                }
            }
        }

        #region Controlls
        void m_controllerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so Modify and Remove are usable only
            // while a row is selected.
            this.m_modifyButton.Enabled = this.m_removeButton.Enabled =
                this.m_controllerList.SelectedIndex >= 0;
        }

        void m_addButton_Click(object sender, EventArgs e)
        {
            using (ZigbeeNewNetworkForm frm = new ZigbeeNewNetworkForm())
            {
                frm.Controller = m_controller;

                List<IDriver> allControllers = m_controller.GetAllControllers();

                // Devices absent from this map leave hasMiniApp2 false through TryGetValue, so
                // they count as having no mini app.
                Dictionary<Device, bool> hasMiniApp = C4System.Instance.Controller.GetMiniAppUpgradeStatus();

                foreach (IController controller in allControllers)
                {
                    IZServerDriver ctrl = controller as IZServerDriver;

                    // Server candidates are ZServer2-capable drivers that are not running.
                    // Coordinator candidates are zap-capable drivers with neither a mini app nor
                    // zap already enabled.
                    if (controller.SupportsZServer2 && ctrl.ZServerUserState != "Running")
                    {
                        frm.AvailableZServers.Add(controller as IZServerDriver);
                    }

                    if (controller.SupportsZap)
                    {
                        bool hasMiniApp2 = false;
                        hasMiniApp.TryGetValue(C4System.Instance.ItemManager.DeviceFromID(((IDriver)controller).DeviceID), out hasMiniApp2);
                        if (!hasMiniApp2 && !ctrl.ZapEnabled)
                        {
                            frm.AvailableCoordinators.Add(controller as IZServerDriver);
                        }
                    }
                }

                DialogResult result = frm.ShowDialog(this.ParentForm);
                if (result == DialogResult.OK)
                {
                    // An empty driver list gives the new item no zaps and no original coordinator,
                    // and its original server equals the chosen one. CommitSettings therefore
                    // turns off no previous server and moves no coordinator info; it only enables
                    // the chosen pair.
                    ControllerItem item = new ControllerItem(frm.ZServer, new List<IDriver>());
                    item.Coordinator = frm.Coordinator;
                    item.CommitSettings(true);
                    this.BuildZServerList();
                }
            }
        }

        void m_modifyButton_Click(object sender, EventArgs e)
        {
            ControllerItem item = this.m_controllerList.SelectedItem as ControllerItem;
            if (item != null)
            {
                using (ZigbeeNewNetworkForm frm = new ZigbeeNewNetworkForm())
                {
                    frm.Controller = m_controller;

                    // Only the item's current server and coordinator are offered, plus any servers
                    // that are not running. Unlike Add, no other coordinators are offered.
                    frm.AvailableZServers.Add(item.ZServer);
                    if (item.Coordinator != null)
                    {
                        frm.AvailableCoordinators.Add(item.Coordinator);
                    }


                    List<IDriver> allControllers = m_controller.GetAllControllers();

                    foreach (IController controller in allControllers)
                    {
                        IZServerDriver ctrl = controller as IZServerDriver;

                        if (controller.SupportsZServer2 && ctrl.ZServerUserState != "Running")
                        {
                            frm.AvailableZServers.Add(controller as IZServerDriver);
                        }
                    }

                    frm.ZServer = item.ZServer;
                    if (item.Coordinator != null)
                    {
                        frm.Coordinator = item.Coordinator;
                    }

                    if (frm.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // The item keeps its original server and coordinator, so CommitSettings
                        // can see that a new one was picked and hand over from the old one.
                        item.ZServer = frm.ZServer;
                        item.Coordinator = frm.Coordinator;
                        item.CommitSettings(true);
                        this.BuildZServerList();
                    }
                }
            }
        }

        void m_removeButton_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter does not remove the server.
            DialogResult result = MessageBox.Show(this, "Removing this ZigBee Server will require every device connected to it\n" +
                "to require identification to join a new ZigBee mesh. If you want to move\n" +
                "this mesh to another Controller, you can select 'Modify...' instead.\n\n" +
                "Are you sure you want to remove the ZigBee Server?", "Remove ZigBee Server?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                ControllerItem item = this.m_controllerList.SelectedItem as ControllerItem;
                if (item != null)
                {
                    item.CommitSettings(false);
                    this.BuildZServerList();
                }
            }
        }

        void m_closeButton_Click(object sender, EventArgs e)
        {
            // Closing always reports OK, because every change has already been committed by the
            // other buttons.
            this.DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        /// <summary>
        /// Pairs the original server and coordinator with the current ones so that a commit can
        /// tell a swap from a re-apply. The originals are reset at the end of every commit.
        /// </summary>
        private class ControllerItem
        {
            IZServerDriver m_originalZServer;
            IZServerDriver m_originalCoordinator;

            IZServerDriver m_zServer;
            IZServerDriver m_coordinator;
            List<IZServerDriver> m_zaps = new List<IZServerDriver>();

            /// <summary>
            /// Zap-enabled drivers whose ZServerId equals this server's DeviceID belong to the
            /// mesh. The one flagged as coordinator becomes the coordinator, and if several are
            /// flagged the last one wins; the rest go into m_zaps.
            /// </summary>
            public ControllerItem(IZServerDriver controller, List<IDriver> controllerList)
            {
                m_originalZServer = m_zServer = controller;

                foreach (IController ctrl in controllerList)
                {
                    if (ctrl.SupportsZap)
                    {
                        IZServerDriver ctrlZ = ctrl as IZServerDriver;
                        if (ctrlZ.ZapEnabled && ctrlZ.ZServerId == ((IDriver)controller).DeviceID)
                        {
                            if (ctrlZ.ZapIsCoordinator)
                            {
                                m_originalCoordinator = m_coordinator = ctrlZ;
                            }
                            else
                            {
                                m_zaps.Add(ctrlZ);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The ListBox shows this text, in the form "Room-&gt;Device". It assumes the device
            /// and its room can be resolved.
            /// </summary>
            public override string ToString()
            {
                Device device = C4System.Instance.ItemManager.DeviceFromID(((IDriver)m_zServer).DeviceID);
                return device.Room.Name + "->" + device.Name;
            }

            public IZServerDriver ZServer
            {
                get { return m_zServer; }
                set { m_zServer = value; }
            }

            public IZServerDriver Coordinator
            {
                get { return m_coordinator; }
                set { m_coordinator = value; }
            }

            public List<IZServerDriver> Zaps
            {
                get { return m_zaps; }
            }

            /// <summary>
            /// Example with enable true: the original coordinator is A and B, formerly a zap, is
            /// chosen. A and all zaps, B included, are disabled, and the coordinator info moves
            /// from A to B. B is enabled as coordinator, then removed from m_zaps while A is added.
            /// Every zap, now including A, is enabled as a non-coordinator, and the server
            /// restarts.
            /// </summary>
            public void CommitSettings(bool enable)
            {
                if (enable)
                {
                    if (m_originalZServer != m_zServer)
                    {
                        // When the server itself was swapped, the old one is turned off before the
                        // new one is turned on.
                        m_originalZServer.ZServerEnabled = false;
                    }
                    m_zServer.ZServerEnabled = true;

                    if (m_originalCoordinator != null && m_originalCoordinator != m_coordinator)
                    {
                        m_originalCoordinator.DisableZap();

                        foreach (IZServerDriver zap in m_zaps)
                        {
                            zap.DisableZap();
                        }

                        C4System.Instance.Controller.MoveZapCoordinatorInfo(((IDriver)m_coordinator).DeviceID, ((IDriver)m_originalCoordinator).DeviceID);
                    }

                    // This runs on every enable commit, so m_coordinator must be non-null here,
                    // even when Add returns no coordinator.
                    m_coordinator.EnableZap(((IDriver)m_zServer).DeviceID, true);

                    // This keeps the new coordinator from being re-enabled below as a plain zap.
                    if (m_zaps.Contains(m_coordinator))
                    {
                        m_zaps.Remove(m_coordinator);
                    }

                    if (m_originalCoordinator != null && m_originalCoordinator != m_coordinator &&
                        !m_zaps.Contains(m_originalCoordinator))
                    {
                        m_zaps.Add(m_originalCoordinator);
                    }


                    foreach (IZServerDriver zap in m_zaps)
                    {
                        zap.EnableZap(((IDriver)m_zServer).DeviceID, false);
                    }

                    // The restart runs last, after every zap driver has been pointed at this
                    // server.
                    m_zServer.RestartZServer2();
                }
                else
                {
                    // remove ZigBee mesh
                    C4System.Instance.Controller.RemoveAllZigbeeNodes(((IDriver)m_zServer).DeviceID);
                    // The dialog is driven only by the timer. It ticks every 100 ms, shows
                    // progress 1 through 99 and completes on the 100th tick, which takes about ten
                    // seconds. Cancel is off, so the user has to wait.
                    using (ProgressDialog dlg = new ProgressDialog())
                    {
                        dlg.LabelText = "Please wait while the ZigBee mesh is removed...";
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        dlg.AllowCancel = false;

                        Timer timer = new Timer();
                        timer.Interval = 100;
                        timer.Enabled = true;
                        int progress = 0;

                        timer.Tick +=
                            delegate
                                {
                                    if (++progress < 100)
                                    {
                                        dlg.ShowProgress(progress);
                                    }
                                    else
                                    {
                                        dlg.Complete();
                                    }
                                };
                        dlg.ShowDialog();
                        // Disposing the timer after the modal dialog returns stops further ticks
                        // against the closed dialog.
                        timer.Dispose();
                    }


                    // Once the wait ends, the zaps and then the coordinator are disabled, and the
                    // server is turned off.
                    foreach (IZServerDriver zap in m_zaps)
                    {
                        zap.DisableZap();
                    }

                    if (m_coordinator != null)
                    {
                        m_coordinator.DisableZap();
                    }

                    m_zServer.ZServerEnabled = false;
                }

                // The current choices become the new baseline, so a later commit on this same item
                // compares against what was just applied.
                m_originalZServer = m_zServer;
                m_originalCoordinator = m_coordinator;
            }
        }
    }
}
