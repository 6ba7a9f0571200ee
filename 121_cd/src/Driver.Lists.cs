// The CD proxy's commands, conditionals and events, which its pages look up by the names of the
// Command and Conditional enums and by the numbers of the Event enum.
using Quasario.Common.Driver;

namespace cd
{
	public partial class Driver
	{
		private void AddCommandsConditionalsAndEvents()
		{
			// Keyed by name (no id), as CommandsControl looks them up.
			Commands.Add(new DriverCommand(Command.ON.ToString(), "Turn on the NAME"));
			Commands.Add(new DriverCommand(Command.OFF.ToString(), "Turn off the NAME"));
			Commands.Add(new DriverCommand(Command.PLAY.ToString(), "Play the NAME"));
			Commands.Add(new DriverCommand(Command.STOP.ToString(), "Stop the NAME"));
			Commands.Add(new DriverCommand(Command.PAUSE.ToString(), "Pause the NAME"));
			Commands.Add(new DriverCommand(Command.SKIP_FWD.ToString(), "Skip forward on the NAME"));
			Commands.Add(new DriverCommand(Command.SKIP_REV.ToString(), "Skip reverse on the NAME"));
			Commands.Add(new DriverCommand(Command.SCAN_FWD.ToString(), "Scan forward on the NAME"));
			Commands.Add(new DriverCommand(Command.SCAN_REV.ToString(), "Scan reverse on the NAME"));
			Commands.Add(new DriverCommand(Command.OPEN_CLOSE.ToString(), "Open/close the NAME"));
			for (int i = 0; i <= 9; i++)
				Commands.Add(new DriverCommand("NUMBER_" + i, "Push " + i + " on the NAME"));
			Commands.Add(new DriverCommand(Command.GO_TO_TRACK.ToString(), "Go to track INTEGER on the NAME"));
			Commands.Add(new DriverCommand(Command.HYPHEN.ToString(), "Push - on the NAME"));
			Commands.Add(new DriverCommand(Command.STAR.ToString(), "Push * on the NAME"));
			Commands.Add(new DriverCommand(Command.POUND.ToString(), "Push # on the NAME"));

			Conditionals.Add(new DriverConditional(Conditional.IS_ON.ToString(), "the NAME is on"));
			Conditionals.Add(new DriverConditional(Conditional.IS_OFF.ToString(), "the NAME is off"));

			Events.Add(new DriverEvent((int)Event.ON, "On", "When the NAME turns on"));
			Events.Add(new DriverEvent((int)Event.OFF, "Off", "When the NAME turns off"));
			Events.Add(new DriverEvent((int)Event.PLAY, "Play", "When the NAME plays"));
			Events.Add(new DriverEvent((int)Event.STOP, "Stop", "When the NAME stops"));
			Events.Add(new DriverEvent((int)Event.PAUSE, "Pause", "When the NAME pauses"));
			Events.Add(new DriverEvent((int)Event.TRACK_CHANGED, "Track Changed", "When the NAME track changes"));
		}
	}
}
