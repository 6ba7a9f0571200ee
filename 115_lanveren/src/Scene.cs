/*
 * Scene holds one room's wake-up and good-night settings, plus defaults for its lights, media,
 * blinds and temperature, and turns them to and from a scene XML element. FromXml reads attributes
 * through the NodeToText, NodeToBool and NodeToInt helpers and then calls ProcessDaysString. That
 * call turns the comma-separated days text into the seven day flags and sets showDays. ToXml goes
 * the other way: it first calls BuildDaysString to rebuild that text from the flags, then writes
 * the same element and attribute names. Modify copies another scene's settings into this
 * instance's existing sub-objects in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using System.Windows.Forms;

namespace lanveren
{
#region Scene Class

    public class Scene
    {
        #region Public Properties
        
        /// <summary>
        /// Controls whether ToXml writes the days_default attribute. ProcessDaysString sets it to
        /// true, so any scene that has gone through FromXml or Modify writes its days.
        /// </summary>
        public bool showDays { get; set; }
        
        public bool showComfort 
        {
            // Turning comfort off also hides the temperature section. Turning it back on does not
            // show that section again; only an explicit Temperature.Visible assignment does that.
            set
            {
                m_showComfort = value;
                m_temperature.Visible = m_temperature.Visible && m_showComfort;
            }
            get
            {
                return m_showComfort;
            }
        }

        public override string ToString() { return RoomName; }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public int RoomId
        {
            get { return m_roomId; }
            set { m_roomId = value; }
        }

        /// <summary>
        /// Falls back to "Unknown Room" when the room lookup finds nothing, so ToString always has
        /// text to show.
        /// </summary>
        public string RoomName
        {
            get {
                if (Room == null)
                {
                    return "Unknown Room";
                }
                return Room.Name;
            }
        }

        public Room Room
        {
            // The room is looked up again through the item manager on every access, so it follows
            // RoomId changes without any caching.
            get { return C4System.Instance.ItemManager.RoomFromID(RoomId);}
        }

        public bool Monday 
        {
            get { return m_monday; }
            set { m_monday = value; }
        }
        public bool Tuesday 
        {
            get { return m_tuesday; }
            set { m_tuesday = value; }
        }
        public bool Wednesday 
        {
            get { return m_wednesday; }
            set { m_wednesday = value; }
        }
        public bool Thursday 
        {
            get { return m_thursday; }
            set { m_thursday = value; }
        }
        public bool Friday 
        {
            get { return m_friday; }
            set { m_friday = value; }
        }
        public bool Saturday 
        {
            get { return m_saturday; }
            set { m_saturday = value; }
        }
        public bool Sunday 
        {
            get { return m_sunday; }
            set { m_sunday = value; }
        }

        public int DefaultWakeupHour
        {
            get { return m_DefaultWakeupHour; }
            set { m_DefaultWakeupHour = value; }
        }

        public int DefaultWakeupMinutes
        {
            get { return m_DefaultWakeupMinutes; }
            set { m_DefaultWakeupMinutes = value; }
        }

        public int DefaultGoodNightMinutes
        {
            get { return m_defaultGoodNightMinutes; }
            set { m_defaultGoodNightMinutes = value; }
        }

        public Lights Lights { get { return m_lights; } }
        public Blinds Blinds { get { return m_blinds; } }
        public Media Media { get { return m_media; } }
        public Temperature Temperature { get { return m_temperature; } }

        /// <summary>
        /// Copies every setting except Id, showDays and showComfort. The sub-objects are readonly,
        /// so their fields are copied one by one rather than the objects being replaced.
        /// </summary>
        public void Modify(Scene scene)
        {
            // setup the root node data
            this.RoomId = scene.RoomId;
            this.DefaultWakeupHour = scene.DefaultWakeupHour;
            this.DefaultWakeupMinutes = scene.DefaultWakeupMinutes;
            this.DefaultGoodNightMinutes = scene.DefaultGoodNightMinutes;
            // The day flags are not copied directly. They come from the source's days text, which
            // holds what the source last read or built, and are re-derived by ProcessDaysString at
            // the end.
            this.m_daysString = scene.m_daysString;

            // light node first
            this.Lights.Visible = scene.Lights.Visible;
            this.Lights.DefaultEnabled = scene.Lights.DefaultEnabled;
            this.Lights.DefaultLightId = scene.Lights.DefaultLightId;
            this.Lights.DefaultRampRate = scene.Lights.DefaultRampRate;

            // media node
            this.Media.Visible = scene.Media.Visible;
            this.Media.DefaultEnabled = scene.Media.DefaultEnabled;
            this.Media.DefaultMediaId = scene.Media.DefaultMediaId;
            this.Media.DefaultSourceID = scene.Media.DefaultSourceID;
            this.Media.DefaultMediaType = scene.Media.DefaultMediaType;
            this.Media.tvOnly = scene.Media.tvOnly;

            // blind node
            this.Blinds.Visible = scene.Blinds.Visible;
            this.Blinds.DefaultEnabled = scene.Blinds.DefaultEnabled;
            this.Blinds.DefaultBlindId = scene.Blinds.DefaultBlindId;

            // temp node
            this.Temperature.Visible = scene.Temperature.Visible;
            this.Temperature.DefaultEnabled = scene.Temperature.DefaultEnabled;
            this.Temperature.DefaultMode = scene.Temperature.DefaultMode;
            this.Temperature.DefaultSetPoint = scene.Temperature.DefaultSetPoint;

            // Rebuilds the seven day flags from the copied text and sets showDays to true.
            ProcessDaysString();
        }

        #endregion

        #region Public Methods

        public void FromXml( XmlNode node )
        {
            Id = NodeToInt(node.SelectSingleNode("@id"));
            RoomId = NodeToInt(node.SelectSingleNode("@roomid"));

            DefaultWakeupHour = NodeToInt(node.SelectSingleNode("wakeuptime_default/@hour"));
            DefaultWakeupMinutes = NodeToInt(node.SelectSingleNode("wakeuptime_default/@min"));
            // The raw days text is stored first; the day flags are only set once ProcessDaysString
            // runs at the end of the method.
            m_daysString = NodeToText(node.SelectSingleNode("wakeuptime_default/@days_default"), "");
            DefaultGoodNightMinutes = NodeToInt(node.SelectSingleNode("goodnighttime_default/@min"));

            this.Lights.Visible = NodeToBool(node.SelectSingleNode("lights/@visible"));
            this.Lights.DefaultEnabled = NodeToBool(node.SelectSingleNode("lights/@enabled_default"));
            this.Lights.DefaultLightId = NodeToInt(node.SelectSingleNode("lights/@lightid_default"));
            this.Lights.DefaultRampRate = NodeToInt(node.SelectSingleNode("lights/@ramprate_default"));

            this.Media.Visible = NodeToBool(node.SelectSingleNode("media/@visible"));
            this.Media.DefaultEnabled = NodeToBool(node.SelectSingleNode("media/@enabled_default"));
            this.Media.DefaultMediaId = NodeToInt(node.SelectSingleNode("media/@mediaid_default"));
            // tvonly is the one boolean here that counts as true when absent. ToXml writes it as
            // "True" or "False", and NodeToBool matches those words case-insensitively, so the
            // value survives a round trip.
            this.Media.tvOnly = NodeToBool(node.SelectSingleNode("media/@tvonly"), true);
            this.Media.DefaultMediaType = NodeToText(node.SelectSingleNode("media/@type_default"));
            // An explicit default of 0 is passed, which matches what the other integer attributes
            // get when absent.
            this.Media.DefaultSourceID = NodeToInt(node.SelectSingleNode("media/@sourceid_default"), 0);

            this.Blinds.Visible = NodeToBool(node.SelectSingleNode("blinds/@visible"));
            this.Blinds.DefaultEnabled = NodeToBool(node.SelectSingleNode("blinds/@enabled_default"));
            this.Blinds.DefaultBlindId = NodeToInt(node.SelectSingleNode("blinds/@blindid_default"));

            this.Temperature.Visible = NodeToBool(node.SelectSingleNode("temp/@visible"));
            this.Temperature.DefaultEnabled = NodeToBool(node.SelectSingleNode("temp/@enabled_default"));
            this.Temperature.DefaultMode = NodeToText(node.SelectSingleNode("temp/@mode_default"));
            this.Temperature.DefaultSetPoint = NodeToInt(node.SelectSingleNode("temp/@setpoint_default"));

            ProcessDaysString();
        }

        /// <summary>
        /// Returns a single scene element as a string with no XML declaration. The element and
        /// attribute names mirror the paths FromXml reads, so the output can be parsed back.
        /// </summary>
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter xw = XmlWriter.Create(sb, settings))
            {
                xw.WriteStartElement( "scene" );
                xw.WriteAttributeString("id",Id.ToString());
                xw.WriteAttributeString("roomid", RoomId.ToString());
                
                xw.WriteStartElement("wakeuptime_default");
                xw.WriteAttributeString("hour", DefaultWakeupHour.ToString());
                xw.WriteAttributeString("min", DefaultWakeupMinutes.ToString());
                if (showDays)
                {
                    // Rebuilds the days text from the current flags so that flag changes made
                    // after loading are written out. With all seven set, the attribute is "all".
                    BuildDaysString();
                    xw.WriteAttributeString("days_default", m_daysString);
                }
                xw.WriteEndElement();

                xw.WriteStartElement("goodnighttime_default");
                xw.WriteAttributeString("min", DefaultGoodNightMinutes.ToString());
                xw.WriteEndElement();
            
                // light node
                xw.WriteStartElement("lights");
                xw.WriteAttributeString("visible", this.Lights.Visible ? "1" : "0");
                xw.WriteAttributeString("enabled_default", this.Lights.DefaultEnabled ? "1" : "0");
                xw.WriteAttributeString("lightid_default", this.Lights.DefaultLightId.ToString());
                xw.WriteAttributeString("ramprate_default", this.Lights.DefaultRampRate.ToString());
                xw.WriteEndElement();

                // media node
                xw.WriteStartElement("media");
                xw.WriteAttributeString("visible", this.Media.Visible ? "1" : "0");
                xw.WriteAttributeString("enabled_default", this.Media.DefaultEnabled ? "1" : "0");
                xw.WriteAttributeString("mediaid_default", this.Media.DefaultMediaId.ToString());
                xw.WriteAttributeString("sourceid_default", this.Media.DefaultSourceID.ToString());
                // Unlike the other booleans, which are written as "1" or "0", this one is written
                // with bool.ToString.
                xw.WriteAttributeString("tvonly", this.Media.tvOnly.ToString());
                xw.WriteAttributeString("type_default", this.Media.DefaultMediaType);
                xw.WriteEndElement();

                // blinds node
                xw.WriteStartElement("blinds");
                xw.WriteAttributeString("visible", this.Blinds.Visible ? "1" : "0");
                xw.WriteAttributeString("enabled_default", this.Blinds.DefaultEnabled ? "1" : "0");
                xw.WriteAttributeString("blindid_default", this.Blinds.DefaultBlindId.ToString());
                xw.WriteEndElement();
                
                // This assignment changes the object, not just the output. Writing a scene while
                // showComfort is false clears Temperature.Visible for good.
                this.Temperature.Visible = this.showComfort && this.Temperature.Visible;
                // temp node
                xw.WriteStartElement("temp");
                xw.WriteAttributeString("visible", this.Temperature.Visible ? "1" : "0");
                xw.WriteAttributeString("enabled_default", this.Temperature.DefaultEnabled ? "1" : "0");
                xw.WriteAttributeString("mode_default", this.Temperature.DefaultMode);
                xw.WriteAttributeString("setpoint_default", this.Temperature.DefaultSetPoint.ToString());
                xw.WriteEndElement();

                xw.WriteEndElement();
            }

            return sb.ToString();
        }
        #endregion

        #region Private Methods
        void ClearDays() 
        {
            Sunday = false;
            Monday = false;
            Tuesday = false;
            Wednesday = false;
            Thursday = false;
            Friday = false;
            Saturday = false;
        }

        /// <summary>
        /// Tokens are split on commas and compared lowercased with the three-letter constants, with
        /// no trimming, so " mon" matches nothing and is ignored like any unknown token. For
        /// "mon,fri", only Monday and Friday end up true. An empty string gives one empty token, so
        /// every day stays false.
        /// </summary>
        void ProcessDaysString()
        {
            m_daysString.Trim();
            ClearDays();
            showDays = true;
            // The token "all", in any letter case, sets all seven days and returns at once, so any
            // tokens after it are not examined.
            foreach (string day in m_daysString.Split(m_daySeparator)) {
                if (string.Compare(day, "all" , StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Sunday = true;
                    Monday = true;
                    Tuesday = true;
                    Wednesday = true;
                    Thursday = true;
                    Friday = true;
                    Saturday = true;
                    Sunday = true;
                    return;
                }
                switch (day.ToLower())
                {
                case m_strSunday: Sunday = true; break;
                case m_strMonday: Monday = true; break;
                case m_strTuesday: Tuesday = true; break;
                case m_strWednesday: Wednesday = true; break;
                case m_strThursday: Thursday = true; break;
                case m_strFriday: Friday = true; break;
                case m_strSaturday: Saturday = true; break;
                }
            }
        }

        /// <summary>
        /// Writes enabled days in Sunday-to-Saturday order, each followed by a comma. For example,
        /// Monday and Friday give "mon,fri," and the trailing comma is then removed, giving
        /// "mon,fri". No days enabled gives an empty string.
        /// </summary>
        void BuildDaysString()
        {
            StringBuilder strTmp = new StringBuilder("", 32);              

            // With every day set, the single token "all" is used instead of listing all seven.
            // ProcessDaysString reads that token back as all days.
            if ( Sunday && Monday && Tuesday && Wednesday && Thursday && Friday && Saturday)
            {
                strTmp.Append("all");

            }else{
                
                // Sunday
                if ( Sunday )
                {
                    strTmp.Append(m_strSunday);
                    strTmp.Append(m_daySeparator);
                }

                // Monday
                if ( Monday )
                {
                    strTmp.Append(m_strMonday);
                    strTmp.Append(m_daySeparator);
                } 
            
                // Tuesday
                if ( Tuesday )
                {
                    strTmp.Append(m_strTuesday);
                    strTmp.Append(m_daySeparator);
                } 

                // Wednesday
                if ( Wednesday )
                {
                    strTmp.Append(m_strWednesday);
                    strTmp.Append(m_daySeparator);
                } 

                // Thursday
                if ( Thursday )
                {
                    strTmp.Append(m_strThursday);
                    strTmp.Append(m_daySeparator);
                }

                // Friday
                if ( Friday )
                {
                    strTmp.Append(m_strFriday);
                    strTmp.Append(m_daySeparator);
                }

                // Saturday
                if ( Saturday )
                {
                    strTmp.Append(m_strSaturday);
                    strTmp.Append(m_daySeparator);
                }

                // The check keeps Remove from running on an empty builder when no day is set.
                if (strTmp.Length > 0)
                {
                        strTmp.Remove(strTmp.Length - 1, 1);
                }
            }
        
            m_daysString = strTmp.ToString();
        }

        static string NodeToText(XmlNode node)
        {
            return NodeToText( node, "" );
        }

        /// <summary>
        /// A missing node, such as an absent attribute from SelectSingleNode, yields the default.
        /// Otherwise the node's value is returned with surrounding whitespace trimmed.
        /// </summary>
        static string NodeToText(XmlNode node, string defaultValue)
        {
            string nodeValue = defaultValue;
            if (node != null)
            {
                nodeValue = node.Value.Trim();
            }
            return nodeValue;
        }
        static bool NodeToBool(XmlNode node)
        {
            return NodeToBool(node, false);
        }

        /// <summary>
        /// Integer text gives true only when it is non-zero; "0" leaves the default in place.
        /// "true" and "false" are matched ignoring case. Any other text, or an absent node, also
        /// returns the default. For example, "1" gives true, "FALSE" gives false, and "yes" gives
        /// defaultValue.
        /// </summary>
        static bool NodeToBool(XmlNode node, bool defaultValue)
        {
            bool returnValue = defaultValue;
            string strValue = NodeToText(node);
            int nTest;
            if (int.TryParse(strValue, out nTest))
            {
                if (nTest != 0)
                {
                    returnValue = true;
                }
            }
            else if (string.Compare(strValue, "true", true) == 0)
            {
                returnValue = true;
            }
            else if (string.Compare(strValue, "false", true) == 0)
            {
                returnValue = false;
            }

            return returnValue;
        }

        static int NodeToInt(XmlNode node)
        {
            return NodeToInt( node, 0 );
        }

        /// <summary>
        /// The value TryParse stores is what gets returned. That value is 0 whenever the text fails
        /// to parse, including the empty text that an absent node produces.
        /// </summary>
        static int NodeToInt(XmlNode node, int defaultValue)
        {
            int returnValue = defaultValue;
            string strValue = NodeToText(node);

            int.TryParse(strValue, out returnValue);

            return returnValue;
        }
        #endregion

        #region Constants
        /// <summary>
        /// These lowercase three-letter tokens are the days_default vocabulary. ProcessDaysString
        /// and BuildDaysString both use them, so changing one changes both reading and writing.
        /// </summary>
        const string m_strSunday = "sun";
        const string m_strMonday = "mon";
        const string m_strTuesday = "tue";
        const string m_strWednesday = "wed";
        const string m_strThursday = "thu";
        const string m_strFriday = "fri";
        const string m_strSaturday = "sat";
        const char m_daySeparator = ',';
        #endregion

        #region Private Members
        int m_id;
        int m_roomId;
        /// <summary>
        /// These construction defaults give a 6:30 wake-up and a 15-minute good-night time. They
        /// last only until FromXml or Modify overwrites them.
        /// </summary>
        int m_DefaultWakeupHour = 6;
        int m_DefaultWakeupMinutes = 30;
        int m_defaultGoodNightMinutes = 15;
        /// <summary>
        /// This is the serialized form of the day flags. It is kept in step with them only at
        /// FromXml, Modify and ToXml.
        /// </summary>
        string m_daysString = "";
        bool m_sunday;
        bool m_monday;
        bool m_tuesday;
        bool m_wednesday;
        bool m_thursday;
        bool m_friday;
        bool m_saturday;
        /// <summary>
        /// Backs showComfort. It is false by default, so temperature is hidden on the first ToXml
        /// unless comfort has been switched on.
        /// </summary>
        bool m_showComfort;
        /// <summary>
        /// The section objects are created once per scene and never replaced. Callers that hold a
        /// reference to them see later loads and copies.
        /// </summary>
        readonly Lights m_lights = new Lights();
        readonly Blinds m_blinds = new Blinds();
        readonly Media m_media = new Media();
        readonly Temperature m_temperature = new Temperature();
        #endregion
    }
    #endregion
}
