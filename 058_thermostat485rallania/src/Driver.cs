/*
 * Joins a thermostat proxy connection and an RS-485 serial connection on top of ProtocolBase. XML
 * from the driver arrives in OnDataFromDriver, which checks for each known element separately, so
 * one message may carry several. Receive errors, incoming data and the serial-debug flag are
 * passed on through OnEvent. The stat count and scale are cached and raised through
 * NumStatsChanged and ScaleChanged only when they change. GetProperties, called once subscribers
 * exist, resends the cached values or requests CURRENT_SETTINGS when either is still unset.
 */
using System;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Windows.Forms;
using System.Xml;

namespace thermostat_485_rallania
{
    public class Driver:ProtocolBase
	{
        public string m_propDebugText = "";
        public string m_decodedtext;
        /// <summary>
        /// Zero means no count has been received yet, and GetProperties relies on this to decide
        /// whether to request CURRENT_SETTINGS.
        /// </summary>
        private int m_numstats = 0;
        /// <summary>
        /// "U" stands for a scale not yet received and is checked the same way in GetProperties.
        /// </summary>
        private string m_scale = "U"; // F or C
        private bool m_propDebugOn;

        public event EventHandlerEvent OnEvent;

		public Driver():base("100044","thermostat_485_rallania","thermostat")
		{

			Connections.Add(new DriverConnection(5001, "THERMOSTAT", 2, false, "THERMOSTAT_PROXY"));
			
			Connections.Add(new DriverConnection(1, "Serial 485", 1, true, "RS_232"));		
		}
		public string DebugText
		{
			set 
			{
				if(OnEvent != null) OnEvent(thermostat_485_rallania.Event.DebugText, m_propDebugText);
			}
			get
			{
				return m_propDebugText;
			}
		}

		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			return null;
		}

		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			
			// Each element is found anywhere in the document through "//", and none of these
			// checks exclude the others.
			XmlNode node = doc.SelectSingleNode("//recverror");
			if(node != null)
			{
				if(OnEvent != null) OnEvent(thermostat_485_rallania.Event.RecvError, node.InnerXml);
			}
			node = doc.SelectSingleNode("//datain");
			if(node != null)
			{
				DebugText = node.InnerXml;
				m_propDebugText = node.InnerXml;
                if (OnEvent != null) OnEvent(thermostat_485_rallania.Event.DebugText, m_propDebugText);
			}
            node = doc.SelectSingleNode("//serialdebug");
            if (node != null)
            {
                if (OnEvent != null)
                {
                    m_propDebugOn = node.InnerXml == "1";
                    OnEvent(thermostat_485_rallania.Event.SerialDebug, node.InnerXml);
                }
            }

            node = doc.SelectSingleNode("//numstats");
            if (node != null)
            {
                // A value that is not a number makes Convert.ToInt32 throw FormatException, so the
                // scale element of the same message is not processed.
                int c = Convert.ToInt32(node.InnerXml);
                // Only a change is raised. Receiving 3 twice fires NumStatsChanged once, and
                // receiving 0 while nothing is cached fires nothing.
                if (c != m_numstats)
                {
                    m_numstats = c;
                    OnNumStatsChanged();
                }
            }

            node = doc.SelectSingleNode("//scale");
            if (node != null)
            {
                string c = node.InnerXml;
                if (c != m_scale)
                {
                    m_scale = c;
                    OnScaleChanged();
                }
            }
        }

        protected void OnNumStatsChanged()
        {
            if (NumStatsChanged != null)
            {   
                NumStatsChanged(m_numstats);
            }
        }

        protected void OnScaleChanged()
        {
            if (ScaleChanged != null)
            {
                ScaleChanged(m_scale);
            }
        }

        // Get properties along with CURRENT_SETTINGS.  Call this after event subscriptions have been established.
        public void GetProperties()
        {
            // If these values were passed in the connection notification, OnDataFromDriver() will have updated m_numstats and m_scale before our event subscriptions were
            // established, and the current values will not be passed back to Composer.
            // If that happens, we need to wait to pass the values back to Composer until after we get the CURRENT_SETTINGS response.
            bool ScaleNumStatsMissingSettings = false;       

            // Values cached before anyone subscribed are resent here. A count of 0 or a scale of
            // "U" marks that value as missing.
            if (m_numstats > 0)
            {
                if (NumStatsChanged != null)
                    NumStatsChanged(m_numstats);
            }
            else
                ScaleNumStatsMissingSettings = true;

            if (m_scale != "U")
            {
                if (ScaleChanged != null)
                    ScaleChanged(m_scale);
            }
            else
                ScaleNumStatsMissingSettings = true;

            if (ScaleNumStatsMissingSettings)
            {
                // One request covers both missing values. Its reply comes back through
                // OnDataFromDriver, which raises the change events at that point.
                DriverCommand cmd = new DriverCommand(0, "CURRENT_SETTINGS", "", false);
                DataToDriver(cmd.Data);
            }
        }

        // Event types
        public enum Event
        {
            DebugText = 0,
            RecvError, // Error receiving data
            SerialDebug
        }

        public event NumStatsChangedHandler NumStatsChanged;
        public event ScaleChangedHandler ScaleChanged;

		public override Control PropertiesControl
		{
			get
			{
				// A new control is built each time this property is read.
				return new PropertiesControl(this);
			}
		}
	}
}
