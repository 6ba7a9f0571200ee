/*
 * Edits the settings of a light-group driver from a client application and mirrors them locally.
 * Each property setter changes its field and sends one command through DataToDriver, but only when
 * the value actually changes. OnDataFromDriver parses the driver's XML reply into the same fields
 * and the member list, then raises PropertiesChanged so a bound view can refresh. The enum values
 * travel as integers, so their declaration order is part of the wire format.
 */
using Quasario.Client;
using Quasario.Common.Driver;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace load_group
{
    /// <summary>
    /// Declaration order fixes the integers sent and parsed: ANY_ON is 0, ALL_ON is 1 and
    /// SPECIFIC_ON is 2.
    /// </summary>
    public enum OnWhen {
        ANY_ON,
        ALL_ON,
        SPECIFIC_ON
    };

    /// <summary>
    /// Sent and parsed by position: LOWEST_LOAD is 0, HIGHEST_LOAD is 1 and SPECIFIC_LOAD is 2.
    /// </summary>
    public enum ReportAs {
        LOWEST_LOAD,
        HIGHEST_LOAD,
        SPECIFIC_LOAD
    };

    public delegate void PropertiesDelegate();

    public class Driver : ProtocolBase
    {
        /// <summary>
        /// Holds the group's member devices as resolved by OnDataFromDriver, or the proxies a view
        /// last checked; a view may replace the list outright.
        /// </summary>
        public ArrayList members;
        private OnWhen onWhen;
        private ReportAs reportAs;
        private bool keepSync;
        private int specificLoadID;

        public event PropertiesDelegate PropertiesChanged;

        /// <summary>
        /// Passes fixed identifier strings to ProtocolBase; members starts empty and stays empty
        /// until a reply contains a members element.
        /// </summary>
        public Driver() : base("58cceeee-40b1-447d-ab5e-db1795b2659c", "load_group", "light_v2")
        {
            this.members = new ArrayList();
        }

        /// <summary>
        /// Sends the request only; the answer comes back later through OnDataFromDriver, which
        /// updates the fields and raises PropertiesChanged.
        /// </summary>
        public void GetProperties()
        {
            var cmd = new DriverCommand("GET_PROPERTIES");
            DataToDriver(cmd.Data);
        }

        public bool isDimmer
        {
            get
            {
                // True whenever the reported capability text is anything other than exactly
                // "False".
                return GetCapability("dimmer", "False") != "False";
            }

        }

        public bool KeepInSync
        {
            get { return this.keepSync; }
            set
            {
                // The change check means that assigning the current value sends nothing, which
                // lets views write back values they just displayed.
                if (this.keepSync != value)
                {
                    this.keepSync = value;
                    var cmd = new DriverCommand( "SET_KEEP_SYNC" );
                    cmd.AddStaticParameter( "KEEP_SYNC", this.keepSync.ToString() );
                    this.DataToDriver( cmd.Data );
                }
            }
        }

        public OnWhen GroupOnWhen
        {
            get { return this.onWhen; }
            set
            {
                if (this.onWhen != value)
                {
                    this.onWhen = value;
                    var cmd = new DriverCommand( "SET_ON_WHEN" );
                    // The enum goes out as its integer, so choosing SPECIFIC_ON sends ON_WHEN as
                    // 2.
                    cmd.AddStaticParameter( "ON_WHEN", (int) this.onWhen );
                    this.DataToDriver( cmd.Data );
                }
            }
        }

        public ReportAs ReportGroupLoad
        {
            get { return this.reportAs; }
            set
            {
                if ( this.reportAs != value)
                {
                    this.reportAs = value;
                    var cmd = new DriverCommand( "SET_REPORT_AS" );
                    cmd.AddStaticParameter( "REPORT_AS", (int)this.reportAs );
                    this.DataToDriver( cmd.Data );
                }
            }
        }

        public int TrackSpecificLoad
        {
            get { return this.specificLoadID; }
            set
            {
                if (this.specificLoadID != value)
                {
                    this.specificLoadID = value;
                    var cmd = new DriverCommand( "SET_SPECIFIC_LOAD" );
                    cmd.AddStaticParameter( "ID", this.specificLoadID );
                    this.DataToDriver( cmd.Data );
                }
            }
        }

        /// <summary>
        /// Writes the fields directly rather than through the setters, so applying a reply sends no
        /// commands back. Each element is optional and keeps the old value when absent. For
        /// example, an ON_WHEN text of "1" becomes ALL_ON. Any parse failure stops the remaining
        /// steps, is logged, and skips PropertiesChanged, while any fields already assigned keep
        /// their new values.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode when = doc.SelectSingleNode("//ON_WHEN");
                if (when != null)
                    this.onWhen = (OnWhen)int.Parse(when.InnerText);

                XmlNode sync = doc.SelectSingleNode("//KEEP_SYNC");
                if (sync != null)
                    this.keepSync = bool.Parse(sync.InnerText);

                XmlNode reportLevelNode = doc.SelectSingleNode("//REPORT_AS");
                if (reportLevelNode != null)
                    this.reportAs = (ReportAs) int.Parse(reportLevelNode.InnerText);

                XmlNode specificLoad = doc.SelectSingleNode("//SPECIFIC_LOAD");
                if (specificLoad != null)
                    this.specificLoadID = int.Parse(specificLoad.InnerText);

                XmlNode membersNode = doc.SelectSingleNode("//members");
                if (membersNode != null)
                {
                    // A members element replaces the whole list. An id that does not resolve to a
                    // Device adds a null entry.
                    this.members.Clear();
                    foreach (XmlNode light in membersNode.SelectNodes("light"))
                    {
                        int id = int.Parse(light.InnerText);
                        Device dev = C4System.Instance.ItemManager.ItemFromID(id) as Device;
                        this.members.Add(dev);
                    }
                }

                if (this.PropertiesChanged != null)
                    this.PropertiesChanged();
            }
            catch (Exception ex)
            {
                log.Error("Error parsing xml from driver ", ex);
            }
        }

        /// <summary>
        /// Builds a new control on every access; each one subscribes to PropertiesChanged until it
        /// is disposed.
        /// </summary>
        public override Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }
    }
}
