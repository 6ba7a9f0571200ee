namespace Quasario.Common.Driver
{
	#region Time interval class
	/// <summary>
	/// Holds both a string representation of a value (e.g. "5 Seconds"), as well as that number of seconds (e.g. 5)
	/// </summary>
	public class TimeInterval
	{
		private string m_IntervalString;
		/// <summary>
		/// Kept as text exactly as passed in; nothing here checks that it holds a number, so
		/// callers parsing it must handle bad input.
		/// </summary>
		private string m_IntervalSeconds;

		/// <summary>
		/// Gets the time interval in seconds
		/// </summary>
		public string Interval
		{
			get
			{
				// Returns the raw seconds text, not the display text; ToString gives the display
				// text, so a pick list shows the label while callers read this value.
				return m_IntervalSeconds;
			}
		}
		/// <summary>
		/// Constructs a time interval object
		/// </summary>
		/// <param name="IntervalString">Individual string to display in user interface pick list</param>
		/// <param name="seconds">Individual string with number of seconds of time interval</param>
		public TimeInterval(string IntervalString, string seconds)
		{
			m_IntervalString = IntervalString;
			m_IntervalSeconds = seconds;
		}

		/// <summary>
		/// ToString()
		/// Returns the string representation (in appropriate language for current locale) of the
		/// selected time interval
		/// </summary>
		/// <returns>String representation of the selected time interval</returns>
		public override string ToString()
		{
			return m_IntervalString;
		}
	}
	#endregion
}
