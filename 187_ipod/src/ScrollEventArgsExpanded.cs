/*
 * Extends ScrollEventArgs with the scroll bar's orientation and its position as a fraction of its
 * range; ScrollUtility builds these for IScrollExposed controls.
 */
namespace ipod
{
	/// <summary>
	/// Contains information needed by event handlers that scroll and wheel
	/// </summary>

	public enum ScrollEventOrientation { Horizontal, Vertical } ;

	public delegate void ScrollEventHandlerExpanded(object sender, ScrollEventArgsExpanded e);

	public class ScrollEventArgsExpanded : System.Windows.Forms.ScrollEventArgs
	{
		private ScrollEventOrientation _orientation ;


		/// <summary>
		/// A fraction, not a 0 to 100 value: position 50 in a range of 0 to 200 gives 0.25.
		/// </summary>
		private double _percentOfMax ;

		public ScrollEventArgsExpanded(ScrollEventOrientation orientation, System.Windows.Forms.ScrollEventType type, int newValue, double percentOfMax) : base (type, newValue)
		{
			_orientation = orientation;
			_percentOfMax = percentOfMax ;
		}
		public ScrollEventOrientation Orientation
		{
			get
			{
				return _orientation;
			}
		}

		public double PercentOfMax
		{
			get
			{
				return _percentOfMax;
			}
		}


	}
}
