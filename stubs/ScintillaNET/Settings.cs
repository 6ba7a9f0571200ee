// Replacement for ScintillaNET (not served on NuGet): only the members this program calls.
using System.Collections.Generic;
using System.Drawing;

namespace ScintillaNET
{
	public enum Lexer
	{
		Css,
		Html,
		Lua,
		Xml
	}

	public enum SmartIndent
	{
		None,
		CPP2
	}

	public enum FoldMarkerScheme
	{
		CirclePlusMinus
	}

	public enum WhitespaceMode
	{
		Invisible,
		VisibleAlways,
		VisibleAfterIndent
	}

	public enum EndOfLineMode
	{
		Crlf,
		CR,
		LF
	}

	public enum EdgeMode
	{
		None,
		Line,
		Background
	}

	public enum LineWrappingMode
	{
		None,
		Word,
		Char
	}

	/// <summary>Auto-completion settings; the word list is kept (List and ListString are the same words).</summary>
	public class AutoCompleteSettings
	{
		private readonly List<string> m_list = new List<string>();

		public List<string> List
		{
			get { return m_list; }
		}

		public string ListString
		{
			get { return string.Join(" ", m_list.ToArray()); }
			set
			{
				m_list.Clear();
				if (!string.IsNullOrEmpty(value))
					m_list.AddRange(value.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
			}
		}

		public bool CancelAtStart { get; set; }
		public bool DropRestOfWord { get; set; }
		public bool IsCaseSensitive { get; set; }
		public int MaxHeight { get; set; }
		public string StopCharacters { get; set; }
	}

	/// <summary>The line end that Enter inserts.</summary>
	public class EndOfLineSettings
	{
		public EndOfLineMode Mode { get; set; }

		internal string LineEnd
		{
			get { return Mode == EndOfLineMode.LF ? "\n" : Mode == EndOfLineMode.CR ? "\r" : "\r\n"; }
		}
	}

	public class FoldingSettings
	{
		public bool IsEnabled { get; set; }
		public FoldMarkerScheme MarkerScheme { get; set; }
		public bool UseCompactFolding { get; set; }
	}

	/// <summary>Indentation; SmartIndentType other than None makes Enter keep the line's indentation.</summary>
	public class IndentationSettings
	{
		public IndentationSettings()
		{
			TabWidth = 8;
		}

		public bool BackspaceUnindents { get; set; }
		public int IndentWidth { get; set; }
		public bool ShowGuides { get; set; }
		public SmartIndent SmartIndentType { get; set; }
		public int TabWidth { get; set; }
	}

	/// <summary>Lexer choice and comment markers (kept, not drawn); WordChars also defines words for searches.</summary>
	public class LexingSettings
	{
		public Lexer Lexer { get; set; }
		public string LexerName { get; set; }
		public string LineCommentPrefix { get; set; }
		public string StreamCommentPrefix { get; set; }
		public string StreamCommentSufix { get; set; }
		public string WordChars { get; set; }

		/// <summary>Restyles the text; there is no styling to redo here.</summary>
		public void Colorize()
		{
		}
	}

	public class LongLinesSettings
	{
		public EdgeMode EdgeMode { get; set; }
	}

	public class Margin
	{
		public int Width { get; set; }
	}

	public class MarginCollection
	{
		private readonly Margin m_margin0 = new Margin();

		/// <summary>The line number margin.</summary>
		public Margin Margin0
		{
			get { return m_margin0; }
		}

		public Color FoldMarginColor { get; set; }
	}

	public class Style
	{
		public Color BackColor { get; set; }
	}

	public class StyleCollection
	{
		private readonly Style m_lineNumber = new Style();

		public Style LineNumber
		{
			get { return m_lineNumber; }
		}
	}

	public class WhitespaceSettings
	{
		public WhitespaceMode Mode { get; set; }
	}
}

namespace ScintillaNET.Configuration
{
	public enum ConfigurationLoadOrder
	{
		CustomBuiltInUser
	}

	/// <summary>
	/// Chooses the language configuration (a built-in one by Language, or the file at
	/// CustomLocation). The choice is kept; Configure has no styling to apply here.
	/// </summary>
	public class ConfigurationManager
	{
		public ConfigurationLoadOrder LoadOrder { get; set; }
		public string CustomLocation { get; set; }
		public string Language { get; set; }

		public void Configure()
		{
		}
	}
}
