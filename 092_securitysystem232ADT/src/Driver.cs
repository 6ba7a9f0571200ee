/*
 * Acts as a serial-controlled security panel driver: it registers a proxy connection and an RS-232
 * control connection, keeps panel properties, and turns XML messages from the driver into typed
 * events. OnDataFromDriver looks up each known XML element and either assigns a property, whose
 * setter raises OnEvent, or raises OnEvent directly. Subscribers such as the properties control
 * receive an Event value plus a string. GetProperties sends a GET_PROPERTIES command back to the
 * driver, and the answers come in again through OnDataFromDriver.
 */
using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using System.Xml;



																

namespace securitysystem_232_ADT
		{
		internal enum Capability
			{
			has_button_list,
			has_display_type}
		;

		/// <summary>
		/// Binding id of the proxy connection registered in the constructor.
		/// </summary>
		internal enum ProxyConnection
			{
			SECURITYSYSTEM=5001}
		;

		internal enum ControlConnection
			{
			RS_232=1}
		;

		/// <summary>
		/// Each value is delivered with a string payload. It comes either from a property setter
		/// (NumZones, UserNumber, DebugText) or straight from an XML element in OnDataFromDriver.
		/// </summary>
		public enum Event
			{
			NumZones=1,
			DebugText=2,
			RecvError=3,
			SerialDebug=4,
			Display=5,
			AutoSetup=6,
			UserNumber=7}
		;

		public delegate void EventHandlerEvent(Event e, String val);

		public class Driver : ProtocolBase 
			{
			/// <summary>
			/// Inclusive upper bound enforced by the properties control before it sends
			/// SETNUMZONES. For example, 32 is accepted and 33 is rejected.
			/// </summary>
			public const Int32 s_ZoneCountMax = 32;
			
				#region Property Generators
			/// <summary>
			/// Raises the event only when a handler is attached, so setters can run with no UI
			/// listening.
			/// </summary>
			private void F_UIUpdate(Event e,String val){

							if(OnEvent!=null)
									{
									OnEvent(e,val);
									}
				}
				#endregion
				#region Events
				
				public event EventHandlerEvent OnEvent;
				#endregion
			/// <summary>
			/// The proxy connection (id 5001) is added with false and the serial connection (id 1)
			/// with true for the same constructor flag.
			/// </summary>
			public Driver() 
				: base("SECURITYSYSTEM_232_ADT", "securitysystem_232_ADT","security")
				{

					// Proxy Port, automatically adds proxy to the connections list
					// Instance name, driver icon in the device list
					// Proxy type, icon to display for the proxy
					// Add Bindings
					Connections.Add(new DriverConnection((Int32)ProxyConnection.SECURITYSYSTEM, "Security System", (Int32)DriverConnection.EConnectionType.Proxy, false, "SECURITY"));
					// Serial 232
					Connections.Add(new DriverConnection((Int32)ControlConnection.RS_232, "Serial 232", (Int32)DriverConnection.EConnectionType.Control, true, ControlConnection.RS_232.ToString()));
				}
				public Int32 SelectedPartition
					{
					get
						{
							return m_propSelectedPartition;
						}
					set
						{
							m_propSelectedPartition=value;
						}
					}
				public Boolean DebugOn 
					{
					get 
						{
							return m_propDebugOn;
						}
					set 
						{
							m_propDebugOn = value;
						}
					}
		
				/// <summary>
				/// The setter forwards the new value as a decimal string, for example 8 becomes
				/// "8".
				/// </summary>
				public Int32 NumZones
					{
					set
						{
							m_propNumZones = value;
							F_UIUpdate(Event.NumZones,m_propNumZones.ToString());
						}
					get
						{
							return m_propNumZones;
						}
					}
				public Int32 UserNumber
					{
					set
						{
							m_propUserNumber = value;
							F_UIUpdate(Event.UserNumber,m_propUserNumber.ToString());
						}
					get
						{
							return m_propUserNumber;
						}
					}
				public String DebugText
					{
					set 
						{
							// StripStuff returns its input unchanged, so the stored text and the
							// reported text are identical.
							m_propDebugText = this.StripStuff(value);
							F_UIUpdate(Event.DebugText,m_propDebugText);
						}
					get 
						{
							return m_propDebugText;
						}
					}
					
					private String StripStuff(String val)
					{
						return val;
					}

				protected override Form OnGetWizardForm()
				{
					VirtualDriverWizard wizard = new VirtualDriverWizard("Serial Controlled Security Panel");
					wizard.AddPage(new InfoWizardPage(this,"Information"));
					return wizard;
				}

				/// <summary>
				/// Each element is found anywhere in the document by name, and only the first match
				/// counts. Several elements in one message are handled in the fixed order below.
				/// Int32.Parse throws on non-integer content, and then no later element is
				/// processed.
				/// </summary>
				public override void OnDataFromDriver(String xml){			
																										
					XmlDocument doc = new XmlDocument();
					// With no resolver, loading the XML fetches no external DTDs or entities.
					doc.XmlResolver = null;
					doc.LoadXml(xml);

					XmlNode node = doc.SelectSingleNode("//numzones");
					if(node != null)
					{
						NumZones = Int32.Parse(node.InnerXml);
					}

					node = doc.SelectSingleNode("//UserNumber");
					if(node != null)
					{
						UserNumber = Int32.Parse(node.InnerXml);
					}


					node = doc.SelectSingleNode("//datain");
					if(node != null)
					{
						DebugText = node.InnerXml;
					}

					node = doc.SelectSingleNode("//recverror");
					if(node != null && OnEvent != null)
					{
						OnEvent(Event.RecvError,node.InnerXml);
					}

					node = doc.SelectSingleNode("//text");
					if(node != null && OnEvent != null)
					{
						OnEvent(Event.Display,node.InnerXml);
					}

					// DebugOn changes here only while a handler is attached, because of the
					// OnEvent check. The text "1" sets it true, and any other text, such as "0",
					// sets it false.
					node = doc.SelectSingleNode("//serialdebug");
					if(node != null && OnEvent != null)
					{
							if (node.InnerXml=="1")										
                            {
							    m_propDebugOn = true;
                            }
                            else
                            {
                                m_propDebugOn = false;                             
                            }
	
							OnEvent(Event.SerialDebug,node.InnerXml);
							
					}

					node = doc.SelectSingleNode("//autosetup");
					if(node != null && OnEvent != null)
					{
							OnEvent(Event.AutoSetup,node.InnerXml);
					}

				}

				/// <summary>
				/// Each read creates a new control, and that control subscribes to OnEvent when it
				/// loads.
				/// </summary>
				public override Control PropertiesControl
					{
					get { return new PropertiesControl(this); }
					}

				/// <summary>
				/// Fire-and-forget request. The property values come back later as XML through
				/// OnDataFromDriver.
				/// </summary>
				public void GetProperties()
					{
					DriverCommand command = new DriverCommand("GET_PROPERTIES");

					this.DataToDriver(command.Data);

					}
		 // Properties
				public String m_decodedtext;
				public Int32 m_propUserNumber;
				private Int32 m_propNumZones;

 				private Boolean m_propDebugOn;
				private Int32 m_propSelectedPartition;
				public String m_propDebugText="";
			}
}
