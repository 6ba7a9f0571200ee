/*
 * Scroll event arguments that add which bar moved and its position as a fraction of the range,
 * 0.25 for a quarter of the way.
 */
using System.Windows.Forms;

namespace media
{
	/// <summary>
	/// Summary description for ScrollEventArgsExpanded.
	/// </summary>
	public class ScrollEventArgsExpanded : ScrollEventArgs
	{
		private ScrollEventOrientation _orientation;
		private double _percentOfMax;
		
		public ScrollEventArgsExpanded (ScrollEventOrientation orientation, ScrollEventType type, int newValue, double percentOfMax) : base (type, newValue)
		{
			_orientation = orientation;
			_percentOfMax = percentOfMax;
		}

		public ScrollEventOrientation Orientation
		{
			get { return _orientation; }
		}
		
		public double PercentOfMax
		{
			get { return _percentOfMax; }
		}
	}
}
