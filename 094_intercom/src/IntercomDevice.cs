using System;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;

namespace intercom {
    /// <summary>
    /// One intercom endpoint: its ids, its capability flags and the room/device names split from
    /// its display name.
    /// </summary>
    public class IntercomDevice {
        /// Storage variable declarations
        private int device_id_;
        private int proxy_id_;         //Same with device_id. Just for maintaing UI.
        private int protocol_id_;
        private bool has_camera_;
        private bool has_display_;
        private bool has_buttons_;
        private bool use_microphone_;
        private bool use_speaker_;
        private bool use_ringer_;
        private bool is_doorstation_;
        private bool has_early_media_;
        private bool has_play_door_chime_;
        private bool has_do_not_disturb_;
        private bool has_auto_answer_;
        private bool has_monitor_mode_;
        private bool has_echo_calibration_;
        private string display_name_;
        private string device_name_;   //Container for mapping device name
        private string room_name_;     //Container for mapping room name
        private string sip_username_;  //Container for mapping SIP username
        private string sip_aor_;       // SIP AOR
        private int driver_archType_;
        private Driver driver_;        // iControl driver

        /// <summary>
        /// The default display name uses the same backquote room/device form that the XML
        /// constructor splits.
        /// </summary>
        public IntercomDevice() {
            device_id_ = 0;
            proxy_id_ = 0;
            protocol_id_ = 0;
            has_camera_ = false;
            has_display_ = false;
            has_buttons_ = false;
            use_microphone_ = false;
            use_speaker_ = false;
            use_ringer_ = false;
            is_doorstation_ = false;
            has_early_media_ = false;
            has_play_door_chime_ = false;
            has_do_not_disturb_ = false;
            has_auto_answer_ = false;
            has_monitor_mode_ = false;
            has_echo_calibration_ = false;
            display_name_ = "room`device";
            device_name_ = "device";
            room_name_ = "room";
            sip_username_ = "sip_username";
            sip_aor_ = "sip_username@ipaddr";
            driver_archType_ = 0;
        }
        /// <summary>
        /// A missing element falls back to 0, false or "". A present but malformed value throws
        /// FormatException. Boolean.Parse accepts "true" or "False" in any case, but not "1".
        /// </summary>
        public IntercomDevice(XmlNode node) {
            //assign node values to storage containers
            XmlNode x = node.SelectSingleNode("deviceId");
            this.device_id_ = (x != null) ? Int32.Parse(x.InnerText) : 0;
            x = node.SelectSingleNode("protocolId");
            this.protocol_id_ = (x != null) ? Int32.Parse(x.InnerText) : 0;
            x = node.SelectSingleNode("hasCamera");
            this.has_camera_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasDisplay");
            this.has_display_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasButtons");
            this.has_buttons_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("useMicrophone");
            this.use_microphone_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("useSpeaker");
            this.use_speaker_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("useRinger");
            this.use_ringer_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("isDoorStation");
            this.is_doorstation_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasEarlyMedia");
            this.has_early_media_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasPlayDoorChime");
            this.has_play_door_chime_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasDoNotDisturb");
            this.has_do_not_disturb_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasAutoAnswer");
            this.has_auto_answer_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasMonitorMode");
            this.has_monitor_mode_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("hasEchoCalibration");
            this.has_echo_calibration_ = (x != null) ? Boolean.Parse(x.InnerText) : false;
            x = node.SelectSingleNode("driverArchType");
            this.driver_archType_ = (x != null) ? Int32.Parse(x.InnerText) : 0;
            x = node.SelectSingleNode("displayName");
            this.display_name_ = (x != null) ? x.InnerText : "";
            x = node.SelectSingleNode("sipUserName");
            this.sip_username_ = (x != null) ? x.InnerText : "";
            x = node.SelectSingleNode("sipAOR");
            this.sip_aor_ = (x != null) ? x.InnerText : "";

            //Set Proxy ID.
            this.proxy_id_ = this.device_id_;

            //Older XML configuration files don't have 'displayname' by default.  Find backup, if present.
            if (this.display_name_.Length == 0) {    // empty
                // Only consulted when displayName is absent or empty.
                x = node.SelectSingleNode("intercomname");
                this.display_name_ = (x != null) ? x.InnerText : "";
            }

            if (this.display_name_.Length != 0) {
                // Example: "Kitchen`Door" gives room "Kitchen", device "Door" and display "Kitchen
                // - Door". With no backquote, or one at position 0, no split happens and
                // room_name_ and device_name_ stay null in this constructor.
                int backquote_pos = (int)this.display_name_.IndexOf('`');
                if (backquote_pos > 0) {
                    this.room_name_ = this.display_name_.Substring(0, backquote_pos);
                    this.device_name_ = this.display_name_.Substring(backquote_pos + 1);
                    // Every backquote is replaced, but only the first one splits. "A`B`C" gives
                    // room "A", device "B`C" and display "A - B - C".
                    this.display_name_ = display_name_.Replace("`", " - ");  // Show the room/device separator in readable form.
                }
            }
        }

