/*
 * Represents one call session between a caller and a callee, identified by a device ID and a
 * session ID, with numeric video and audio modes. It can be built from values or from a session
 * XML element. to_xml writes the same layout back, with the device ID as the id attribute and the
 * other values as child elements. Fields never change after construction, and sessions compare
 * equal by device and session ID.
 */
using System;
using System.IO;
using System.Xml;

namespace garrino
{
  //---------------------------------------------------------------------------------
  /// <summary>
  /// A class that represents an active Calling/VideoIP session.  Currently only
  /// 2-way session are supported.
  /// </summary>
  public class IntercomSession
  {
    private int device_id_;
    private int session_id_;
    private int video_mode_;
    private int audio_mode_;
    private int caller_id_;
    private string caller_name_;
    private int callee_id_;
    private string callee_name_;

    //--------------------------------------------------------------
    public IntercomSession(int idDevice, int idSession, int videoMode, int audioMode, int idCaller,
                           string callerName, int idCallee, string calleeName)
    {
      device_id_ = idDevice;
      session_id_ = idSession;
      video_mode_ = videoMode;
      audio_mode_ = audioMode;
      caller_id_ = idCaller;
      caller_name_ = callerName;
      callee_id_ = idCallee;
      callee_name_ = calleeName;
    }
    //---------------------------------------------------------------
    public IntercomSession(XmlNode node)
    {
      // These defaults matter only for the attribute loop; each field below is reassigned either
      // from its element or from the same fallback value.
      device_id_ = 0;
      session_id_ = 0;
      video_mode_ = 0;
      audio_mode_ = 0;
      caller_id_ = 0;
      caller_name_ = "caller";
      callee_id_ = 0;
      callee_name_ = "callee";

      // Only the first attribute named id is used, and without one the device ID stays 0.
      // Convert.ToInt32 throws if that attribute's value is not numeric.
      foreach (XmlAttribute attrib in node.Attributes)
      {
        if (attrib.Name == "id")
        {
          device_id_ = Convert.ToInt32(attrib.Value);
          break;
        }
      }

      XmlNode xml_node = node.SelectSingleNode("sessionid");
      // int.Parse throws FormatException on non-numeric text, so an element that is present but
      // malformed aborts construction instead of falling back to 0.
      session_id_ = xml_node != null ? int.Parse(xml_node.InnerText) : 0;

      xml_node = node.SelectSingleNode("videomode");
      video_mode_ = xml_node != null ? int.Parse(xml_node.InnerText) : 0;

      xml_node = node.SelectSingleNode("audiomode");
      audio_mode_ = xml_node != null ? int.Parse(xml_node.InnerText) : 0;

      xml_node = node.SelectSingleNode("callerid");
      caller_id_ = xml_node != null ? int.Parse(xml_node.InnerText) : 0;

      xml_node = node.SelectSingleNode("callername");
      // A missing name element gives the fallback text caller or callee, matching the defaults set
      // above.
      caller_name_ = xml_node != null ? xml_node.InnerText : "caller";

      xml_node = node.SelectSingleNode("calleeid");
      callee_id_ = xml_node != null ? int.Parse(xml_node.InnerText) : 0;

      xml_node = node.SelectSingleNode("calleename");
      callee_name_ = xml_node != null ? xml_node.InnerText : "callee";
    }

    //---------------------------------------------------------------
    public string to_xml()
    {
      StringWriter xml_buffer = new StringWriter();

      XmlTextWriter xml_writer = new XmlTextWriter(xml_buffer);

      xml_writer.WriteStartElement("session");
      // The id attribute written here is what the XmlNode constructor reads back as DeviceID.
      xml_writer.WriteAttributeString("id", device_id_.ToString());

      xml_writer.WriteElementString("sessionid", session_id_.ToString());
      xml_writer.WriteElementString("videomode", video_mode_.ToString());
      xml_writer.WriteElementString("audiomode", audio_mode_.ToString());
      xml_writer.WriteElementString("callerid", caller_id_.ToString());
      xml_writer.WriteElementString("callername", caller_name_);
      xml_writer.WriteElementString("calleeid", callee_id_.ToString());
      xml_writer.WriteElementString("calleename", callee_name_);

      xml_writer.WriteEndElement();

      return xml_buffer.ToString();
    }

    //-----------------------------------------------------------------
    public override bool Equals(Object obj)
    {
      IntercomSession cmp2 = (IntercomSession)obj;
      // Modes and names are ignored, so sessions with the same device and session ID are treated
      // as the same call.
      return cmp2.DeviceID == device_id_ && cmp2.SessionID == session_id_;
    }

    //-----------------------------------------------------------------
    public int DeviceID { get { return device_id_; } }
    public int SessionID { get { return session_id_; } }
    public int VideoMode {  get { return video_mode_; } }
    public int AudioMode { get { return audio_mode_; } }
    public int CallerID { get { return caller_id_; } }
    public string CallerName {  get { return caller_name_; } }
    public int CalleeID { get { return callee_id_; } }
    public string CalleeName { get { return callee_name_; } }
    /// <summary>
    /// Joins the names with an arrow: caller "Desk" and callee "Gate" give "Desk-&gt;Gate".
    /// ToString returns the same text.
    /// </summary>
    public string DisplayName {  get { return caller_name_ + "->" + callee_name_; } }

    //--------------------------------------------------------------------
    public override String ToString()
    {
      return DisplayName;
    }

  } // class IntercomSession
} // namespace garrino
