using System;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The project's engraving devices (keypads whose driver supports engraving), and the check
	/// that tells whether adding devices added the project's first one.
	/// </summary>
	public partial class ItemManager
	{
		private readonly object m_engravingCheckLock = new object();
		private bool m_engravingCheckRunning;
		private int m_engravingDevicesBefore;

		/// <summary>
		/// The engraving of a device: its driver's, or its protocol device's; null when it has none
		/// or its driver does not support engraving.
		/// </summary>
		public static IEngravingProperties GetEngravingDevice(SystemItem device)
		{
			if (device == null)
			{
				return null;
			}
			IEngravingProperties engraving = device.Driver as IEngravingProperties;
			ProxyDevice proxy = device as ProxyDevice;
			if (engraving == null && proxy != null && proxy.ProtocolDevice != null)
			{
				engraving = proxy.ProtocolDevice.Driver as IEngravingProperties;
			}
			return engraving != null && engraving.SupportsEngraving ? engraving : null;
		}

		private int CountEngravingDevices()
		{
			int count = 0;
			foreach (Device device in GetAllDevices())
			{
				if (device.Driver is IEngravingProperties && GetEngravingDevice(device) != null)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Starts watching for the project's first engraving device, counting the ones it has.
		/// True when this call started the check; false when one runs already (its starter stops it).
		/// </summary>
		public bool StartThreadSafeEngravingCheck()
		{
			lock (m_engravingCheckLock)
			{
				if (m_engravingCheckRunning)
				{
					return false;
				}
				m_engravingCheckRunning = true;
				m_engravingDevicesBefore = CountEngravingDevices();
				return true;
			}
		}

		/// <summary>
		/// True when the check this caller started (started) found no engraving device at its
		/// start and the project has one now.
		/// </summary>
		public bool IsFirstEngraving(bool started)
		{
			lock (m_engravingCheckLock)
			{
				return started && m_engravingCheckRunning && m_engravingDevicesBefore == 0 && CountEngravingDevices() > 0;
			}
		}

		public void StopThreadSafeEngravingCheck()
		{
			lock (m_engravingCheckLock)
			{
				m_engravingCheckRunning = false;
			}
		}
	}
}
