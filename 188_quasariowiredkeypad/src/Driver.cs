/*
 * Links the keypad's designer screens to its driver. The lighting property setters turn changes
 * into driver commands, and OnDataFromDriver parses XML from the driver back into those same
 * properties. The fromDirector flag, changed under lock(this), decides whether a setter also sends
 * its value. miscChanged tells listeners when new sensing text has arrived.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System.Drawing;


namespace quasario_wired_keypad
{
	public delegate void MiscDelegate ();

	public class Driver : ProtocolBase, IDriverProperties, IAmbientLightOwner
	{
		private Color backlightColor;
		/// <summary>
		/// While true, the property setters only store values and send nothing; OnDataFromDriver
		/// always clears it on exit.
		/// </summary>
		private bool fromDirector;
		private LinePoints statusPoints;
		private LinePoints backlightPoints;
		private int backlightPeak;
		public event MiscDelegate miscChanged;

		public Driver() : base(
			"42de3c44-8ec7-4696-995a-c3f4172129ee",		// This driver's ID
			"quasario_wired_keypad",						// This driver's name
			"keypad_proxy" )								// The base name of the driver's proxy.dll
		{
			// Keeps the event non-null so OnDataFromDriver can invoke it without checking for
			// subscribers.
			miscChanged += new MiscDelegate(dummyMiscHandler);
			AmbientLevel = -1;
		}

		private void dummyMiscHandler()
		{ }

		#region Public Properties
		public Color BacklightColor
		{
			get
			{
				return backlightColor;
			}
			set
			{
				// A command is sent only for a real change made while the flag is false; the field
				// is updated in both cases.
				if ( ( backlightColor != value )	
					&& !fromDirector )
				{
					SendCommandToDriver ( "SET_BACKLIGHT_COLOR", "COLOR", Utility.colorToString ( value ) );
				}
				backlightColor = value;
			}
		}

		public LinePoints BacklightSettings
		{
			get
			{
				return backlightPoints;
			}
			set
			{
				if ( !fromDirector )
				{
					// Sends on first assignment or when LinePoints.Equals reports a difference,
					// packing the four brightness and lux bounds into one command.
					if ( ( backlightPoints == null
						|| backlightPoints != null && !backlightPoints.Equals(value) ) )
					{
						DriverCommand command = new DriverCommand("BACKLIGHT_LED_SETTINGS");

						command.AddStaticParameter("MIN_BRIGHTNESS", value.minBrightness);
						command.AddStaticParameter("MAX_BRIGHTNESS", value.maxBrightness);
						command.AddStaticParameter("MIN_LUX", value.minLux);
						command.AddStaticParameter("MAX_LUX", value.maxLux);

						DataToDriver ( command.Data );
					}
				}
				backlightPoints = value;
			}
		}

		public LinePoints StatusSettings
		{
			get
			{
				return statusPoints;
			}
			set
			{
				if ( !fromDirector )
				{
					if ( ( statusPoints == null
						|| statusPoints != null && !statusPoints.Equals(value) ) )
					{
						DriverCommand command = new DriverCommand("STATUS_LED_SETTINGS");

						command.AddStaticParameter("MIN_BRIGHTNESS", value.minBrightness);
						command.AddStaticParameter("MAX_BRIGHTNESS", value.maxBrightness);
						command.AddStaticParameter("MIN_LUX", value.minLux);
						command.AddStaticParameter("MAX_LUX", value.maxLux);

						DataToDriver ( command.Data );
					}
				}
				statusPoints = value;
			}
		}

		public int BacklightPeak
		{
			get
			{
				return backlightPeak;
			}
			set
			{
				if ( !fromDirector && backlightPeak != value )
				{
					SendCommandToDriver ( "BACKLIGHT_CURVE", "LEVEL", value.ToString() );
				}
				backlightPeak = value;
			}
		}

		public string FwVersion
		{
			get;
			private set;
		}

		public string BusAddress
		{
			get;
			private set;
		}

		public string MacAddress
		{
			get;
			private set;
		}

		public int AmbientLevel
		{
			get;
			private set;
		}

		public string AmbientSensing
		{
			get;
			private set;
		}

		#endregion

		#region public functions

		internal void blinkLEDs(Boolean startBlink, int time)
		{
			DriverCommand command = new DriverCommand ( "BLINK_LEDS" );

			command.AddStaticParameter ( "TIME", time );
			command.AddStaticParameter ( "STATE", startBlink ? 1 : 0 );

			DataToDriver ( command.Data );
		}

		public void FetchNewAmbientLevel()
		{
			SendCommandToDriver ( "GET_AMBIENT_LEVEL" );
		}

		#endregion





		#region IDriverProperties Members

		public string GetProperties()
		{
			DriverCommand command = new DriverCommand("GET_PROPERTIES");

			XmlNode rootNode = DataToDriverEx(command);

			// A null reply returns an empty string with nothing parsed; otherwise the XML goes
			// through OnDataFromDriver so the cached properties are updated before it is returned.
			if (rootNode == null)
				return "";
			else
				OnDataFromDriver(rootNode.OuterXml);
			return rootNode.OuterXml;
		}

		public string[] GetDeviceTypes()
		{
			return null;
		}

		public void SetProperties ( string properties )
		{
			if ( properties == null || properties.Length == 0 )
				return;

			lock (this)
			{
				// Set before OnDataFromDriver, which inverts it, so this path parses with the flag
				// false and the setters send changed values; the same thread re-enters lock(this).
				fromDirector = true;

				OnDataFromDriver ( properties );
			}
		}

		public override void OnDataFromDriver(string xml)
		{
			lock (this)
			{
				// The flag is inverted, not simply set: a call entering with it false, as from
				// GetProperties, parses with it true, so the setters do not send the values back.
				fromDirector = !fromDirector;
				try
				{
					XmlDocument doc = new XmlDocument ();
					doc.LoadXml ( xml );
					// Each node is looked up anywhere in the document and applied only if present,
					// so a partial reply updates only the properties it contains.
					XmlNode node = doc.SelectSingleNode ( "//BACKLIGHT_COLOR" );
					if ( node != null )
					{
						BacklightColor = Utility.stringToColor(node.InnerXml);
					}

					node = doc.SelectSingleNode("//STATUS_LED_SETTINGS");
					if (node != null)
					{
						LinePoints tmp = new LinePoints(node);
						StatusSettings = tmp;
					}
					
					node = doc.SelectSingleNode("//BACKLIGHT_LED_SETTINGS");
					if (node != null)
					{
						LinePoints tmp = new LinePoints(node);
						BacklightSettings = tmp;
					}

					node = doc.SelectSingleNode("//BACKLIGHT_CURVE");
					if ( node != null ) 
					{
						BacklightPeak = Convert.ToInt32 ( node.InnerText );
					}

					node = doc.SelectSingleNode("//FW_VERSION");
					if ( node != null ) 
					{
						FwVersion = node.InnerXml;
					}

					node = doc.SelectSingleNode("//BUS_ID");
					if (node != null)
					{
						// -1 clears the address; any other value is shown as four hex digits, for
						// example 18 becomes 0x0012.
						if ( node.InnerText == "-1" )
							BusAddress = "";
						else
							BusAddress = "0x" + Convert.ToInt32 ( node.InnerText ).ToString ( "X4" );
					}

					node = doc.SelectSingleNode("//MAC_ADDRESS_485_BUS");
					if (node != null)
					{
						MacAddress = node.InnerText;
					}

					node = doc.SelectSingleNode("//AMBIENT_LIGHT_LEVEL");
					if (node != null)
					{
						AmbientLevel = Convert.ToInt32(node.InnerText);
					}

					node = doc.SelectSingleNode("//MESSAGE_BOX");
					if (node != null)
					{
						
						MessageBox.Show ( node.InnerText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					node = doc.SelectSingleNode("//AMBIENT_SENSING");
					if (node != null)
					{
						AmbientSensing = node.InnerText;
						// Raised only when sensing text arrives.
						miscChanged();
					}
				}
				catch ( Exception e )
				{
					// A malformed document or a non-numeric value stops parsing at that node, and
					// properties already applied keep their new values.
					DriverBase.log.Error ( "Error parsing xml from driver ", e );
				}
				// Placed after the try so the flag ends false even when parsing fails.
				fromDirector = false;
			}
		}

		#endregion



		#region DriverBase Properties

		public override Control PropertiesControl
		{
			get
			{
				return new PropertiesControl ( this );
			}
		}

		public override Control CommandsControl
		{
			get
			{
				return new CommandsControl ( this );
			}
		}
		#endregion
	}
}
