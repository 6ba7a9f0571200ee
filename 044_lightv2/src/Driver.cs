/*
 * Connects a light device driver to the designer by turning the driver's XML messages into updates
 * on four helper objects: brightness, color, apply-to properties and buttons. The constructor
 * builds those helpers, each given this driver, and then binds each incoming message name to a
 * handler, either here or on a helper. The setup, state and dynamic-capability messages arrive as
 * one bulk node; they are split here into their child elements, and each child goes to the
 * matching helper method. Commands request setup or state and route the reply back through
 * OnDataFromDriver. The capability checks read boolean capabilities from the base class and decide
 * which designer controls are shown.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

#endregion

namespace light_v2
{
    /// <summary>
    /// Driver class: responsible for driver actions, Proxy behaviors and handling incoming XML from the driver
    /// To use: inherit from DriverBase and configure proxy behaviors in the class constructor.
    /// </summary>
    public partial class
        Driver : DriverBase, IDriverProperties, ILightProxy
    {
        #region Event Handlers

        /// <summary>
        /// Forwards changes to a driver's dynamic capabilities to the Quasario software.
        /// </summary>
        public event CapabilitiesChangedEvent CapabilitiesEvent;

        /// <summary>
        /// Event signaled when the online state of this device changes.
        /// </summary>
        public event OnlineChangedEvent OnlineEvent;

        #endregion

        #region Property Public

        /// <summary>
        /// Created once in the constructor with this driver as its owner; handlers registered there
        /// stay bound to this same instance.
        /// </summary>
        public LightColor LightColor { get; private set; }

        public LightBrightness LightBrightness { get; private set; }

        public ApplyTo ApplyTo { get; private set; }

        public Buttons Buttons { get; private set; }

        /// <summary>
        /// Changed only by OnDriverData_OnlineChanged, which also raises OnlineEvent, so readers
        /// and subscribers always see the same value.
        /// </summary>
        public bool Online { get; private set; }

        #endregion

        #region Constructors

        public Driver() : base(
            "ebda6dc2-1240-46af-8b20-b0635f7e4ba6",
            "light_v2",
            "light_v2"
        )
        {
            // Runs before the helpers exist, so it must not depend on LightColor, ApplyTo, Buttons
            // or LightBrightness.
            AddCommandsConditionalsAndEvents();

            // The helpers must be assigned before the RegisterDeviceXMLHandler calls below. A
            // method group such as LightBrightness.OnDriverData_MinOnLevel binds to whatever
            // instance the property holds at that moment, so replacing a helper later would leave
            // the handlers pointing at the old object.
            LightColor = new LightColor(this);
            ApplyTo = new ApplyTo(this);
            Buttons = new Buttons(this);
            LightBrightness = new LightBrightness(this);

            // Each registration maps a message name to its handler. Several names (MIN_ON_LEVEL,
            // dimmer, CLICK_RATE_UP and others) are also handled inside the bulk setup message, so
            // a value can arrive either alone or as part of setup and still reach the same helper
            // method.
            RegisterDeviceXMLHandler("setup", OnDriverData_Setup);
            RegisterDeviceXMLHandler("DynamicCapabilities", OnDriverData_DynamicCapabilities);
            RegisterDeviceXMLHandler("state", OnDriverData_State);
            RegisterDeviceXMLHandler("MIN_ON_LEVEL", LightBrightness.OnDriverData_MinOnLevel);
            RegisterDeviceXMLHandler("MAX_ON_LEVEL", LightBrightness.OnDriverData_MaxOnLevel);
            RegisterDeviceXMLHandler("BUTTON_INFO", Buttons.OnDriverData_ButtonInfo);
            RegisterDeviceXMLHandler("COLD_START_LEVEL", LightBrightness.OnDriverData_ColdStartLevel);
            RegisterDeviceXMLHandler("COLD_START_TIME", LightBrightness.OnDriverData_ColdStartTime);
            RegisterDeviceXMLHandler("light_brightness_changed", LightBrightness.OnDriverData_LightBrightnessChanged);
            RegisterDeviceXMLHandler("light_brightness_changing", LightBrightness.OnDriverData_LightBrightnessChanging);
            RegisterDeviceXMLHandler("ONLINE_CHANGED", OnDriverData_OnlineChanged);
            RegisterDeviceXMLHandler("dimmer", LightBrightness.OnDriverData_Dimmer);
            RegisterDeviceXMLHandler("PRESET_LEVEL", LightBrightness.OnDriverData_PresetLevel);
            RegisterDeviceXMLHandler("CLICK_RATE_UP", LightBrightness.OnDriverData_ClickRateUp);
            RegisterDeviceXMLHandler("CLICK_RATE_DOWN", LightBrightness.OnDriverData_ClickRateDown);
            RegisterDeviceXMLHandler("HOLD_RATE_UP", LightBrightness.OnDriverData_HoldRateUp);
            RegisterDeviceXMLHandler("HOLD_RATE_DOWN", LightBrightness.OnDriverData_HoldRateDown);
            RegisterDeviceXMLHandler("light_brightness_on_mode", LightBrightness.OnDriverData_BrightnessOnMode);
            RegisterDeviceXMLHandler("light_brightness_rate_default", LightBrightness.OnDriverData_DefaultRate);
            RegisterDeviceXMLHandler("light_color_active_presets", LightColor.OnDriverData_ColorActivePresets);
            RegisterDeviceXMLHandler("light_color_changed", LightColor.OnDriverData_LightColorChanged);
            RegisterDeviceXMLHandler("light_color_changing", LightColor.OnDriverData_LightColorChanging);
            RegisterDeviceXMLHandler("light_color_on_mode", LightColor.OnDriverData_ColorOnMode);
            RegisterDeviceXMLHandler("light_color_rate_default", LightColor.OnDriverData_DefaultRate);
        }

        #endregion

        #region IDriverProperties Implementation

        /// <summary>
        /// The ApplyTo helper serializes all stored properties, so this string round-trips through
        /// SetProperties.
        /// </summary>
        string IDriverProperties.GetProperties()
        {
            return ApplyTo.GetXml();
        }

        string[] IDriverProperties.GetDeviceTypes()
        {
            // Returns null rather than an empty array, so callers receive no list of device types
            // at all.
            return null;
        }

        public void SetProperties(string properties)
        {
            // Restores the ApplyTo state from XML in the form produced by GetProperties.
            ApplyTo.SetPropertiesFromXml(properties);
        }

        #endregion

        #region XML Handlers

        /// <summary>
        /// Handles the Dynamic Capabilities event change message from the Driver.
        /// </summary>
        /// <param name="xmlNode"></param>
        private void OnDriverData_DynamicCapabilities(XmlNode xmlNode)
        {
            // Every path here has no leading slashes, so only direct children of the capabilities
            // node are read. A child that is absent leaves the matching helper value unchanged
            // rather than resetting it.
            var dimmerNode = xmlNode.SelectSingleNode("dimmer");
            if (dimmerNode != null)
                LightBrightness.OnDriverData_Dimmer(dimmerNode);

            var supportsColorNode = xmlNode.SelectSingleNode("supports_color");
            // Passes true as the second argument, whereas OnDriverData_Setup and GetSetupInit pass
            // false for the same element.
            if (supportsColorNode != null)
                LightColor.OnDriverData_SupportsColor(supportsColorNode, true);

            var supportsColorTemperatureNode = xmlNode.SelectSingleNode("supports_color_correlated_temperature");
            if (supportsColorTemperatureNode != null)
                LightColor.OnDriverData_SupportsColorTemperature(supportsColorTemperatureNode, true);

            var colorTemperatureMaxNode = xmlNode.SelectSingleNode("color_correlated_temperature_max");
            if (colorTemperatureMaxNode != null)
                LightColor.OnDriverData_ColorTemperatureMax(colorTemperatureMaxNode);

            var colorTemperatureMinNode = xmlNode.SelectSingleNode("color_correlated_temperature_min");
            if (colorTemperatureMinNode != null)
                LightColor.OnDriverData_ColorTemperatureMin(colorTemperatureMinNode);

            var colorRateBehaviorNode = xmlNode.SelectSingleNode("color_rate_behavior");
            if (colorRateBehaviorNode != null)
                LightColor.OnDriverData_ColorRateBehavior(colorRateBehaviorNode);

            var brightnessRateMinNode = xmlNode.SelectSingleNode("brightness_rate_min");
            if (brightnessRateMinNode != null)
                LightBrightness.OnDriverData_BrightnessRateMinimum(brightnessRateMinNode);

            var brightnessRateMaxNode = xmlNode.SelectSingleNode("brightness_rate_max");
            if (brightnessRateMaxNode != null)
                LightBrightness.OnDriverData_BrightnessRateMaximum(brightnessRateMaxNode);

            var colorRateMinNode = xmlNode.SelectSingleNode("color_rate_min");
            if (colorRateMinNode != null)
                LightColor.OnDriverData_ColorRateMin(colorRateMinNode);

            var colorRateMaxNode = xmlNode.SelectSingleNode("color_rate_max");
            if (colorRateMaxNode != null)
                LightColor.OnDriverData_ColorRateMax(colorRateMaxNode);

            var clickMinNode = xmlNode.SelectSingleNode("click_rate_min");
            if (clickMinNode != null)
                LightBrightness.OnDriverData_ClickRateMinimum(clickMinNode);

            var clickMaxNode = xmlNode.SelectSingleNode("click_rate_max");
            if (clickMaxNode != null)
                LightBrightness.OnDriverData_ClickRateMaximum(clickMaxNode);

            var holdMinNode = xmlNode.SelectSingleNode("hold_rate_min");
            if (holdMinNode != null)
                LightBrightness.OnDriverData_HoldRateMinimum(holdMinNode);

            var holdMaxNode = xmlNode.SelectSingleNode("hold_rate_max");
            if (holdMaxNode != null)
                LightBrightness.OnDriverData_HoldRateMaximum(holdMaxNode);

            var brightnessOnModePreviousNode =
                xmlNode.SelectSingleNode("brightness_on_mode_previous");
            if (brightnessOnModePreviousNode != null)
                LightBrightness.OnDriverData_SupportsOnModePrevious(brightnessOnModePreviousNode);

            var brightnessOnModePresetNode = xmlNode.SelectSingleNode("brightness_on_mode_preset");
            if (brightnessOnModePresetNode != null)
                LightBrightness.OnDriverData_SupportsOnModePreset(brightnessOnModePresetNode);

            var colorOnModePreviousNode = xmlNode.SelectSingleNode("color_on_mode_previous");
            if (colorOnModePreviousNode != null)
                LightColor.OnDriverData_SupportsOnModePrevious(colorOnModePreviousNode);

            var colorOnModePresetNode = xmlNode.SelectSingleNode("color_on_mode_preset");
            if (colorOnModePresetNode != null)
                LightColor.OnDriverData_SupportsOnModePreset(colorOnModePresetNode);

            var colorOnModeFadeNode = xmlNode.SelectSingleNode("color_on_mode_fade");
            if (colorOnModeFadeNode != null)
                LightColor.OnDriverData_SupportsOnModeFade(colorOnModeFadeNode);

            // Raised once after all children are applied, even when none matched, so subscribers
            // always read a complete, consistent set of capabilities.
            CapabilitiesEvent?.Invoke();
        }

        private void OnDriverData_OnlineChanged(XmlNode xmlNode)
        {
            // Convert.ToBoolean on a string accepts only "True" or "False", in any case and with
            // surrounding whitespace; any other text, such as "1", throws FormatException before
            // the property or the event changes.
            Online = Convert.ToBoolean(xmlNode.InnerXml);
            // Subscribers receive the new value directly. The event fires even when the value did
            // not change, for example when setup repeats the current state.
            OnlineEvent?.Invoke(Online);
        }

        private void OnDriverData_State(XmlNode xmlNode)
        {
            // An exception from any helper is logged and stops the remaining lookups. For example,
            // a bad brightness value means the color element is never applied for that message.
            try
            {
                // A leading "//" starts the XPath search at the document root, so it matches the
                // first such element anywhere in the node's owning document, not only beneath
                // xmlNode.
                var brightnessNode = xmlNode.SelectSingleNode("//brightness");
                if (brightnessNode != null)
                {
                    LightBrightness.OnDriverData_Brightness(brightnessNode);
                }

                var brightnesstNchangingNode = xmlNode.SelectSingleNode("//brightnessChanging");
                if (brightnesstNchangingNode != null)
                {
                    // Receives the whole state node rather than the matched element, so that
                    // helper does its own lookup inside it.
                    LightBrightness.OnDriverData_BrightnessChanging(xmlNode);
                }


                var colorNode = xmlNode.SelectSingleNode("//color");
                if (colorNode != null)
                {
                    LightColor.OnDriverData_State_Color(colorNode);
                }
            }
            catch (Exception e)
            {
                log.Error("Error parsing xml from driver ", e);
            }
        }

        /// <summary>
        /// Paths with "//" search the whole owning document, while the capability paths without
        /// slashes read only direct children of the setup node. Unlike OnDriverData_State, this
        /// method has no try/catch, so an exception from a helper propagates to the caller and
        /// skips every later element.
        /// </summary>
        private void OnDriverData_Setup(XmlNode xmlNode)
        {
            var maxLvlNode = xmlNode.SelectSingleNode("//MAX_ON_LEVEL");
            if (maxLvlNode != null)
                LightBrightness.OnDriverData_MaxOnLevel(maxLvlNode);

            var minLvlNode = xmlNode.SelectSingleNode("//MIN_ON_LEVEL");
            if (minLvlNode != null)
                LightBrightness.OnDriverData_MinOnLevel(minLvlNode);

            var coldStartLvlNode = xmlNode.SelectSingleNode("//COLD_START_LEVEL");
            if (coldStartLvlNode != null)
                LightBrightness.OnDriverData_ColdStartLevel(coldStartLvlNode);

            var coldStartTimeNode = xmlNode.SelectSingleNode("//COLD_START_TIME");
            if (coldStartTimeNode != null)
                LightBrightness.OnDriverData_ColdStartTime(coldStartTimeNode);

            var onlineChangedNode = xmlNode.SelectSingleNode("//ONLINE_CHANGED");
            // Goes through OnDriverData_OnlineChanged rather than setting Online directly, so
            // OnlineEvent fires during setup as well.
            if (onlineChangedNode != null)
                OnDriverData_OnlineChanged(onlineChangedNode);

            var clickMinNode = xmlNode.SelectSingleNode("//CLICK_RATE_MIN");
            if (clickMinNode != null)
                LightBrightness.OnDriverData_ClickRateMinimum(clickMinNode);

            var clickMaxNode = xmlNode.SelectSingleNode("//CLICK_RATE_MAX");
            if (clickMaxNode != null)
                LightBrightness.OnDriverData_ClickRateMaximum(clickMaxNode);

            var clickUpNode = xmlNode.SelectSingleNode("//CLICK_RATE_UP");
            if (clickUpNode != null)
                LightBrightness.OnDriverData_ClickRateUp(clickUpNode);

            var clickDownNode = xmlNode.SelectSingleNode("//CLICK_RATE_DOWN");
            if (clickDownNode != null)
                LightBrightness.OnDriverData_ClickRateDown(clickDownNode);

            var holdMinNode = xmlNode.SelectSingleNode("//HOLD_RATE_MIN");
            if (holdMinNode != null)
                LightBrightness.OnDriverData_HoldRateMinimum(holdMinNode);

            var holdMaxNode = xmlNode.SelectSingleNode("//HOLD_RATE_MAX");
            if (holdMaxNode != null)
                LightBrightness.OnDriverData_HoldRateMaximum(holdMaxNode);

            var holdUpNode = xmlNode.SelectSingleNode("//HOLD_RATE_UP");
            if (holdUpNode != null)
                LightBrightness.OnDriverData_HoldRateUp(holdUpNode);

            var holdDownNode = xmlNode.SelectSingleNode("//HOLD_RATE_DOWN");
            if (holdDownNode != null)
                LightBrightness.OnDriverData_HoldRateDown(holdDownNode);

            // Read only as a direct child of the setup node, unlike the button-independent "//"
            // lookups around it.
            var buttonListInfoNode = xmlNode.SelectSingleNode("BUTTON_LIST_INFO");
            if (buttonListInfoNode != null)
                Buttons.OnDriverData_ButtonListInfo(buttonListInfoNode);

            var dimmerNode = xmlNode.SelectSingleNode("//dimmer");
            if (dimmerNode != null)
                LightBrightness.OnDriverData_Dimmer(dimmerNode);

            var rampNode = xmlNode.SelectSingleNode("//ramp_level");
            if (rampNode != null)
                LightBrightness.OnDriverData_Ramps(rampNode);

            var supportsTargetNode = xmlNode.SelectSingleNode("//supports_target");
            if (supportsTargetNode != null)
                LightBrightness.OnDriverData_SupportsTarget(supportsTargetNode);

            var supportsBrightnessStopNode = xmlNode.SelectSingleNode("//supports_brightness_stop");
            if (supportsBrightnessStopNode != null)
                LightBrightness.OnDriverData_SupportsBrightnessStop(supportsBrightnessStopNode);

            // capability setup values
            var brightnessOnModePreviousNode =
                xmlNode.SelectSingleNode("brightness_on_mode_previous");
            if (brightnessOnModePreviousNode != null)
                LightBrightness.OnDriverData_SupportsOnModePrevious(brightnessOnModePreviousNode);

            var brightnessOnModePresetNode = xmlNode.SelectSingleNode("brightness_on_mode_preset");
            if (brightnessOnModePresetNode != null)
                LightBrightness.OnDriverData_SupportsOnModePreset(brightnessOnModePresetNode);

            var brightnessRateMinNode = xmlNode.SelectSingleNode("brightness_rate_min");
            if (brightnessRateMinNode != null)
                LightBrightness.OnDriverData_BrightnessRateMinimum(brightnessRateMinNode);

            var brightnessRateMaxNode = xmlNode.SelectSingleNode("brightness_rate_max");
            if (brightnessRateMaxNode != null)
                LightBrightness.OnDriverData_BrightnessRateMaximum(brightnessRateMaxNode);

            var brightnessesNode = xmlNode.SelectSingleNode("//brightnesses");
            if (brightnessesNode != null)
                LightBrightness.OnDriverData_Brightnesses(brightnessesNode);

            var supportsColorNode = xmlNode.SelectSingleNode("//supports_color");
            // Passes false, matching GetSetupInit, whereas the dynamic-capability path passes
            // true.
            if (supportsColorNode != null)
                LightColor.OnDriverData_SupportsColor(supportsColorNode, false);

            var supportsColorTemperatureNode = xmlNode.SelectSingleNode("//supports_color_correlated_temperature");
            if (supportsColorTemperatureNode != null)
                LightColor.OnDriverData_SupportsColorTemperature(supportsColorTemperatureNode, false);

            var supportsColorStopNode = xmlNode.SelectSingleNode("//supports_color_stop");
            if (supportsColorStopNode != null)
                LightColor.OnDriverData_SupportsColorStop(supportsColorStopNode, false);

            var colorRateMinNode = xmlNode.SelectSingleNode("color_rate_min");
            if (colorRateMinNode != null)
                LightColor.OnDriverData_ColorRateMin(colorRateMinNode);

            var colorRateMaxNode = xmlNode.SelectSingleNode("color_rate_max");
            if (colorRateMaxNode != null)
                LightColor.OnDriverData_ColorRateMax(colorRateMaxNode);

            var colorsNode = xmlNode.SelectSingleNode("//colors");
            if (colorsNode != null)
                LightColor.OnDriverData_Colors(colorsNode);

            var colorOnModePreviousNode = xmlNode.SelectSingleNode("color_on_mode_previous");
            if (colorOnModePreviousNode != null)
                LightColor.OnDriverData_SupportsOnModePrevious(colorOnModePreviousNode);

            var colorOnModePresetNode = xmlNode.SelectSingleNode("color_on_mode_preset");
            if (colorOnModePresetNode != null)
                LightColor.OnDriverData_SupportsOnModePreset(colorOnModePresetNode);

            var colorOnModeFadeNode = xmlNode.SelectSingleNode("color_on_mode_fade");
            if (colorOnModeFadeNode != null)
                LightColor.OnDriverData_SupportsOnModeFade(colorOnModeFadeNode);

            // The preset-id and preset-origin elements are applied after the supports and rate
            // elements above, so the helpers already hold the capability values when the chosen
            // presets arrive.
            var brightnessOnModeNode = xmlNode.SelectSingleNode("//light_brightness_on_mode_preset_id");
            if (brightnessOnModeNode != null)
                LightBrightness.OnDriverData_BrightnessOnMode(brightnessOnModeNode);

            var colorOnModeNode = xmlNode.SelectSingleNode("//light_color_on_mode_preset_id");
            if (colorOnModeNode != null)
                LightColor.OnDriverData_OnModePresetID(colorOnModeNode);

            var colorOnModePresetOrigin = xmlNode.SelectSingleNode("//light_color_on_mode_preset_origin");
            if (colorOnModePresetOrigin != null)
                LightColor.OnDriverData_OnModePresetOrigin(colorOnModePresetOrigin);

            var colorOnModeFadeOnModeNode = xmlNode.SelectSingleNode("//light_color_on_mode_fade_preset_id");
            if (colorOnModeFadeOnModeNode != null)
                LightColor.OnDriverData_OnModeFadePresetID(colorOnModeFadeOnModeNode);

            var colorOnModeFadePresetOriginNode = xmlNode.SelectSingleNode("//light_color_on_mode_fade_preset_origin");
            if (colorOnModeFadePresetOriginNode != null)
                LightColor.OnDriverData_OnModeFadePresetOrigin(colorOnModeFadePresetOriginNode);

            var brightnessRateDefault = xmlNode.SelectSingleNode("//light_brightness_rate_default");
            if (brightnessRateDefault != null)
                LightBrightness.OnDriverData_DefaultRate(brightnessRateDefault);

            var colorRateDefault = xmlNode.SelectSingleNode("//light_color_rate_default");
            if (colorRateDefault != null)
                LightColor.OnDriverData_DefaultRate(colorRateDefault);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Requests the driver send all setup information out (setup variable in driver).
        /// </summary>
        public void GetSetup()
        {
            // Sends the request and waits for an XML reply. A null reply means nothing is
            // processed.
            var dc = new DriverCommand("GET_SETUP");
            var xmlNode = DataToDriverEx(dc);
            // The reply is handed back as raw XML to the general incoming-data path instead of
            // being parsed here, so it reaches whichever handler is registered for its root
            // element name.
            if (xmlNode != null)
                OnDataFromDriver(xmlNode.OuterXml);
        }

        /// <summary>
        /// Requests the driver send all setup information out (setup variable in driver).
        /// </summary>
        public void GetSetupInit()
        {
            // Makes the same request as GetSetup but applies only a fixed subset of capability
            // values directly. It does not go through OnDataFromDriver, so no other setup values
            // are updated and no OnlineEvent is raised.
            var dc = new DriverCommand("GET_SETUP");
            var xmlNode = DataToDriverEx(dc);
            // With no reply, none of the capability values are touched and the helpers keep their
            // previous state.
            if (xmlNode == null)
                return;

            var dimmerNode = xmlNode.SelectSingleNode("//dimmer");
            if (dimmerNode != null)
                LightBrightness.OnDriverData_Dimmer(dimmerNode);

            // capability setup values
            var brightnessOnModePreviousNode =
                xmlNode.SelectSingleNode("brightness_on_mode_previous");
            if (brightnessOnModePreviousNode != null)
                LightBrightness.OnDriverData_SupportsOnModePrevious(brightnessOnModePreviousNode);

            var brightnessOnModePresetNode = xmlNode.SelectSingleNode("brightness_on_mode_preset");
            if (brightnessOnModePresetNode != null)
                LightBrightness.OnDriverData_SupportsOnModePreset(brightnessOnModePresetNode);

            var supportsColorNode = xmlNode.SelectSingleNode("//supports_color");
            if (supportsColorNode != null)
                LightColor.OnDriverData_SupportsColor(supportsColorNode, false);

            var supportsColorTemperatureNode = xmlNode.SelectSingleNode("//supports_color_correlated_temperature");
            if (supportsColorTemperatureNode != null)
                LightColor.OnDriverData_SupportsColorTemperature(supportsColorTemperatureNode, false);

            var colorOnModePresetNode = xmlNode.SelectSingleNode("color_on_mode_preset");
            if (colorOnModePresetNode != null)
                LightColor.OnDriverData_SupportsOnModePreset(colorOnModePresetNode);

            var colorOnModeFadeNode = xmlNode.SelectSingleNode("color_on_mode_fade");
            if (colorOnModeFadeNode != null)
                LightColor.OnDriverData_SupportsOnModeFade(colorOnModeFadeNode);
        }

        /// <summary>
        /// Requests the driver send all state informaiton out (variables that hold the current state of the device).
        /// </summary>
        public void GetState()
        {
            var dc = new DriverCommand("GET_STATE");
            // Same round-trip as GetSetup: a non-null reply goes back through OnDataFromDriver,
            // which sends it to the handler registered for its root element, normally
            // OnDriverData_State.
            var xmlNode = DataToDriverEx(dc);
            if (xmlNode != null)
                OnDataFromDriver(xmlNode.OuterXml);
        }

        /// <summary>
        /// Requests the driver send our software it's online state.
        /// </summary>
        public void GetConnectedState()
        {
            var dc = new DriverCommand("GET_CONNECTED_STATE");
            // The reply is discarded here, so the online state is learned only if it comes back as
            // a separate message.
            DataToDriverEx(dc.Data);
        }

        /// <summary>
        /// Enables the driver's dynamic capabilities (setting sent up by us).
        /// </summary>
        public void DynamicOn()
        {
            var dc = new DriverCommand("DYNAMIC_ON");
            // Uses DataToDriver, which returns nothing to inspect; any effect on capabilities
            // shows up later through the DynamicCapabilities handler.
            DataToDriver(dc.Data);
        }

        /// <summary>
        /// Disables the driver's dynamic capabilities (setting sent up by our software).
        /// </summary>
        public void DynamicOff()
        {
            var dc = new DriverCommand("DYNAMIC_OFF");
            DataToDriver(dc.Data);
        }

        #endregion

        /// <summary>
        /// Returns false when the capability is absent. Boolean.Parse accepts only "true" or
        /// "false" in any case, so any other stored text throws FormatException instead of
        /// returning false.
        /// </summary>
        public bool HasClickRates()
        {
            if (HasCapability("click_rates"))
                return Boolean.Parse(GetCapability("click_rates"));
            return false;
        }

        /// <summary>
        /// Helper function for checking the current value of the dynamic capability.
        /// </summary>
        /// <returns></returns>
        public bool HasSupportForDefaultOn()
        {
            // For lights without target brightness support, a missing supports_default_on falls
            // back to click_rates. For example, with no supports_default_on and click_rates
            // "true", this returns true.
            if (!LightBrightness.BrightnessSupportsTarget)
            {
                // Default On dynamic capability used to be controlled by click_rates.
                // If the driver doesn't know about the supports_default_on dynamic cap, 
                // use the old method.
                if (HasCapability("supports_default_on"))
                    return Boolean.Parse(GetCapability("supports_default_on"));
                else
                    return HasClickRates();
            }
            
            // When the light supports a target brightness there is no fallback: a missing
            // supports_default_on means false, whatever click_rates says.
            if (HasCapability("supports_default_on"))
                return Boolean.Parse(GetCapability("supports_default_on"));
            return false;
        }

        #region Capabilities Monitors

        /// <summary>
        /// Helper function for checking the current value of the dynamic capability.
        /// </summary>
        /// <returns></returns>
        public bool HasHoldRates()
        {
            // Every capability check below follows the same pattern: false when the capability is
            // absent, otherwise Boolean.Parse of its stored text, which throws on anything but
            // true or false.
            if (HasCapability("hold_rates"))
                return Boolean.Parse(GetCapability("hold_rates"));
            return false;
        }

        /// <summary>
        /// Helper function for checking the current value of the dynamic capability.
        /// </summary>
        /// <returns></returns>
        public bool HasColdStart()
        {
            if (HasCapability("cold_start"))
                return Boolean.Parse(GetCapability("cold_start"));
            return false;
        }

        /// <summary>
        /// Helper function for checking the current value of the dynamic capability.
        /// </summary>
        /// <returns></returns>
        public bool HasLEDs()
        {
            if (HasCapability("has_leds"))
                return Boolean.Parse(GetCapability("has_leds"));
            return false;
        }

        /// <summary>
        /// Helper function for checking the current value of the dynamic capability.
        /// </summary>
        /// <returns></returns>
        public bool HasMinMaxLvl()
        {
            if (HasCapability("min_max"))
                return Boolean.Parse(GetCapability("min_max"));
            return false;
        }

        /// <summary>
        /// Helper function for checking the current value of the dynamic capability.
        /// </summary>
        /// <returns></returns>
        public bool CanSetLvl()
        {
            // A non-dimmer light can never set a level, even if set_level is "true".
            if (!LightBrightness.Dimmer)
                return false;

            if (HasCapability("set_level"))
                return Boolean.Parse(GetCapability("set_level"));
            return false;
        }

        /// <summary>
        /// Helper function for checking the current value of the dynamic capability.
        /// </summary>
        /// <returns></returns>
        public bool HasOnOff()
        {
            if (HasCapability("on_off"))
                return Boolean.Parse(GetCapability("on_off"));
            return false;
        }

        /// <summary>
        /// When this returns true, the events control is returned as null, so no events control is
        /// shown.
        /// </summary>
        public bool HideProxyEvents()
        {
            if (HasCapability("hide_proxy_events"))
                return Boolean.Parse(GetCapability("hide_proxy_events"));
            return false;
        }

        /// <summary>
        /// When this returns true, PropertiesControl returns null, so no properties control is
        /// shown. The check is made on each access, so a later capability change takes effect the
        /// next time the control is requested.
        /// </summary>
        public bool HideProxyProperties()
        {
            if (HasCapability("hide_proxy_properties"))
                return Boolean.Parse(GetCapability("hide_proxy_properties"));
            return false;
        }

        public bool VirtualButtons()
        {
            if (HasCapability("buttons_are_virtual"))
                return Boolean.Parse(GetCapability("buttons_are_virtual"));
            return false;
        }

        #endregion

        #region Composer UI Override

        /// <summary>
        /// Gets the controls control, this will be placed in the Design -> Composer: Control tab.
        /// </summary>
        public override Control ControlControl => new ControlControl(this);

        /// <summary>
        /// Gets the properties control, this will be placed in the Design -> Composer: Properties tab.
        /// If you do not wish to have your device's properties shown in Composer, return null.
        /// </summary>
        public override Control PropertiesControl => HideProxyProperties() ? null : new PropertiesControl(this);

        /// <summary>
        /// Gets the icon control, this will be placed in the Design -> Composer: Icon tab.
        /// </summary>
        public override Control IconControl => new IconControl(this);

        /// <summary>
        /// Gets the Commands control, this will be placed in the Program -> Analysis: Commands tab.
        /// </summary>
        public override Control CommandsControl => new CommandsControl(this);

        /// <summary>
        /// Gets the Conditionals control, this will be placed in the Program -> Analysis: Conditionals tab.
        /// </summary>
        public override Control ConditionalsControl => new ConditionalsControl(this, CodeItemType.CONDITIONAL);

        /// <summary>
        /// Gets the Loops control, this will be placed in the Program -> Analysis: Loops tab.
        /// </summary>
        public override Control LoopsControl => new ConditionalsControl(this, CodeItemType.LOOP);

        /// <summary>
        /// Gets the Events control, this will be placed in the Programming -> Analysis: Events tab.
        /// </summary>
        public override Control EventsControl => HideProxyEvents() ? null : new EventsControl(this);

        #endregion

        #region ILightProxy Implementation

        /// <summary>
        /// Returns the same helper instance that receives the color messages, so callers see its
        /// live state.
        /// </summary>
        public ILightProxyColor GetLightColor()
        {
            return this.LightColor;
        }

        public ILightProxyBrightness GetLightBrightness()
        {
            return this.LightBrightness;
        }

        #endregion

        /// <summary>
        /// Switches a NumericUpDown between seconds (units 0) and milliseconds (any other units)
        /// and rescales its current value to the new unit. minMS and maxMS are always given in
        /// milliseconds.
        /// </summary>
        public void UpdateTime(ref NumericUpDown upDown, int units, int minMS, int maxMS)
        {
            // Read before the range is changed, because NumericUpDown clamps Value whenever
            // Minimum or Maximum changes, which would lose the old number.
            var value = upDown.Value;

            if (units == 0)
            {
                // The minimum in seconds is rounded up, so it never falls below minMS. For
                // example, minMS 1500 gives 1, and the remainder of 500 raises it to 2.
                var min = (uint) (minMS / 1000);
                if (minMS % 1000 != 0)
                {
                    min++;
                }

                // The maximum is truncated, so it never exceeds maxMS. For example, maxMS 10500
                // gives 10, so seconds run from 2 to 10.
                var max = (uint) (maxMS / 1000);
                upDown.Maximum = max;
                upDown.Minimum = min;
                upDown.Increment = 1;
                // Integer division truncates: 7300 ms becomes 7 s, and 800 ms becomes 0, which the
                // clamp below then raises to the minimum.
                value = Convert.ToInt32(value) / 1000;
            }
            else
            {
                upDown.Minimum = minMS;
                upDown.Maximum = maxMS;
                upDown.Increment = 100;
                // The current value is treated as seconds and turned into milliseconds. For
                // example, 7 becomes 7000, which lies within 1500 to 10500 and is kept.
                value *= 1000;
            }

            // Clamping is needed because assigning a NumericUpDown Value outside Minimum and
            // Maximum throws ArgumentOutOfRangeException.
            if (value < upDown.Minimum) value = upDown.Minimum;
            if (value > upDown.Maximum) value = upDown.Maximum;
            upDown.Value = value;
        }
    }
}
