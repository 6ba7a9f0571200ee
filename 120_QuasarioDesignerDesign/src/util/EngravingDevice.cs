/*
 * Adapts a proxy device and its driver to IEngravingDevice, exposing name, location, keypad
 * detection and engraving properties, and forwarding command strings to the driver.
 */
using System;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design.util
{
	public class EngravingDevice : IEngravingDevice
	{
		private readonly ProxyDevice _device;
		private readonly DriverBase _driver;
		public string Name => _device.Name;
		/// <summary>
		/// Joins the names of the great-grandparent, grandparent and parent, outermost first, as 'A
		/// &gt; B &gt; C'.
		/// </summary>
		public string Location => $"{_device.Parent.Parent.Parent.Name} > {_device.Parent.Parent.Name} > {_device.Parent.Name}";
		public bool IsKeypad { get; }

		public IEngravingProperties EngravingProperties { get; }
		
		public void SendCommandToDriver(string command)
		{
			_driver.DataToDriver(command);
		}

		public EngravingDevice(ProxyDevice device)
		{
			_device = device ?? throw new ArgumentNullException(nameof(device));
			_driver = device.Driver as DriverBase ?? throw new ApplicationException("EngravableDevice requires a driver");
			EngravingProperties = ItemManager.GetEngravingDevice(device) ?? throw new ApplicationException("Driver must implement IEngravingProperties");
			// A keypad is recognised by the driver type's full name, compared case-insensitively.
			IsKeypad = _driver.GetType().FullName?.Equals("keypad_proxy.Driver", StringComparison.OrdinalIgnoreCase) ?? false;
		}
	}
}
