// The disc changer proxy driver that ConditionalsControl pages belong to.
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace discchanger
{
	/// <summary>
	/// The disc changer proxy: its conditionals (on, off, last disc) and events, and the
	/// conditionals and loops pages.
	/// </summary>
	public class Driver : ProxyBase
	{
		public Driver()
			: base("discchanger", "discchanger", "discchanger")
		{
			Conditionals.Add(new DriverConditional(0, Conditional.IS_ON.ToString(), "the NAME is on"));
			Conditionals.Add(new DriverConditional(1, Conditional.IS_OFF.ToString(), "the NAME is off"));
			Conditionals.Add(new DriverConditional(2, Conditional.LAST_DISC.ToString(), "the NAME Disc is LOGIC INTEGER"));

			Events.Add(new DriverEvent((int)Event.ON, "On", "When NAME turns on"));
			Events.Add(new DriverEvent((int)Event.OFF, "Off", "When NAME turns off"));
			Events.Add(new DriverEvent((int)Event.PLAY, "Play", "When NAME plays"));
			Events.Add(new DriverEvent((int)Event.STOP, "Stop", "When NAME stops"));
			Events.Add(new DriverEvent((int)Event.PAUSE, "Pause", "When NAME pauses"));
			Events.Add(new DriverEvent((int)Event.DISC_CHANGED, "Disc Changed", "When NAME disc changes"));
			Events.Add(new DriverEvent((int)Event.TRACK_CHANGED, "Track Changed", "When NAME track changes"));
		}

		/// <summary>
		/// True when the changer can go to a disc directly (capability has_direct_disk_access),
		/// which the last-disc conditional needs.
		/// </summary>
		public bool candirectdiskaccess
		{
			get { return GetBoolCapability("has_direct_disk_access"); }
		}

		public override Control ConditionalsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.If); }
		}

		public override Control LoopsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.While); }
		}
	}
}
