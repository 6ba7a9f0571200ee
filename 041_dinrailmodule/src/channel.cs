using System;

namespace din_rail_module
{
    #region Channel Object
    //This Class represents a single channel of the module.
    public class Channel
    {
        // The different types of faults that can occur on a channel
        private Fault faultShortCircuit;
        private Fault faultOverWattage;
        private Fault faultOverTemperature;
        private Fault faultGeneral;
        private Fault faultMosfet;
        private Fault faultOverVoltage;
        private Fault faultRelayMosfet;

        // Circuit Name
        private string name;

        // Whether the channel is bound to a driver or not
        private bool bound;

        // Whether the channel is experiencing an ArcFault or not
        private bool arcFault;

        // How many watts the channel is measuring
        private int watts;

        // Whether the channel 'Watts' is dimmable
        private bool dimmable;

        // Which channel array index this class corresponds to
        //  Parameters ES6W1-3
        private int index;

        // The Line Parameters of the Din JackRabbit
        private float voltage;
        private float frequency;
        private float temperature;
        
        // Constructor for the different possible Din JackRabbit channel types
        // If a Channel is just a standard light fixture like face. Just give it a name and default the rest
        public Channel(int i)
        {
            // The there are no standard naming convetions at the time of implementation
            index = i;
            // The name starts as an empty string rather than null, so display code can use it
            // without a null check. Every fault starts as NOT_AVAILABLE until the first read from
            // the module replaces it.
            name = "";
            faultShortCircuit = Fault.NOT_AVAILABLE;
            faultOverWattage = Fault.NOT_AVAILABLE;
            faultOverTemperature = Fault.NOT_AVAILABLE;
            faultGeneral = Fault.NOT_AVAILABLE;
            faultMosfet = Fault.NOT_AVAILABLE;
            faultOverVoltage = Fault.NOT_AVAILABLE;
            faultRelayMosfet = Fault.NOT_AVAILABLE;
            bound = false;
            watts = 0;
            dimmable = true;
            arcFault = false;
            // Voltage and frequency are not assigned, so they default to 0 like the temperature,
            // until update supplies real line values.
            temperature = 0;
        }

        // Same as previous constructor but with required fields
        public Channel(int index, string name, Fault shortCircuit, Fault overWattage, Fault overTemperature, Fault general, 
                        Fault mosfet, Fault overVoltage, bool fault, bool arcFault, float volt, float freq, float temp)
        {
            // The index is the only identity a channel has, and no setter exists for it. A channel
            // built for one array slot stays tied to that slot for its whole life.
            this.index = index;
            this.name = name;
            this.faultShortCircuit = shortCircuit;
            this.faultOverWattage = overWattage;
            this.faultOverTemperature = overTemperature;
            this.faultGeneral = general;
            this.faultMosfet = mosfet;
            this.faultOverVoltage = overVoltage;
            // Binding, wattage and dimmability always start as unbound, 0 W and dimmable here,
            // whatever the caller passes. Later reads must set them through update or the
            // properties.
            this.bound = false;
            this.watts = 0;
            this.dimmable = true;
            this.arcFault = arcFault;
            this.voltage = volt;
            this.frequency = freq;
            this.temperature = temp;
        }

        // A copy constructor
        public Channel(Channel channel)
        {
            // Every field is copied, including the index, so the copy reports the same ChannelNum
            // as the source. A change made to one object's fields afterwards does not change the
            // other's fields.
            index = channel.index;
            this.name = channel.Name;
            this.faultShortCircuit = channel.faultShortCircuit;
            this.faultOverWattage = channel.faultOverWattage;
            this.faultOverTemperature = channel.faultOverTemperature;
            this.faultGeneral = channel.faultGeneral;
            this.faultMosfet = channel.faultMosfet;
            this.faultOverVoltage = channel.faultOverVoltage;
            this.faultRelayMosfet = channel.faultRelayMosfet;
            this.bound = channel.Bound;
            this.watts = channel.Watts;
            this.dimmable = channel.Dimmable;
            this.arcFault = channel.ArcFault;
            this.voltage = channel.voltage;
            this.frequency = channel.frequency;
            this.temperature = channel.temperature;
        }

