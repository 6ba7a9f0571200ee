/*
 * Shows a dialog that lists drivers and agents, comparing each item's online, local and controller
 * versions, and lets the user inspect, diff, add, update, sync, replace and delete items; a second
 * tab hosts a scheduler configuration control supplied by an update agent. On load, one background
 * worker finds and loads two system agents by assembly name while the broker connection is
 * re-established if needed. On show, a second worker builds the DriverInfo rows through
 * DriverManager, and its completion handler puts them into the list on the UI thread. Each
 * selection change recomputes a set of capability flags; these flags enable menu items and are
 * handed to the single-item update dialog, whose chosen option is dispatched to the sync, update
 * and replace helpers. Updating several items at once takes one of two paths depending on whether
 * the controller is older than 3.2.0.0. Most successful actions end with a project refresh and a
 * fresh list load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Threading;

using Microsoft.Win32;
using Ionic.Zip;

using BrightIdeasSoftware;


using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Designer.Interfaces;
using Quasario.Client.Managers.Interfaces;
using Quasario.Client.Logger;
using Quasario.Features;
using Quasario.Features.Interfaces;

namespace Quasario.Designer.Controls
{
    public partial class ManageDriversForm : SizeManagedForm
    {
        /// <summary>
        /// One logger per declaring type, resolved through reflection, so log lines from this form
        /// carry its type name.
        /// </summary>
        private static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Descriptions used to pick the auto-update entry out of the scheduler's list in
        /// GetSchedulerInformation. An entry matches if its description equals either string
        /// exactly, so entries saved under the older wording are still found.
        /// </summary>
        private static readonly string AUTODRIVERAGENTEVENT = "Driver and Agent Auto Update Event";
        /// <summary>
        /// Older description that is still accepted when searching scheduler entries; the
        /// comparison is exact and case-sensitive.
        /// </summary>
        private static readonly string AUTODRIVERAGENTEVENT_OLD = "Auto Update Driver Agent Event";

        /// <summary>
        /// Full path of a compare tool, built in the constructor from a machine-wide registry key.
        /// It stays null when the key is absent, and Show Differences needs this field or m_bcPath
        /// to be non-null.
        /// </summary>
        private string m_kdiff3Path;
        /// <summary>
        /// Full path of a second compare tool, read from a per-user registry value. When both paths
        /// are set, the diff action prefers this one.
        /// </summary>
        private string m_bcPath;
        /// <summary>
        /// Extension of the most recently selected row's file. Only ".c4i" (exact, case-sensitive
        /// comparison) allows the Show Differences menu item to be enabled.
        /// </summary>
        private string m_extension;

        /// <summary>
        /// Capability flags recomputed on every selection change and copied into
        /// ManageDriversUpdateForm before it is shown. All five are forced to false while the
        /// project is locked.
        /// </summary>
        private bool m_canUpdate;
        private bool m_canReplaceObsolete;
        private bool m_canSyncNewest;
        /// <summary>
        /// Besides feeding the update dialog, this flag is read by SyncNewest as the "a local copy
        /// exists" test, so it must describe the same row that is passed to SyncNewest.
        /// </summary>
        private bool m_canSyncLocal;
        private bool m_canSyncController;

        /// <summary>
        /// Loads the driver list off the UI thread. Cancellation is enabled so RefreshDrivers and
        /// FormClosing can stop a run that is in progress before starting a new one or closing.
        /// </summary>
        private BackgroundWorker m_worker = new BackgroundWorker();

        /// <summary>
        /// Serialized list layout (columns, sort and similar), refreshed after every sort. A caller
        /// can keep it and pass it back through RestoreListState to a later instance.
        /// </summary>
        public byte[] ListViewState = null;

        /// <summary>
        /// Set by the agent worker when an agent with the update assembly name is found, even if
        /// loading it fails. GetSchedulerInformation treats null as "update agent missing" and
        /// shows label7 instead.
        /// </summary>
        private Quasario.Client.SystemAgent DUAgent;
        /// <summary>
        /// Interface views of the loaded update agent. The first is an 'as' cast and may stay null;
        /// the second is set only when the agent also implements the newer interface, which
        /// DUAgent_AddDriverToUpdate prefers.
        /// </summary>
        private IDriverUpdateAgent DUAgentV1;
        private IDriverUpdateAgentV2 DUAgentV2;

        /// <summary>
        /// Scheduler agent, set by the agent worker once loaded. GetSchedulerInformation searches
        /// its entries for the auto-update event.
        /// </summary>
        private ISchedulerAgent sagent;
        /// <summary>
        /// Only DoWork is attached, with no completion handler, so GetSchedulerInformation polls
        /// IsBusy to know when the agent fields are final.
        /// </summary>
        private BackgroundWorker m_agentWorker = new BackgroundWorker();

        /// <summary>
        /// Wires both workers, looks up the compare tools in the registry and configures the list
        /// columns. The initial filter shows only rows flagged InProject.
        /// </summary>
        public ManageDriversForm()
        {
            InitializeComponent();

            // Stays disabled until a selection change finds something that can be updated.
            m_updateButton.Enabled = false;

            Icon = Utility.LoadApplicationIcon();
            m_worker.DoWork += new DoWorkEventHandler(m_worker_DoWork);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_worker_RunWorkerCompleted);
            // Required for CancelAsync to be allowed on this worker; without it, CancelAsync
            // throws InvalidOperationException.
            m_worker.WorkerSupportsCancellation = true;

            m_agentWorker.DoWork += new DoWorkEventHandler(m_agentWorker_DoWork);
            m_agentWorker.WorkerSupportsCancellation = true;

            // The default value of this key holds a folder, and the executable name is appended to
            // it. For example, a default value of C:\Tools gives C:\Tools\kdiff3.exe. If the key
            // exists but has no default value, the cast yields null and the result is just
            // "\kdiff3.exe".
            using (RegistryKey kdiffKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\KDiff3"))
            {
                if (kdiffKey != null)
                {
                    m_kdiff3Path = (string)kdiffKey.GetValue("") + "\\kdiff3.exe";
                }
            }
            // This per-user key's ExePath value is taken as the full executable path, with nothing
            // appended.
            using (RegistryKey compareKey = Registry.CurrentUser.OpenSubKey(@"Software\Scooter Software\Beyond Compare"))
            {
                if (compareKey != null)
                {
                    m_bcPath = (string)compareKey.GetValue("ExePath");
                }
            }

            // The status column's AspectName is empty, so a delegate supplies the value directly:
            // the row's DrvStatus flags, which the flag renderer and clustering below consume.
            m_statusIconColumn.AspectGetter = delegate(Object x)
            {
                return ((DriverInfo)x).DrvStatus;
            };	// getter to avoid cross-thread operation

            // Set up data for status column flag renderer and filter
            FlagRenderer statusRenderer = new FlagRenderer();
            // Each DriverStatus flag is mapped to an image key in driverStatusImageList. The keys
            // must match the designer's SetKeyName strings character for character, including the
            // "obselete" spelling, or that flag shows no icon.
            statusRenderer.Add(DriverStatus.InProject, "in_project");
            statusRenderer.Add(DriverStatus.Obselete, "obselete");
            statusRenderer.Add(DriverStatus.UpdateOnControllerAvailable, "update_controller_16");
            statusRenderer.Add(DriverStatus.UpdateLocalAvailable, "update_local_16");
            statusRenderer.Add(DriverStatus.UpdateLocalAvailableFromController, "update_from_controller_16");
            statusRenderer.Add(DriverStatus.ReadOnly, "readonly");
            m_statusIconColumn.Renderer = statusRenderer;
            // Clustering by flag lets the column's filter menu offer each DriverStatus bit as its
            // own choice, so a row with InProject|ReadOnly appears under both choices.
            m_statusIconColumn.ClusteringStrategy = new FlagClusteringStrategy(typeof(DriverStatus));

            // Version aspects are unboxed as int, and 0 or negative is shown as "n/a". For
            // example, -1 displays "n/a" and 12 displays "12". The cast throws if the aspect is
            // not a boxed int.
            m_onlineVersionColumn.AspectToStringConverter = delegate(Object x)
            {
                return ((int)x <= 0 ? "n/a" : x.ToString());
            };	// Get rid of clustering gap
            // Same display rule for the local version: values at or below zero read "n/a".
            m_localVersionColumn.AspectToStringConverter = delegate(Object x)
            {
                return ((int)x <= 0 ? "n/a" : x.ToString());
            };
            // Same display rule for the controller version.
            m_controllerVersionColumn.AspectToStringConverter = delegate(Object x)
            {
                return ((int)x <= 0 ? "n/a" : x.ToString());
            };

            // The initial status filter has a single value, InProject. It is boxed as long, the
            // type the flag clustering strategy uses for its cluster keys, so the comparison
            // matches.
            ArrayList allowedStatusValues = new ArrayList();
            allowedStatusValues.Add((long)DriverStatus.InProject);
            m_statusIconColumn.ValuesChosenForFiltering = allowedStatusValues;
            // Applies the filter chosen above right away, so the first list load already hides
            // rows that are not InProject.
            m_listView.UpdateColumnFiltering();
            // After each sort, the list layout is saved into ListViewState. The handler is
            // detached again in FormClosing.
            m_listView.AfterSorting += AfterSorting;
        }

        /// <summary>
        /// Restores a layout previously captured in ListViewState. A null state is ignored, so a
        /// first-time caller can pass whatever it has stored.
        /// </summary>
        public void RestoreListState(byte[] state)
        {
            if (state != null)
            {
                m_listView.RestoreState(state);
            }
        }

        /// <summary>
        /// Snapshots the list layout after every sort so the latest sort order and columns can be
        /// persisted by the owner.
        /// </summary>
        private void AfterSorting(object sender, AfterSortingEventArgs e)
        {
            ListViewState = m_listView.SaveState();
        }

        /// <summary>
        /// Runs on the agent worker thread. It walks the system agents looking for two assembly
        /// names, loads each one if it is not yet loaded, and stores the results in the shared
        /// agent fields. The walk returns as soon as both have been seen, or when cancellation is
        /// requested between agents; a LoadAgent call already running is not interrupted.
        /// </summary>
        private void m_agentWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
            {
                if (m_agentWorker.CancellationPending)
                    return;

                // The match is an exact, case-sensitive comparison of the assembly name.
                if (agent.AssemblyName.Equals("selnevex_driverupdate"))
                {
                    if (!agent.Loaded)
                    {
                        C4System.Instance.ItemManager.LoadAgent(agent);
                    }
                    // DUAgent is set before the load check, so it is non-null even when the agent
                    // failed to load. In that case DUAgentV1 and DUAgentV2 stay null.
                    DUAgent = agent;
                    if (agent.Loaded)
                    {
                        DUAgent = agent;
                        DUAgentV1 = agent.Agent as IDriverUpdateAgent;
                        // Only agents that implement the V2 interface get the restart-aware
                        // AddDriverToUpdate overload used later.
                        if (agent.Agent is IDriverUpdateAgentV2)
                        {
                            DUAgentV2 = agent.Agent as IDriverUpdateAgentV2;
                        }
                    }
                    else
                    {
                        log.Error("Quasario Driver Update Agent is not found or is not loading correctly. See director.log for more information.");
                    }
                    // Stops once the scheduler has already been found, since both agents are then
                    // known.
                    if (sagent != null)
                        return;
                }
                // Second agent sought in the same pass. It feeds sagent and the scheduler entry
                // lookup.
                if (agent.AssemblyName.Equals("selnevex_scheduler"))
                {
                    if (!agent.Loaded)
                    {
                        C4System.Instance.ItemManager.LoadAgent(agent);
                    }
                    if (agent.Loaded)
                    {
                        sagent = agent.Agent as ISchedulerAgent;
                    }
                    else
                    {
                        log.Error("Quasario Schedule Agent is not found or is not loading correctly. See director.log for more information.");
                    }

                    // Stops once the update agent has already been seen, because the loop has
                    // nothing more to find.
                    if (DUAgent != null)
                        return;
                }
            }
        }

        /// <summary>
        /// Starts the agent search in the background, then makes sure the broker is connected
        /// before any list load uses it.
        /// </summary>
        private void ManageDriversForm_Load(object sender, System.EventArgs e)
        {
            m_agentWorker.RunWorkerAsync();

            // Credentials are included only when the controller version is below the minimum
            // secure version, that is, when the comparison returns less than zero.
            if (!Quasario.Broker.Broker.Instance.IsConnected)
            {
                // fixes problem when the program is left running for more than an hour cli ping thread time out then when attempting to call functions 
                Quasario.Broker.Broker.Instance.IncludeUsernameAndPassword = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(C4System.Instance.MinimumSecureVersion) < 0;
                // Reconnects using the current controller's IP address.
                Quasario.Broker.Broker.Instance.Connect(C4System.Instance.Controller.IPAddress, "<BROKER_PASSWORD>");
            }
        }

        private void ManageDriversForm_Shown(object sender, System.EventArgs e)
        {
            if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("2.8.0.0")) < 0)
            {
                C4System.Instance.ShowMessageBox("Your controller is not version 2.8.0 or newer. Please update and try again.",
                    "Incompatible Versions",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                Close();
            }
            else
            {
                RefreshDrivers();
            }
        }

        /// <summary>
        /// Builds the Auto Update tab. It first waits for the agent worker, then asks the update
        /// agent for its configuration control and hands that control the matching scheduler entry
        /// through Tag. The Tag is null when there is no scheduler or no entry matches. If the
        /// update agent was never found, only the warning label is shown.
        /// </summary>
        private void GetSchedulerInformation()
        {
            this.Cursor = Cursors.AppStarting;
            // Pumps messages and sleeps one second per check, so the UI stays responsive but the
            // tab can appear up to a second after the worker has finished.
            while (m_agentWorker.IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(1000);
            }

            if (DUAgent != null)
            {
                // Only agents that report a Configuration control get one built. Otherwise the tab
                // is left as it was.
                if (DUAgent.HasControl(DriverControlType.Configuration))
                {
                    IScheduledEntry scheduledEntry = null;
                    if (sagent != null)
                    {
                        // The scheduler returns a non-generic collection, which is converted to a
                        // typed array so the descriptions can be compared.
                        IScheduledEntry[] entries = (IScheduledEntry[])sagent.GetArrayOfEntries().ToArray(typeof(IScheduledEntry));

                        foreach (IScheduledEntry curEntry in entries)
                        {
                            // The first entry whose description matches either the current or the
                            // older wording is used, and the loop stops there.
                            if (curEntry.GetDescription().Equals(AUTODRIVERAGENTEVENT) || curEntry.GetDescription().Equals(AUTODRIVERAGENTEVENT_OLD))
                            {
                                scheduledEntry = curEntry;
                                break;
                            }
                        }
                    }

                    // 1. Clear the old controls in the Auto Update tab.
                    autoUpdateDriversTabPage.Controls.Clear();
                    // 2. Create new control.
                    Control schedulerControl = DUAgent.CreateControl(DriverControlType.Configuration);
                    // The new control reads the scheduler entry, possibly null, from its Tag, so
                    // Tag must be set before the control is added.
                    schedulerControl.Tag = scheduledEntry;
                    autoUpdateDriversTabPage.Controls.Add(schedulerControl);
                    // After Clear, index 0 is the control just added. Fill docking makes it take
                    // the whole tab.
                    autoUpdateDriversTabPage.Controls[0].Dock = DockStyle.Fill;
                    autoUpdateDriversTabPage.Update();
                }
            }
            else
            {
                // Reached when no update agent was found. label7 was created hidden in the
                // designer.
                label7.Visible = true;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Requests cancellation of both workers, then pumps messages until neither is busy, so
        /// their completion work finishes before the form is torn down. The sort handler is
        /// detached last.
        /// </summary>
        private void ManageDriversForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_worker.CancelAsync();
            m_agentWorker.CancelAsync();
            // The agent worker only checks for cancellation between agents, so this loop can wait
            // for a LoadAgent call already in progress.
            while (m_worker.IsBusy || m_agentWorker.IsBusy)
            {
                Application.DoEvents();
            }
            m_listView.AfterSorting -= AfterSorting;
        }

        /// <summary>
        /// Starts a new list load. A disposed list is left alone. The button shows "Refreshing..."
        /// until the completion handler restores it.
        /// </summary>
        private void RefreshDrivers()
        {
            if (m_listView.IsDisposed)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            m_refreshButton.Enabled = false;
            m_refreshButton.Text = "Refreshing...";
            m_updateButton.Enabled = false;
            // RunWorkerAsync throws while a run is still busy, so any earlier load is cancelled
            // and messages are pumped until it ends. Its completion handler sees Cancelled and
            // leaves the button to this new run.
            while (m_worker.IsBusy)
            {
                m_worker.CancelAsync();
                Application.DoEvents();
            }
            // The list is emptied before the worker starts, so while loading, or after a failed
            // load, it shows no rows.
            m_listView.ClearObjects();
            m_worker.RunWorkerAsync();
        }

        // Asynchronously download driver list (in case it's taking a while)
        private void m_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DriverManager receives the worker and its event args along with the exclude-built-in
            // checkbox state, which is read when the run starts. The returned list becomes the
            // worker result.
            IDriverManager dm = new DriverManager(sender as BackgroundWorker, e, m_excludeReadOnlyCheckBox.Checked);
            List<DriverInfo> drivers = dm.GetDriverList();
            e.Result = drivers;
        }

        // Asynchronously refresh list when done
        private void m_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run only resets the cursor. The run that replaced it owns the button
            // text and the list contents.
            if (e.Cancelled)
            {
                this.Cursor = Cursors.Default;
                return;
            }

            // On a worker exception the error is logged and the button is restored; the list stays
            // empty because it was cleared before the run.
            if (e.Error != null)
            {
                log.Error("Error loading driver list.", e.Error);
                m_refreshButton.Enabled = true;
                m_refreshButton.Text = "Refresh";
                this.Cursor = Cursors.Default;
                return;
            }

            // Any result that is not a List<DriverInfo> ends the handler after resetting the
            // cursor.
            List<DriverInfo> dl = e.Result as List<DriverInfo>;
            if (dl == null)
            {
                this.Cursor = Cursors.Default;
                return;
            }

            try
            {
                m_refreshButton.Enabled = true;
                m_refreshButton.Text = "Refresh";
                //we are already forced this to happen on the main thread.
                if (!e.Cancelled)
                {
                    // BuildList(false) rebuilds the list without restoring the selection.
                    // UpdateObjects then adds every row, since the list was cleared beforehand,
                    // and re-running the column filtering applies the status filter to the new
                    // rows.
                    m_listView.BuildList(false);
                    m_listView.UpdateObjects(dl);
                    m_listView.UpdateColumnFiltering();
                }
            }
            catch
            {
                // I'm aware that this is nasty, but sometimes the worker
                // is done after the form is closed, and Visual Studio flips out
                // when that happens
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Registers a file with the update agent. V2 also receives the restart flag; V1 takes only
        /// the filename. With neither agent loaded, nothing happens.
        /// </summary>
        private void DUAgent_AddDriverToUpdate(String filename, bool restartDirector = false)
        {
            if (DUAgentV2 != null)
            {
                DUAgentV2.AddDriverToUpdate(filename, restartDirector);
            }
            else
            {
                if (DUAgentV1 != null)
                    DUAgentV1.AddDriverToUpdate(filename);
            }
        }

        private void m_closeButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Recomputes the capability flags and the menu and button enable states from the single
        /// selected row. The flags become true only while the project is unlocked.
        /// </summary>
        private void m_listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_listView.SelectedObject == null)
                return;

            DriverInfo di = m_listView.SelectedObject as DriverInfo;
            try
            {
                // When the selected object is not a DriverInfo, di is null, the exception is
                // swallowed, and m_extension keeps its previous value.
                m_extension = Path.GetExtension(di.Filename);
            }
            catch (System.NullReferenceException)
            {
            	// User selected a ListView item with a null driver, do nothing.
            }
            if (!C4System.Instance.IsProjectLocked())
            {
                m_canUpdate = (di != null && di.IsUpdateAvailable);
                m_canReplaceObsolete = (di != null && di.IsObsolete);
                // True when either side is missing, when a read-only item's local version is
                // newer, or when a writable item's versions differ. For example, read-only with
                // local 5 and controller 3 gives true; read-only with 3 and 5 gives false;
                // writable with 3 and 5 gives true.
                m_canSyncNewest = (di != null && (di.ConfigInfo == null || di.DriverItem == null || (di.ReadOnly && di.ConfigInfo.Version > di.DriverItem.Version) || (!di.ReadOnly && di.ConfigInfo.Version != di.DriverItem.Version)));
                m_canSyncLocal = (di != null && (di.ConfigInfo != null));
                // Needs a controller copy, plus either no local copy or a local copy outside the
                // shared ConfigDataLocation folder. Files in that folder cannot be overwritten
                // from the controller.
                m_canSyncController = (di != null && (di.DriverItem != null && (di.ConfigInfo == null || !di.ConfigInfo.Path.StartsWith(FileManager.ConfigDataLocation))));
                // Because a single object is selected here, the trailing selection count is always
                // above zero, so while unlocked both controls are enabled for any selection.
                m_updateButton.Enabled = m_updateMenuItem.Enabled = m_canUpdate || m_canReplaceObsolete || m_canSyncNewest || m_canSyncLocal || m_canSyncController ||
                    m_listView.SelectedObjects.Count > 0;
                // Delete is offered when the item is not in the controller project (or not on the
                // controller at all) and its local file, if any, lies outside the shared
                // ConfigDataLocation folder.
                m_deleteMenuItem.Enabled = (di != null && (di.DriverItem == null || !di.IsInProject) && (di.ConfigInfo == null || !di.ConfigInfo.Path.StartsWith(FileManager.ConfigDataLocation)));
            }
            else
            {
                m_canUpdate = false;
                m_canReplaceObsolete = false;
                m_canSyncNewest = false;
                m_canSyncLocal = false;
                m_canSyncController = false;
                m_updateButton.Enabled = m_updateMenuItem.Enabled = false;
                m_deleteMenuItem.Enabled = false;
            }
            // Diffing needs a .c4i row that exists both locally and on the controller, and at
            // least one compare tool found in the registry.
            if (m_extension == ".c4i")
            {
                m_showDifferencesToolStripMenuItem.Enabled = (di != null && di.ConfigInfo != null && di.DriverItem != null && (m_kdiff3Path != null || m_bcPath != null));
            }
            else
            {
                m_showDifferencesToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the download dialog for one item, then pushes every file it returns to the
        /// controller through the broker. The result is true if at least one push succeeded; a
        /// dialog that returns no files gives false.
        /// </summary>
        public bool UpdateDriver(DriverItem di)
        {
            bool success = false;
            List<DriverItem> list = new List<DriverItem>();
            list.Add(di);
            using (DownloadDriversForm form = new DownloadDriversForm(list, C4DriverType.Driver))
            {
                form.ShowDialog();
                foreach (ConfigInfo ci in form.Drivers)
                {
                    if (Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(ci.Path))
                    {
                        success = true;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Activating a row, by double-click or Enter, opens the same info dialog as the context
        /// menu.
        /// </summary>
        private void m_listView_ItemActivate(object sender, System.EventArgs e)
        {
            m_showInfoMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The designer also wires the exclude-built-in checkbox's CheckedChanged to this handler,
        /// so toggling it reloads the list with the new flag.
        /// </summary>
        private void m_refreshButton_Click(object sender, EventArgs e)
        {
            RefreshDrivers();
        }

        private void m_updateAllButton_Click(object sender, System.EventArgs e)
        {
            bool found = false;
            List<String> updateList = new List<string>();
            // Older controllers: a simple confirmation, then a per-item direct update.
            if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.2.0.0")) < 0)
            {
                string txt = "Composer will update selected drivers or agents from either the Online Database or the local drive.\r\rContinue?";
                if (C4System.Instance.ShowMessageBox(txt, "Update Driver or Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;
                bool hadProblems = false;
                List<String> problemList = new List<string>();
                foreach (DriverInfo di in m_listView.SelectedObjects)
                {
                    // Online newer: download and push, then refresh the local config copy with
                    // overwrite enabled. Local newer: push the local file. Equal versions are
                    // skipped.
                    if (di.OnlineVersion > di.LocalVersion)
                    {
                        // An item missing from the controller is wrapped in a new DriverItem built
                        // from its local ConfigInfo, so UpdateDriver can still look it up online.
                        DriverItem driverItem = (di.DriverItem != null) ? di.DriverItem : new DriverItem(di.ConfigInfo, 0);
                        found = UpdateDriver(driverItem);
                        if (found)
                        {
                            updateList.Add(String.Format("{0}: Updated to version {1}", di.Filename, di.OnlineVersion));
                        }

                        bool resolved;
                        string failedMessage;
                        // A failed local refresh is recorded as a problem even if the controller
                        // push succeeded.
                        if (!C4System.Instance.ConfigDataManager.UpdateConfigInfo(di.LocalPath, true, out resolved, out failedMessage))
                        {
                            hadProblems = true;
                            problemList.Add(String.Format("{0}: {1}", di.Filename, failedMessage));
                        }
                    }
                    else if (di.LocalVersion > di.OnlineVersion)
                    {
                        // the version in Temp may not be updated onto the controller, so either way we want to 
                        // try the update and refresh on this one
                        if (Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(di.LocalPath))
                        {
                            // After pushing a newer local file, the project's c4i record is
                            // updated from its bare filename.
                            C4System.Instance.Controller.UpdateProjectC4i(new FileInfo(di.Filename));
                            found = true;
                            updateList.Add(String.Format("{0}: Updated to version {1}", di.Filename, di.LocalVersion));
                        }
                    }
                }
                // Problems come first, then a blank line, then the updated items. For example, one
                // failure and two successes give a problem header with one line, a blank line, and
                // an update header with two lines. If both parts are empty, no box is shown.
                string finalMessage = String.Empty;
                if (hadProblems)
                    finalMessage = "The following problems occurred while updating drivers or agents.\n\n" + String.Join("\n", problemList.ToArray());
                if (found)
                {
                    if (hadProblems)
                        finalMessage += "\n\n";
                    finalMessage = finalMessage + "The following drivers or agents were updated.\n\n" + String.Join("\n", updateList.ToArray());
                }

                // only write a message if something was selected as the other functions write a message when a single (context) driver or agent has been updated
                if (!String.IsNullOrEmpty(finalMessage))
                    C4System.Instance.ShowMessageBox(finalMessage, "Updated Driver(s) or Agent(s) Status", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                if (found)
                {
                    // reboot message function
                    ShowRebootForDriver();
                }
                C4System.Instance.Refresh();
                Cursor = Cursors.Default;
                RefreshDrivers();
            }
            else
            {
                // Newer controllers: this path runs only when the update agent's V1 interface is
                // available. Otherwise only the common refresh at the end happens.
                Cursor = Cursors.WaitCursor;
                if (DUAgentV1 != null)
                {
                    bool hadProblems = false;
                    List<String> problemList = new List<string>();
                    List<String> selectedListErrors = new List<string>();
                    bool requiresRestart = false;
                    List<String> restartList = new List<string>();
                    List<String> downloadedList = new List<string>();
                    List<DriverInfo> onlineList = new List<DriverInfo>();
                    List<DriverInfo> updateDIList = new List<DriverInfo>();
                    List<DriverInfo> localDIList = new List<DriverInfo>();
                    // Sorts the selection into three lists. Items not in the project go to
                    // onlineList. In-project items with a newer online version go to updateDIList.
                    // All other in-project items, whose local version is at least the online one,
                    // go to localDIList and are queued for verification straight away.
                    foreach (DriverInfo di in m_listView.SelectedObjects)
                    {
                        if (!di.IsInProject)
                        {
                            // Unless the device type and proxy name are the same as some device installed on the system, you can not update drivers and agents that are not in project.
                            onlineList.Add(di);
                        }
                        else if (di.OnlineVersion > di.LocalVersion)
                        {
                            updateDIList.Add(di);
                        }
                        else if (di.LocalVersion > di.OnlineVersion || di.LocalVersion == di.OnlineVersion)
                        {
                            localDIList.Add(di);
                            DUAgentV1.AddDriverToVerify(di.LocalPath);
                        }
                    }
                    // Downloads are staged in a DriverUpdateAgent folder under the temp path.
                    // Every exit from this path deletes the folder.
                    string tempPath = Path.Combine(Path.GetTempPath(), "DriverUpdateAgent");
                    if (!Directory.Exists(tempPath))
                    {
                        Directory.CreateDirectory(tempPath);
                    }
                    if (updateDIList.Count > 0)
                    {
                        // The one-element list is refilled and cleared on each pass, so each
                        // download dialog handles exactly one item. A failure is logged and the
                        // next item is tried.
                        List<DriverItem> list = new List<DriverItem>();
                        foreach (DriverInfo driverInfo in updateDIList)
                        {
                            try
                            {
                                list.Add(driverInfo.DriverItem);
                                using (DownloadDriversForm form = new DownloadDriversForm(list, tempPath, C4DriverType.Driver))
                                {
                                    form.ShowDialog();
                                    foreach (ConfigInfo ci in form.Drivers)
                                    {
                                        string newConfigPath = System.IO.Path.Combine(tempPath, ci.Filename);
                                        // add this driver to the list of drivers to check
                                        downloadedList.Add(newConfigPath);
                                        // Each downloaded file is queued for verification by its
                                        // staged path and remembered so it can be copied into the
                                        // user config folder later.
                                        DUAgentV1.AddDriverToVerify(newConfigPath);
                                        log.Debug("Driver update - Downloading and copying Driver '" + driverInfo.DriverItem.Name + "' succeed!");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Debug("Driver update - Downloading and copying Driver '" + driverInfo.DriverItem.Name + "' issue: ", ex);
                            }
                            list.Clear();
                        }
                    }
                    // Verification reports, per file, whether it can update and whether a restart
                    // is needed. Files that cannot update are listed as problems, and their names
                    // are kept in selectedListErrors so the push loops skip them.
                    UpdateEvaluation[] evals = DUAgentV1.VerifyDrivers().ToArray();
                    foreach (UpdateEvaluation eval in evals)
                    {
                        try
                        {
                            if (eval.CanUpdateDriver)
                            {
                                if (eval.RequiresRestart)
                                {
                                    requiresRestart = true;
                                    restartList.Add(String.Format("{0}", eval.FileName));
                                }
                            }
                            else
                            {
                                hadProblems = true;
                                problemList.Add(String.Format("{0}:  {1}", eval.FileName, eval.UpdateMessage));
                                selectedListErrors.Add(eval.FileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Driver update - UpdateEvaluation Driver '" + eval.FileName + "' issue: ", ex);
                        }
                    }
                    // The wording of the confirmation depends on which of problems and restart
                    // occurred. Declining any variant deletes the staging folder and returns
                    // without refreshing.
                    String txt = String.Empty;
                    String finalMessage = string.Empty;
                    //
                    // test/ see if there are problems or requires restart
                    //
                    if (hadProblems)
                        finalMessage = "\n\nThe following drivers or agents will not update because:\n    " + String.Join("\n    ", problemList.ToArray());
                    if (requiresRestart)
                        finalMessage = finalMessage + "\n\nThe following drivers or agents require restart:\n    " + string.Join("\n    ", restartList.ToArray());
                    if (!String.IsNullOrEmpty(finalMessage))
                    {
                        log.Debug("Driver update - Message to the user with additional info about the errors and restart: " + finalMessage);
                        if (hadProblems && !requiresRestart)
                        {
                            txt = "Composer will update selected drivers or agents from either the Online Database or the local drive.\n\nProblems were encountered. If you continue, drivers or agents with problems will not be updated.";
                            txt += finalMessage + "\n\nDo you wish to continue?\n\n";
                            if (C4System.Instance.ShowMessageBox(txt, "Update Driver or Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                // user doesn't want to continue
                                if (Directory.Exists(tempPath))
                                {
                                    Directory.Delete(tempPath, true);
                                }
                                log.Debug("Driver update - User doesn't want to continue with updating. Option: hadProblems && !requiresRestart");
                                Cursor = Cursors.Default;
                                return;
                            }
                        }
                        else if (requiresRestart && !hadProblems)
                        {
                            txt = "Composer will update selected drivers or agents from either the Online Database or the local drive.\n\nA Director restart is required after update. If you continue, Director will restart after updating drivers or agents.";
                            txt += finalMessage + "\n\nDo you wish to continue?\n\n";
                            if (C4System.Instance.ShowMessageBox(txt, "Update Driver or Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                // user doesn't want to continue
                                if (Directory.Exists(tempPath))
                                {
                                    Directory.Delete(tempPath, true);
                                }
                                Cursor = Cursors.Default;
                                log.Debug("Driver update - User doesn't want to continue with updating. Option: requiresRestart && !hadProblems");
                                return;
                            }
                        }
                        else if (hadProblems && requiresRestart)
                        {
                            txt = "Composer will update selected drivers or agents from either the Online Database or the local drive.\n\nProblems were encountered and a Director restart is required to properly update some drivers or agents. If you continue, drivers or agents with problems will not be updated and Director will restart after updating the remaining drivers or agents.";
                            txt += finalMessage + "\n\nDo you wish to continue?\n\n";
                            if (C4System.Instance.ShowMessageBox(txt, "Update Driver or Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                // user doesn't want to continue
                                if (Directory.Exists(tempPath))
                                {
                                    Directory.Delete(tempPath, true);
                                }
                                Cursor = Cursors.Default;
                                log.Debug("Driver update - User doesn't want to continue with updating. Option: requiresRestart && hadProblems");
                                return;
                            }
                        }
                    }
                    else
                    {
                        txt = "Composer will update selected drivers or agents from either the Online Database or the local drive.\n\nContinue?";
                        if (C4System.Instance.ShowMessageBox(txt, "Update Driver or Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            // user doesn't want to continue
                            if (Directory.Exists(tempPath))
                            {
                                Directory.Delete(tempPath, true);
                            }
                            log.Debug("Driver update - User doesn't want to continue with updating.");
                            Cursor = Cursors.Default;
                            return;
                        }
                    }
                    // copy the drivers from the update directory into \ConfigData where the sync function will find them
                    foreach (String newConfigPath in downloadedList)
                    {
                        try
                        {
                            FileInfo fileInfo = new FileInfo(newConfigPath);
                            fileInfo.CopyTo(Path.Combine(FileManager.UserConfigDataLocation, fileInfo.Name), true);
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Driver update - Copying driver '" + newConfigPath + "' issue", ex);
                        }
                    }

                    // Do the normal update, with the list of drivers that came into Temp.
                    // Update the drivers not inside of the project
                    foreach (DriverInfo di in onlineList)
                    {
                        // Items not in the project use the same direct update as the
                        // older-controller path. They are not sent to the update agent.
                        try
                        {
                            if (di.OnlineVersion > di.LocalVersion)
                            {
                                DriverItem driverItem = (di.DriverItem != null) ? di.DriverItem : new DriverItem(di.ConfigInfo, 0);
                                found = UpdateDriver(driverItem);
                                if (found)
                                {
                                    updateList.Add(String.Format("{0}: Updated to version {1}", di.Filename, di.OnlineVersion));
                                }
                            }
                            else if (di.LocalVersion > di.OnlineVersion)
                            {
                                // the version in Temp may not be updated onto the controller, so either way we want to 
                                // try the update and refresh on this one
                                if (Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(di.LocalPath))
                                {
                                    found = true;
                                    updateList.Add(String.Format("{0}: Updated to version {1}", di.Filename, di.LocalVersion));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Driver update - Updating drivers that are not in project '" + di.Name + "' issue", ex);
                        }
                    }

                    // Update the drivers inside of the project and new versions
                    bool updatedProject = false;// required to say "there is a reboot message"
                    // In-project items with newer online versions are pushed by their local path,
                    // skipping files that failed verification. The restart flag is passed only for
                    // files in the restart list. A failed push shows the broker's error message.
                    foreach (DriverInfo updateDI in updateDIList)
                    {
                        try
                        {
                            // Skipping compares by exact filename string, so the name the
                            // evaluation reports must match DriverInfo.Filename.
                            if (!selectedListErrors.Contains(updateDI.Filename))
                            {
                                if (Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(updateDI.LocalPath) == true)
                                {
                                    DUAgent_AddDriverToUpdate(updateDI.Filename, requiresRestart && restartList.Contains(updateDI.Filename));
                                    updatedProject = true;
                                    // show message of updated registered driver

                                    string msg = String.Format("{0}: Updated to version {1}", updateDI.Filename, updateDI.OnlineVersion);
                                    log.Debug("Driver Update - " + msg);
                                    updateList.Add(msg);
                                }
                                else
                                {
                                    // Couldn't update registered driver to director
                                    string txt2 = String.Format("Broker: {0}", Quasario.Broker.Broker.Instance.BrokerErrorMessage);
                                    MessageBox.Show(C4System.Instance.OwnerWindow, "Unable to update. \r\nReason: " + txt2, "Update failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Driver update - Updating drivers that are not in project '" + updateDI.Name + "' issue", ex);
                        }
                    }

                    // In-project items whose local copy is at least the online version are pushed
                    // the same way, and the summary shows the local version.
                    foreach (DriverInfo localDI in localDIList)
                    {
                        try
                        {
                            if (!selectedListErrors.Contains(localDI.Filename))
                            {
                                if (Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(localDI.LocalPath) == true)
                                {
                                    DUAgent_AddDriverToUpdate(localDI.Filename, requiresRestart && restartList.Contains(localDI.Filename));
                                    updatedProject = true;
                                    // show message of updated registered driver
                                    updateList.Add(String.Format("{0}: Updated to version {1}", localDI.Filename, localDI.LocalVersion));
                                }
                                else
                                {
                                    // Couldn't update registered driver to director
                                    string txt2 = String.Format("Broker: {0}", Quasario.Broker.Broker.Instance.BrokerErrorMessage);
                                    MessageBox.Show(C4System.Instance.OwnerWindow, "Unable to update. \r\nReason: " + txt2, "Update failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Debug("Driver update - localDIList '" + localDI.Name + "' issue", ex);
                        }
                    }

                    // some drivers updated then update the project
                    if (updatedProject)
                    {
                        // Only the two in-project loops set updatedProject. When one has, the
                        // agent applies the registered updates, restarting if any verified file
                        // required it.
                        DUAgentV1.UpdateDrivers(requiresRestart);
                        finalMessage = "The following drivers or agents were updated.\n\n" + String.Join("\n", updateList.ToArray());
                        C4System.Instance.ShowMessageBox(finalMessage, "Updated Driver(s) or Agent(s) Status", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        finalMessage = "There are no items selected that require an update.";
                        C4System.Instance.ShowMessageBox(finalMessage, "Updated Driver(s) or Agent(s) Status", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    if (Directory.Exists(tempPath))
                    {
                        Directory.Delete(tempPath, true);
                    }

                }

            }
            // Common tail for both controller paths: refresh the system model, restore the cursor
            // and reload the list.
            C4System.Instance.Refresh();
            Cursor = Cursors.Default;
            RefreshDrivers();
        }

        /// <summary>
        /// Lets the user pick driver or agent files and adds them to the project
        /// or updates the existing ones.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_addUpdateButton_Click(object sender,
                                             System.EventArgs e)
        {
            // The Shift+Ctrl+Alt check is made after the file dialog closes. When all three keys
            // are held, successful imports skip the final project refresh and list reload.
            bool overrideC4PWarning = false;
            bool found = false;
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Title = "Select Driver or Agent...";
            dlgOpen.Filter = "Driver or Agent files(*.c4i;*.c4z)|*.c4i;*.c4z|c4i file(*.c4i)|*.c4i|c4z file(*.c4z)|*.c4z";
            dlgOpen.Multiselect = true;
            dlgOpen.CheckFileExists = true;
            dlgOpen.CheckPathExists = true;
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift &&
                    (Control.ModifierKeys & Keys.Control) == Keys.Control &&
                    (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    overrideC4PWarning = true;
                }

                try
                {
                    // Each chosen file is handled on its own. An IOException for one file shows a
                    // message and the loop moves on to the next.
                    foreach (String selectedPath in dlgOpen.FileNames)
                    {
                        String filename = Path.GetFileName(selectedPath);

                        // keep previous controller version code for old controllers
                        if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.2.0.0")) < 0)
                        {
                            try
                            {
                                bool resolved;
                                String failedMessage;
                                // Older controllers: try without overwriting first. If the manager
                                // reports the conflict as resolvable, ask the user, and on Yes
                                // retry with overwrite enabled. Otherwise show the failure reason.
                                if (!C4System.Instance.ConfigDataManager.UpdateConfigInfo(selectedPath,
                                                                                          false,
                                                                                          out resolved,
                                                                                          out failedMessage))
                                {
                                    if (resolved)
                                    {
                                        if (C4System.Instance.ShowMessageBox(
                                            "Update failed. \n\nReason: " + failedMessage + "\n\nDo you want to overwrite the existing driver or agent: \"" + filename + "\"?",
                                            "Overwrite existing Driver or Agent?",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                        {
                                            if (!C4System.Instance.ConfigDataManager.UpdateConfigInfo(selectedPath,
                                                                                                      true,
                                                                                                      out resolved,
                                                                                                      out failedMessage))
                                            {
                                                C4System.Instance.ShowMessageBox(
                                                    "Unable to update driver or agent: \"" + filename + "\". \r\nReason: " + failedMessage,
                                                    "Update failed.",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1);
                                            }
                                            else
                                            {
                                                found = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        C4System.Instance.ShowMessageBox(
                                            "Unable to update driver or agent: \"" + filename + "\". \r\nReason: " + failedMessage,
                                            "Update failed.",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }
                                }
                                else
                                {
                                    found = true;
                                }
                            }
                            catch (IOException ex)
                            {
                                C4System.Instance.ShowMessageBox(
                                    "Unable to copy new driver or agent: \"" + filename + "\". Error was:\n" + ex.Message,
                                    "Error writing Driver or Agent.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                            }
                        }
                        // For new controllers (3.2.0.0) and later
                        else
                        {
                            try
                            {
                                // new way to get filename with case considered
                                FileInfo fi = new FileInfo(selectedPath);
                                // FileInfo.Name supplies the filename for the newer-controller
                                // import call.
                                string fileName = fi.Name;

                                if (C4System.Instance.ConfigDataManager.UpdateConfigInfo(selectedPath, fileName))
                                {
                                    found = true;
                                }
                            }
                            catch (IOException ex)
                            {
                                MessageBox.Show(this,
                                    "Unable to copy new driver or agent: \"" + filename + "\". Error was:\n" + ex.Message,
                                    "Error writing Driver or Agent.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                log.Error("Error writing Driver or Agent.", ex);
                            }
                        }
                    }
                    // One successful import among the selected files is enough to trigger a single
                    // refresh after the loop. Exceptions from that refresh land in the outer
                    // catch.
                    if (found && !overrideC4PWarning)
                    {
                        C4System.Instance.Refresh();
                        RefreshDrivers();
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, "Unable to refresh project. Error is:\n" + exc.Message,
                                    "Error refreshing project",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    log.Error("Error refreshing project: ", exc);
                }
            }
        }

        /// <summary>
        /// Prefers the controller's item over the local ConfigInfo when building the info dialog.
        /// Rows with neither open nothing.
        /// </summary>
        private void m_showInfoMenuItem_Click(object sender,
                                              System.EventArgs e)
        {
            DriverInfo di = m_listView.SelectedObject as DriverInfo;
            if (di != null)
            {
                if (di.DriverItem != null)
                {
                    using (DriverInfoDialog form = new DriverInfoDialog(di.DriverItem))
                    {
                        form.ShowDialog(this);
                    }
                }
                else if (di.ConfigInfo != null)
                {
                    using (DriverInfoDialog form = new DriverInfoDialog(di.ConfigInfo))
                    {
                        form.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the controller's copy into the temp folder under the same filename, opens the
        /// chosen compare tool on the local file and that copy, waits for the tool to exit, then
        /// deletes the copy. A failed download returns before anything is launched.
        /// </summary>
        private void m_showDifferencesToolStripMenuItem_Click(object sender,
                                                              EventArgs e)
        {
            DriverInfo di = m_listView.SelectedObject as DriverInfo;
            if (di != null)
            {
                string tempPath = Path.GetTempPath();
                string onlineConfigFileName = Path.Combine(tempPath, di.Filename);
                if (!Quasario.Broker.Broker.Instance.Drivers.GetDriver(tempPath, di.Filename))
                {
                    return;
                }

                // When both tools are known, the per-user registry path wins.
                string comparisonProgram = (m_bcPath != null) ? m_bcPath : m_kdiff3Path;
                try
                {
                    // Both paths are wrapped in quotes so paths containing spaces reach the tool
                    // as single arguments.
                    var proc = Process.Start(comparisonProgram, "\"" + di.ConfigInfo.Path + "\" \"" + onlineConfigFileName + "\"");
                    // Waits in 100 ms slices while pumping messages, so the dialog keeps
                    // repainting while the compare tool is open.
                    while (!proc.HasExited)
                    {
                        proc.WaitForExit(100);
                        Application.DoEvents();
                    }
                    File.Delete(onlineConfigFileName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The context menu's Update item follows the same single or multiple selection dispatch as
        /// the button.
        /// </summary>
        private void m_updateMenuItem_Click(object sender,
                                            EventArgs e)
        {
            m_updateButton_Click(sender, e);
        }

        /// <summary>
        /// Replaces the selected obsolete item. If an online replacement is listed, it is
        /// downloaded and installed into the user config folder, asking before overwriting. The
        /// replacement is then picked from the protocol map, or else the combo map, and pushed to
        /// the controller. If the controller reports a positive version, devices are repointed to
        /// it, the old item is deleted, and two messages are shown.
        /// </summary>
        private void m_replaceObsoleteDriverToolStripMenuItem_Click(object sender,
                                                                   EventArgs e)
        {
            DriverInfo di = m_listView.SelectedObject as DriverInfo;
            ConfigInfo replacement;
            if (C4System.Instance.ConfigDataManager.OnlineReplaces.ContainsKey(di.Filename))
            {
                if (!(C4System.Instance.ConfigDataManager.DownloadDriver(C4System.Instance.ConfigDataManager.OnlineReplaces[di.Filename],
                                                                         C4DriverType.Driver)))
                {
                    return;
                }

                bool resolved;
                String failedMessage;
                if (!C4System.Instance.ConfigDataManager.UpdateConfigInfo(
                    Path.Combine(FileManager.UserConfigDataLocation, C4System.Instance.ConfigDataManager.OnlineReplaces[di.Filename]),
                    false,
                    out resolved,
                    out failedMessage
                    ))
                {
                    if (resolved)
                    {
                        if (C4System.Instance.ShowMessageBox("Confirm that you want to replace the existing driver or agent?",
                                                             "Overwrite existing Driver or Agent?",
                                                             MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question,
                                                             MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            if (!C4System.Instance.ConfigDataManager.UpdateConfigInfo(
                                Path.Combine(FileManager.UserConfigDataLocation,
                                             C4System.Instance.ConfigDataManager.OnlineReplaces[di.Filename]),
                                true,
                                out resolved,
                                out failedMessage
                                ))
                            {
                                C4System.Instance.ShowMessageBox("Unable to update. \r\nReason: " + failedMessage,
                                                                 "Update failed.",
                                                                 MessageBoxButtons.OK,
                                                                 MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        C4System.Instance.ShowMessageBox("Unable to update. \r\nReason: " + failedMessage,
                                                         "Update failed.",
                                                         MessageBoxButtons.OK,
                                                         MessageBoxIcon.Error);
                    }
                }
            }
            Cursor = Cursors.WaitCursor;
            replacement = null;
            if (C4System.Instance.ConfigDataManager.ReplacementProtocols.ContainsKey(di.Filename))
            {
                replacement = C4System.Instance.ConfigDataManager.ReplacementProtocols[di.Filename];
            }
            else
            {
                // The indexer throws KeyNotFoundException when the filename is in neither
                // replacement map.
                replacement = C4System.Instance.ConfigDataManager.ReplacementCombos[di.Filename];
            }
            Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(replacement.Path);
            int driverVersion = 0;
            Broker.DriverInfo updatedDriverInfo = Quasario.Broker.Broker.Instance.Drivers.GetDriverInfo(replacement.Filename);
            if ((updatedDriverInfo != null) && (updatedDriverInfo.Version != null))
            {
                // The controller reports its version as a string; a non-numeric value makes
                // Int32.Parse throw FormatException.
                driverVersion = Int32.Parse(updatedDriverInfo.Version);
            }
            // A version of 0, including the case where no info came back, counts as failure and
            // leaves devices untouched.
            if (driverVersion > 0)
            {
                foreach (Device d in C4System.Instance.ItemManager.GetDevicesByFilename(di.Filename))
                {
                    d.ChangeConfigDataFile(replacement.Filename);
                }
                // Deletes through the menu handler, which acts on the currently selected row, the
                // same di while the selection is unchanged.
                m_deleteMenuItem_Click(sender, e);
                C4System.Instance.ShowMessageBox("The item " + di.Filename + " was successfully updated to " + replacement.Filename,
                                                 "Update Complete",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Information,
                                                 MessageBoxDefaultButton.Button1);
                this.Refresh();

                string restartMessage = @"Some drivers or agents may require a system restart in order to successfully complete their update. Quasario recommends manually restarting Director to ensure functionality after the update has been applied.";
                C4System.Instance.ShowMessageBox(restartMessage,
                                                 "Restart Director",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Information,
                                                 MessageBoxDefaultButton.Button1);
            }
            else
            {
                C4System.Instance.ShowMessageBox("There was an error upgrading the item " + di.Filename + " to " + replacement.Filename,
                                                 "Update Error",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Replaces an obsolete driver or agent from the replacement lists as well as from online.
        /// Returns true when the replacement succeeded.
        /// </summary>
        /// <param name="di"></param>
        /// <returns></returns>
        private bool ReplaceObsoleteDriver(DriverInfo di)
        {
            // Same replacement flow as the menu handler, but it returns a result. A missing map
            // entry or null data during the lookup phase is logged, and the method returns found
            // as it stands at that point.
            bool found = false;
            ConfigInfo replacement = null;
            try
            {
                if (C4System.Instance.ConfigDataManager.OnlineReplaces.ContainsKey(di.Filename))
                {
                    if (!(C4System.Instance.ConfigDataManager.DownloadDriver(C4System.Instance.ConfigDataManager.OnlineReplaces[di.Filename],
                                                                             C4DriverType.Driver)))
                    {
                        return found;
                    }

                    bool resolved;
                    String failedMessage;
                    if (!C4System.Instance.ConfigDataManager.UpdateConfigInfo(
                        Path.Combine(FileManager.UserConfigDataLocation, C4System.Instance.ConfigDataManager.OnlineReplaces[di.Filename]),
                        false,
                        out resolved,
                        out failedMessage))
                    {
                        if (resolved)
                        {
                            if (C4System.Instance.ShowMessageBox("Confirm that you want to replace the existing driver or agent?",
                                                                 "Overwrite existing driver or agent?",
                                                                 MessageBoxButtons.YesNo,
                                                                 MessageBoxIcon.Question,
                                                                 MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                if (!C4System.Instance.ConfigDataManager.UpdateConfigInfo(
                                    Path.Combine(FileManager.UserConfigDataLocation,
                                                 C4System.Instance.ConfigDataManager.OnlineReplaces[di.Filename]),
                                    true,
                                    out resolved,
                                    out failedMessage
                                    ))
                                {
                                    C4System.Instance.ShowMessageBox("Unable to update. \r\nReason: " + failedMessage,
                                                                     "Update failed.",
                                                                     MessageBoxButtons.OK,
                                                                     MessageBoxIcon.Error);
                                }
                                else
                                {
                                    found = true;
                                }
                            }
                        }
                        else
                        {
                            C4System.Instance.ShowMessageBox("Unable to update. \r\nReason: " + failedMessage,
                                                             "Update failed.",
                                                             MessageBoxButtons.OK,
                                                             MessageBoxIcon.Error);
                        }
                    }
                }

                // The protocol map is consulted first. Combos are the fallback, and their indexer
                // throws KeyNotFoundException, caught below, when the name is in neither map.
                Cursor = Cursors.WaitCursor;
                if (C4System.Instance.ConfigDataManager.ReplacementProtocols.ContainsKey(di.Filename))
                {
                    replacement = C4System.Instance.ConfigDataManager.ReplacementProtocols[di.Filename];
                }
                else
                {
                    replacement = C4System.Instance.ConfigDataManager.ReplacementCombos[di.Filename];
                }
            }
            catch (KeyNotFoundException knfe)
            {
                log.Error(knfe.Message, knfe);

                Cursor = Cursors.Default;
                return found;
            }
            catch (NullReferenceException nre)
            {
                log.Error(nre.Message, nre);

                Cursor = Cursors.Default;
                return found;
            }
            try
            {
                // The push result is not checked here. Success is judged by the version the
                // controller then reports for the replacement filename.
                Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(replacement.Path);

                int driverVersion = 0;
                Broker.DriverInfo updatedDriverInfo = Quasario.Broker.Broker.Instance.Drivers.GetDriverInfo(replacement.Filename);
                if ((updatedDriverInfo != null) && (updatedDriverInfo.Version != null))
                {
                    driverVersion = Int32.Parse(updatedDriverInfo.Version);
                }

                if (driverVersion > 0)
                {
                    foreach (Device d in C4System.Instance.ItemManager.GetDevicesByFilename(di.Filename))
                    {
                        d.ChangeConfigDataFile(replacement.Filename);
                    }

                    // The old item is removed and the list reloaded only after every device using
                    // it has been pointed at the replacement file.
                    DeleteDriver(di);
                    C4System.Instance.ShowMessageBox("The driver or agent " + di.Filename + " was successfully updated to " + replacement.Filename, "Update Complete", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.Refresh();

                    found = true;
                }
                else
                {
                    C4System.Instance.ShowMessageBox("There was an error upgrading the driver or agent " + di.Filename + " to " + replacement.Filename, "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            catch (NullReferenceException nre)
            {
                log.Error(nre.Message, nre);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return found;
        }

        /// <summary>
        /// Chooses a sync direction. With no controller copy it syncs from local. With no local
        /// copy it syncs from the controller. If the local version is higher, for example 7 against
        /// 5, it syncs from local. A writable item otherwise syncs from the controller. A read-only
        /// item whose local copy is not newer only gets an error box.
        /// </summary>
        private bool SyncNewest(DriverInfo di)
        {
            bool found = false;
            if (di.DriverItem == null)
            {
                // there is no online version of this config info, so
                // sync with local
                found = SyncLocal(di);
            }
            else if (!m_canSyncLocal)
            {
                // there is no local version of this config info, so
                // sync with controller
                found = SyncController(di);
            }
            else if (di.ConfigInfo.Version > di.DriverItem.Version)
            {
                // the local version is newer, sync with that one.
                found = SyncLocal(di);
            }
            else if (!di.ReadOnly)
            {
                //otherwise, sync with the controller version
                found = SyncController(di);
            }
            else
            {
                C4System.Instance.ShowMessageBox("Only drivers or agents located in " + FileManager.UserConfigDataLocation + " can be synchronized from the controller.", "Sync failed.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            return found;
        }

        /// <summary>
        /// Reads a driver definition as text. .c4i and .c4t files are read whole. For .c4z, the
        /// driver.xml entry inside the zip is read. The extension check ignores case.
        /// </summary>
        private string GetConfigInfo(string fileName)
        {
            string fileContent = string.Empty;

            if (Path.GetExtension(fileName).ToLower() == ".c4i" || Path.GetExtension(fileName).ToLower() == ".c4t")
            {
                fileContent = File.ReadAllText(fileName);
            }
            else if (Path.GetExtension(fileName).ToLower() == ".c4z")
            {
                try
                {
                    // A .c4z without driver.xml gives a null entry, and the resulting exception,
                    // like any zip read failure, is caught and an empty string returned. Read
                    // errors on .c4i or .c4t are not caught here.
                    using (ZipFile zip = new ZipFile(fileName))
                    {
                        using (Stream stream = zip["driver.xml"].OpenReader())
                        {
                            fileContent = new StreamReader(stream).ReadToEnd();
                        }
                    }
                }
                catch (Exception e)
                {
                    String errMsg = "Unable to load " + fileName + e.Message;
                    return fileContent;
                }
            }
            else
                return fileContent;

            return fileContent;
        }

        /// <summary>
        /// Maps an update evaluation code to a user message and title, optionally shows it, and
        /// returns the text. An unknown code yields empty strings, which are still shown if
        /// requested. The known codes read di.ConfigInfo, so it must be non-null.
        /// </summary>
        private string ShowUpdateErrorMessage(DriverInfo di, String UpdateEvalCode, bool showMessage)
        {
            string errMsg = string.Empty;
            String txtTitle = string.Empty;
            switch (UpdateEvalCode)
            {
                case "ERROR_FILE_NAMES_MUST_MATCH":
                    errMsg = String.Format("Unable to update driver or agent. New filename must match the existing filename ({0}).", di.ConfigInfo.Filename);
                    txtTitle = "Update Driver or Agent Failed";
                    break;
                case "ERROR_LOADING_DRIVER":
                    errMsg = String.Format("Unable to load existing driver or agent ({0}).", di.ConfigInfo.Filename);
                    txtTitle = "Update Driver or Agent Failed";
                    break;
                case "ERROR_FAILED_TO_GET_DRIVER_VERSION":
                    errMsg = String.Format("Unable to get version of existing driver or agent ({0}).", di.ConfigInfo.Filename);
                    txtTitle = "Update Driver or Agent Failed";
                    break;
                case "ERROR_FAILED_TO_GET_PROXY_DETAILS":
                    errMsg = String.Format("Unable to get proxy details of the driver or agent ({0}).", di.ConfigInfo.Filename);
                    txtTitle = "Update Driver or Agent Failed";
                    break;
                case "ERROR_PROXY_MISMATCH":
                    errMsg = String.Format("Unable to update driver or agent. There is a proxy mismatch ({0}).", di.ConfigInfo.Filename);
                    txtTitle = "Update Driver or Agent Failed";
                    break;
            }
            if (showMessage)
            {
                MessageBox.Show(this, errMsg, txtTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return errMsg;
        }

        /// <summary>
        /// This function performs a backup update (Sync) of driver that are either 
        /// in the project but not updated as well as newly downloaded drivers that
        /// need to be replaced.
        /// </summary>
        private bool SyncLocal(DriverInfo di)
        {
            // Older controllers push the local file through the broker and then update the
            // project's c4i record. Newer ones hand the local config path and filename to the
            // config data manager and return its result.
            bool found = false;
            if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.2.0.0")) < 0)
            {
                if (Quasario.Broker.Broker.Instance.Drivers.UpdateDriver(di.LocalPath))
                {
                    C4System.Instance.Controller.UpdateProjectC4i(new FileInfo(di.Filename));
                    found = true;
                }
            }
            else
            {
                found = C4System.Instance.ConfigDataManager.UpdateConfigInfo(di.ConfigInfo.Path, di.ConfigInfo.Filename);
            }

            return found;
        }

        /// <summary>
        /// Pulls the controller's copy over the local file and reloads it. Files under the shared
        /// ConfigDataLocation folder are refused with a message. The download's own return value is
        /// ignored; success is the reload result, and any exception gives false.
        /// </summary>
        private bool SyncController(DriverInfo di)
        {
            bool found = false;
            if (di.ConfigInfo != null && di.ConfigInfo.Path.StartsWith(FileManager.ConfigDataLocation))
            {
                C4System.Instance.ShowMessageBox("Only drivers or agents located in " + FileManager.UserConfigDataLocation + " can be synchronized from the controller.", "Sync failed.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                try
                {
                    // The download goes into the folder of the item's LocalPath under the same
                    // filename, replacing the local copy that ReloadConfigInfo then re-reads.
                    Quasario.Broker.Broker.Instance.Drivers.GetDriver(Path.GetDirectoryName(di.LocalPath), di.Filename);
                    found = C4System.Instance.ConfigDataManager.ReloadConfigInfo(di.LocalPath);
                }
                catch
                {
                    // failures are ignored; found stays false
                }
            }
            return found;
        }

        /// <summary>
        /// Deletes the selected row's item. A non-DriverInfo or missing selection does nothing.
        /// </summary>
        private void m_deleteMenuItem_Click(object sender, EventArgs e)
        {
            DriverInfo di = m_listView.SelectedObject as DriverInfo;
            if (di != null)
            {
                DeleteDriver(di);
            }
        }

        /// <summary>
        /// Deletes without confirmation. The local file is removed unless it sits in the shared
        /// ConfigDataLocation folder, and the controller copy is removed only when it is not used
        /// by the project. The list is reloaded in every case, even when neither removal applied.
        /// </summary>
        private void DeleteDriver(DriverInfo di)
        {
            if (di.ConfigInfo != null && !di.ConfigInfo.Path.StartsWith(FileManager.ConfigDataLocation))
            {
                // File.Delete exceptions, such as a locked file, are not caught here and propagate
                // to the caller.
                File.Delete(di.ConfigInfo.Path);
            }
            if (di.DriverItem != null && !di.IsInProject)
            {
                Quasario.Broker.Broker.Instance.Drivers.RemoveDriver(di.DriverItem.Filename);
            }
            RefreshDrivers();
        }

        /// <summary>
        /// Builds a multi-line tooltip for the hovered row, with tab-aligned fields, a 400-pixel
        /// maximum width and a 15-second display time.
        /// </summary>
        private void m_listView_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            DriverInfo di = e.Model as DriverInfo;
            e.Title = "";
            e.Text = "";
            e.IsBalloon = false;
            e.ToolTipControl.SetMaxWidth(400);
            e.AutoPopDelay = 15000;

            // Only exactly -1 is shown as "n/a" here, so 0 shows as "0", whereas the version
            // columns show "n/a" for 0 as well.
            String onlineVersion = di.OnlineVersion.ToString();
            if (di.OnlineVersion == -1)
                onlineVersion = "n/a";
            String localVersion = di.LocalVersion.ToString();
            if (di.LocalVersion == -1)
                localVersion = "n/a";
            String controllerVersion = di.ControllerVersion.ToString();
            if (di.ControllerVersion == -1)
                controllerVersion = "n/a";

            e.Title = di.Name;
            // The label is "Driver" only when DriverType equals the Driver enum name exactly; any
            // other type string is labelled "Agent".
            e.Text = String.Format(((di.DriverType == C4DriverType.Driver.ToString()) ? "Driver " : "Agent ") + "file:\t\t{0}", di.Filename);
            e.Text += String.Format("\r\nDevice Type:\t\t{0}", di.DeviceType);
            e.Text += String.Format("\r\nModel:\t\t\t{0}", di.Model);
            e.Text += String.Format("\r\nManufacturer:\t\t{0}", di.Manufacturer);
            e.Text += String.Format("\r\nOnline version:\t\t{0}", onlineVersion);
            e.Text += String.Format("\r\nLocal version:\t\t{0}", localVersion);
            e.Text += String.Format("\r\nController version:\t{0}", controllerVersion);
            e.Text += String.Format("\r\n{0}", di.StatusDetail);
        }

        /// <summary>
        /// Generic advice shown after direct updates. It does not restart anything itself.
        /// </summary>
        private void ShowRebootForDriver()
        {
            string txt = String.Format("Some drivers or agents may require a system restart in order to successfully complete their update. Quasario recommends manually restarting Director to ensure functionality after the update has been applied.");
            C4System.Instance.ShowMessageBox(txt, "Restart Director", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// With several rows selected, the multi-update path runs; with one, the single-item dialog
        /// opens. Exceptions from either are logged at debug level only, and the user sees nothing.
        /// </summary>
        private void m_updateButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_listView.SelectedObjects.Count > 1)
                {
                    //update all highlighted items
                    m_updateAllButton_Click(sender, e);
                }
                else if (m_listView.SelectedObject != null)
                {
                    UpdateSingleDriver();
                }
            }
            catch (Exception ex)
            {
                log.Debug("Driver Update error! ", ex);
            }
        }

        /// <summary>
        /// Copies the capability flags, computed at the last selection change, into the update
        /// dialog. On OK, it runs the option the user picked and reloads the list when that option
        /// reports success.
        /// </summary>
        private void UpdateSingleDriver()
        {
            if (m_listView.SelectedObject == null)
                return;

            DriverInfo di = m_listView.SelectedObject as DriverInfo;
            if (di == null)
                return;

            using (ManageDriversUpdateForm updateForm = new ManageDriversUpdateForm(di))
            {
                updateForm.CanUpdate = this.m_canUpdate;
                updateForm.CanReplaceObsolete = this.m_canReplaceObsolete;
                updateForm.CanSyncNewest = this.m_canSyncNewest;
                updateForm.CanSyncLocal = this.m_canSyncLocal;
                updateForm.CanSyncController = this.m_canSyncController;

                if (updateForm.ShowDialog(this) == DialogResult.OK)
                {
                    Boolean found = false;
                    switch (updateForm.UpdateOptions)
                    {
                        // On newer controllers the item is downloaded to the staging folder and
                        // imported from there. found ends up as the result of the last imported
                        // file.
                        case UpdateOptions.Update:
                            // keep previous controller version code for old controllers
                            if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.2.0.0")) < 0)
                            {
                                DriverItem driverItem = (di.DriverItem != null) ? di.DriverItem : new DriverItem(di.ConfigInfo, 0);
                                if (UpdateDriver(driverItem))
                                {
                                    // show reboot popup message here
                                    ShowRebootForDriver();
                                    found = true;
                                }
                            }
                            else // For new controllers (3.2.0.0) and later
                            {
                                string tempPath = Path.Combine(Path.GetTempPath(), "DriverUpdateAgent");
                                if (!Directory.Exists(tempPath))
                                {
                                    Directory.CreateDirectory(tempPath);
                                }
                                List<DriverItem> list = new List<DriverItem>();
                                list.Add(di.DriverItem);
                                using (DownloadDriversForm form = new DownloadDriversForm(list, tempPath, C4DriverType.Driver))
                                {
                                    // create driver, display messages from driver - take actions to download the driver into temp directory
                                    form.ShowDialog();
                                    foreach (ConfigInfo ci in form.Drivers)
                                    {
                                        string newConfigPath = System.IO.Path.Combine(tempPath, ci.Filename);
                                        found = C4System.Instance.ConfigDataManager.UpdateConfigInfo(newConfigPath, ci.Filename);
                                    }
                                }
                                if (Directory.Exists(tempPath))
                                {
                                    Directory.Delete(tempPath, true);
                                }
                            }
                            break;
                        case UpdateOptions.SyncNewest:
                            found = SyncNewest(di);
                            // On older controllers the reboot advice follows SyncNewest whatever
                            // its outcome; SyncLocal below shows it only on success.
                            if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.2.0.0")) < 0)
                            {
                                ShowRebootForDriver();
                            }
                            break;
                        case UpdateOptions.SyncLocal:
                            if (SyncLocal(di))
                            {
                                found = true;
                                if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("3.2.0.0")) < 0)
                                {
                                    ShowRebootForDriver();
                                }
                            }
                            break;
                        // Pulling from the controller shows no reboot advice.
                        case UpdateOptions.SyncController:
                            found = SyncController(di);
                            break;
                        case UpdateOptions.ReplaceObsolete:
                            if (ReplaceObsoleteDriver(di))
                            {
                                ShowRebootForDriver();
                                found = true;
                            }
                            break;
                    }
                    if (found)
                    {
                        // Pumps pending messages so the closed dialog is repainted away before the
                        // list reload starts.
                        Application.DoEvents();
                        RefreshDrivers();
                    }
                }
            }
        }

        /// <summary>
        /// The scheduler control is rebuilt every time the Auto Update tab is selected, so it
        /// reflects the current scheduler entries.
        /// </summary>
        private void manageDriversTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if the tab control for the "Auto Update" Tab has been selected then call the function to get information about the scheduler.
            if (manageDriversTabControl.SelectedTab.Equals(autoUpdateDriversTabPage))
            {
                GetSchedulerInformation();
            }
        }

        /// <summary>
        /// Clears any selection before the filter hides rows, then reruns the selection handler so
        /// it is not working on rows being filtered out.
        /// </summary>
        private void m_listView_Filter(object sender, FilterEventArgs e)
        {
            if (m_listView.SelectedObject != null || m_listView.SelectedObjects.Count > 0)
            {
                // prevents the display from trying to zero out items while the filter is zeroing out items
                m_listView.SelectedObjects.Clear();
                m_listView.SelectedObject = null;
                m_listView_SelectedIndexChanged(sender, new System.EventArgs());
            }
        }

        /// <summary>
        /// Was right clicking a filtered item and causing a Null Reference Exception,
        /// so added cancel if Nulls exist.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_contextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Opening the context menu is cancelled unless a single object is selected, so the
            // menu actions are reached only with a row in SelectedObject.
            Object test = m_listView.SelectedObject;
            e.Cancel = (test == null);
        }
    }
}
