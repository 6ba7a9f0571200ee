// The picture of one keypad button the engraving review shows.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design.util
{
	/// <summary>
	/// A button of a keypad drawn with its engraving: size is the number of slots it spans (a
	/// keypad has six), finish sets the colours, alignment and text size the engraving's layout.
	/// </summary>
	public class KeypadButton : IKeypadButton
	{
		/// <summary>
		/// The width of a button picture and the height of one slot, so that six slots fill the
		/// review's preview column.
		/// </summary>
		public const int BUTTON_WIDTH = 120;
		public const int SLOT_HEIGHT = 39;

		private readonly int m_index;
		private readonly int m_size;
		private readonly int m_location;
		private readonly Finish m_finish;
		private readonly EngravingAlignment m_alignment;
		private readonly TextSize m_textSize;

		public KeypadButton(int index, int size, int location, string engraving, Finish finish, EngravingAlignment alignment, TextSize textSize)
		{
			m_index = index;
			m_size = Math.Max(1, size);
			m_location = location;
			Engraving = engraving;
			m_finish = finish;
			m_alignment = alignment;
			m_textSize = textSize;
		}

		public int Index
		{
			get { return m_index; }
		}

		public int Location
		{
			get { return m_location; }
		}

		public string Engraving { get; set; }

		public Bitmap GetKeypadButtonImage()
		{
			Bitmap bitmap = new Bitmap(BUTTON_WIDTH, m_size * SLOT_HEIGHT - 1);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;

				Color capColor;
				Color textColor;
				GetFinishColors(m_finish, out capColor, out textColor);

				g.Clear(Color.FromArgb(225, 225, 225));
				Rectangle cap = new Rectangle(3, 3, bitmap.Width - 7, bitmap.Height - 7);
				using (Brush capBrush = new SolidBrush(capColor))
				using (Pen capPen = new Pen(Color.FromArgb(150, 0, 0, 0)))
				{
					g.FillRectangle(capBrush, cap);
					g.DrawRectangle(capPen, cap);
				}

				if (!string.IsNullOrEmpty(Engraving))
				{
					bool large = m_textSize == TextSize.Large || m_textSize == TextSize.LargeContemporary;
					using (Font font = new Font("Arial", large ? 9F : 7F, FontStyle.Bold))
					using (Brush brush = new SolidBrush(textColor))
					using (StringFormat format = new StringFormat())
					{
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = m_alignment == EngravingAlignment.Left ? StringAlignment.Near
							: m_alignment == EngravingAlignment.Right ? StringAlignment.Far : StringAlignment.Center;
						g.DrawString(Engraving.Replace("\r", ""), font, brush, Rectangle.Inflate(cap, -5, -2), format);
					}
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Dark finishes get white engraving, light ones black.
		/// </summary>
		private static void GetFinishColors(Finish finish, out Color capColor, out Color textColor)
		{
			switch (finish)
			{
				case Finish.Black:
				case Finish.Midnight_Black:
					capColor = Color.FromArgb(40, 40, 40);
					textColor = Color.White;
					break;
				case Finish.Brown:
					capColor = Color.FromArgb(90, 70, 50);
					textColor = Color.White;
					break;
				case Finish.Aluminum:
				case Finish.Gray:
					capColor = Color.FromArgb(190, 190, 195);
					textColor = Color.Black;
					break;
				case Finish.Light_Almond:
				case Finish.Ivory:
				case Finish.Biscuit:
					capColor = Color.FromArgb(240, 232, 210);
					textColor = Color.Black;
					break;
				default:
					capColor = Color.FromArgb(250, 250, 250);
					textColor = Color.Black;
					break;
			}
		}
	}
}
