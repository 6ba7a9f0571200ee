using System;
using System.Collections.Generic;
using System.Net;

namespace Quasario.Client.Network
{
	/// <summary>
	/// One network adapter of this computer, read afresh from the system on every access.
	/// </summary>
	public interface INetworkAdapter
	{
		/// <summary>
		/// Whether the adapter exists on this computer.
		/// </summary>
		bool IsFound { get; }

		/// <summary>
		/// The adapter's connection name, or null when it is not found.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The adapter's identity, as INetworkAdapterConnector.Connect takes it.
		/// </summary>
		Guid Guid { get; }

		/// <summary>
		/// The adapter's IPv4 interface index.
		/// </summary>
		uint Index { get; }

		NetworkConnectionStatus ConnectionStatus { get; }

		/// <summary>
		/// The IPv4 addresses the adapter has now.
		/// </summary>
		IEnumerable<IPAddress> Ipv4Addresses { get; }

		/// <summary>
		/// Turns a disabled adapter on; false when that failed.
		/// </summary>
		bool Enable();
	}

	/// <summary>
	/// Gives a network adapter its address.
	/// </summary>
	public interface INetworkAdapterConnector
	{
		/// <summary>
		/// Sets the adapter's IPv4 address and subnet mask. Throws NetworkAdapterException when the
		/// adapter is missing or refuses the address.
		/// </summary>
		void Connect(Guid adapterGuid, IPAddress address, IPAddress subnetMask);

		/// <summary>
		/// Takes back the address the last Connect set; does nothing when none is set.
		/// </summary>
		void Disconnect();
	}
}
