/*
 * Declares the callback signatures the agent raises for pin code results, hospitality mode
 * availability and per-device updates.
 */
using Quasario;
using Quasario.Common;
using Quasario.Designer.Interfaces;

namespace valretro
{
	public delegate void PinCodeChangedEventHandler(string code, bool valid);
	public delegate void HospitalityModeChangedEventhandler(bool enable_hos_mode);
	public delegate void WMBDeviceChangedEventHandler(WMBDevice wmb_device);
}
