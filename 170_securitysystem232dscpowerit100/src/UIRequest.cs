namespace securitysystem_232_dsc_powerit100
{
	/// <summary>
	/// The list of valid CAPABILITIES that a driver may advertise.
	/// </summary>
	internal enum Capability
	{
		has_button_list,
		has_display_type
	}

	/// <summary>
	/// Named connection identifiers for Proxy connections.
	/// </summary>
	internal enum ProxyConnection
	{
		/// <summary>
		/// Proxy binding id 5001 is passed to DriverConnection for the security proxy.
		/// </summary>
		SECURITYSYSTEM = 5001
	}

	/// <summary>
	/// Named connection identifiers for Control connections.
	/// </summary>
	internal enum ControlConnection
	{
		/// <summary>
		/// Control binding 1 carries the RS-232 serial link to the panel.
		/// </summary>
		RS_232 = 1
	}
}
