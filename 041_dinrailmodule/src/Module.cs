/*
 * Holds the state of one DIN rail module: circuit slots with amp, arc-fault and watt limits, one
 * channel per light, and module-wide readings such as temperature, volts and frequency. A dimming
 * module gets two circuit slots and any other gets four, all filled by the constructor, while the
 * channel list is built only when NumberLights is set. Callers then push channel readings through
 * updateChannel and circuit limits through updateCircuit. UsedWatts and UsedDimmingWatts sum the
 * watts of bound channels per circuit, to be read beside AllowedWatts and AllowedDimmingWatts. The
 * copy constructor builds new circuit and channel objects from another module's values.
 */
using System.Windows.Forms;

namespace din_rail_module
{
    class Module
    {
        /// <summary>
        /// Leaves chanList_ null and numberCircuits_ at 1, so NumberLights must be set before
        /// Channels, the used-watt getters or updateChannel can work on channels.
        /// </summary>
        public Module(bool dimmingModule)
        {
            this.dimmingModule_ = dimmingModule;
            this.maxModuleWatts = 0;
            if (dimmingModule_)
            {
                circuits_ = new CircuitInfo[2];
                circuits_[0] = new CircuitInfo(20, false, 0, 0);
                circuits_[1] = new CircuitInfo(20, false, 0, 0);
            }
            else
            {
                circuits_ = new CircuitInfo[4];
                circuits_[0] = new CircuitInfo(20, false, 0, 0);
                circuits_[1] = new CircuitInfo(20, false, 0, 0);
                circuits_[2] = new CircuitInfo(20);
                circuits_[3] = new CircuitInfo(20);
            }
        }
                
        /// <summary>
        /// Copies the settings and rebuilds the circuits and channels as new objects, so the two
        /// modules do not share those arrays.
        /// </summary>
        public Module(Module module)
        {
            this.dimmingModule_ = module.dimmingModule_;
            this.numberLights_ = module.NumberLights;                        
            this.frequency_ = module.Frequency;            
            this.nominalVoltage_ = module.NominalVoltage;            
            this.numberCircuits_ = module.NumberCircuits;
            this.inC4Panel = module.inC4Panel;
            this.maxModuleWatts = module.maxModuleWatts;
            circuits_ = new CircuitInfo[module.circuits_.Length];
            // Every slot gets a default first, so slots at or past NumberCircuits are never null
            // even though only the active ones are copied below.
            for (int i = 0; i < circuits_.Length; i++)
            {
                circuits_[i] = new CircuitInfo(20, false, 0, 0);
            }
            for (int i = 0; i < numberCircuits_; i++)
            {
                circuits_[i] = new CircuitInfo(module.circuits_[i].amps, module.circuits_[i].arcFault, module.circuits_[i].AllowedWatts, module.circuits_[i].AllowedDimmingWatts);
            }

            // Builds the list directly instead of through the NumberLights setter, so the source
            // channels' state is carried over rather than reset; the source must hold at least
            // NumberLights channels.
            chanList_ = new Channel[numberLights_];
            for (int i = 0; i < numberLights_; i++)
            {
                chanList_[i] = new Channel(module.Channels[i]);
            }
        }

        public Fault OverTemperature
        {
            get { return overTempFault; }
            set { overTempFault = value; }
        }

        public int Temperature
        {
            get { return temperature_; }
            set { temperature_ = value; }
        }
        public int MeasuredVolts
        {
            get { return measureVolts_; }
            set { measureVolts_ = value; }
        }
        public string AuxSwitchLocation
        {
            get { return auxSwitchLocation; }
            set { auxSwitchLocation = value; }
        }
        public int MaxModuleWatts
        {
            get { return maxModuleWatts; }
            set { maxModuleWatts = value; }
        }
        public bool InC4Panel
        {
            get { return inC4Panel; }
            set { inC4Panel = value; }
        }

        public bool DimmingModule
        {
            get { return dimmingModule_; }
        }

        public Channel[] Channels
        {
            get { return chanList_; }
        }
        public int NumberLights
        {
            get { return numberLights_; }
            set
            {
                int _numberLights = value;
                // Rebuilds only when no list exists or the count changes, so setting the same
                // count keeps channel data, while a new count replaces every channel with a fresh
                // one made from its index.
                if (chanList_ == null || _numberLights != numberLights_)
                {                    
                    numberLights_ = _numberLights;

                    chanList_ = new Channel[numberLights_];

                    for (int i = 0; i < numberLights_; i++)
                    {
                        chanList_[i] = new Channel(i);
                    };
                    
                }
            }
        }

        public int Frequency
        {
            get { return frequency_; }
            set { frequency_ = value; }
        }


        public int NominalVoltage
        {
            get { return nominalVoltage_; }
            set { nominalVoltage_ = value; }
        }

        public string[] NominalVoltages
        {
            get { return nominalVoltages_; }
            set { nominalVoltages_ = value; }
        }

        public bool[] CircuitArcFaults
        {
            get 
            {
                // Sized by NumberCircuits, which must not exceed the slot count set in the
                // constructor, 2 or 4, or the loop indexes past circuits_.
                bool[] arcFaults = new bool[numberCircuits_];
                for (int i = 0; i < numberCircuits_; i++)
                {
                    arcFaults[i] = circuits_[i].arcFault;
                }
                return arcFaults; 
            }            
        }


        public int NumberCircuits
        {
            get { return numberCircuits_; }
            set { numberCircuits_ = value; }
        }


