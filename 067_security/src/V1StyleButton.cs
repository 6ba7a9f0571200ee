/*
 * An immutable pairing of display text and id; ToString returns the text, so list controls show
 * it.
 */
namespace security
{
	/// <summary>
	/// Encapsulates info about a v1-style button.
	/// </summary>
	public class V1StyleButton
	{
		private readonly string m_Text;
		private readonly string m_Id;

		public V1StyleButton(string Text, string Id)
		{
			m_Text = Text;
			m_Id = Id;
		}

		public override string ToString()
		{
			return Text;
		}

		public string Text
		{
			get
			{
				return m_Text;
			}
		}

		public string Id
		{
			get
			{
				return m_Id;
			}
		}

	}
}
