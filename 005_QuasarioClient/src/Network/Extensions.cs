using System;
using System.Net;

namespace Quasario.Client.Network
{
	public static class Extensions
	{
		/// <summary>
		/// True when both IPv4 addresses lie in the same subnet under the given mask, e.g.
		/// 10.123.4.5 and 10.123.4.200 under 255.255.255.0.
		/// </summary>
		public static bool IsInSameSubnet(this IPAddress address, IPAddress other, IPAddress subnetMask)
		{
			if (address == null || other == null || subnetMask == null)
			{
				return false;
			}

			byte[] a = address.GetAddressBytes();
			byte[] b = other.GetAddressBytes();
			byte[] mask = subnetMask.GetAddressBytes();
			if (a.Length != b.Length || a.Length != mask.Length)
			{
				return false;
			}

			for (int i = 0; i < a.Length; i++)
			{
				if ((a[i] & mask[i]) != (b[i] & mask[i]))
				{
					return false;
				}
			}

			return true;
		}
	}
}
