// Replacement for ScintillaNET (not served on NuGet): only the members this program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ScintillaNET.Configuration;

namespace ScintillaNET
{
	/// <summary>
	/// The text, undo history and line markers of one document. Several editors can show the same
	/// document (see NativeInterface.SetDocPointer); an edit made in one is applied to all.
	/// </summary>
	internal sealed class Document
	{
		internal sealed class Edit
		{
			public int Position;
			public string Removed;
			public string Inserted;
		}

		private static readonly Dictionary<IntPtr, WeakReference> s_documents = new Dictionary<IntPtr, WeakReference>();
		private static int s_lastHandle;

		public readonly IntPtr Handle;
		public string Text = "";
		public readonly List<Scintilla> Views = new List<Scintilla>();
		public readonly List<Edit> UndoStack = new List<Edit>();
		public readonly List<Edit> RedoStack = new List<Edit>();
		/// <summary>Undo depth at the last unmodified state, or -1 when it can't be reached.</summary>
		public int SavePoint;
		public Dictionary<int, int> Markers = new Dictionary<int, int>();

		public Document()
		{
			lock (s_documents)
			{
				Handle = new IntPtr(++s_lastHandle);
				s_documents[Handle] = new WeakReference(this);
			}
		}

		public static Document FromHandle(IntPtr handle)
		{
			lock (s_documents)
			{
				WeakReference reference;
				return s_documents.TryGetValue(handle, out reference) ? reference.Target as Document : null;
			}
		}

		public bool IsModified
		{
			get { return UndoStack.Count != SavePoint; }
		}

		/// <summary>Keeps an edit for undo; typing a word in one run is undone as one step.</summary>
		public void Record(Edit edit)
		{
			RedoStack.Clear();
			if (SavePoint > UndoStack.Count)
				SavePoint = -1;
			Edit last = UndoStack.Count > 0 ? UndoStack[UndoStack.Count - 1] : null;
			if (last != null && SavePoint != UndoStack.Count && last.Removed.Length == 0 && edit.Removed.Length == 0 &&
				edit.Inserted.Length == 1 && !char.IsWhiteSpace(edit.Inserted[0]) &&
				edit.Position == last.Position + last.Inserted.Length)
			{
				last.Inserted += edit.Inserted;
				return;
			}
			UndoStack.Add(edit);
		}

		/// <summary>Moves line markers with their lines; markers of removed lines join the edited line.</summary>
		public void ShiftMarkers(int position, string removed, string inserted)
		{
			if (Markers.Count == 0)
				return;
			int removedLines = CountLineBreaks(removed);
			int delta = CountLineBreaks(inserted) - removedLines;
			if (removedLines == 0 && delta == 0)
				return;
			int line = CountLineBreaks(Text, 0, position);
			Dictionary<int, int> moved = new Dictionary<int, int>();
			foreach (KeyValuePair<int, int> marker in Markers)
			{
				int target = marker.Key <= line ? marker.Key : marker.Key <= line + removedLines ? line : marker.Key + delta;
				int mask;
				moved.TryGetValue(target, out mask);
				moved[target] = mask | marker.Value;
			}
			Markers = moved;
		}

		public static int CountLineBreaks(string text)
		{
			return CountLineBreaks(text, 0, text.Length);
		}

		public static int CountLineBreaks(string text, int start, int end)
		{
			int count = 0;
			for (int i = start; i < end; i++)
				if (text[i] == '\n')
					count++;
			return count;
		}
	}

	/// <summary>
	/// The code editor: a plain multi-line text box with the editor's object model on top (lines,
	/// selection, find/replace, undo, markers). Lexing, folding, margins and styles are kept as
	/// settings but not drawn.
	/// </summary>
	public class Scintilla : TextBox, ISupportInitialize
	{
		private Document m_document;
		private bool m_applying;
		private int m_lastSelectionStart = -1;
		private int m_lastSelectionLength = -1;
		private Font m_unzoomedFont;
		private int m_zoom;

