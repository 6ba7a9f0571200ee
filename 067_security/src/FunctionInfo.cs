/*
 * Wraps a display string fixed at construction; ToString returns it, so instances can be listed
 * directly.
 */
namespace security
{
	public class FunctionInfo
	{
		private string m_DisplayText;

		public FunctionInfo(string InDisplayText)
		{
			m_DisplayText = InDisplayText;
		}

		public string DisplayText
		{
			get
			{
				return m_DisplayText;
			}
		}

		public override string ToString()
		{
			return DisplayText;
		}
	}
}
