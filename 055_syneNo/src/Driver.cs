/*
 * Asks the device for its status and keeps the ID it reports. GetStatus wraps a GET_STATUS command
 * and sends its data through DataToDriver. Replies come back into OnDataFromDriver, which copies
 * the ID element under the first Status node into m_phoneId. It then raises OnPropertyChanged so
 * that listeners can reread that field. It also builds the properties control and an identify
 * control that shows an embedded image.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;

namespace syneNo
{
	public delegate void PropertyChangedDelegate();

	public delegate void EventHandlerCommandReceived(String[] commands);

	public class Driver : ProxyProtocolBase
	{
		#region Public Members

		public Boolean m_isOnline = false;	// shared, so store at Driver level

		#endregion

		#region Public Events

		public event PropertyChangedDelegate OnPropertyChanged;

		#endregion
		#region Private Members

		public String m_phoneId = "Unidentified";
		private const String s_IdentifyInstructionsStr = "Press the identify button to connect and authenticate to the system.";

		#endregion

		#region Constructors and Finalizers

		public Driver()
			: base("syneNo", "syneNo")
		{

		}

		#endregion

		#region Public Methods

		public void GetStatus()
		{
			DriverCommand dataCommand = new DriverCommand("GET_STATUS");
			DataToDriver(dataCommand.Data);
		}

		/// <summary>
		/// Null or empty input is ignored. Malformed XML makes LoadXml throw before m_phoneId
		/// changes.
		/// </summary>
		public override void OnDataFromDriver(String xml)
		{
			Boolean isDirty = false;

			if (!String.IsNullOrEmpty(xml))
			{
				XmlDocument xmlDoc = new XmlDocument();

				xmlDoc.LoadXml(xml);

				XmlNode node = xmlDoc.SelectSingleNode("//Status");
				if (node != null)
				{
					XmlNode idNode = node.SelectSingleNode("ID");
					if (idNode != null)
					{
						m_phoneId = idNode.InnerText;
						isDirty = true;
					}

				}
			}

			// The event fires only when an ID element was found, so a Status reply without one
			// leaves listeners unnotified.
			if (isDirty && OnPropertyChanged != null)
				OnPropertyChanged();
		}

		#endregion

		#region ProxyProtocolBase Overrides

		public override Control PropertiesControl
		{
			// Each read creates a new control bound to this driver.
			get { return new PropertiesControl(this); }
		}

		public override Control IdentifyControl
		{
			get { return new IdentifyControl(Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("syneNo.res.IPadIdentify.gif")), s_IdentifyInstructionsStr); }
		}

		#endregion
	}
}
