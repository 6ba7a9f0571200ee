// ButtonSelectionInfo, a device button with the events raised when it is pressed and released.
namespace Quasario.Common.Driver
{
	/// <summary>
	/// A button of a device, shown by its name, with the IDs of its press and release events.
	/// </summary>
	public class ButtonSelectionInfo
	{
		private string m_name;
		private readonly int m_pressEvent;
		private readonly int m_releaseEvent;

		public ButtonSelectionInfo(string name, int pressEvent, int releaseEvent)
		{
			m_name = name;
			m_pressEvent = pressEvent;
			m_releaseEvent = releaseEvent;
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public int PressEvent
		{
			get { return m_pressEvent; }
		}

		public int ReleaseEvent
		{
			get { return m_releaseEvent; }
		}

		public override string ToString()
		{
			return m_name;
		}
	}
}
