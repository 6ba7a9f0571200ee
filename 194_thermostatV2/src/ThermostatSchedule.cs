// Written for this part from its caller (PropertiesControl's schedule update): the week's size.
namespace thermostatV2
{
	public static class ThermostatSchedule
	{
		public const int DAYS_PER_WEEK = WeeklySchedule.c_DaysPerWeek;
	}
}
