using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace avswitch_232_keydigital_flash4
{
    internal enum ProxyConnection : int
    {
        AVSWITCH = 5001,
    }
    internal enum ControlConnection : int
    {
        RS_232 = 1,
    }
    public enum Capability : int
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
    }

    public class Driver : Quasario.Common.Driver.ProtocolBase
    {
        private Capability m_channel = Capability.has_fixed_channel;
        private Capability m_volume = Capability.has_fixed_volume;
        private Capability m_input = Capability.has_discrete_input_select;
        public Driver() : base("KEY_DIGITAL", "avswitch_232_keydigital_flash4", "avswitch")
        {
            Connections.Add(new DriverConnection((int)ProxyConnection.AVSWITCH, "avswitch", DriverConnectionType.Proxy, false, "AVSWITCH"));
            Connections.Add(new DriverConnection((int)ControlConnection.RS_232, "Serial232", DriverConnectionType.Control, true, "RS_232"));
        }

        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard dw = new VirtualDriverWizard("IR Controlled Switch");

            dw.AddPage(new InfoWizardPage(this, "Information"));
            dw.AddPage(new PMMethodWizardPage(this, "PowerManagement"));
            dw.AddPage(new AudioVideoWizardPage(this, "Define Audio/Video Output Connections", false));
           
            return dw;
        }

        protected override void OnSaveConfigData(XmlWriter writer)
        {
            AddCapability(Input.ToString(), System.Boolean.TrueString);
            base.OnSaveConfigData(writer);
        }

        protected override void OnLoadConfigData(XmlNode node)
        {
            if (this[Capability.has_macro_input_select.ToString()] != null)
            {
                Input = Capability.has_macro_input_select;
            }
            else if (this[Capability.has_toad_input_select.ToString()] != null)
            {
                Input = Capability.has_toad_input_select;
            }
            else if (this[Capability.has_fixed_input.ToString()] != null)
            {
                Input = Capability.has_fixed_input;
            }
            base.OnLoadConfigData(node);
        }

        public Capability Input
        {
            get { return m_input; }
            set { m_input = value; }
        }
        
        public Capability Volume
        {
            get { return m_volume; }
            set { m_volume = value; }
        }

    }
}