		private readonly AutoCompleteSettings m_autoComplete = new AutoCompleteSettings();
		private readonly CaretSettings m_caret;
		private readonly ClipboardOperations m_clipboard;
		private readonly ConfigurationManager m_configurationManager = new ConfigurationManager();
		private readonly EndOfLineSettings m_endOfLine = new EndOfLineSettings();
		private readonly FindReplace m_findReplace;
		private readonly FoldingSettings m_folding = new FoldingSettings();
		private readonly GoTo m_goTo;
		private readonly IndentationSettings m_indentation = new IndentationSettings();
		private readonly LexingSettings m_lexing = new LexingSettings();
		private readonly LineCollection m_lines;
		private readonly LongLinesSettings m_longLines = new LongLinesSettings();
		private readonly MarginCollection m_margins = new MarginCollection();
		private readonly MarkerCollection m_markers;
		private readonly NativeInterface m_nativeInterface;
		private readonly Selection m_selection;
		private readonly StyleCollection m_styles = new StyleCollection();
		private readonly UndoRedo m_undoRedo;
		private readonly WhitespaceSettings m_whitespace = new WhitespaceSettings();

		public event EventHandler<TextModifiedEventArgs> TextInserted;
		public event EventHandler<TextModifiedEventArgs> TextDeleted;
		public event EventHandler SelectionChanged;
		public new event EventHandler ModifiedChanged;

		public Scintilla()
		{
			m_caret = new CaretSettings(this);
			m_clipboard = new ClipboardOperations(this);
			m_findReplace = new FindReplace(this);
			m_goTo = new GoTo(this);
			m_lines = new LineCollection(this);
			m_markers = new MarkerCollection(this);
			m_nativeInterface = new NativeInterface(this);
			m_selection = new Selection(this);
			m_undoRedo = new UndoRedo(this);

			m_applying = true;
			Multiline = true;
			AcceptsReturn = true;
			AcceptsTab = true;
			WordWrap = false;
			ScrollBars = ScrollBars.Both;
			HideSelection = false;
			MaxLength = int.MaxValue;
			m_applying = false;

			m_document = new Document();
			m_document.Views.Add(this);
		}

		#region Object model

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AutoCompleteSettings AutoComplete { get { return m_autoComplete; } }