        #region Property Accessors and Setters
        public Fault FaultShortCircuit
        {
            get
            {
                return this.faultShortCircuit;
            }
            set
            {
                this.faultShortCircuit = value;
            }
        }
        public Fault FaultOverWattage
        {
            get
            {
                return this.faultOverWattage;
            }
            set
            {
                this.faultOverWattage = value;
            }
        }
        public Fault FaultOverTemperature
        {
            get
            {
                return this.faultOverTemperature;
            }
            set
            {
                this.faultOverTemperature = value;
            }
        }
        public Fault FaultGeneral
        {
            get
            {
                return this.faultGeneral;
            }
            set
            {
                this.faultGeneral = value;
            }
        }
        public Fault FaultMosfet
        {
            get
            {
                return this.faultMosfet;
            }
            set
            {
                this.faultMosfet = value;
            }
        }
        public Fault FaultOverVoltage
        {
            get
            {
                return this.faultOverVoltage;
            }
            set
            {
                this.faultOverVoltage = value;
            }
        }
        public Fault FaultRelayMosfet
        {
            get
            {
                return this.faultRelayMosfet;
            }
            set
            {
                this.faultRelayMosfet = value;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// This is read-only because it mirrors the index given at construction. The index selects
        /// which channel array entry this object stands for.
        /// </summary>
        public int ChannelNum
        {
            get
            {
                return this.index;
            }
        }
        /// <summary>
        /// Wattage is only ever changed through this setter. Neither constructor nor update takes a
        /// measured value; both constructors start it at 0.
        /// </summary>
        public int Watts
        {
            get
            {
                return this.watts;
            }
            set
            {
                this.watts = value;
            }
        }
        public bool ArcFault
        {
            get
            {
                return this.arcFault;
            }
            set
            {
                this.arcFault = value;
            }
        }
        public bool Bound
        {
            get
            {
                return this.bound;
            }
            set
            {
                this.bound = value;
            }
        }
        public bool Dimmable
        {
            get
            {
                return this.dimmable;
            }
            set
            {
                this.dimmable = value;
            }
        }
        public float Voltage
        {
            get
            {
                return this.voltage;
            }
            set
            {
                this.voltage = value;
            }
        }
        public float Frequency
        {
            get
            {
                return this.frequency;
            }
            set
            {
                this.frequency = value;
            }
        }
        public float Temperature
        {
            get
            {
                return this.temperature;
            }
            set
            {
                this.temperature = value;
            }
        }
        #endregion

        // Allow channels to be updated when data is read once at the beginning. It can also be used for quick updates at runtime
        public void update(string name, Fault newFaultShortCircuit, Fault newFaultOverWattage, Fault newFaultOverTemperature, Fault newFaultGeneral, 
                           Fault newFaultMosfet, Fault newFaultRelayMosfet, Fault newFaultOverVoltage, 
                           bool isBound, bool isArcFault, float newVoltage, float newFrequency, float newTemperature)
        {
            // The update refreshes everything read from the module except the index, Watts and
            // Dimmable, which keep their current values. Note the parameter order puts the relay
            // MOSFET fault before the over-voltage fault, which differs from the constructor's
            // order, so callers passing positional arguments must follow this signature.
            this.name = name;
            this.faultShortCircuit = newFaultShortCircuit;
            this.faultOverWattage = newFaultOverWattage;
            this.faultOverTemperature = newFaultOverTemperature;
            this.faultGeneral = newFaultGeneral;
            this.faultMosfet = newFaultMosfet;
            this.faultRelayMosfet = newFaultRelayMosfet;
            this.faultOverVoltage = newFaultOverVoltage;
            this.bound = isBound;
            this.arcFault = isArcFault;
            this.voltage = newVoltage;
            this.frequency = newFrequency;
            this.temperature = newTemperature;
        }

        
    }
    #endregion

    // 'Circuit Info' is the static information from the different Din DimmerRail variations
    internal class CircuitInfo
    {
        // How many amps a channel can support
        public int amps;

        // Whether the channel supports arcFault or not
        public bool arcFault;

        // How many WATTS each channel 'should' be
        private int allowedWatts;

        // How many dimming WATTS each channel 'should' be
        private int allowedDimmingWatts;

        // Take in the number of amps
        public CircuitInfo(int numAmps, bool arcFaultSet, int aw, int adw)
        {
            // This sets the fixed ratings of one module variant. No check is made that the dimming
            // allowance is at or below the total allowance, or that any value is positive.
            this.amps = numAmps;
            this.arcFault = arcFaultSet;
            this.allowedWatts = aw;
            this.allowedDimmingWatts = adw;
        }

        // Take in only the number of amps and default the rest
        public CircuitInfo(int numAmps)
        {
            // AllowedWatts and AllowedDimmingWatts are not assigned here, so they stay 0 until set
            // through their properties. Arc-fault support defaults to false.
            this.amps = numAmps;
            this.arcFault = false;
        }

        /// <summary>
        /// This is the wattage a channel of this variant should carry. It is stored only, with no
        /// comparison against a channel's measured Watts in this class.
        /// </summary>
        public int AllowedWatts
        {
            get
            {
                return this.allowedWatts;
            }
            set
            {
                this.allowedWatts = value;
            }
        }
        /// <summary>
        /// This is the wattage allowed when the channel is dimmed. It is separate from AllowedWatts
        /// and is kept independently by its own setter.
        /// </summary>
        public int AllowedDimmingWatts
        {
            get
            {
                return this.allowedDimmingWatts;
            }
            set
            {
                this.allowedDimmingWatts = value;
            }
        }
    }
}
