/*
 * Wraps an outlet module device as a ProtocolBase driver. It caches the LED mode and two
 * per-outlet settling times, and exposes flags read from the device's capabilities. Setting a
 * cached property sends a command to the device. OnDataFromDriver parses device XML back into the
 * same properties with fromDirector raised, so nothing is echoed back. GetProperties requests the
 * full state and routes the reply through that same parser. Firmware and MAC values are not cached
 * but are passed to networkDataChanged subscribers such as PropertiesControl.
 */
using System;
using System.Drawing;
using System.Xml;

using Quasario.Common.Driver;

namespace outlet_module_v2
{
	public enum NetworkData { MAC_ADDR, FIRMWARE_VER };
	public delegate void NetworkDelegate(NetworkData data, string value);
	
	public class Driver : ProtocolBase
	{
		public event NetworkDelegate networkDataChanged;
		/// <summary>
		/// fromDirector is true only while OnDataFromDriver is parsing; the setters check it to
		/// update the cache without sending a command.
		/// </summary>
		private bool ledsEnabled, fromDirector;
		/// <summary>
		/// Indexes 0 and 1 match the OUTLET parameter sent by SettlingTime0 and SettlingTime1.
		/// </summary>
		private int[] settlingTime;
		
		public Driver()
			: base("146dbcdf-ae1d-4d3d-86c6-3a66915d1b7f", "outlet_module", "outlet_module")
		{
			settlingTime = new int[2];
		}
		
		public bool IsDimmable
		{
			get { return this.HasCapability("dimmer") && bool.Parse(this.GetCapability("dimmer")); }
		}
		
		public int NumberLights
		{
			// Yields 0 when the capability is absent; a present but non-numeric value makes
			// int.Parse throw.
			get { return this.HasCapability("number_of_proxy_lights") ? int.Parse(this.GetCapability("number_of_proxy_lights")) : 0; }
		}
		
		public bool LEDsEnabled
		{
			get { return ledsEnabled; }
			set
			{
				// For example, setting true while the cache holds false outside parsing sends
				// SET_LED_ENABLED with MODE "True"; the cache is updated in every case.
				if (value != ledsEnabled && !fromDirector)
				{
				    DriverCommand command = new DriverCommand("SET_LED_ENABLED");
					command.AddStaticParameter("MODE", value.ToString());
					this.DataToDriver(command.Data);
				}
				ledsEnabled = value;
			}
		}
		
		public int SettlingTime0
		{
			get { return settlingTime[0]; }
			set
			{
				if (settlingTime[0] != value && !fromDirector)
				{
				    DriverCommand command = new DriverCommand("SET_SETTLING_TIME");
					command.AddStaticParameter("OUTLET", 0);
					command.AddStaticParameter("TIME", value);
					this.DataToDriver(command.Data);
				}
				settlingTime[0] = value;
			}
		}
		
		public int SettlingTime1
		{
			get { return settlingTime[1]; }
			set
			{
				if (settlingTime[1] != value && !fromDirector)
				{
				    DriverCommand command = new DriverCommand("SET_SETTLING_TIME");
					command.AddStaticParameter("OUTLET", 1);
					command.AddStaticParameter("TIME", value);
					this.DataToDriver(command.Data);
				}
				settlingTime[1] = value;
			}
		}
		
		public void GetProperties()
		{
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			// A null reply leaves every cached value unchanged; otherwise the reply runs through
			// the same parser as unsolicited device data.
			XmlNode response = this.DataToDriverEx(command);
			if (response != null)
				this.OnDataFromDriver(response.OuterXml);
		}
		
		public override void OnDataFromDriver(string xml)
		{
			lock (this)
			{
				// Flipped on entry and back on exit, so the property setters below only record
				// what the device reported.
				fromDirector = !fromDirector;
				try
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(xml);
					XmlNode node;
					
					node = xmlDoc.SelectSingleNode("//LEDS_ENABLED");
					if (node != null)
						this.LEDsEnabled = System.Convert.ToBoolean(node.InnerText);
					
					node = xmlDoc.SelectSingleNode("//firmware_version");
					if (node != null && this.networkDataChanged != null)
						this.networkDataChanged.Invoke(NetworkData.FIRMWARE_VER, node.InnerText);
					
					node = xmlDoc.SelectSingleNode("//mac_address");
					if (node != null && this.networkDataChanged != null)
						this.networkDataChanged.Invoke(NetworkData.MAC_ADDR, node.InnerText);
					
					node = xmlDoc.SelectSingleNode("//SETTLING_0");
					if (node != null && this.networkDataChanged != null)
						this.SettlingTime0 = System.Convert.ToInt16(node.InnerText);
					
					node = xmlDoc.SelectSingleNode("//SETTLING_1");
					if (node != null && this.networkDataChanged != null)
						this.SettlingTime1 = System.Convert.ToInt16(node.InnerText);
				}
				catch (Exception e)
				{
					// Parse errors are logged here, and because the catch swallows the exception
					// the flag is still flipped back below.
					log.Error("Error parsing xml from driver ", e);
				}
				fromDirector = !fromDirector;
			}
		}
		
		override public System.Windows.Forms.Control PropertiesControl
		{
			get { return new PropertiesControl(this); }
		}
		
		override public System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				// The image and the control are built anew on each read of this property.
				Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("outlet_module_v2.res.identify.gif"));
				string instructions = "Press the button on the Outlet Module four times, or type the network address below.";
				return new IdentifyControl(image, instructions);
			}
		}
	}
}
