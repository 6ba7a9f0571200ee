/*
 * Holds three strings fixed at construction (dropdown text, a description and an XML string),
 * exposes them through read-only properties, and returns the dropdown text from ToString.
 */
namespace Quasario.Designer.Programming
{
	public class CompareOperation
	{
		#region Attributes
		private string m_DropdownDisplayStr = "";
		private string m_DescriptionStr = "";
		private string m_XmlString = "";
		#endregion

		#region constructor
		public CompareOperation(string InDisplayStr, string InDescriptionStr, string InXmlStr)
		{
			m_DropdownDisplayStr = InDisplayStr;
			m_DescriptionStr = InDescriptionStr;
			m_XmlString = InXmlStr;
		}
		#endregion

		#region Properties
        public string DropdownDisplayStr { get => m_DropdownDisplayStr; }
        public string DescriptionStr { get => m_DescriptionStr; }
        public string XmlStr { get => m_XmlString; }
		#endregion

		#region overridden Methods
		/// <summary>
		/// List controls that show objects through ToString display the dropdown text for each
		/// item.
		/// </summary>
		public override string ToString()
		{
			return DropdownDisplayStr;
		}
		#endregion
	}
}
