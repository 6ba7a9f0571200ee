/*
 * Holds one device's reported state, built either from separate values or from an XML element with
 * id and bluetooth attributes and optional child elements. Two instances are equal when their IDs
 * match, whatever their other fields hold.
 */
using System;
using System.Xml;

namespace valretro
{
	public class WMBDevice
	{
        public int ID { get; set; }
        public string Room { get; set; }
        public string Name { get; set; }
        public string BTName { get; set; }
		public bool BTEnabled { get; set; }
		public bool HosMode { get; set; }
        public string NetStatus { get; set; }
        public string MediaState { get; set; }

		public WMBDevice(int id, string room, string name, string bt_name, bool bt_enabled, bool hos_mode, string net_status, string media_state)
		{
			this.ID = id;
			this.Room = room;
			this.Name = name;
			this.BTName = bt_name;
			this.BTEnabled = bt_enabled;
			this.HosMode = hos_mode;
			this.NetStatus = net_status;
			this.MediaState = media_state;
		}

		public WMBDevice(XmlNode wmb_node)
		{
			// Both attributes must be present and parseable. A missing one fails on .Value, a
			// non-numeric id makes Convert.ToInt32 throw, and Convert.ToBoolean accepts only true
			// or false text in any case.
			string id = wmb_node.Attributes["id"].Value;
			ID = Convert.ToInt32(id);
			string bluetooth = wmb_node.Attributes["bluetooth"].Value;
			BTEnabled = Convert.ToBoolean(bluetooth);
			XmlNode node_value = wmb_node.SelectSingleNode("name");
			Name = node_value != null ? node_value.InnerText : "";
			node_value = wmb_node.SelectSingleNode("room");
			Room = node_value != null ? node_value.InnerText : "";
			node_value = wmb_node.SelectSingleNode("bt_name");
			BTName = node_value != null ? node_value.InnerText : "";
			node_value = wmb_node.SelectSingleNode("pairing_mode");
			// A missing pairing_mode counts as "1". Hospitality mode is true only when the text is
			// exactly "0", so "1", " 0" or any other value gives false.
			string pairingMode = node_value != null ? node_value.InnerText : "1";
			HosMode = pairingMode == "0";
			node_value = wmb_node.SelectSingleNode("net_status");
			// Name, room and bt_name become empty strings when absent, but these two fall back to
			// Offline and None when the element is missing or empty.
			NetStatus = node_value != null && !String.IsNullOrEmpty(node_value.InnerText) ? node_value.InnerText : "Offline";
			node_value = wmb_node.SelectSingleNode("media_state");
			MediaState = node_value != null && !String.IsNullOrEmpty(node_value.InnerText) ? node_value.InnerText : "None";
		}

		public override bool Equals(object obj)
		{
			return obj is WMBDevice && ((WMBDevice)obj).ID == ID;
		}
	}
}
