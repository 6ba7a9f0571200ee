/*
 * Bridges a designer host and the device. Requests go out as DriverCommand XML through
 * DataToDriver, and replies come back as XML into OnDataFromDriver. That method copies status
 * fields into Driver properties and per-output audio levels into one of two OutputConnection
 * objects. The mode and network property setters raise OnModeChanged with the current mode, so a
 * listener such as PropertiesControl refreshes whenever any of those status fields is assigned.
 * UpdateDisplay is raised once at the end of every reply that parses cleanly. Each overridden
 * Control property builds a fresh editing panel bound to this driver.
 */
using Quasario.Common.Driver;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using Quasario.Designer.Interfaces;

namespace dranetec
{
   /// <summary>
   /// Raised with the current mode whenever the mode or any network status property is assigned,
   /// not only when the mode actually changes.
   /// </summary>
   public delegate void EventModeChanged(Mode mode);
   /// <summary>
   /// Carries no arguments, so handlers must read the driver's properties to see what changed.
   /// </summary>
   public delegate void EventHandlerDisplayUpdate();

   public enum Mode
   {
      Normal,
      LocalAmp
   }

   public class Driver : ProxyProtocolBase
   {
      /// <summary>
      /// Each string equals the name of the matching Command member, e.g. VolumeCommand_RampUpStart
      /// is "START_VOL_UP", the name of Command.START_VOL_UP = 1.
      /// </summary>
      public const string VolumeCommand_RampUpStart = "START_VOL_UP";
      public const string VolumeCommand_RampUpStop = "STOP_VOL_UP";
      public const string VolumeCommand_RampDownStart = "START_VOL_DOWN";
      public const string VolumeCommand_RampDownStop = "STOP_VOL_DOWN";
      public const string VolumeCommand_PulseUp = "PULSE_VOL_UP";
      public const string VolumeCommand_PulseDown = "PULSE_VOL_DOWN";
      public const string VolumeCommand_SetLevel = "SET_VOLUME_LEVEL";
      public const string VolumeCommand_MuteToggle = "MUTE_TOGGLE";
      public const string VolumeCommand_MuteOff = "MUTE_OFF";
      public const string VolumeCommand_MuteOn = "MUTE_ON";

      public const string c_OutputParamString = "OUTPUT";
      public const string c_LevelParamString = "LEVEL";

      /// <summary>
      /// Passed as the AudioBinding of the two outputs below. The speaker output is created with
      /// treble, bass and balance, and the stereo output without them.
      /// </summary>
      const int c_SPEAKER_OUT = 4000;
      const int c_STEREO_OUT = 4001;
      /// <summary>
      /// Both connections live as long as the driver and are updated in place by OnDataFromDriver,
      /// so references handed out by SpeakerConnection and StereoConnection always show the latest
      /// values.
      /// </summary>
      OutputConnection m_SpeakerConnection = new OutputConnection("Speakers", c_SPEAKER_OUT, true);
      OutputConnection m_StereoConnection = new OutputConnection("Stereo", c_STEREO_OUT, false);
      public event EventModeChanged OnModeChanged;
      public event EventHandlerDisplayUpdate UpdateDisplay;

      public Driver()
         : base("100053", "dranetec")
      {

      }

      /// <summary>
      /// Nothing is returned here; driver state only changes when the device's XML reply is passed
      /// to OnDataFromDriver.
      /// </summary>
      public void GetProperties()
      {
         DriverCommand dc = new DriverCommand("GET_PROPERTIES");
         this.DataToDriver(dc.Data);
      }

      #region Drive Control
      /// <summary>
      /// Each read creates a new control, so every caller gets its own instance.
      /// </summary>
      public override Control CommandsControl
      {
         get
         {
            return new CommandsControl(this);
         }
      }

      /// <summary>
      /// Uses the same control type as LoopsControl; the CodeItemType argument selects whether it
      /// edits conditionals or loops.
      /// </summary>
      public override Control ConditionalsControl
      {
         get
         {
            return new ConditionalsControl(this, CodeItemType.Conditional);
         }
      }

      public override Control LoopsControl
      {
         get
         {
            return new ConditionalsControl(this, CodeItemType.Loop);
         }
      }
      #endregion

