/*
 * Defines the AUTOPATCH_232 protocol driver, which registers an A/V switch connection and an RS232
 * serial connection. GetProperties requests bindings and poll state. OnDataFromDriver passes the
 * whole reply XML to OnUpdateUI subscribers when it contains bindingcategories or do_poll. Each
 * read of PropertiesControl or CommandsControl builds a new control tied to this driver.
 */
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace avswitch_232_autopatch
{
	#region Enumerations	

	internal enum ProxyConnection
	{
		AVSWITCH	= 5001,
	};

	internal enum ControlConnection
	{
		RS_232 = 1,
	};

	#endregion

	#region Delegates

	public delegate void EventHandlerEvent(string xml);

	#endregion

	#region Driver class

	public class Driver : ProtocolBase
	{
		public event EventHandlerEvent OnUpdateUI;
		
		/// <summary>
		/// The constructor of the Driver class
		/// </summary>
		public Driver() 
			: base("AUTOPATCH_232","avswitch_232_autopatch", "avswitch")
		{
			Connections.Add(new DriverConnection((int)ProxyConnection.AVSWITCH, "A/V Switch", 2, false, "AVSWITCH"));
			Connections.Add(new DriverConnection((int)ControlConnection.RS_232, "RS232 Serial", 1, true, "RS_232"));
		}

		public void GetProperties()
		{
			DriverCommand getBindingsCommand = new DriverCommand( "REFRESH_BINDINGS" );
			DataToDriver( getBindingsCommand.Data );

			// Sent after REFRESH_BINDINGS. Its reply carries do_poll, which OnDataFromDriver
			// passes on for the properties check box.
			DriverCommand pollCommand = new DriverCommand( "GET_POLL" );
			DataToDriver( pollCommand.Data );
		}

		public override void OnDataFromDriver(string xml)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(xml);

			XmlNode node = xmlDoc.SelectSingleNode("//bindingcategories");
			if(node != null)
			{
				if(OnUpdateUI != null)
				{
					OnUpdateUI(xml);
				}
			}

			// Checked separately from the bindings node, so a reply holding both raises OnUpdateUI
			// twice with the same XML, and a reply holding neither raises nothing.
			node = xmlDoc.SelectSingleNode("//do_poll");
			if(node != null)
			{
				if(OnUpdateUI != null)
				{
					OnUpdateUI(xml);
				}
			}
		}

		/// <summary>
		/// Returns the PropertiesControl window.
		/// </summary>
		public override Control PropertiesControl
		{
			// Each read builds a new control that subscribes to OnUpdateUI and unsubscribes when
			// it is disposed.
			get { return new PropertiesControl(this);}
		}

		/// <summary>
		/// Returns the CommandsControl window.
		/// </summary>
		public override Control CommandsControl
		{
			get { return new CommandsControl(this); }
		}
	}

	#endregion

}
