/*
 * A binding visibility flag enum and a device-discovered callback type.
 */
using System;

namespace Quasario.Client
{
	[Flags]
	enum BindingFlags
	{
		None = 0x00,
		Hidden = 0x01
	}

	#region Delegates

	internal delegate void DeviceDiscoveredEventHandler(int deviceId, int bindingId, string address);

    #endregion
}
