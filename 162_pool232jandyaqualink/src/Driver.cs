/*
 * Driver turns driver-side XML messages into stored values and events for a pool properties panel.
 * OnDataFromDriver looks for a fixed set of elements anywhere in each message. For each one found
 * it stores a value in a public field or property and raises OnEvent with the element's inner
 * text. The constructor registers a POOL proxy connection and a serial connection with the base
 * protocol class. GetProperties sends a GET_PROPERTIES command out through DataToDriver, and the
 * replies come back through OnDataFromDriver. PropertiesControl reads the stored fields when it
 * loads and then follows the events.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace pool_232_jandy_aqualink
{
  public enum Event
  {
    DebugText = 0,
    RecvError = 1,
    SerialDebug = 2,
    Display = 3,
    ScaleChanged = 4,
    Model = 5,
    PumpMode = 6,
    HasSolarChanged = 7
  }   // END public enum Event : int

  /// <summary>
  /// Handlers receive the event kind and the element's inner text as it arrived, not converted to
  /// any type.
  /// </summary>
  public delegate void EventHandlerEvent(Event e, String val);

  public class Driver : Quasario.Common.Driver.ProtocolBase
  {
    public event EventHandlerEvent OnEvent;

    #region Driver Properties 
    // ------------------- DebugOn -------------
    private bool m_propDebugOn = false;
    /// <summary>
    /// This is public so PropertiesControl can clear it directly without raising a DebugText event.
    /// </summary>
    public String m_propDebugText = "";
    public int m_Model = 0;

    // **********************************************
    // Scale
    // **********************************************
    public String m_Scale = "F";

    // Determines what type of temperatures to display (F or C)
    public string Scale
    {
      get { return m_Scale; }
      set { m_Scale = value; }
    }

    public bool DebugOn
    {
      get { return m_propDebugOn; }
      set { m_propDebugOn = value; } 
    }

    // **********************************************
    // DebugText
    // **********************************************
    // Holds the latest datain string from the serial interface
    public string DebugText
    {
      get { return m_propDebugText;}
      // The event fires on every assignment, even when the new text equals the old.
      set { m_propDebugText = value;
        if (OnEvent != null) {OnEvent.Invoke(Event.DebugText, m_propDebugText);}
      }
    }

    public string m_decodedtext = "";

    public bool m_HasSpa = true;
    public bool m_HasPool = true;
    public bool m_HasAir = true;
    public bool m_HasSolar = true;
    public bool HasSolar { 
      get; 
      set; 
    } 

    public String m_PumpMode = "";
    #endregion

    // **********************************************
    public Driver() : base("id_pool_232_jandy_aqualink", "pool_232_jandy_aqualink", "pool")
    {
      // The POOL connection uses ProxyConnection.POOL (5001) as its id, and the serial one uses 1,
      // matching ControlConnection.RS_232.
      this.Connections.Add(new Quasario.Common.Driver.DriverConnection((int) ProxyConnection.POOL, "POOL", 2, false, "POOL"));
      this.Connections.Add(new Quasario.Common.Driver.DriverConnection(1, "Serial 232", 1, true, "RS_232"));
    }

    #region Driver Members 
    // **********************************************
    public override void OnDataFromDriver(string xml)
    {
      XmlDocument doc = new XmlDocument();

      doc.LoadXml(xml);

      // "//" matches the element at any depth and SelectSingleNode returns only the first match.
      // Each element is checked on its own, so one message can raise several events, in the order
      // of the checks below.
      XmlNode node = doc.SelectSingleNode("//celsius"); 

      if (null != node) 
      {
        // Scale is stored even when no handler is attached; from //recverror on, values are stored
        // only while OnEvent has a subscriber.
        this.Scale = node.InnerXml; 

        if (OnEvent != null)
        {
          this.OnEvent(Event.ScaleChanged, node.InnerXml);
        }
      }

      node = doc.SelectSingleNode("//datain"); 

      if (null != node) 
      {
        // Assigning through the property, not the field, is what raises Event.DebugText.
        DebugText = node.InnerXml;
      }

      node = doc.SelectSingleNode("//recverror"); 

      if ((null != node) && (OnEvent != null)) 
      {
        OnEvent.Invoke(Event.RecvError, node.InnerXml);
      }

      node = doc.SelectSingleNode("//text"); 

      if ((null != node) && (OnEvent != null)) 
      {
        OnEvent.Invoke(Event.Display, node.InnerXml);
      }

      node = doc.SelectSingleNode("//serialdebug"); 

      if ((null != node) && (OnEvent != null)) 
      {

        // Only the exact text "1" turns debugging on; "0", "true" or anything else turns it off.
        m_propDebugOn = (node.InnerXml == "1") ; 
        OnEvent.Invoke(Event.SerialDebug, node.InnerXml);
      }  

      node = doc.SelectSingleNode("//model");

      if((null != node) && (OnEvent != null)) 
      {
        m_Model = int.Parse(node.InnerXml);
        OnEvent.Invoke(Event.Model, node.InnerXml);
      }

      node = doc.SelectSingleNode("//pump");

      if((null != node) && (OnEvent != null)) 
      {
        m_PumpMode = node.InnerXml.ToString();
        OnEvent.Invoke(Event.PumpMode, node.InnerXml);
      }
      node = doc.SelectSingleNode("//hassolar");   

      if((null != node) && (OnEvent != null)) 
      {
        // Convert.ToBoolean accepts "True" or "False" in any letter case.
        HasSolar = Convert.ToBoolean(node.InnerXml);
        OnEvent.Invoke(Event.HasSolarChanged, node.InnerXml);
      }  // end if node is not null
    }  // end OnDataFromDriver
    #endregion

    // **********************************************
    public override Control PropertiesControl
    {
      get
      {
        // Each read of the property builds a new control bound to this driver.
        return (new PropertiesControl(this));
      }
    }

// ***************************************
    public void GetProperties()
    {
          // The answer is not returned here; it arrives later as XML through OnDataFromDriver.
          DriverCommand cmd = new DriverCommand("GET_PROPERTIES");

          DataToDriver(cmd.Data);
    }
  }
}
