using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace pool {
    public partial class Driver : ProxyBase {
        /// <summary>
        /// Filter for setup parsing: an aux_types entry is kept only if its type child text equals
        /// one of these exactly, since List.Contains uses case-sensitive string equality, so "list"
        /// would be dropped.
        /// </summary>
        private readonly List<string> m_validAuxTypes = new List<string> { "LIST", "RANGE" };
        /// <summary>
        /// Filled only from max_aux inside a pool_setup message; stays 0 until one parses.
        /// </summary>
        private int m_maxauxbuttons = 0;
        /// <summary>
        /// MinTemp and MaxTemp stay -1 until set, either inside pool_setup, which raises no event,
        /// or from a standalone temp_min or temp_max root, which does.
        /// </summary>
        public int MinTemp = -1;
        public int MaxTemp = -1;
        /// <summary>
        /// Backs the Scale property only; incoming scale messages update CurrentScale, never this
        /// field.
        /// </summary>
        private TemperatureScaleUnits m_scale = TemperatureScaleUnits.F;
        /// <summary>
        /// These lists are cleared and refilled in place, never replaced, so references handed out
        /// by the properties below and passed to event handlers always see the latest contents.
        /// </summary>
        private List<string> m_poolPumpModes = new List<string>();
        private List<string> m_spaPumpModes = new List<string>();
        private List<XElement> m_poolHeatModes = new List<XElement>();
        private List<XElement> m_spaHeatModes = new List<XElement>();
        private List<XElement> m_poolHeatStates = new List<XElement>();
        private List<XElement> m_spaHeatStates = new List<XElement>();
        private List<XElement> m_auxTypes = new List<XElement>();
        private List<XElement> m_auxButtons = new List<XElement>();
        private List<XElement> m_availAuxButtons = new List<XElement>();
        private List<XElement> m_auxModes = new List<XElement>();
        /// <summary>
        /// Serialises every call to OnDataFromDriver, so two messages are never parsed at the same
        /// time.
        /// </summary>
        private readonly object m_dataLock = new object();

        public string Scale {
            get => m_scale.ToString();
            set {
                // Any value other than "f" or "F" selects Celsius, so "X" or an empty string gives
                // C; a null value throws on ToUpper.
                if (value.ToUpper() == "F") {
                    m_scale = TemperatureScaleUnits.F;
                }
                else {
                    m_scale = TemperatureScaleUnits.C;
                }
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy; code reading it outside m_dataLock may see it
        /// emptied part-way through an update.
        /// </summary>
        public List<string> PoolPumpModes => m_poolPumpModes;

        public List<string> SpaPumpModes => m_spaPumpModes;

        public List<XElement> PoolHeatModes => m_poolHeatModes;

        public List<XElement> SpaHeatModes => m_spaHeatModes;

        public List<XElement> PoolHeatStates => m_poolHeatStates;

        public List<XElement> SpaHeatStates => m_spaHeatStates;

        public List<XElement> AuxillaryTypes => m_auxTypes;

        public List<XElement> AuxiliaryButtons => m_auxButtons;

        public List<XElement> AvailableAuxiliaryButtons => m_availAuxButtons;

        public List<XElement> AuxiliaryModes => m_auxModes;

        /// <summary>
        /// The &amp;&amp; means GetCapability is only called when HasCapability returns true;
        /// bool.Parse accepts "true" or "false" in any case, but text such as "1" or "yes" throws
        /// FormatException.
        /// </summary>
        public bool ProvidesAuxList => HasCapability("provides_aux_list") && bool.Parse(GetCapability("provides_aux_list"));

        public bool HasSpa { get; set; }

        public bool HasPool { get; set; }

        public bool HasAir { get; set; }

        public bool PumpButtonEnabled { get; set; }

        public string PumpButtonText { get; set; }

        public string CurrentScale { get; set; }

        public string CurrentSpaMode { get; set; }

        public string CurrentPoolMode { get; set; }

        public int CurrentPoolSetPoint { get; set; }

        public int CurrentSpaSetPoint { get; set; }
        
        public int CurrentPoolTemperature { get; set; }

        public int CurrentSpaTemperature { get; set; }

        public int CurrentAirTemperature { get; set; }

        /// <summary>
        /// Plain wrapper over m_maxauxbuttons; setting it raises no event.
        /// </summary>
        public int MaxAuxillaryButtons {
            get =>
                m_maxauxbuttons;
            set =>
                m_maxauxbuttons = value;
        }

        // Spa based events

        public event SpaModeChangedHandler SpaModeChanged;
        public event SpaPumpModesChangedHandler SpaPumpModesChanged;
        public event SpaSetPointChangedHandler SpaSetPointChanged;
        public event SpaTemperatureChangedHandler SpaTemperatureChanged;
        public event SpaHeatModeChangedHandler SpaHeaterModesChanged;
        public event SpaHeatModeListChangedHandler SpaHeaterModesListChanged;

        // Pool based events

        public event PoolModeChangedHandler PoolModeChanged;
        public event PoolPumpModesChangedHandler PoolPumpModesChanged;
        public event PoolSetPointChangedHandler PoolSetPointChanged;
        public event PoolTemperatureChangedHandler PoolTemperatureChanged;
        public event PoolHeatModeChangedHandler PoolHeaterModesChanged;
        public event PoolHeatModeListChangedHandler PoolHeaterModesListChanged;

        // Common events

        public event PumpButtonStateChangedHandler PumpButtonStateChanged;
        public event ScaleChangedHandler ScaleChanged;
        public event AirTemperatureChangedHandler AirTemperatureChanged;
        public event ButtonNamesChangedHandler ButtonNamesChanged;
        public event AuxModesChangedHandler AuxModesChanged;
        public event AuxiliariesChangedHandler AuxiliariesChanged;
        public event HasSpaChangedHandler HasSpaChanged;
        public event HasPoolChangedHandler HasPoolChanged;
        public event HasAirChangedHandler HasAirChanged;
        public event MinTemperatureChangedHandler MinTemperatureChanged;
        public event MaxTemperatureChangedHandler MaxTemperatureChanged;

        /// <summary>
        /// Defaults assume spa, pool and air sensor all exist and the pump button is enabled until
        /// pool_properties or pool_state say otherwise; -1 marks a temperature or set point that
        /// has not yet been reported.
        /// </summary>
        public Driver() : base("30", "PoolDeviceProxy", "pool") {
            // Set defaults.
            HasSpa = true;
            HasPool = true;
            HasAir = true;
            PumpButtonEnabled = true;
            CurrentAirTemperature = -1;
            CurrentScale = TemperatureScaleUnits.F.ToString();
            CurrentPoolMode = string.Empty;
            CurrentPoolSetPoint = -1;
            CurrentPoolTemperature = -1;
            CurrentSpaMode = string.Empty;
            CurrentSpaSetPoint = -1;
            CurrentSpaTemperature = -1;
        }

        // Event raising methods.

        protected void OnHasSpaChanged() {
            // Each raiser passes the current cached value; ?.Invoke skips the call when nothing is
            // subscribed. These run on the thread that called OnDataFromDriver while m_dataLock is
            // held, so a slow handler delays the next message.
            HasSpaChanged?.Invoke(HasSpa);
        }

        protected void OnHasPoolChanged() {
            HasPoolChanged?.Invoke(HasPool);
        }

        protected void OnHasAirChanged() {
            HasAirChanged?.Invoke(HasAir);
        }

        protected void OnMinTemperatureChanged() {
            MinTemperatureChanged?.Invoke(MinTemp);
        }

        protected void OnMaxTemperatureChanged() {
            MaxTemperatureChanged?.Invoke(MaxTemp);
        }

        protected void OnAirTemperatureChanged() {
            AirTemperatureChanged?.Invoke(CurrentAirTemperature);
        }

        protected void OnScaleChanged() {
            ScaleChanged?.Invoke(CurrentScale);
        }

        protected void OnAuxModeChanged() {
            // Passes the list object itself; when raised from OnDataFromDriver the monitor on
            // m_auxModes is still held by this thread.
            AuxModesChanged?.Invoke(m_auxModes);
        }

        protected void OnAuxiliariesChanged() {
            AuxiliariesChanged?.Invoke();
        }

        /// <summary>
        /// Forwards the supplied string unchanged; unlike the other raisers it reads no cached
        /// field.
        /// </summary>
        protected void OnButtonNamesChanged(string ButtonList) {
            ButtonNamesChanged?.Invoke(ButtonList);
        }

        protected void OnSpaModeChanged() {
            SpaModeChanged?.Invoke(CurrentSpaMode);
        }

        protected void OnSpaTemperatureChanged() {
            SpaTemperatureChanged?.Invoke(CurrentSpaTemperature);
        }

        protected void OnSpaSetPointChanged() {
            SpaSetPointChanged?.Invoke(CurrentSpaSetPoint);
        }

        protected void OnSpaPumpModeNamesChanged() {
            SpaPumpModesChanged?.Invoke(SpaPumpModes);
        }

        protected void OnSpaHeatModeChanged() {
            // Sends the spa heat states list; a change to the list of available spa heat modes is
            // signalled by the parameterless SpaHeaterModesListChanged instead.
            SpaHeaterModesChanged?.Invoke(SpaHeatStates);
        }

        protected void OnSpaHeatModeListChanged() {
            SpaHeaterModesListChanged?.Invoke();
        }

        protected void OnPumpButtonStateChanged() {
            // Both values go out together, so handlers always get the enabled flag and its
            // matching label.
            PumpButtonStateChanged?.Invoke(PumpButtonEnabled, PumpButtonText);
        }

        protected void OnPoolModeChanged() {
            PoolModeChanged?.Invoke(CurrentPoolMode);
        }

        protected void OnPoolTemperatureChanged() {
            PoolTemperatureChanged?.Invoke(CurrentPoolTemperature);
        }

        protected void OnPoolSetPointChanged() {
            PoolSetPointChanged?.Invoke(CurrentPoolSetPoint);
        }

        protected void OnPoolPumpModeNamesChanged() {
            PoolPumpModesChanged?.Invoke(PoolPumpModes);
        }

        protected void OnPoolHeatModeChanged() {
            PoolHeaterModesChanged?.Invoke(PoolHeatStates);
        }

        protected void OnPoolHeatModeListChanged() {
            PoolHeaterModesListChanged?.Invoke();
        }

        // Local methods

        public void GetProperties() {
            // Snapshot of pool device static and state info.
            var res = SendRequestToDriver("GET_SETUP");
            // Setup comes first because it supplies pump modes, heat modes, aux types and
            // temperature limits; properties then say which bodies exist, and state fills in
            // current values. An empty reply is ignored by OnDataFromDriver's early return.
            OnDataFromDriver(res);
            // Snapshot of pool device visibility and capabilities.
            res = SendRequestToDriver("GET_PROPERTIES");
            OnDataFromDriver(res);
            // Snapshot of pool device state info.
            res = SendRequestToDriver("GET_STATE");
            OnDataFromDriver(res);
            // Snapshot of auxiliary button current states.
            if (ProvidesAuxList) {
                // Only fetched when the capability reports true; GetAuxList below sends the same
                // request with no such check.
                res = SendRequestToDriver("GET_AUX_LIST");
                OnDataFromDriver(res);
            }
        }

        /// <summary>
        /// Lighter refresh that re-reads just the live state, leaving setup and properties as
        /// cached.
        /// </summary>
        public void GetState() {
            // Snapshot of pool device state info.
            var res = SendRequestToDriver("GET_STATE");
            OnDataFromDriver(res);
        }

        /// <summary>
        /// Sends GET_AUX_LIST without checking ProvidesAuxList; the aux_list reply refills
        /// AuxiliaryButtons and raises AuxiliariesChanged.
        /// </summary>
        public void GetAuxList() {
            // Snapshot of auxiliary button current states.
            var res = SendRequestToDriver("GET_AUX_LIST");
            OnDataFromDriver(res);
        }

        // Processing event from driver.

        public override void OnDataFromDriver(string xml) {
            // Local copy of the lock object; the lock below is held for the whole parse and for
            // every event raised from it.
            var mylock = m_dataLock;
            // Verify we have some data.
            if (string.IsNullOrEmpty(xml)) return;
            lock (mylock) {
                try {
                    // XElement.Parse throws on malformed XML; the outer catch at the end swallows
                    // it, so such a message changes nothing.
                    var root = XElement.Parse(xml);
                    // Matching uses the name's string form, which includes any namespace in
                    // braces, so a root in a namespace matches none of these checks.
                    if (root.Name.ToString().Equals("pool_setup")) {
                        // Store maximum number of Auxiliary Buttons
                        try { m_maxauxbuttons = Convert.ToInt32(root.Element("max_aux").Value); } catch { }
                        // Both limits share one try: if temp_min parses but temp_max is missing,
                        // MinTemp is updated and MaxTemp keeps its old value. No min or max event
                        // is raised from here.
                        try {
                            // Store minimum and maximum temperature settings
                            MinTemp = Convert.ToInt32(root.Element("temp_min").Value);
                            MaxTemp = Convert.ToInt32(root.Element("temp_max").Value);
                        }
                        catch { }
                        // Clear runs before the element is read, so a missing pool_pumpmodes
                        // leaves the list empty with no event. Only the outer text is trimmed:
                        // "Off,Low, High" gives "Off", "Low" and " High", and empty text gives one
                        // empty entry.
                        try {
                            // Store the Pool Pump Modes
                            m_poolPumpModes.Clear();
                            m_poolPumpModes.AddRange(
                                root.Element("pool_pumpmodes").Value
                                    .Trim()
                                    .Split(
                                        new[] { ',' }
                                    ).ToList<string>()
                            );
                            // Process the pool pump modes change.
                            OnPoolPumpModeNamesChanged();
                        }
                        catch { }
                        try {
                            // Store the Spa Pump Mode
                            m_spaPumpModes.Clear();
                            m_spaPumpModes.AddRange(
                                root.Element("spa_pumpmodes").Value
                                    .Trim()
                                    .Split(
                                        new[] { ',' }
                                    ).ToList<string>()
                            );
                            // Process the spa pump modes change.
                            OnSpaPumpModeNamesChanged();
                        }
                        catch { }
                        // Heat modes are stored as the parsed child elements, so consumers read
                        // their children or attributes; a missing pool_heat_modes clears the list
                        // without raising the event.
                        try {
                            // Store the Pool Heater states
                            m_poolHeatModes.Clear();
                            foreach (var mode in from mode in root.Element("pool_heat_modes").Elements()
                                                 select mode) {
                                m_poolHeatModes.Add(mode);
                            }
                            OnPoolHeatModeListChanged();
                        }
                        catch { }
                        try {
                            // Store the Spa Heater states
                            m_spaHeatModes.Clear();
                            foreach (var mode in from mode in root.Element("spa_heat_modes").Elements()
                                                 select mode) {
                                m_spaHeatModes.Add(mode);
                            }
                            OnSpaHeatModeListChanged();
                        }
                        catch { }
                        // The inner catch swallows any parse failure and the finally always
                        // prepends the TOGGLE entry, so after any pool_setup the list holds at
                        // least that one entry at index 0.
                        try {
                            // Store the Auxillary Types
                            try {
                                m_auxTypes.Clear();
                                foreach (var type in from type in root.Element("aux_types").Elements()
                                                     select type) {
                                    // An entry with no type child throws here and ends the loop,
                                    // keeping only the entries accepted before it.
                                    if (m_validAuxTypes.Contains(type.Element("type").Value)) {
                                        m_auxTypes.Add(type);
                                    }
                                }
                            }
                            catch { }
                        }
                        finally {
                            // There is no toggle aux type defined, so we make one up.
                            var toggle_aux = new XElement(
                                "aux_type",
                                new XElement("type", "TOGGLE"),
                                new XElement("name", "Toggle")
                            );
                            // Inserted after filtering, so TOGGLE bypasses m_validAuxTypes and
                            // always stays first.
                            m_auxTypes.Insert(0, toggle_aux);
                        }
                    }

                    // Convert.ToBoolean accepts "true" or "false" in any case; other text such as
                    // "1" throws, leaving the flag unchanged and its event unraised.
                    if (root.Name.ToString().Equals("pool_properties")) {
                        try {
                            // Has Air
                            HasAir = Convert.ToBoolean(root.Element("hasair").Value);
                            OnHasAirChanged();
                        }
                        catch { }
                        try {
                            // Has Spa
                            HasSpa = Convert.ToBoolean(root.Element("hasspa").Value);
                            OnHasSpaChanged();
                        }
                        catch { }
                        try {
                            // Has Pool
                            HasPool = Convert.ToBoolean(root.Element("haspool").Value);
                            OnHasPoolChanged();
                        }
                        catch { }
                        // Unlike the standalone aux_list root, this path raises no
                        // AuxiliariesChanged, and a missing aux_list/items path leaves the button
                        // list empty.
                        try {
                            // The configured Aux List on the thermostat.
                            m_auxButtons.Clear();
                            foreach (var item in from item in root.Element("aux_list").Element("items").Elements()
                                                 select item) {
                                m_auxButtons.Add(item);
                            }
                        }
                        catch { }
                    }

                    // Each field of the state snapshot is independent: one bad element does not
                    // stop the rest from being applied.
                    if (root.Name.ToString().Equals("pool_state")) {
                        try {
                            CurrentSpaMode = root.Element("spamode").Value;
                            OnSpaModeChanged();
                        }
                        catch { }
                        try {
                            // The pool mode is read from the pumpmode element.
                            CurrentPoolMode = root.Element("pumpmode").Value;
                            OnPoolModeChanged();
                        }
                        catch { }
                        try {
                            // pump_button_state is optional; when absent, the old enabled flag and
                            // text stay and no event fires. If enabled parses but text is missing,
                            // only the flag changes and no event fires.
                            if (root.Element("pump_button_state") != null) {
                                PumpButtonEnabled =
                                    Convert.ToBoolean(root.Element("pump_button_state").Element("enabled").Value);
                                PumpButtonText = root.Element("pump_button_state").Element("text").Value;
                                OnPumpButtonStateChanged();
                            }
                        }
                        catch { }
                        try {
                            CurrentPoolSetPoint = Convert.ToInt32(root.Element("pool_setpoint").Value);
                            OnPoolSetPointChanged();
                        }
                        catch { }
                        try {
                            CurrentSpaSetPoint = Convert.ToInt32(root.Element("spa_setpoint").Value);
                            OnSpaSetPointChanged();
                        }
                        catch { }
                        try {
                            CurrentPoolTemperature = Convert.ToInt32(root.Element("pool_temp").Value);
                            OnPoolTemperatureChanged();
                        }
                        catch { }
                        try {
                            CurrentSpaTemperature = Convert.ToInt32(root.Element("spa_temp").Value);
                            OnSpaTemperatureChanged();
                        }
                        catch { }
                        try {
                            // Upper-cased so "c" and "C" both give "C"; m_scale and the Scale
                            // property are not touched.
                            CurrentScale = root.Element("scale").Value.ToUpper();
                            OnScaleChanged();
                        }
                        catch { }
                        try {
                            CurrentAirTemperature = Convert.ToInt32(root.Element("air_temp").Value);
                            OnAirTemperatureChanged();
                        }
                        catch { }
                        try {
                            // Waits at most 50 ms for the monitor on the aux modes list; if
                            // another thread holds it longer, this update is skipped entirely,
                            // with no retry, and the old modes stay.
                            if (Monitor.TryEnter(m_auxModes, 50)) {
                                try {
                                    m_auxModes.Clear();
                                    foreach (var mode in from mode in root.Element("aux_state").Elements()
                                                         select mode) {
                                        m_auxModes.Add(mode);
                                    }
                                    OnAuxModeChanged();
                                }
                                finally {
                                    // Released in finally so the monitor is freed even when
                                    // aux_state is missing and the loop throws.
                                    Monitor.Exit(m_auxModes);
                                }
                            }
                        }
                        catch { }
                        try {
                            // Heat states are cleared first, so a missing pool_heatstate leaves
                            // the list empty with no event raised.
                            m_poolHeatStates.Clear();
                            foreach (var state in from state in root.Element("pool_heatstate").Elements()
                                                  select state) {
                                m_poolHeatStates.Add(state);
                            }
                            OnPoolHeatModeChanged();
                        }
                        catch { }
                        try {
                            m_spaHeatStates.Clear();
                            foreach (var state in from state in root.Element("spa_heatstate").Elements()
                                                  select state) {
                                m_spaHeatStates.Add(state);
                            }
                            OnSpaHeatModeChanged();
                        }
                        catch { }
                    }

                    // Standalone aux-list message, such as the GET_AUX_LIST reply; handlers of
                    // AuxiliariesChanged take no argument and read AuxiliaryButtons.
                    if (root.Name.ToString().Equals("aux_list")) {
                        try {
                            m_auxButtons.Clear();
                            foreach (var item in from item in root.Element("items").Elements()
                                                 select item) {
                                m_auxButtons.Add(item);
                            }
                            OnAuxiliariesChanged();
                        }
                        catch { }
                    }

                    // Fills AvailableAuxiliaryButtons without raising any event; consumers must
                    // read the property when they need it.
                    if (root.Name.ToString().Equals("avail_aux_list")) {
                        try {
                            m_availAuxButtons.Clear();
                            foreach (var item in from item in root.Element("items").Elements()
                                                 select item) {
                                m_availAuxButtons.Add(item);
                            }
                        }
                        catch { }
                    }

                    // Single-value roots carry their value as text: <temp_min>40</temp_min> sets
                    // MinTemp to 40 and raises MinTemperatureChanged.
                    if (root.Name.ToString().Equals("temp_min")) {
                        try {
                            MinTemp = Convert.ToInt32(root.Value);
                            OnMinTemperatureChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("temp_max")) {
                        try {
                            MaxTemp = Convert.ToInt32(root.Value);
                            OnMaxTemperatureChanged();
                        }
                        catch { }
                    }

                    // The heat state children sit directly under the root here, not under a
                    // wrapping element as in pool_state.
                    if (root.Name.ToString().Equals("pool_heatstate")) {
                        try {
                            m_poolHeatStates.Clear();
                            foreach (var state in from state in root.Elements()
                                                  select state) {
                                m_poolHeatStates.Add(state);
                            }
                            OnPoolHeatModeChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("spa_heatstate")) {
                        try {
                            m_spaHeatStates.Clear();
                            foreach (var state in from state in root.Elements()
                                                  select state) {
                                m_spaHeatStates.Add(state);
                            }
                            OnSpaHeatModeChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("spamode")) {
                        try {
                            CurrentSpaMode = root.Value;
                            OnSpaModeChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("pumpmode")) {
                        try {
                            CurrentPoolMode = root.Value;
                            OnPoolModeChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("pool_setpoint")) {
                        try {
                            CurrentPoolSetPoint = Convert.ToInt32(root.Value);
                            OnPoolSetPointChanged();
                        }
                        catch { }
                    }

                    // Both enabled and text must be present here; if enabled parses but text is
                    // missing, the flag changes but no event fires.
                    if (root.Name.ToString().Equals("pump_button_state")) {
                        try {
                            PumpButtonEnabled = Convert.ToBoolean(root.Element("enabled").Value);
                            PumpButtonText = root.Element("text").Value;
                            OnPumpButtonStateChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("spa_setpoint")) {
                        try {
                            CurrentSpaSetPoint = Convert.ToInt32(root.Value);
                            OnSpaSetPointChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("pool_temp")) {
                        try {
                            CurrentPoolTemperature = Convert.ToInt32(root.Value);
                            OnPoolTemperatureChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("spa_temp")) {
                        try {
                            CurrentSpaTemperature = Convert.ToInt32(root.Value);
                            OnSpaTemperatureChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("scale")) {
                        try {
                            CurrentScale = root.Value.ToUpper();
                            OnScaleChanged();
                        }
                        catch { }
                    }

                    if (root.Name.ToString().Equals("air_temp")) {
                        try {
                            CurrentAirTemperature = Convert.ToInt32(root.Value);
                            OnAirTemperatureChanged();
                        }
                        catch { }
                    }

                    // The if chain turns into else-if from here; root names are distinct, so the
                    // result matches separate checks. Unlike the pool_state path this has no inner
                    // try, so an exception goes to the outer catch once the finally has released
                    // the monitor.
                    if (root.Name.ToString().Equals("aux_state")) {
                        if (Monitor.TryEnter(m_auxModes, 50)) {
                            try {
                                m_auxModes.Clear();
                                foreach (var mode in from mode in root.Elements()
                                                     select mode) {
                                    m_auxModes.Add(mode);
                                }
                                OnAuxModeChanged();
                            }
                            finally {
                                Monitor.Exit(m_auxModes);
                            }
                        }
                    }
                    else if (root.Name.ToString().Equals("pool_heat_modes")) {
                        // Replaces the pool heat-mode list on its own, without a full setup
                        // message.
                        try {
                            // Store the Pool Heater states
                            m_poolHeatModes.Clear();
                            foreach (var mode in from mode in root.Elements()
                                                 select mode) {
                                m_poolHeatModes.Add(mode);
                            }
                            OnPoolHeatModeListChanged();
                        }
                        catch { }
                    }
                    else if (root.Name.ToString().Equals("spa_heat_modes")) {
                        try {
                            // Store the Spa Heater states
                            m_spaHeatModes.Clear();
                            foreach (var mode in from mode in root.Elements()
                                                 select mode) {
                                m_spaHeatModes.Add(mode);
                            }
                            OnSpaHeatModeListChanged();
                        }
                        catch { }
                    }
                    else if (root.Name.ToString().Equals("pool_pumpmodes")) {
                        // Same splitting rules as in setup: only outer whitespace is trimmed and
                        // entries keep inner spaces.
                        try {
                            // Store the Pool Pump Mode
                            m_poolPumpModes.Clear();
                            m_poolPumpModes.AddRange(
                                root.Value
                                    .Trim()
                                    .Split(
                                        new[] { ',' }
                                    ).ToList<string>()
                            );
                            OnPoolPumpModeNamesChanged();
                        }
                        catch { }
                    }
                    else if (root.Name.ToString().Equals("spa_pumpmodes")) {
                        // Spa counterpart of the block above, raising SpaPumpModesChanged with the
                        // refilled list.
                        try {
                            // Store the Spa Pump Mode
                            m_spaPumpModes.Clear();
                            m_spaPumpModes.AddRange(
                                root.Value
                                    .Trim()
                                    .Split(
                                        new[] { ',' }
                                    ).ToList<string>()
                            );
                            OnSpaPumpModeNamesChanged();
                        }
                        catch { }
                    }
                }
                catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Each access builds a new control bound to this driver, so repeated reads return distinct
        /// instances.
        /// </summary>
        public override Control ControlControl => new ControlControl(this);

        public override Control ConditionalsControl => new ConditionalsControl(this, CodeItemType.Conditional);

        /// <summary>
        /// Reuses the conditionals control, switched to loop items by the CodeItemType argument.
        /// </summary>
        public override Control LoopsControl => new ConditionalsControl(this, CodeItemType.Loop);

        public override Control EventsControl => new EventsControl(this);

        public override Control CommandsControl => new CommandsControl(this);

        public override Control IconControl => new IconControl(this);

        public override Control PropertiesControl => new PropertiesControl(this);

        /// <summary>
        /// Returns null, so no identify control is provided for this device type.
        /// </summary>
        public override Control IdentifyControl => null;
    }
}
