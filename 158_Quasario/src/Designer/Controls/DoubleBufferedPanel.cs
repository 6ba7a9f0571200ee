// The flicker-free panel that the media and programming views use as their layout panels.
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A panel painted through a back buffer and repainted whole when resized, so views that draw
	/// in its Paint event do not flicker.
	/// </summary>
	public class DoubleBufferedPanel : Panel
	{
		public DoubleBufferedPanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			UpdateStyles();
		}
	}
}
