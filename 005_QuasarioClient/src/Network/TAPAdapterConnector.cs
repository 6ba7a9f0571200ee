using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Quasario.Client.Network
{
	/// <summary>
	/// Gives the TAP adapter its static address with the system's own tool (netsh on Windows,
	/// ip elsewhere).
	/// </summary>
	public class TAPAdapterConnector : INetworkAdapterConnector
	{
		private string m_adapterName;
		private IPAddress m_address;
		private IPAddress m_subnetMask;

		public void Connect(Guid adapterGuid, IPAddress address, IPAddress subnetMask)
		{
			NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
				.FirstOrDefault(a => TapAdapter.GetGuid(a) == adapterGuid);
			if (adapter == null)
			{
				throw new NetworkAdapterException(AdapterStatus.NotFound, $"Network adapter {adapterGuid} not found");
			}

			int result = TapAdapter.IsWindows
				? TapAdapter.RunCommand("netsh", $"interface ip set address name=\"{adapter.Name}\" static {address} {subnetMask}")
				: TapAdapter.RunCommand("ip", $"addr replace {address}/{PrefixLength(subnetMask)} dev {adapter.Name}");
			if (result != 0)
			{
				throw new NetworkAdapterException(AdapterStatus.Error, $"Could not set address {address}/{subnetMask} on {adapter.Name}");
			}

			m_adapterName = adapter.Name;
			m_address = address;
			m_subnetMask = subnetMask;
		}

		/// <summary>
		/// On Windows the adapter goes back to automatic addressing; elsewhere the address is removed.
		/// </summary>
		public void Disconnect()
		{
			if (m_adapterName == null)
			{
				return;
			}

			string name = m_adapterName;
			IPAddress address = m_address;
			IPAddress subnetMask = m_subnetMask;
			m_adapterName = null;
			m_address = m_subnetMask = null;

			int result = TapAdapter.IsWindows
				? TapAdapter.RunCommand("netsh", $"interface ip set address name=\"{name}\" dhcp")
				: TapAdapter.RunCommand("ip", $"addr del {address}/{PrefixLength(subnetMask)} dev {name}");
			if (result != 0)
			{
				throw new NetworkAdapterException(AdapterStatus.Error, $"Could not remove address {address} from {name}");
			}
		}

		private static int PrefixLength(IPAddress subnetMask)
		{
			int bits = 0;
			foreach (byte b in subnetMask.GetAddressBytes())
			{
				for (int v = b; v != 0; v >>= 1)
				{
					bits += v & 1;
				}
			}

			return bits;
		}
	}
}
