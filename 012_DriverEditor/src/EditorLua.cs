/*
 * Hosts a Scintilla-based editor as a dockable document that edits either a file on disk or an XML
 * element handed over by an XMLExplorer form. Setting FileName reads the file and points a
 * FileSystemWatcher at it. Save and SaveAs switch the watcher off around their own write and turn
 * it back on afterwards. Key releases restart a one-shot timer whose expiry notifies Functions,
 * and GetText marshals onto the UI thread for callers on other threads. The Shown handler loads
 * the element text and only then subscribes to ModifiedChanged, and search, replace, bookmark and
 * clipboard commands all act on ActiveEditor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using ScintillaNET;
using WeifenLuo.WinFormsUI.Docking;

namespace DriverEditor
{
    public partial class EditorLua : DockContent
    {
        /// <summary>
        /// One-shot debounce timer (AutoReset is false). With no SynchronizingObject set, Elapsed
        /// runs on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer keyTimer = new System.Timers.Timer();
        /// <summary>
        /// Watches only the bound file, since Filter is its name. It is disabled while this editor
        /// writes and re-enabled only once a Path has been set.
        /// </summary>
        private FileSystemWatcher watcher = new FileSystemWatcher();
        public event FileModifiedOutSideHandler FileModifiedOutSide;
        /// <summary>
        /// Empty until FileName or SaveAs sets it; while it is empty, Save writes no file. It may
        /// hold a bare name, which Save resolves to a full path.
        /// </summary>
        string _filename = string.Empty;
        /// <summary>
        /// Taken from a StreamReader opened on the file and then used to decode it with
        /// File.ReadAllText.
        /// </summary>
        Encoding _encoding;
        /// <summary>
        /// Written together with scintilla1.Type by the Type setter; EditorLua_Shown reads it to
        /// decide whether to load XNodeObject.
        /// </summary>
        EditorTypes _editorType;
        public FunctionsAndVariables Functions { get; set; }

        /// <summary>
        /// The timer interval is read once from FunctionVariableDelay here, so later changes to
        /// that setting do not reach an open editor. The watcher sends changes, deletions and
        /// renames through one handler, but it raises nothing until a path is set and
        /// EnableRaisingEvents is turned on.
        /// </summary>
        public EditorLua()
        {
            InitializeComponent();
            scintilla1.ScintillaNet.AutoComplete.List.Sort();
            EditorSettings.Default.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
            keyTimer.AutoReset = false;
            keyTimer.Elapsed += new ElapsedEventHandler(keyTimer_Elapsed);
            keyTimer.Interval = Properties.Settings.Default.FunctionVariableDelay;
            scintilla1.ScintillaNet.KeyUp += new KeyEventHandler(ScintillaNet_KeyUp);
            scintilla1.ScintillaNet.SupressControlCharacters = true;
            watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName;
            watcher.Changed += new FileSystemEventHandler(watcher_Changed);
            watcher.Deleted += new FileSystemEventHandler(watcher_Changed);
            watcher.Renamed += new RenamedEventHandler(watcher_Changed);
        }

        /// <summary>
        /// Each key release restarts the countdown, so LuaDocumentChanged fires only after typing
        /// pauses for a full interval. With 1000 ms, key releases at 0, 400 and 900 ms give a
        /// single notification at about 1900 ms.
        /// </summary>
        void ScintillaNet_KeyUp(object sender, KeyEventArgs e)
        {
            // Start on a timer that is already running leaves its countdown untouched, so the
            // timer is stopped first to make the interval begin again.
            if (keyTimer.Enabled) keyTimer.Stop();
            keyTimer.Start();
        }

        void keyTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // With no Functions attached, the pause goes unreported.
            if (Functions != null) Functions.LuaDocumentChanged();
        }

        delegate string[] GetTextHandler();
        /// <summary>
        /// Splits on CRLF only, with empty entries kept, so "a\r\nb\r\n" gives "a", "b" and "".
        /// Text with bare LF line ends comes back as one element. Off the UI thread the method
        /// re-invokes itself through Invoke and blocks until the UI thread returns the array. Once
        /// the form is disposed or disposing, it reads the control directly instead.
        /// </summary>
        internal string[] GetText()
        {
            // This line is necessary because this method is called from a separate thread.
            if (InvokeRequired && !IsDisposed && !Disposing)
                return (string[])Invoke(new GetTextHandler(GetText));

            return scintilla1.GetText().Split(new string[] { "\r\n" }, StringSplitOptions.None);
        }

        /// <summary>
        /// Mirrors the Scintilla dirty flag. Save, SaveAs, FileName and the XML update each clear
        /// it.
        /// </summary>
        public bool Modified
        {
            get
            {
                return scintilla1.ScintillaNet.Modified;
            }
        }

        /// <summary>
        /// Shows or hides the panel holding the Update and Check Schema buttons; the designer
        /// starts it hidden.
        /// </summary>
        public bool ShowTopBar
        {
            get
            {
                return toolStripContainer1.TopToolStripPanelVisible;
            }
            set
            {
                toolStripContainer1.TopToolStripPanelVisible = value;
            }
        }

        public StatusBarPanel StatusBar
        {
            get
            {
                return scintilla1.StatusBar;
            }
            set
            {
                scintilla1.StatusBar = value;
            }
        }


        /// <summary>
        /// For a rename, FullPath is the new path. The handler runs on a watcher thread, so
        /// subscribers that touch controls must marshal to the UI thread.
        /// </summary>
        void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            OnFileModifiedOutSide(e.ChangeType, e.FullPath);
        }

        /// <summary>
        /// With no subscribers the notification is dropped.
        /// </summary>
        protected virtual void OnFileModifiedOutSide(WatcherChangeTypes type, string filename)
        {
            if (FileModifiedOutSide != null) FileModifiedOutSide(type, filename);
        }

        /// <summary>
        /// Appends " [*]" to the tab caption while the buffer is dirty and restores the plain Text
        /// once it is clean. Save and SaveAs call this directly after clearing the flag to refresh
        /// the caption.
        /// </summary>
        private void scintilla1_ModifiedChanged(object sender, EventArgs e)
        {
            if (scintilla1.ScintillaNet.Modified)
            {
                this.TabText = this.Text + " [*]";
            }
            else
            {
                // Resets only when the marker is present, so a caption set elsewhere without the
                // marker is left alone.
                if (this.TabText.Contains("[*]")) this.TabText = this.Text;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ApplySettings();
        }

        /// <summary>
        /// The dock panel's saved layout identifies this content by its caption, which is either a
        /// file name or "&lt;element&gt;".
        /// </summary>
        protected override string GetPersistString()
        {
            return this.Text;
        }

        /// <summary>
        /// Writes the buffer to the new path and rebinds the editor to it: caption, tooltip,
        /// _filename and the watcher's directory and filter all move to the new file. On
        /// UnauthorizedAccessException the old binding stays, the watcher is re-enabled only if it
        /// already had a path, and the splash is closed before returning.
        /// </summary>
        internal void SaveAs(string filename)
        {
            PleaseWait.ShowSplashScreen();
            PleaseWait.SetStatus("Saving file as: " + Path.GetFileName(filename) + "...");
            // Turned off before writing so this editor's own write raises no outside-change event.
            watcher.EnableRaisingEvents = false;
            try
            {
                File.WriteAllText(filename, scintilla1.ScintillaNet.Text);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(this, ex.Message, "Security Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (!string.IsNullOrEmpty(watcher.Path))
                    watcher.EnableRaisingEvents = true;
                PleaseWait.CloseForm();
                return;
            }
            this.Text = Path.GetFileName(filename);
            this.TabText = this.Text;
            this.ToolTipText = filename;
            _filename = filename;
            scintilla1.ScintillaNet.Modified = false;
            // The handler ignores its arguments; it is called only to redraw the tab caption now
            // that Modified is false.
            scintilla1_ModifiedChanged(new object(), new EventArgs());
            watcher.Path = Path.GetDirectoryName(filename);
            watcher.Filter = Path.GetFileName(filename);
            watcher.EnableRaisingEvents = true;
            PleaseWait.CloseForm();
        }

        /// <summary>
        /// A caption shaped like "&lt;UI&gt;" marks an editor holding an XML element, so saving
        /// pushes the element back through the Update handler. A caption such as "init.lua" leads
        /// to a file write to _filename instead.
        /// </summary>
        internal void Save()
        {
            if (this.Text.StartsWith("<") & this.Text.EndsWith(">"))
            {
                // this is an XML node handled by an XElement
                updateToolStripButton_Click(null, null);
                return;
            }

            // A buffer with no file name is skipped silently; SaveAs is what gives it a path.
            if (string.IsNullOrEmpty(_filename)) return;

            PleaseWait.ShowSplashScreen();
            PleaseWait.SetStatus("Saving file: " + this.Text + "...");
            if (watcher.EnableRaisingEvents)
                watcher.EnableRaisingEvents = false;

            // A bare file name is resolved under Program.QuasarioDrivers. The full path is kept,
            // so later saves and the tooltip use it.
            string dir = Path.GetDirectoryName(_filename);
            if (string.IsNullOrEmpty(dir))
            {
                _filename = Path.Combine(Program.QuasarioDrivers, _filename);
                this.ToolTipText = _filename;
            }
            try
            {
                File.WriteAllText(_filename, scintilla1.ScintillaNet.Text);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(this, ex.Message, "Security Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (!string.IsNullOrEmpty(watcher.Path))
                    watcher.EnableRaisingEvents = true;
                PleaseWait.CloseForm();
                return;
            }
            // Cleared only after a successful write, so a failed write leaves the buffer marked
            // dirty.
            scintilla1.ScintillaNet.Modified = false;
            scintilla1_ModifiedChanged(new object(), new EventArgs());
            if (!string.IsNullOrEmpty(watcher.Path))
                watcher.EnableRaisingEvents = true;
            PleaseWait.CloseForm();
        }

        public bool ReadOnly
        {
            set
            {
                scintilla1.ScintillaNet.IsReadOnly = value;
            }
        }

        /// <summary>
        /// The getter reads the control, while the setter keeps the control and _editorType in
        /// step.
        /// </summary>
        public EditorTypes Type
        {
            get { return scintilla1.Type; }
            set { scintilla1.Type = _editorType = value; }
        }

        /// <summary>
        /// Setting the name loads the file: the buffer is cleared, refilled with the decoded text,
        /// and its undo history emptied. If reading fails and the file exists, the editor is
        /// unbound, with _filename emptied and the text cleared. If the file does not exist, the
        /// name is kept along with whatever the buffer already held, so a later Save can create it.
        /// </summary>
        public string FileName
        {
            get
            {
                return _filename;
            }
            set
            {
                this.Cursor = Cursors.WaitCursor;
                _filename = value;
                this.Text = Path.GetFileName(_filename);
                this.TabText = this.Text;
                this.ToolTipText = _filename;
                try
                {
                    using (StreamReader sr = new StreamReader(_filename, true))
                        _encoding = sr.CurrentEncoding;

                    scintilla1.ScintillaNet.Text = string.Empty;
                    scintilla1.ScintillaNet.Text = File.ReadAllText(_filename, _encoding);
                    // Without this, Undo would revert the load to the empty buffer set just
                    // before.
                    scintilla1.ScintillaNet.UndoRedo.EmptyUndoBuffer();
                }
                catch
                {
                    if (File.Exists(_filename))
                    {
                        _filename = string.Empty;
                        scintilla1.ScintillaNet.Text = string.Empty;
                    }
                }

                // Setting Text marks the buffer modified, so the flag is cleared on every path to
                // start clean.
                scintilla1.ScintillaNet.Modified = false;

                if (File.Exists(_filename))
                {
                    string dir = Path.GetDirectoryName(_filename);
                    // A bare file name has no directory part, so the watcher falls back to the
                    // current directory.
                    watcher.Path = string.IsNullOrEmpty(dir) ? Environment.CurrentDirectory : dir;
                    watcher.Filter = Path.GetFileName(_filename);
                    watcher.EnableRaisingEvents = true;
                }
            }
        }


        /// <summary>
        /// The element being edited in XML mode. Update casts it to XElement and then replaces it
        /// with the newly parsed element, so later updates target that element.
        /// </summary>
        public XNode XNodeObject { get; set; }

        /// <summary>
        /// Receives edited elements through UpdateXElement; without it Update does nothing.
        /// </summary>
        public XMLExplorer CallingForm { get; set; }

        /// <summary>
        /// XSD path for Check Schema. If it is empty when the form is shown, the button is
        /// disabled.
        /// </summary>
        public string SchemaFile { get; set; }

        private void EditorLua_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(SchemaFile))
                schemaToolStripButton.Enabled = false;
            else
                schemaToolStripButton.Enabled = true;

            ApplySettings();
            // Loading the element text and then clearing Modified, all before the ModifiedChanged
            // subscription below, keeps a freshly opened element from showing as dirty.
            if (_editorType == EditorTypes.xml)
            {
                if (XNodeObject != null) scintilla1.ScintillaNet.Text = XNodeObject.ToString();
                scintilla1.ScintillaNet.Modified = false;
            }
            scintilla1.ScintillaNet.ModifiedChanged += new EventHandler(scintilla1_ModifiedChanged);
        }

        private void ApplySettings()
        {
            scintilla1.ApplySettings();
        }

        public Bookmarks BookmarkForm { get; set; }

        internal void SetSplit(Orientation orientation)
        {
            scintilla1.SetSplit(orientation);
        }

        internal void RemoveSplit()
        {
            scintilla1.RemoveSplit();
        }

        /// <summary>
        /// Parses the whole buffer as one element, keeping whitespace, and hands the old and new
        /// elements to CallingForm. The editor then points at the new element, and the caption, tab
        /// and tooltip become "&lt;Name&gt;". For example, "&lt;UI&gt;...&lt;/UI&gt;" gives
        /// "&lt;UI&gt;", which Save later recognises. Malformed XML shows the parser's message and
        /// leaves the node, caption and dirty flag unchanged.
        /// </summary>
        private void updateToolStripButton_Click(object sender, EventArgs e)
        {
            if (CallingForm == null || XNodeObject == null) return;
            try
            {
                XElement p = XElement.Parse(scintilla1.ScintillaNet.Text, LoadOptions.PreserveWhitespace);
                CallingForm.UpdateXElement((XElement)XNodeObject, p);
                this.XNodeObject = p;
                this.Text = string.Format("<{0}>", p.Name);
                this.TabText = this.Text;
                this.ToolTipText = this.Text;
                scintilla1.ScintillaNet.Modified = false;
            }
            catch (XmlException ex)
            {
                MessageBox.Show(this, ex.Message, "XmlException", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void schemaToolStripButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(SchemaFile)) return;
            ValidateSchema();
        }

        /// <summary>
        /// Adds the XSD to a schema set with an empty target namespace, parses the buffer with line
        /// info, and validates each UI element separately by re-reading its serialised text through
        /// a validating XmlReader. Validation stops after the first element that reports anything,
        /// and "Done!" is written only when none did. If the buffer does not parse, the message is
        /// written to the output window and nothing is validated.
        /// </summary>
        private void ValidateSchema()
        {
            XmlSchemaSet xsdSchemaSet = new XmlSchemaSet();
            xsdSchemaSet.Add("", SchemaFile);

            XDocument xdoc = null;
            try
            {
                xdoc = XDocument.Parse(scintilla1.Text, LoadOptions.SetLineInfo);
            }
            catch (Exception ex)
            {
                DESystem.Instance.OutputWindow.AppendText(string.Format("Error parsing Xml: {0}", ex.Message));
                return;
            }
            foreach (XElement ui in xdoc.Descendants("UI"))
            {
                string uiStr = ui.ToString();
                bool errors = false;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessIdentityConstraints;
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
                settings.Schemas = xsdSchemaSet;
                int originalLineNumber = GetOriginalLineNumber(ui);
                settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler((o, e) =>
                {
                    DESystem.Instance.OutputWindow.AppendText(string.Format("Line {0} Position {1}, {2}: {3}",
                        e.Exception.LineNumber + originalLineNumber, e.Exception.LinePosition, e.Exception.Message, GetLine(uiStr, e.Exception.LineNumber)));
                    errors = true;
                });

                try
                {
                    TextReader tr = new StringReader(uiStr);
                    XmlReader read = XmlReader.Create(tr, settings);

                    while (read.Read()) ;
                }
                catch
                {
                }
                if (errors) return;
            }
            DESystem.Instance.OutputWindow.AppendText("Done!\n");
        }

        /// <summary>
        /// Returns line p, counted from 1, after CRs are dropped, or null when p is past the end.
        /// For p = 2 on "&lt;a&gt;\n&lt;b/&gt;\n&lt;/a&gt;" it returns "&lt;b/&gt;".
        /// </summary>
        private object GetLine(string uiStr, int p)
        {
            string[] split = uiStr.Replace("\r", "").Split('\n');
            if (split.Length < p) return null;
            return split[p - 1];
        }

        /// <summary>
        /// Returns -1 without line info; ValidateSchema parses with SetLineInfo, so its elements
        /// carry it.
        /// </summary>
        private int GetOriginalLineNumber(XElement ui)
        {
            if (!((IXmlLineInfo)ui).HasLineInfo())
                return -1;
            return ((IXmlLineInfo)ui).LineNumber;
        }

        internal void Undo()
        {
            this.ActiveEditor.UndoRedo.Undo();
        }

        internal void Redo()
        {
            this.ActiveEditor.UndoRedo.Redo();
        }

        internal void Cut()
        {
            this.ActiveEditor.Clipboard.Cut();
        }

        internal void Copy()
        {
            this.ActiveEditor.Clipboard.Copy();
        }

        internal void Paste()
        {
            this.ActiveEditor.Clipboard.Paste();
        }

        internal void SelectAll()
        {
            this.ActiveEditor.Selection.SelectAll();
        }

        /// <summary>
        /// When currentPosition is true, data is inserted at the caret; when it is false, data is
        /// assigned as the selection's text.
        /// </summary>
        internal void InsertText(string data, bool currentPosition)
        {
            if (currentPosition)
                ActiveEditor.InsertText(ActiveEditor.CurrentPos, data);
            else
            {
                ActiveEditor.Selection.Text = data;
            }
        }

        internal void ClearAllHighlights()
        {
            scintilla1.ActiveEditor.FindReplace.ClearAllHighlights();
        }

        /// <summary>
        /// Old highlights are cleared first, and CASE and WHOLEWORDS become Scintilla search flags.
        /// WRAP reaches only the single-step find and replace calls, not ReplaceAll, and the REGEX
        /// type does nothing.
        /// </summary>
        internal void FindAndReplace(string searchtext, string replacetext, SearchType sType, SearchDirectionHint sDirection, SearchOptions sOptions)
        {
            scintilla1.ActiveEditor.FindReplace.ClearAllHighlights();

            SearchFlags flags = SearchFlags.Empty;
            if ((sOptions & SearchOptions.CASE) == SearchOptions.CASE) flags |= SearchFlags.MatchCase;
            if ((sOptions & SearchOptions.WHOLEWORDS) == SearchOptions.WHOLEWORDS) flags |= SearchFlags.WholeWord;
            bool wrap = (sOptions & SearchOptions.WRAP) == SearchOptions.WRAP;

            Range result = null;
            switch (sType)
            {
                case SearchType.SEARCH:
                    if (sDirection == SearchDirectionHint.Up)
                        result = scintilla1.ActiveEditor.FindReplace.FindPrevious(searchtext, wrap, flags);
                    else
                        result = scintilla1.ActiveEditor.FindReplace.FindNext(searchtext, wrap, flags);
                    if (result != null)
                    {
                        result.Select();
                        scintilla1.ActiveEditor.Caret.EnsureVisible();
                    }
                    break;
                case SearchType.REPLACE:
                    Range orig = scintilla1.ActiveEditor.Selection.Range;
                    bool replaced = false;
                    // Checks whether the selection is exactly a match, by searching inside the
                    // selection's range and comparing the result with that range. With "foo"
                    // selected and "foo" searched, the selection is replaced in place and the next
                    // "foo" is only selected.
                    if (orig.Length > 0 && orig.Equals(scintilla1.ActiveEditor.FindReplace.Find(orig, searchtext, false)))
                    {
                        // Both branches overwrite the same text, since orig is the selection
                        // range.
                        if (sDirection == SearchDirectionHint.Up)
                            orig.Text = replacetext;
                        else
                            scintilla1.ActiveEditor.Selection.Text = replacetext;
                        replaced = true;
                    }
                    // After the selected match is replaced the next one is only found, so one
                    // Replace changes one match.
                    if (sDirection == SearchDirectionHint.Up)
                        result = replaced ? scintilla1.ActiveEditor.FindReplace.FindPrevious(searchtext, wrap, flags) : scintilla1.ActiveEditor.FindReplace.ReplacePrevious(searchtext, replacetext, wrap, flags);
                    else
                        result = replaced ? scintilla1.ActiveEditor.FindReplace.FindNext(searchtext, wrap, flags) : scintilla1.ActiveEditor.FindReplace.ReplaceNext(searchtext, replacetext, wrap, flags);
                    if (result != null)
                    {
                        result.Select();
                        scintilla1.ActiveEditor.Caret.EnsureVisible();
                    }
                    break;
                case SearchType.REPLACEALL:
                    List<Range> ranges = new List<Range>();
                    ranges = scintilla1.ActiveEditor.FindReplace.ReplaceAll(searchtext, replacetext, flags);
                    // The count comes from the list of ranges that ReplaceAll returns.
                    MessageBox.Show(this, "Total replaced: " + ranges.Count.ToString(), "Replace All", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case SearchType.REGEX:
                    break;
            }
        }

        #region Scintilla Methods

        /// <summary>
        /// Removes marker 0, the bookmark marker that ToggleBookmark adds, from the line at index
        /// p.
        /// </summary>
        internal void RemoveBookmark(int p)
        {
            this.ActiveEditor.Lines[p].DeleteMarker(0);
        }

        /// <summary>
        /// Does nothing without BookmarkForm. A line carrying no markers at all (mask 0) gets
        /// marker 0 and is added to the list under the tooltip path, line number and the line's
        /// leading text. A line carrying any marker instead has marker 0 deleted and its entry
        /// removed.
        /// </summary>
        internal void ToggleBookmark()
        {
            if (BookmarkForm == null) return;
            string desc = GetFirstSentance(scintilla1.ActiveEditor);
            Line currentLine;
            currentLine = ActiveEditor.Lines.Current;
            if (ActiveEditor.Markers.GetMarkerMask(currentLine) == 0)
            {
                ActiveEditor.Lines.Current.AddMarker(0);
                BookmarkForm.AddBookmark(this.ToolTipText, currentLine.Number, desc);
            }
            else
            {
                ActiveEditor.Lines.Current.DeleteMarker(0);
                BookmarkForm.RemoveBookmark(this.ToolTipText, currentLine.Number, desc);
            }
        }

        /// <summary>
        /// Lines longer than 60 characters are cut to their first 60; shorter lines lose their last
        /// character, and the result is then trimmed. Any exception, such as an empty line where
        /// Length - 1 is negative, leaves the result null.
        /// </summary>
        private string GetFirstSentance(Scintilla scn)
        {
            string result = null;
            try
            {
                if (scn.Lines.Current.Length > 60)
                    result = scn.Lines.Current.Text.Substring(0, 60).Trim();
                else
                    result = scn.Lines.Current.Text.Substring(0, scn.Lines.Current.Length - 1).Trim();
            }
            catch
            {
            }
            return result;
        }

        public Scintilla ActiveEditor
        {
            get
            {
                return scintilla1.ActiveEditor;
            }
        }

        public bool CanUndo
        {
            get
            {
                return scintilla1.ScintillaNet.UndoRedo.CanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                return scintilla1.ScintillaNet.UndoRedo.CanRedo;
            }
        }

        internal void GotoTextPosition(string searchtext)
        {
            try
            {
                Range result = ActiveEditor.FindReplace.Find(searchtext);
                ActiveEditor.GoTo.Line(result.StartingLine.Number);
                if (ActiveEditor.Lines.Current.Number >
                    Math.Ceiling((decimal)ActiveEditor.Lines.VisibleCount / 2) + ActiveEditor.Lines.FirstVisible.Number)
                {
        
                    ActiveEditor.Lines.FirstVisibleIndex = ActiveEditor.Lines.Current.Number - (int)(Math.Ceiling((decimal)ActiveEditor.Lines.VisibleCount) / 2);
                } 
            }
            catch { }
        }

        /// <summary>
        /// Uses the same scrolling as GotoTextPosition, but the jump sits outside the try, so only
        /// the scroll adjustment is guarded.
        /// </summary>
        internal void GotoLineNumber(int p)
        {
            ActiveEditor.GoTo.Line(p);
            try
            {
                if (ActiveEditor.Lines.Current.Number >
                    Math.Ceiling((decimal)ActiveEditor.Lines.VisibleCount / 2) + ActiveEditor.Lines.FirstVisible.Number)
                {

                    ActiveEditor.Lines.FirstVisibleIndex = ActiveEditor.Lines.Current.Number - (int)(Math.Ceiling((decimal)ActiveEditor.Lines.VisibleCount) / 2);
                } 
            }
            catch { }
        }
        #endregion
}
}
