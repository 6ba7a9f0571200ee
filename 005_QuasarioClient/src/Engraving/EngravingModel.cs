using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// What ValidateText kept of a text: the characters the engraving fonts can show.
	/// </summary>
	public class EngravingValidationResult
	{
		public EngravingValidationResult(string validText, bool isValid)
		{
			ValidText = validText ?? "";
			IsValid = isValid;
		}

		public string ValidText { get; private set; }

		/// <summary>
		/// False when characters had to be dropped.
		/// </summary>
		public bool IsValid { get; private set; }
	}

	/// <summary>
	/// The engraving of a keypad button and the keycaps' look, as the engraving editors edit it:
	/// Finish (Quasario.Designer.Interfaces.Finish), Alignment (EngravingAlignment), and the text
	/// size: Size (0 standard, 1 large) and Style (0 classic, 1 contemporary), stored together as
	/// StoredSize (TextSize: Size + 2 × Style). StoredEngraving is the button's text, its lines
	/// separated by "\n"; EngravingLine1 and EngravingLine2 are its two lines. A line holds at
	/// most MaxLineLength characters (a Chinese character counts as two). Every change raises
	/// PropertyChanged with the property's name; HasChanges tells whether the look changed since
	/// the model was made.
	/// </summary>
	public partial class EngravingModel : INotifyPropertyChanged
	{
		private static readonly string[] s_alignments = Names(typeof(EngravingAlignment));
		private static readonly string[] s_finishes = Names(typeof(Finish));
		private static readonly string[] s_sizes = new string[] { "Standard", "Large" };
		private static readonly string[] s_styles = new string[] { "Classic", "Contemporary" };

		private readonly IFonts m_fonts;
		private readonly Func<bool> m_hasStyleSupport;
		private int m_finish;
		private int m_alignment;
		private int m_size;
		private int m_style;
		private int m_slotSize;
		private string m_engraving;
		private bool m_hasChanges;

		/// <summary>
		/// fonts: the engraving fonts (null: C4System.Instance.FontManager); hasStyleSupport: whether
		/// the keypads support the contemporary style (null: they do).
		/// </summary>
		public EngravingModel(IFonts fonts, Func<bool> hasStyleSupport)
		{
			m_fonts = fonts;
			m_hasStyleSupport = hasStyleSupport;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private IFonts Fonts
		{
			get { return m_fonts ?? C4System.Instance.FontManager; }
		}

		private static string[] Names(Type type)
		{
			string[] names = Enum.GetNames(type);
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = names[i].Replace('_', ' ');
			}
			return names;
		}

		private void Changed(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		private bool Set(ref int field, int value, string name, bool look)
		{
			if (field == value)
			{
				return false;
			}
			field = value;
			if (look)
			{
				m_hasChanges = true;
			}
			Changed(name);
			return true;
		}

		#region Choices

		public string[] Finishes
		{
			get { return s_finishes; }
		}

		public string[] Alignments
		{
			get { return s_alignments; }
		}

		public string[] Sizes
		{
			get { return s_sizes; }
		}

		public string[] Styles
		{
			get { return s_styles; }
		}

		/// <summary>
		/// Whether the keypads support the contemporary style.
		/// </summary>
		public bool HasStyleSupport
		{
			get { return m_hasStyleSupport == null || m_hasStyleSupport(); }
		}

		#endregion

		#region Look

		/// <summary>
		/// The keycaps' finish (a Finish value).
		/// </summary>
		public int Finish
		{
			get { return m_finish; }
			set { Set(ref m_finish, value, "Finish", true); }
		}

		/// <summary>
		/// The text's alignment (an EngravingAlignment value).
		/// </summary>
		public int Alignment
		{
			get { return m_alignment; }
			set { Set(ref m_alignment, value, "Alignment", true); }
		}

		/// <summary>
		/// 0 standard, 1 large.
		/// </summary>
		public int Size
		{
			get { return m_size; }
			set
			{
				if (Set(ref m_size, value, "Size", true))
				{
					Changed("StoredSize");
					Readjust();
				}
			}
		}

		/// <summary>
		/// 0 classic, 1 contemporary (only with HasStyleSupport).
		/// </summary>
		public int Style
		{
			get { return m_style; }
			set
			{
				if (Set(ref m_style, value, "Style", true))
				{
					Changed("StoredSize");
					Readjust();
				}
			}
		}

		/// <summary>
		/// Size and Style as one TextSize value (Size + 2 × Style).
		/// </summary>
		public int StoredSize
		{
			get { return m_size + 2 * m_style; }
			set
			{
				int size = Math.Max(0, value) % 2;
				int style = Math.Max(0, value) / 2;
				bool sizeChanged = Set(ref m_size, size, "Size", true);
				bool styleChanged = Set(ref m_style, style, "Style", true);
				if (sizeChanged || styleChanged)
				{
					Changed("StoredSize");
					Readjust();
				}
			}
		}

		/// <summary>
		/// True when the finish, alignment or text size changed since the model was made.
		/// </summary>
		public bool HasChanges
		{
			get { return m_hasChanges; }
		}

		#endregion

		#region Text

		/// <summary>
		/// The slots the button takes (0 when no button is chosen); a one-slot button has one line.
		/// </summary>
		public int SlotSize
		{
			get { return m_slotSize; }
			set
			{
				if (Set(ref m_slotSize, value, "SlotSize", false))
				{
					Changed("EnabledLine2");
				}
			}
		}

		public bool EnabledLine2
		{
			get { return m_slotSize != 1; }
		}

		/// <summary>
		/// The most characters a line holds at the text size (a Chinese character counts as two).
		/// </summary>
		public int MaxLineLength
		{
			get { return m_size == 1 ? 10 : 14; }
		}

		/// <summary>
		/// The button's text; null for none.
		/// </summary>
		public string StoredEngraving
		{
			get { return m_engraving; }
			set
			{
				if (m_engraving == value)
				{
					return;
				}
				m_engraving = value;
				Changed("StoredEngraving");
				Changed("EngravingLine1");
				Changed("EngravingLine2");
			}
		}

		private string[] Lines
		{
			get { return string.IsNullOrEmpty(m_engraving) ? new string[0] : m_engraving.Replace("\r\n", "\n").Split('\n'); }
		}

		public string EngravingLine1
		{
			get
			{
				string[] lines = Lines;
				return lines.Length > 0 ? lines[0] : "";
			}
			set { StoredEngraving = Join(value ?? "", EngravingLine2); }
		}

		/// <summary>
		/// The second line; null when the text has one line.
		/// </summary>
		public string EngravingLine2
		{
			get
			{
				string[] lines = Lines;
				return lines.Length > 1 ? lines[1] : null;
			}
			set { StoredEngraving = Join(EngravingLine1, value); }
		}

		private static string Join(string line1, string line2)
		{
			string text = line2 == null ? line1 : line1 + "\n" + line2;
			return text.Length == 0 ? null : text;
		}

		/// <summary>
		/// Sets a line (1 or 2) to the text, adjusted for the fonts and text size; when it is too
		/// long, the characters typed last (before selectionStart, the caret) are dropped. True
		/// when the text had to be cut.
		/// </summary>
		public bool SetLineText(int line, string text, int selectionStart)
		{
			string adjusted = Fonts.AdjustText(text ?? "", selectionStart, StoredSize);
			bool cut = false;
			int over = Length(adjusted) - MaxLineLength;
			if (over > 0)
			{
				cut = true;
				int end = Math.Max(0, Math.Min(selectionStart, adjusted.Length));
				StringBuilder kept = new StringBuilder(adjusted);
				while (over > 0 && kept.Length > 0)
				{
					int index = end > 0 ? end - 1 : kept.Length - 1;
					over -= Weight(kept[index]);
					kept.Remove(index, 1);
					if (end > 0)
					{
						end--;
					}
				}
				adjusted = kept.ToString();
			}
			if (line == 1)
			{
				EngravingLine1 = adjusted;
			}
			else if (line == 2)
			{
				EngravingLine2 = adjusted;
			}
			return cut;
		}

		private int Weight(char c)
		{
			return Fonts.HasChineseCharacters(c.ToString()) ? 2 : 1;
		}

		private int Length(string text)
		{
			int length = 0;
			foreach (char c in text)
			{
				length += Weight(c);
			}
			return length;
		}

		/// <summary>
		/// The characters of the text that the engraving font of the text size has (line breaks
		/// become spaces).
		/// </summary>
		public EngravingValidationResult ValidateText(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return new EngravingValidationResult("", true);
			}
			string fontName = Fonts.GetTextFontName(text, (TextSize)StoredSize);
			StringBuilder valid = new StringBuilder();
			bool all = true;
			foreach (char c in text.Replace("\r\n", " ").Replace('\n', ' '))
			{
				if (char.IsWhiteSpace(c) || Fonts.IsCharacterInFont(fontName, c))
				{
					valid.Append(c);
				}
				else
				{
					all = false;
				}
			}
			return new EngravingValidationResult(valid.ToString(), all);
		}

		/// <summary>
		/// Whether an engraving needs changing for the text size (its lines adjusted for the fonts
		/// and cut to MaxLineLength; with allLines, every line, else the first two); the changed
		/// text in newEngraving, else the engraving itself.
		/// </summary>
		public bool TextNeedsAdjustment(string engraving, bool allLines, out string newEngraving)
		{
			newEngraving = engraving;
			if (string.IsNullOrEmpty(engraving))
			{
				return false;
			}
			string[] lines = engraving.Replace("\r\n", "\n").Split('\n');
			int count = allLines ? lines.Length : Math.Min(2, lines.Length);
			List<string> adjusted = new List<string>();
			for (int i = 0; i < count; i++)
			{
				string line = Fonts.AdjustText(lines[i], lines[i].Length, StoredSize);
				while (Length(line) > MaxLineLength)
				{
					line = line.Substring(0, line.Length - 1);
				}
				adjusted.Add(line);
			}
			string result = string.Join("\n", adjusted.ToArray());
			if (result == engraving.Replace("\r\n", "\n"))
			{
				return false;
			}
			newEngraving = result;
			return true;
		}

		/// <summary>
		/// Recuts the text after the text size changed.
		/// </summary>
		private void Readjust()
		{
			string adjusted;
			if (TextNeedsAdjustment(m_engraving, false, out adjusted))
			{
				StoredEngraving = adjusted;
			}
		}

		#endregion

		/// <summary>
		/// A copy with the same look and text; fonts: its fonts (null: this model's).
		/// </summary>
		public EngravingModel Clone(IFonts fonts)
		{
			EngravingModel copy = new EngravingModel(fonts ?? m_fonts, m_hasStyleSupport);
			copy.m_finish = m_finish;
			copy.m_alignment = m_alignment;
			copy.m_size = m_size;
			copy.m_style = m_style;
			copy.m_slotSize = m_slotSize;
			copy.m_engraving = m_engraving;
			copy.m_hasChanges = m_hasChanges;
			return copy;
		}
	}
}
