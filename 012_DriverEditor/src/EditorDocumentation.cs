/*
 * A dockable panel that loads one file into a rich text box as RTF or plain text, marks unsaved
 * edits in its tab title, saves the file back, and runs find, replace and go-to-line on the text.
 * Setting FileName does the loading and points a FileSystemWatcher at the file; the watcher's
 * change, delete and rename events are passed on through FileModifiedOutSide so an owner can react
 * to edits made elsewhere. Save and SaveAs turn the watcher off while writing, then aim it at the
 * saved path again. Type must be set before FileName, because the setter reads it to choose the
 * load format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using WeifenLuo.WinFormsUI.Docking;

namespace DriverEditor
{
    public partial class EditorDocumentation : DockContent
    {
        #region Documentation Event Handler

        /// <summary>
        /// Holds the combined handler list behind FileModifiedOutSide; OnFileModifiedOutSide
        /// invokes it directly.
        /// </summary>
        private FileModifiedOutSideHandler dg; // to allow local declare of .FileModifiedOutSide() event with += rather than combiner = 
        public event FileModifiedOutSideHandler FileModifiedOutSide
        {
            // Combines the new handler with a snapshot and stores it only if dg still equals that
            // snapshot; otherwise it retries, so two concurrent adds cannot drop one of the
            // handlers.
            add { FileModifiedOutSideHandler current = dg; FileModifiedOutSideHandler expected; do { expected = current; FileModifiedOutSideHandler updated = (FileModifiedOutSideHandler)Delegate.Combine(expected, value); current = System.Threading.Interlocked.CompareExchange<FileModifiedOutSideHandler>(ref dg, updated, expected); } while (current != expected); }
            // Same compare-and-retry loop as add, removing the handler instead.
            remove { FileModifiedOutSideHandler current = dg; FileModifiedOutSideHandler expected; do { expected = current; FileModifiedOutSideHandler updated = (FileModifiedOutSideHandler)Delegate.Remove(expected, value); current = System.Threading.Interlocked.CompareExchange<FileModifiedOutSideHandler>(ref dg, updated, expected); } while (current != expected); }
        }

        /// <summary>
        /// Called from watcher_Changed, so handlers run on the thread that raised the watcher
        /// event; no SynchronizingObject is set here, so that is not the UI thread and UI work in a
        /// handler needs marshalling.
        /// </summary>
        protected virtual void OnFileModifiedOutSide(WatcherChangeTypes type, string filename)
        {
            if (dg != null) dg(type, filename);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Chooses both the load format in FileName and the write format in Save and SaveAs.
        /// </summary>
        private EditorTypes _editorType = EditorTypes.rtf;
        private string _filename = String.Empty;
        /// <summary>
        /// Has no path until FileName or a save sets one, so it raises nothing before then.
        /// </summary>
        private FileSystemWatcher watcher = new FileSystemWatcher();
        #endregion

        #region Constructor
        public EditorDocumentation()
        {
            InitializeComponent();
            // Reports renames, deletes and content writes only; attribute-only changes are not
            // reported.
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
            watcher.Changed += new FileSystemEventHandler(watcher_Changed);
            watcher.Deleted += new FileSystemEventHandler(watcher_Changed);
            // For a rename, FullPath is the new path and ChangeType is Renamed.
            watcher.Renamed += new RenamedEventHandler(watcher_Changed);
        }

        void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            OnFileModifiedOutSide(e.ChangeType, e.FullPath);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set this before FileName, since the FileName setter reads it when loading.
        /// </summary>
        public EditorTypes Type
        {
            get { return _editorType; }
            set { _editorType = value; }
        }

        public bool CanUndo
        {
            get { return rtb.CanUndo; }
        }

        public bool CanRedo
        {
            get { return rtb.CanRedo; }
        }

        public StatusBarPanel StatusBar { get; set; }

        /// <summary>
        /// Assigning swaps the field that every member uses; it does not add the new box to the
        /// form or attach the handlers wired in InitializeComponent.
        /// </summary>
        public ExtendedRichTextBox.RichTextBoxPrintCtrl ActiveEditor
        {
            get { return rtb; }
            set { rtb = value;}
        }

        public string FileName
        {
            get { return _filename; }
            // Loads the file into the box and resets the title, tooltip, modified flag and
            // watcher; a read failure leaves the box empty but still renames the tab.
            set 
            { 
                _filename = value;
                rtb.Clear();
                if (_editorType == EditorTypes.rtf)
                {
                    // A .rtf file that holds plain text makes the RichText load throw, so hit
                    // stays false and the file is read again as raw text.
                    bool hit = false;
                    try
                    {
                        rtb.LoadFile(_filename, RichTextBoxStreamType.RichText);
                        hit = true;
                    }
                    catch { }

                    if(!hit)
                    {
                        try
                        {
                            rtb.Text = File.ReadAllText(_filename);
                        }
                        catch { }
                    }    
                }

                else if (_editorType == EditorTypes.txt)
                    try
                    {
                        rtb.LoadFile(_filename, RichTextBoxStreamType.PlainText);
                    }
                    catch { }

                rtb.SelectedText = String.Empty;

                this.Text = Path.GetFileName(_filename);
                TabText = this.Text;
                ToolTipText = _filename;

                // Reset after loading so the load itself does not count as an edit or add the [*]
                // marker.
                rtb.Modified = false;
                // Only an existing file is watched, so a new, not yet saved name gets no watcher
                // here.
                if (File.Exists(_filename))
                {
                    var dname = Path.GetDirectoryName(_filename);
                    // A bare name such as "x.rtf" has an empty directory, so the current directory
                    // is watched instead.
                    watcher.Path = String.IsNullOrEmpty(dname) ? Environment.CurrentDirectory : dname;
                    watcher.Filter = Path.GetFileName(_filename);
                    watcher.EnableRaisingEvents = true;
                }
            }
        }

        public bool ReadOnly
        {
            get { return rtb.ReadOnly; }
            set { rtb.ReadOnly = value; }
        }

        public bool Modified
        {
            get { return rtb.Modified; }
        }
        #endregion Properties

        #region Event Handlers
        /// <summary>
        /// Passes a null event argument, which rtb_PreviewKeyDown never reads, so the status bar
        /// shows the caret position as soon as the form appears.
        /// </summary>
        private void EditorDocumentation_Shown(object sender, EventArgs e)
        {
            rtb_PreviewKeyDown(sender, null);
        }

        /// <summary>
        /// Adds " [*]" when edits begin; on reset it restores the plain title only when the marker
        /// is present.
        /// </summary>
        private void rtb_ModifiedChanged(object sender, EventArgs e)
        {
            if (rtb.Modified)
            {
                TabText = this.Text + " [*]";
            }
            else
            {
                if (TabText.Contains("[*]"))
                {
                    TabText = this.Text;
                }
            }
        }


        private void rtb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (this.StatusBar != null)
            {
                int ndx = rtb.SelectionStart;
                int whichline = rtb.GetLineFromCharIndex(ndx);
                var fcLine = rtb.GetFirstCharIndexFromLine(whichline);
                var whichcol = ndx - fcLine;
                this.StatusBar.Text = String.Format("Line: {0} / {1} Position: {2}", whichline + 1, rtb.Lines.Length, whichcol + 1);
            }
        }
        #endregion

        #region Save & Undo

        /// <summary>
        /// DockPanel layout persistence stores this string for the panel, here the window title,
        /// which is the file name without its directory.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.Text;
        }
        /// <summary>
        /// Writes Rtf or Text according to Type, then adopts the new name for the title, tooltip,
        /// modified flag and watcher; only UnauthorizedAccessException is caught here.
        /// </summary>
        internal void SaveAs(string filename)
        {
            PleaseWait.ShowSplashScreen();
            PleaseWait.SetStatus("Saving file as: " + Path.GetFileName(filename) + "...");

            // Remembered so a refused write can put the watcher back the way it was.
            bool watching = watcher.EnableRaisingEvents;
            watcher.EnableRaisingEvents = false;
            try
            {
                if (_editorType == EditorTypes.rtf)
                {
                    File.WriteAllText(filename, rtb.Rtf);
                }
                else if (_editorType == EditorTypes.txt)
                {
                    File.WriteAllText(filename, rtb.Text);
                }
            }
            catch(UnauthorizedAccessException ex)
            {
                // On a refused write the old file name and modified state stay as they were.
                MessageBox.Show(this, ex.Message, "Security Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                watcher.EnableRaisingEvents = watching;
                PleaseWait.CloseForm();
                return;
            }

            this.Text = Path.GetFileName(filename);
            TabText = this.Text;
            ToolTipText = filename;
            _filename = filename;
            rtb.Modified = false;
            // Called directly so the title is set from the new name even if the ModifiedChanged
            // event does not fire.
            rtb_ModifiedChanged(new object(), new EventArgs());
            watcher.Path = Path.GetDirectoryName(filename);
            watcher.Filter = Path.GetFileName(filename);
            // Enabled after saving even if it was off before.
            watcher.EnableRaisingEvents = true;
            PleaseWait.CloseForm();  
        }

        /// <summary>
        /// Writes the current name back; a refused write keeps the modified flag set and the tab
        /// marker in place.
        /// </summary>
        internal void Save()
        {
            PleaseWait.ShowSplashScreen();
            PleaseWait.SetStatus("Saving file: " + this.Text + "...");
            bool watching = watcher.EnableRaisingEvents;
            watcher.EnableRaisingEvents = false;
            var dirname = Path.GetDirectoryName(_filename);
            // A bare name such as "x.rtf" is saved as Path.Combine(Program.QuasarioDrivers,
            // "x.rtf"), and the tooltip shows that full path.
            if (string.IsNullOrEmpty(dirname))
            {
                _filename = Path.Combine(Program.QuasarioDrivers, _filename);
                ToolTipText = _filename;
            }
            try
            {
                if (_editorType == EditorTypes.rtf)
                {
                    File.WriteAllText(_filename, rtb.Rtf);
                }
                else if (_editorType == EditorTypes.txt)
                {
                    File.WriteAllText(_filename, rtb.Text);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(this, ex.Message, "Security Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                watcher.EnableRaisingEvents = watching;
                PleaseWait.CloseForm();
                return;
            }
            // Clearing the flag raises ModifiedChanged, which removes the [*] marker.
            rtb.Modified = false;
            watcher.Path = Path.GetDirectoryName(_filename);
            watcher.Filter = Path.GetFileName(_filename);
            watcher.EnableRaisingEvents = true;
            PleaseWait.CloseForm();
        }

        internal void Undo()
        {
            rtb.Undo();
        }

        internal void Redo()
        {
            rtb.Redo();
        }

        internal void Cut()
        {
            rtb.Cut();
        }

        internal void Copy()
        {
            rtb.Copy();
        }

        internal void Paste()
        {
            rtb.Paste();
        }

        internal void SelectAll()
        {
            rtb.SelectAll();
        }
        #endregion

        #region Search/Replace
        /// <summary>
        /// Maps the CASE and WHOLEWORDS flags onto RichTextBoxFinds, then handles one of three
        /// modes; each Find that hits also selects the match.
        /// </summary>
        internal void FindAndReplace(string searchtext, string replacetext, SearchType sType, SearchDirectionHint sDirection, SearchOptions sOptions)
        {
            RichTextBoxFinds searchOptions = RichTextBoxFinds.None;

            if ((sOptions & SearchOptions.CASE) == SearchOptions.CASE) searchOptions |= RichTextBoxFinds.MatchCase;
            if ((sOptions & SearchOptions.WHOLEWORDS) == SearchOptions.WHOLEWORDS) searchOptions |= RichTextBoxFinds.WholeWord;

            var result = -1;

            // The search anchor is the start of the current selection (0 if none). The call also
            // removes the grey highlight from the previous match.
            var anchor = ClearSeletectedText();

            switch (sType)
            {
                case SearchType.SEARCH:
                    if (sDirection == SearchDirectionHint.Up)
                    {
                        // Searches backwards from document start up to the anchor, so the nearest
                        // match before the current selection is found.
                        result = rtb.Find(searchtext, 0, anchor, searchOptions | RichTextBoxFinds.Reverse);
                    }
                    else
                    {
                        // Starts after the current selection so the same match is not found again.
                        // Example: selection at 20 with length 5 searches from 25.
                        result = rtb.Find(searchtext, anchor + rtb.SelectionLength, rtb.TextLength, searchOptions);
                    }

                    if (result > -1)
                    {
                        // Grey marks the selected match; the next call's ClearSeletectedText
                        // resets it.
                        rtb.SelectionBackColor = Color.LightGray;
                        rtb.ScrollToCaret();
                    }
                    else if (result == -1)
                    {
                        //try to loop around
                        if (sDirection == SearchDirectionHint.Up)
                        {
                            // No hit before or after the anchor, so the whole text is searched
                            // again, wrapping around.
                            result = rtb.Find(searchtext, 0, rtb.TextLength, searchOptions | RichTextBoxFinds.Reverse);
                        }
                        else
                        {
                            // got to top and search
                            result = rtb.Find(searchtext, 0, rtb.TextLength, searchOptions);
                        }
                        if (result > -1)
                        {
                            rtb.SelectionBackColor = Color.LightGray;
                            rtb.ScrollToCaret();
                        }
                        else
                        {
                            MessageBox.Show(this, "No Items found!", "Search Empty", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        }
                    }
                    break;

                case SearchType.REPLACE:
                    // Replaces whatever is selected, taken to be the previous match, and then
                    // moves on; no wrap-around is tried in this mode.
                    if (rtb.SelectionLength > 0)
                    {
                        rtb.SelectedText = replacetext;
                        // After the replace the selection length is 0, so the next search starts
                        // right after the inserted text. Example: "foo" at 10 replaced by "quux"
                        // searches from 14.
                        if (sDirection != SearchDirectionHint.Up) anchor += replacetext.Length;
                    }
                    if (sDirection == SearchDirectionHint.Up)
                    {
                        result = rtb.Find(searchtext, 0, anchor, searchOptions | RichTextBoxFinds.Reverse);
                    }
                    else
                    {
                        result = rtb.Find(searchtext, anchor + rtb.SelectionLength, rtb.TextLength, searchOptions);
                    }

                    if (result > -1)
                    {
                        rtb.SelectionBackColor = Color.LightGray;
                        rtb.ScrollToCaret();
                    }
                    else if (result == -1)
                    {
                        MessageBox.Show(this, "No Items found!", "Search Empty", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    }
                    break;

                case SearchType.REPLACEALL:
                    int linearchFoundIndex, linestartPosition;
                    int totalHitsLine = 0;
                    for (linestartPosition = 0; linestartPosition < rtb.TextLength; )
                    {
                        try
                        {
                            // NoHighlight finds without selecting, so the match is selected
                            // explicitly on the next line.
                            linearchFoundIndex = rtb.Find(searchtext, linestartPosition, rtb.TextLength, searchOptions | RichTextBoxFinds.NoHighlight);
                            if (linearchFoundIndex == -1)
                                break;
                            rtb.Select(linearchFoundIndex, searchtext.Length);
                            rtb.SelectedText = replacetext;
                            // Continues after the inserted text so a replacement that contains the
                            // search text is not matched again. Example: "a" to "aa" at 0 resumes
                            // at 2.
                            linestartPosition = linearchFoundIndex + replacetext.Length;
                            totalHitsLine++;
                        }
                        catch
                        {
                            // Any exception ends the loop, and the count so far is still reported.
                            break;
                        }
                    }
                    MessageBox.Show(this, "Total replaced: " + totalHitsLine.ToString(), "Replace All", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    break;
            }
        }

        /// <summary>
        /// Returns 0 when nothing is selected, so with only a caret placed a search runs from
        /// document start rather than from the caret.
        /// </summary>
        private int ClearSeletectedText()
        {
            int selectionStart = 0;
            if (rtb.SelectionLength > 0)
            {
                rtb.SelectionBackColor = rtb.BackColor;
                selectionStart = rtb.SelectionStart;
            }
            return selectionStart;
        }

        /// <summary>
        /// Resets the match colour and collapses the selection, keeping the caret at its start.
        /// </summary>
        internal void ClearAllHightlights()
        {
            if (rtb.SelectionLength > 0)
            {
                rtb.SelectionBackColor = rtb.BackColor;
                rtb.SelectionLength = 0;
            }
        }
        #endregion

        private void rtb_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Hands the link text to the shell, which opens it with the associated program.
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// Takes a zero-based line number; values past the last line are ignored, and a negative
        /// value lands on position 0.
        /// </summary>
        internal void GotoLineNumber(int linenumber)
        {
            if (linenumber >= rtb.Lines.Count())
                return;

            rtb.SelectionStart = rtb.Lines.Take(linenumber).Sum(l => l.Length + 1);
            rtb.ScrollToCaret();
        }

       

    }
}
