/*
 * Gathers report data for one DIN-rail module device: its ID, name, model and a three-level
 * location, then every class of every visible binding of the device. Slot-class bindings that are
 * bound mark the module as seated in a panel. Light-class bindings are parsed as XML for channel,
 * circuit ratings, voltage and override location, and bound ones on a ProxyDevice each add a Load.
 * The device's config data file then picks a description and terminal block. ModuleReportForm
 * builds one of these per module device and keeps only those whose BoundToPanel stays false.
 */
using System;
using System.Collections.Generic;
using Quasario.Client;
using System.Xml;

namespace Quasario.Reports
{
    class Module
    {
        /// <summary>
        /// Starts as the device ID but is overwritten through the ProxyDevice view whenever a bound
        /// binding is seen on a proxy device.
        /// </summary>
        private int id_;
        private string name_;
        /// <summary>
        /// Built as "great-grandparent &gt; grandparent &gt; parent" names by the Device
        /// constructor, so it is null for a Module built from an ID alone.
        /// </summary>
        private string location_;
        private string type_;
        private string description_;
        private string terminalBlock_;
        /// <summary>
        /// Set only when a dim or non-dim light binding carries a dimming_module element; it keeps
        /// the last value parsed across bindings.
        /// </summary>
        private bool dimmingModule_;
        private string auxOverrideLoc_;
        private int numCircuits_;
        private int voltage_;
        /// <summary>
        /// Ratings per circuit come only from a binding whose circuit element names that circuit; a
        /// zero rating leaves the matching line text unset.
        /// </summary>
        private int ampsCircuit1_;
        private bool arcFaultCircuit1_;
        private string lineInText1_;
        private int ampsCircuit2_;
        private bool arcFaultCircuit2_;
        private string lineInText2_;
        private int ampsCircuit3_;
        private bool arcFaultCircuit3_;
        private string lineInText3_;
        /// <summary>
        /// Circuit 4 has an amp rating and line text but no arc-fault flag, so its text is always
        /// the plain "N Amp" form.
        /// </summary>
        private int ampsCircuit4_;
        private string lineInText4_;
        /// <summary>
        /// True when at least one DIN_RAIL_FULL_SLOT or DIN_RAIL_HALF_SLOT binding is bound;
        /// otherwise the module is reported under the placeholder panel.
        /// </summary>
        private bool boundToPanel_;
        /// <summary>
        /// Created empty by the Device constructor and left null by the ID-only constructor.
        /// </summary>
        private List<Load> loads_;
        
        /// <summary>
        /// Sets only the ID; every other field keeps its default, including a null load list.
        /// </summary>
        public Module(int id)
        {
            id_ = id;
        }

