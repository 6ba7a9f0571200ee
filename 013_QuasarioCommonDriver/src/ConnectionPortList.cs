// ConnectionPortList, the TCP/UDP ports of a DriverConnection by port.
using System.Collections;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Ports keyed by their port text.
	/// </summary>
	public class ConnectionPortList : DictionaryBase
	{
		public ConnectionPort this[string port]
		{
			get { return (ConnectionPort)Dictionary[port]; }
		}

		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		public ICollection Values
		{
			get { return Dictionary.Values; }
		}

		public void Add(string port, ConnectionPort value)
		{
			Dictionary[port] = value;
		}

		public void Add(ConnectionPort value)
		{
			Dictionary[value.Port] = value;
		}

		public bool Contains(string port)
		{
			return Dictionary.Contains(port);
		}

		public void Remove(string port)
		{
			Dictionary.Remove(port);
		}
	}
}
