/*
 * Builds the driver command for an external call from one source device to the ExternalDevice
 * selected in a drop-down, plus the text describing it. The destination is passed as the device's
 * SipAOR value under externalAor rather than as an ID, and video, audio and ring are all sent as
 * 0. Cmd and Description both read the current selection, so one must be chosen first.
 */
namespace intercom
{
    public class CommandExternalCallCommand : Quasario.Common.Driver.BaseCommandInfoDropdown
    {
        private string deviceName;
        private int devId;
        public CommandExternalCallCommand(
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
                retVal.AddStaticParameter("deviceId", devId);       //source device
                retVal.AddStaticParameter("video", 0);              //video - none for voip call
                retVal.AddStaticParameter("audio", 0);              //audio - none for voip call
                retVal.AddStaticParameter("ring", 0);               //ring - none for voip call
                // Uses the externalAor key, where the regular and mobile call commands send
                // remoteDeviceId.
                retVal.AddStaticParameter("externalAor", dev.SipAOR);   //target destination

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
                return "Start an External Call to '" + deviceName + "' from NAME";
            }
        }
    }
}
