/*
 * Caches the state of a blinds-and-louvers device and translates between the host's driver
 * messages and UI actions. The constructor registers the command, conditional and event catalogs.
 * EnsureInitialized sends one configuration query. Its XML reply, like every later driver message,
 * is parsed by OnDataFromDriver into the capability and position fields and then announced through
 * ConfigurationChanged and PositionChanged. UI code reads capabilities and positions through
 * properties and changes the device through the Set and Send methods, which send commands via
 * DataToDriver. The m_UpdatingFromDriver flag is set only while a driver message is being applied,
 * and it keeps the cached-state setters from sending commands back to the device.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Quasario;
using Quasario.Common.Driver;


// Driver for commands and queries to Quasario


namespace blindV2
{
    public class Driver : ProxyBase
    {
        /// <summary>
        /// Levels use 100 as the open value and 0 as the closed one. Only exactly 0 counts as
        /// closed, so any level from 1 up reads as open. Preset 0 stands for the open position for
        /// both blinds and louvers.
        /// </summary>
        public const int s_OpenPositionValue = 100;
        public const int s_ClosedPositionValue = 0;
        public const int s_OpenPresetIndex = 0;
        
        /// <summary>
        /// Capability fields are filled from the configuration reply. These defaults apply until a
        /// reply has set them.
        /// </summary>
        bool m_HasBlinds = true;
        bool m_BlindsCanStop = false;
        int m_BlindsPresetCount = 0;
        /// <summary>
        /// Preset index for the closed position. It is recomputed as blinds preset count + 1
        /// whenever configuration arrives, so the default 1 matches a count of 0.
        /// </summary>
        int m_ClosePresetIndex = 1;
        bool m_CanSetBlindsLevel = false;
        
        /// <summary>
        /// Cached blinds position. m_BlindPositionValid is false while the real level is unknown,
        /// such as after a stop, a toggle or a preset change. It becomes true again when a level is
        /// stored or reported.
        /// </summary>
        bool m_BlindPositionValid = true;
        int m_CurrentPresetValue = 0;
        int m_CurrentBlindPosition = 100;
        
        /// <summary>
        /// Louver fields mirror the blinds fields above and follow the same rules.
        /// </summary>
        bool m_HasLouvers = false;
        bool m_LouversCanStop = false;
        int m_LouverPresetCount = 0;
        int m_LouverClosePresetIndex = 1;
        bool m_CanSetLouversLevel = false;
        
        bool m_LouverPositionValid = true;
        int m_CurrentLouverPresetValue = 0;
        int m_CurrentLouverPosition = 100;

        bool m_IsInitialized = false;
        /// <summary>
        /// True only inside OnDataFromDriver. The setters check it so that applying the driver's
        /// own report does not send a command back.
        /// </summary>
        bool m_UpdatingFromDriver = false;

        public event EventHandlerConfigurationChanged ConfigurationChanged;
        public event EventHandlerPositionChanged PositionChanged;

        public Driver()
            : base("18", "Blinds", "blindV2")
        {
            // Entries are read back elsewhere with Commands[(int)Command.X] and
            // Events[(int)Event.X], so each enum value must reach the entry added for it here.
            // Keep additions in step with the enums.
            Commands.Add(new DriverCommand((int)Command.BLINDS_OPEN,
                Command.BLINDS_OPEN.ToString(), "Open NAME Blinds"));
            Commands.Add(new DriverCommand((int)Command.BLINDS_CLOSE,
                Command.BLINDS_CLOSE.ToString(), "Close NAME Blinds"));
            Commands.Add(new DriverCommand((int)Command.BLINDS_STOP,
                Command.BLINDS_STOP.ToString(), "Stop NAME Blinds"));
            Commands.Add(new DriverCommand((int)Command.BLINDS_TOGGLE,
                Command.BLINDS_TOGGLE.ToString(), "Toggle NAME Blinds"));
            Commands.Add(new DriverCommand((int)Command.BLINDS_GOTO_PRESET,
                Command.BLINDS_GOTO_PRESET.ToString(), "NAME Go To Blinds Preset INTEGER"));
            Commands.Add(new DriverCommand((int)Command.BLINDS_GOTO_LEVEL,
                Command.BLINDS_GOTO_LEVEL.ToString(), "Set NAME Blinds Level to INTEGER"));
            
            Commands.Add(new DriverCommand((int)Command.LOUVERS_OPEN,
                Command.LOUVERS_OPEN.ToString(), "Open NAME Louvers"));
            Commands.Add(new DriverCommand((int)Command.LOUVERS_CLOSE,
                Command.LOUVERS_CLOSE.ToString(), "Close NAME Louvers"));
            Commands.Add(new DriverCommand((int)Command.LOUVERS_STOP,
                Command.LOUVERS_STOP.ToString(), "Stop NAME Louvers"));
            Commands.Add(new DriverCommand((int)Command.LOUVERS_TOGGLE,
                Command.LOUVERS_TOGGLE.ToString(), "Toggle NAME Louvers"));
            Commands.Add(new DriverCommand((int)Command.LOUVERS_GOTO_PRESET,
                Command.LOUVERS_GOTO_PRESET.ToString(), "NAME Louvers Go To Preset INTEGER"));
            Commands.Add(new DriverCommand((int)Command.LOUVERS_GOTO_LEVEL,
                Command.LOUVERS_GOTO_LEVEL.ToString(), "Set NAME Louver Level to INTEGER"));

            Conditionals.Add(new DriverConditional(
                (int)Conditional.BLINDS_OPEN, Conditional.BLINDS_OPEN.ToString(), "NAME blinds are open"));
            Conditionals.Add(new DriverConditional(
                (int)Conditional.BLINDS_CLOSED, Conditional.BLINDS_CLOSED.ToString(), "NAME blinds are closed"));

            Conditionals.Add(new DriverConditional(
                (int)Conditional.LOUVERS_OPEN, Conditional.LOUVERS_OPEN.ToString(), "NAME louvers are open"));
            Conditionals.Add(new DriverConditional(
                (int) Conditional.LOUVERS_CLOSED, Conditional.LOUVERS_CLOSED.ToString(), "NAME louvers are closed"));

            Events.Add(new DriverEvent((int)Event.BLINDS_OPEN, "Blinds Open",
                "When NAME blinds open"));
            Events.Add(new DriverEvent((int)Event.BLINDS_CLOSE, "Blinds Close",
                "When NAME blinds close"));
            Events.Add(new DriverEvent((int)Event.BLINDS_STOP, "Blinds Stop Moving",
                "When NAME blinds stop"));
            Events.Add(new DriverEvent((int)Event.BLINDS_LEVEL_CHANGED, "Blinds Level Changes",
                "When NAME blinds level changes"));
            Events.Add(new DriverEvent((int)Event.BLINDS_PRESET_CHANGED, "Blinds Preset Changes",
                "When NAME blinds preset changes"));

            Events.Add(new DriverEvent((int)Event.LOUVERS_OPEN, "Louvers Open",
                "When NAME louvers open"));
            Events.Add(new DriverEvent((int)Event.LOUVERS_CLOSE, "Louvers Close",
                "When NAME louvers close"));
            Events.Add(new DriverEvent((int)Event.LOUVERS_STOP, "Louvers Stop Moving",
                "When NAME louvers stop"));
            Events.Add(new DriverEvent((int)Event.LOUVERS_LEVEL_CHANGED, "Louvers Level Changes",
                "When NAME louvers level changes"));
            Events.Add(new DriverEvent((int)Event.LOUVERS_PRESET_CHANGED, "Louver Preset Changes",
                "When NAME louvers preset changes"));

            // Subscribing no-op handlers keeps both events non-null, so the bare Invoke calls in
            // this class do not throw NullReferenceException when nobody else has subscribed.
            this.ConfigurationChanged += new EventHandlerConfigurationChanged(this.ConfigurationChangedDummy);
            this.PositionChanged += new EventHandlerPositionChanged(this.PositionChangedDummy);
        }

        /// <summary>
        /// Sends the configuration query once per instance, so the capability properties are filled
        /// before the controls read them on load. The flag is set after the query, so if the query
        /// throws, the next call tries again.
        /// </summary>
        public void EnsureInitialized()
        {
            if (!m_IsInitialized)
            {
                QueryConfiguration();
                m_IsInitialized = true;
            }
        }

        private void ConfigurationChangedDummy()
        {
        }

        private void PositionChangedDummy()
        {
        }

        public bool HasBlinds
        {
            get
            {
                return m_HasBlinds;
            }
        }

        public bool IsClosed
        {
            get
            {
                return m_CurrentBlindPosition == s_ClosedPositionValue;
            }
        }

        public bool IsOpen
        {
            get
            {
                return !IsClosed;
            }
        }

        public int OpenPresetIndex
        {
            get
            {
                return s_OpenPresetIndex;
            }
        }

        public int ClosePresetIndex
        {
            get
            {
                return m_ClosePresetIndex;
            }
        }

        /// <summary>
        /// The capability setters depend on HasBlinds: without blinds, stop and level support stay
        /// false and the preset count stays 0. OnDataFromDriver writes these fields directly and
        /// skips this check.
        /// </summary>
        public bool CanBlindsStop
        {
            get
            {
                return m_BlindsCanStop;
            }
            set
            {
                m_BlindsCanStop = value && HasBlinds;
            }
        }

        public bool HasBlindsPresets
        {
            get
            {
                return (BlindPresetCount > 0);
            }
        }

        public int BlindPresetCount
        {
            get
            {
                return m_BlindsPresetCount;
            }
            set
            {
                m_BlindsPresetCount = HasBlinds ? value : 0;
            }
        }

        public bool CanSetBlindsLevels
        {
            get
            {
                return m_CanSetBlindsLevel;
            }
            set
            {
                m_CanSetBlindsLevel = value && HasBlinds;
            }
        }

        public bool BlindPositionValid
        {
            get
            {
                return m_BlindPositionValid;
            }
            set
            {
                m_BlindPositionValid = value;
            }
        }

        /// <summary>
        /// Changing the preset marks the position invalid, because the level a preset leads to is
        /// not known here. Assigning the same value leaves the flag alone.
        /// </summary>
        public int CurrentBlindPreset
        {
            get
            {
                return m_CurrentPresetValue;
            }
            set
            {
                if (m_CurrentPresetValue != value)
                {
                    m_CurrentPresetValue = value;
                    BlindPositionValid = false;
                }
            }
        }

        /// <summary>
        /// Setting a new level also sets the preset: any nonzero level maps to preset 0, and level
        /// 0 maps to ClosePresetIndex. Example with 3 blinds presets: setting level 0 gives preset
        /// 4, and setting 40 gives preset 0. Assigning the cached level again does nothing.
        /// </summary>
        public int CurrentBlindLevel
        {
            get
            {
                return m_CurrentBlindPosition;
            }
            set
            {
                if (m_CurrentBlindPosition != value)
                {
                    m_CurrentBlindPosition = value;
                    // This assignment can clear BlindPositionValid through the preset setter, so
                    // the flag must be set to true after it, not before.
                    CurrentBlindPreset = IsOpen ? OpenPresetIndex : ClosePresetIndex;
                    BlindPositionValid = true;
                    
                    // Only changes made outside a driver update are sent, as BLINDS_GOTO_LEVEL
                    // with a LEVEL parameter. During an update the level is only cached, but
                    // PositionChanged is still raised.
                    if (!m_UpdatingFromDriver)
                    {
                        DriverCommand Data = new DriverCommand(Command.BLINDS_GOTO_LEVEL.ToString());
                        Data.AddStaticParameter("LEVEL", m_CurrentBlindPosition);
                        DataToDriver(Data.Data);
                    }
                    
                    PositionChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Stop and toggle leave the final position unknown, so the cache is marked invalid until a
        /// level is reported.
        /// </summary>
        public void SendBlindsStopCommand()
        {
            DataToDriver(Commands[(int)Command.BLINDS_STOP].Data);
            BlindPositionValid = false;
            PositionChanged.Invoke();
        }
        
        public void SendBlindsToggleCommand()
        {
            DataToDriver(Commands[(int)Command.BLINDS_TOGGLE].Data);
            BlindPositionValid = false;
            PositionChanged.Invoke();
        }

        /// <summary>
        /// Outside a driver update this only sends BLINDS_OPEN and leaves the cache as it is.
        /// During an update it writes preset 0 and level 100 locally. The level setter may already
        /// have raised PositionChanged, and the event is raised once more here.
        /// </summary>
        public void SetBlindsOpen(int dummy)
        {
            if (!m_UpdatingFromDriver)
            {
                DataToDriver(Commands[(int)Command.BLINDS_OPEN].Data);
                return;
            }
            
            CurrentBlindPreset = s_OpenPresetIndex;
            CurrentBlindLevel = s_OpenPositionValue;
            PositionChanged.Invoke();
        }
        
        public void SetBlindsClosed(int dummy)
        {
            // Nothing happens when the cached preset already equals ClosePresetIndex, so no close
            // command is sent while the cache says closed.
            if (CurrentBlindPreset != ClosePresetIndex)
            {
                if (!m_UpdatingFromDriver)
                {
                    DataToDriver(Commands[(int)Command.BLINDS_CLOSE].Data);
                    return;
                }
                
                CurrentBlindPreset = ClosePresetIndex;
                CurrentBlindLevel = s_ClosedPositionValue;
                PositionChanged.Invoke();
            }
        }
        
        /// <summary>
        /// Sends BLINDS_GOTO_PRESET with a PRESET parameter and updates the cached preset at once,
        /// whatever m_UpdatingFromDriver is. The preset setter marks the level invalid. Asking for
        /// the preset already cached sends nothing.
        /// </summary>
        public void SetBlindsPreset(int PresetNumber)
        {
            if (CurrentBlindPreset != PresetNumber)
            {
                DriverCommand Data = new DriverCommand(Command.BLINDS_GOTO_PRESET.ToString());
                Data.AddStaticParameter("PRESET", PresetNumber);
                DataToDriver(Data.Data);
                
                CurrentBlindPreset = PresetNumber;
                PositionChanged.Invoke();
            }
        }

        /// <summary>
        /// The louver members below mirror the blind members above: the same dependence on
        /// HasLouvers, the same open/close preset mapping and the same validity rules.
        /// </summary>
        public bool HasLouvers
        {
            get
            {
                return m_HasLouvers;
            }
        }

        public bool IsLouverClosed
        {
            get
            {
                return m_CurrentLouverPosition == s_ClosedPositionValue;
            }
        }

        public bool IsLouverOpen
        {
            get
            {
                return !IsLouverClosed;
            }
        }

        public int OpenLouverPresetIndex
        {
            get
            {
                return s_OpenPresetIndex;
            }
        }

        public int CloseLouverPresetIndex
        {
            get
            {
                return m_LouverClosePresetIndex;
            }
        }

        public bool CanLouversStop
        {
            get
            {
                return m_LouversCanStop;
            }
            set
            {
                m_LouversCanStop = value && HasLouvers;
            }
        }

        public bool HasLouversPresets
        {
            get
            {
                return (LouverPresetCount > 0);
            }
        }

        public int LouverPresetCount
        {
            get
            {
                return m_LouverPresetCount;
            }
            set
            {
                m_LouverPresetCount = HasLouvers ? value : 0;
            }
        }

        public bool CanSetLouversLevels
        {
            get
            {
                return m_CanSetLouversLevel;
            }
            set
            {
                m_CanSetLouversLevel = value && HasLouvers;
            }
        }

        public bool LouverPositionValid
        {
            get
            {
                return m_LouverPositionValid;
            }
            set
            {
                m_LouverPositionValid = value;
            }
        }

        public int CurrentLouverPreset
        {
            get
            {
                return m_CurrentLouverPresetValue;
            }
            set
            {
                if (m_CurrentLouverPresetValue != value)
                {
                    m_CurrentLouverPresetValue = value;
                    LouverPositionValid = false;
                }
            }
        }

        public int CurrentLouverLevel
        {
            get
            {
                return m_CurrentLouverPosition;
            }
            set
            {
                if (m_CurrentLouverPosition != value)
                {
                    m_CurrentLouverPosition = value;
                    CurrentLouverPreset = IsLouverOpen ? OpenLouverPresetIndex : CloseLouverPresetIndex;
                    LouverPositionValid = true;
                    
                    if (!m_UpdatingFromDriver)
                    {
                        DriverCommand Data = new DriverCommand(Command.LOUVERS_GOTO_LEVEL.ToString());
                        Data.AddStaticParameter("LEVEL", m_CurrentLouverPosition);
                        DataToDriver(Data.Data);
                    }
                    
                    PositionChanged.Invoke();
                }
            }
        }

        public void SendLouversStopCommand()
        {
            DataToDriver(Commands[(int)Command.LOUVERS_STOP].Data);
            LouverPositionValid = false;
            PositionChanged.Invoke();
        }
        
        public void SendLouversToggleCommand()
        {
            DataToDriver(Commands[(int)Command.LOUVERS_TOGGLE].Data);
            LouverPositionValid = false;
            PositionChanged.Invoke();
        }

        /// <summary>
        /// Unlike SetBlindsOpen, this does nothing when the cached louver preset is already the
        /// open preset 0.
        /// </summary>
        public void SetLouversOpen(int dummy)
        {
            if (CurrentLouverPreset != s_OpenPresetIndex)
            {
                if (!m_UpdatingFromDriver)
                {
                    DataToDriver(Commands[(int)Command.LOUVERS_OPEN].Data);
                    return;
                }
                
                CurrentLouverPreset = s_OpenPresetIndex;
                CurrentLouverLevel = s_OpenPositionValue;
                PositionChanged.Invoke();
            }
        }
        
        public void SetLouversClose(int dummy)
        {
            if (CurrentLouverPreset != m_LouverClosePresetIndex)
            {
                if (!m_UpdatingFromDriver)
                {
                    DataToDriver(Commands[(int)Command.LOUVERS_CLOSE].Data);
                    return;
                }
                
                CurrentLouverPreset = m_LouverClosePresetIndex;
                CurrentLouverLevel = s_ClosedPositionValue;
                PositionChanged.Invoke();
            }
        }
        
        public void SetLouversPreset(int PresetNumber)
        {
            if (CurrentLouverPreset != PresetNumber)
            {
                DriverCommand Data = new DriverCommand(Command.LOUVERS_GOTO_PRESET.ToString());
                Data.AddStaticParameter("PRESET", PresetNumber);
                DataToDriver(Data.Data);
                
                CurrentLouverPreset = PresetNumber;
                PositionChanged.Invoke();
            }
        }

        /// <summary>
        /// The reply returned by DataToDriverEx goes through OnDataFromDriver, the same path as
        /// other driver messages, so the query fills the same fields and raises the same events.
        /// </summary>
        private void QueryConfiguration()
        {
            DriverCommand Data = new DriverCommand("QUERY_CONFIGURATION");
            string Response = DataToDriverEx(Data.Data);
            OnDataFromDriver(Response);
        }

        /// <summary>
        /// Applies one XML message from the driver. Each known element overwrites its field
        /// directly, and missing elements leave their fields unchanged. A parse failure stops at
        /// the failing element: fields already read keep their new values, no event is raised and
        /// the exception is discarded.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            try
            {
                // While this flag is set, handlers of the events raised below can call the level
                // setters without sending commands to the device. The finally block clears it even
                // on failure.
                m_UpdatingFromDriver = true;
                
                XmlDataDocument doc = new XmlDataDocument();
                doc.LoadXml(xml);
                
                // These locals shadow the events of the same name, which is why the events are
                // invoked through this below. They record presence, not change: a message carrying
                // has_blinds with the old value still raises ConfigurationChanged.
                bool ConfigurationChanged = false;
                bool PositionChanged = false;
                
                ConfigurationChanged |= ExtractData(doc, "has_blinds", ref m_HasBlinds);
                ConfigurationChanged |= ExtractData(doc, "can_stop_blinds", ref m_BlindsCanStop);
                ConfigurationChanged |= ExtractData(doc, "blinds_preset_count", ref m_BlindsPresetCount);
                ConfigurationChanged |= ExtractData(doc, "can_designate_blinds_level", ref m_CanSetBlindsLevel);
                // The preset is written to the field directly, so unlike the CurrentBlindPreset
                // setter it does not clear BlindPositionValid.
                PositionChanged |= ExtractData(doc, "current_blinds_preset", ref m_CurrentPresetValue);
                bool BlindLevelReported = ExtractData(doc, "current_blinds_level", ref m_CurrentBlindPosition);
                PositionChanged |= BlindLevelReported;
                // A reported level marks the position valid. Without one, the flag keeps its
                // previous value.
                m_BlindPositionValid |= BlindLevelReported;
                
                ConfigurationChanged |= ExtractData(doc, "has_louvers", ref m_HasLouvers);
                ConfigurationChanged |= ExtractData(doc, "can_stop_louvers", ref m_LouversCanStop);
                ConfigurationChanged |= ExtractData(doc, "louvers_preset_count", ref m_LouverPresetCount);
                ConfigurationChanged |= ExtractData(doc, "can_designate_louvers_level", ref m_CanSetLouversLevel);
                PositionChanged |= ExtractData(doc, "current_louvers_preset", ref m_CurrentLouverPresetValue);
                bool LouverLevelReported = ExtractData(doc, "current_louvers_level", ref m_CurrentLouverPosition);
                PositionChanged |= LouverLevelReported;
                m_LouverPositionValid |= LouverLevelReported;
                
                // Close preset indices follow the preset counts; for example, blinds_preset_count
                // 3 makes the blinds close preset 4. They are recomputed only when at least one
                // configuration element arrived.
                if (ConfigurationChanged)
                {
                    m_ClosePresetIndex = m_BlindsPresetCount + 1;
                    m_LouverClosePresetIndex = m_LouverPresetCount + 1;
                    this.ConfigurationChanged.Invoke();
                }
                
                if (PositionChanged)
                {
                    this.PositionChanged.Invoke();
                }
            }
            catch (Exception e)
            {
                string Trash = e.Message;
            }
            finally
            {
                m_UpdatingFromDriver = false;
            }
        }

        /// <summary>
        /// Finds the first element with the given name anywhere in the document via the XPath
        /// //name. Returns true whenever the element exists, even if the parsed value equals the
        /// old one. Boolean.Parse accepts true or false in any letter case; other text, such as 1,
        /// throws FormatException, which OnDataFromDriver catches.
        /// </summary>
        bool ExtractData(XmlDocument CheckDoc, string NodeName, ref bool TargetVar)
        {
            bool VariableModified = false;
            XmlNode FoundNode = CheckDoc.SelectSingleNode("//" + NodeName);
            
            if (FoundNode != null)
            {
                TargetVar = Boolean.Parse(FoundNode.InnerText);
                VariableModified = true;
            }
            return VariableModified;
        }

        /// <summary>
        /// Same lookup as the bool overload. Int32.Parse throws on non-numeric or out-of-range
        /// text, and the field is assigned only after a successful parse.
        /// </summary>
        bool ExtractData(XmlDocument CheckDoc, string NodeName, ref int TargetVar)
        {
            bool VariableModified = false;
            XmlNode FoundNode = CheckDoc.SelectSingleNode("//" + NodeName);
            
            if (FoundNode != null)
            {
                TargetVar = Int32.Parse(FoundNode.InnerText);
                VariableModified = true;
            }
            return VariableModified;
        }

        /// <summary>
        /// Each UI property returns a new control bound to this driver on every get. Conditionals
        /// and Loops share ConditionalsControl and are told apart by CodeItemType.
        /// </summary>
        public override System.Windows.Forms.Control ControlControl
        {
            get
            {
                return new ControlControl(this);
            }
        }

        public override System.Windows.Forms.Control IconControl
        {
            get
            {
                return new IconControl(this);
            }
        }

        public override System.Windows.Forms.Control CommandsControl
        {
            get
            {
                return new CommandsControl(this);
            }
        }

        public override System.Windows.Forms.Control ConditionalsControl
        {
            get
            {
                return new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.Conditional);
            }
        }

        public override System.Windows.Forms.Control LoopsControl
        {
            get
            {
                return new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.Loop);
            }
        }

        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new EventsControl(this);
            }
        }
    }
}
