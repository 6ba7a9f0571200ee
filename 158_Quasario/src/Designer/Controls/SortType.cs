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
		IPAddress,
		// The names the media views ask for the same comparisons by.
		SortTypeAlpha = Alpha, String = Alpha, TEXT = Alpha, Normal = Alpha, Default = Alpha,
		SortTypeNumeric = Numeric, Int = Numeric, Integer = Numeric, NUMERIC = Numeric,
		// The name the SNMP agent's view (065 cybetec) asks the address comparison by.
		IP = IPAddress
	}
}
