using Quasario.Common;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using System.Runtime;
using Quasario.Designer.Interfaces;


namespace minolin
{
    /// <summary>
    /// A cached object that handles <see cref="Agent"/> setting controls.
    /// Features a <see cref="CurrentMode"/> property that is hooked to sending updated commands to
    /// the driver, each with a specific command name
    /// and value settings. 
    /// </summary>
    public class AccessAgentSettingCommon : FlexMode
    {
        private string m_SetCommandStr;
        private Agent m_ParentAgent;

        /// <summary>
        /// Gets/sets the <see cref="FlexMode.CurrentMode"/> of this setting and hooks the setting
        /// up to send updated commands to the driver each time this is set.
        /// </summary>
        public override string CurrentMode
        {
            get
            {
                return base.CurrentMode;
            }

            set
            {
                // The base value is set first. The command then sends what the base now reports,
                // not the raw argument.
                base.CurrentMode = value;
                // Sent on every assignment, even when the mode has not changed. Only Agent's
                // m_GettingFromDriver flag suppresses it.
                m_ParentAgent.SendSettingCommand(m_SetCommandStr, "Value", base.CurrentMode);
            }
        }

        public AccessAgentSettingCommon(Agent ParentAgent, string SetCommandStr, string ModesString)
            : base(ModesString)
        {
            m_ParentAgent = ParentAgent;
            m_SetCommandStr = SetCommandStr;
        }
    }

    /// <summary>
    /// A control that involves 2 options, locked and unlocked.
    /// </summary>
    public class AccessAgentSetting2 : AccessAgentSettingCommon
    {
        /// <summary>
        /// These names must equal AccessOptions values exactly. The presenter maps them back with a
        /// case-sensitive comparison, and a mismatch shows as Unlocked.
        /// </summary>
        public AccessAgentSetting2(Agent ParentAgent, string SetCommandStr) : base(ParentAgent, SetCommandStr, "Unlocked,Locked") { }
    }

    /// <summary>
    /// A control that involves 3 options, locked, unlocked or hidden.
    /// </summary>
    public class AccessAgentSetting3 : AccessAgentSettingCommon
    {
        /// <summary>
        /// The lock screen also uses this list. Its Locked and Hidden stand for Auto and Manual in
        /// the view.
        /// </summary>
        public AccessAgentSetting3(Agent ParentAgent, string SetCommandStr) : base(ParentAgent, SetCommandStr, "Unlocked,Locked,Hidden") { }
    }
}