      #region Input/Output Channel Controls
      public void GetOutputVolumes()
      {
         DriverCommand dc = new DriverCommand("GET_VOLUME_LEVELS");
         this.DataToDriver(dc.Data);
      }
      #endregion

      /// <summary>
      /// Parses one XML message. LoadXml throws on malformed input, and int.Parse and bool.Parse
      /// below throw on bad values. An exception keeps any assignments already made and skips
      /// UpdateDisplay.
      /// </summary>
      public override void OnDataFromDriver(string xml)
      {
         XmlDocument doc = new XmlDocument();

         doc.LoadXml(xml);
         // The // path matches a CurrentStatus element at any depth, and only the first match is
         // used.
         XmlNode currentStatus = doc.SelectSingleNode("//CurrentStatus");
         if (currentStatus != null)
         {
            XmlNode modeNode = currentStatus.SelectSingleNode("mode");
            if (modeNode != null)
            {
               // This is an exact, case-sensitive match: any other text, e.g. "Normal", leaves the
               // mode unchanged and raises no event.
               if (modeNode.InnerXml == "normal")
               {
                  this.SpeakerPointMode = Mode.Normal;
               }
               else if (modeNode.InnerXml == "local")
               {
                  this.SpeakerPointMode = Mode.LocalAmp;
               }
            }

            XmlNode aaOverrideNode = currentStatus.SelectSingleNode("ADVANCED_AUDIO_OVERRIDE");
            if (aaOverrideNode != null)
            {
               // Written to the field, not the aaOverride property, so a value reported by the
               // device is not sent back as an ADVANCED_AUDIO_OVERRIDE command and raises no
               // event. Only the exact text "True" counts as on; "true" reads as off.
               m_aaOverride = (aaOverrideNode.InnerXml == "True");
            }

            // Each node found below goes through a property setter that raises OnModeChanged. A
            // status message carrying mode and all six network nodes therefore raises it seven
            // times.
            XmlNode HostNameNode = currentStatus.SelectSingleNode("HostName");
            if (HostNameNode != null)
            {
               this.HostName = HostNameNode.InnerXml;
            }

            XmlNode DHCPOnNode = currentStatus.SelectSingleNode("DHCP_On");
            if (DHCPOnNode != null)
            {
               this.DHCPOn = (DHCPOnNode.InnerXml == "True");
            }

            XmlNode IPAddressNode = currentStatus.SelectSingleNode("IPAddress");
            if (IPAddressNode != null)
            {
               this.CurrentIPAddress = IPAddressNode.InnerXml;
            }

            XmlNode NetmaskNode = currentStatus.SelectSingleNode("Netmask");
            if (NetmaskNode != null)
            {
               this.CurrentNetmask = NetmaskNode.InnerXml;
            }

            XmlNode GatewayNode = currentStatus.SelectSingleNode("Gateway");
            if (GatewayNode != null)
            {
               this.CurrentGateway = GatewayNode.InnerXml;
            }

            XmlNode DNSIPNode = currentStatus.SelectSingleNode("DNSIP");
            if (DNSIPNode != null)
            {
               this.CurrentDNSIP = DNSIPNode.InnerXml;
            }

         }

         // One message updates at most one output: when SpeakerSettings is present, StereoSettings
         // is never looked at.
         OutputConnection connection = null;
         currentStatus = doc.SelectSingleNode("//SpeakerSettings");
         if (currentStatus != null)
         {
            connection = this.SpeakerConnection;
         }
         else
         {
            currentStatus = doc.SelectSingleNode("//StereoSettings");
            if (currentStatus != null)
            {
               connection = this.StereoConnection;
            }
         }

         if (currentStatus != null)
         {
            // Walks only direct children. Element names not listed in the switch fall to default
            // and are ignored.
            for (XmlNode currentInfoNode = currentStatus.FirstChild; currentInfoNode != null; currentInfoNode = currentInfoNode.NextSibling)
            {
               string nodeName = currentInfoNode.LocalName;
               string nodeValue = currentInfoNode.InnerXml;
               switch (nodeName)
               {
                  case "Volume":
                     // The setter clamps to 0..100, so "150" is stored as 100 and "-5" as 0.
                     connection.Volume = int.Parse(nodeValue);
                     break;
                  case "MuteState":
                     // bool.Parse accepts "True" or "False" in any letter case and throws on
                     // anything else.
                     connection.IsMuted = bool.Parse(nodeValue);
                     break;
                  case "TrebleLevel":
                     // Stored for either output; HasTrebleBassBalance is not checked here.
                     connection.Treble = int.Parse(nodeValue);
                     break;
                  case "BassLevel":
                     connection.Bass = int.Parse(nodeValue);
                     break;
                  case "BalanceLevel":
                     connection.Balance = int.Parse(nodeValue);
                     break;
                  default:
                     break;
               }
            }
         }


         //provide pass through event for display updates.  This lets external hosts see
         //changes in driver state
         if (this.UpdateDisplay != null)
            this.UpdateDisplay();
      }

