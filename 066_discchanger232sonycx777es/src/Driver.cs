/*
 * Connects a serial-controlled disc changer to the driver framework. It registers a disc-changer
 * proxy connection and an RS-232 control connection, supplies the setup wizard, and writes the
 * disc count and fixed capabilities into the saved configuration. Commands are built as
 * DriverCommand data and passed to DataToDriver. Replies come back as XML through
 * OnDataFromDriver, which updates the cached auto-scan and ignore flags and raises
 * OnPropertyChanged so an open PropertiesControl can refresh its check boxes.
 */
using System.Net.Sockets;

using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace discchanger_232_sony_cx777es
{
	/// <summary>
	/// The following control proxies are defined for this file:
	/// These are the values that should be used in the XML driver
	/// configuration file to identify the control.
	/// 
	/// 
	///  5001: DISC Changer
	/// 
	///  1: Serial 232
	/// </summary>
	/// 

	public enum Property
	{
		AutoScan_state,
		IgnoreDeviceInitiatedCommands
	}

	/// <summary>
	/// In both places the driver raises this, val is the new flag as a boxed bool.
	/// </summary>
	public delegate void EventHandlerProperty(Property prop, object val);

	/// <summary>
	/// The numeric values are cast to int as connection IDs in the constructor, so changing them
	/// changes the IDs registered.
	/// </summary>
	enum ControlConnection
	{
		RS_232 = 1
	};

	enum ProxyConnection
	{
		DISCCHANGER = 5001
	};

	enum Capability
	{
		media_count,
		media_type,
		power_management_method,
		power_command_delay,
		power_delay,
		power_control,
		power_macro,
		has_direct_disk_access,
		has_direct_track_access
	};

	/// <summary>
	/// Summary description for Driver.
	/// </summary>
	public class Driver : ProtocolBase
	{
		public event EventHandlerProperty OnPropertyChanged;

		private bool m_AutoScanEnabled;
		private bool m_ignoreDeviceInitaitedCommands;

		public Driver()
			: base("100022", "discchanger_232_sony_cx777es", "discchanger")
		{
			// Add this driver's connections
			base.Connections.Add(new DriverConnection((int)ProxyConnection.DISCCHANGER, "DISC Changer", 2, false, "DISCCHANGER"));
			base.Connections.Add(new DriverConnection((int)ControlConnection.RS_232, "Serial 232", 1, true, "RS_232"));
		}

		protected override Form OnGetWizardForm()
		{
			// return the driver wizard
			VirtualDriverWizard wizard = new VirtualDriverWizard("Serial Controlled DVD Changer");

			// set up the pages
			wizard.AddPage(new InfoWizardPage(this, "Information"));
			wizard.AddPage(new ModelPage(this, "Model Options"));
			wizard.AddPage(new PMMethodWizardPage(this, "PowerManagement"));

			// Pass true when defining Input connections
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));

			// Pass false when defining Output connections
			wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
			return wizard;
		}

		protected override void OnSaveConfigData(System.Xml.XmlWriter writer)
		{
			// Capability keys are the enum member names from ToString, so renaming a Capability
			// member changes the stored key.
			AddCapability(Capability.media_count.ToString(), this.MediaCount.ToString());

			const int MEDIA_TYPE_DVD_AUDIO = 5;
			AddCapability(Capability.media_type.ToString(), MEDIA_TYPE_DVD_AUDIO.ToString());
			AddCapability(Capability.has_direct_disk_access.ToString(), bool.TrueString);
			AddCapability(Capability.has_direct_track_access.ToString(), bool.TrueString);
			base.OnSaveConfigData(writer);
		}

		internal void RequestIgnoreDeviceInitiatedCommands()
		{
			var driverCommand = new DriverCommand("GET_IGNORE");
			DataToDriver(driverCommand.Data);
		}

		public void UpdateAllProperties()
		{
			// Only the ignore flag is requested here; the auto-scan state is requested separately
			// by PropertiesControl with GET_AUTOSCAN.
			RequestIgnoreDeviceInitiatedCommands();
		}

		public bool IngoreDeviceInitiatedCommands
		{
			get { return m_ignoreDeviceInitaitedCommands; }
			set
			{
				// The command is sent before the cached field changes, and the cache is set
				// without waiting for a reply; a later "ignore" reply in OnDataFromDriver
				// overwrites it.
				var driverCommand = new DriverCommand("SET_IGNORE");
				// bool.ToString gives "True" or "False".
				driverCommand.AddStaticParameter("ignore", "BOOL", value.ToString());
				DataToDriver(driverCommand.Data);
				m_ignoreDeviceInitaitedCommands = value;
			}
		}

		public override void OnDataFromDriver(string xml)
		{
			XmlDocument dataToWrite = new XmlDocument();
			// LoadXml throws on malformed XML, so neither flag is updated from such a reply.
			dataToWrite.LoadXml(xml);
			XmlNode nodeToRead;

			// The "//" path matches the first autoscan_state element at any depth; bool.Parse
			// throws unless its text is a true or false literal.
			nodeToRead = dataToWrite.SelectSingleNode("//autoscan_state");
			if (nodeToRead != null)
			{
				AutoScanEnabled = bool.Parse(nodeToRead.InnerXml);
				if (OnPropertyChanged != null)
					OnPropertyChanged(Property.AutoScan_state, AutoScanEnabled);
			}

			nodeToRead = dataToWrite.SelectSingleNode("//ignore");
			if (nodeToRead != null)
			{
				m_ignoreDeviceInitaitedCommands = bool.Parse(nodeToRead.InnerXml);
				if (OnPropertyChanged != null)
					OnPropertyChanged(Property.IgnoreDeviceInitiatedCommands, m_ignoreDeviceInitaitedCommands);
			}
		}


		/// <summary>
		/// The setter only updates the cache and sends nothing; SET_AUTOSCAN is sent from
		/// PropertiesControl.
		/// </summary>
		public bool AutoScanEnabled
		{
			get { return m_AutoScanEnabled; }
			set { m_AutoScanEnabled = value; }
		}

		public override Control PropertiesControl
		{
			// Each read builds a new control bound to this driver.
			get { return new PropertiesControl(this); }
		}
	}
}
