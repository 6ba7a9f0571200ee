/*
 * Represents a serializable tree node that pairs a device ID with an event or binding ID and
 * carries a display name, tooltip, small image and a list of child items. Its text form is
 * "DeviceID:EventOrBindingID", and the hash code is taken from that text. When a CodeItem is
 * attached, Enabled is read from that object instead of the stored flag.
 */
using System;
using System.Drawing;
using System.Collections;

namespace Quasario.Designer.Controls
{
	[Serializable]
	public class DSItem
	{
		private ArrayList m_children = new ArrayList();
		private string m_name;
		private string m_tooltip;
		private Image m_smallImage;
		private string m_smallImageName;	// need this to persist on close of app, can restore image on startup
		private Int32 m_deviceID;
		private Int32 m_eventOrBindingID;
		private bool m_enabled = true;
		public DSItemType ItemType = DSItemType.Unknown;
		public object CodeItem = null;

		public string Name {
			get {return m_name;}
			set {m_name = value;}
		}
		public string ToolTip
		{
			get {return m_tooltip;}
			set {m_tooltip = value;}
		}
		public Image SmallImage
		{
			get {return m_smallImage;}
			set {m_smallImage = value;}
		}
		public string SmallImageName
		{
			get {return m_smallImageName;}
			set {m_smallImageName = value;}
		}
		public ArrayList Children
		{
			get {return m_children;}
			set {m_children = value;}
		}
		public Int32 DeviceID
		{
			get {return m_deviceID;}
			set {m_deviceID = value;}
		}
		public Int32 EventOrBindingID {
			get {return m_eventOrBindingID;}
			set {m_eventOrBindingID = value;}
		}
		public bool Enabled
		{
			get
			{
				// Without a CodeItem the stored flag is returned. Otherwise the flag is refreshed
				// from the CodeItem, so a value set through the setter is overwritten on the next
				// read.
				if (CodeItem == null)
					return m_enabled;
				else
					m_enabled = ((Client.CodeItem)CodeItem).Enabled;	// update its enabled status (I didn't track enable/disable actions, so always read from original object)
				return m_enabled;
			}
			set {m_enabled = value;}
		}

		// override object.Equals
		public override bool Equals(object obj)
		{
			// Equality stays by reference, so two separate items with the same IDs are not equal.
			return base.Equals(obj);
		}

		// override object.GetHashCode
		public override int GetHashCode()
		{
			// Items with the same IDs hash alike, for example device 3 and binding 12 both hash
			// "3:12".
			return ToString().GetHashCode();
		}

		public DSItem()
		{
		}

		public DSItem(Int32 deviceid, Int32 eventorbindingid)
		{
			DeviceID=deviceid;
			EventOrBindingID=eventorbindingid;
		}

		public DSItem(Int32 deviceid, Int32 eventorbindingid, string name)
		{
			DeviceID=deviceid;
			EventOrBindingID=eventorbindingid;
			Name=name;
		}

		public override string ToString()
		{
			return string.Format("{0}:{1}",DeviceID.ToString(),EventOrBindingID.ToString());
		}
	}
}