      #region Standard Driver Controls
      public override Control PropertiesControl
      {
         get
         {
            return new PropertiesControl(this);
         }
      }

      public override Control IdentifyControl
      {
         get
         {
            // Loads the embedded animation into a new Image on every read of this property.
            Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("dranetec.res.speakerpoint_ani.gif"));
            string label = "Press the button on the front of the Speaker Point, or type the network address below.";
            return new Quasario.Common.Driver.IdentifyControl(image, label);
         }
      }

      public override Control ControlControl
      {
         get
         {
            return new ControlControl(this);
         }
      }
      #endregion

      Mode m_mode;
      /// <summary>
      /// The setter raises OnModeChanged even when the new value equals the old one.
      /// </summary>
      public Mode SpeakerPointMode
      {
         get { return m_mode; }
         set
         {
            m_mode = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      bool m_aaOverride;
      /// <summary>
      /// Unlike the status properties, this setter acts only on a real change: it sends
      /// ADVANCED_AUDIO_OVERRIDE with ENABLED "1" or "0" and raises no event. Because an equal
      /// value is ignored, PropertiesControl can copy the value into its checkbox without causing a
      /// resend.
      /// </summary>
      public bool aaOverride
      {
         get { return m_aaOverride; }
         set
         {
            if (m_aaOverride != value)
            {
               m_aaOverride = value;

               //send the command to the device
               DriverCommand dc = new DriverCommand("ADVANCED_AUDIO_OVERRIDE");
               dc.AddStaticParameter("ENABLED", "STRING", m_aaOverride ? "1" : "0");
               DataToDriver(dc.Data);
            }
         }
      }

      string m_HostName;
      /// <summary>
      /// This property and the network properties below all raise OnModeChanged with the unchanged
      /// mode. That is how PropertiesControl learns that a status field was refreshed.
      /// </summary>
      public string HostName
      {
         get { return m_HostName; }
         set
         {
            m_HostName = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      bool m_DCHPOn;
      public bool DHCPOn
      {
         get { return m_DCHPOn; }
         set
         {
            m_DCHPOn = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      string m_CurrentIPAddress;
      public string CurrentIPAddress
      {
         get { return m_CurrentIPAddress; }
         set
         {
            m_CurrentIPAddress = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      string m_CurrentNetmask;
      public string CurrentNetmask
      {
         get { return m_CurrentNetmask; }
         set
         {
            m_CurrentNetmask = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      string m_CurrentGateway;
      public string CurrentGateway
      {
         get { return m_CurrentGateway; }
         set
         {
            m_CurrentGateway = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      string m_CurrentDNSIP;
      public string CurrentDNSIP
      {
         get { return m_CurrentDNSIP; }
         set
         {
            m_CurrentDNSIP = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      bool m_WirelessNetworkEnabled;
      /// <summary>
      /// OnDataFromDriver never sets this property; it changes only when a caller assigns it
      /// directly.
      /// </summary>
      public bool WirelessNetworkEnabled
      {
         get { return m_WirelessNetworkEnabled; }
         set
         {
            m_WirelessNetworkEnabled = value;
            if (OnModeChanged != null)
            {
               OnModeChanged(m_mode);
            }
         }
      }

      /// <summary>
      /// Returns the same instance on every read.
      /// </summary>
      public OutputConnection SpeakerConnection
      {
         get { return m_SpeakerConnection; }
      }
      public OutputConnection StereoConnection
      {
         get { return m_StereoConnection; }
      }
   }

   /// <summary>
   /// Holds the last known audio state of one output. Each level is kept within 0..100; treble,
   /// bass and balance start at 50 and volume at 0. Setters only store values and send nothing to
   /// the device.
   /// </summary>
   public class OutputConnection
   {
      const int c_DefaultVolume = 0;
      const int c_MaxVolume = 100;
      const int c_MinVolume = 0;

      const int c_DefaultTreble = 50;
      const int c_MaxTreble = 100;
      const int c_MinTreble = 0;

      const int c_DefaultBass = 50;
      const int c_MaxBass = 100;
      const int c_MinBass = 0;

      const int c_DefaultBalance = 50;
      const int c_MaxBalance = 100;
      const int c_MinBalance = 0;

      string m_Name;
      bool m_IsMuted;
      bool m_LoudnessOn;
      int m_Volume;
      int m_AudioBinding;

      /// <summary>
      /// Set once in the constructor: Driver creates the speaker output with true and the stereo
      /// output with false.
      /// </summary>
      bool m_HasTrebleBassBalance;
      int m_Treble = c_DefaultTreble;
      int m_Bass = c_DefaultBass;
      int m_Balance = c_DefaultBalance;

      public OutputConnection(string Name, int AudioBinding, bool HasTreBasBal)
      {
         this.m_Name = Name;
         this.m_AudioBinding = AudioBinding;
         this.m_HasTrebleBassBalance = HasTreBasBal;
      }

      public string Name
      {
         get { return m_Name; }
      }
      public int AudioBinding
      {
         get { return m_AudioBinding; }
      }

      public bool HasTrebleBassBalance
      {
         get
         {
            return this.m_HasTrebleBassBalance;
         }
      }
      public bool IsMuted
      {
         get { return m_IsMuted; }
         set { m_IsMuted = value; }
      }
      public bool LoudnessOn
      {
         get { return m_LoudnessOn; }
         set { m_LoudnessOn = value; }
      }
      /// <summary>
      /// Out-of-range input is clamped rather than rejected, e.g. 120 becomes 100 and -3 becomes 0.
      /// </summary>
      public int Volume
      {
         get { return m_Volume; }
         set
         {
            int temp = value;
            if (temp > c_MaxVolume)
            {
               temp = c_MaxVolume;
            }
            if (temp < c_MinVolume)
            {
               temp = c_MinVolume;
            }
            if (this.m_Volume != temp)
            {
               this.m_Volume = temp;
            }
         }
      }

      /// <summary>
      /// Uses the same clamping as Volume, with bounds 0..100 and a starting value of 50; Bass and
      /// Balance follow the same pattern.
      /// </summary>
      public int Treble
      {
         get { return m_Treble; }
         set
         {
            int temp = value;
            if (temp > c_MaxTreble)
            {
               temp = c_MaxTreble;
            }
            if (temp < c_MinTreble)
            {
               temp = c_MinTreble;
            }
            if (this.m_Treble != temp)
            {
               this.m_Treble = temp;
            }
         }
      }
      public int Bass
      {
         get { return m_Bass; }
         set
         {
            int temp = value;
            if (temp > c_MaxBass)
            {
               temp = c_MaxBass;
            }
            if (temp < c_MinBass)
            {
               temp = c_MinBass;
            }
            if (this.m_Bass != temp)
            {
               this.m_Bass = temp;
            }
         }
      }
      public int Balance
      {
         get { return m_Balance; }
         set
         {
            int temp = value;
            if (temp > c_MaxBalance)
            {
               temp = c_MaxBalance;
            }
            if (temp < c_MinBalance)
            {
               temp = c_MinBalance;
            }
            if (this.m_Balance != temp)
            {
               this.m_Balance = temp;
            }
         }
      }

      /// <summary>
      /// List controls display an item by its ToString, so the output appears under its name.
      /// </summary>
      public override string ToString()
      {
         return Name;
      }
   }
}
