namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Names how values are compared when sorting, such as text, number, date or IP address.
	/// </summary>
	public enum SortType
	{
		Alpha,
		Numeric,
		Date,
		IPAddress
	}
}
