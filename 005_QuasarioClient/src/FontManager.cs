using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The outcome of loading one engraving font file.
	/// </summary>
	public class FontLoadResult : IFontLoadResult
	{
		internal FontLoadResult(string fontName, Exception error)
		{
			FontName = fontName;
			Error = error;
		}

		public string FontName { get; private set; }
		public Exception Error { get; private set; }

		public void Log(Action<string> logger)
		{
			if (logger != null)
			{
				logger(Error == null ? "Loaded the engraving font " + FontName : "Unable to load the engraving font " + FontName + ": " + Error.Message);
			}
		}
	}

	/// <summary>
	/// The fonts of keypad engravings (C4System.Instance.FontManager): which characters a font can
	/// show, and the font an engraving's text is drawn with. Engraving font files (.ttf, .otf) in
	/// the "fonts" folder of the program folder are loaded by LoadEngravingFonts and used before
	/// the installed fonts of the same name.
	/// </summary>
	public class FontManager : IFonts
	{
		private readonly PrivateFontCollection m_engravingFonts = new PrivateFontCollection();
		private bool m_engravingFontsLoaded;

		/// <summary>
		/// The engraving font, and the one used for text with Chinese characters.
		/// </summary>
		public const string ENGRAVING_FONT = "Arial";
		public const string CHINESE_ENGRAVING_FONT = "Microsoft YaHei";

		private readonly object m_lock = new object();
		// By font name and character.
		private readonly Dictionary<string, bool> m_glyphs = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

		internal FontManager()
		{
		}

		/// <summary>
		/// True when the installed font of that name has a glyph for the character: drawn with
		/// the font, the character differs from a character no font has. False when the font is
		/// not installed.
		/// </summary>
		public bool IsCharacterInFont(string fontName, char character)
		{
			if (string.IsNullOrEmpty(fontName))
			{
				return false;
			}
			if (char.IsWhiteSpace(character))
			{
				return true;
			}
			string key = fontName + "\u0001" + character;
			lock (m_lock)
			{
				bool known;
				if (m_glyphs.TryGetValue(key, out known))
				{
					return known;
				}
				bool has = IsInstalled(fontName) && Draws(fontName, character);
				m_glyphs[key] = has;
				return has;
			}
		}

		/// <summary>
		/// Loads the engraving font files of the program's "fonts" folder (once); one result a file.
		/// </summary>
		public IFontLoadResult[] LoadEngravingFonts()
		{
			List<IFontLoadResult> results = new List<IFontLoadResult>();
			lock (m_lock)
			{
				if (m_engravingFontsLoaded)
				{
					return results.ToArray();
				}
				m_engravingFontsLoaded = true;
				string folder = Path.Combine(FileManager.StartupPath, "fonts");
				if (!Directory.Exists(folder))
				{
					return results.ToArray();
				}
				foreach (string file in Directory.GetFiles(folder))
				{
					string extension = Path.GetExtension(file).ToLowerInvariant();
					if (extension != ".ttf" && extension != ".otf")
					{
						continue;
					}
					try
					{
						m_engravingFonts.AddFontFile(file);
						results.Add(new FontLoadResult(Path.GetFileNameWithoutExtension(file), null));
					}
					catch (Exception ex)
					{
						results.Add(new FontLoadResult(Path.GetFileNameWithoutExtension(file), ex));
					}
				}
				m_glyphs.Clear();
			}
			return results.ToArray();
		}

		private FontFamily EngravingFamily(string fontName)
		{
			foreach (FontFamily family in m_engravingFonts.Families)
			{
				if (string.Equals(family.Name, fontName, StringComparison.OrdinalIgnoreCase))
				{
					return family;
				}
			}
			return null;
		}

		/// <summary>
		/// The font of that name: the loaded engraving font, else the installed one (else the
		/// system's fallback, as Font does).
		/// </summary>
		public Font GetFont(string fontName, float size, GraphicsUnit unit)
		{
			FontFamily family;
			lock (m_lock)
			{
				family = EngravingFamily(fontName);
			}
			return family != null ? new Font(family, size, FontStyle.Regular, unit) : new Font(fontName, size, FontStyle.Regular, unit);
		}

		/// <summary>
		/// The text as it can be engraved in the style (a TextSize value): line breaks and tabs
		/// become spaces, and the contemporary styles engrave capitals. The text keeps its length,
		/// so the caret (selectionStart) stays where it was.
		/// </summary>
		public string AdjustText(string originalText, int selectionStart, int style)
		{
			if (string.IsNullOrEmpty(originalText))
			{
				return originalText ?? "";
			}
			StringBuilder text = new StringBuilder(originalText.Length);
			foreach (char c in originalText)
			{
				text.Append(c == '\r' || c == '\n' || c == '\t' ? ' ' : c);
			}
			bool contemporary = style == (int)TextSize.StandardContemporary || style == (int)TextSize.LargeContemporary;
			return contemporary ? text.ToString().ToUpperInvariant() : text.ToString();
		}

		/// <summary>
		/// The name of the font an engraving of that text and style is drawn with.
		/// </summary>
		public string GetTextFontName(string text, TextSize style, bool? cachedHasChineseCharacters = null)
		{
			bool chinese = cachedHasChineseCharacters.HasValue ? cachedHasChineseCharacters.Value : HasChineseCharacters(text);
			return chinese ? CHINESE_ENGRAVING_FONT : ENGRAVING_FONT;
		}

		private bool IsInstalled(string fontName)
		{
			if (EngravingFamily(fontName) != null)
			{
				return true;
			}
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				foreach (FontFamily family in fonts.Families)
				{
					if (string.Equals(family.Name, fontName, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool Draws(string fontName, char character)
		{
			// U+FFFF is no character: a font draws it as its "missing glyph" box.
			byte[] missing = Render(fontName, '\uFFFF');
			byte[] drawn = Render(fontName, character);
			if (missing.Length != drawn.Length)
			{
				return true;
			}
			for (int i = 0; i < drawn.Length; i++)
			{
				if (missing[i] != drawn[i])
				{
					return true;
				}
			}
			return false;
		}

		private byte[] Render(string fontName, char character)
		{
			const int SIZE = 32;
			using (Bitmap bitmap = new Bitmap(SIZE, SIZE))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				using (Font font = GetFont(fontName, 16f, GraphicsUnit.Pixel))
				{
					g.Clear(Color.White);
					g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					g.DrawString(character.ToString(), font, Brushes.Black, 2f, 2f);
				}
				byte[] pixels = new byte[SIZE * SIZE];
				for (int y = 0; y < SIZE; y++)
				{
					for (int x = 0; x < SIZE; x++)
					{
						pixels[y * SIZE + x] = bitmap.GetPixel(x, y).R;
					}
				}
				return pixels;
			}
		}

		/// <summary>
		/// True when the text holds a CJK (Chinese) character.
		/// </summary>
		public bool HasChineseCharacters(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			foreach (char c in text)
			{
				if ((c >= '\u4E00' && c <= '\u9FFF') || (c >= '\u3400' && c <= '\u4DBF') || (c >= '\uF900' && c <= '\uFAFF') || (c >= '\u3000' && c <= '\u303F') || (c >= '\uFF00' && c <= '\uFFEF'))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The font an engraving of that text and size is drawn with (the caller disposes it):
		/// GetTextFontName's font, 8 points for the standard sizes, 10 for the large ones.
		/// </summary>
		public Font GetTextFont(string text, TextSize size)
		{
			bool large = size == TextSize.Large || size == TextSize.LargeContemporary;
			return GetFont(GetTextFontName(text, size), large ? 10f : 8f, GraphicsUnit.Point);
		}
	}
}
