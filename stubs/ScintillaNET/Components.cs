// Replacement for ScintillaNET (not served on NuGet): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ScintillaNET
{
	public class TextModifiedEventArgs : EventArgs
	{
	}

	public class NativeScintillaEventArgs : EventArgs
	{
	}

	[Flags]
	public enum SearchFlags
	{
		Empty = 0,
		WholeWord = 2,
		MatchCase = 4,
		WordStart = 0x100000
	}

	/// <summary>One line of the document, its line end included.</summary>
	public class Line
	{
		private readonly Scintilla m_scintilla;
		private readonly int m_number;

		internal Line(Scintilla scintilla, int number)
		{
			m_scintilla = scintilla;
			m_number = number;
		}

		/// <summary>Zero-based line index.</summary>
		public int Number
		{
			get { return m_number; }
		}

		internal int StartPosition
		{
			get { return m_scintilla.PositionFromLine(m_number); }
		}

		internal int EndPosition
		{
			get { return m_scintilla.PositionFromLine(m_number + 1); }
		}

		public int Length
		{
			get { return EndPosition - StartPosition; }
		}

		public string Text
		{
			get { return m_scintilla.Document.Text.Substring(StartPosition, Length); }
		}

		public void AddMarker(int markerNumber)
		{
			int mask;
			m_scintilla.Document.Markers.TryGetValue(m_number, out mask);
			m_scintilla.Document.Markers[m_number] = mask | (1 << markerNumber);
		}

		public void DeleteMarker(int markerNumber)
		{
			int mask;
			if (!m_scintilla.Document.Markers.TryGetValue(m_number, out mask))
				return;
			mask &= ~(1 << markerNumber);
			if (mask == 0)
				m_scintilla.Document.Markers.Remove(m_number);
			else
				m_scintilla.Document.Markers[m_number] = mask;
		}
	}

	public class LineCollection
	{
		private readonly Scintilla m_scintilla;

		internal LineCollection(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		public Line this[int index]
		{
			get { return new Line(m_scintilla, index); }
		}

		public int Count
		{
			get { return Document.CountLineBreaks(m_scintilla.Document.Text) + 1; }
		}

		/// <summary>The line holding the caret.</summary>
		public Line Current
		{
			get { return new Line(m_scintilla, m_scintilla.LineFromPosition(m_scintilla.CurrentPos)); }
		}

		/// <summary>How many whole lines fit in the view.</summary>
		public int VisibleCount
		{
			get { return Math.Max(1, m_scintilla.ClientSize.Height / Math.Max(1, m_scintilla.Font.Height)); }
		}

		public Line FirstVisible
		{
			get { return new Line(m_scintilla, FirstVisibleIndex); }
		}

		/// <summary>The top line of the view; setting it scrolls (the selection is kept).</summary>
		public int FirstVisibleIndex
		{
			get
			{
				int position = m_scintilla.GetCharIndexFromPosition(new Point(1, 1));
				return m_scintilla.LineFromPosition(position);
			}
			set
			{
				int line = Math.Max(0, Math.Min(value, Count - 1));
				int start = m_scintilla.SelectionStart;
				int length = m_scintilla.SelectionLength;
				// Scrolling to the end first makes the caret scroll bring the line to the top.
				m_scintilla.Select(m_scintilla.Document.Text.Length, 0);
				m_scintilla.ScrollToCaret();
				m_scintilla.Select(m_scintilla.PositionFromLine(line), 0);
				m_scintilla.ScrollToCaret();
				m_scintilla.Select(start, length);
			}
		}
	}

	/// <summary>A span of the document. Ranges are equal when they cover the same positions.</summary>
	public class Range
	{
		private readonly Scintilla m_scintilla;
		private readonly int m_start;
		private readonly int m_end;

		internal Range(int start, int end, Scintilla scintilla)
		{
			m_scintilla = scintilla;
			m_start = Math.Min(start, end);
			m_end = Math.Max(start, end);
		}

		public int Start
		{
			get { return m_start; }
		}

		public int End
		{
			get { return m_end; }
		}

		public int Length
		{
			get { return m_end - m_start; }
		}

		public string Text
		{
			get
			{
				string text = m_scintilla.Document.Text;
				int end = Math.Min(m_end, text.Length);
				return m_start >= end ? "" : text.Substring(m_start, end - m_start);
			}
			set
			{
				int end = Math.Min(m_end, m_scintilla.Document.Text.Length);
				m_scintilla.ReplaceText(Math.Min(m_start, end), Math.Max(0, end - m_start), value ?? "");
				m_scintilla.CheckSelection();
			}
		}

		public Line StartingLine
		{
			get { return new Line(m_scintilla, m_scintilla.LineFromPosition(m_start)); }
		}

		public void Select()
		{
			m_scintilla.Select(m_start, Length);
			m_scintilla.CheckSelection();
		}

		public override bool Equals(object obj)
		{
			Range other = obj as Range;
			return other != null && other.m_scintilla == m_scintilla && other.m_start == m_start && other.m_end == m_end;
		}

		public override int GetHashCode()
		{
			return m_start ^ (m_end << 16);
		}
	}

	public class Selection
	{
		private readonly Scintilla m_scintilla;

		internal Selection(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		public int Start
		{
			get { return m_scintilla.SelectionStart; }
		}

		public int End
		{
			get { return m_scintilla.SelectionStart + m_scintilla.SelectionLength; }
		}

		public Range Range
		{
			get { return new Range(Start, End, m_scintilla); }
		}

		/// <summary>The selected text; setting it replaces the selection and puts the caret after it.</summary>
		public string Text
		{
			get { return Range.Text; }
			set
			{
				int start = Start;
				string text = value ?? "";
				m_scintilla.ReplaceText(start, End - start, text);
				m_scintilla.Select(start + text.Length, 0);
				m_scintilla.CheckSelection();
			}
		}

		public void SelectAll()
		{
			m_scintilla.SelectAll();
			m_scintilla.CheckSelection();
		}
	}

	/// <summary>
	/// Search and replace over the document. Words are made of Lexing.WordChars (letters, digits
	/// and "_" when unset) for WholeWord and WordStart. Highlights are kept as ranges only.
	/// </summary>
	public class FindReplace
	{
		private readonly Scintilla m_scintilla;
		private readonly List<Range> m_highlights = new List<Range>();

		internal FindReplace(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		/// <summary>Flags used by the searches that take none.</summary>
		public SearchFlags Flags { get; set; }

		public Range Find(string searchString)
		{
			return Search(searchString, 0, m_scintilla.Document.Text.Length, Flags, false);
		}

		/// <summary>First match inside the range (the last one when searchUp).</summary>
		public Range Find(Range range, string searchString, bool searchUp)
		{
			return Search(searchString, range.Start, range.End, Flags, searchUp);
		}

		public List<Range> FindAll(string searchString)
		{
			List<Range> results = new List<Range>();
			int length = m_scintilla.Document.Text.Length;
			Range match = Search(searchString, 0, length, Flags, false);
			while (match != null)
			{
				results.Add(match);
				match = Search(searchString, match.End, length, Flags, false);
			}
			return results;
		}

		/// <summary>Next match after the selection; with wrap, continues from the top.</summary>
		public Range FindNext(string searchString, bool wrap, SearchFlags flags)
		{
			int length = m_scintilla.Document.Text.Length;
			Range match = Search(searchString, m_scintilla.Selection.End, length, flags, false);
			if (match == null && wrap)
				match = Search(searchString, 0, length, flags, false);
			return match;
		}

		/// <summary>Last match before the selection; with wrap, continues from the bottom.</summary>
		public Range FindPrevious(string searchString, bool wrap, SearchFlags flags)
		{
			Range match = Search(searchString, 0, m_scintilla.Selection.Start, flags, true);
			if (match == null && wrap)
				match = Search(searchString, 0, m_scintilla.Document.Text.Length, flags, true);
			return match;
		}

		/// <summary>Replaces the next match; returns the range of the replacement text, or null.</summary>
		public Range ReplaceNext(string searchString, string replaceString, bool wrap, SearchFlags flags)
		{
			return Replace(FindNext(searchString, wrap, flags), replaceString);
		}

		public Range ReplacePrevious(string searchString, string replaceString, bool wrap, SearchFlags flags)
		{
			return Replace(FindPrevious(searchString, wrap, flags), replaceString);
		}

		/// <summary>Replaces every match; returns the ranges of the replacement texts.</summary>
		public List<Range> ReplaceAll(string searchString, string replaceString, SearchFlags flags)
		{
			List<Range> results = new List<Range>();
			replaceString = replaceString ?? "";
			Range match = Search(searchString, 0, m_scintilla.Document.Text.Length, flags, false);
			while (match != null)
			{
				Range replaced = Replace(match, replaceString);
				results.Add(replaced);
				match = Search(searchString, replaced.End, m_scintilla.Document.Text.Length, flags, false);
			}
			return results;
		}

		public void HighlightAll(IList<Range> ranges)
		{
			if (ranges != null)
				m_highlights.AddRange(ranges);
		}

		public void ClearAllHighlights()
		{
			m_highlights.Clear();
		}

		private Range Replace(Range match, string replaceString)
		{
			if (match == null)
				return null;
			match.Text = replaceString ?? "";
			return new Range(match.Start, match.Start + (replaceString ?? "").Length, m_scintilla);
		}

		private Range Search(string searchString, int start, int end, SearchFlags flags, bool backward)
		{
			string text = m_scintilla.Document.Text;
			end = Math.Min(end, text.Length);
			start = Math.Max(0, start);
			if (string.IsNullOrEmpty(searchString) || end - start < searchString.Length)
				return null;

			StringComparison comparison = (flags & SearchFlags.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			int position = backward ? end - searchString.Length : start;
			while (position >= start && position + searchString.Length <= end)
			{
				int found = backward
					? text.LastIndexOf(searchString, position + searchString.Length - 1, position + searchString.Length - start, comparison)
					: text.IndexOf(searchString, position, end - position, comparison);
				if (found < 0)
					return null;
				if (IsWordMatch(text, found, searchString.Length, flags))
					return new Range(found, found + searchString.Length, m_scintilla);
				position = backward ? found - 1 : found + 1;
			}
			return null;
		}

		private bool IsWordMatch(string text, int position, int length, SearchFlags flags)
		{
			bool wordStart = (flags & (SearchFlags.WordStart | SearchFlags.WholeWord)) != 0;
			if (wordStart && position > 0 && IsWordChar(text[position - 1]))
				return false;
			if ((flags & SearchFlags.WholeWord) != 0 && position + length < text.Length && IsWordChar(text[position + length]))
				return false;
			return true;
		}

		private bool IsWordChar(char c)
		{
			string wordChars = m_scintilla.Lexing.WordChars;
			return string.IsNullOrEmpty(wordChars) ? char.IsLetterOrDigit(c) || c == '_' : wordChars.IndexOf(c) >= 0;
		}
	}

	/// <summary>Undo history of the document, shared by all its views.</summary>
	public class UndoRedo
	{
		private readonly Scintilla m_scintilla;

		internal UndoRedo(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		public bool CanUndo
		{
			get { return m_scintilla.Document.UndoStack.Count > 0; }
		}

		public bool CanRedo
		{
			get { return m_scintilla.Document.RedoStack.Count > 0; }
		}

		public void Undo()
		{
			m_scintilla.Undo();
		}

		public void Redo()
		{
			m_scintilla.Redo();
		}

		/// <summary>Forgets the history; the modified flag keeps its value.</summary>
		public void EmptyUndoBuffer()
		{
			Document document = m_scintilla.Document;
			bool modified = document.IsModified;
			document.UndoStack.Clear();
			document.RedoStack.Clear();
			document.SavePoint = modified ? -1 : 0;
		}
	}

	public class ClipboardOperations
	{
		private readonly Scintilla m_scintilla;

		internal ClipboardOperations(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		public bool ConvertLineBreaksOnPaste { get; set; }

		public void Cut()
		{
			m_scintilla.Cut();
		}

		public void Copy()
		{
			m_scintilla.Copy();
		}

		/// <summary>Pastes text; with ConvertLineBreaksOnPaste its line ends become EndOfLine.Mode's.</summary>
		public void Paste()
		{
			if (m_scintilla.ReadOnly)
				return;
			if (ConvertLineBreaksOnPaste && System.Windows.Forms.Clipboard.ContainsText())
			{
				string text = System.Windows.Forms.Clipboard.GetText().Replace("\r\n", "\n").Replace('\r', '\n');
				m_scintilla.Selection.Text = text.Replace("\n", m_scintilla.EndOfLine.LineEnd);
			}
			else
			{
				m_scintilla.Paste();
			}
		}
	}

	public class CaretSettings
	{
		private readonly Scintilla m_scintilla;

		internal CaretSettings(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		public bool HighlightCurrentLine { get; set; }

		public void EnsureVisible()
		{
			m_scintilla.ScrollToCaret();
		}
	}

	public class GoTo
	{
		private readonly Scintilla m_scintilla;

		internal GoTo(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		/// <summary>Puts the caret at the start of a (zero-based) line and scrolls to it.</summary>
		public void Line(int number)
		{
			int line = Math.Max(0, Math.Min(number, m_scintilla.Lines.Count - 1));
			m_scintilla.Select(m_scintilla.PositionFromLine(line), 0);
			m_scintilla.ScrollToCaret();
			m_scintilla.CheckSelection();
		}
	}

	/// <summary>Line markers (bit n of a line's mask is marker n); they move with their lines.</summary>
	public class MarkerCollection
	{
		private readonly Scintilla m_scintilla;

		internal MarkerCollection(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		public int GetMarkerMask(Line line)
		{
			int mask;
			m_scintilla.Document.Markers.TryGetValue(line.Number, out mask);
			return mask;
		}
	}

	/// <summary>Low-level access: sharing a document between editors, and the UpdateUI event.</summary>
	public class NativeInterface
	{
		private readonly Scintilla m_scintilla;

		public event EventHandler<NativeScintillaEventArgs> UpdateUI;

		internal NativeInterface(Scintilla scintilla)
		{
			m_scintilla = scintilla;
		}

		public IntPtr GetDocPointer()
		{
			return m_scintilla.Document.Handle;
		}

		/// <summary>Makes this editor show the document another editor's GetDocPointer returned.</summary>
		public void SetDocPointer(IntPtr pointer)
		{
			m_scintilla.SetDocument(Document.FromHandle(pointer));
		}

		internal void RaiseUpdateUI()
		{
			if (UpdateUI != null)
				UpdateUI(m_scintilla, new NativeScintillaEventArgs());
		}
	}
}