        /// <summary>
        /// Associate iControl driver to this intercom device.
        /// </summary>
        /// <param name="driver"></param>
        public void SetDriver(Driver driver) {
            // A null argument keeps the previously set driver.
            if (driver != null) {
                this.driver_ = driver;
            }
        }

        /// <summary>
        /// Serialize deviceId and sipAOR of this IntercomDevice object to XML.
        /// </summary>
        /// <returns>The serialized XML string.</returns>
        public string to_xml() {
            // Writes a bare device element with no XML declaration, so IntercomCollection can
            // concatenate the fragments inside its own root. The writer escapes the text values.
            StringWriter writer = new StringWriter();
            XmlTextWriter xmlwriter = new XmlTextWriter(writer);

            xmlwriter.WriteStartElement("device");              // Open Block
                xmlwriter.WriteElementString("deviceId", this.device_id_.ToString());
                xmlwriter.WriteElementString("sipAOR", this.sip_aor_);
            xmlwriter.WriteEndElement();                        // Close Block
            return writer.ToString();
        }

        public string to_xml2() {
            StringWriter writer = new StringWriter();
            XmlTextWriter xmlwriter = new XmlTextWriter(writer);

            xmlwriter.WriteStartElement("device");              // Open Block
                xmlwriter.WriteElementString("deviceId", this.device_id_.ToString());
            xmlwriter.WriteEndElement();                        // Close Block
            return writer.ToString();
        }

        /// <summary>
        /// Return this intercom device's device_id.
        /// </summary>
        public int ID { 
            get { return device_id_; }
        }

        /// <summary>
        /// Return this intercom device's proxy_id_.
        /// </summary>
        public int ProxyID { 
            get { return proxy_id_; }
        }

        /// <summary>
        /// Return this intercom device's protocol_id.
        /// </summary>
        public int ProtocolID { 
            get { return protocol_id_; }
        }

        /// <summary>
        /// Return the driver's config data file path.
        /// </summary>
        public string DriverConfig {
            // SetDriver must have been called with a non-null driver first, or this throws
            // NullReferenceException. Every Is*Driver and Is*Tabletop property goes through here.
            get {
                var protocol = driver_.Protocol;
                return protocol.ConfigDataFilePath;
            }
        }

        /// <summary>
        /// Return whether this intercom device has external camera or not.
        /// </summary>
        public bool HasCamera {
            get { return has_camera_; }
        }

        /// <summary>
        /// Return whether this intercom device has display or not.
        /// </summary>
        public bool HasDisplay {
            get { return has_display_; }
        }

        /// <summary>
        /// Return whether this intercom device has buttons or not.
        /// </summary>
        public bool HasButtons {
            get { return has_buttons_; }
        }

        /// <summary>
        /// Return whether this intercom device uses microphone or not.
        /// </summary>
        public bool UseMicrophone {
            get { return use_microphone_; }
        }

        /// <summary>
        /// Return whether this intercom device uses speaker or not.
        /// </summary>
        public bool UseSpeaker {
            get { return use_speaker_; }
        }

        /// <summary>
        /// Return whether this intercom device uses ringer or not.
        /// </summary>
        public bool UseRinger {
            get { return use_ringer_; }
        }

        /// <summary>
        /// Return whether this intercom device is a doorstation or not.
        /// </summary>
        public bool IsDoorstation {
            get { return is_doorstation_; }
        }

        /// <summary>
        /// Return whether this intercom device has early media.
        /// </summary>
        public bool HasEarlyMedia {
            get { return has_early_media_; }
        }

        /// <summary>
        /// Return whether this intercom device has play door chime.
        /// </summary>
        public bool HasPlayDoorChime {
            get { return has_play_door_chime_; }
        }

        /// <summary>
        /// Return whether this device has do not disturb.
        /// </summary>
        public bool HasDoNotDisturb {
            get { return has_do_not_disturb_; }
        }

        /// <summary>
        /// Return whether this device has auto answer.
        /// </summary>
        public bool HasAutoAnswer {
            get { return has_auto_answer_; }
        }

