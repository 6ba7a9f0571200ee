/*
 * Mediates between the agent model and the view: UpdateView copies every agent value into the view
 * as shared Option instances, and the Save methods map options chosen in the view back into agent
 * values, which the agent then sends to the driver. The lock screen setting is stored as Locked or
 * Hidden but shown as Auto or Manual, and ProcessLockScreenValue and SaveSetting translate in
 * opposite directions. The access code is edited in a working copy that UpdateView seeds from the
 * agent and that reaches the agent only when SaveCode runs.
 */
using System.Collections.Generic;

namespace minolin
{
    /// <summary>
    /// The presenter that assists in creating visual elements of views and capturing
    /// input from them, sending the data back to the <see cref="IAgentProvider"/>. Methods
    /// use the <see cref="_agent"/> as the model and the <see cref="_view"/> as the visual
    /// representation of the data. 
    /// </summary>
    public class AgentViewPresenter
    {
        #region VARIABLES
        private IAgentProvider _agent;
        private IAgentView _view;
        /// <summary>
        /// Working copy of the access code shown as WorkingCode; digits are added to it, but the
        /// agent sees it only on SaveCode.
        /// </summary>
        private string _tempCode; 
        #endregion

        /// <summary>
        /// Creates a new instance of an <see cref="AgentViewPresenter"/>
        /// </summary>
        /// <param name="agent">An agent to represent, must conform to <see cref="IAgentProvider"/></param>
        /// <param name="view">A view to represent, must conform to <see cref="IAgentView"/></param>
        public AgentViewPresenter(IAgentProvider agent, IAgentView view)
        {
            _agent = agent;
            _view = view;
        }

        /// <summary>
        /// Syncs the _view with the _agent's settings
        /// </summary>
        public void UpdateView()
        {
            // Both the saved and the working code start from the agent's code, which discards any
            // unsaved digits.
            _tempCode = _agent.CurrentCode;
            _view.CurrentCode = _tempCode;
            _view.WorkingCode = _tempCode;
            // Boolean values become the shared Enabled or Disabled instances, so the view can
            // compare them by reference.
            _view.HideDigits = _agent.HideDigits ? AccessOptions.Enabled : AccessOptions.Disabled;
            _view.AgentEnabled = _agent.AgentEnabled ? AccessOptions.Enabled : AccessOptions.Disabled;
            // A string the agent holds that matches no option arrives as Unlocked, because
            // GetOptionForValue falls back to it.
            _view.ExperienceMenu = AccessOptions.GetOptionForValue(_agent.ExperienceMenu);
            _view.Home= AccessOptions.GetOptionForValue(_agent.Home);
            _view.BackButton = AccessOptions.GetOptionForValue(_agent.BackButton);
            _view.Favorites = AccessOptions.GetOptionForValue(_agent.Favorites);
            _view.RoomSelector = AccessOptions.GetOptionForValue(_agent.RoomSelector);
            _view.RoomAllOption = AccessOptions.GetOptionForValue(_agent.RoomAllOptions);
            _view.MediaSessions = AccessOptions.GetOptionForValue(_agent.MediaSessions);
            _view.MediaSharing = AccessOptions.GetOptionForValue(_agent.MediaSharing);
            _view.Intercom = AccessOptions.GetOptionForValue(_agent.Intercom);
            _view.Settings = AccessOptions.GetOptionForValue(_agent.Settings);
            _view.EditLightingScenes = AccessOptions.GetOptionForValue(_agent.EditLightingScenes);
            _view.ThermostatSchedule = AccessOptions.GetOptionForValue(_agent.ThermostatSchedule);
            _view.ThermostatPresets = AccessOptions.GetOptionForValue(_agent.ThermostatPresets);
            _view.LockScreen = ProcessLockScreenValue(AccessOptions.GetOptionForValue(_agent.LockScreen));
            _view.LockScreenTimeout = _agent.LockScreenTimeout;
        }

        /// <summary>
        /// Processes lock screen values that need to be set to a different option for this specific setting.
        /// </summary>
        private AccessOptions.Option ProcessLockScreenValue(AccessOptions.Option option)
        {
            // Maps stored lock screen modes to display modes: Hidden shows as Manual and Locked as
            // Auto, while Unlocked or anything else passes through. The comparisons are by
            // reference, which works because GetOptionForValue returns the shared instances.
            AccessOptions.Option outOption = option;

            if(option == AccessOptions.Hidden)
            {
                outOption = AccessOptions.Manual;
            }

            if(option == AccessOptions.Locked)
            {
                outOption = AccessOptions.Auto;
            }

            return outOption;
        }

