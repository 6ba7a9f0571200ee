/*
 * Mirrors a light driver's brightness settings, level and preset list, and turns UI changes into
 * commands sent through the shared Driver. Most property setters compare the new value with a
 * cached field and, when they differ, send a command without writing that field. The field changes
 * only when the matching OnDriverData_ handler parses the driver's report and raises
 * PropertyIntEvent. OnDriverData_Brightnesses rebuilds Presets and the brightness range, and the
 * preset add, remove and modify requests end with a call to GetSetup. Level reports update Current
 * and Target and then raise the ramp event or the changed event.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using System.Diagnostics;

namespace light_v2
{
    public class LightBrightness : ILightProxyBrightness
    {
        /// <summary>
        /// Keeps the parent driver, through which every command and request in this class is sent.
        /// Nothing is fetched here, so values keep their defaults until the OnDriverData_ handlers
        /// run.
        /// </summary>
        public LightBrightness(Driver parent)
        {
            m_Driver = parent;
        }

        #region Protected Member Variables

        /// <summary>
        ///  Logging
        /// </summary>
        protected static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Range data
        private const int MAX_BRIGHTNESS = 100;
        /// <summary>
        /// These two constants bound the integer level setters. Current is instead clamped to
        /// BrightnessMinimum and BrightnessMaximum, which the driver's brightness list can replace.
        /// </summary>
        private const int MIN_BRIGHTNESS = 0;

        /// <summary>
        /// IsReadOnly treats preset IDs below this value as read-only. Every StaticPresetIDs value
        /// (1, 2 and 10) falls below it.
        /// </summary>
        public const uint FIRST_USER_PRESET = 1000;

        /// <summary>
        /// These are the values the driver last reported. The public setters compare against them
        /// but do not write them, so a getter called right after a setter returns the old value
        /// until the driver's reply has been parsed.
        /// </summary>
        private int m_holdRateUp = 1;
        private int m_holdRateDown = 1;
        private int m_propClickRampRateUp = 0;
        private int m_propClickRampRateDown = 0;
        private int m_propPresetLevel = 100;
        private int m_maxSoftOnLevel = 100;
        private int m_minSoftOnLevel = 1;
        private int m_coldStartLevel = 0;
        private int m_coldStartTime = 0;

        /// <summary>
        /// Written only through Current's private setter, which clamps it into the driver-reported
        /// range.
        /// </summary>
        private decimal m_current;
        /// <summary>
        /// Serves as the lock object in OnDriverData_Brightnesses. The preset entries themselves
        /// live in Presets.
        /// </summary>
        private BindingList<BrightnessPreset> m_brightnessPresets = new BindingList<BrightnessPreset>();

        /// <summary>
        /// Stays -1 until a ramp report arrives. SetTarget compares its rate argument with this
        /// value to skip repeats, and a rate of -1 there means no RATE parameter is sent.
        /// </summary>
        private int m_LastBrightnessRate = -1;

        /// <summary>
        /// Display name that FilteredPresetNameAndIdList shows in place of the ON preset's own
        /// name.
        /// </summary>
        private static string BRIGHTNESS_PRESET_NAME = "Default On";

        List<string> m_ProtectedPresetNames = new List<string> { "On", "Off", "Slow On", "Slow Off", "Toggle", "Stop" };
        #endregion

        private Driver m_Driver;

        /// <summary>
        /// PropertyBrightnessListEvent fires after Presets is rebuilt. BrightnessRampEvent carries
        /// the rate or time value from a changing report, and PropertyIntEvent carries a
        /// Gen3Properties key with its new integer.
        /// </summary>
        public event PropertyBrightnessListChangedEvent PropertyBrightnessListEvent;
        public event PropertyBrightnessChangedEvent BrightnessChangedEvent;
        public event BrightnessRampEvent BrightnessRampEvent;
        public event PropertyIntChangedEvent PropertyIntEvent;
        public event PropertyOnModeChangedEvent PropertyOnModeEvent;
        public event PropertyDefaultBrightnessRateChangedEvent PropertyDefaultBrightnessRateEvent;

        #region Public Properties

        //
        // Properties supported by this device
        //
        public bool Dimmer { get; private set; } = true;
        public bool Ramps { get; private set; } = true;
        public int ClickRampRateUp
        {
            get { return m_propClickRampRateUp; }
            set
            {
                // Only a change is sent, and the cached value is not written here. ClickRampRateUp
                // keeps returning the old rate until OnDriverData_ClickRateUp, or the On preset in
                // OnDriverData_Brightnesses, updates the field.
                if (m_propClickRampRateUp != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_CLICK_RATE_UP.ToString());
                    c.AddStaticParameter(Param.RATE.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }
        public int ClickRampRateDown
        {
            get { return m_propClickRampRateDown; }
            set
            {
                // Follows the same round trip as ClickRampRateUp. The rate of the Off preset in
                // OnDriverData_Brightnesses also feeds this field.
                if (m_propClickRampRateDown != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_CLICK_RATE_DOWN.ToString());
                    c.AddStaticParameter(Param.RATE.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }
        public int HoldRateUp
        {
            get { return m_holdRateUp; }
            set
            {
                if (value <= 0)
                    value = 1; // A rate of 0 tops at 100% - crazy fast - make it 1
                // The comparison uses the adjusted value, so setting 0 or -5 while the cached rate
                // is 1 sends nothing.
                if (m_holdRateUp != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_HOLD_RATE_UP.ToString());
                    c.AddStaticParameter(Param.RATE.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }
        public int HoldRateDown
        {
            get { return m_holdRateDown; }
            set
            {
                if (value <= 0)
                    value = 1; // A rate of 0 tops at 100% - crazy fast - make it 1
                // Same rule as HoldRateUp: the value is raised to at least 1 before the change
                // check, and the field waits for OnDriverData_HoldRateDown.
                if (m_holdRateDown != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_HOLD_RATE_DOWN.ToString());
                    c.AddStaticParameter(Param.RATE.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }

        public int PresetLevel
        {
            get { return m_propPresetLevel; }
            set
            {
                // The change check runs before clamping. With a cached 100, setting 150 is clamped
                // to 100 and still sends a modify request.
                if (m_propPresetLevel != value)
                {
                    value = Utility.Constrain(value, MIN_BRIGHTNESS, MAX_BRIGHTNESS);
                  
                    // Set the on preset, the on preset may not be preset Id 1, for some drivers, Light V2 for instance, 
                    // so we need to look in the list of presets to find the ON preset Id
                    int presetOnIndex = IndexFromPresetID((uint)StaticPresetIDs.ON); 

                    // Presets stays empty until OnDriverData_Brightnesses has run, so a call made
                    // before then only logs.
                    if (presetOnIndex < 0)
                    {
                        log.Error("LightBrightness could not find the On preset when attempting to update its value.");
                    }
                    else
                    {
                        // The lookup matched on ID, so this ID is always the ON value. The index
                        // step only confirms that such a preset exists.
                        PresetSetLevel(Presets[presetOnIndex].ID, value);
                    }
                }
            }
        }

        public decimal Current
        {
            get { return m_current; }
            // Constrain receives the range currently held, so a range other than 0 to 100 applies
            // only after OnDriverData_Brightnesses has set it.
            private set { m_current = Utility.Constrain(value, BrightnessMinimum, BrightnessMaximum); }
        }

        /// <summary>
        /// Only reports set this. Changed reports copy Current into it, and SetTarget compares
        /// against it to drop repeated requests.
        /// </summary>
        public decimal Target
        {
            get;
            private set;
        }

        public bool BrightnessSupportsTarget { get; private set; } = false;
        public bool BrightnessSupportsStop { get; private set; } = false;

        public decimal BrightnessMaximum
        {
            get;
            private set;
        } = MAX_BRIGHTNESS;

        public decimal BrightnessResolution
        {
            get;
            private set;
        } = 1;

        /// <summary>
        /// Defaults to -1 and is replaced from the 'unknown' attribute of the brightness list.
        /// </summary>
        public decimal LevelUnknown
        {
            get;
            private set;
        } = -1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        decimal m_brightnessMinimum = 0;

        public decimal BrightnessMinimum
        {
            get => m_brightnessMinimum;
            private set => m_brightnessMinimum = value;
        }

        public int MaxOnLevel
        {
            get { return m_maxSoftOnLevel; }
            set
            {
                // The value is clamped to 1..100 before the change check, so a max-on level of 0
                // is never sent. AddPreset also uses the cached value as the starting level of a
                // new preset.
                value = Utility.Constrain(value, MIN_BRIGHTNESS + 1, MAX_BRIGHTNESS);
                if (m_maxSoftOnLevel != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_MAX_ON_LEVEL.ToString());
                    c.AddStaticParameter(Param.LEVEL.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }
        public int MinOnLevel
        {
            get { return m_minSoftOnLevel; }
            set
            {
                // Unlike MaxOnLevel, this setter allows 0.
                value = Utility.Constrain(value, MIN_BRIGHTNESS, MAX_BRIGHTNESS);
                if (m_minSoftOnLevel != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_MIN_ON_LEVEL.ToString());
                    c.AddStaticParameter(Param.LEVEL.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }


        public int StartOnLevel
        {
            get { return m_coldStartLevel; }
            set
            {
                value = Utility.Constrain(value, MIN_BRIGHTNESS, MAX_BRIGHTNESS);
                // The comparison runs after clamping, so with a cached 0, setting -20 clamps to 0
                // and sends nothing.
                if (m_coldStartLevel != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_COLD_START_LEVEL.ToString());
                    c.AddStaticParameter(Param.LEVEL.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }
        public int StartOnRate
        {
            get { return m_coldStartTime; }
            set
            {
                if (value < 0)
                    value = 0; // Can't be negative
                if (m_coldStartTime != value)
                {
                    DriverCommand c = new DriverCommand(Command.SET_COLD_START_TIME.ToString());
                    c.AddStaticParameter(Param.TIME.ToString(), value);
                    m_Driver.DataToDriver(c.Data);
                }
            }
        }

        /// <summary>
        /// These rate limits are filled only by the matching OnDriverData_ handlers below.
        /// </summary>
        public int ClickRateMinimum
        {
            get;
            private set;
        }
        public int ClickRateMaximum
        {
            get;
            private set;
        }
        public int HoldRateMinimum
        {
            get;
            private set;
        }
        public int HoldRateMaximum
        {
            get;
            private set;
        }
        public int BrightnessRateMinimum
        {
            get;
            private set;
        }
        public int BrightnessRateMaximum
        {
            get;
            private set;
        }

        /// <summary>
        /// Together with SupportsOnModePreset, this flag gates PropertyOnModeEvent in
        /// OnDriverData_BrightnessOnMode. When both are false, a parsed on-mode ID is stored but no
        /// event is raised.
        /// </summary>
        public bool SupportsOnModePrevious
        {
            get;
            private set;
        }
        public bool SupportsOnModePreset
        {
            get;
            private set;
        }
        /// <summary>
        /// SetOnMode writes this locally before sending its command, and on-mode reports from the
        /// driver overwrite it.
        /// </summary>
        public uint OnModePresetID
        {
            get;
            private set;
        }

        /// <summary>
        /// Rebuilt from scratch each time OnDriverData_Brightnesses runs. An index from
        /// IndexFromPresetID is valid only until the next rebuild.
        /// </summary>
        public System.Collections.Generic.List<ILightProxyBrightnessPreset> Presets { get; } = new System.Collections.Generic.List<ILightProxyBrightnessPreset>();

        /// <summary>
        /// Only the driver's report sets this. SetDefaultRate sends a command without touching it.
        /// </summary>
        public int DefaultRate
        {
            get;
            private set;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// One entry of Presets, built from the attributes of a 'level' element. This is the only
        /// type added to Presets here, and the typed foreach loops in AddPreset rely on that.
        /// </summary>
        public class BrightnessPreset : ILightProxyBrightnessPreset
        {
            public string Name { get; set; }

            public uint ID { get; set; }

            public bool BrightnessSetable { get; set; }

            public decimal Brightness { get; set; }

            public int Rate { get; set; }

            public bool RateSetable { get; set; }
            
            /// <summary>
            /// Is -1 when the attribute is missing. AddPreset gives new presets the first free
            /// value from 400 to 499.
            /// </summary>
            public int ButtonLinkBindingId { get; set; }

            public string ActiveText { get; set; }

            public Color ActiveColor { get; set; }

            public string InactiveText { get; set; }

            public Color InactiveColor { get; set; }
        }

        public class ActivePreset
        {
            public string Name { get; set; }

            public uint ID { get; set; }
        }

        /// <summary>
        /// Fixed preset IDs used for lookups and filtering here. All of them are below
        /// FIRST_USER_PRESET, so IsReadOnly reports them as read-only.
        /// </summary>
        public enum StaticPresetIDs : int
        {
            ON = 1,
            OFF = 2,
            PREVIOUS_ON = 10,
        }

        public bool IsReadOnly(uint presetID)
        {
            // For example, ID 10 (PREVIOUS_ON) is read-only, and 1000 is the first editable ID.
            return presetID < FIRST_USER_PRESET;
        }

        /// <summary>
        /// Get the index into the preset list for a certain value
        /// </summary>
        /// <returns>-1 if not found</returns>
        public int IndexFromPresetID(uint presetID)
        {
            // Linear scan that returns the first match. If two presets shared an ID, the later one
            // would never be found.
            for (int i = 0; i < Presets.Count; i++)
            {
                if (Presets[i].ID == presetID)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// This is the a list that can be shown in the UI for choosing the ON preset.  It always filters out Previous On, and filters out Off and On unless asked to show them.
        /// </summary>
        public Dictionary<string, uint> FilteredPresetNameAndIdList(bool showOffPreset = false, bool showOnPreset = true)
        {
            Dictionary<string, uint> results = new Dictionary<string, uint>();

            for (int i = 0; i < Presets.Count; i++)
            {
                // Take presets On(1), Off(2), Previous On(10) and one user preset. With the
                // defaults the result is 'Default On' plus the user preset. Off appears only when
                // showOffPreset is true, and On is dropped when showOnPreset is false.
                bool valid = (Presets[i].ID != (uint)StaticPresetIDs.PREVIOUS_ON);

                if (!showOffPreset)
                {
                    valid = valid && (Presets[i].ID != (uint)StaticPresetIDs.OFF);
                }

                if (!showOnPreset)
                {
                    valid = valid && (Presets[i].ID != (uint)StaticPresetIDs.ON);
                }

                if (valid) 
                {
                    try
                    {
                        string name = Presets[i].Name;
                        if (Presets[i].ID == (uint)StaticPresetIDs.ON)
                        {
                            // Renaming ON means a user preset that is also named
                            // BRIGHTNESS_PRESET_NAME collides with it. Whichever comes first in
                            // Presets is kept, and the other one is logged.
                            name = BRIGHTNESS_PRESET_NAME;
                        }

                        if (!results.ContainsKey(name))
                        {
                            results.Add(name, Presets[i].ID);
                        }
                        else
                        {
                            log.Warn("Duplicate brightness preset name '" + name + "' for index " + i + " was left out of the list.");
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        log.Warn("Argument out of range exception for index " + i + ".   Some brightness presets may end up missing from the list.");
                    }
                }
            }
            return results;
        }

        public void SetOnMode(uint presetID)
        {
            // The ID is compared with the cached one and assigned before sending. A second call
            // with the same ID therefore sends nothing, even if the driver never applied the
            // first.
            if (OnModePresetID != presetID) // Don't re-send the same command
            {
                OnModePresetID = presetID;

                DriverCommand c = new DriverCommand(Command.SET_BRIGHTNESS_ON_MODE.ToString());
                c.AddStaticParameter(Param.PRESET_ID.ToString(), (double)presetID);
                m_Driver.DataToDriver(c.Data);
            }
        }

        public void PresetSetLevel(uint presetID, int level)
        {
            // The reply string from this request is discarded, unlike in AddPreset and
            // RemovePreset, which pass their replies to OnDataFromDriver.
            m_Driver.SendRequestToDriver(Param.C4TYPE_COMMAND.ToString(), 
              Param.ACTION.ToString(), Command.PRESET_MODIFY.ToString(),
              Param.C4TYPE_NAME.ToString(), "Light Level", 
              Param.PRESET_ID.ToString(), presetID.ToString(), 
              Param.PRESET_LEVEL.ToString(), level.ToString());

            // May trigger a reload of the on/off preset but probably won't reload anything else.
            m_Driver.GetSetup();
        }

        /// <summary>
        /// Sends the command and returns. DefaultRate changes only when OnDriverData_DefaultRate
        /// handles the driver's report.
        /// </summary>
        public void SetDefaultRate(int defaultRate)
        {
            DriverCommand command = new DriverCommand(Command.SET_BRIGHTNESS_RATE_DEFAULT.ToString());
            command.AddStaticParameter(Param.LIGHT_BRIGHTNESS_RATE_DEFAULT.ToString(), defaultRate);
            m_Driver.DataToDriver(command.Data);
        }

        public void AddPreset(string newPresetName)
        {
            // Check to make sure there is no duplicate preset name
            foreach (BrightnessPreset preset in Presets)
            {
                // Name matching is exact and case-sensitive, so 'Reading' and 'reading' can both
                // exist.
                if (preset.Name == newPresetName)
                {
                    log.Error("Error: Attempted to add a preset name that already exists");
                    return;
                }
            }

            // The new preset starts at the cached MaxOnLevel. The reply must be XML with a
            // 'success' element, because a missing element makes result null and reading
            // result.InnerText then throws.
            string requestResults = m_Driver.SendRequestToDriver(Param.C4TYPE_COMMAND.ToString(), 
                Param.ACTION.ToString(), Command.PRESET_ADD.ToString(),
                Param.C4TYPE_NAME.ToString(), "Light Level", 
                Param.PRESET_NAME.ToString(), newPresetName, 
                Param.PRESET_TYPE.ToString(), "LEVEL",
                Param.PRESET_LEVEL.ToString(), MaxOnLevel.ToString());

            XmlDocument document = new XmlDocument();
            document.LoadXml(requestResults);

            // The '//' XPath searches the whole reply, so the first success element found anywhere
            // in it decides the outcome.
            XmlNode result = document.SelectSingleNode("//success");

            // XmlConvert.ToBoolean accepts only true, false, 1 or 0 (whitespace trimmed) and
            // throws on anything else.
            bool success = XmlConvert.ToBoolean(result.InnerText);
            if (success)
            {
                // Grab the new preset's ID
                XmlNode node = document.SelectSingleNode("//" + Param.presetId);
                int presetID = XmlConvert.ToInt32(node.InnerText);

                // Generate a button link binding ID and make sure it's not a duplicate
                // Let them navigate to 100 buttons.  In the hundreds means the preset is generic/non-navigator capable
                int buttonBindingId = -1;
                // Scans IDs 400 to 499 and stops at the first one no preset uses. For example, if
                // presets already use 400 and 401, the new preset gets 402. If all 100 IDs are
                // taken, buttonBindingId stays -1 and -1 is sent.
                for (int i = 400; (i < 500) && (buttonBindingId == -1); i++)
                {
                    bool foundDuplicate = false;
                    foreach (BrightnessPreset preset in Presets)
                    {
                        if (preset.ButtonLinkBindingId == i)
                            foundDuplicate = true;
                    }
                    if (foundDuplicate == false)
                        buttonBindingId = i;
                }

                // Add the ButtonLinkBindingId to the new preset
                requestResults = m_Driver.SendRequestToDriver(Param.C4TYPE_COMMAND.ToString(),
                    Param.ACTION.ToString(), Command.PRESET_BINDING_MODIFY.ToString(),
                    Param.C4TYPE_NAME.ToString(), "Light Level",
                    Param.PRESET_ID.ToString(), presetID.ToString(),
                    Param.PRESET_BINDING_ID.ToString(), buttonBindingId.ToString(),
                    Param.PRESET_BUTTON_ACTION.ToString(), "PUSH");

                // The binding reply goes back through the driver's normal data path before setup
                // is reloaded.
                m_Driver.OnDataFromDriver(requestResults);

                // Reload the up'd preset list
                m_Driver.GetSetup();
            }
        }

        public void RemovePreset(uint presetId)
        {
            string requestResults = m_Driver.SendRequestToDriver(Param.C4TYPE_COMMAND.ToString(),
                Param.ACTION.ToString(), Command.PRESET_REMOVE.ToString(),
                Param.C4TYPE_NAME.ToString(), "Light Level",
                Param.PRESET_ID.ToString(), presetId.ToString());

            // The reply is handed on without checking its success value, and GetSetup runs
            // whatever the reply says.
            m_Driver.OnDataFromDriver(requestResults);

            // delete was successful, need to reload the preset list to get a new list
            m_Driver.GetSetup();
        }

        public void ActivateBrightnessTargetPreset(uint presetId)
        {
            // Uses the same SET_BRIGHTNESS_TARGET command as SetTarget, but with a preset-ID
            // parameter instead of a level.
            DriverCommand c = new DriverCommand(Command.SET_BRIGHTNESS_TARGET.ToString());
            c.AddStaticParameter(Param.LIGHT_BRIGHTNESS_TARGET_PRESET_ID.ToString(), (double)presetId);
            m_Driver.DataToDriver(c.Data);
        }
        public void ActivateBrightnessTargetPreset(StaticPresetIDs id)
        {
            ActivateBrightnessTargetPreset((uint)id);
        }
        public void SetTarget(float level, int rate)
        {
            // Suppose Target is 50 and the last rate was 3. SetTarget(50, 3) sends nothing.
            // SetTarget(50, -1) sends a target of 50 with no RATE, because -1 differs from 3.
            // Target is not updated here, so repeats are filtered only against the last report.
            if ((level != (float)this.Target) || (rate != m_LastBrightnessRate)) // eliminate redundant messages
            {
                DriverCommand c = new DriverCommand(Command.SET_BRIGHTNESS_TARGET.ToString());
                c.AddStaticParameter(Param.LIGHT_BRIGHTNESS_TARGET_LEVEL.ToString(), (double)level);
                if (rate != -1)
                    c.AddStaticParameter(Param.RATE.ToString(), rate);
                m_Driver.DataToDriver(c.Data);
            }
        }
        public void SetStop()
        {
            DriverCommand c = new DriverCommand(Command.SET_BRIGHTNESS_STOP.ToString());
            m_Driver.DataToDriver(c.Data);
        }
        public void SetBindingColor(uint presetID, int bindingID, Color active, Color inactive)
        {
            // Sets the active and inactive colors of one preset's button binding. Unlike
            // AddPreset, it passes '0' as the button action and ignores the reply.
            m_Driver.SendRequestToDriver(Param.C4TYPE_COMMAND.ToString(),
                Param.ACTION.ToString(), Command.PRESET_BINDING_MODIFY.ToString(),
                Param.C4TYPE_NAME.ToString(), "Light Level",
                Param.PRESET_ID.ToString(), presetID.ToString(),
                Param.PRESET_BINDING_ID.ToString(), bindingID.ToString(),
                Param.PRESET_ACTIVE_COLOR.ToString(), Utility.colorToString(active),
                Param.PRESET_INACTIVE_COLOR.ToString(), Utility.colorToString(inactive),
                Param.PRESET_BUTTON_ACTION.ToString(), "0");
        }
        #endregion

        #region Pass through notification methods

        #region XML Parsing Methods for Setup variables

        public void OnDriverData_SupportsOnModePrevious(XmlNode xmlNode)
        {
            // Convert.ToBoolean on a string accepts only 'true' or 'false' in any case, with
            // surrounding whitespace allowed, and throws on anything else. Handlers like this one
            // have no try/catch, so the exception reaches the caller.
            SupportsOnModePrevious = Convert.ToBoolean(xmlNode.InnerXml);
        }

        public void OnDriverData_SupportsOnModePreset(XmlNode xmlNode)
        {
            SupportsOnModePreset = Convert.ToBoolean(xmlNode.InnerXml);
        }

        #endregion

        public void OnDriverData_PresetLevel(XmlNode xmlNode)
        {
            // The cache is updated before PropertyIntEvent is raised, so listeners that read
            // PresetLevel see the new value.
            m_propPresetLevel = Convert.ToInt32(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.PRESET_LVL, m_propPresetLevel);
        }

        public void OnDriverData_ClickRateUp(XmlNode xmlNode)
        {
            m_propClickRampRateUp = Convert.ToInt32(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.CLICK_RATE_UP, m_propClickRampRateUp);
        }

        public void OnDriverData_ClickRateDown(XmlNode xmlNode)
        {
            m_propClickRampRateDown = Convert.ToInt32(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.CLICK_RATE_DOWN, m_propClickRampRateDown);

        }
        public void OnDriverData_HoldRateUp(XmlNode xmlNode)
        {
            m_holdRateUp = Convert.ToInt32(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.HOLD_RATE_UP, m_holdRateUp);
        }

        public void OnDriverData_HoldRateDown(XmlNode xmlNode)
        {
            m_holdRateDown = Convert.ToInt32(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.HOLD_RATE_DOWN, m_holdRateDown);
        }

        public void OnDriverData_Dimmer(XmlNode xmlNode)
        {
            Dimmer = Convert.ToBoolean(xmlNode.InnerXml);
        }

        public void OnDriverData_Ramps(XmlNode xmlNode)
        {
            Ramps = Convert.ToBoolean(xmlNode.InnerXml);
        }
        public void OnDriverData_SupportsTarget(XmlNode xmlNode)
        {
            BrightnessSupportsTarget = Convert.ToBoolean(xmlNode.InnerXml);
        }
        public void OnDriverData_SupportsBrightnessStop(XmlNode xmlNode)
        {
            BrightnessSupportsStop = Convert.ToBoolean(xmlNode.InnerXml);
        }

        public void OnDriverData_LightBrightnessChanging(XmlNode xmlNode)
        {
            // Any failure is logged and stops this handler, including a missing element whose null
            // node throws on InnerXml. Fields set before the failing step keep their new values.
            try
            {
                // light_brightness_current
                XmlNode n = xmlNode.SelectSingleNode("//" + Param.light_brightness_current);
                // From an element node, an XPath starting with '//' searches the whole owner
                // document, not just the part below xmlNode.
                this.Current = Decimal.Parse(n.InnerXml);

                // light_brightness_target
                n = xmlNode.SelectSingleNode("//" + Param.light_brightness_target);
                // Target is taken from the report here instead of being copied from Current, so
                // during a ramp the two can differ.
                this.Target = Decimal.Parse(n.InnerXml);

                 // rate
                n = xmlNode.SelectSingleNode("//" + Param.rate);
                // SetTarget later compares against this stored rate, and BrightnessRampEvent
                // receives the same value.
                this.m_LastBrightnessRate = Convert.ToInt32(n.InnerXml);
                BrightnessRampEvent?.Invoke(m_LastBrightnessRate);

            }
            catch (Exception ex)
            {
                log.Error("Error parsing xml from driver ", ex);
            }
        }
        public void OnDriverData_LightBrightnessChanged(XmlNode xmlNode)
        {
            try
            {
                // light_brightness_current
                XmlNode n = xmlNode.SelectSingleNode("//" + Param.light_brightness_current);
                this.Current = Decimal.Parse(n.InnerXml);
                // Target is copied from the clamped Current, so a later SetTarget to this same
                // level with the same rate is skipped.
                this.Target = this.Current;

                BrightnessChangedEvent?.Invoke();
            }
            catch (Exception ex)
            {
                log.Error("Error parsing xml from driver ", ex);
            }

        }

        public void OnDriverData_MinOnLevel(XmlNode xmlNode)
        {
            // int.Parse uses the current culture and throws on text that is not a whole number.
            m_minSoftOnLevel = int.Parse(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.MIN_ON_LVL, m_minSoftOnLevel);
        }
        public void OnDriverData_MaxOnLevel(XmlNode xmlNode)
        {
            m_maxSoftOnLevel = int.Parse(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.MAX_ON_LVL, m_maxSoftOnLevel);

        }
        public void OnDriverData_ColdStartLevel(XmlNode xmlNode)
        {
            m_coldStartLevel = int.Parse(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.COLD_START_LVL, m_coldStartLevel);

        }
        public void OnDriverData_ColdStartTime(XmlNode xmlNode)
        {
            m_coldStartTime = int.Parse(xmlNode.InnerXml);
            PropertyIntEvent?.Invoke(Gen3Properties.COLD_START_TIME, m_coldStartTime);

        }
        public void OnDriverData_ClickRateMinimum(XmlNode xmlNode)
        {
            this.ClickRateMinimum = int.Parse(xmlNode.InnerXml);
        }
        public void OnDriverData_ClickRateMaximum(XmlNode xmlNode)
        {
            this.ClickRateMaximum = int.Parse(xmlNode.InnerXml);
        }
        public void OnDriverData_HoldRateMinimum(XmlNode xmlNode)
        {
            this.HoldRateMinimum = int.Parse(xmlNode.InnerXml);
        }
        public void OnDriverData_HoldRateMaximum(XmlNode xmlNode)
        {
            this.HoldRateMaximum = int.Parse(xmlNode.InnerXml);
        }
        public void OnDriverData_BrightnessRateMinimum(XmlNode xmlNode)
        {
            this.BrightnessRateMinimum = int.Parse(xmlNode.InnerXml);
        }
        public void OnDriverData_BrightnessRateMaximum(XmlNode xmlNode)
        {
            // Parsed with NumberStyles.Float and the invariant culture, so '100', '100.0' and
            // '1e2' all give 100. Parse errors are logged and leave the previous maximum in place.
            try { this.BrightnessRateMaximum = int.Parse(xmlNode.InnerXml, NumberStyles.Float, CultureInfo.InvariantCulture); } catch (Exception e) { log.Error("Error parsing brightness_rate_max from driver ", e); }
        }

        #region XML Parsing Methods - Brightness Notification

        public void OnDriverData_BrightnessOnMode(XmlNode xmlNode)
        {
            try
            {
                // The ID is stored even when neither on mode is supported; only the event is held
                // back.
                this.OnModePresetID = uint.Parse(xmlNode.InnerXml);
                if (SupportsOnModePreset || SupportsOnModePrevious)
                {
                    PropertyOnModeEvent?.Invoke();
                }
            }
            catch (Exception ex)
            {
                log.Error("Error parsing xml from driver ", ex);
            }
        }

        public void OnDriverData_BrightnessChanging(XmlNode xmlNode)
        {
            // This handler has no try/catch, so a missing element or bad number reaches the
            // caller.
            XmlNode n = xmlNode.SelectSingleNode("//" + Param.brightness_level_estimated);
            this.Current = Decimal.Parse(n.InnerXml);
            n = xmlNode.SelectSingleNode("//" + Param.brightness_estimated_time_remaining);
            // The estimated time remaining is stored in m_LastBrightnessRate, the same field
            // SetTarget compares with its rate argument.
            m_LastBrightnessRate = Int32.Parse(n.InnerXml);
            n = xmlNode.SelectSingleNode("//" + Param.brightness_level_target);
            // Target comes from an integer parse here, so only whole-number text is accepted,
            // while the level above is parsed as a decimal.
            this.Target = Int32.Parse(n.InnerXml);
            this.BrightnessRampEvent?.Invoke(m_LastBrightnessRate);
        }

        public void OnDriverData_Brightness(XmlNode xmlNode)
        {
            try
            {
                XmlNode n = xmlNode.SelectSingleNode("//" + Param.light_brightness_current);
                this.Current = Decimal.Parse(n.InnerXml);
                this.Target = this.Current;

                BrightnessChangedEvent?.Invoke();
            }
            catch (Exception ex)
            {
                log.Error("Error parsing xml from driver ", ex);
            }
        }

        public void OnDriverData_Brightnesses(XmlNode xmlNode)
        {
            // Locking on m_brightnessPresets serialises concurrent runs of this handler.
            lock (m_brightnessPresets)
            {
                // The range attributes are read before the presets, so each preset's default level
                // below uses the new minimum. A missing attribute keeps the current value.
                BrightnessMinimum = XmlParseHelper.DecimalFromAttribute(xmlNode, "minimum", BrightnessMinimum);
                BrightnessMaximum = XmlParseHelper.DecimalFromAttribute(xmlNode, "maximum", BrightnessMaximum);
                BrightnessResolution = XmlParseHelper.DecimalFromAttribute(xmlNode, "resolution", BrightnessResolution);
                LevelUnknown = XmlParseHelper.DecimalFromAttribute(xmlNode, "unknown", LevelUnknown);

                try
                {
                    // Clearing happens inside the try. If parsing fails partway, Presets holds
                    // only the entries read so far and PropertyBrightnessListEvent is not raised.
                    Presets.Clear();
                    XmlNodeList levels = xmlNode.SelectNodes("level");
                    foreach (XmlNode node in levels)
                    {
                        string name = XmlParseHelper.StringFromAttribute(node, "name", "");
                        
                        // Built-in presets are recognised by name, not by ID. Their level and
                        // rates refresh the cached click and hold values, and each update is
                        // followed by PropertyIntEvent.
                        if (name == "On")
                        {
                            m_propPresetLevel = XmlParseHelper.Int32FromAttribute(node, "level", m_propPresetLevel);
                            PropertyIntEvent?.Invoke(Gen3Properties.PRESET_LVL, m_propPresetLevel);
                            m_propClickRampRateUp = XmlParseHelper.Int32FromAttribute(node, "rate", m_propClickRampRateUp);
                            PropertyIntEvent?.Invoke(Gen3Properties.CLICK_RATE_UP, m_propClickRampRateUp);
                        }
                        else if (name == "Off")
                        {
                            // The fallback is the ClickRampRateDown getter, which returns this
                            // same cached field.
                            m_propClickRampRateDown = XmlParseHelper.Int32FromAttribute(node, "rate", ClickRampRateDown);
                            PropertyIntEvent?.Invoke(Gen3Properties.CLICK_RATE_DOWN, m_propClickRampRateDown);
                        }
                        else if (name == "Slow On")
                        {
                            m_holdRateUp = XmlParseHelper.Int32FromAttribute(node, "rate", m_holdRateUp);
                            PropertyIntEvent?.Invoke(Gen3Properties.HOLD_RATE_UP, m_holdRateUp);
                        }
                        else if (name == "Slow Off")
                        {
                            m_holdRateDown = XmlParseHelper.Int32FromAttribute(node, "rate", m_holdRateDown);
                            PropertyIntEvent?.Invoke(Gen3Properties.HOLD_RATE_DOWN, m_holdRateDown);
                        }

                        // Add the preset to the presets colletion
                        BrightnessPreset preset = new BrightnessPreset();
                        preset.Name = name;
                        // A missing id attribute gives 0, which matches no StaticPresetIDs value.
                        preset.ID = XmlParseHelper.UInt32FromAttribute(node, "id", 0);
                        preset.ActiveText = XmlParseHelper.StringFromAttribute(node, "activeText", "");
                        preset.ActiveColor = Utility.stringToColor(XmlParseHelper.StringFromAttribute(node, "activeColor", ""));
                        preset.InactiveText = XmlParseHelper.StringFromAttribute(node, "inactiveText", "");
                        preset.InactiveColor = Utility.stringToColor(XmlParseHelper.StringFromAttribute(node, "inactiveColor", ""));
                        preset.ButtonLinkBindingId = XmlParseHelper.IntFromAttribute(node, "buttonLinkBindingId", -1);
                        preset.BrightnessSetable = XmlParseHelper.BoolFromAttribute(node, "level_setable", false);
                        preset.RateSetable = XmlParseHelper.BoolFromAttribute(node, "rate_setable", false);
                        preset.Brightness = XmlParseHelper.DecimalFromAttribute(node, "level", BrightnessMinimum);
                        preset.Rate = XmlParseHelper.IntFromAttribute(node, "rate", 0);
                        // Entries whose name attribute is missing or empty are logged and left out
                        // of Presets.
                        if (preset.Name != "")
                        {
                            this.Presets.Add(preset);
                        }
                        else
                        {
                            log.Error("Got a brightness preset with no name!");
                        }
                    }

                    // Send an event indicating the preset list has changed
                    this.PropertyBrightnessListEvent?.Invoke();
                }
                catch (Exception ex)
                {
                    log.Error("Error parsing xml from driver ", ex);
                }
            }
        }

        public void OnDriverData_BrightneessModeChanged(XmlNode xmlNode)
        {
            // Unlike OnDriverData_BrightnessOnMode, this raises PropertyOnModeEvent without
            // checking the support flags and has no catch.
            this.OnModePresetID = uint.Parse(xmlNode.InnerXml);
            PropertyOnModeEvent?.Invoke();
        }

        public void OnDriverData_DefaultRate(XmlNode xmlNode)
        {
            // The value is stored before the event is raised, so listeners reading DefaultRate get
            // the new value.
            this.DefaultRate = Int32.Parse(xmlNode.InnerXml);
            PropertyDefaultBrightnessRateEvent?.Invoke(this.DefaultRate);
        }

        #endregion

        #endregion
    }
}