        /// <summary>
        /// Return whether this device has monitor mode.
        /// </summary>
        public bool HasMonitorMode {
            get { return has_monitor_mode_; }
        }

        /// <summary>
        /// Return whether this device has echo calibration.
        /// </summary>
        public bool HasEchoCalibration {
            get { return has_echo_calibration_; }
        }

        public bool IsDoorstationDriver {
            get { return IsDS2Driver; }
        }

        /// <summary>
        /// True for either T3 or T4 config names.
        /// </summary>
        public bool IsTouchpanelDriver {
            get { return IsT3Driver || IsT4Driver; }
        }

        public bool IsDS2Driver {
            // Exact, case-sensitive comparison against the config file name.
            get { return DriverConfig.Equals("ixlarel_ds2.c4z"); }
        }
        public bool IsT3Tabletop {
            get {
                return DriverConfig.Equals("uidevice_glassedge7p.c4i") ||
                    DriverConfig.Equals("uidevice_glassedge10p.c4i");
            }
        }
        public bool IsT4Tabletop {
            get {
                return DriverConfig.Equals("uidevice_ts_t4_tabletop8.c4i") ||
                    DriverConfig.Equals("uidevice_ts_t4_tabletop10.c4i");
            }
        }

        /// <summary>
        /// The "p" tabletop names are included here, so IsT3Tabletop being true implies IsT3Driver
        /// is true.
        /// </summary>
        public bool IsT3Driver {
            get {
                return DriverConfig.Equals("uidevice_glassedge7.c4i") || DriverConfig.Equals("uidevice_glassedge7p.c4i") ||
                    DriverConfig.Equals("uidevice_glassedge10.c4i") || DriverConfig.Equals("uidevice_glassedge10p.c4i");
            }
        }

        /// <summary>
        /// Includes both T4 tabletop names, so IsT4Tabletop being true implies IsT4Driver is true.
        /// </summary>
        public bool IsT4Driver {
            get {
                return DriverConfig.Equals("uidevice_ts_t4_inwall8.c4i") || DriverConfig.Equals("uidevice_ts_t4_inwall10.c4i") ||
                    DriverConfig.Equals("uidevice_ts_t4_tabletop8.c4i") || DriverConfig.Equals("uidevice_ts_t4_tabletop10.c4i");
            }
        }

        public bool IsUSPDriver {
            get { return DriverConfig.Equals("intercom_universal.c4z"); }
        }

        public bool IsUnknownDriver {
            get { return (!IsDS2Driver && !IsT3Driver && !IsT4Driver && !IsUSPDriver); }
        }

        /// <summary>
        /// Return this device's device_name_
        /// </summary>
        public string Name {
            get { return device_name_; }
        }

        /// <summary>
        /// Return this device's room_name_
        /// </summary>
        public string Room {
            get { return room_name_; }
        }

        /// <summary>
        /// Return this device's sip_username_
        /// </summary>
        public string SipUserName {
            get { return sip_username_; }
        }

        /// <summary>
        /// Return this device's sip_aor_
        /// </summary>
        public string SipAOR {
            get { return sip_aor_; }
        }

        /// <summary>
        /// Decodes %XX hex escapes in the display name. For example, "Front%20Door" becomes "Front
        /// Door". A '%' within the last two characters makes Substring throw, and non-hex digits
        /// throw FormatException.
        /// </summary>
        public override string ToString() {
            string newName = "";

            for (int inx = 0; inx < display_name_.Length; inx++) {
                if (display_name_[inx] == '%') {
                    // decode the two-digit hex escape
                    int codeValue = int.Parse(display_name_.Substring(inx + 1, 2), NumberStyles.HexNumber);
                    newName += ((char)codeValue).ToString();
                    // Together with the loop increment, this steps past the '%' and both hex
                    // digits.
                    inx += (2);
                } else {
                    newName += display_name_[inx].ToString();
                }
            }

            return newName;
        }

        public int DriverArchType {
            get { return driver_archType_; }
        }

        /// <summary>
        /// Equality uses ID, Name and Room only. Display name, SIP data and capability flags are
        /// ignored. DBNull and non-IntercomDevice objects are never equal.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == DBNull.Value) return false;
            IntercomDevice intercom = obj as IntercomDevice;
            if (intercom == null) return false;
            return (intercom.ID == device_id_ &&
                    intercom.Name == device_name_ &&
                    intercom.Room == room_name_);
        }
        public override int GetHashCode() {
            // Hashing on ID alone stays consistent with Equals, because equal devices always share
            // an ID.
            return device_id_.GetHashCode();
        }
    }
}
