/*
 * Holds the state of one Z-Wave controller, parsed from a controller element of a status message.
 * Loadxml fills the properties, resolving DeviceID to a Device through the item manager and
 * combining a pipe-separated role list into flags. IsIdentified is looked up again on each read
 * instead of being stored. Equality and hashing use only DeviceID, the same key Agent uses for its
 * dictionary.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;

using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver.Controller;
using Quasario.Designer.Interfaces;

namespace cylazo
{
	public class ZWaveController : IZWaveController
	{
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Null when deviceid is missing or does not resolve; Agent skips such controllers.
		/// </summary>
		public Device Device {get; set;}
		public int DeviceID {get; set;}
		public ZWaveDaemonStatus Status {get; set;}
		public ZWaveDaemonStatusDetail StatusDetail {get; set;}
		public bool? Selected {get; set;}
		public string ModuleUuid {get; set;}
		public string SucUuid { get; set; }
		public ZWaveControllerRole Role {get; set;}
		/// <summary>
		/// Loadxml resets it to 0 for any status other than Stopped or Running; Agent sets it from
		/// firmware progress messages.
		/// </summary>
		public int FirmwareUpdatePercentComplete {get; set;}
		public int NodeCount {get; set;}

		/// <summary>
		/// Resolves the device again on every read and asks its driver. Returns false when the
		/// device is missing or its driver is not a ControllerBase.
		/// </summary>
		public bool IsIdentified
		{
			get
			{
				var device = C4System.Instance.ItemManager.DeviceFromID(DeviceID);
				if (device?.Driver != null && device.Driver is ControllerBase)
				{
					return (device.Driver as ControllerBase)?.IsIdentified ?? false;
				}

				return false;
			}
		}

		public ZWaveController()
		{
		}

		public ZWaveController(XElement xml)
		{
			Loadxml(xml);
		}

		/// <summary>
		/// Malformed XML leaves every property at its default instead of throwing.
		/// </summary>
		public ZWaveController(string xml)
		{
			try
			{
				var elem = XElement.Parse(xml);
				Loadxml(elem);
			}
			catch (XmlException)
			{
			}
		}

		/// <summary>
		/// Numeric, enum and role fields change only when present and parsable. selected,
		/// module_uuid and suc_uuid are always assigned and become null when absent.
		/// </summary>
		private void Loadxml(XElement xml)
		{
			int deviceid;
			if (int.TryParse((string)xml.Element("deviceid"), out deviceid))
			{
				DeviceID = deviceid;
				Device = C4System.Instance.ItemManager.DeviceFromID(DeviceID);
			}

			ZWaveDaemonStatus status;
			if (Enum.TryParse((string)xml.Element("status"), out status))
			{
				Status = status;
				if (status != ZWaveDaemonStatus.Stopped && status != ZWaveDaemonStatus.Running)
				{
					FirmwareUpdatePercentComplete = 0;
				}
			}

			ZWaveDaemonStatusDetail statusDetail;
			if (Enum.TryParse((string)xml.Element("detail"), out statusDetail))
			{
				StatusDetail = statusDetail;
			}

			Selected = (bool?)xml.Element("selected");
			ModuleUuid = (string)xml.Element("module_uuid");
			SucUuid = (string)xml.Element("suc_uuid");

			var role = (string)xml.Element("role");
			if (!string.IsNullOrEmpty(role))
			{
				// Role is rebuilt from scratch. Example: two valid names and one unknown name
				// joined by | set both flags and skip the unknown one; an empty role leaves Role
				// unchanged.
				Role = 0;
				foreach (var itemRole in role.Split('|'))
				{
					ZWaveControllerRole enumRole;
					if (Enum.TryParse(itemRole, out enumRole))
					{
						Role |= enumRole;
					}
				}
			}

			int nodeCount;
			if (int.TryParse((string)xml.Element("node_count"), out nodeCount))
			{
				NodeCount = nodeCount;
			}
		}

		public override string ToString()
		{
			return DeviceID.ToString();
		}

		/// <summary>
		/// Two controllers are equal when their DeviceID matches, whatever their other fields, and
		/// the hash uses the same key.
		/// </summary>
		public override int GetHashCode()
		{
			return DeviceID.ToString().GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			return DeviceID.Equals(((ZWaveController)obj).DeviceID);
		}
	}
}
