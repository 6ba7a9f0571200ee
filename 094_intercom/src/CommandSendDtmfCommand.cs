/*
 * Builds the command that sends a DTMF tone string from one device; callers set Tones before
 * reading Cmd or Description, and both use its current value.
 */
namespace intercom
{
    public class CommandSendDtmfCommand : Quasario.Common.Driver.BaseCommandInfoSimple
    {
        private int deviceId;
        public string Tones { get; set; }

        public CommandSendDtmfCommand(
           Quasario.Common.Driver.ProxyCommand InCommand,
           string InDescription,
           System.Windows.Forms.RadioButton InMyRadioButton,
           int devId)
           : base(InCommand, InDescription, InMyRadioButton)
        {
            // Starts empty rather than null, so the tone parameter and the description have a
            // string before Tones is set.
            Tones = "";
            deviceId = devId;
        }

        public override Quasario.Common.Driver.DriverCommand Cmd
        {
            get
            {
                Quasario.Common.Driver.DriverCommand retVal = this.m_DriverCommand;
                {
                    retVal.AddStaticParameter("deviceId", deviceId);
                    retVal.AddStaticParameter("tone", Tones);
                }
                return retVal;
            }
        }

        public override string Description
        {
            get
            {
                return "Send DTMF tone " + Tones + " to NAME";
            }
        }
    }
}
