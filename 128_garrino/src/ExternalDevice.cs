/*
 * Holds the settings of external devices and moves them to and from XML. ExternalDevice carries
 * one device's caller id, SIP AOR, credentials, alternate camera link, door-station and mobile
 * flags, state, two custom buttons and a navigator-exclusion flag, and writes or reads them as one
 * exdevice element. ExternalCollection is a linked list of devices. Its to_xml joins each device's
 * element inside an exdevices root, and from_xml clears the list and builds one device per child
 * of that root. The collection can also find devices by caller id or id, and it checks that a
 * caller id or SIP AOR is not taken by another device.
 */
using System;
using System.Xml;
using System.IO;

namespace garrino
{
    public class ExternalCollection : System.Collections.Generic.LinkedList<ExternalDevice>
    {
        /// <summary>
        /// Concatenates each device's exdevice fragment between exdevices tags, then parses the
        /// string with XmlDocument, so the result is returned in its serialized form. An empty list
        /// gives a root with no children. LoadXml throws XmlException if the joined text does not
        /// parse.
        /// </summary>
        public String to_xml ()
        {
            String xml = "<exdevices>";
            foreach (ExternalDevice ed in this)
            {
                xml += ed.to_xml();
            }
            xml += "</exdevices>";

            // Build an Xml Document from the src data
            XmlDocument new_xml = new XmlDocument();
            new_xml.LoadXml(xml);

            return new_xml.OuterXml;
        }

        /// <summary>
        /// Replaces the whole list with the devices found in the text. A null string leaves the
        /// list empty. Otherwise the first exdevices element anywhere in the document is used, and
        /// if there is none the list also stays empty.
        /// </summary>
        public void from_xml (String xml)
        {
            // Clear out all of the current devices
            this.Clear();
            if (xml != null)
            {
                // Build an Xml Document from the src data
                XmlDocument new_xml = new XmlDocument();
                // With a null resolver, LoadXml does not fetch external DTDs or entities while
                // parsing.
                new_xml.XmlResolver = null;
                new_xml.LoadXml(xml);

                XmlNode node_exdevices = new_xml.SelectSingleNode("//exdevices");
                if (node_exdevices != null)
                {
                    // Every child node becomes a device, whatever its element name, in document
                    // order; fields it lacks keep their init defaults.
                    foreach (XmlNode node in node_exdevices)
                    {
                        AddLast(new ExternalDevice(node));
                    }
                }
            }
        }

