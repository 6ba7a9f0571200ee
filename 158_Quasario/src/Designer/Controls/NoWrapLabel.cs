// The single-line label that the media views show a broadcast's channel, name and description
// in.
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A label that keeps its text on one line, cut off with an ellipsis where it is wider than
	/// the label, instead of wrapping it onto lines the label's height would hide.
	/// </summary>
	public class NoWrapLabel : Label
	{
		public NoWrapLabel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
			if (!UseMnemonic)
				flags |= TextFormatFlags.NoPrefix;

			switch (TextAlign)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					flags |= TextFormatFlags.Right;
					break;
			}
			switch (TextAlign)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					flags |= TextFormatFlags.VerticalCenter;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					flags |= TextFormatFlags.Bottom;
					break;
			}

			Color color = Enabled ? ForeColor : SystemColors.GrayText;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, color, flags);
		}
	}
}
