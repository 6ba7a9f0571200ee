/*
 * Holds one intercom device's ID, name, room, SIP key and user, call state, and door-station and
 * mobile-user flags. It is built either from values or from a device XML element, and to_xml
 * writes it back using the same element names. Fields are set only in the constructors and are
 * exposed through read-only properties. set_state_text derives StateText from the state number
 * during construction.
 */
using System;
using System.IO;
using System.Xml;

namespace garrino
{
  //---------------------------------------------------------------------------------
  /// <summary>
  /// A class that represents a registered sip device.  This class is based on
  /// the new EX1100 device cache v2 xml format:
  ///
  /// typedef enum ExStreamingClient_DeviceState_e
  /// {
  /// 	DEVSTATE_NOT_READY,
  /// 	DEVSTATE_READY,
  /// 	DEVSTATE_INUSE,
  /// 	DEVSTATE_MAXINUSE
  /// } ExStreamingClient_DeviceState_t;
  ///
  /// </summary>
  public class IntercomDevice
  {
    private int device_id_;
    private string device_name_;
    private string room_name_;
    private int current_state_;
    private string state_text_;
    private string sip_key_;
    private string sip_user_;
    private bool is_doorstation_;
    private bool is_mobile_user_;

    //---------------------------------------------------------------
    private void set_state_text()
    {
      // States 0 to 3 map to fixed labels that begin with the number. Any other value keeps its
      // number and adds Unknown, so state 7 gives "7: Unknown".
      switch (current_state_)
      {
        case 0:
          state_text_ = "0: Not Ready";
          break;
        case 1:
          state_text_ = "1: Idle";
          break;
        case 2:
          state_text_ = "2: Busy";
          break;
        case 3:
          state_text_ = "3: Max Calls";
          break;
        default:
          state_text_ = current_state_ + ": Unknown";
          break;
      }
    }

    //---------------------------------------------------------------
    public IntercomDevice(int idDevice, string deviceName, string roomName, int currentState = 0)
    {
      // Devices built this way get placeholder SIP key and user values and are neither door
      // stations nor mobile users. GroupsControl therefore accepts them as members only when the
      // ID is below its EXDEV_STARTID cutoff.
      device_id_ = idDevice;
      device_name_ = deviceName;
      room_name_ = roomName;
      current_state_ = currentState;
      sip_key_ = "user@";
      sip_user_ = "user";
      is_doorstation_ = false;
      is_mobile_user_ = false;
      set_state_text();
    }
    //---------------------------------------------------------------
    public IntercomDevice(XmlNode node)
    {
      // Each field starts at a placeholder and is replaced only when the matching child element
      // exists. The two flags get no explicit value here, so they stay false unless their elements
      // are present.
      device_id_ = 0;
      device_name_ = "device";
      room_name_ = "room";
      sip_key_ = "user@";
      sip_user_ = "user";
      current_state_ = 0;

      XmlNode xml_node = node.SelectSingleNode("deviceId");
      // Convert.ToInt32 throws FormatException on non-numeric text, so a malformed deviceId or
      // state aborts construction.
      if (xml_node != null)
        device_id_ = Convert.ToInt32(xml_node.InnerText);

      xml_node = node.SelectSingleNode("name");
      if (xml_node != null) {
        device_name_ = xml_node.InnerText;
        // Backticks in the name become " - ", so "Hall`East" is stored as "Hall - East", and
        // to_xml writes the replaced form.
        device_name_ = device_name_.Replace("`", " - ");
      }

      xml_node = node.SelectSingleNode("room");
      if (xml_node != null)
        room_name_ = xml_node.InnerText;

      xml_node = node.SelectSingleNode("key");
      if (xml_node != null)
        sip_key_ = xml_node.InnerText;

      xml_node = node.SelectSingleNode("user");
      if( xml_node != null)
        sip_user_ = xml_node.InnerText;

      xml_node = node.SelectSingleNode("state");
      if (xml_node != null)
        current_state_ = Convert.ToInt32(xml_node.InnerText);

      xml_node = node.SelectSingleNode("isDoorStation");
      // Convert.ToBoolean accepts True or False in any letter case and throws on other text. The
      // values to_xml writes with bool.ToString read back through it.
      if (xml_node != null)
        is_doorstation_ = Convert.ToBoolean(xml_node.InnerText);

      xml_node = node.SelectSingleNode("isMobileUser");
      if (xml_node != null)
        is_mobile_user_ = Convert.ToBoolean(xml_node.InnerText);

      set_state_text();
    }
    //---------------------------------------------------------------
    public string to_xml()
    {
      // Writes a lone device element with no XML declaration, which lets IntercomCollection.to_xml
      // concatenate several of them inside its devices wrapper.
      StringWriter xml_buffer = new StringWriter();

      XmlTextWriter xml_writer = new XmlTextWriter(xml_buffer);

      xml_writer.WriteStartElement("device");

      xml_writer.WriteElementString("deviceId", device_id_.ToString());
      xml_writer.WriteElementString("name", device_name_);
      xml_writer.WriteElementString("room", room_name_);
      xml_writer.WriteElementString("key", sip_key_);
      xml_writer.WriteElementString("user", sip_user_);
      xml_writer.WriteElementString("state", current_state_.ToString());
      xml_writer.WriteElementString("isDoorStation", is_doorstation_.ToString());
      xml_writer.WriteElementString("isMobileUser", is_mobile_user_.ToString());

      xml_writer.WriteEndElement();

      return xml_buffer.ToString();
    }

    //-----------------------------------------------------------------
    public override String ToString()
    {
      // Shows the room, an arrow, then the name, for example "Lobby->Front Door".
      return this.Text;
    }
    //-----------------------------------------------------------------
    public override bool Equals(Object obj)
    {
      // Two devices are equal when ID, name and room match; state, SIP fields and flags are
      // ignored.
      IntercomDevice cmp2 = (IntercomDevice)obj;
      return cmp2.ID == device_id_ && cmp2.Name == device_name_ && cmp2.Room == room_name_;
    }

    //---------------------------------------------------------------
    public string Text { get { return this.Room + "->" + this.Name; } }
    public int ID { get { return device_id_; } }
    public string Name {  get { return device_name_; } }
    public string Room {  get { return room_name_; } }
    public string SipKey {  get { return sip_key_; } }
    public string SipUser {  get { return sip_user_; } }
    public int State { get { return current_state_; } }
    public string StateText {  get { return state_text_; } }
    public bool IsDoorstation { get { return is_doorstation_; } }
    public bool IsMobileUser { get { return is_mobile_user_; } }

  } // class IntercomDevice
} // namespace garrino