        /// <summary>
        /// Works like the string overload but takes an already parsed node. That node must itself
        /// be named exdevices; a null node or any other name leaves the list empty.
        /// </summary>
        public void from_xml(XmlNode xml_node)
        {
            // Clear out all of the current devices
            this.Clear();
            if (xml_node != null)
            {
                if (xml_node.Name == "exdevices")
                {
                    foreach (XmlNode node in xml_node)
                    {
                        AddLast(new ExternalDevice(node));
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when another device already uses this caller id. Passing deviceid -1
        /// checks every device, as for a new one. Passing a real id skips the device with that id,
        /// so an edit can keep its own caller id. Example: with device 5 holding "101",
        /// callerid_is_unique("101", 5) is true and callerid_is_unique("101", -1) is false. The
        /// comparison is exact and case-sensitive.
        /// </summary>
        public bool callerid_is_unique (String callerid, int deviceid)
        {
            foreach (ExternalDevice ex_device in this)
            {
                if ((deviceid == -1) || (deviceid != ex_device.ID))
                {
                    if (callerid == ex_device.CallerId)
                        return false;
                }
            }
            return true;
        }

        // Verify that we don't allow duplicate sipaors
        public bool sipaor_is_unique (String sipaor, int deviceid)
        {
            // Same rule as callerid_is_unique: -1 checks all devices, any other id skips the
            // device with that id, and the match is exact.
            foreach (ExternalDevice ex_device in this)
            {
                if ((deviceid == -1) || (deviceid != ex_device.ID))
                {
                    if (sipaor == ex_device.SipAor)
                        return false;
                }
            }
            return true;
        }

        // Get an external device based on the callerid
        public ExternalDevice get_external (String callerid)
        {
            // Returns the first device whose caller id matches exactly, or null if none does; when
            // caller ids repeat, later devices are never returned.
            ExternalDevice temp_device = null;
            foreach (ExternalDevice ex_device in this)
            {
                if (callerid == ex_device.CallerId)
                {
                    temp_device = ex_device;
                    break;
                }
            }
            return temp_device;
        }

        // Get an external device based on the device id
        public ExternalDevice get_external (Int32 deviceid)
        {
            // Returns the first device with this id, or null. Since init sets the id to -1,
            // looking up -1 returns the first device still holding that value.
            ExternalDevice temp_device = null;
            foreach (ExternalDevice ex_device in this)
            {
                if (deviceid == ex_device.ID)
                {
                    temp_device = ex_device;
                    break;
                }
            }
            return temp_device;
        }
    }

    /// <summary>
    /// Every constructor calls init first, so any field a constructor does not set holds the init
    /// default.
    /// </summary>
    public class ExternalDevice
    {
        Int32 deviceid_;
        String callerid_;
        String sipaor_;
        String password_;
        String email_;
        Boolean usecamera_;
        String cameraname_;
        Int32 cameradevid_;
        Int32 cameraproxyid_;
        Boolean isdoorstation_;
        Boolean ismobileuser_;
        Int32 currentstate_;
        Boolean isbtn1enabled_;
        String btn1label_;
        Boolean isbtn2enabled_;
        String btn2label_;
        Boolean excludefromnav_; // Show or hide from Navigator UI

        /// <summary>
        /// Fills the text fields with fixed sample values; the id, flags, camera ids and state keep
        /// their init defaults.
        /// </summary>
        public ExternalDevice ()
        {
            init();
            callerid_ = "callerid";
            sipaor_ = "sip_username@ipaddr";
            password_ = "abc123";
            email_ = "name@isp.com";
            cameraname_ = "alt camera";
            btn1label_ = "title1";
            btn2label_ = "title2";
        }

        /// <summary>
        /// Reads each known child element of node by name, and a missing element keeps its init
        /// default. Numbers go through Convert.ToInt32 and flags through Convert.ToBoolean. So
        /// "True" or "false" is accepted, while empty, non-numeric or non-boolean text throws
        /// FormatException.
        /// </summary>
        public ExternalDevice (XmlNode node)
        {
            init();

            // A bare name in SelectSingleNode matches only direct children of node, taking the
            // first if several share the name.
            XmlNode cmpnt_node = node.SelectSingleNode("deviceId");
            if (cmpnt_node != null)
            {
                deviceid_ = Convert.ToInt32(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("callerId");
            if (cmpnt_node != null)
            {
                callerid_ = cmpnt_node.InnerText;
            }
            cmpnt_node = node.SelectSingleNode("sipAOR");
            if (cmpnt_node != null)
            {
                sipaor_ = cmpnt_node.InnerText;
            }
            cmpnt_node = node.SelectSingleNode("password");
            if (cmpnt_node != null)
            {
                password_ = cmpnt_node.InnerText;
            }
            cmpnt_node = node.SelectSingleNode("email");
            if (cmpnt_node != null)
            {
                email_ = cmpnt_node.InnerText;
            }

            cmpnt_node = node.SelectSingleNode("useAltCamera");
            if (cmpnt_node != null)
            {
                usecamera_ = Convert.ToBoolean(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("altCameraName");
            if (cmpnt_node != null)
            {
                cameraname_ = cmpnt_node.InnerText;
            }
            cmpnt_node = node.SelectSingleNode("altCameraDevId");
            if (cmpnt_node != null)
            {
                cameradevid_ = Convert.ToInt32(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("altCameraProxyId");
            if (cmpnt_node != null)
            {
                cameraproxyid_ = Convert.ToInt32(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("isDoorStation");
            if (cmpnt_node != null)
            {
                isdoorstation_ = Convert.ToBoolean(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("isMobileUser");
            if (cmpnt_node != null)
            {
                ismobileuser_ = Convert.ToBoolean(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("currentState");
            if (cmpnt_node != null)
            {
                currentstate_ = Convert.ToInt32(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("useCustomButton1");
            if (cmpnt_node != null)
            {
                isbtn1enabled_ = Convert.ToBoolean(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("customButton1Label");
            if (cmpnt_node != null)
            {
                btn1label_ = cmpnt_node.InnerText;
            }
            cmpnt_node = node.SelectSingleNode("useCustomButton2");
            if (cmpnt_node != null)
            {
                isbtn2enabled_ = Convert.ToBoolean(cmpnt_node.InnerText);
            }
            cmpnt_node = node.SelectSingleNode("customButton2Label");
            if (cmpnt_node != null)
            {
                btn2label_ = cmpnt_node.InnerText;
            }
            cmpnt_node = node.SelectSingleNode("excludeFromNav");
            if (cmpnt_node != null)
            {
                excludefromnav_ = Convert.ToBoolean(cmpnt_node.InnerText);
            }
        }

        public ExternalDevice (String callerid, String email, String password)
        {
            init();
            callerid_ = callerid;
            email_ = email;
            sipaor_ = email_.Replace("@", ".");
            sipaor_ += "@127.0.0.1";
            password_ = password;
            ismobileuser_ = true;
            currentstate_ = 1; //IDLE
        }

        /// <summary>
        /// Copies every setting from the arguments; only the id stays at init's -1.
        /// </summary>
        public ExternalDevice (String callerid, String sipaor, String password, String email,
                               Boolean usecamera, String cameraname, Int32 cameradevid, Int32 cameraproxyid,
                               Boolean isdoorstation, Boolean ismobileuser, Int32 currentstate, Boolean isbtn1enabled, String btn1title, 
                               Boolean isbtn2enabled, String btn2title, Boolean excludefromnav)
        {
            init();
            callerid_ = callerid;
            sipaor_ = sipaor;
            password_ = password;
            email_ = email;
            usecamera_ = usecamera;
            cameraname_ = cameraname;
            cameradevid_ = cameradevid;
            cameraproxyid_ = cameraproxyid;
            isdoorstation_ = isdoorstation;
            ismobileuser_ = ismobileuser;
            currentstate_ = currentstate;
            isbtn1enabled_ = isbtn1enabled;
            btn1label_ = btn1title;
            isbtn2enabled_ = isbtn2enabled;
            btn2label_ = btn2title;
            excludefromnav_ = excludefromnav;
        }

        /// <summary>
        /// Resets every field to its default: id -1, empty strings, false flags, zero camera ids
        /// and state 1. Because it is public, a later call wipes a device's settings.
        /// </summary>
        public void init ()
        {
            deviceid_ = -1;
            callerid_ = "";
            sipaor_ = "";
            password_ = "";
            email_ =  "";
            usecamera_ = false;
            cameraname_ = "";
            cameradevid_ = 0;
            cameraproxyid_ = 0;
            isdoorstation_ = false;
            ismobileuser_ = false;
            currentstate_ = 1; //IDLE
            isbtn1enabled_ = false;
            btn1label_ = "";
            isbtn2enabled_ = false;
            btn2label_ = "";
            excludefromnav_ = false;
        }

        /// <summary>
        /// Writes one exdevice element with a child per field, using the element names the XmlNode
        /// constructor reads, so a device survives a round trip. Flags come out as True or False,
        /// which Convert.ToBoolean reads back. No XML declaration is written, which lets
        /// ExternalCollection.to_xml join fragments inside its root.
        /// </summary>
        public String to_xml ()
        {
            // Build the item xml node and add it to the config data
            StringWriter strWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter (strWriter);

            xmlWriter.WriteStartElement ("exdevice");
            xmlWriter.WriteElementString ("deviceId", deviceid_.ToString());
            xmlWriter.WriteElementString ("callerId", callerid_);
            xmlWriter.WriteElementString ("sipAOR", sipaor_);
            xmlWriter.WriteElementString ("password", password_);
            xmlWriter.WriteElementString ("email", email_);
            xmlWriter.WriteElementString ("useAltCamera", usecamera_.ToString());
            xmlWriter.WriteElementString ("altCameraName", cameraname_);
            xmlWriter.WriteElementString("altCameraDevId", cameradevid_.ToString());
            xmlWriter.WriteElementString("altCameraProxyId", cameraproxyid_.ToString());
            xmlWriter.WriteElementString("isDoorStation", isdoorstation_.ToString());
            xmlWriter.WriteElementString("isMobileUser", ismobileuser_.ToString());
            xmlWriter.WriteElementString("currentState", currentstate_.ToString());
            xmlWriter.WriteElementString("useCustomButton1", isbtn1enabled_.ToString());
            xmlWriter.WriteElementString("customButton1Label", btn1label_);
            xmlWriter.WriteElementString("useCustomButton2", isbtn2enabled_.ToString());
            xmlWriter.WriteElementString("customButton2Label", btn2label_);
            xmlWriter.WriteElementString("excludeFromNav", excludefromnav_.ToString());
            xmlWriter.WriteEndElement ();

            return strWriter.ToString();
        }

        public Int32 ID { get { return deviceid_; } set { deviceid_ = value; } }
        public String CallerId { get { return callerid_; } set { callerid_ = value; } }
        public String SipAor { get { return sipaor_; } set { sipaor_ = value; } }
        public String Password { get { return password_; } set { password_ = value; } }
        public String Email { get { return email_; } set { email_ = value; } }
        public Boolean UseCamera { get { return usecamera_; } set { usecamera_ = value; } }
        public String CameraName { get { return cameraname_; } set { cameraname_ = value; } }
        public Int32 CameraDevID { get { return cameradevid_; } set { cameradevid_ = value; } }
        public Int32 CameraProxyID { get { return cameraproxyid_; } set { cameraproxyid_ = value; } }
        public Boolean IsDoorStation { get { return isdoorstation_; } set { isdoorstation_ = value; } }
        public Boolean IsMobileUser { get { return ismobileuser_; } set { ismobileuser_ = value; } }
        public Int32 CurrentState { get { return currentstate_; } set { currentstate_ = value; } }
        public Boolean Button1Enabled { get { return isbtn1enabled_; } set { isbtn1enabled_ = value; } }
        public String Button1Label { get { return btn1label_; } set { btn1label_ = value; } }
        public Boolean Button2Enabled { get { return isbtn2enabled_; } set { isbtn2enabled_ = value; } }
        public String Button2Label { get { return btn2label_; } set { btn2label_ = value; } }
        public Boolean ExcludeFromNav { get { return excludefromnav_; } set { excludefromnav_ = value; } }

        public override string ToString()
        {
            return this.callerid_;
        }

        /// <summary>
        /// Two devices are equal when id, caller id and SIP AOR match; all other fields are
        /// ignored. LinkedList.Remove(T) uses this comparison, so removing a device removes the
        /// first entry that matches on those three values.
        /// </summary>
        public  override bool Equals(System.Object obj)
        {
            ExternalDevice edev = (ExternalDevice)obj;
            return ((edev.ID == deviceid_) && 
                (edev.CallerId == callerid_) &&
                (edev.SipAor == sipaor_));
        }
    }
}
