using System.Xml;
using Quasario.Client;

namespace galroto
{
	/// <summary>
	/// Callback signature for changes of the trouble reporting state
	/// </summary>
	internal delegate void IsTroubleReportingEventHandler(bool isTroubleReporting);

	/// <summary>
	/// Callback signature for system information received from a device
	/// </summary>
	internal delegate void ReceivedSysInfoEventHandler(Device device, XmlNode dataNode);

	/// <summary>
	/// Outcome of a trouble report
	/// </summary>
	public enum ReportTroubleResult
	{
		SUCCESS = 0,
		FAILURE = 1,
		BUSY = 2,
		UNLICENSED = 3,
	}

	/// <summary>
	/// Callback signature for the outcome of a trouble report
	/// </summary>
	internal delegate void ReportTroubleResultEventHandler(ReportTroubleResult result);
}