        /// <summary>
        /// Requires the device to have at least three ancestors, since the location reads Parent
        /// three levels up.
        /// </summary>
        public Module(Device device)
        {
            id_ = device.ID;
            name_ = device.Name;
            type_ = device.Model;

            // For a parent chain Root, Room, Rack the location becomes "Root > Room > Rack".
            location_ = string.Format("{0} > {1} > {2}", device.Parent.Parent.Parent.Name, device.Parent.Parent.Name, device.Parent.Name);
            boundToPanel_ = false;
            loads_ = new List<Load>();

            // Each binding is handled class by class; the description block at the end runs once
            // per binding, so a device with no visible bindings keeps a null description and
            // terminal block.
            BindingList bindingList = C4System.Instance.BindingManager.GetVisibleDeviceBindingsById(id_);
            foreach(var binding in bindingList)
            {
                foreach(string className in binding.Classes)
                {
                    if (className == "DIN_RAIL_FULL_SLOT" ||
                        className == "DIN_RAIL_HALF_SLOT")
                    {
                        // Only a bound slot binding counts; an unbound slot class leaves the flag
                        // as it was, so one bound slot among several is enough.
                        if (binding.Bound)
                        {
                            boundToPanel_ = true;
                        }                        
                    }
                    else if (className == "PANEL_DIM_LIGHT" ||
                             className == "PANEL_NONDIM_LIGHT")
                    {
                        // Both stay 0 when the XML lacks the element, and circuit 0 matches none
                        // of the branches below, so no amps or line text is recorded.
                        int bindingCircuit = 0;
                        int bindingChannel = 0;

                        XmlDocument xmlDoc = new XmlDocument();
                        // BindingInfo must be well-formed XML; LoadXml throws on anything else,
                        // and the Int32.Parse and bool.Parse calls below throw on text they cannot
                        // read.
                        xmlDoc.LoadXml(binding.BindingInfo);
                        XmlNode xmlNode = xmlDoc.FirstChild;

                        // Elements are looked up as children of the document's first node, each
                        // one optional.
                        XmlNode xmlElement = xmlNode.SelectSingleNode("channel");
                        if (xmlElement != null)
                            bindingChannel = Int32.Parse(xmlElement.InnerXml);

                        xmlElement = xmlNode.SelectSingleNode("circuit");
                        if (xmlElement != null)
                            bindingCircuit = Int32.Parse(xmlElement.InnerXml);

                        xmlElement = xmlNode.SelectSingleNode("dimming_module");
                        if (xmlElement != null)
                            DimmingModule = bool.Parse(xmlElement.InnerXml);

                        xmlElement = xmlNode.SelectSingleNode("aux_override_location");
                        if (xmlElement != null)
                            AuxOverrideLoc = xmlElement.InnerXml;

                        xmlElement = xmlNode.SelectSingleNode("num_circuits");
                        if (xmlElement != null)
                            NumCircuits = Int32.Parse(xmlElement.InnerXml);

                        // Set before the circuit branches, so a binding that is itself on circuit
                        // 2 with a positive rating overwrites this text.
                        if (NumCircuits == 1)
                            LineInText2 = "Jumpered from Line #1";

                        // This block decodes the circuit we are on
                        if (bindingCircuit == 1)
                        {
                            xmlElement = xmlNode.SelectSingleNode("amps");
                            if (xmlElement != null)
                                ampsCircuit1_ = Int32.Parse(xmlElement.InnerXml);

                            xmlElement = xmlNode.SelectSingleNode("arc_fault");
                            if (xmlElement != null)
                                arcFaultCircuit1_ = bool.Parse(xmlElement.InnerXml);

                            // With amps 20 and arc_fault "true" the text is "20 Amp Arc Fault";
                            // with arc_fault absent or false it is "20 Amp".
                            if (AmpsCircuit1 > 0)
                            {
                                if (ArcFaultCircuit1)
                                    LineInText1 = AmpsCircuit1 + " Amp Arc Fault";
                                else
                                    LineInText1 = AmpsCircuit1 + " Amp";
                            }
                        }
                        else if (bindingCircuit == 2)
                        {
                            xmlElement = xmlNode.SelectSingleNode("amps");
                            if (xmlElement != null)
                                ampsCircuit2_ = Int32.Parse(xmlElement.InnerXml);

                            xmlElement = xmlNode.SelectSingleNode("arc_fault");
                            if (xmlElement != null)
                                arcFaultCircuit2_ = bool.Parse(xmlElement.InnerXml);

                            if (AmpsCircuit2 > 0)
                            {
                                if (ArcFaultCircuit2)
                                    LineInText2 = AmpsCircuit2 + " Amp Arc Fault";
                                else
                                    LineInText2 = AmpsCircuit2 + " Amp";
                            }
                        }
                        else if (bindingCircuit == 3)
                        {
                            xmlElement = xmlNode.SelectSingleNode("amps");
                            if (xmlElement != null)
                                ampsCircuit3_ = Int32.Parse(xmlElement.InnerXml);

                            xmlElement = xmlNode.SelectSingleNode("arc_fault");
                            if (xmlElement != null)
                                arcFaultCircuit3_ = bool.Parse(xmlElement.InnerXml);

                            if (AmpsCircuit3 > 0)
                            {
                                // Reads the field directly because there is no ArcFaultCircuit3
                                // property.
                                if (arcFaultCircuit3_)
                                    LineInText3 = AmpsCircuit3 + " Amp Arc Fault";
                                else
                                    LineInText3 = AmpsCircuit3 + " Amp";
                            }
                        }
                        else if (bindingCircuit == 4)
                        {
                            // No arc_fault element is read for circuit 4.
                            xmlElement = xmlNode.SelectSingleNode("amps");                            
                            if (xmlElement != null)
                                ampsCircuit4_ = Int32.Parse(xmlElement.InnerXml);

                            if (AmpsCircuit4 > 0)
                                LineInText4 = AmpsCircuit4 + " Amp";
                        }
                        // Read for every light binding whatever its circuit, so the last binding
                        // parsed decides the voltage.
                        xmlElement = xmlNode.SelectSingleNode("voltage");
                        if (xmlElement != null)
                        {
                            voltage_ = Int32.Parse(xmlElement.InnerXml);
                        }
                        
                        // Only a bound binding on a ProxyDevice replaces the type and ID and
                        // contributes a Load; unbound light bindings still fill in circuit data.
                        if (binding.Bound && device is ProxyDevice )
                        {
                            ProxyDevice proxyDevice = device as ProxyDevice;
                            type_ = proxyDevice.Model;
                            id_ = proxyDevice.ID;
                            // The load keeps the device ID, the binding and the channel parsed
                            // above, 0 when no channel element was found.
                            loads_.Add(new Load(device.ID, binding, bindingChannel));                            
                        }
                        // Leaves the class loop for this binding, so any classes listed after a
                        // dim or non-dim light class are not examined.
                        break;
                    }
                    else if(className == "PANEL_0-10V_LIGHT")
                    {
                        // 0-10V bindings carry no circuit, amps or voltage data here; only channel
                        // and override location are read.
                        int bindingChannel = 0;

                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(binding.BindingInfo);
                        XmlNode xmlNode = xmlDoc.FirstChild;

                        XmlNode xmlElement = xmlNode.SelectSingleNode("channel");
                        if (xmlElement != null)
                            bindingChannel = Int32.Parse(xmlElement.InnerXml);

                        xmlElement = xmlNode.SelectSingleNode("aux_override_location");
                        if (xmlElement != null)
                            AuxOverrideLoc = xmlElement.InnerXml;

                        if (binding.Bound && device is ProxyDevice)
                        {
                            ProxyDevice proxyDevice = device as ProxyDevice;
                            type_ = proxyDevice.Model;
                            id_ = proxyDevice.ID;
                            loads_.Add(new Load(device.ID, binding, bindingChannel));
                        }
                    }
                    else// other types of bindings for proxy devices
                    {
                        // Other classes still take the proxy's model and ID when bound, but add no
                        // Load.
                        if(binding.Bound && device is ProxyDevice)
                        {
                            ProxyDevice proxyDevice = device as ProxyDevice;
                            type_ = proxyDevice.Model;
                            id_ = proxyDevice.ID;
                        }
                    }
                    
                }

                // Matched by exact file name; any other file leaves description and terminal block
                // unchanged.
                if (device.ConfigDataFile == "din_rail_8_channel_dimmer_module.c4i")
                {
                    description_ = "8-Channel Dimmer";
                    terminalBlock_ = "C4-DIN-TB-8DIM";
                }
                else if(device.ConfigDataFile == "din_rail_8_channel_relay_module.c4i")
                {
                    description_ = "8-Channel Relay";
                    terminalBlock_ = "C4-DIN-TB-8REL";
                }
                else if (device.ConfigDataFile == "din_rail_8_port_ethernet_switch.c4i")
                {
                    description_ = "8-Port Ethernet Switch";
                    terminalBlock_ = "C4-DIN-TB-PO";
                }
                else if (device.ConfigDataFile == "din_rail_8_channel_0-10V_module.c4i")
                {
                    description_ = "0-10V Dimmer";
                    terminalBlock_ = "C4-DIN-TB-PO";
                }
                else if (device.ConfigDataFile == "quasario_485_gateway.c4i")
                {
                    // The gateway has no terminal block, so the report shows "N/A".
                    description_ = "Bus Ethernet Gateway";
                    terminalBlock_ = "N/A";
                }
                else if (device.ConfigDataFile == "bus_power_supply.c4i")
                {
                    description_ = "Bus Power Supply";
                    terminalBlock_ = "C4-DIN-TB-PO";
                }
                else if (device.ConfigDataFile == "din_rail_8_channel_fpd_module.c4i")
                {
                    description_ = "8-Channel Forward Phase Dimmer";
                    terminalBlock_ = "C4-DIN-TB-8FPD";
                }
            }
        }

