namespace ipod
{
	/// <summary>
	/// Exposes the scrollbar features of a control
	/// </summary>
	public interface IScrollExposed
	{
		event ScrollEventHandlerExpanded ScrollExpanded;

		/// <summary>
		/// Both properties are fractions of the scroll range, 0.0 at the minimum and 1.0 at the
		/// maximum.
		/// </summary>
		double ScrollBarPercentOfMaxHorizontal
		{
			get;
			set;
		}

		double ScrollBarPercentOfMaxVertical
		{
			get;
			set;
		}
	}
}
