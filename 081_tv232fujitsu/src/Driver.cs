/*
 * Defines a driver for a serially controlled television built on ProtocolBase. The constructor
 * registers one proxy connection and one control connection, and the wizard form shows
 * information, power-management and audio/video input and output pages. Saving first adds the
 * current channel, volume and input capabilities, then lets the base class write the
 * configuration. Loading picks the input mode from whichever input capability the inherited
 * indexer returns as non-null, then calls the base load. Channel and volume keep their fixed
 * defaults unless code sets them through their properties.
 */
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace tv_232_fujitsu
{
    internal enum ProxyConnection
    {
        /// <summary>
        /// The constructor casts this value to int for the connection's first argument and passes
        /// the member name as its last argument.
        /// </summary>
        TV = 5001
    }

    internal enum ControlConnection
    {
        RS_232 = 1
    }

    public enum Capability
    {
        power_management_method,
        power_command_delay,
        power_delay,
        power_control,
        power_macro,
        has_discrete_channel_select,
        has_macro_channel_select,
        has_channel_up_down,
        has_fixed_channel,
        has_discrete_volume_select,
        has_macro_volume_select,
        has_volume_up_down,
        has_fixed_volume,
        has_discrete_input_select,
        has_macro_input_select,
        has_toad_input_select,
        has_fixed_input
    };

    public class Driver : ProtocolBase
    {
        private Capability m_channel = Capability.has_fixed_channel;
        private Capability m_volume = Capability.has_fixed_volume;
        /// <summary>
        /// This default matches the fallback in OnLoadConfigData, so a configuration with no input
        /// capability keeps discrete input selection.
        /// </summary>
        private Capability m_input = Capability.has_discrete_input_select;

        public Driver()
            : base("100035", "tv_232_fujitsu", "tv")
        {
            this.Connections.Add(new DriverConnection((int)ProxyConnection.TV, "TV", ProxyConnectionClass.SERIAL, false, ProxyConnection.TV.ToString()));
            this.Connections.Add(new DriverConnection((int)ControlConnection.RS_232, "Serial 232", ControlConnectionClass.SERIAL, true, ControlConnection.RS_232.ToString()));
        }

        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard wizard = new VirtualDriverWizard("IR Controlled Television"); // the words in the brackets are what you get if you hit 'help' on the first page of the driver wizard.

            wizard.AddPage(new InfoWizardPage(this, "Information"));
            wizard.AddPage(new PMMethodWizardPage(this, "PowerManagement")); //From the SDK help file -  The second parameter is used to define which Page fields should be enabled. Legal values are: PowerManagement, PowerPulse, PowerOffDelay, PowerOffCommand, ScheduledTaskTimeout, ScheduledTaskCommand, ScheduledTaskParameter, PowerOnCommand, PowerOnMacro, UsePictureInPicture.
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Input Connections", true));
            wizard.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));

            return wizard;
        }

        protected override void OnSaveConfigData(XmlWriter writer)
        {
            // Each capability name is the enum member name. With the defaults, this adds
            // has_fixed_channel, has_fixed_volume and has_discrete_input_select, each with the
            // value "True".
            this.AddCapability(Channel.ToString(), bool.TrueString);
            this.AddCapability(Volume.ToString(), bool.TrueString);
            this.AddCapability(Input.ToString(), bool.TrueString);
            base.OnSaveConfigData(writer);
        }

        protected override void OnLoadConfigData(XmlNode node)
        {
            // The checks run in a fixed order: macro, then toad, then fixed. If a configuration
            // holds both has_macro_input_select and has_fixed_input, Input becomes macro.
            if ((this[Capability.has_macro_input_select.ToString()] != null))
            {
                Input = Capability.has_macro_input_select;
            }
            else if ((this[Capability.has_toad_input_select.ToString()] != null))
            {
                Input = Capability.has_toad_input_select;
            }
            else if ((this[Capability.has_fixed_input.ToString()] != null))
            {
                Input = Capability.has_fixed_input;
            }
            else
            {
                // An earlier non-discrete choice is reset here when none of the three capabilities
                // is found.
                Input = Capability.has_discrete_input_select;
            }
            base.OnLoadConfigData(node);
        }

        public Capability Input
        {
            get { return m_input; }
            set { m_input = value; }
        }

        public Capability Channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }

        public Capability Volume
        {
            get { return m_volume; }
            set { m_volume = value; }
        }
    }
}
