/*
 * Models a blinds device for the designer. The constructor declares the device's commands,
 * conditionals, events and connection, and registers one handler per incoming data tag. Each
 * handler parses its text (a boolean, an integer, a comma list or an XML fragment) into private
 * fields or the level and preset lists, then calls DoUpdateDisplay. Properties and index-based
 * getters expose that state to the controls built by the Control overrides. Setters and the preset
 * methods send commands or requests back to the driver, and several then call GetBlindSetup, which
 * passes the driver's reply to OnDataFromDriver.
 */
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace blind
{
    /// <summary>
    /// The fields hold the last values received from the driver, with defaults until data arrives.
    /// The Level and Preset lists are rebuilt whole each time their XML arrives.
    /// </summary>
    public class Driver : Quasario.Common.Driver.ProxyBase
    {
        public event EventHandlerPositionChanged PositionChanged;
        public event PropertyButtonsChangedEvent PropertyButtonEvent;

        /// <summary>
        /// Open level stays 2 and closed level stays 0 until a levels payload supplies entries with
        /// id 1 and id 2.
        /// </summary>
        private int m_level_open = 2;
        private int m_level_closed;
        private bool m_has_level_closed_secondary = false;
        private int m_level_closed_secondary;
        /// <summary>
        /// Replaced by the "unknown" and "various" attributes of the levels payload, when those
        /// attributes are present.
        /// </summary>
        private int m_level_unknown = -1;
        private int m_level_group_various = 9999;
        private int m_level_minimum;
        /// <summary>
        /// Current and target level start at -1 and stay there until "level" data or a "moving"
        /// payload with level_target arrives.
        /// </summary>
        private int m_level = -1;
        private int m_level_target = -1;
        private int m_level_maximum = 1;
        private int m_level_resolution = 1;
        private bool m_has_level = false;
        private bool m_level_discrete_control = false;
        private bool m_can_stop = true;

        /// <summary>
        /// Filled by splitting comma-separated "types" and "movements" data. They stay null until
        /// that data arrives, so BlindTypes and BlindMovements can return null.
        /// </summary>
        private System.Array m_types = null;
        private bool m_type_locked = false;
        private int m_type = 1;

        private System.Array m_movements = null;
        private bool m_movement_locked = false;
        private int m_movement = 1;

        /// <summary>
        /// Indexed by the GetLevel* and GetPreset* accessors; the order of each list is the order
        /// of elements in the last payload.
        /// </summary>
        private List<Level> levelList;
        private List<Preset> presetList;

        /// <summary>
        /// Everything is declared here, before any data arrives, so the handler table is complete
        /// before the first payload is dispatched.
        /// </summary>
        public Driver() : base("18", "Blinds", "blind")
        {
            #region Commands
            // Ids 0 and 1 both map to SET_LEVEL_TARGET and differ only in whether the target is
            // written as an integer or a string.
            Commands.Add(new DriverCommand(0, Command.SET_LEVEL_TARGET.ToString(),
                "Set the blind target level on NAME to INTEGER"));
            Commands.Add(new DriverCommand(1, Command.SET_LEVEL_TARGET.ToString(),
                "Set the blind target level on NAME to STRING"));
            Commands.Add(new DriverCommand(2, Command.STOP.ToString(),
                "Stop the NAME"));
            Commands.Add(new DriverCommand(3, Command.TOGGLE.ToString(),
                "Toggle the NAME"));
            #endregion

            #region Conditionals
            // Conditional ids are not in list order (0, 3, 1, 4, 2, ...), so any lookup must go by
            // id, not by position.
            Conditionals.Add(new DriverConditional(0, Conditional.IF_OPEN.ToString(),
                "NAME is open at any level"));
            Conditionals.Add(new DriverConditional(3, Conditional.IF_FULLY_OPEN.ToString(),
                "NAME is fully open"));
            Conditionals.Add(new DriverConditional(1, Conditional.IF_FULLY_CLOSED.ToString(),
                "NAME is fully closed"));
            Conditionals.Add(new DriverConditional(4, Conditional.IF_MOVING.ToString(),
                "NAME is moving"));
            Conditionals.Add(new DriverConditional(2, Conditional.IF_STOPPED.ToString(),
                "NAME is stopped"));
            Conditionals.Add(new DriverConditional(5, Conditional.IF_LEVEL.ToString(),
                "NAME level LOGIC STRING"));
            Conditionals.Add(new DriverConditional(6, Conditional.IF_LEVEL_PRESET.ToString(),
                "NAME level LOGIC STRING"));
            Conditionals.Add(new DriverConditional(7, Conditional.IF_LEVEL_TARGET.ToString(), "NAME target level LOGIC STRING"));
            Conditionals.Add(new DriverConditional(8, Conditional.IF_LEVEL_TARGET_PRESET.ToString(), "NAME target level LOGIC STRING"));
            Conditionals.Add(new DriverConditional(9, Conditional.IF_OPENING.ToString(),
                "NAME is opening"));
            Conditionals.Add(new DriverConditional(10, Conditional.IF_CLOSING.ToString(),
                "NAME is closing"));
            #endregion

            #region Events
            // Event ids run 1 to 9 but are listed out of order, with fully opened (4) placed
            // before fully closed (2).
            Events.Add(new DriverEvent(1, "Is opened to any level", "When NAME is opened to any level"));
            Events.Add(new DriverEvent(4, "Is fully opened ", "When NAME is fully opened"));
            Events.Add(new DriverEvent(2, "Is fully closed", "When NAME is fully closed"));
            Events.Add(new DriverEvent(3, "Has Stopped", "When NAME has stopped"));
            Events.Add(new DriverEvent(5, "Begins moving", "When NAME begins moving"));
            Events.Add(new DriverEvent(6, "Level changed", "When NAME level has changed"));
            Events.Add(new DriverEvent(7, "Target level changed", "When NAME target level has changed"));
            Events.Add(new DriverEvent(8, "Starts opening ", "When NAME starts opening"));
            Events.Add(new DriverEvent(9, "Starts closing", "When NAME starts closing"));
            #endregion Events

            #region Connections
            Connections.Add(new DriverConnection(5001, "Blinds", 2, true, "BLIND"));
            #endregion Connections

            #region Variables

            // Each tag name is mapped to a handler. A payload carrying that tag is routed to it
            // with the tag's text and its XML attributes.
            RegisterDeviceDataHandler("has_level", new DataFromUIHandler(OnDriverData_HasLevel));
            RegisterDeviceDataHandler("can_stop", new DataFromUIHandler(OnDriverData_CanStop));

            RegisterDeviceDataHandler("type_locked", new DataFromUIHandler(OnDriverData_TypeLocked));
            RegisterDeviceDataHandler("type", new DataFromUIHandler(OnDriverData_Type));
            RegisterDeviceDataHandler("types", new DataFromUIHandler(OnDriverData_Types));

            RegisterDeviceDataHandler("movement_locked", new DataFromUIHandler(OnDriverData_MovementLocked));
            RegisterDeviceDataHandler("movements", new DataFromUIHandler(OnDriverData_Movements));
            RegisterDeviceDataHandler("movement", new DataFromUIHandler(OnDriverData_Movement));

            // Driver Data Handlers
            RegisterDeviceDataHandler("level_discrete_control", new DataFromUIHandler(OnDriverData_LevelDiscreteControl));
            RegisterDeviceDataHandler("level", new DataFromUIHandler(OnDriverData_Level));
            RegisterDeviceDataHandler("moving", new DataFromUIHandler(OnDriverData_Moving));

            // "levels" and "presets" carry XML fragments rather than scalars and are parsed by the
            // two list handlers below.
            RegisterDeviceDataHandler("levels", new DataFromUIHandler(OnDriverData_LevelsChanged));
            RegisterDeviceDataHandler("presets", new DataFromUIHandler(OnDriverData_PresetsChanged));
            
            // Lists
            levelList = new List<Level>();
            presetList = new List<Preset>();

            #endregion Variables
        }

        /// <summary>
        /// bool.Parse accepts only "true" or "false" in any letter case; any other text throws
        /// FormatException before DoUpdateDisplay is reached.
        /// </summary>
        private void OnDriverData_HasLevel(string xml, XmlAttributeCollection Attributes)
        {
            m_has_level = bool.Parse(xml);
            DoUpdateDisplay();
        }

        private void OnDriverData_LevelDiscreteControl(string xml, XmlAttributeCollection Attributes)
        {
            m_level_discrete_control = bool.Parse(xml);
            DoUpdateDisplay();
        }

        private void OnDriverData_CanStop(string xml, XmlAttributeCollection Attributes)
        {
            m_can_stop = bool.Parse(xml);
            DoUpdateDisplay();
        }

        /// <summary>
        /// A plain comma split with no trimming: "Roller, Venetian" yields "Roller" and "
        /// Venetian", with the leading space kept.
        /// </summary>
        private void OnDriverData_Types(string xml, XmlAttributeCollection Attributes)
        {
            this.m_types = xml.Split(',');
            DoUpdateDisplay();
        }

        private void OnDriverData_TypeLocked(string xml, XmlAttributeCollection Attributes)
        {
            m_type_locked = bool.Parse(xml);
            DoUpdateDisplay();
        }

        /// <summary>
        /// int.Parse throws on empty or non-numeric text, leaving m_type unchanged and skipping the
        /// display update.
        /// </summary>
        private void OnDriverData_Type(string xml, XmlAttributeCollection Attributes)
        {
            m_type = int.Parse(xml);
            DoUpdateDisplay();
        }

        private void OnDriverData_Movements(string xml, XmlAttributeCollection Attributes)
        {
            this.m_movements = xml.Split(',');
            DoUpdateDisplay();
        }

        private void OnDriverData_MovementLocked(string xml, XmlAttributeCollection Attributes)
        {
            m_movement_locked = bool.Parse(xml);
            DoUpdateDisplay();
        }

        private void OnDriverData_Movement(string xml, XmlAttributeCollection Attributes)
        {
            m_movement = int.Parse(xml);
            DoUpdateDisplay();
        }

        private void OnDriverData_Level(string xml, XmlAttributeCollection Attributes)
        {
            this.m_level = int.Parse(xml);
            DoUpdateDisplay();
        }

        /// <summary>
        /// Only a level_target child is read; other children are ignored. A child whose value does
        /// not parse is skipped by the inner catch, so the display still updates.
        /// </summary>
        private void OnDriverData_Moving(string xml, XmlAttributeCollection Attributes)
        {
            // The fragment may hold several sibling elements, so it is wrapped in one root for
            // XElement.Parse. Malformed XML still throws here, because this line is outside both
            // try blocks.
            XElement levels = XElement.Parse("<moving>" + xml + "</moving>");
            try {
                foreach (XElement levelElems in levels.Elements().Select(b => b))
                {
                    try
                    {
                        // If several level_target children arrive, the last one that parses wins.
                        if (levelElems.Name == "level_target") { m_level_target = int.Parse(levelElems.Value); }
                    }
                    catch { }
                }
            }
            catch { }
            DoUpdateDisplay();
        }       
        
        /// <summary>
        /// Rebuilds the preset list from a fragment such as &lt;preset id="4" name="Half"
        /// activeText=... activeColor=... inactiveText=... inactiveColor=.../&gt;.
        /// </summary>
        private void OnDriverData_PresetsChanged(string xml, XmlAttributeCollection Attributes)
        {
            XElement presets = XElement.Parse("<presets>" + xml + "</presets>");

            if (presets.Name.ToString().Equals("presets"))
            {
                // The list is cleared before parsing, so a payload with no valid presets leaves
                // NumPresets at 0.
                presetList.Clear();

                try
                {
                    foreach (XElement presetElems in presets.Elements().Select(b => b))
                    {
                        // Every attribute is required. A missing one makes .Value throw on null,
                        // and that single preset is dropped without stopping the others.
                        try
                        {
                            Preset p = new Preset();
                            p.id = UInt32.Parse(presetElems.Attribute("id").Value);
                            p.name = presetElems.Attribute("name").Value;
                            p.activeText = presetElems.Attribute("activeText").Value;
                            string activeColor = presetElems.Attribute("activeColor").Value;
                            p.activeColor = Utility.stringToColor(activeColor);
                            p.inactiveText = presetElems.Attribute("inactiveText").Value;
                            string inactiveColor = presetElems.Attribute("inactiveColor").Value;
                            p.inactiveColor = Utility.stringToColor(inactiveColor);
                            presetList.Add(p);
                        }
                        catch { }
                    }
                }
                catch { }
            }

            DoUpdateDisplay();
        }


        /// <summary>
        /// Reads the range attributes from the tag itself, then rebuilds levelList from the child
        /// elements and picks out the open and closed levels by id.
        /// </summary>
        private void OnDriverData_LevelsChanged(string xml, XmlAttributeCollection Attributes)
        {
            try
            {
                // The attributes are read in order inside one try. If "resolution" is missing,
                // minimum and maximum are already stored, while resolution and unknown keep their
                // previous values.
                m_level_minimum = int.Parse(Attributes.GetNamedItem("minimum").Value);
                m_level_maximum = int.Parse(Attributes.GetNamedItem("maximum").Value);
                m_level_resolution = int.Parse(Attributes.GetNamedItem("resolution").Value);
                m_level_unknown = int.Parse(Attributes.GetNamedItem("unknown").Value);
                // "various" is optional, so it is null-checked and does not abort the block when
                // absent.
                if (Attributes.GetNamedItem("various") != null)
                    { m_level_group_various = int.Parse(Attributes.GetNamedItem("various").Value);} 
            }
            catch { }

            // The wrapped root name is always "levels", so the list is cleared and rebuilt on
            // every call.
            XElement levels = XElement.Parse("<levels>" + xml + "</levels>");

            if (levels.Name.ToString().Equals("levels"))
            {
                // Clearing first means levels missing from the new payload disappear. Levels that
                // fail to parse also vanish rather than keeping their old entries.
                levelList.Clear();

                try
                {
                    // Reset before the loop so that a payload without an id 3 entry turns the
                    // secondary closed level off again.
                    m_has_level_closed_secondary = false;
                    foreach (XElement levelElems in levels.Elements().Select(b => b))
                    {
                        try
                        {
                            // Required attributes are name, activeText, activeColor, inactiveText,
                            // inactiveColor, buttonLinkBindingId and level_setable. If any is
                            // missing or unparsable, the whole element is skipped.
                            Level p = new Level();
                            // id is optional. Without it, p.id keeps whatever Level initialises it
                            // to, and the id 1 to 3 checks below depend on that value.
                            if (levelElems.Attribute("id") != null) {
                                p.id = UInt32.Parse(levelElems.Attribute("id").Value);
                            }
                            p.name = levelElems.Attribute("name").Value;
                            p.activeText = levelElems.Attribute("activeText").Value;
                            string activeColor = levelElems.Attribute("activeColor").Value;
                            p.activeColor = Utility.stringToColor(activeColor);
                            p.inactiveText = levelElems.Attribute("inactiveText").Value;
                            string inactiveColor = levelElems.Attribute("inactiveColor").Value;
                            p.inactiveColor = Utility.stringToColor(inactiveColor);
                            p.buttonLinkBindingId = int.Parse(levelElems.Attribute("buttonLinkBindingId").Value);
                            p.level_setable =  bool.Parse(levelElems.Attribute("level_setable").Value);
                            // level is optional for ordinary entries, which lets GetLevelRaw
                            // return the entry's own value when present.
                            if (levelElems.Attribute("level") != null)
                            {
                                p.level = int.Parse(levelElems.Attribute("level").Value);
                            }
                            // The entry is added before the id checks. If an id 1, 2 or 3 entry
                            // has no level attribute, the int.Parse below throws after the add, so
                            // the entry stays listed while the open or closed field keeps its old
                            // value.
                            levelList.Add(p);
                            // Ids 1, 2 and 3 are the open, closed and secondary closed levels. For
                            // example, entries (1, level 100) and (2, level 0) set open to 100 and
                            // closed to 0.
                            if (p.id == 1) { m_level_open = int.Parse(levelElems.Attribute("level").Value); }
                            if (p.id == 2) { m_level_closed = int.Parse(levelElems.Attribute("level").Value); }
                            // A secondary closed level makes IsClosed match two values and moves
                            // level_maximum to this level.
                            if (p.id == 3)
                            {
                                m_has_level_closed_secondary = true;
                                m_level_closed_secondary = int.Parse(levelElems.Attribute("level").Value);
                            }
                        }
                        catch { }
                    }
                }
                catch { }
            }
            DoUpdateDisplay();
        }

        private void OnDriverData_LevelChanged(string xml, XmlAttributeCollection Attributes)
        {
            m_level = int.Parse(xml);
            DoUpdateDisplay();
        }

        private void OnDriverData_TargetLevelChanged(string xml, XmlAttributeCollection Attributes)
        {
            m_level_target = int.Parse(xml);
            DoUpdateDisplay();
        }

        public bool HasLevel
        {
            get { return m_has_level; }
        }

        public int level
        {
            get { return m_level; }
            set
            {
                m_level = value;
            }
        }

        /// <summary>
        /// The setter stores the value locally before sending, so the getter returns the requested
        /// target at once. A later "moving" payload with level_target overwrites it.
        /// </summary>
        public int level_target
        {
            get { return m_level_target; }
            set
            {
                m_level_target = value;
                // The command is sent with parameter LEVEL_TARGET set to the integer as text, e.g.
                // 50 becomes "50".
                SendCommandToDriver(Command.SET_LEVEL_TARGET.ToString(), new string[] { "LEVEL_TARGET", m_level_target.ToString() });
            }
        }

        public int level_minimum { get { return m_level_closed; } }

        /// <summary>
        /// With open 100, closed 0 and secondary closed 200, this returns 200; without an id 3
        /// entry it returns 100.
        /// </summary>
        public int level_maximum { get { if(has_level_closed_secondary) { return m_level_closed_secondary; } else { return m_level_open; } } }
        public int level_open { get { return m_level_open; } }
        public int level_resolution { get { return m_level_resolution; } }
        public int level_closed { get { return m_level_closed; } }
        public bool has_level_closed_secondary { get { return m_has_level_closed_secondary; } }
        public int level_closed_secondary { get { return m_level_closed_secondary; } }
        public int level_unknown { get { return m_level_unknown; } }
        public int level_group_various { get { return m_level_group_various; } }

        public bool CanStop
        {
            get
            {
                return m_can_stop;
            }
            set { m_can_stop = value; }
        }
        public bool HasLevelDiscreteControl { get { return m_level_discrete_control; } }
        /// <summary>
        /// True only on an exact match with the open level. With the defaults (open 2, closed 0),
        /// level 1 is neither open nor closed.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return (m_level == m_level_open);
            }
        }
        public bool IsClosed
        {
            get
            {
                // A blind counts as closed at either closed level. The secondary closed level
                // counts only while the levels data defines one.
                return (m_level == m_level_closed || (m_has_level_closed_secondary && m_level == m_level_closed_secondary));
            }
        }

        /// <summary>
        /// Returns the same array instance stored by OnDriverData_Types, or null before any types
        /// data.
        /// </summary>
        public System.Array BlindTypes
        {
            get
            {
                return this.m_types;
            }
        }

        /// <summary>
        /// Like level_target, the setter updates the local value first and then sends SET_TYPE with
        /// a TYPE parameter. BlindMovement follows the same pattern with SET_MOVEMENT.
        /// </summary>
        public int BlindType
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
                SendCommandToDriver(Command.SET_TYPE.ToString(), new string[] { "TYPE", this.m_type.ToString() });
            }
        }

        public bool BlindTypeLocked
        {
            get
            {
                return m_type_locked;
            }
        }

        public System.Array BlindMovements
        {
            get
            {
                return this.m_movements;
            }
        }

        public int BlindMovement
        {
            get
            {
                return m_movement;
            }
            set
            {
                m_movement = value;
                SendCommandToDriver(Command.SET_MOVEMENT.ToString(), new string[] { "MOVEMENT", this.m_movement.ToString() });
            }
        }

        public bool BlindMovementLocked
        {
            get
            {
                return m_movement_locked;
            }
        }

        /// <summary>
        /// A synchronous request whose reply is handed to OnDataFromDriver, so it goes through the
        /// same handling as data pushed by the driver.
        /// </summary>
        public void GetBlindSetup()
        {
            string retval = base.SendRequestToDriver("GET_SETUP");
            this.OnDataFromDriver(retval);
        }

        /// <summary>
        /// Same request-and-dispatch pattern as GetBlindSetup, using the GET_STATE request.
        /// </summary>
        public void GetBlindState()
        {
            string retval = base.SendRequestToDriver("GET_STATE");
            this.OnDataFromDriver(retval);
        }

        /// <summary>
        /// Stop and Toggle send bare commands with no parameters and do not change any local field.
        /// </summary>
        public void Stop()
        {
            base.SendCommandToDriver(Command.STOP.ToString());
        }

        public void Toggle()
        {
            base.SendCommandToDriver(Command.TOGGLE.ToString());
        }

        /// <summary>
        /// Each getter builds a new control instance on every access, passing this driver so the
        /// control can read and change its state.
        /// </summary>
        public override Control ControlControl
        {
            get { return new ControlControl(this); }
        }
        public override Control IconControl
        {
            get { return new IconControl(this); }
        }
        public override Control CommandsControl
        {
            get { return new CommandsControl(this); }
        }
        public override Control ConditionalsControl
        {
            // One control class serves both conditionals and loops; the CodeItemType argument
            // selects which.
            get { return new ConditionalsControl(this, CodeItemType.Conditional); }
        }
        public override Control LoopsControl
        {
            get { return new ConditionalsControl(this, CodeItemType.Loop); }
        }
        public override Control EventsControl
        {
            get { return new EventsControl(this); }
        }
        public override Control PropertiesControl
        {
            get { return new PropertiesControl(this); }
        }

        /// <summary>
        /// Preset accessors take a list index, not a preset id. An out-of-range index returns 0 or
        /// "" instead of throwing.
        /// </summary>
        public int NumPresets { get { return presetList.Count; } }

        public UInt32 GetPresetID(int index) {
            if (index < 0 || index >= presetList.Count) { return 0; }

            var p = presetList[index];
            return p.id;

        }
        public String GetPresetName(int index) {
            if (index < 0 || index >= presetList.Count) { return ""; }

            var p = presetList[index];
            return p.name;

        }

        public int NumLevels { get { return levelList.Count; } }
        public UInt32 GetLevelID(int index)
        {
            if (index < 0 || index >= levelList.Count) { return 0; }

            var p = levelList[index];
            return p.id;

        }
        public String GetLevelName(int index)
        {
            if (index < 0 || index >= levelList.Count) {  return ""; }

            var p = levelList[index];
            return p.name;

        }
        public int GetLevelRaw(int index) {
            if (index < 0 || index >= levelList.Count) { return -1; }

            var p = levelList[index];
            return p.level;

        }

        public int GetLevelButtonLinkBindingId(int index)
        {
            if (index < 0 || index >= levelList.Count) { return -1; }

            var p = levelList[index];
            return p.buttonLinkBindingId;

        }

        /// <summary>
        /// Out-of-range indexes fall back to display defaults: "Active", "Inactive", white, false,
        /// or -1 for the numeric getters.
        /// </summary>
        public String GetLevelActiveText(int index) {
            if (index < 0 || index >= levelList.Count) { return "Active"; }

            var p = levelList[index];
            return p.activeText;

        }
        public String GetLevelInactiveText(int index) {
            if (index < 0 || index >= levelList.Count) { return "Inactive"; }

            var p = levelList[index];
            return p.inactiveText;

        }
        public Color GetLevelActiveColor(int index) {
            if (index < 0 || index >= levelList.Count) { return System.Drawing.Color.White; }

            var p = levelList[index];
            return p.activeColor;

        }
        public Color GetLevelInactiveColor(int index) {
            if (index < 0 || index >= levelList.Count) { return System.Drawing.Color.White; }

            var p = levelList[index];
            return p.inactiveColor;

        }

        public bool GetLevelSettable(int index) {
            if (index < 0 || index >= levelList.Count) { return false; }

            var p = levelList[index];
            return p.level_setable;

        }

        /// <summary>
        /// onColor picks the active or the inactive colour. Nothing is sent when the index is out
        /// of range or the colour already matches.
        /// </summary>
        public void SetLevelColor(int index, Color newColor, bool onColor) {
            if (index < 0 || index >= levelList.Count) { return; }

            // The button is identified to the driver by the level's name, not its id.
            DriverCommand dCmd = new DriverCommand("SET_BUTTON_COLOR");
            dCmd.AddStaticParameter("BUTTON_ID", levelList[index].name);

            var p = levelList[index];
            // The local entry is updated before sending, so the getters show the new colour right
            // away.
            if (onColor && p.activeColor != newColor)
            {
                levelList[index].activeColor = newColor;
                dCmd.AddStaticParameter("ACTIVE_COLOR", Utility.colorToString(newColor));
            }
            else if (!onColor && p.inactiveColor != newColor) {
                levelList[index].inactiveColor = newColor;
                dCmd.AddStaticParameter("INACTIVE_COLOR", Utility.colorToString(newColor));
            }
            else {
                return;
            }

            // Only one of ACTIVE_COLOR or INACTIVE_COLOR is ever included, depending on onColor.
            DataToDriver(dCmd.Data);
        }

        /// <summary>
        /// Sends PRESET_MODIFY with rate 0 and ignores the reply, then calls GetBlindSetup to
        /// re-read the setup from the driver.
        /// </summary>
        public void PresetSetLevel(UInt32 presetID, int level) {
            SendRequestToDriver("C4TYPE_COMMAND", new string[] { "ACTION", "PRESET_MODIFY", "C4TYPE_NAME", "Blind Level", "PRESET_ID", presetID.ToString(), "PRESET_LEVEL", level.ToString(), "PRESET_RATE", "0" });
            GetBlindSetup();
        }

        /// <summary>
        /// A new preset is created at the current open level. After success it is bound to the
        /// first free button binding id, and the setup is re-read.
        /// </summary>
        public void PresetAdd(String newPresetName)
        {
            string retval = base.SendRequestToDriver("C4TYPE_COMMAND", new string[] { "ACTION", "PRESET_ADD", "C4TYPE_NAME", "Blind Level", "PRESET_NAME", newPresetName, "PRESET_TYPE", "LEVEL", "PRESET_LEVEL", m_level_open.ToString(), "PRESET_RATE", "0" });

            XmlDocument globalConfigXmlDoc = new XmlDocument();
            globalConfigXmlDoc.LoadXml(retval);
            // LoadXml throws if the reply is not XML. A reply without a success or presetId node
            // makes SelectSingleNode return null and throws here.
            if (XmlConvert.ToBoolean(globalConfigXmlDoc.SelectSingleNode("//success").InnerText))
            {
                int presetId = XmlConvert.ToInt32(globalConfigXmlDoc.SelectSingleNode("//presetId").InnerText);
                // -1 means no free id has been found yet; it also ends the search loop once an id
                // is chosen.
                int bindingID = -1;

                // Scans ids 400 to 499 for the first one not used by any level's
                // buttonLinkBindingId. If levels use 400 and 401, the result is 402. If all 100
                // are taken, -1 is sent.
                for (int i = 400; i < 500 && bindingID == -1; i++) {
                    bool found = false;
                    foreach (Level l in levelList)
                    {
                        if (l.buttonLinkBindingId == i) { found = true; }
                    }
                    if (!found) { bindingID = i; }
                }

                // Binds the new preset to the chosen id with PUSH as the button action, then
                // dispatches the reply and re-reads the setup.
                retval = base.SendRequestToDriver("C4TYPE_COMMAND", new string[] { "ACTION", "PRESET_BINDING_MODIFY", "C4TYPE_NAME", "Blind Level", "PRESET_ID", presetId.ToString(), "PRESET_BINDING_ID", bindingID.ToString(), "PRESET_BUTTON_ACTION", "PUSH" });
                this.OnDataFromDriver(retval);
                GetBlindSetup();
            }
        }

        /// <summary>
        /// Removes by preset id rather than list index. Both the remove reply and the refreshed
        /// setup go through OnDataFromDriver.
        /// </summary>
        public void PresetRemove(UInt32 presetID) {
            string retval = base.SendRequestToDriver("C4TYPE_COMMAND", new string[] { "ACTION", "PRESET_REMOVE", "C4TYPE_NAME", "Blind Level", "PRESET_ID", presetID.ToString() });
            this.OnDataFromDriver(retval);
            GetBlindSetup();
        }

        /// <summary>
        /// Sends PRESET_ACTIVATE and discards the reply. No setup refresh follows, so local state
        /// changes only when the driver pushes new data.
        /// </summary>
        public void PresetActivate(UInt32 presetID) {
            SendRequestToDriver("C4TYPE_COMMAND", new string[] { "ACTION", "PRESET_ACTIVATE", "C4TYPE_NAME", "Blind Level", "PRESET_ID", presetID.ToString()});        }
    }
}
