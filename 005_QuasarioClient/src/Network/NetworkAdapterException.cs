using System;

namespace Quasario.Client.Network
{
	/// <summary>
	/// A network adapter could not be set up; Status tells the adapter state it leaves.
	/// </summary>
	public class NetworkAdapterException : Exception
	{
		public NetworkAdapterException(AdapterStatus status, string message, Exception innerException = null)
			: base(message, innerException)
		{
			Status = status;
		}

		public AdapterStatus Status { get; }
	}
}
