/*
 * Hosts two Scintilla views in a split container that share one native document, so the second
 * pane is just another view of the same text. Setting Type picks the lexer and configuration for
 * both views, and ApplySettings copies the user's editor settings to both. The UpdateUI handler
 * writes caret details into an optional status bar panel. Text inserts and deletes in either view
 * are wired to the same handlers, which raise ActiveTextChanged. SetSplit and RemoveSplit show or
 * hide the second pane, and the splitter paint handler draws grip dots on it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ScintillaNET;
using ScintillaNET.Configuration;

namespace DriverEditor
{
    public partial class ScintillaControl : UserControl
    {
        /// <summary>
        /// Lets GetText hand itself to Invoke so a call from another thread runs on the UI thread.
        /// </summary>
        private delegate string GetTextDelegate();

        /// <summary>
        /// Holds the last value given to Type; the setter's switch works on that value, not on this
        /// field.
        /// </summary>
        private EditorTypes _editorType;

        #region Properties

        public event ActiveTextChangedHandler ActiveTextChanged;

        /// <summary>
        /// Subscribers get the sender passed in, which the text handlers set to this control rather
        /// than to the Scintilla view that changed.
        /// </summary>
        protected virtual void OnActiveTextChanged(Control sender, EventArgs e)
        {
            if (ActiveTextChanged != null)
            {
                ActiveTextChanged(sender, e);
            }
        }

        /// <summary>
        /// Always the first view, whichever view has focus.
        /// </summary>
        public Scintilla ScintillaNet
        {
            get { return scintilla1; }
        }

        /// <summary>
        /// Unlike SetSplit, the setter only shows or hides the pane; it does not change orientation
        /// or splitter distance and does not move focus.
        /// </summary>
        public bool SecondEditorVisible
        {
            get
            {
                return !splitContainer1.Panel2Collapsed;
            }
            set
            {
                splitContainer1.Panel2Collapsed = !value;
            }
        }

        [Browsable(false)]
        public StatusBarPanel StatusBar { get; set; }


        /// <summary>
        /// Picks the view by focus and falls back to scintilla1 when neither view has it, for
        /// example while a menu or another control is focused.
        /// </summary>
        public Scintilla ActiveEditor
        {
            get
            {
                if (scintilla1.Focused)
                    return scintilla1;
                if (scintilla2.Focused)
                    return scintilla2;

                return scintilla1;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Calls from a worker thread re-enter GetText on the UI thread through Invoke; because the
        /// document is shared, scintilla1's text is also the second view's text.
        /// </summary>
        internal string GetText()
        {
            if (InvokeRequired)
                return (string)Invoke(new GetTextDelegate(GetText));
            return scintilla1.Text;
        }
        
        public EditorTypes Type
        {
            get
            {
                return _editorType;
            }
            set
            {
                _editorType = value;
                // A value with no case here leaves both lexers as they were, but Configure still
                // runs on both views below.
                switch (value)
                {
                    case EditorTypes.css:
                        scintilla1.Lexing.Lexer = scintilla2.Lexing.Lexer = Lexer.Css;
                        scintilla1.Lexing.LexerName = scintilla2.Lexing.LexerName = "css";
                        scintilla1.ConfigurationManager.CustomLocation = scintilla2.ConfigurationManager.CustomLocation = string.Empty;
                        scintilla1.ConfigurationManager.Language = scintilla2.ConfigurationManager.Language = "css";
                        break;
                    case EditorTypes.html:
                        scintilla1.Lexing.Lexer = scintilla2.Lexing.Lexer = Lexer.Html;
                        scintilla1.Lexing.LexerName = scintilla2.Lexing.LexerName = "html";
                        scintilla1.ConfigurationManager.CustomLocation = scintilla2.ConfigurationManager.CustomLocation = string.Empty;
                        scintilla1.ConfigurationManager.Language = scintilla2.ConfigurationManager.Language = "html";
                        break;
                    case EditorTypes.javascript:
                        // JavaScript uses the HTML lexer, with the lexer name and configuration
                        // language set to "js".
                        scintilla1.Lexing.Lexer = scintilla2.Lexing.Lexer = Lexer.Html;
                        scintilla1.Lexing.LexerName = scintilla2.Lexing.LexerName = "js";
                        scintilla1.ConfigurationManager.CustomLocation = scintilla2.ConfigurationManager.CustomLocation = string.Empty;
                        scintilla1.ConfigurationManager.Language = scintilla2.ConfigurationManager.Language = "js";
                        break;
                    case EditorTypes.lua:
                        scintilla1.Lexing.Lexer = scintilla2.Lexing.Lexer = Lexer.Lua;
                        scintilla1.Lexing.LexerName = scintilla2.Lexing.LexerName = "lua";
                        // Comment prefixes are set only in this case, so switching from lua to
                        // another type keeps "--", "--[[" and "]]".
                        scintilla1.Lexing.LineCommentPrefix = scintilla2.Lexing.LineCommentPrefix = "--";
                        scintilla1.Lexing.StreamCommentPrefix = scintilla2.Lexing.StreamCommentPrefix = "--[[";
                        scintilla1.Lexing.StreamCommentSufix = scintilla2.Lexing.StreamCommentSufix = "]]";
                        // The configuration file is looked up next to the executable and is read
                        // under the "DriverWorks" language.
                        scintilla1.ConfigurationManager.CustomLocation = scintilla2.ConfigurationManager.CustomLocation = System.IO.Path.Combine(Application.StartupPath, "driverworks.xml");
                        scintilla1.ConfigurationManager.Language = scintilla2.ConfigurationManager.Language = "DriverWorks";
                        break;
                    case EditorTypes.xml:
                        scintilla1.Lexing.Lexer = scintilla2.Lexing.Lexer = Lexer.Xml;
                        scintilla1.Lexing.LexerName = scintilla2.Lexing.LexerName = "xml";
                        scintilla1.ConfigurationManager.CustomLocation = scintilla2.ConfigurationManager.CustomLocation = string.Empty;
                        scintilla1.ConfigurationManager.Language = scintilla2.ConfigurationManager.Language = "xml";
                        break;
                }
                // Configure runs after the lexer and location are assigned so that both views load
                // the new language.
                scintilla1.ConfigurationManager.Configure();
                scintilla2.ConfigurationManager.Configure();
            }
        }


        #endregion

        #region Constructor
        public ScintillaControl()
        {
            InitializeComponent();

            // Pointing scintilla2 at scintilla1's document means an edit in either view shows up
            // in the other.
            IntPtr pDoc = scintilla1.NativeInterface.GetDocPointer();
            scintilla2.NativeInterface.SetDocPointer(pDoc);
            
            // Both views update the status bar, and each update reports on ActiveEditor rather
            // than on the view that raised the event.
            scintilla1.NativeInterface.UpdateUI += NativeInterface_UpdateUI;
            scintilla2.NativeInterface.UpdateUI += NativeInterface_UpdateUI;

            // ActiveEditor is read once here, so only the view it returns now gets this handler,
            // which is scintilla1 unless scintilla2 already has focus.
            ActiveEditor.SelectionChanged += ActiveEditor_SelectionChanged;
        }

        /// <summary>
        /// Reads ActiveEditor again when the event fires, so the highlights go to whichever view
        /// has focus at that moment.
        /// </summary>
        private void ActiveEditor_SelectionChanged(object sender, EventArgs e)
        {
            if (ActiveEditor == null)
                return;

            ActiveEditor.FindReplace.ClearAllHighlights();
            // An empty selection only clears the old highlights. With WordStart a match must begin
            // at the start of a word, so selecting "Value" matches inside "Value1" but not inside
            // "myValue".
            if (ActiveEditor.Selection.Start != ActiveEditor.Selection.End)
            {
                String search = ActiveEditor.Selection.Text;
                ActiveEditor.FindReplace.Flags = SearchFlags.WordStart;
                var results = ActiveEditor.FindReplace.FindAll(search);

                ActiveEditor.FindReplace.HighlightAll(results);
            }
        }

        /// <summary>
        /// Each setting goes to both views; the line-number margin is 40 pixels wide when enabled
        /// and 0 when not.
        /// </summary>
        internal void ApplySettings()
        {
            scintilla1.AutoComplete.CancelAtStart = scintilla2.AutoComplete.CancelAtStart = EditorSettings.Default.SN_AutoComplete;
            scintilla1.EndOfLine.Mode = scintilla2.EndOfLine.Mode = EditorSettings.Default.SN_EndOfLine;
            scintilla1.Folding.IsEnabled = scintilla2.Folding.IsEnabled = EditorSettings.Default.SN_Folding;
            scintilla1.Caret.HighlightCurrentLine = scintilla2.Caret.HighlightCurrentLine = EditorSettings.Default.SN_HighLightLine;
            scintilla1.Margins.Margin0.Width  = scintilla2.Margins.Margin0.Width = EditorSettings.Default.SN_LineNumbers ? 40 : 0;
            scintilla1.LongLines.EdgeMode  = scintilla2.LongLines.EdgeMode = EditorSettings.Default.SN_LongLineMode;
            scintilla1.Whitespace.Mode = scintilla2.Whitespace.Mode = EditorSettings.Default.SN_WhiteSpace;
            scintilla1.Zoom = scintilla2.Zoom = EditorSettings.Default.SN_ZoomLevel;
            // Recolouring both views applies the new styles to text that is already there.
            scintilla1.Lexing.Colorize();
            scintilla2.Lexing.Colorize();
        }

        
        #endregion

        /// <summary>
        /// Scintilla's line number is 0-based, so it gets +1; the column is also shown 1-based.
        /// With the caret at the start of the first line this reads "Line: 1 / N Position: 1
        /// [Ins]".
        /// </summary>
        void NativeInterface_UpdateUI(object sender, NativeScintillaEventArgs e)
        {
            if (StatusBar != null)
            {
                StatusBar.Text = string.Format(@"Line: {0} / {1} Position: {2} [{3}]",
                    ActiveEditor.Lines.Current.Number + 1,
                    ActiveEditor.Lines.Count,
                    ActiveEditor.GetColumn(ActiveEditor.CurrentPos) + 1,
                    ActiveEditor.OverType ? "Ovr" : "Ins");
            }
        }
        #region Split Methods
        /// <summary>
        /// Draws five grip dots centred on the splitter bar. In horizontal mode with width 760,
        /// distance 260 and splitter width 7, the centre is (380, 263) and the dots sit at x = 360,
        /// 370, 380, 390 and 400.
        /// </summary>
        private void splitContainer1_Paint(object sender, PaintEventArgs e)
        {
            SplitContainer sc = sender as SplitContainer;
            Point[] pts = new Point[5];
            int totalW = sc.Width;
            int totalH = sc.Height;
            int splitX = sc.SplitterDistance;
            int splitW = sc.SplitterWidth;

            if (sc.Orientation == Orientation.Horizontal)
            {
                pts[0] = new Point(totalW / 2, splitX + (splitW / 2));
                pts[1] = new Point(pts[0].X - 10, pts[0].Y);
                pts[2] = new Point(pts[0].X + 10, pts[0].Y);
                pts[3] = new Point(pts[0].X - 20, pts[0].Y);
                pts[4] = new Point(pts[0].X + 20, pts[0].Y);
            }
            else
            {
                pts[0] = new Point(splitX + (splitW / 2), totalH / 2);
                pts[1] = new Point(pts[0].X, pts[0].Y - 10);
                pts[2] = new Point(pts[0].X, pts[0].Y + 10);
                pts[3] = new Point(pts[0].X, pts[0].Y - 20);
                pts[4] = new Point(pts[0].X, pts[0].Y + 20);
            }


            foreach (Point pt in pts)
            {
                Point dot = pt;
                // Each dot is a dark 3×3 ellipse moved up and left by 2, then a light one offset
                // by 1, which gives a raised look.
                dot.Offset(-2, -2);
                e.Graphics.FillEllipse(SystemBrushes.ControlDark,new Rectangle(dot,new Size(3,3)));
                dot.Offset(1, 1);
                e.Graphics.FillEllipse(SystemBrushes.ControlLight, new Rectangle(dot, new Size(3, 3)));
            }
        }

        /// <summary>
        /// With a height of 640 in horizontal mode, the splitter distance becomes 640 / 2 + 3 =
        /// 323.
        /// </summary>
        internal void SetSplit(Orientation orientation)
        {
            splitContainer1.Orientation = orientation;
            splitContainer1.Panel2Collapsed = false;
            if (orientation == Orientation.Horizontal)
                splitContainer1.SplitterDistance = (Height / 2) + 3;
            else
                splitContainer1.SplitterDistance = (Width / 2) + 3;
            // Focus goes back to the first view, so ActiveEditor resolves to scintilla1 after the
            // split.
            scintilla1.Focus();
        }

        /// <summary>
        /// Hiding the pane leaves the shared document as it is, so no text is lost.
        /// </summary>
        internal void RemoveSplit()
        {
            splitContainer1.Panel2Collapsed = true;
            scintilla1.Focus();
        }
        #endregion

        #region Scintilla Handlers
        /// <summary>
        /// Both views' insert and delete events land here; the modification details are dropped and
        /// only a plain notification goes out.
        /// </summary>
        private void scintilla1_TextDeleted(object sender, TextModifiedEventArgs e)
        {
            OnActiveTextChanged(this, new EventArgs());
        }

        private void scintilla1_TextInserted(object sender, TextModifiedEventArgs e)
        {
            OnActiveTextChanged(this,new EventArgs());
        }
        #endregion


    }
}
