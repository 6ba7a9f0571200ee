// The DVD proxy driver. Its conditionals page (ConditionalsControl) looks its conditionals up by
// the names of the Conditional enum; the commands and events are those the Command and Event enums
// number.
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace dvd
{
	public class Driver : ProxyBase
	{
		public Driver() : base("dvd", "dvd")
		{
			foreach (Command command in Enum.GetValues(typeof(Command)))
				Commands.Add(new DriverCommand((int)command, command.ToString(), command.ToString().Replace('_', ' ') + " on the NAME"));

			Conditionals.Add(new DriverConditional(Conditional.IS_ON.ToString(), "the NAME is on"));
			Conditionals.Add(new DriverConditional(Conditional.IS_OFF.ToString(), "the NAME is off"));

			foreach (Event e in Enum.GetValues(typeof(Event)))
				Events.Add(new DriverEvent((int)e, e.ToString(), "When the NAME reports " + e.ToString().Replace('_', ' ')));
		}

		public override Control ConditionalsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.Conditional); }
		}

		public override Control LoopsControl
		{
			get { return new ConditionalsControl(this, CodeItemType.Conditional_While); }
		}
	}
}
