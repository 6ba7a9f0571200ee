using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Quasario.Designer.Interfaces
{
   public enum DriverFormType
   {
      NewDriverWizard = 0,
      EditDriverWizard,
      // The names the generic A/V driver (178 avgen) asks by for its add and edit wizards.
      AddWizard = NewDriverWizard,
      EditWizard = EditDriverWizard
   }

   /// <summary>
   /// Icon is 0. The order sets the stored numbers, so add new members only at the end.
   /// </summary>
   public enum DriverControlType
   {
      Icon = 0,
      Properties,
      Control,
      Events,
      Commands,
      Conditionals,
      Loops,
      Network,
      AgentView,
      AgentNavigation,
      Identify,
      Media,
      Connections,
      // An agent's settings page (the driver update agent's schedule: 158 ManageDriversForm).
      Configuration,
      // The generic Lua driver's advanced page (135 luagen).
      Advanced,
      // A menu agent's form (IMenuAgent.MenuForm; 163 galroto).
      Menu,
      // A tab agent's tab (ITabAgent.CreateTabControl; 033 cylazo).
      Tab,
      // The designer controls a room lets the designer add (164 roomdevice HasControl).
      COLLAPSIBLE,
      BUTTON,
      LIST,
      LABEL,
      TEXTBOX,
      // The names the agents ask for their two pages by.
      View = AgentView,
      Navigation = AgentNavigation,
      // The names the advanced lighting agent (137 jalsalia) gives its pages: the scene list it edits
      // scenes in, the scene view (members, levels, keypad colours), its Events page, and its If and
      // While pages.
      Edit = AgentNavigation,
      Color = AgentView,
      Programming = Events,
      Conditionals_Comparison = Conditionals,
      Conditionals_Action = Loops,
      // The names the UI configuration agent (073 daltavan) gives its pages: its wallpaper view, its
      // preference page (offered, never made), image list and menu (neither offered).
      ControlPictureBox = AgentView,
      ControlThreeDotsPreference = Configuration,
      ControlImageList = LIST,
      ControlMenu = Menu,
      // The names the media scenes agent (199 fenbenex) gives its pages; its group conditionals are
      // its While page.
      NAVIGATION = AgentNavigation,
      VIEW = AgentView,
      COMMANDS = Commands,
      EVENTS = Events,
      CONDITIONALS = Conditionals,
      GROUP_CONDITIONALS = Loops,
      // The names the generic A/V driver (178 avgen) gives its two pages: its properties (the
      // up/down swap and the programmable buttons) and its commands.
      On = Properties,
      GPIO = Commands
   }

   /// <summary>
   /// The Ex delegate returns the device reply, while the plain one sends and does not wait.
   /// </summary>
   public delegate void SendToDeviceEventHandler(string data);
   public delegate string SendToDeviceExEventHandler(string data);
   public delegate void DataFromDeviceEventHandler(string data);
   /// <summary>
   /// Returns an untyped ArrayList, so callers must cast each item.
   /// </summary>
   public delegate System.Collections.ArrayList GetDevicesByTypeEventHandler(string type);
   public delegate List<IDriver> GetControllersEventHandler();
   public delegate string GetDirectorAddressEventHandler();
   public delegate Image LoadImageEventHandler(string reference);
   public delegate void SaveImageEventHandler(Image image, string reference);
   public delegate void MediaScanningProgressChangedEventHandler(int deviceId, int total, int current);

   /// <summary>
   /// The values are single bits, so they combine, for example CD | DVD = 5.
   /// </summary>
   [System.Flags]
   public enum MediaTypes
   {
       None = 0,
       CD = 1,
       AudioFiles = 2,
       DVD = 4,
       Broadcast = 8,
       DigitalVideo = 16,
       // The names the media view asks by: a store of music and movie files, of music files, a
       // tuner, and the files the Director scans on its schedule (music, movies).
       DigitalMedia = AudioFiles | DigitalVideo,
       JukeBox = AudioFiles,
       Azio = Broadcast,
       LocalFiles = AudioFiles,
       LocalSmartScan = DigitalVideo,
       // The music files a controller with a hard drive serves (quasariohc1000).
       AudioSample = AudioFiles,
       // The names a disc changer's wizard page (178 avgen) sets when it plays DVDs and CDs.
       Movie = DVD,
       Music = CD,
   }

   /// <summary>
   /// The core device driver contract covering messages, configuration XML, UI forms and controls,
   /// and media.
   /// </summary>
   public interface IDriver
   {
      event SendToDeviceEventHandler SendToDevice;
      event SendToDeviceExEventHandler SendToDeviceEx;
      event DataFromDeviceEventHandler DataFromDevice;
      event GetDevicesByTypeEventHandler GetDevicesByType;
      event GetControllersEventHandler GetControllers;
      event GetDirectorAddressEventHandler GetDirectorAddress;
      event LoadImageEventHandler LoadImage;
      event SaveImageEventHandler SaveImage;
      event MediaScanningProgressChangedEventHandler MediaScanningProgressChanged;

      string[] GetServiceType();

      string GetServiceTypeName();

      int MediaCount { get; }
      MediaTypes MediaTypes { get; }
      bool CanIdentifyMedia { get; }
      bool HideInMedia { get; }
      bool CanResizeCtrlCtrl { get; }
      /// <summary>
      /// The list holds the media indices to scan, and progress is reported through
      /// MediaScanningProgressChanged.
      /// </summary>
      void IdentifyMedia(ArrayList IndicesToScan);
      void StopIdentifyMedia();
      bool IsController { get; }
      bool IsControllerProxy { get; }
      void OnDataToUI(string xml);
      /// <summary>
      /// GetConfigData writes the XML that LoadConfigData later reads back, so the two must agree
      /// on its shape.
      /// </summary>
      void GetConfigData(XmlWriter writer);
      void LoadConfigData(XmlNode node);
      string Name { get; set; }
      string SmallImage { get; set; }
      string LargeImage { get; set; }
      int DeviceID { get; set; }

      string DriverID { get; }

      Form CreateForm(DriverFormType formType);

      /// <summary>
      /// Check this before CreateForm, for the same form type.
      /// </summary>
      bool HasForm(DriverFormType formType);

      Control CreateControl(DriverControlType controlType);

      void Initialize();

      bool HasControl(DriverControlType controlType);
      List<int> GetSharedConnections(int id);
      bool HasCapability(string key);
      string GetCapability(string Key);
      string ServiceType { get; set; }

      string ConfigDataFilePath { get; set; }
   }

   public interface IDriverProperties
   {
      string GetProperties();

      string[] GetDeviceTypes();

      void SetProperties(string properties);
   }

   public interface IBroadcastDriver
   {
      string BroadcastSearchType { get; }
      bool AudioOnlyDefault { get; }
   }

   /// <summary>
   /// Gives access to the colour and brightness abilities of a light.
   /// </summary>
   public interface ILightProxy
   {
      ILightProxyColor GetLightColor();
      ILightProxyBrightness GetLightBrightness();
      void GetSetup();
      void GetState();
   }

   public interface ILightProxyBrightness
   {
      bool Dimmer { get; }
      /// <summary>
      /// A minimum and maximum click rate, meant to be read as a range.
      /// </summary>
      int ClickRateMinimum { get; }
      int ClickRateMaximum { get; }
      // The brightness presets a scene agent lists (137 jalsalia); 044 lightv2 fills them.
      List<ILightProxyBrightnessPreset> Presets { get; }
   }

   public enum PresetOrigin
   {
      /// <summary>
      /// Starts at 1, so 0 is not a defined origin.
      /// </summary>
      DEVICE = 1,
      COLOR_AGENT = 2,
      // The names the light proxy pages (044 lightv2) use: no origin, the device's own presets,
      // and the presets made in the colour agent.
      Unknown = 0,
      FACTORY = DEVICE,
      DRIVER = DEVICE,
      CUSTOM = COLOR_AGENT,
      USER = COLOR_AGENT,
      Agent = COLOR_AGENT
   };

   public interface ILightProxyColor
   {
      bool Supported { get; }
      bool SupportsTemperature { get; }
      /// <summary>
      /// The temperature limits bound the CCT values that a preset may use.
      /// </summary>
      int TemperatureMin { get; }
      int TemperatureMax { get; }
      List<ILightProxyColorPreset> Presets { get; }
      int ColorRateBehavior { get; }
      int ColorRateMin { get; }
      int ColorRateMax { get; }
   }

   public interface ILightProxyColorPreset
   {
      string Name { get; }
      uint ID { get; }
      PresetOrigin Origin { get; }
      IC4Color Color { get; }
      int Rate { get; }
      bool ColorSetable { get; }
      bool RateSetable { get; }
      int ButtonLinkBindingId { get; }
      string ActiveText { get; }
      System.Drawing.Color ActiveColor { get; }
      string InactiveText { get; }
      System.Drawing.Color InactiveColor { get; }
   }
}
