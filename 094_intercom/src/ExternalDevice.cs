/*
 * Holds the settings of one external intercom endpoint and exposes them through read-only
 * properties. The XML constructor reads each value from a named child element. A missing child
 * becomes 0, false or an empty string. It then derives the room, device and display names from the
 * mobile-user flag and the caller id. to_xml and to_xml2 write a small "device" element back out.
 * Equality needs the id, caller id and SIP AOR to match, while the hash uses only the id, so equal
 * objects always share a hash.
 */
using System;
using System.Xml;
using System.IO;

using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace intercom
{
  public class ExternalDevice
  {
   
    /// <summary>
    /// Fills every field with fixed literal defaults. Unlike the XML constructor, it sets the
    /// display name directly instead of deriving it from the room and device names.
    /// </summary>
    public ExternalDevice()
    {
    
      device_id_ = 0;
      caller_id_ = "caller_id";
      display_name_ = "external'caller_id";
      device_name_ = "caller_id";
      room_name_ = "exrernal";
      sip_aor_ = "caller_id@ipaddr";
      password_ = "hashed password";
      email_ = "email address";
      use_alt_cam_ = false;
      alt_cam_name_ = "camera proxy name";
      alt_cam_dev_id_ = 0;
      alt_cam_proxy_id_ = 0;
      is_doorstation_ = false;
      is_mobileuser_ = false;
      current_state_ = 0;
      use_cust_btn1_ = false;
      cust_btn1_label_ = "button1";
      use_cust_btn2_ = false;
      cust_btn2_label_ = "button2";
      exclude_from_nav_ = false;
     
    }

     /// <summary>
     /// Each SelectSingleNode call uses a relative name, so only direct children of node match. A
     /// present child whose text int.Parse or bool.Parse cannot read throws FormatException, for
     /// example "yes" in isDoorStation. bool.Parse accepts "true" or "False" in any letter case.
     /// </summary>
     public ExternalDevice(XmlNode node)
    {
        XmlNode child = node.SelectSingleNode("deviceId");
        device_id_ = child != null ? int.Parse(child.InnerText) : 0;
        child = node.SelectSingleNode("callerId");
        caller_id_ = child != null ? child.InnerText : "";
        child = node.SelectSingleNode("sipAOR");
        sip_aor_ = child != null ? child.InnerText : "";
        child = node.SelectSingleNode("password");
        password_ = child != null ? child.InnerText : "";
        child = node.SelectSingleNode("email");
        email_ = child != null ? child.InnerText : "";
        child = node.SelectSingleNode("useAltCamera");
        use_alt_cam_ = child != null ? bool.Parse(child.InnerText) : false;
        child = node.SelectSingleNode("altCameraName");
        alt_cam_name_ = child != null ? child.InnerText : "";
        child = node.SelectSingleNode("altCameraDevId");
        alt_cam_dev_id_ = child != null ? int.Parse(child.InnerText) : 0;
        child = node.SelectSingleNode("altCameraProxyId");
        alt_cam_proxy_id_ = child != null ? int.Parse(child.InnerText) : 0;
        child = node.SelectSingleNode("isDoorStation");
        is_doorstation_ = child != null ? bool.Parse(child.InnerText) : false;
        child = node.SelectSingleNode("isMobileUser");
        is_mobileuser_ = child != null ? bool.Parse(child.InnerText) : false;
        child = node.SelectSingleNode("currentState");
        current_state_ = child != null ? int.Parse(child.InnerText) : 0;
        child = node.SelectSingleNode("useCustomButton1");
        use_cust_btn1_ = child != null ? bool.Parse(child.InnerText) : false;
        child = node.SelectSingleNode("customButton1Label");
        cust_btn1_label_ = child != null ? child.InnerText : "";
        child = node.SelectSingleNode("useCustomButton2");
        use_cust_btn2_ = child != null ? bool.Parse(child.InnerText) : false;
        child = node.SelectSingleNode("customButton2Label");
        cust_btn2_label_ = child != null ? child.InnerText : "";
        child = node.SelectSingleNode("excludeFromNav");
        exclude_from_nav_ = child != null ? bool.Parse(child.InnerText) : false;

        // This runs after parsing because it needs is_mobileuser_ and caller_id_. For example,
        // isMobileUser "true" with callerId "101" gives room "Mobile", name "101" and display
        // "Mobile - 101". These three fields have no XML elements of their own.
        room_name_ = is_mobileuser_ ? "Mobile" : "External";
        device_name_ = caller_id_;
        display_name_ = room_name_ + " - " + device_name_;
    }

    /// <summary>
    /// Writes a single "device" element holding deviceId and sipAOR into a StringWriter, with no
    /// XML declaration, and returns that writer's text.
    /// </summary>
    public string to_xml()
    {
      StringWriter sw = new StringWriter();
      XmlTextWriter writer = new XmlTextWriter(sw);
      
      writer.WriteStartElement("device");
      writer.WriteElementString("deviceId", device_id_.ToString());
      writer.WriteElementString("sipAOR", sip_aor_);       
      writer.WriteEndElement(); // device

      return sw.ToString();
    }

    /// <summary>
    /// Same shape as to_xml but carries only deviceId.
    /// </summary>
    public string to_xml2()
    {
      StringWriter sw = new StringWriter();
      XmlTextWriter writer = new XmlTextWriter(sw);

      writer.WriteStartElement("device");
      writer.WriteElementString("deviceId", device_id_.ToString());
      writer.WriteEndElement(); // device

      return sw.ToString();
    }

    public int ID
    {
      get
      {
        return device_id_;
      }
    }

    public string CallerID
    {
      get
      {
        return caller_id_;
      }
    }

    public string Password
    {
      get
      {
        return password_;
      }
    }

    public string Email
    {
      get
      {
        return email_;
      }
    }

    public string AltCameraName
    {
      get
      {
        return alt_cam_name_;
      }
    }

    public int AltCameraDevID
    {
      get
      {
        return alt_cam_dev_id_;
      }
    }

    public int AltCameraProxyID
    {
      get
      {
        return alt_cam_proxy_id_;
      }
    }

    public int CurrentState
    {
      get
      {
        return current_state_;
      }
    }

    public string CustomBtn1Label
    {
      get
      {
        return cust_btn1_label_;
      }
    }

    public string CustomBtn2Label
    {
      get
      {
        return cust_btn2_label_;
      }
    }

    public bool IsDoorstation
    {
      get
      {
        return is_doorstation_;
      }
    }

    public bool IsMobileUser
    {
      get
      {
        return is_mobileuser_;
      }
    }

    public string Name
    {
      get
      {
        return device_name_;
      }
    }

    public string Room
    {
      get
      {
        return room_name_;
      }
    }

    /// <summary>
    /// Returns the caller id, the same value as CallerID.
    /// </summary>
    public string SipUserName
    {
      get
      {
        return caller_id_;
      }
    }

    public string SipAOR
    {
      get
      {
        return sip_aor_;
      }
    }

    public bool UseAltCamera
    {
      get
      {
        return use_alt_cam_;
      }
    }

    public bool UseCustomBtn1
    {
      get
      {
        return use_cust_btn1_;
      }
    }

    public bool UseCustomBtn2
    {
      get
      {
        return use_cust_btn2_;
      }
    }

    #region System.Object

    /// <summary>
    /// List and combo controls that show these objects display this text, e.g. "External - 101".
    /// </summary>
    public override string ToString()
    {
      return display_name_;
    }

    public bool ExcludeFromNav
    {
      get
      {
        return exclude_from_nav_;
      }
    }

    #endregion
    /// <summary>
    /// DBNull.Value compares unequal. Any other argument is cast to ExternalDevice before its id,
    /// caller id and SIP AOR are compared with this object's.
    /// </summary>
    public override bool Equals(object obj)
    {

      if (obj == System.DBNull.Value)
      {
        return false;
      }
      else
      {
        ExternalDevice device = (ExternalDevice)obj;
        return (device.ID == device_id_ && device.CallerID == caller_id_ && device.SipAOR == sip_aor_);
      }
    }

    /// <summary>
    /// Only the id is hashed, which agrees with Equals because equal devices share an id. Devices
    /// with the same id but different caller ids share a hash yet stay unequal.
    /// </summary>
    public override int GetHashCode()
    {
      return device_id_.GetHashCode();     
    }

    #region Data Members

    /// <summary>
    /// Comes from deviceId and is the only input to GetHashCode.
    /// </summary>
    private int         device_id_;
    private string   caller_id_;
    /// <summary>
    /// display_name_, device_name_ and room_name_ are never read from XML; the XML constructor
    /// derives them.
    /// </summary>
    private string   display_name_;
    private string   device_name_;
    private string   room_name_;
    private string   sip_aor_;
    private string   password_;
    private string   email_;
    private bool     use_alt_cam_;
    private string   alt_cam_name_;
    private int       alt_cam_dev_id_;
    private int       alt_cam_proxy_id_;
    private bool     is_doorstation_;
    private bool     is_mobileuser_;
    private int       current_state_;
    private bool     use_cust_btn1_;
    private string   cust_btn1_label_;
    private bool     use_cust_btn2_;
    private string   cust_btn2_label_;
    private bool exclude_from_nav_;
        
    #endregion
    
  }
}