        public int[] AllowedWatts
        {
            get 
            {
                int[] aw = new int[numberCircuits_];
                for (int i = 0; i < numberCircuits_; i++)
                {
                    aw[i] = circuits_[i].AllowedWatts;
                }
                return aw; 
            }            
        }

        /// <summary>
        /// Only bound channels count. In a dimming module the channels are split into two halves by
        /// position, and in any other module every pair of channels feeds one circuit, so
        /// NumberLights must be at most twice NumberCircuits there.
        /// </summary>
        public int[] UsedWatts
        {
            get 
            {
                int[] arrCI = new int[numberCircuits_];
                
                for (int i = 0; i < numberLights_; i++)
                {                    
                    if (chanList_[i].Bound)
                    {
                        int ci = 1;
                        if (dimmingModule_)
                        {
                            // With 8 lights and 2 circuits the boundary is 4, so channels 0 to 3
                            // go to circuit 0 and 4 to 7 to circuit 1; with 5 lights the boundary
                            // is 2, so circuit 1 gets three channels.
                            int circBoundary = numberLights_ / numberCircuits_;
                            if (numberCircuits_ == 1 || (i < circBoundary))
                            {
                                ci = 0;
                            }                            
                        }
                        else
                        {
                            // Integer division pairs channels: 0 and 1 go to circuit 0, 2 and 3 to
                            // circuit 1, 4 and 5 to circuit 2.
                            ci = (int)(i / 2);
                        }
                        arrCI[ci] += chanList_[i].Watts;      
                    }
                }

                return arrCI; 
            }
        }

        public int[] AllowedDimmingWatts
        {
            get 
            {
                // Always two entries read from the first two circuit slots, whatever
                // NumberCircuits holds.
                int[] aw = new int[2];
                for (int i = 0; i < 2; i++)
                {
                    aw[i] = circuits_[i].AllowedDimmingWatts;
                }
                return aw; 
            }            
        }

        public int[] UsedDimmingWatts
        {
            get 
            {
                // Always two entries, counting only channels that are both bound and dimmable; it
                // splits by position whether or not the module is a dimming one.
                int[] arrCI = new int[2];
                // With any circuit count other than 2 the boundary equals the light count, so
                // every channel falls into entry 0 and entry 1 stays 0.
                int circBoundary = numberLights_;
                if (numberCircuits_ == 2)
                {
                    // With 6 lights this is 3, so channels 0 to 2 go to entry 0 and 3 to 5 to
                    // entry 1.
                    circBoundary = numberLights_/2;                    
                }
                for (int i = 0; i < numberLights_; i++)
                {
                    if (chanList_[i].Bound && chanList_[i].Dimmable)
                    {
                        int ci = 1;
                        if (numberCircuits_ == 1 || (i < circBoundary))
                        {
                            ci = 0;
                        }

                        arrCI[ci] += chanList_[i].Watts;
                    }
                }
                return arrCI;
            }
        }

        public void updateChannel(int index, string name, Fault faultShortCircuit, Fault faultOverWattage,
                                 Fault faultOverTemperature, Fault faultGeneral, Fault faultMosfet, Fault faultRelayMosfet,
                                 Fault faultOverVoltage, int watts, bool bound,
                                 bool dimmable, bool arcFault,
                                float voltage, float frequency, float temperature)
        {
            // The check covers only the slot; the list itself must exist and index must lie below
            // NumberLights.
            if (chanList_[index] != null)
            {
                chanList_[index].Name = name;
                chanList_[index].Watts = watts;
                chanList_[index].Bound = bound;
                chanList_[index].Dimmable = dimmable;
                chanList_[index].ArcFault = arcFault;
                chanList_[index].FaultShortCircuit = faultShortCircuit;
                chanList_[index].FaultOverWattage = faultOverWattage;
                chanList_[index].FaultOverTemperature = faultOverTemperature;
                chanList_[index].FaultGeneral = faultGeneral;
                chanList_[index].FaultMosfet = faultMosfet;
                chanList_[index].FaultOverVoltage = faultOverVoltage;
                chanList_[index].FaultRelayMosfet = faultRelayMosfet;
                chanList_[index].Voltage = voltage;
                chanList_[index].Frequency = frequency;
                chanList_[index].Temperature = temperature;
            }
        }

        /// <summary>
        /// Overwrites the limits of one slot in place; any slot up to the constructor's count can
        /// be set, though the getters read only the first NumberCircuits, or the first two for
        /// dimming watts.
        /// </summary>
        public void updateCircuit(int index, int amps, bool arcFault, int aw, int adw)
        {
            circuits_[index].amps = amps;
            circuits_[index].arcFault = arcFault;
            circuits_[index].AllowedWatts = aw;
            circuits_[index].AllowedDimmingWatts = adw;
        }

        private int temperature_;
        private int measureVolts_;
        private int numberLights_;        
        private int frequency_;
        private int nominalVoltage_;
        private string[] nominalVoltages_;
        private CircuitInfo[] circuits_;
        private Channel[] chanList_;
        /// <summary>
        /// A new module reports a single circuit until NumberCircuits is set.
        /// </summary>
        private int numberCircuits_ = 1;
        private bool dimmingModule_ = false;
        private bool inC4Panel = false;
        private int maxModuleWatts;
        private string auxSwitchLocation;
        /// <summary>
        /// Stays NOT_AVAILABLE until OverTemperature is assigned.
        /// </summary>
        private Fault overTempFault = Fault.NOT_AVAILABLE;
    }

    
}
