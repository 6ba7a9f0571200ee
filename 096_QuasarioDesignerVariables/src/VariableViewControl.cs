/*
 * Shows a controller's variables in two lists: user variables (device ID 100001) in the top,
 * editable list, and all other variables in a read-only lower list that the checkbox reveals. The
 * full list is loaded on a BackgroundWorker, and system events then add, remove or rename single
 * rows on the UI thread. Value changes arrive through OnVariableModified and go into a keyed
 * queue. A background task drains that queue, copies the new values onto the row objects and
 * redraws a list only after enough of its rows have changed. Edits made in the grid are not
 * written to the row objects; they are sent to the variable manager instead.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using BrightIdeasSoftware;

namespace Quasario.Designer.Variables
{
    public partial class VariableViewControl : UserControl
    {

        /// <summary>
        /// Orders the device list shown in the DEVICEID value editor by each item's ToString()
        /// text, so devices appear alphabetically by display text.
        /// </summary>
        private class DeviceItemComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                // -1 is the fallback, so any exception in the comparison, such as a null argument,
                // ranks x before y instead of breaking the sort.
                int result = -1;
                try
                {
                    // Uses String.Compare with the current culture, so "alpha" and "Alpha" sort
                    // next to each other.
                    result = String.Compare(x.ToString(), y.ToString());
                }
                catch (Exception) { }
                return result;
            }
        }

        /// <summary>
        /// Renderer for the Value column that fills COLOR cells with the stored colour as a swatch;
        /// the column's AspectGetter returns empty text for those rows so no text is drawn over the
        /// swatch.
        /// </summary>
        private class ValueRenderer : BaseRenderer
        {
            public override bool OptionalRender(Graphics g, Rectangle r)
            {
                // RowObject is the model of the row being drawn; rows that are not a Variable are
                // passed through to normal drawing.
                Variable v = RowObject as Variable;
                if (v != null && v.VariableType == VariableType.VARIABLE_TYPE_COLOR)
                {

                    using (Brush fillBrush = new SolidBrush(ValueRenderer.ParseColor(v.Value)))
                    {
                        g.FillRectangle(fillBrush, r);
                    }
                    // Returning true tells ObjectListView this cell has been drawn; returning
                    // false below leaves it to the default text drawing.
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Converts a stored colour string to a Color and falls back to black rather than
            /// throwing. For example, "#FF0000" comes back as red, while "red" (no leading #) or
            /// "#ZZ" both come back as Color.Black.
            /// </summary>
            public static Color ParseColor(string colorString)
            {
                // Only strings that start with '#' are passed to ColorConverter, so named colours
                // stored without the prefix are never parsed.
                if (!colorString.StartsWith("#"))
                    return Color.Black;

                try
                {
                    return (Color)new ColorConverter().ConvertFromString(colorString);
                }
                catch (Exception)
                {
                    return Color.Black;
                }
            }
        }

        /// <summary>
        /// Agent passed in by the constructor; it is stored here and not used elsewhere in this
        /// class.
        /// </summary>
        private VariableAgent m_agent = null;
        private GradientPanel gradientPanel1;
        private FastObjectListView variablesListView;
        private CheckBox m_includesystemCheckBox;
        private OLVColumn variablenameColumn;
        private OLVColumn valueColumn;
        private Button deleteButton;
        private Button addButton;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolTip toolTip1;
        /// <summary>
        /// Cleared in the constructor for older controllers; it turns off editing of the
        /// description column and is passed to NewVarForm when a variable is added.
        /// </summary>
        private bool m_displayDescription = true;
        private OLVColumn typeColumn;
        private OLVColumn descriptionColumn;
        private SplitContainer splitContainer1;
        private FastObjectListView systemvariablesListView;
        private OLVColumn sv_nameColumn;
        private OLVColumn sv_devicenameColumn;
        private OLVColumn sv_valueColumn;
        private OLVColumn sv_variabletypeColumn;
        private OLVColumn sv_descriptionColumn;
        private GradientPanel m_subHeader;
        private OLVColumn lastupdatedColumn;
        private OLVColumn sv_lastupdatedColumn;
        /// <summary>
        /// Pending value updates keyed by Variable.UniqueID. A second change to the same variable
        /// before the refresh task reaches it replaces the first, so only the latest value is
        /// applied and each variable sits in the queue at most once.
        /// </summary>
        private readonly ConcurrentDictionary<string, VariableRefresh> _refreshVariablesQueue = new ConcurrentDictionary<string, VariableRefresh>();
        /// <summary>
        /// Created with each start of the refresh task; Dispose cancels it, which only stops a task
        /// that has not begun running, because the loop itself exits through _shutdownRefreshEvent.
        /// </summary>
        private CancellationTokenSource _refreshToken;
        /// <summary>
        /// Starts signalled so the refresh loop runs; it is reset while a list sorts, so the loop
        /// blocks before handling the next queued update.
        /// </summary>
        private readonly ManualResetEvent _pauseRefreshEvent = new ManualResetEvent(true);
        /// <summary>
        /// Starts unsignalled; Dispose sets it to end the refresh loop.
        /// </summary>
        private readonly ManualResetEvent _shutdownRefreshEvent = new ManualResetEvent(false);
        private Task _refreshVariablesTask;
        /// <summary>
        /// Guards VerifyRefreshQueue so two threads reporting changes at once cannot start two
        /// refresh tasks.
        /// </summary>
        private readonly object _lock = new object();

        private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Row remembered when focus leaves the control; the constructor adds it back to the user
        /// list's selection.
        /// </summary>
        private object m_lastSelected;

        /// <summary>
        /// Sets up the columns, loads the lists and subscribes to system events.
        /// InitializeComponent must run first, because every column and list used below is created
        /// there.
        /// </summary>
        public VariableViewControl(VariableAgent agent)
        {
            InitializeComponent();
            m_agent = agent;

            valueColumn.Renderer = new ValueRenderer();
            // Turns the stored string into display text for the user Value column. BOOL "1" shows
            // as "True" and any other value as "False". DEVICEID "42" shows as "(42) Name", or as
            // "(42) Parent->Name" for protocol and proxy devices, and as empty text when no item
            // has that ID. COLOR shows empty text because ValueRenderer paints the cell.
            valueColumn.AspectGetter = delegate (object x)
            {
                if (x == null) return String.Empty;
                if (((Variable)x).VariableType == VariableType.VARIABLE_TYPE_BOOL)
                {
                    if (((VariableItem)x).Value == "1") return "True";
                    return "False";
                }

                if (((Variable)x).VariableType == VariableType.VARIABLE_TYPE_DEVICEID)
                {
                    // Convert.ToInt32 parses the stored value, so a DEVICEID value must hold an
                    // integer string such as the "0" set when the variable is created.
                    SystemItem devItem = C4System.Instance.ItemManager.ItemFromID(Convert.ToInt32(((VariableItem)x).Value));
                    if (devItem == null) return String.Empty;
                    else
                    {
                        if (devItem is ProtocolDevice || devItem is ProxyDevice)
                        {
                            return String.Format("({0}) {1}->{2}", devItem.ID.ToString(), devItem.Parent.DisplayItem.Name, devItem.DisplayItem.Name);
                        }
                        return String.Format("({0}) {1}", devItem.ID.ToString(), devItem.DisplayItem.Name);
                    }
                }

                if (((Variable)x).VariableType == VariableType.VARIABLE_TYPE_COLOR)
                    return string.Empty;

                return ((VariableItem)x).Value;
            };

            // Same mapping as the user Value column, kept as its own delegate for the system
            // list's Value column.
            sv_valueColumn.AspectGetter = delegate (object x)
            {
                if (x == null) return String.Empty;
                if (((Variable)x).VariableType == VariableType.VARIABLE_TYPE_BOOL)
                {
                    if (((VariableItem)x).Value == "1") return "True";
                    return "False";
                }

                if (((Variable)x).VariableType == VariableType.VARIABLE_TYPE_DEVICEID)
                {
                    SystemItem devItem = C4System.Instance.ItemManager.ItemFromID(Convert.ToInt32(((VariableItem)x).Value));
                    if (devItem == null) return String.Empty;
                    else
                    {
                        if (devItem is ProtocolDevice || devItem is ProxyDevice)
                        {
                            return String.Format("({0}) {1}->{2}", devItem.ID.ToString(), devItem.Parent.DisplayItem.Name, devItem.DisplayItem.Name);
                        }
                        return String.Format("({0}) {1}", devItem.ID.ToString(), devItem.DisplayItem.Name);
                    }
                }

                if (((Variable)x).VariableType == VariableType.VARIABLE_TYPE_COLOR)
                    return string.Empty;

                return ((VariableItem)x).Value;
            };

            // Controllers below the version in this comparison get no description editing, either
            // in the grid or in the add dialog.
            if (C4System.Instance.ControllerVersion.CompareTo(new ControllerVersion("2.10.0.0")) < 0)
            {
                descriptionColumn.IsEditable = m_displayDescription = false;
            }

            // The system list starts hidden, matching the unchecked "Display System Variables"
            // box.
            splitContainer1.Panel2Collapsed = true;
            this.Cursor = Cursors.WaitCursor;
            // Pumps pending messages so the wait cursor shows before the list load starts.
            Application.DoEvents();
            // Starts the load and returns at once; the lists are filled later when the
            // BackgroundWorker reports back.
            BuildVariablesList();

            // These subscriptions are removed in Dispose; that must happen there because
            // C4System.Instance would otherwise keep a reference to this control.
            C4System.Instance.SystemChanged += OnSystemChanged;
            C4System.Instance.VariableAdded += OnVariableAdded;
            C4System.Instance.VariableRemoved += OnVariableRemoved;
            C4System.Instance.VariableRenamed += OnVariableRenamed;
            C4System.Instance.VariableModified += OnVariableModified;
            C4System.Instance.VariableBindingAdded += OnVariableBindingAdded;
            C4System.Instance.VariableBindingRemoved += OnVariableBindingRemoved;
            C4System.Instance.VariableBindingRenamed += OnVariableBindingRenamed;
            variablesListView.SelectedObjects.Add(m_lastSelected);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Attached to BeforeSorting of both lists by VerifyRefreshQueue, so the refresh task does
        /// not change row objects while a list is being sorted.
        /// </summary>
        private void PauseRefreshThreadBeforeSortHandler(object sender, BeforeSortingEventArgs args)
        {
            _pauseRefreshEvent.Reset();
        }

        private void ResumeRefreshThreadAfterSortHandler(object sender, AfterSortingEventArgs args)
        {
            _pauseRefreshEvent.Set();
        }

        /// <summary>
        /// Counts a task in any state but Faulted as running, including one that has already
        /// completed or was cancelled.
        /// </summary>
        private bool IsQueueRunning => _refreshVariablesTask != null && _refreshVariablesTask.Status != TaskStatus.Faulted;

        /// <summary>
        /// Starts the refresh task on demand. It checks once without the lock for the common case
        /// and again inside the lock, so a concurrent caller cannot start a second task. A faulted
        /// task is logged and replaced with a new one.
        /// </summary>
        private void VerifyRefreshQueue()
        {
            if (IsQueueRunning)
                return;

            lock (_lock)
            {
                if (IsQueueRunning)
                    return;

                if (_refreshVariablesTask?.Exception != null)
                {
                    _log.Warn($"Variable agent refresh thread failed, restarting thread.  Exception: {_refreshVariablesTask.Exception.InnerException}");
                }
                _refreshToken = new CancellationTokenSource();
                _refreshVariablesTask = Task.Run(() => { RefreshVariables(); },
                    _refreshToken.Token);

                // Each start of the task attaches the pause and resume handlers to both lists.
                variablesListView.BeforeSorting += PauseRefreshThreadBeforeSortHandler;
                variablesListView.AfterSorting += ResumeRefreshThreadAfterSortHandler;
                systemvariablesListView.BeforeSorting += PauseRefreshThreadBeforeSortHandler;
                systemvariablesListView.AfterSorting += ResumeRefreshThreadAfterSortHandler;
            }
        }

        /// <summary>
        /// Loop run by the refresh task. It waits while a sort is in progress, stops when the
        /// shutdown event is set, and otherwise takes one queued update at a time. When the queue
        /// is empty it polls every 250 ms.
        /// </summary>
        private void RefreshVariables()
        {
            // Counts updates applied to each list since that list was last redrawn; a count is set
            // back to 0 after each redraw.
            Dictionary<ObjectListView, int> updateCounts = new Dictionary<ObjectListView, int>();

            while (true)
            {
                _pauseRefreshEvent.WaitOne(Timeout.Infinite);

                if (_shutdownRefreshEvent.WaitOne(0))
                    break;

                if (_refreshVariablesQueue.IsEmpty)
                {
                    Thread.Sleep(250);
                    continue;
                }

                // Takes whatever pair the dictionary enumerates first, so updates are not handled
                // in arrival order; if another thread removes that key first, the loop simply
                // tries again.
                KeyValuePair<string, VariableRefresh> firstPair = _refreshVariablesQueue.FirstOrDefault();
                VariableRefresh refresh;
                if (!_refreshVariablesQueue.TryRemove(firstPair.Key, out refresh))
                    continue;

                if (!updateCounts.ContainsKey(refresh.ListView))
                {
                    updateCounts.Add(refresh.ListView, 0);
                }
                int updateCount = ++updateCounts[refresh.ListView];

                // Copies the new values onto the row object already held by the list; nothing is
                // redrawn here.
                UpdateVariable(refresh);

                int itemCount = refresh.ListView.GetItemCount();
                // An empty list is never redrawn, because a change has no row to update.
                if (itemCount <= 0) continue;

                // Redraws only once more than 2% of the list's rows have changed. With 100 rows,
                // updates 1 and 2 give 0.01 and 0.02 and are skipped, and the third (0.03)
                // triggers a redraw. With fewer than 50 rows, every single update triggers one,
                // for example 1/40 = 0.025.
                if (updateCount * 1.0 / itemCount <= 0.02) continue;

                RefreshLists(refresh.ListView);
                updateCounts[refresh.ListView] = 0;
            }
        }

        private void UpdateVariable(VariableRefresh variableRefresh)
        {
            // Finds the row object through Variable.Equals; if the variable is not in that list
            // (for example, it was removed after being queued), the update is dropped.
            Variable existing = variableRefresh.ListView.Objects.Cast<Variable>().FirstOrDefault(v =>v.Equals(variableRefresh.ModifiedVariable));
            if (existing == null) return;

            existing.Value = variableRefresh.ModifiedVariable.Value;
            existing.Description = variableRefresh.ModifiedVariable.Description;
            existing.LastUpdated = variableRefresh.ModifiedVariable.LastUpdated;
        }

        /// <summary>
        /// Called from the refresh task, so it marshals to the UI thread with Invoke, which blocks
        /// the task until the redraw and re-sort have finished.
        /// </summary>
        private void RefreshLists(ObjectListView listView)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { RefreshListsActual(listView); }));
                return;
            }

            RefreshListsActual(listView);
        }

        private void RefreshListsActual(ObjectListView listView)
        {
            listView.Refresh();
            // Sorting raises BeforeSorting and AfterSorting, which reset and then set the pause
            // event around this call.
            listView.Sort();
        }

        /// <summary>
        /// Unsubscribes from the system events on both the disposing and the finalizer paths; the
        /// refresh task and the components are stopped and released only when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            C4System.Instance.SystemChanged -= OnSystemChanged;
            C4System.Instance.VariableAdded -= OnVariableAdded;
            C4System.Instance.VariableRemoved -= OnVariableRemoved;
            C4System.Instance.VariableRenamed -= OnVariableRenamed;
            C4System.Instance.VariableModified -= OnVariableModified;
            C4System.Instance.VariableBindingAdded -= OnVariableBindingAdded;
            C4System.Instance.VariableBindingRemoved -= OnVariableBindingRemoved;
            C4System.Instance.VariableBindingRenamed -= OnVariableBindingRenamed;

            if (disposing)
            {
                variablesListView.BeforeSorting -= PauseRefreshThreadBeforeSortHandler;
                variablesListView.AfterSorting -= ResumeRefreshThreadAfterSortHandler;
                systemvariablesListView.BeforeSorting -= PauseRefreshThreadBeforeSortHandler;
                systemvariablesListView.AfterSorting -= ResumeRefreshThreadAfterSortHandler;

                _refreshToken?.Cancel();
                // Shutdown is set before the pause event so that a task blocked on a paused sort
                // wakes, then finds shutdown signalled and leaves the loop.
                _shutdownRefreshEvent.Set();
                _pauseRefreshEvent.Set();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps only the first selected user variable.
        /// </summary>
        private void VariableViewControl_Leave(object sender, EventArgs e)
        {
            if (variablesListView.SelectedObjects.Count > 0)
            {
                m_lastSelected = variablesListView.SelectedObjects[0];
            }
        }

        private void OnVariableBindingRenamed(int bindingID, string name)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VariableBindingRenamedEventHandler(OnVariableBindingRenamed), new object[] { bindingID, name });
                return;
            }
            lock (new Object())
            {
            }
        }

        private void OnVariableBindingRemoved(int bindingID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VariableBindingRemovedEventHandler(OnVariableBindingRemoved), new object[] { bindingID });
                return;
            }

            lock (new Object())
            {
            }
        }

        private void OnVariableBindingAdded(VariableBinding binding)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VariableBindingAddedEventHandler(OnVariableBindingAdded), new object[] { binding });
                return;
            }

            lock (new Object())
            {
            }
        }

        /// <summary>
        /// Invoke (not BeginInvoke) runs the handler on the UI thread before the caller continues.
        /// </summary>
        private void OnVariableRenamed(int deviceID, int variableID, string name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VariableRenamedEventHandler(OnVariableRenamed), new object[] { deviceID, variableID, name });
                return;
            }

            // Lets queued UI messages run before the variable is fetched again from the variable
            // manager.
            Application.DoEvents();

            Variable v = C4System.Instance.VariableManager.GetVariable(deviceID, variableID);

            if (deviceID == 100001)
            {
                // Waits for an in-progress cell edit to finish, pumping messages so the user can
                // complete it, before the row's object is replaced.
                while (variablesListView.IsCellEditing)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                // Rows with device ID 100001 live in the user list; all other renames go to the
                // system list.
                variablesListView.UpdateObject(v);
            }
            else
            {
                systemvariablesListView.UpdateObject(v);
            }
        }

        /// <summary>
        /// Runs on the thread that raises the event, without marshalling to the UI thread; it only
        /// queues the change and makes sure the refresh task is running. A null variable is
        /// ignored, and any exception is logged rather than rethrown to the raiser.
        /// </summary>
        private void OnVariableModified(Variable modifiedVariable)
        {
            if (modifiedVariable == null)
                return;

            try
            {
                if (modifiedVariable.DeviceID == 100001)
                {
                    // While the user is editing the very variable that changed, the change is
                    // dropped so the open editor's value is not overwritten mid-edit.
                    if (variablesListView.IsCellEditing)
                    {
                        Variable selectedItem = variablesListView.SelectedItem?.RowObject as Variable;
                        if ((selectedItem != null) && (selectedItem.Equals(modifiedVariable)))
                        {
                            return;
                        }
                    }
                    _refreshVariablesQueue.AddOrUpdate(modifiedVariable.UniqueID,
                        // Used for add
                        new VariableRefresh(variablesListView, modifiedVariable),
                        // Used for update, don't care about existing value, because we only care about the most recent
                        (s, r) => new VariableRefresh(variablesListView, modifiedVariable));
                }
                else
                {
                    _refreshVariablesQueue.AddOrUpdate(modifiedVariable.UniqueID,
                        // Used for add
                        new VariableRefresh(systemvariablesListView, modifiedVariable),
                        // Used for update, don't care about existing value, because we only care about the most recent
                        (s, r) => new VariableRefresh(systemvariablesListView, modifiedVariable));
                }
                // Called after each queued change, so the refresh task is restarted if it faulted.
                VerifyRefreshQueue();
            }
            catch (Exception e)
            {
                _log.Error($"Error processing variable modification: {e}");
            }
        }

        /// <summary>
        /// Finds the row by DeviceID and VariableID rather than by object identity, so the object
        /// passed to RemoveObject is the one the list holds.
        /// </summary>
        private void OnVariableRemoved(int deviceID, int variableID)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VariableRemovedEventHandler(OnVariableRemoved), new object[] { deviceID, variableID });
                return;
            }

            if (deviceID == 100001)
            {
                while (variablesListView.IsCellEditing)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                Variable variable = variablesListView.Objects.OfType<Variable>().FirstOrDefault(v => v.DeviceID.Equals(deviceID) && v.VariableID.Equals(variableID));
                if (variable != null)
                {
                    variablesListView.RemoveObject(variable);
                    variablesListView.Refresh();
                }
            }
            else
            {
                Variable variable = systemvariablesListView.Objects.OfType<Variable>().FirstOrDefault(v => v.DeviceID.Equals(deviceID) && v.VariableID.Equals(variableID));
                if (variable != null)
                {
                    systemvariablesListView.RemoveObject(variable);
                    systemvariablesListView.Refresh();
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Adds a new variable to the matching list unless a row with the same UniqueID is already
        /// there. New user variables are also selected and scrolled into view.
        /// </summary>
        private void OnVariableAdded(Variable variable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VariableAddedEventHandler(OnVariableAdded), new object[] { variable });
                return;
            }

            if (variable.DeviceID == 100001)
            {
                while (variablesListView.IsCellEditing)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                // Cast<VariableItem> requires every object in the list to be a VariableItem.
                if (variablesListView.Objects.Cast<VariableItem>().FirstOrDefault(v => v.UniqueID.Equals(variable.UniqueID)) == null)
                {
                    variablesListView.AddObject(variable);
                    variablesListView.RefreshObject(variable);
                    variablesListView.SelectObject(variable);
                    variablesListView.EnsureModelVisible(variable);
                }
            }
            else
            {
                if (systemvariablesListView.Objects.Cast<VariableItem>().FirstOrDefault(v => v.UniqueID.Equals(variable.UniqueID)) == null)
                {
                    systemvariablesListView.AddObject(variable);
                    systemvariablesListView.RefreshObject(variable);
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// A system-wide change reloads both lists from the variable manager.
        /// </summary>
        private void OnSystemChanged()
        {
            BuildVariablesList();
        }

        /// <summary>
        /// Reloads both lists from the variable manager without blocking the UI thread. The user
        /// list is filled first through ReportProgress and the system list when the worker
        /// completes. Both handlers run on the thread that called RunWorkerAsync.
        /// </summary>
        private void BuildVariablesList()
        {
            // Returns early once the control is disposed, for example when a SystemChanged event
            // arrives during teardown.
            if (variablesListView.IsDisposed)
                return;

            this.Cursor = Cursors.WaitCursor;

            // A reload replaces every row object, so any open cell edit is allowed to finish
            // first.
            while (variablesListView.IsCellEditing)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            variablesListView.EmptyListMsg = "Refreshing User Variables...";
            // The system list gets the "Refreshing" message only while it is visible.
            if (!splitContainer1.Panel2Collapsed)
            {
                systemvariablesListView.EmptyListMsg = "Refreshing System Variables...";
            }
            Application.DoEvents();

            BackgroundWorker listBuilder = new BackgroundWorker();
            listBuilder.WorkerSupportsCancellation = false;
            listBuilder.WorkerReportsProgress = true;
            listBuilder.DoWork += delegate (object s, DoWorkEventArgs e)
            {
                ArrayList userVars = new ArrayList();
                ArrayList systemVars = new ArrayList();
                // Splits the variables by device ID: 100001 goes to the user list and every other
                // ID goes to the system list.
                foreach (Variable v in C4System.Instance.VariableManager.GetVariables(false))
                {
                    if (v.DeviceID == 100001)
                    {
                        userVars.Add(v);
                    }
                    else systemVars.Add(v);
                }

                // Sends the user variables ahead of the worker's result, so the top list can fill
                // before the system list is done.
                listBuilder.ReportProgress(0, userVars);

                e.Result = systemVars;
            };

            listBuilder.ProgressChanged += delegate (object s, ProgressChangedEventArgs e)
            {
                ArrayList userVars = e.UserState as ArrayList;
                lock (new object())
                {
                    variablesListView.BeginUpdate();
                    // SetObjects replaces the whole list, so variables no
                    // longer returned by the manager are removed by this call.
                    variablesListView.SetObjects(userVars);
                    variablesListView.EndUpdate();
                }
                Application.DoEvents();
            };


            listBuilder.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs e)
            {
                ArrayList systemVars = e.Result as ArrayList;
                lock (new object())
                {
                    systemvariablesListView.BeginUpdate();
                    systemvariablesListView.SetObjects(systemVars);
                    systemvariablesListView.EndUpdate();
                }
                // Both empty-list messages are restored only here, so a worker that never
                // completes leaves the "Refreshing" text and the wait cursor in place.
                variablesListView.EmptyListMsg = "No User Variables defined.";
                systemvariablesListView.EmptyListMsg = "No System Variables defined.";
                this.Cursor = Cursors.Default;
                Application.DoEvents();
            };


            listBuilder.RunWorkerAsync();

        }

        /// <summary>
        /// Only shows or hides the lower panel; the system list is filled whether or not it is
        /// visible.
        /// </summary>
        private void m_includesystemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = !m_includesystemCheckBox.Checked;
        }

        /// <summary>
        /// Bound both to the Delete button and to the Delete menu item and key. Nothing happens
        /// while a cell is being edited.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (variablesListView.IsCellEditing) return;

            if (variablesListView.SelectedObjects.Count > 0)
            {
                if (C4System.Instance.ShowMessageBox("Are you sure you want to delete the selected User Variable(s)?", "Delete Variable(s)", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Each selected variable is passed to the variable manager; this handler does
                    // not touch the list view, and rows leave it through OnVariableRemoved.
                    foreach (Variable v in variablesListView.SelectedObjects)
                    {
                        C4System.Instance.VariableManager.RemoveVariable(v);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the names of the current user variables for NewVarForm, then asks the variable
        /// manager to create the variable with a starting value that suits its type. This handler
        /// does not add a row itself; rows come in through OnVariableAdded.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Collections.Specialized.StringCollection nameList = new System.Collections.Specialized.StringCollection();
            if (variablesListView.Objects != null)
            {
                foreach (Variable v in variablesListView.Objects)
                {
                    if (v.DeviceID == 100001)
                    {
                        nameList.Add(v.Name);
                    }
                }
            }
            NewVarForm nvf = new NewVarForm(nameList, m_displayDescription);
            if (nvf.ShowDialog(this) == DialogResult.OK)
            {
                string newValue = String.Empty;
                switch (nvf.VariableType)
                {
                    case VariableType.VARIABLE_TYPE_INTEGER:
                        newValue = "0";
                        break;
                    case VariableType.VARIABLE_TYPE_NUMBER:
                        // The NUMBER default has six decimal places, matching the DecimalPlaces
                        // set on the NUMBER editor.
                        newValue = "0.000000";
                        break;
                    case VariableType.VARIABLE_TYPE_BOOL:
                        newValue = "0";
                        break;
                    case VariableType.VARIABLE_TYPE_STRING:
                        newValue = "";
                        break;
                    case VariableType.VARIABLE_TYPE_DEVICEID:
                        newValue = "0";
                        break;
                    case VariableType.VARIABLE_TYPE_COLOR:
                        // COLOR values use the "#RRGGBB" form that ValueRenderer.ParseColor
                        // accepts; anything without the '#' would display as black.
                        newValue = "#000000";
                        break;
                    default:
                        newValue = "0";
                        break;
                }

                C4System.Instance.VariableManager.AddVariable(nvf.VariableName, newValue, nvf.VariableType, false, nvf.VariableDescription);
            }
        }

        private void variablesListView_SelectionChanged(object sender, EventArgs e)
        {
            // Delete is enabled only while at least one user variable is selected.
            deleteButton.Enabled = deleteToolStripMenuItem.Enabled = (variablesListView.SelectedObjects.Count > 0);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildVariablesList();
        }

        private void hiddenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BuildVariablesList();
        }

        /// <summary>
        /// Picks the inline editor for the clicked cell. Name and STRING values get a single-line
        /// text box twice the cell width. BOOL and DEVICEID values get a drop-down list. NUMBER and
        /// INTEGER values get a NumericUpDown. COLOR opens a colour dialog at once instead of an
        /// inline editor.
        /// </summary>
        private void variablesListView_CellEditStarting(object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            Variable var = e.RowObject as Variable;
            if (var == null)
            {
                e.Cancel = true;
                return;
            }

            // Columns other than name, value and description receive no custom control here and
            // fall through to disabling delete.
            if (e.Column == variablenameColumn)
            {
                TextBox tb = new TextBox();
                tb.Multiline = false;
                tb.Bounds = e.CellBounds;
                tb.Width *= 2;
                tb.Text = var.Name;
                e.Control = tb;
            }
            else if (e.Column == valueColumn)
            {
                if (var.VariableType == VariableType.VARIABLE_TYPE_BOOL)
                {
                    ComboBox cb = new ComboBox();
                    cb.DropDownStyle = ComboBoxStyle.DropDownList;
                    cb.Bounds = e.CellBounds;
                    cb.Items.AddRange(new object[] { "True", "False" });
                    cb.SelectedItem = var.Value.Equals("1") ? "True" : "False";
                    e.Control = cb;
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_DEVICEID)
                {
                    // Offers all devices sorted by display text. A stored ID that matches no
                    // device leaves nothing selected, and CellEditFinishing then cancels the edit.
                    ArrayList devices = C4System.Instance.ItemManager.GetAllDevices();
                    devices.Sort(new DeviceItemComparer());
                    ComboBox cb = new ComboBox();
                    cb.DropDownStyle = ComboBoxStyle.DropDownList;
                    cb.Bounds = e.CellBounds;
                    cb.Items.AddRange(devices.ToArray());
                    Device d = C4System.Instance.ItemManager.DeviceFromID(Convert.ToInt32(var.Value));
                    if (d == null)
                    {
                        cb.SelectedItem = null;
                    }
                    else
                    {
                        cb.SelectedItem = d;
                    }
                    e.Control = cb;
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_NUMBER)
                {
                    NumericUpDown editor = new NumericUpDown();
                    editor.Bounds = e.CellBounds;
                    // NUMBER values are limited to the range Int32.MinValue to UInt32.MaxValue with 6
                    // decimals, matching the "0.000000" default used when a variable is created.
                    editor.Minimum = Int32.MinValue;
                    editor.Maximum = UInt32.MaxValue;
                    editor.DecimalPlaces = 6;
                    // The value is parsed with the invariant culture, the same culture used to
                    // write it back in CellEditFinishing, so "1.500000" reads the same on any
                    // locale. A stored value outside the editor's Minimum to Maximum range makes
                    // setting Value throw.
                    editor.Value = Convert.ToDecimal(var.Value, CultureInfo.InvariantCulture);
                    e.Control = editor;
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_INTEGER)
                {
                    NumericUpDown editor = new NumericUpDown();
                    editor.Bounds = e.CellBounds;
                    editor.Minimum = Int32.MinValue;
                    editor.Maximum = Int32.MaxValue;
                    editor.DecimalPlaces = 0;
                    // INTEGER values are parsed and later written with the current culture, unlike
                    // NUMBER values.
                    editor.Value = Convert.ToDecimal(var.Value);
                    e.Control = editor;
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_STRING)
                {
                    TextBox tb = new TextBox();
                    tb.Multiline = false;
                    tb.Bounds = e.CellBounds;
                    tb.Width *= 2;
                    tb.Text = var.Value;
                    e.Control = tb;
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_COLOR)
                {
                    // The colour is chosen in a modal dialog; the inline edit is then cancelled
                    // and the value, changed or not, is sent straight to the variable manager.
                    CustomColorDialog cd = new CustomColorDialog();
                    cd.ColorSelection = ValueRenderer.ParseColor(var.Value);
                    if (cd.ShowDialog() == DialogResult.OK)
                    {
                        // Stores the dialog's colour on the row object in HTML form before the
                        // modify call below.
                        var.Value = Utility.ColorToHTMLFormat(cd.ColorSelection);
                    }

                    e.Cancel = true;
                    C4System.Instance.VariableManager.ModifyVariable(var, "value", var.Value);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (e.Column == descriptionColumn)
            {
                TextBox tb = new TextBox();
                tb.Multiline = false;
                tb.Bounds = e.CellBounds;
                tb.Width *= 2;
                // An empty description is pre-filled with the variable's name.
                if (String.IsNullOrEmpty(var.Description))
                {
                    tb.Text = var.Name;
                }
                else
                {
                    tb.Text = var.Description;
                }
                e.Control = tb;
            }

            // Delete stays disabled while an editor is open; CellEditFinishing turns it back on.
            deleteButton.Enabled = deleteToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Reads the editor created in CellEditStarting and sends the result to the variable
        /// manager: renames go through RenameVariable, and value or description changes through
        /// ModifyVariable with the "value" or "description" field name. The row's object is not
        /// changed here.
        /// </summary>
        private void variablesListView_CellEditFinishing(object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            // Delete is re-enabled first, so it comes back even when the edit is cancelled below.
            deleteButton.Enabled = deleteToolStripMenuItem.Enabled = true;
            Variable var = e.RowObject as Variable;
            if (var == null)
            {
                e.Cancel = true; ;
                return;
            }

            string NewValue = String.Empty;

            if (e.Column == variablenameColumn)
            {
                NewValue = (e.Control as TextBox).Text;
                C4System.Instance.VariableManager.RenameVariable(var, NewValue);
            }
            else if (e.Column == valueColumn)
            {
                if (var.VariableType == VariableType.VARIABLE_TYPE_BOOL)
                {
                    // Turns the drop-down text back into the stored form: "True" becomes "1",
                    // anything else "0".
                    NewValue = (e.Control as ComboBox).SelectedItem.Equals("True") ? "1" : "0";
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_DEVICEID)
                {
                    Device d = (e.Control as ComboBox).SelectedItem as Device;
                    if (d == null)
                    {
                        e.Cancel = true;
                        return;
                    }
                    NewValue = d.ID.ToString();
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_NUMBER)
                {
                    // Written with the invariant culture, so 1.5 is stored as "1.5" whatever the
                    // user's decimal separator.
                    NewValue = (e.Control as NumericUpDown).Value.ToString(CultureInfo.InvariantCulture);
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_INTEGER)
                {
                    NewValue = (e.Control as NumericUpDown).Value.ToString();
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_STRING)
                {
                    NewValue = (e.Control as TextBox).Text;
                }
                else if (var.VariableType == VariableType.VARIABLE_TYPE_COLOR)
                {
                    // COLOR edits were already sent from CellEditStarting; this passes on the
                    // value set there.
                    NewValue = var.Value;
                }
                else
                {
                    e.Cancel = true;
                }
                // Reached for every value-column type that did not return early, including the
                // cancelled branch above, where NewValue is still empty.
                C4System.Instance.VariableManager.ModifyVariable(var, "value", NewValue);
            }
            else if (e.Column == descriptionColumn)
            {
                NewValue = (e.Control as TextBox).Text;
                C4System.Instance.VariableManager.ModifyVariable(var, "description", NewValue);
            }
        }

        /// <summary>
        /// The tooltip for any user-list cell gives the variable's name as title and its device and
        /// variable IDs as text, shown for 5000 ms.
        /// </summary>
        private void variablesListView_CellToolTipShowing(object sender, BrightIdeasSoftware.ToolTipShowingEventArgs e)
        {
            if (e.Model == null)
                return;

            e.AutoPopDelay = 5000;
            e.Title = ((Variable)e.Model).Name;
            e.Text = String.Format("Device ID: {0}\rVariable ID: {1}\r", ((Variable)e.Model).DeviceID.ToString(), ((Variable)e.Model).VariableID.ToString());
        }

        /// <summary>
        /// Same tooltip content as the user list, for rows in the system list.
        /// </summary>
        private void systemvariablesListView_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            if (e.Model == null)
                return;

            e.AutoPopDelay = 5000;
            e.Title = ((Variable)e.Model).Name;
            e.Text = String.Format("Device ID: {0}\rVariable ID: {1}\r", ((Variable)e.Model).DeviceID.ToString(), ((Variable)e.Model).VariableID.ToString());
        }



    }
}
