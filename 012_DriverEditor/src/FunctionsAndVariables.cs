/*
 * Builds a dockable list of the functions and variables found in the project's Lua files, grouped
 * by file, and opens the matching editor on double-click. StartWorker snapshots the open
 * documents, clears the shared lists and starts the background worker. The worker walks the
 * project's Item elements and passes each Lua file to PreProcessString, which takes each line from
 * an open editor or, on a forced rescan, from disk, and hands it to ProcessString for regex
 * matching. RunWorkerCompleted merges in entries of files this scan did not read, loads them into
 * the list view and reapplies the filters that SetActiveFilters builds from the menu checks and
 * the filter text box.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;
using System.Reflection;

namespace DriverEditor
{
public partial class FunctionsAndVariables : DockContent
    {
        #region Fields
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// When true, StartWorker skips its five-second wait and PreProcessString reads files that
        /// are not open from disk; a completed scan resets it to false.
        /// </summary>
        bool _ignoreRunDateTime;

        string _CurrentDocument = string.Empty;
        /// <summary>
        /// Time of the last completed scan, construction or ResetRunDateTime call; StartWorker does
        /// nothing until five seconds after it unless the ignore flag is set.
        /// </summary>
        DateTime _runDateTime = DateTime.Now;

        /// <summary>
        /// Entries built by the current scan; the worker appends to it and the completion handler
        /// merges old entries in before handing it to the list view.
        /// </summary>
        ArrayList listofobjects = new ArrayList();
        /// <summary>
        /// Open dock documents, captured on the UI thread in StartWorker before the worker runs, so
        /// PreProcessString can read unsaved text from them.
        /// </summary>
        ArrayList activedocuments = new ArrayList();
        /// <summary>
        /// Paths read by the current scan; entries of files not listed here survive the merge in
        /// RunWorkerCompleted.
        /// </summary>
        ArrayList scannedfiles = new ArrayList();


        private delegate void LuaDocumentChangedHandler();
        #endregion

        #region Properties

        public string CurrentDocument
        {
            get
            {
                return _CurrentDocument;
            }
            set
            {
                _CurrentDocument = value;
                // The current-file filter compares each entry with this value, so filters are
                // rebuilt here, with the user's collapsed groups saved before and put back after.
                m_collapsedGroups = objectListView1.CollapsedGroups;
                SetActiveFilters();
                objectListView1.CollapsedGroups = m_collapsedGroups;
            }
        }

        /// <summary>
        /// Project tree whose Item descendants are scanned; while it is null, LuaDocumentChanged
        /// starts no scan, DoWork returns at once and the context menu will not stay open.
        /// </summary>
        public XElement XmlProject
        {
            get;
            set;
        }
        #endregion

        #region Constructor
        public FunctionsAndVariables()
        {
            InitializeComponent();
            DriverEditor.Properties.Settings.Default.PropertyChanged += Default_PropertyChanged;

            // always group the listview by filename
            objectListView1.AlwaysGroupByColumn = olvColumn3;
            objectListView1.SortGroupItemsByPrimaryColumn = false;
            objectListView1.Sorting = SortOrder.Ascending;
            // Groups are keyed on the Filename column and ordered by it, with items inside each
            // group ordered by Name.
            objectListView1.BuildGroups(olvColumn3, SortOrder.Ascending,
                olvColumn3, SortOrder.Ascending,
                olvColumn2, SortOrder.Ascending);

            // (re)set groupby and sort orders
            objectListView1.PrimarySortColumn = olvColumn2;
            
            // how to retrieve a property of an object for a column
            olvColumn2.AspectGetter = delegate(object o)
            {
                if (o == null) return string.Empty;
                // Names get four leading spaces while groups are shown, indenting them under the
                // group header; with groups off the name is shown as stored.
                return string.Format("{0}{1}", objectListView1.ShowGroups ? "    " : string.Empty, ((FunctionsAndVariablesClass)o).Name);
            };

            objectListView1.GetColumn("Filename").AspectGetter = delegate(object o)
            {
                return o != null ? ((FunctionsAndVariablesClass)o).Filename : string.Empty;
            };

            // Groups use only the file name, so two files such as a/init.lua and b/init.lua fall
            // into one init.lua group.
            objectListView1.GetColumn("Filename").GroupKeyGetter = delegate(object row)
            {
                return row != null ? Path.GetFileName(((FunctionsAndVariablesClass)row).Filename) : string.Empty;
            };

            olvColumn1.Renderer = new BrightIdeasSoftware.BaseRenderer();
            // A fresh Bitmap is made from the resource on each call; any failure just leaves the
            // row without an icon.
            olvColumn1.ImageGetter = delegate(object row)
            {
                if (row == null) return null;
                Image img = null;
                try
                {
                    
                    if (((FunctionsAndVariablesClass)row).Type == FunctionVariableType.FUNCTION)
                        img = new Bitmap(DriverEditor.Properties.Resources.stock_function);
                    else
                        img = new Bitmap(DriverEditor.Properties.Resources.stock_variable);

                    return img;
                }
                catch
                {
                    return null;
                }
            };

            // Adds, removes and replacements in the shared function collection update the view
            // directly; a reset triggers a full rescan.
            DESystem.Instance.CurrentDocumentFunctions.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CurrentDocumentFunctions_CollectionChanged);
        }

        void CurrentDocumentFunctions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                objectListView1.BeginUpdate();
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        foreach (FunctionsAndVariablesClass item in e.NewItems)
                        {
                            // New items go through UpdateObject, and a Replace first removes the
                            // old items and then passes the new ones through the same call.
                            objectListView1.UpdateObject(item);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        foreach (FunctionsAndVariablesClass item in e.OldItems)
                        {
                            objectListView1.RemoveObject(item);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        foreach (FunctionsAndVariablesClass item in e.OldItems)
                        {
                            objectListView1.RemoveObject(item);
                        }
                        foreach (FunctionsAndVariablesClass item in e.NewItems)
                        {
                            objectListView1.UpdateObject(item);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        // A reset asks for a full rescan, which StartWorker still drops if it
                        // falls inside the five-second window.
                        StartWorker();
                        break;
                }
                objectListView1.EndUpdate();

                // Filters are reapplied after every change so new rows obey the current menu
                // checks and filter text.
                SetActiveFilters();
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// The dock panel saves and restores this content under its title text, "Functions /
        /// Variables".
        /// </summary>
        protected override string GetPersistString()
        {
            return Text;
        }

        private void Default_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private void FunctionsAndVariables_Load(object sender, EventArgs e)
        {
            showGroupsToolStripMenuItem.Checked = objectListView1.ShowGroups;
            // Changing IsVisible on an ObjectListView column needs RebuildColumns to take effect;
            // the Filename column is hidden yet still drives grouping.
            olvColumn3.IsVisible = false;
            objectListView1.RebuildColumns();
        }

        internal void LuaDocumentChanged()
        {
            // Marshals onto the UI thread with BeginInvoke, which does not wait, so callers on
            // other threads return before the scan decides whether to run.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LuaDocumentChangedHandler(LuaDocumentChanged));
                return;
            }

            if (XmlProject != null)
            {
                StartWorker();
            }
        }

        internal void StartWorker()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(StartWorker));
                return;
            }

            // A BackgroundWorker throws if RunWorkerAsync is called while it is busy, so a request
            // during a scan is simply dropped.
            if (!backgroundWorker1.IsBusy)
            {
                // Example: a scan completes at time t; a call at t+3s is ignored, one at t+6s
                // runs, unless ResetRunDateTime has set the ignore flag.
                if (DateTime.Now > _runDateTime.AddSeconds(5) || _ignoreRunDateTime)
                {
                    activedocuments.Clear();
                    try
                    {
                        // If getting the documents fails, the scan goes on with an empty snapshot,
                        // so only disk reads on a forced rescan can add entries.
                        activedocuments.AddRange(this.DockPanel.DocumentsToArray());
                    }
                    catch { }
                    // Collapsed groups are saved here and restored in RunWorkerCompleted once the
                    // new objects are set.
                    m_collapsedGroups = objectListView1.CollapsedGroups;
                    listofobjects.Clear();
                    scannedfiles.Clear();
                    backgroundWorker1.RunWorkerAsync();
                }
            }
        }

        internal void ClearList()
        {
            listofobjects.Clear();
            objectListView1.BeginUpdate();
            objectListView1.ClearObjects();
            objectListView1.EndUpdate();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (XmlProject == null)
                return;

            // Every Item element at any depth is visited; each needs both a type and a name
            // attribute.
            var allitems = from el in XmlProject.Descendants("Item")
                           select el;

            foreach (var element in allitems)
            {
                Application.DoEvents();
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                if (element.Attribute("type").Value.Equals("dir"))
                {
                    try
                    {
                        // A dir item contributes every *.lua file beneath it, searched
                        // recursively; a missing directory is logged and skipped.
                        var files = Directory.GetFiles(element.Attribute("name").Value, "*.lua", SearchOption.AllDirectories);

                        foreach (var file in files)
                        {
                            PreProcessString(file);
                        }
                    }
                    catch (DirectoryNotFoundException ex)
                    {
                        logger.Error(ex);
                    }
                }
                else
                {
                    // Other items count only when their name ends in .lua, compared ignoring case.
                    if (Path.GetExtension(element.Attribute("name").Value).Equals(".lua", StringComparison.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            // A relative name is resolved against the process's current directory;
                            // an absolute name is kept as it is by Path.Combine.
                            var file = Path.Combine(Directory.GetCurrentDirectory(), element.Attribute("name").Value);
                            PreProcessString(file);
                        }
                        catch (FileNotFoundException ex)
                        {
                            logger.Error(ex);
                        }
                    }
                }
            }
        }

        private void PreProcessString(string luafile)
        {
            // if this file is already open and unsaved then use the loaded one instead
            string[] allstring = null;
            if (activedocuments.Count > 0)
            {
                foreach (DockContent item in activedocuments)
                {
                    try
                    {
                        // Open documents are matched on their tab tooltip text, which must equal
                        // the full file path for the editor's unsaved text to be used.
                        if (item.DockHandler.ToolTipText.Equals(luafile))
                        {
                            allstring = ((EditorLua)item).GetText();
                            break;
                        }
                    }
                    catch (NullReferenceException)
                    {
                        // A document with no tooltip text ends the whole method, so that file is
                        // not scanned.
                        return;
                    }
                }
            }

            // if we are ignoring DateTime then we probably closed the .lua file and need to reparse it.
            if (allstring == null && _ignoreRunDateTime)
            {
                // On a forced rescan a file that is not open is read from disk as UTF-8; otherwise
                // it is not read at all.
                allstring = File.ReadAllLines(luafile, System.Text.Encoding.UTF8);
            }

            // Unread files are not added to scannedfiles, so their entries from earlier scans are
            // kept by the merge.
            if (allstring == null)
                return;
            scannedfiles.Add(luafile);

            var linenumber = 0;
            foreach (string item in allstring)
            {
                // Line numbers passed in are zero-based; ProcessString stores them plus one.
                ProcessString(item, luafile, linenumber);
                linenumber++;
                Application.DoEvents();
            }
        }

        private void ProcessString(string p, string filename, int linenumber)
        {
            if(string.IsNullOrEmpty(p))
                return;
            
            MatchCollection M = null;

            foreach (string pattern in DESystem.RegexGroupForFunctions)
            {
                Application.DoEvents();
                // Cancellation ends the pattern loop here, and ends the method outright inside the
                // match loop below.
                if (backgroundWorker1.CancellationPending)
                    break;

                try
                {
                    // Each pattern is compiled again for every line; a pattern that fails to
                    // compile is skipped rather than stopping the scan.
                    Regex RE = new Regex(pattern, RegexOptions.IgnorePatternWhitespace);
                    M = RE.Matches(p, 0);
                    if (M.Count == 0)
                        continue;
                }
                catch (ArgumentException)
                {
                    continue;
                }

                // Iterate matches
                foreach (Match Match in M)
                {
                    Application.DoEvents();
                    if (backgroundWorker1.CancellationPending)
                        return;

                    // Example: the match "function foo(a)" is trimmed, typed FUNCTION, and stored
                    // with every "function" removed, leaving the name " foo(a)" with its leading
                    // space.
                    string parsed = Match.Value.Replace("\r", "").Replace("\n", "").Trim();

                    // create object
                    FunctionsAndVariablesClass entry = new FunctionsAndVariablesClass();

                    // Any match not starting with "function" is recorded as a variable.
                    if (parsed.StartsWith("function"))
                        entry.Type = FunctionVariableType.FUNCTION;
                    else
                        entry.Type = FunctionVariableType.VARIABLE;

                    entry.Name = parsed.Replace("function", "");
                    entry.LineNumber = linenumber + 1;
                    entry.Filename = filename;

                    listofobjects.Add(entry);
                }
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A completed scan clears the force flag, so the next scan waits out the five-second
            // window again.
            if (_ignoreRunDateTime == true)
                _ignoreRunDateTime = false;

            // If the scan found nothing, the view keeps what it already shows, yet the timestamp
            // below is still renewed.
            if (listofobjects.Count > 0)
            {
                try
                {
                    objectListView1.BeginUpdate();
                    // Entries of files this scan did not read (closed files, outside a full scan)
                    // are kept.
                    if (objectListView1.Objects != null)
                        foreach (FunctionsAndVariablesClass o in objectListView1.Objects)
                            if (!scannedfiles.Contains(o.Filename)) listofobjects.Add(o);
                    // SetObjects replaces the whole model list with the merged set of fresh and
                    // carried-over entries.
                    objectListView1.SetObjects(listofobjects.ToArray());
                    objectListView1.EndUpdate();
                    SetActiveFilters();
                }
                catch (System.InvalidOperationException) {}

                try
                {
                    objectListView1.CollapsedGroups = m_collapsedGroups;
                }
                catch { }
            }
            // Stamped on every completion, including cancelled or empty scans, which restarts the
            // five-second window.
            _runDateTime = DateTime.Now;
        }

        private void treeListView1_DoubleClick(object sender, EventArgs e)
        {
            if (objectListView1.SelectedObject == null)
                return;

            var o = objectListView1.SelectedObject as FunctionsAndVariablesClass;

            if (!string.IsNullOrEmpty(o.Filename))
            {
                // The active document is tried first, matched on tooltip text equal to the entry's
                // full path.
                var doc = this.DockPanel.ActiveDocument as EditorLua;
                if (doc != null)
                {
                    // if the current active document is the same as the function file then it's already open
                    if (doc.ToolTipText.Equals(o.Filename))
                    {
                        doc.Activate();
                        doc.Focus();
                        doc.GotoTextPosition(o.Name);
                        return;
                    }
                }

                foreach (var document in this.DockPanel.Documents)
                {
                    // Only documents whose exact type is EditorLua are compared; the first one
                    // with the same path is brought forward.
                    if (document.GetType() == typeof(EditorLua))
                    {

                        EditorLua lua = document as EditorLua;
                        if (lua.ToolTipText.Equals(o.Filename))
                        {
                            lua.Activate();
                            lua.Focus();
                            lua.GotoTextPosition(o.Name);
                            return;
                        }
                    }
                }

                // With no matching editor open, a new writable Lua editor is docked as a document
                // and opened on the entry's file.
                var luaeditor = new EditorLua();
                luaeditor.FileName = o.Filename;
                luaeditor.ReadOnly = false;
                luaeditor.Type = EditorTypes.lua;
                luaeditor.Show(this.DockPanel, DockState.Document);
                luaeditor.Activate();
                luaeditor.Focus();
                // Navigation searches for the stored name text, not the stored line number.
                luaeditor.GotoTextPosition(o.Name);
            }
        }

        private void showOnlyCurrentFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetActiveFilters();
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            SetActiveFilters();
        }

        /// <summary>
        /// Collapsed groups saved before a rescan or refilter and assigned back afterwards.
        /// </summary>
        private IEnumerable<BrightIdeasSoftware.OLVGroup> m_collapsedGroups;

        private void expandGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var item in objectListView1.OLVGroups)
            {
                item.Collapsed = false;
            }
        }

        private void collapseGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var item in objectListView1.OLVGroups)
            {
                item.Collapsed = true;
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If we don't have an xml setup then close the menu
            if (XmlProject == null)
            {
                // Closing the menu from its own Opening handler keeps it from appearing when no
                // project is loaded.
                contextMenuStrip1.Close(ToolStripDropDownCloseReason.Keyboard);
                return;
            }

            // Expand and Collapse items are shown only while groups are shown.
            if(objectListView1.ShowGroups)
            {
                expandGroupsToolStripMenuItem.Visible = collapseGroupsToolStripMenuItem.Visible = true;
            }
            else
            {
                expandGroupsToolStripMenuItem.Visible = collapseGroupsToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Builds up to three filters and combines them with CompositeAllFilter, so a row must pass
        /// every active one; with none active, no filter is set.
        /// </summary>
        private void SetActiveFilters()
        {
            objectListView1.ModelFilter = null;

            List<BrightIdeasSoftware.IModelFilter> mylist = new List<BrightIdeasSoftware.IModelFilter>();
            // Text matching checks searchable columns only; the icon column is marked not
            // searchable.
            BrightIdeasSoftware.TextMatchFilter textmatchfilter = BrightIdeasSoftware.TextMatchFilter.Contains(objectListView1, filterTextBox.Text);
            BrightIdeasSoftware.ModelFilter modelfilter = new BrightIdeasSoftware.ModelFilter(delegate(Object x)
            {
                if (x == null)
                    return false;
                try
                {
                    // Exact, case-sensitive comparison of the full path with CurrentDocument.
                    return ((FunctionsAndVariablesClass)x).Filename.Equals(_CurrentDocument);
                }
                catch
                {
                    return false;
                }
            }
            );

            BrightIdeasSoftware.ModelFilter functionfilter = new BrightIdeasSoftware.ModelFilter(delegate(Object x)
            {
                if (x == null)
                    return false;
                try
                {
                    return ((FunctionsAndVariablesClass)x).Type == FunctionVariableType.FUNCTION && true;
                }
                catch
                {
                    return false;
                }
            }
            );

             BrightIdeasSoftware.ModelFilter variablefilter = new BrightIdeasSoftware.ModelFilter(delegate(Object x)
            {
                if (x == null)
                    return false;
                try
                {
                    return ((FunctionsAndVariablesClass)x).Type == FunctionVariableType.VARIABLE && true;
                }
                catch
                {
                    return false;
                }
            }
            );

            if (!string.IsNullOrEmpty(filterTextBox.Text))
                mylist.Add(textmatchfilter);

            // The current-file filter applies only while "Show All Project Files" is unchecked.
            if (showallprojectfilesToolStripMenuItem.Checked == false)
                mylist.Add(modelfilter);

            // If both type items were checked, functions would win; their click handlers keep at
            // most one checked.
            if (showfunctionsToolStripMenuItem.Checked == true)
                mylist.Add(functionfilter);
            else if (showvariablesToolStripMenuItem.Checked == true)
                mylist.Add(variablefilter);

            if (mylist.Count == 0)
            {
                objectListView1.ModelFilter = null;
                return;
            }

            // Example: text "init", all-files unchecked and functions checked give three filters,
            // so only functions in the current file whose visible text contains "init" remain.
            objectListView1.ModelFilter = new BrightIdeasSoftware.CompositeAllFilter(mylist);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartWorker();
        }

        private void objectListView1_CellToolTipShowing(object sender, BrightIdeasSoftware.ToolTipShowingEventArgs e)
        {
            // The tooltip stays up for 5000 milliseconds.
            e.AutoPopDelay = 5000;

            if (e.Model == null)
                return;

            FunctionsAndVariablesClass data = e.Model as FunctionsAndVariablesClass;
            if (data == null)
                return;
            // Fields are separated by carriage returns, one per line in the tooltip.
            e.Text = string.Format("Type: {0}\rName: {1}\rLine Number: {2}\rFile: {3}", data.Type.ToString(), data.Name, data.LineNumber, data.Filename);
        }

        public void ResetRunDateTime()
        {
            // Stamping the time and setting the flag forces the next scan past the five-second
            // check and lets closed files be read from disk.
            this._runDateTime = DateTime.Now;
            _ignoreRunDateTime = true;
            StartWorker();
        }

        private void showGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the item before Click fires, so its new state is
            // copied straight to the view.
            objectListView1.ShowGroups = showGroupsToolStripMenuItem.Checked;
        }

        private void showfunctionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two type items exclude each other: checking one clears the other, and clearing
            // both removes the type filter.
            showvariablesToolStripMenuItem.Checked = false;
            SetActiveFilters();
        }

        private void showvariablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showfunctionsToolStripMenuItem.Checked = false;
            SetActiveFilters();
        }
    }
}
