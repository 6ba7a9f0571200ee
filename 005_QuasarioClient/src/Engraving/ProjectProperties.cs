// The project's properties are kept in the project item's (the root's) item data, one element
// each: <keycapfinish/>, <textalignment/>, <textsize/> (the engraving defaults of the project's
// keypads), <customcolors/> (the colour dialog's custom colours), <latitude/>, <longitude/>,
// <countrycode/>, <countryname/>; read only here: <cityname/>, <zipcode/>, <cidr/>, <use24hourclock/>,
// <pushsettings/>, <sslonly/>, <temperaturescale/>, <dinrailinpanel/>, <dinrailarcfault/>,
// <nominalvoltage/>, <backlight/>, <buttoncolors/> (comma separated), <projectinfo/>
// (ProjectInfo.cs). A property set on SystemRoot is kept there until
// ItemManager.StoreProjectProperties writes them all to the Director (SetItemData on the root).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	public partial class SystemRoot
	{
		private readonly Dictionary<string, string> m_pendingProperties = new Dictionary<string, string>(StringComparer.Ordinal);

		/// <summary>
		/// A project property: the one set and not stored yet, else the stored one; "" when none.
		/// </summary>
		internal string GetProperty(string name)
		{
			lock (m_pendingProperties)
			{
				string value;
				if (m_pendingProperties.TryGetValue(name, out value))
				{
					return value;
				}
			}
			return XmlConvert.ToText(ItemData[name]);
		}

		internal void SetProperty(string name, string value)
		{
			lock (m_pendingProperties)
			{
				m_pendingProperties[name] = value ?? "";
			}
		}

		private int GetInt(string name)
		{
			int value;
			return int.TryParse(GetProperty(name).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		private void SetInt(string name, int value)
		{
			SetProperty(name, value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The properties set and not stored yet, taken (emptied).
		/// </summary>
		internal Dictionary<string, string> TakePendingProperties()
		{
			lock (m_pendingProperties)
			{
				Dictionary<string, string> pending = new Dictionary<string, string>(m_pendingProperties, StringComparer.Ordinal);
				m_pendingProperties.Clear();
				return pending;
			}
		}

		/// <summary>
		/// The keycap finish of the project's keypads (a Finish value).
		/// </summary>
		public int KeycapFinish
		{
			get { return GetInt("keycapfinish"); }
			set { SetInt("keycapfinish", value); }
		}

		/// <summary>
		/// The engraving alignment of the project's keypads (an EngravingAlignment value).
		/// </summary>
		public int TextAlignment
		{
			get { return GetInt("textalignment"); }
			set { SetInt("textalignment", value); }
		}

		/// <summary>
		/// The engraving text size of the project's keypads (a TextSize value).
		/// </summary>
		public int TextSize
		{
			get { return GetInt("textsize"); }
			set { SetInt("textsize", value); }
		}

		/// <summary>
		/// The colour dialog's custom colours, as the designer writes them.
		/// </summary>
		public string CustomColors
		{
			get { return GetProperty("customcolors"); }
			set { SetProperty("customcolors", value); }
		}

		public string Latitude
		{
			get { return GetProperty("latitude"); }
			set { SetProperty("latitude", value); }
		}

		public string Longitude
		{
			get { return GetProperty("longitude"); }
			set { SetProperty("longitude", value); }
		}

		public string CountryCode
		{
			get { return GetProperty("countrycode"); }
			set { SetProperty("countrycode", value); }
		}

		public string CountryName
		{
			get { return GetProperty("countryname"); }
			set { SetProperty("countryname", value); }
		}

		public string CityName
		{
			get { return GetProperty("cityname"); }
		}

		public string ZipCode
		{
			get { return GetProperty("zipcode"); }
		}

		/// <summary>
		/// The networks allowed to reach the controller, colon separated.
		/// </summary>
		public string CIDR
		{
			get { return GetProperty("cidr"); }
		}

		public bool Use24HourClock
		{
			get { return XmlConvert.ToBoolean(GetProperty("use24hourclock")); }
		}

		public bool PushSettings
		{
			get { return XmlConvert.ToBoolean(GetProperty("pushsettings")); }
		}

		public bool SslOnly
		{
			get { return XmlConvert.ToBoolean(GetProperty("sslonly")); }
		}

		/// <summary>
		/// FAHRENHEIT or CELSIUS (FAHRENHEIT unless set).
		/// </summary>
		public string TemperatureScale
		{
			get
			{
				string scale = GetProperty("temperaturescale").Trim();
				return scale.Length > 0 ? scale.ToUpperInvariant() : "FAHRENHEIT";
			}
		}

		public bool DinRailInC4Panel
		{
			get { return XmlConvert.ToBoolean(GetProperty("dinrailinpanel")); }
		}

		public bool DinRailArcFault
		{
			get { return XmlConvert.ToBoolean(GetProperty("dinrailarcfault")); }
		}

		/// <summary>
		/// The lighting's nominal voltage (0 when not set).
		/// </summary>
		public int NominalVoltage
		{
			get { return GetInt("nominalvoltage"); }
		}

		/// <summary>
		/// The keypads' backlight colour, as hex RGB ("FFFFFF" unless set).
		/// </summary>
		public string Backlight
		{
			get
			{
				string color = GetProperty("backlight").Trim();
				return color.Length > 0 ? color : "FFFFFF";
			}
		}

		/// <summary>
		/// The keypads' button colours as hex RGB, in the order top on, top off, bottom on, bottom
		/// off, toggle on, toggle off (comma separated in the data; missing ones "FFFFFF" / "000000").
		/// </summary>
		public string[] ButtonColors
		{
			get
			{
				string[] colors = new string[] { "FFFFFF", "000000", "FFFFFF", "000000", "FFFFFF", "000000" };
				string[] stored = GetProperty("buttoncolors").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < stored.Length && i < colors.Length; i++)
				{
					colors[i] = stored[i].Trim();
				}
				return colors;
			}
		}

		/// <summary>
		/// The project's information pages as stored (ProjectInfo.cs).
		/// </summary>
		public ProjectInfo ProjectInfo
		{
			get { return ProjectInfo.FromXml(ItemData["projectinfo"]); }
		}
	}

	public partial class ItemManager
	{
		/// <summary>
		/// Writes the project properties set on SystemRoot to the Director (the root's item data,
		/// other item data kept) and waits until the Director's answer is in the item tree.
		/// </summary>
		public void StoreProjectProperties()
		{
			SystemRoot root = Root;
			if (root == null)
			{
				return;
			}
			Dictionary<string, string> pending = root.TakePendingProperties();
			if (pending.Count == 0)
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			XmlElement data = (XmlElement)doc.AppendChild(doc.ImportNode(root.ItemData, true));
			foreach (KeyValuePair<string, string> property in pending)
			{
				XmlElement element = data[property.Key];
				if (element == null)
				{
					element = (XmlElement)data.AppendChild(doc.CreateElement(property.Key));
				}
				element.InnerText = property.Value;
			}
			m_system.Controller.Request("SetItemData", C4SoapParam.Int("id", root.ID), C4SoapParam.Xml("data", data.InnerXml));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Sets and stores the project's location.
		/// </summary>
		public void UpdateProjectProperties(string latitude, string longitude, string countryCode, string countryName)
		{
			SystemRoot root = Root;
			if (root == null)
			{
				return;
			}
			root.Latitude = latitude;
			root.Longitude = longitude;
			root.CountryCode = countryCode;
			root.CountryName = countryName;
			StoreProjectProperties();
		}

		/// <summary>
		/// Gives every keypad of the project (a device whose driver supports engraving) the
		/// project's engraving defaults: the command SET_ENGRAVING_DEFAULTS with FINISH, ALIGNMENT
		/// and TEXT_SIZE, through the Director.
		/// </summary>
		public void ApplyProjectEngravingDefaults()
		{
			SystemRoot root = Root;
			if (root == null)
			{
				return;
			}
			string command = Controller.DeviceCommand("SET_ENGRAVING_DEFAULTS",
				"FINISH", root.KeycapFinish.ToString(CultureInfo.InvariantCulture),
				"ALIGNMENT", root.TextAlignment.ToString(CultureInfo.InvariantCulture),
				"TEXT_SIZE", root.TextSize.ToString(CultureInfo.InvariantCulture));
			foreach (Device device in GetAllDevices())
			{
				IEngravingProperties engraving = device.Driver as IEngravingProperties;
				if (engraving != null && engraving.SupportsEngraving)
				{
					m_system.Controller.SendToDevice(device.ID, command);
				}
			}
		}
	}
}
