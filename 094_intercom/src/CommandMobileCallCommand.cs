/*
 * Builds the driver command for a mobile call from one source device to the ExternalDevice
 * selected in a drop-down, plus the text describing it. The target is sent by the device's ID
 * under remoteDeviceId, with video, audio and ring all 0. Cmd and Description both read the
 * current selection, so one must be chosen before either is read.
 */
namespace intercom
{
    public class CommandMobileCallCommand : Quasario.Common.Driver.BaseCommandInfoDropdown
    {
        private string deviceName;
        private int devId;
        public CommandMobileCallCommand(
            Quasario.Common.Driver.ProxyCommand InCommand,
            string InParamName,
            string InDescription,
            System.Windows.Forms.RadioButton InMyRadioButton,
            System.Windows.Forms.ComboBox InMyComboBox,
            int DeviceId)
            : base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox)
        {
            m_MyComboBox = InMyComboBox;
            devId = DeviceId;
        }


        public override Quasario.Common.Driver.DriverCommand Cmd
        {
            get
            {
                int myIndex = m_MyComboBox.SelectedIndex;
                Quasario.Common.Driver.DriverCommand retVal = this.m_DriverCommand;
                // Items[SelectedIndex] throws when nothing is selected and the index is -1.
                deviceName = m_MyComboBox.Items[myIndex].ToString();
                this.deviceName.Trim();
                // The selected item must be an ExternalDevice, or this cast throws.
                ExternalDevice dev = (ExternalDevice)m_MyComboBox.SelectedItem;
                retVal.AddStaticParameter("deviceId", devId);         //source device
                retVal.AddStaticParameter("video", 0);                //no video for mobile call
                retVal.AddStaticParameter("audio", 0);                //audio - none for voip call
                retVal.AddStaticParameter("ring", 0);                       //return ring - none for voip call
                // Same device type as the external call, but that command sends SipAOR under
                // externalAor while this one sends the ID.
                retVal.AddStaticParameter("remoteDeviceId", dev.ID);  //target

                return retVal;
            }
        }

        public override string Description
        {
            get
            {
                int myIndex = m_MyComboBox.SelectedIndex;
                deviceName = m_MyComboBox.Items[myIndex].ToString();
                this.deviceName.Trim();
                return "Start a Mobile Call to '" + deviceName + "' from NAME";
            }
        }
    }


}