        /// <summary>
        /// Settable so report code can rewrite values after construction; the Device constructor
        /// may already have replaced it with the proxy ID.
        /// </summary>
        public int ModuleId
        {
            get { return id_; }
            set { id_ = value; }
        }

        public string ModuleType
        {
            get { return type_; }
            set { type_ = value; }
        }

        public string ModuleName
        {
            get { return name_; }
        }

        public string ModuleDescription
        {
            get { return description_; }
            set { description_ = value; }
        }

        public string ModuleLocation
        {
            get { return location_; }
            set { location_ = value; }
        }

        public string TerminalBlock
        {
            get { return terminalBlock_; }
            set { terminalBlock_ = value; }
        }

        public bool DimmingModule
        {
            get { return dimmingModule_; }
            set { dimmingModule_ = value; }
        }

        public string AuxOverrideLoc
        {
            get { return auxOverrideLoc_; }
            set { auxOverrideLoc_ = value; }
        }

        public int NumCircuits
        {
            get { return numCircuits_; }
            set { numCircuits_ = value; }
        }

        public int Voltage
        {
            get { return voltage_; }
            set { voltage_ = value; }
        }

        public int AmpsCircuit1
        {
            get { return ampsCircuit1_; }
            set { ampsCircuit1_ = value; }
        }

