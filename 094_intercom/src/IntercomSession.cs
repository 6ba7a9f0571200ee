// One call session as GET_SESSION and GET_SESSION_LIST give it, in the driver's device_session form
// (Driver.handle_get_session) plus the id of the device that owns it (deviceId).
using System.Xml;

namespace intercom
{
	public class IntercomSession
	{
		public int DeviceID { get; private set; }
		public int SessionID { get; private set; }
		public int CallerID { get; private set; }
		public string CallerName { get; private set; }
		public int CalleeID { get; private set; }
		public string CalleeName { get; private set; }

		/// <summary>
		/// The other party of the call, seen from the owning device.
		/// </summary>
		public int RemoteID { get { return CallerID == DeviceID ? CalleeID : CallerID; } }

		public IntercomSession(XmlNode node)
		{
			DeviceID = ReadInt(node, "deviceId");
			SessionID = ReadInt(node, "sessionId");
			CallerID = ReadInt(node, "callerDevId");
			CallerName = ReadText(node, "callerName", "caller");
			CalleeID = ReadInt(node, "calleeDevId");
			CalleeName = ReadText(node, "calleeName", "callee");
		}

		private static int ReadInt(XmlNode node, string name)
		{
			XmlNode n = node.SelectSingleNode(name);
			return n != null ? int.Parse(n.InnerText) : 0;
		}

		private static string ReadText(XmlNode node, string name, string fallback)
		{
			XmlNode n = node.SelectSingleNode(name);
			return n != null ? n.InnerText : fallback;
		}

		public override string ToString()
		{
			return CallerName + "->" + CalleeName;
		}
	}
}
