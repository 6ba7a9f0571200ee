using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client.Network
{
	/// <summary>
	/// The virtual (TAP) network adapter that remote connections run over: on Windows the adapter
	/// whose description names the TAP driver, elsewhere a "tap" interface. Every property reads
	/// the system's current state.
	/// </summary>
	public class TapAdapter : INetworkAdapter
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The description the TAP driver gives its adapter on Windows.
		/// </summary>
		public const string DEFAULT_ADAPTER_NAME = "TAP-Windows Adapter V9";

		private readonly string m_adapterName;

		public TapAdapter(string adapterName = DEFAULT_ADAPTER_NAME)
		{
			m_adapterName = adapterName ?? DEFAULT_ADAPTER_NAME;
		}

		public bool IsFound
		{
			get { return Find() != null; }
		}

		public string Name
		{
			get { return Find()?.Name; }
		}

		public Guid Guid
		{
			get
			{
				NetworkInterface adapter = Find();
				return adapter == null ? Guid.Empty : GetGuid(adapter);
			}
		}

		public uint Index
		{
			get
			{
				NetworkInterface adapter = Find();
				if (adapter == null || !adapter.Supports(NetworkInterfaceComponent.IPv4))
				{
					return 0;
				}

				return (uint)adapter.GetIPProperties().GetIPv4Properties().Index;
			}
		}

		public NetworkConnectionStatus ConnectionStatus
		{
			get
			{
				NetworkInterface adapter = Find();
				if (adapter == null)
				{
					return NetworkConnectionStatus.HardwareNotPresent;
				}

				switch (adapter.OperationalStatus)
				{
					case OperationalStatus.Up:
						return NetworkConnectionStatus.Connected;
					// A TAP adapter with no tunnel attached reports its cable as unplugged.
					case OperationalStatus.Down:
					case OperationalStatus.Dormant:
					case OperationalStatus.LowerLayerDown:
						return NetworkConnectionStatus.MediaDisconnected;
					case OperationalStatus.NotPresent:
						return NetworkConnectionStatus.HardwareNotPresent;
					default:
						return NetworkConnectionStatus.Unknown;
				}
			}
		}

		public IEnumerable<IPAddress> Ipv4Addresses
		{
			get
			{
				NetworkInterface adapter = Find();
				if (adapter == null)
				{
					return new IPAddress[0];
				}

				return adapter.GetIPProperties().UnicastAddresses
					.Where(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)
					.Select(ip => ip.Address)
					.ToList();
			}
		}

		public bool Enable()
		{
			string name = Name;
			if (name == null)
			{
				return false;
			}

			return IsWindows
				? RunCommand("netsh", $"interface set interface name=\"{name}\" admin=enabled") == 0
				: RunCommand("ip", $"link set dev {name} up") == 0;
		}

		/// <summary>
		/// True when the host lies in the subnet of one of the TAP adapter's addresses, that is, it
		/// is reached through a remote connection.
		/// </summary>
		public static bool IsOnNetwork(string host)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(host))
				{
					return false;
				}

				IPAddress[] hostAddresses = IPAddress.TryParse(host, out IPAddress parsed)
					? new[] { parsed }
					: Dns.GetHostAddresses(host);

				NetworkInterface adapter = new TapAdapter().Find();
				if (adapter == null)
				{
					return false;
				}

				foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
				{
					if (ip.Address.AddressFamily != AddressFamily.InterNetwork || ip.IPv4Mask == null)
					{
						continue;
					}

					if (hostAddresses.Any(h => h.IsInSameSubnet(ip.Address, ip.IPv4Mask)))
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				log.Error($"Error checking whether {host} is on the remote network: {ex}");
			}

			return false;
		}

		internal NetworkInterface Find()
		{
			try
			{
				return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(IsTapAdapter);
			}
			catch (Exception ex)
			{
				log.Error($"Error listing network adapters: {ex}");
				return null;
			}
		}

		private bool IsTapAdapter(NetworkInterface adapter)
		{
			if (Contains(adapter.Description, m_adapterName) || Contains(adapter.Name, m_adapterName))
			{
				return true;
			}

			// Elsewhere than Windows the TAP driver's interfaces are named tap0, tap1, ...
			return !IsWindows && adapter.Name.StartsWith("tap", StringComparison.OrdinalIgnoreCase);
		}

		private static bool Contains(string text, string part)
		{
			return text != null && text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// The adapter's identity: its Windows GUID, or one derived from its name where the system
		/// names adapters instead.
		/// </summary>
		internal static Guid GetGuid(NetworkInterface adapter)
		{
			if (Guid.TryParse(adapter.Id, out Guid guid))
			{
				return guid;
			}

			using (MD5 md5 = MD5.Create())
			{
				return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(adapter.Id ?? adapter.Name)));
			}
		}

		internal static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		/// <summary>
		/// Runs a system tool and returns its exit code (-1 when it could not run).
		/// </summary>
		internal static int RunCommand(string fileName, string arguments)
		{
			try
			{
				var info = new ProcessStartInfo(fileName, arguments)
				{
					UseShellExecute = false,
					CreateNoWindow = true,
					RedirectStandardOutput = true,
					RedirectStandardError = true
				};

				using (Process process = Process.Start(info))
				{
					string output = process.StandardOutput.ReadToEnd();
					string error = process.StandardError.ReadToEnd();
					process.WaitForExit();
					if (process.ExitCode != 0)
					{
						log.Warn($"{fileName} {arguments} failed ({process.ExitCode}): {output}{error}");
					}

					return process.ExitCode;
				}
			}
			catch (Exception ex)
			{
				log.Error($"Could not run {fileName} {arguments}: {ex}");
				return -1;
			}
		}
	}
}
