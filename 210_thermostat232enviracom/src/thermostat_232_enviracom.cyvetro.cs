using System;
using System.Xml;
using Quasario.Common.Driver;


namespace thermostat_232_enviracom
{

	public delegate void EventHandlerEvent(Event e, String val);
	public enum Event
	{
		RecvError=1,
		SerialDebug=2,
		DebugText=3
	}

	public class Driver : Quasario.Common.Driver.ProtocolBase
	{ 
		private EventHandlerEvent onEvent;
		public event EventHandlerEvent OnEvent
		 {
			add
			{
				// Combine with a null field returns the new handler alone, and removing the last
				// handler sets the field back to null, hence the null checks before raising.
				this.onEvent = (EventHandlerEvent)System.Delegate.Combine(this.onEvent, value);
			}
			remove
			{
				this.onEvent = (EventHandlerEvent)System.Delegate.Remove(this.onEvent, value);
			}
		} 

		private bool m_propDebugOn = false;

		public string DebugText
		{
			get{ return m_propDebugText; }
			set
			{
				m_propDebugText = value;
				if( onEvent != null )
					onEvent( Event.DebugText, m_propDebugText );
			}
		}
		public string m_propDebugText = "";

		public string m_decodedtext;

		public Driver()
			:base( "100052", "thermostat_232_enviracom", "thermostat" )
		{}

		///<summary>
		/// Handle the generation of the UI pages.
		///</summary>
		///<returns> 
		/// Return null for no config/wizard settings.
		///</returns>
		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			return null;
		}

		///<summary>
		/// Parses responses sent from the device driver.
		///</summary>
		///<param name="xml"> A string passed from the C4 driver.</param>
		///<returns> Nothing.</returns>
		public override void OnDataFromDriver( string xml )
		{
			XmlDocument detailsDoc = new XmlDocument( );

			// LoadXml throws XmlException on malformed input, and nothing here catches it, so a
			// bad message stops processing before any event is raised.
			detailsDoc.LoadXml( xml );
			// <recverror>
			XmlNode node = detailsDoc.SelectSingleNode( "//recverror" );
			// The three elements are checked independently, so one message may raise several
			// events; the "//" path takes only the first match anywhere in the document.
			if( node != null )
			{
				if( onEvent != null )
					onEvent( Event.RecvError, node.InnerXml );
			}
			// <datain>
			node = detailsDoc.SelectSingleNode( "//datain" );
			if( node != null )
			{
				//add debug text
				DebugText = node.InnerXml;
			}
			// <serialdebug>
			node = detailsDoc.SelectSingleNode( "//serialdebug" );
			if( node != null )
			{
				//do debug
				if( onEvent != null )
				{
					m_propDebugOn = (node.InnerXml == "1");
					onEvent( Event.SerialDebug, node.InnerXml );
				}
			}
			
			// No other data elements should be sent from the driver.
		}

		public void GetProperties()
		{
			// Asks the device to report its current settings.
			DriverCommand dc = new DriverCommand( 0, "CURRENT_SETTINGS", "", false );
			base.DataToDriver( dc.Data );
		}

		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				// Each read builds a new control bound to this driver instance.
				return new PropertiesControl( this );
			}
		}
	}
}
