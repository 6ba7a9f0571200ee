/*
 * Extends the text-and-id button with a location string and a width, both fixed at construction.
 */
namespace security
{
	public class V1StyleKeypadButton : V1StyleButton
	{
		private readonly string m_Location = null;
		private readonly int m_Width = 0;

		public V1StyleKeypadButton(string Text, string Id,
		                           string Location, int Width)
			: base(Text, Id)
		{
			m_Location = Location;
			m_Width = Width;
			// A width of 0 means derive it from the text length: "Away" gets 2 and "Arm" gets 1.
			if (m_Width == 0)
			{
				m_Width = (Text.Length > 3 ? 2 : 1);
			}
		}

		public string Location
		{
			get { return m_Location; }
		}

		public int Width
		{
			get { return m_Width; }
		}
	}
}
