/*
 * Base class for driver agents. Subclasses supply the events, images and controls, while this
 * class keeps the driver ID, name and assembly given at construction. All outgoing data goes
 * through two events that the host subscribes to: SendToDevice only sends, and SendToDeviceEx
 * returns the driver's reply. Every command and request helper below builds a DriverCommand, adds
 * up to three static parameters in argument order, and passes its Data to one of those events.
 * Replies are XML text, which the query helpers load and reduce to their inner text.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
namespace Quasario.Common.Driver
{
	public abstract class AgentBase : IAgent
	{
		private string m_driverID;

		// must override
		public abstract DriverEventList GetEvents();
		/// <summary>
		/// Receives XML pushed from the driver to the agent; the subclass does the parsing, and
		/// CreateDocument and GetChildData are available for it.
		/// </summary>
		public abstract void OnDataFromDriver(string xml);

		// must override
		public abstract string SmallImage
		{
			get;
		}
		public abstract string LargeImage
		{
			get;
		}

		public abstract Control CreateControl(DriverControlType controlType);
		public abstract bool HasControl(DriverControlType controlType);

		// passed in events
		public event SendToDeviceEventHandler SendToDevice;
		public event SendToDeviceExEventHandler SendToDeviceEx;

		private string m_assembly = "";
		private string m_name = "";

		public AgentBase(string driverID, string name, string assembly)
		{
			m_name = name;
			m_driverID = driverID;
			m_assembly = assembly;
		}

		public virtual void Initialize()
		{
		}


		//
		// Get driver ID
		//
		public string DriverID
		{
			get { return m_driverID; }
		}

		//
		// send the data to the driver
		//
		public void DataToDriver(string data)
		{
			// With no subscriber on SendToDevice the data is silently dropped and nothing signals
			// the loss.
			if (this.SendToDevice != null)
			{
				this.SendToDevice(data);
			}
		}

		//
		// send the data to the driver
		//
		public string DataToDriverEx(string data)
		{
			// If several handlers are attached, the value of the last one invoked is returned;
			// with none, null comes back, so callers of the request helpers must expect null.
			if (this.SendToDeviceEx != null)
			{
				return this.SendToDeviceEx(data);
			}
			return null;
		}

		public string Name
		{
			get { return m_name; }
		}
		public string Assembly
		{
			get	{ return m_assembly; }
		}

		//
		// default implementation of ConfigData
		//
		public virtual string ConfigData
		{
			get
			{
				// Wraps the assembly name in a control element; for example, assembly "Foo.dll"
				// yields "<control>Foo.dll</control>".
				return "<control>" + m_assembly + "</control>";
			}
		}

		public virtual bool AllowUserToAdd
		{
			get { return true; }
		}

		public virtual bool AllowUserToDelete
		{
			get { return true; }
		}

		// connections

		public virtual bool DisplayInConnections
		{
			get { return false; }
		}

		public virtual bool ShowChildrenInConnections
		{
			get { return false; }
		}

		// tree's

		public virtual bool ShowChildrenInSystemDesign
		{
			get { return false; }
		}

		public virtual bool ShowChildrenInProgramming
		{
			get { return false; }
		}

		public static XmlDocument CreateDocument(string xml)
		{
			// Null or empty input yields null rather than an empty document, so callers must check
			// the result before using it.
			if (string.IsNullOrEmpty(xml))
				return null;
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(xml);
				return doc;
			}
			catch (System.Xml.XmlException ex)
			{
				// A parse failure is rethrown as a general Exception whose message carries the
				// full XML, with the XmlException kept as the inner exception.
				throw new Exception("XML Parsing Error. XML follows:\r\n" + xml, ex);
			}
		}

		protected string GetChildData(XmlDocument XDoc, string Tag)
		{
			// The // prefix searches the whole document, so the first element with this tag at any
			// depth is used; a missing tag gives an empty string, not null.
			XmlNode tmp = XDoc.SelectSingleNode("//"+Tag);
			if (tmp == null)
			{
				return "";
			}
			return tmp.InnerText;
		}


		protected string QueryValueString(string QueryCommand)
		{
			DriverCommand cmd = new DriverCommand(QueryCommand);
			string xml = DataToDriverEx(cmd.Data);
			System.Xml.XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// InnerText of the whole document joins the text of every node in the reply, so the
			// reply is expected to hold a single value.
			return doc.InnerText;
		}

		protected bool QueryValueBool(string QueryCommand)
		{
			DriverCommand cmd = new DriverCommand(QueryCommand);
			string xml = DataToDriverEx(cmd.Data);
			System.Xml.XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// Boolean.Parse accepts True or False in any letter case and throws FormatException on
			// anything else.
			return Boolean.Parse(doc.InnerText);
		}

		protected void SendCommandToDriver(string CmdString)
		{
			DriverCommand cmd = new DriverCommand(CmdString);
			DataToDriver(cmd.Data);
		}

		protected void SendCommandToDriver(string CmdString, string Param1Name, string Param1Value)
		{
			DriverCommand cmd = new DriverCommand(CmdString);
			// Parameters are added in the order given; the two- and three-pair overloads follow
			// the same pattern.
			cmd.AddStaticParameter(Param1Name, Param1Value);
			DataToDriver(cmd.Data);
		}

		protected void SendCommandToDriver(string CmdString, string Param1Name, string Param1Value, string Param2Name, string Param2Value)
		{
			DriverCommand cmd = new DriverCommand(CmdString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			cmd.AddStaticParameter(Param2Name, Param2Value);
			DataToDriver(cmd.Data);
		}

		protected void SendCommandToDriver(string CmdString, string Param1Name, string Param1Value, string Param2Name, string Param2Value, string Param3Name, string Param3Value)
		{
			DriverCommand cmd = new DriverCommand(CmdString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			cmd.AddStaticParameter(Param2Name, Param2Value);
			cmd.AddStaticParameter(Param3Name, Param3Value);
			DataToDriver(cmd.Data);
		}

		protected string SendRequestToDriver(string ReqString)
		{
			DriverCommand cmd = new DriverCommand(ReqString);
			// Same as SendCommandToDriver but goes through SendToDeviceEx and returns the driver's
			// raw reply, or null when no handler is attached.
			return DataToDriverEx(cmd.Data);
		}

		protected string SendRequestToDriver(string ReqString, string Param1Name, string Param1Value)
		{
			DriverCommand cmd = new DriverCommand(ReqString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			return DataToDriverEx(cmd.Data);
		}

		protected string SendRequestToDriver(string ReqString, string Param1Name, string Param1Value, string Param2Name, string Param2Value)
		{
			DriverCommand cmd = new DriverCommand(ReqString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			cmd.AddStaticParameter(Param2Name, Param2Value);
			return DataToDriverEx(cmd.Data);
		}

		protected string SendRequestToDriver(string ReqString, string Param1Name, string Param1Value, string Param2Name, string Param2Value, string Param3Name, string Param3Value)
		{
			DriverCommand cmd = new DriverCommand(ReqString);
			cmd.AddStaticParameter(Param1Name, Param1Value);
			cmd.AddStaticParameter(Param2Name, Param2Value);
			cmd.AddStaticParameter(Param3Name, Param3Value);
			return DataToDriverEx(cmd.Data);
		}

	}
}
