// The rich text box of the engraving lines: pictures inserted at the caret and text and highlight
// colours chosen from RtfColor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// The colours RichTextBoxEx offers for text and highlight.
	/// </summary>
	public enum RtfColor
	{
		Black,
		Maroon,
		Green,
		Olive,
		Navy,
		Purple,
		Teal,
		Gray,
		Silver,
		Red,
		Lime,
		Yellow,
		Blue,
		Fuchsia,
		Aqua,
		White,
	}

	public class RichTextBoxEx : RichTextBox
	{
		private RtfColor m_textColor = RtfColor.Black;
		private RtfColor m_highlightColor = RtfColor.White;

		/// <summary>
		/// Colour of the text; also the colour new text is typed in.
		/// </summary>
		[Category("Appearance"), DefaultValue(RtfColor.Black)]
		public RtfColor TextColor
		{
			get { return m_textColor; }
			set
			{
				m_textColor = value;
				ForeColor = ToColor(value);
			}
		}

		/// <summary>
		/// Colour behind the text.
		/// </summary>
		[Category("Appearance"), DefaultValue(RtfColor.White)]
		public RtfColor HiglightColor
		{
			get { return m_highlightColor; }
			set
			{
				m_highlightColor = value;
				BackColor = ToColor(value);
			}
		}

		/// <summary>
		/// Inserts the image at the caret (replacing any selection) as an RTF picture, at the
		/// image's own size.
		/// </summary>
		public void InsertImage(Image image)
		{
			if (image == null)
			{
				return;
			}

			byte[] png;
			using (var stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				png = stream.ToArray();
			}

			// Sizes in the picture group are in hundredths of a millimetre (picw/pich) and twips
			// (picwgoal/pichgoal), taken from the image at 96 dpi.
			int widthHmm = (int)Math.Round(image.Width * 2540.0 / 96.0);
			int heightHmm = (int)Math.Round(image.Height * 2540.0 / 96.0);
			int widthTwips = (int)Math.Round(image.Width * 1440.0 / 96.0);
			int heightTwips = (int)Math.Round(image.Height * 1440.0 / 96.0);

			var rtf = new StringBuilder();
			rtf.Append(@"{\rtf1\ansi{\pict\pngblip");
			rtf.AppendFormat(CultureInfo.InvariantCulture, @"\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} ", widthHmm, heightHmm, widthTwips, heightTwips);
			foreach (byte b in png)
			{
				rtf.Append(b.ToString("x2", CultureInfo.InvariantCulture));
			}
			rtf.Append("}}");

			SelectedRtf = rtf.ToString();
		}

		private static Color ToColor(RtfColor color)
		{
			switch (color)
			{
				case RtfColor.Black: return Color.Black;
				case RtfColor.Maroon: return Color.Maroon;
				case RtfColor.Green: return Color.Green;
				case RtfColor.Olive: return Color.Olive;
				case RtfColor.Navy: return Color.Navy;
				case RtfColor.Purple: return Color.Purple;
				case RtfColor.Teal: return Color.Teal;
				case RtfColor.Gray: return Color.Gray;
				case RtfColor.Silver: return Color.Silver;
				case RtfColor.Red: return Color.Red;
				case RtfColor.Lime: return Color.Lime;
				case RtfColor.Yellow: return Color.Yellow;
				case RtfColor.Blue: return Color.Blue;
				case RtfColor.Fuchsia: return Color.Fuchsia;
				case RtfColor.Aqua: return Color.Aqua;
				default: return Color.White;
			}
		}
	}
}
