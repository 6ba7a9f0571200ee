/*
 * Builds the driver command for a group call from one source device to the group chosen in a
 * drop-down, and the text that describes it. Both Cmd and Description read the current selection,
 * so a group must be selected before either is read. The constructor fixes the source device and
 * the arch_type value that picks the audio mode.
 */
namespace intercom
{
    public class CommandBroadcastCallCommand : Quasario.Common.Driver.BaseCommandInfoDropdown
    {
        private string groupName;
        private int devId;
        /// <summary>
        /// Only compared with 2 in Cmd, to choose the audio mode.
        /// </summary>
        private int arch_type_;
        public CommandBroadcastCallCommand(
            Quasario.Common.Driver.ProxyCommand InCommand,
            string InParamName,
            string InDescription,
            System.Windows.Forms.RadioButton InMyRadioButton,
            System.Windows.Forms.ComboBox InMyComboBox,
            int DeviceId,
            int arch_type)
            : base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox)
        {
            m_MyComboBox = InMyComboBox;
            devId = DeviceId;
            arch_type_ = arch_type;
        }


        public override Quasario.Common.Driver.DriverCommand Cmd
        {
            get
            {
                int myIndex = m_MyComboBox.SelectedIndex;
                Quasario.Common.Driver.DriverCommand retVal = this.m_DriverCommand;
                // Items[SelectedIndex] needs a selection; an index of -1 makes the indexer throw.
                groupName = m_MyComboBox.Items[myIndex].ToString();
                this.groupName.Trim();
                // The selected item must be an IntercomGroup or this cast throws; its Group_ID
                // becomes the remoteDeviceId target.
                IntercomGroup grp = (IntercomGroup)m_MyComboBox.SelectedItem;
                // Media_Mode is cast from 1 when arch_type_ is 2 and from 0 otherwise, so for
                // example arch_type 3 gives the value 0.
                Media_Mode audio_mode = (Media_Mode)((arch_type_ == 2) ? 1 : 0);
                Media_Mode video_mode = Media_Mode.TRANS_ONLY;
                retVal.AddStaticParameter("deviceId", devId);         //source device
                retVal.AddStaticParameter("video", Driver.media_mode_to_int(video_mode));
                retVal.AddStaticParameter("audio", Driver.media_mode_to_int(audio_mode));               //audio
                retVal.AddStaticParameter("remoteDeviceId", grp.Group_ID);        //target device

                return retVal;
            }
        }

        public override string Description
        {
            get
            {
                int myIndex = m_MyComboBox.SelectedIndex;
                groupName = m_MyComboBox.Items[myIndex].ToString();
                this.groupName.Trim();
                return "Start a group call to '" + groupName + "' from NAME";
            }
        }
    }
}
