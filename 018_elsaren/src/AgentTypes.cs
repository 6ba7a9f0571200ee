using System;

namespace elsaren
{
	// Part-local types the agent and its pages use.

	/// <summary>
	/// Raised when the driver reports a new hospitality service address (null when it is cleared).
	/// </summary>
	public delegate void ServiceEndpointChangedEventHandler(Uri endpoint);

	/// <summary>
	/// Raised when the driver reports a new welcome message template.
	/// </summary>
	public delegate void WelcomeTemplateChangedEventHandler(string template);

	/// <summary>
	/// Raised when the driver reports that the project was switched to or from multi-suite.
	/// </summary>
	public delegate void MultiSuiteProjectChangedEventHandler(bool enabled);

	/// <summary>
	/// Raised with the outside temperature text as the driver sent it.
	/// </summary>
	public delegate void OutsideTemperatureChangedEventHandler(string temperature);

	/// <summary>
	/// The navigator kinds whose screen saver delay the agent reads and sets.
	/// </summary>
	public enum NavigatorType
	{
		OnScreen,
		SevenInch
	}
}