        public void SaveTimeout(int timeout)
        {
            _agent.LockScreenTimeout = timeout;
        }

        public void ChangeUser(string user)
        {
            // The "default" entry from the user list stands for the primary user, so it is sent as
            // AccessOptions.PrimaryUser.Value; any other name goes through unchanged.
            _agent.ChangeSelectedUser(user == "default" ? AccessOptions.PrimaryUser.Value : user);
        }

        /// <summary>
        /// Saves a setting value back to the <see cref="_agent"/>
        /// </summary>
        public void SaveSetting(AccessSettings setting, AccessOptions.Option value)
        {
            switch (setting)
            {
                case AccessSettings.AgentEnabled:
                    // Any option other than Enabled, Disabled included, sets the flag to false.
                    _agent.AgentEnabled = value == AccessOptions.Enabled ? true : false;
                    break;
                case AccessSettings.BackButton:
                    _agent.BackButton = value.Value;
                    break;
                case AccessSettings.EditLightingScenes:
                    _agent.EditLightingScenes = value.Value;
                    break;
                case AccessSettings.ExperienceMenu:
                    _agent.ExperienceMenu = value.Value;
                    break;
                case AccessSettings.Favorites:
                    _agent.Favorites = value.Value;
                    break;
                case AccessSettings.HideDigits:
                    _agent.HideDigits = value == AccessOptions.Enabled ? true : false;
                    break;
                case AccessSettings.Home:
                    _agent.Home = value.Value;
                    break;
                case AccessSettings.Intercom:
                    _agent.Intercom = value.Value;
                    break;
                case AccessSettings.LockScreen:
                    // Reverses ProcessLockScreenValue: Auto is stored as Locked and Manual as
                    // Hidden, and every other option, Unlocked included, is stored as Unlocked.
                    if(value == AccessOptions.Auto)
                    {
                        _agent.LockScreen = AccessOptions.Locked.Value;
                    }
                    else if(value == AccessOptions.Manual)
                    {
                        _agent.LockScreen = AccessOptions.Hidden.Value;
                    }
                    else 
                    {
                        _agent.LockScreen = AccessOptions.Unlocked.Value;
                    }
                    break;
                case AccessSettings.MediaSessions:
                    _agent.MediaSessions = value.Value;
                    break;
                case AccessSettings.MediaSharing:
                    _agent.MediaSharing = value.Value;
                    break;
                case AccessSettings.RoomAllOptions:
                    _agent.RoomAllOptions = value.Value;
                    break;
                case AccessSettings.RoomSelector:
                    _agent.RoomSelector = value.Value;
                    break;
                case AccessSettings.Settings:
                    _agent.Settings = value.Value;
                    break;
                case AccessSettings.ThermostatPresets:
                    _agent.ThermostatPresets = value.Value;
                    break;
                case AccessSettings.ThermostatSchedule:
                    _agent.ThermostatSchedule = value.Value;
                    break;
            }
        }

        public List<string> GetUsers()
        {
            // Each call re-queries the users through the agent.
            return _agent.GetUsers();
        }

        /// <summary>
        /// Updates the working code with a new digit.
        /// </summary>
        /// <param name="digit"></param>
        public void UpdateTempCode(string digit)
        {
            // Works as a four-digit shift register: the code is padded to four characters, its
            // first character is dropped and the new digit is appended. For example "12" becomes
            // "0012", then "012", then "0125" after digit 5, and "1234" with 5 becomes "2345".
            // UpdateView must have run first so that _tempCode is set.
            _tempCode = _tempCode.PadLeft(4, '0');
            _tempCode = _tempCode.Substring(1);
            _tempCode += digit;
            _view.WorkingCode = _tempCode;
        }

        public void SaveCode()
        {
            // The agent setter sends SET_ACCESS_CODE and raises UpdateDisplay, and the view's
            // current code is then set to the saved working code.
            _agent.CurrentCode = _tempCode;
            _view.CurrentCode = _tempCode;
        }
    }
}
