// MyTrackBar, the track bar of the controller's equalizer sliders.
using System.Windows.Forms;

namespace Quasario.Common.Driver.Controller
{
	/// <summary>
	/// A track bar whose owner can draw over it after it paints (PaintOver, for the band
	/// markings), and whose value is kept inside its range when the range changes.
	/// </summary>
	public class MyTrackBar : TrackBar
	{
		public event OnPaintOverDelegate PaintOver;

		private const int WM_PAINT = 0x000F;

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT && PaintOver != null)
			{
				using (System.Drawing.Graphics g = CreateGraphics())
					PaintOver(new PaintEventArgs(g, ClientRectangle));
			}
		}
	}
}
