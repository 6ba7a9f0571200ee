/*
 * Declares callbacks for power, disc and track changes, and enums naming changer events and
 * checks.
 */
using System.Windows.Forms;

namespace discchanger
{
	public delegate void EventHandlerPowerChanged();
	public delegate void EventHandlerDiscChanged(int Disc);
	public delegate void EventHandlerTrackChanged(int Track);

	enum Event
	{
		/// <summary>
		/// Explicit values fix each event's number independent of declaration order.
		/// </summary>
		OFF = 2,
		ON = 1,
		PLAY = 3,
		STOP = 4,
		PAUSE = 5,
		DISC_CHANGED = 6,
		TRACK_CHANGED = 7
	}

	enum Conditional
	{
		IS_ON,
		IS_OFF,
		LAST_DISC
	}
}