        public bool ArcFaultCircuit1
        {
            get { return arcFaultCircuit1_; }
            set { arcFaultCircuit1_ = value; }
        }

        public string LineInText1
        {
            get { return lineInText1_; }
            set { lineInText1_ = value; }
        }

        public string LineInText2
        {
            get { return lineInText2_; }
            set { lineInText2_ = value; }
        }

        public string LineInText3
        {
            get { return lineInText3_; }
            set { lineInText3_ = value; }
        }

        public string LineInText4
        {
            get { return lineInText4_; }
            set { lineInText4_ = value; }
        }

        public int AmpsCircuit2
        {
            get { return ampsCircuit2_; }
            set { ampsCircuit2_ = value; }
        }

        public bool ArcFaultCircuit2
        {
            get { return arcFaultCircuit2_; }
            set { arcFaultCircuit2_ = value; }
        }

        public int AmpsCircuit3
        {
            get { return ampsCircuit3_; }
            set { ampsCircuit3_ = value; }
        }

        public int AmpsCircuit4
        {
            get { return ampsCircuit4_; }
            set { ampsCircuit4_ = value; }
        }

        public bool BoundToPanel
        {
            get { return boundToPanel_; }
            set { boundToPanel_ = value; }
        }

        /// <summary>
        /// Consumed by Slot and the load subreport; null for a Module made by the ID-only
        /// constructor.
        /// </summary>
        public List<Load> Loads
        {
            get { return loads_; }
            set { loads_ = value; }
        }
    }
}
