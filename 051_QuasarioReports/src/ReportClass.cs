/*
 * Holds two row records with string-only values: one for a controller's status and node count, one
 * for a device with its parent, channel and enable flags. Only this assembly sets them.
 */
namespace Quasario.Reports
{
	class ZWaveReportClass
	{
		public string ControllerStatus { get; internal set; }
		public string DeviceName { get; internal set; }
		public string Selected { get; internal set; }
		public string TotalNodes { get; internal set; }
	}

	class ZServerZapReportClass
	{
		public string Channel { get; internal set; }
		public string DeviceID { get; internal set; }
		public string DeviceName { get; internal set; }
		public string IsCoordinator { get; internal set; }
		public string IsZap { get; internal set; }
		public string ParentID { get; internal set; }
		public string ZapEnabled { get; internal set; }
		public string ZserverEnabled { get; internal set; }
	}
}
