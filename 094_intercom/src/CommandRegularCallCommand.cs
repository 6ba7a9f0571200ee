/*
 * Builds the driver command for a call from one source device to another intercom device selected
 * in a drop-down, plus the text describing it. The target's ID goes in remoteDeviceId and video,
 * audio and ring are all sent as 0. Cmd and Description both read the current selection, so one
 * must be chosen first.
 */
namespace intercom
{
    public class CommandRegularCallCommand : Quasario.Common.Driver.BaseCommandInfoDropdown
    {
        private string deviceName;
        private int devId;
        public CommandRegularCallCommand(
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
                // The selected item must be an IntercomDevice, as build_device_list in
                // ConditionalsControl adds; any other item type makes the cast throw.
                IntercomDevice dev = (IntercomDevice)m_MyComboBox.SelectedItem;
                retVal.AddStaticParameter("deviceId", devId);         //source device
                retVal.AddStaticParameter("video", 0);                //video - none for voip call
                retVal.AddStaticParameter("audio", 0);                //audio - none for voip call
                retVal.AddStaticParameter("ring", 0);                 //ring - none for voip call
                retVal.AddStaticParameter("remoteDeviceId", dev.ID);  //target device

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
                return "Start a Call to '" + deviceName + "' from NAME";
            }
        }
    }
}
