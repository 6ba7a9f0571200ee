/*
 * Two string row records for the system design report: room, device and driver rows, and
 * name-agent pairs.
 */
namespace Quasario.Reports.SystemDesignReport
{
	class SystemDesignClass
	{
		public string Room { get; internal set; }
		public string Device { get; internal set; }
		public string Driver { get; internal set; }
	}

	class SystemDesignAgentsClass
	{
		public string Name { get; internal set; }
		public string Agent { get; internal set; }
	}
}