		[Browsable(false)]
		public CaretSettings Caret { get { return m_caret; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ClipboardOperations Clipboard { get { return m_clipboard; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ConfigurationManager ConfigurationManager { get { return m_configurationManager; } }

		[Browsable(false)]
		public EndOfLineSettings EndOfLine { get { return m_endOfLine; } }

		[Browsable(false)]
		public FindReplace FindReplace { get { return m_findReplace; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FoldingSettings Folding { get { return m_folding; } }

		[Browsable(false)]
		public GoTo GoTo { get { return m_goTo; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public IndentationSettings Indentation { get { return m_indentation; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LexingSettings Lexing { get { return m_lexing; } }

		[Browsable(false)]
		public new LineCollection Lines { get { return m_lines; } }

		[Browsable(false)]
		public LongLinesSettings LongLines { get { return m_longLines; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MarginCollection Margins { get { return m_margins; } }

		[Browsable(false)]
		public MarkerCollection Markers { get { return m_markers; } }

		[Browsable(false)]
		public NativeInterface NativeInterface { get { return m_nativeInterface; } }

		[Browsable(false)]
		public Selection Selection { get { return m_selection; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StyleCollection Styles { get { return m_styles; } }

		[Browsable(false)]
		public UndoRedo UndoRedo { get { return m_undoRedo; } }

		[Browsable(false)]
		public WhitespaceSettings Whitespace { get { return m_whitespace; } }

		public bool IsBraceMatching { get; set; }

		/// <summary>Typed control characters (other than tab, enter and backspace) are dropped.</summary>
		public bool SupressControlCharacters { get; set; }

		/// <summary>Typing replaces the character after the caret; the Insert key toggles it.</summary>
		[Browsable(false)]
		public bool OverType { get; set; }

		public bool IsReadOnly
		{
			get { return ReadOnly; }
			set { ReadOnly = value; }
		}

		/// <summary>True once the document differs from its last unmodified state (shared by its views).</summary>
		[Browsable(false)]
		public new bool Modified
		{
			get { return m_document.IsModified; }
			set
			{
				bool was = m_document.IsModified;
				m_document.SavePoint = value ? -1 : m_document.UndoStack.Count;
				NotifyModified(was);
			}
		}

		/// <summary>The caret position: the end of the selection.</summary>
		[Browsable(false)]
		public int CurrentPos
		{
			get { return SelectionStart + SelectionLength; }
		}

		/// <summary>Points added to the font size (negative shrinks).</summary>
		public int Zoom
		{
			get { return m_zoom; }
			set
			{
				if (m_unzoomedFont == null)
					m_unzoomedFont = base.Font;
				m_zoom = value;
				ApplyZoom();
			}
		}

		public override Font Font
		{
			get { return base.Font; }
			set
			{
				m_unzoomedFont = value;
				ApplyZoom();
			}
		}

		public override string Text
		{
			// The box always shows the document, so its own text is read (also while an edit is
			// being shown, when the document is already ahead of it).
			get { return base.Text; }
			set
			{
				if (m_document == null)
				{
					base.Text = value;
					return;
				}
				ReplaceText(0, m_document.Text.Length, value ?? "");
				Select(0, 0);
				CheckSelection();
			}
		}

		/// <summary>The column of a position, counting tabs to the next tab stop.</summary>
		public int GetColumn(int position)
		{
			string text = m_document.Text;
			position = Math.Max(0, Math.Min(position, text.Length));
			int tabWidth = Math.Max(1, m_indentation.TabWidth);
			int column = 0;
			for (int i = PositionFromLine(LineFromPosition(position)); i < position; i++)
				column = text[i] == '\t' ? (column / tabWidth + 1) * tabWidth : column + 1;
			return column;
		}

		public void InsertText(int position, string text)
		{
			ReplaceText(Math.Max(0, Math.Min(position, m_document.Text.Length)), 0, text ?? "");
			CheckSelection();
		}

		#endregion

		#region Document and edits

		internal Document Document
		{
			get { return m_document; }
		}

		/// <summary>Shows another document (NativeInterface.SetDocPointer).</summary>
		internal void SetDocument(Document document)
		{
			if (document == null || document == m_document)
				return;
			m_document.Views.Remove(this);
			m_document = document;
			m_document.Views.Add(this);
			m_applying = true;
			base.Text = m_document.Text;
			m_applying = false;
			CheckSelection();
		}

		internal int LineFromPosition(int position)
		{
			string text = m_document.Text;
			return Document.CountLineBreaks(text, 0, Math.Max(0, Math.Min(position, text.Length)));
		}

		/// <summary>Start of a line; lines past the end give the text length.</summary>
		internal int PositionFromLine(int line)
		{
			string text = m_document.Text;
			int position = 0;
			for (int i = 0; i < line; i++)
			{
				int next = text.IndexOf('\n', position);
				if (next < 0)
					return text.Length;
				position = next + 1;
			}
			return position;
		}

		/// <summary>
		/// Replaces length characters at position in the document and every view of it, keeping
		/// each view's selection with its text, recording undo and raising the change events here.
		/// </summary>
		internal void ReplaceText(int position, int length, string insert)
		{
			string removed = m_document.Text.Substring(position, length);
			// Only the part that really changes is edited, so views keep their scroll position.
			int prefix = 0;
			while (prefix < removed.Length && prefix < insert.Length && removed[prefix] == insert[prefix])
				prefix++;
			int suffix = 0;
			while (suffix < removed.Length - prefix && suffix < insert.Length - prefix &&
				removed[removed.Length - 1 - suffix] == insert[insert.Length - 1 - suffix])
				suffix++;
			RecordAndApply(position + prefix, removed.Substring(prefix, removed.Length - prefix - suffix),
				insert.Substring(prefix, insert.Length - prefix - suffix), null);
		}

		private void RecordAndApply(int position, string removed, string inserted, Scintilla alreadyShownIn)
		{
			if (removed.Length == 0 && inserted.Length == 0)
				return;
			Document.Edit edit = new Document.Edit { Position = position, Removed = removed, Inserted = inserted };
			ApplyEdit(position, removed, inserted, delegate { m_document.Record(edit); }, alreadyShownIn);
		}

		/// <param name="history">Updates the undo history; run once the old modified state is known.</param>
		private void ApplyEdit(int position, string removed, string inserted, Action history, Scintilla alreadyShownIn)
		{
			Document document = m_document;
			bool wasModified = document.IsModified;
			history();
			document.ShiftMarkers(position, removed, inserted);
			document.Text = document.Text.Substring(0, position) + inserted + document.Text.Substring(position + removed.Length);

			foreach (Scintilla view in document.Views.ToArray())
			{
				if (view != alreadyShownIn)
					view.ShowEdit(position, removed.Length, inserted);
			}

			if (removed.Length > 0)
				OnTextDeleted(new TextModifiedEventArgs());
			if (inserted.Length > 0)
				OnTextInserted(new TextModifiedEventArgs());
			foreach (Scintilla view in document.Views.ToArray())
				view.NotifyModified(wasModified);
			foreach (Scintilla view in document.Views.ToArray())
				if (view != this)
					view.CheckSelection();
		}

		private void ShowEdit(int position, int removedLength, string inserted)
		{
			int start = SelectionStart;
			int end = start + SelectionLength;
			m_applying = true;
			try
			{
				Select(position, removedLength);
				SelectedText = inserted;
				if (base.Text != m_document.Text)
					base.Text = m_document.Text;
				int newStart = AdjustPosition(start, position, removedLength, inserted.Length);
				int newEnd = AdjustPosition(end, position, removedLength, inserted.Length);
				Select(newStart, newEnd - newStart);
			}
			finally
			{
				m_applying = false;
			}
		}

		private static int AdjustPosition(int value, int position, int removedLength, int insertedLength)
		{
			if (value <= position)
				return value;
			if (value >= position + removedLength)
				return value - removedLength + insertedLength;
			return position + insertedLength;
		}

		private void NotifyModified(bool wasModified)
		{
			if (wasModified != m_document.IsModified)
				OnModifiedChanged(EventArgs.Empty);
		}

		/// <summary>Undo/redo step: applied without recording; the caret goes to the end of the change.</summary>
		internal void Undo()
		{
			List<Document.Edit> undo = m_document.UndoStack;
			if (undo.Count == 0)
				return;
			Document.Edit edit = undo[undo.Count - 1];
			ApplyEdit(edit.Position, edit.Inserted, edit.Removed, delegate
			{
				undo.RemoveAt(undo.Count - 1);
				m_document.RedoStack.Add(edit);
			}, null);
			Select(edit.Position + edit.Removed.Length, 0);
			ScrollToCaret();
			CheckSelection();
		}

		internal void Redo()
		{
			List<Document.Edit> redo = m_document.RedoStack;
			if (redo.Count == 0)
				return;
			Document.Edit edit = redo[redo.Count - 1];
			ApplyEdit(edit.Position, edit.Removed, edit.Inserted, delegate
			{
				redo.RemoveAt(redo.Count - 1);
				m_document.UndoStack.Add(edit);
			}, null);
			Select(edit.Position + edit.Inserted.Length, 0);
			ScrollToCaret();
			CheckSelection();
		}

		#endregion

		#region Events and input

		protected virtual void OnTextInserted(TextModifiedEventArgs e)
		{
			if (TextInserted != null)
				TextInserted(this, e);
		}

		protected virtual void OnTextDeleted(TextModifiedEventArgs e)
		{
			if (TextDeleted != null)
				TextDeleted(this, e);
		}

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, e);
		}

		protected override void OnModifiedChanged(EventArgs e)
		{
			if (ModifiedChanged != null)
				ModifiedChanged(this, e);
		}

		/// <summary>A change typed by the user: found by comparing the box with the document.</summary>
		protected override void OnTextChanged(EventArgs e)
		{
			if (!m_applying && m_document != null)
			{
				string shown = base.Text;
				string old = m_document.Text;
				if (shown != old)
				{
					int prefix = 0;
					while (prefix < shown.Length && prefix < old.Length && shown[prefix] == old[prefix])
						prefix++;
					int suffix = 0;
					while (suffix < shown.Length - prefix && suffix < old.Length - prefix &&
						shown[shown.Length - 1 - suffix] == old[old.Length - 1 - suffix])
						suffix++;
					RecordAndApply(prefix, old.Substring(prefix, old.Length - prefix - suffix),
						shown.Substring(prefix, shown.Length - prefix - suffix), this);
				}
				CheckSelection();
			}
			base.OnTextChanged(e);
		}

		/// <summary>Raises SelectionChanged when the selection moved, and UpdateUI.</summary>
		internal void CheckSelection()
		{
			if (m_applying || m_document == null)
				return;
			if (SelectionStart != m_lastSelectionStart || SelectionLength != m_lastSelectionLength)
			{
				m_lastSelectionStart = SelectionStart;
				m_lastSelectionLength = SelectionLength;
				OnSelectionChanged(EventArgs.Empty);
			}
			m_nativeInterface.RaiseUpdateUI();
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			CheckSelection();
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			CheckSelection();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			CheckSelection();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Control | Keys.Z:
					m_undoRedo.Undo();
					return true;
				case Keys.Control | Keys.Y:
				case Keys.Control | Keys.Shift | Keys.Z:
					m_undoRedo.Redo();
					return true;
				case Keys.Insert:
					OverType = !OverType;
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			if (!ReadOnly && c == '\r')
			{
				// A new line uses the chosen line end and, with smart indent, the current line's
				// indentation.
				string indent = "";
				if (m_indentation.SmartIndentType != SmartIndent.None)
				{
					string text = m_document.Text;
					int i = PositionFromLine(LineFromPosition(SelectionStart));
					int start = i;
					while (i < SelectionStart && (text[i] == ' ' || text[i] == '\t'))
						i++;
					indent = text.Substring(start, i - start);
				}
				m_selection.Text = m_endOfLine.LineEnd + indent;
				ScrollToCaret();
				e.Handled = true;
			}
			else if (SupressControlCharacters && char.IsControl(c) && c != '\b' && c != '\t' && c != '\n')
			{
				e.Handled = true;
			}
			else if (OverType && !ReadOnly && !char.IsControl(c) && SelectionLength == 0 &&
				SelectionStart < m_document.Text.Length && m_document.Text[SelectionStart] != '\r' && m_document.Text[SelectionStart] != '\n')
			{
				SelectionLength = 1;
			}
			base.OnKeyPress(e);
		}

		private void ApplyZoom()
		{
			if (m_unzoomedFont == null)
				return;
			base.Font = m_zoom == 0 ? m_unzoomedFont : new Font(m_unzoomedFont.FontFamily, Math.Max(2f, m_unzoomedFont.SizeInPoints + m_zoom), m_unzoomedFont.Style);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_document != null)
				m_document.Views.Remove(this);
			base.Dispose(disposing);
		}

		#endregion
	}
}
