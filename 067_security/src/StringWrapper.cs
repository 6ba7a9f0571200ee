namespace security
{
	/// <summary>
	/// Passing a string by reference in C# is not possible... Use this class to wrap a string
	/// and pass it around as an object...
	/// </summary>
	public class StringWrapper
	{
		/// <summary>
		/// Starts empty, not null. Every holder of one instance sees changes made through StrValue.
		/// </summary>
		private string m_Value = @"";

		public StringWrapper()
		{
		}

		public StringWrapper(string InitString)
		{
			m_Value = InitString;
		}

		public string StrValue
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}

	}
}
