/*
 * Acts as the model for the access settings of one selected user: it queries the driver, caches
 * each value, and sends a command back whenever a value changes through a setter. Mode settings
 * live in setting objects that forward changes through SendSettingCommand, while the hide-digits,
 * active, code and timeout values are handled in their own setters. The m_GettingFromDriver flag
 * is raised while query results are written into the properties, so those writes are not echoed
 * back as commands. Changing the selected user reloads all settings, and after that every setting
 * command carries the new username.
 */
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace minolin
{
    // A delegate type for up-calling 
    public delegate void UpdateDisplayHandler();

    /// <summary>
    /// The Quasario agents that serves as the model that the <see cref="AgentViewPresenter"/> uses to create the visual elements.
    /// </summary>
    public class Agent : AgentBase, IAgentProvider
    {
        #region VARIABLES AND EVENTS

        //Notifier of changes to the driver settings
        public event UpdateDisplayHandler UpdateDisplay;

        // Secret Code
        private string m_CurrentCode;
        private bool m_HideDigits;
        private bool m_IsActive;
        /// <summary>
        /// Username sent with every query and setting command; the starting value equals
        /// AccessOptions.PrimaryUser.Value, the same name the presenter substitutes when the
        /// "default" user entry is chosen.
        /// </summary>
        private string m_SelectedUser = "primaryuser";
        /// <summary>
        /// Rebuilt by QueryUsers on each call; its first entry is always "default", followed by the
        /// usernames the Identity agent reports.
        /// </summary>
        private List<string> m_Users = new List<string>();
        /// <summary>
        /// Starts at 1, which is the timeout the view shows until a query loads another value.
        /// </summary>
        public int m_LockScreenTimeout = 1;

        /// <summary>
        /// Created once for the type, named after the declaring type found through reflection.
        /// </summary>
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // A flag variable used to determine if the data source is done reading from
        // the driver and is pushing data to the UI, thus preventing an update loop.
        private bool m_GettingFromDriver;

        /// <summary>
        /// Parses driver replies; it is set during construction and cannot be replaced afterwards
        /// because it is readonly.
        /// </summary>
        private readonly IXmlProvider m_xmlProvider;

        // Contained setting interpreters
        public AccessAgentSetting2 m_ExperienceMenu_Setting;
        public AccessAgentSetting2 m_QuasarioHome_Setting;
        public AccessAgentSetting2 m_BackButton_Setting;
        public AccessAgentSetting3 m_Favorites_Setting;
        public AccessAgentSetting3 m_RoomSelector_Setting;
        public AccessAgentSetting3 m_RoomAllOption_Setting;
        public AccessAgentSetting3 m_MediaSessions_Setting;
        public AccessAgentSetting3 m_MediaSharing_Setting;
        public AccessAgentSetting2 m_Intercom_Setting;
        public AccessAgentSetting2 m_Settings_Setting;
        public AccessAgentSetting3 m_EditLightingScenes_Setting;
        public AccessAgentSetting3 m_ThermostatSchedule_Setting;
        public AccessAgentSetting3 m_ThermostatPresets_Setting;
        public AccessAgentSetting3 m_LockScreen_Setting;
        #endregion
        #region AGENT BASE CONTROL STUFF
        /// <summary>
        /// The chained parameterless constructor runs first and installs a default XmlProvider;
        /// this body then replaces it with the supplied provider.
        /// </summary>
        public Agent(IXmlProvider xml) : this()
        {
            m_xmlProvider = xml;
        }

        public Agent() : base("B0F376BE-08F8-4dda-9FCB-8464756F57CB", "Access", "minolin")
        {
            // An empty handler is subscribed so UpdateDisplay has a target when the CurrentCode
            // setter raises it, even before any view subscribes.
            UpdateDisplay += new UpdateDisplayHandler(DisplayDummy);

            // When no provider is set yet, a default XmlProvider is created; the one-argument
            // constructor overwrites it afterwards.
            if (m_xmlProvider == null)
            {
                m_xmlProvider = new XmlProvider();
            }
            // Each setting object is bound to this agent and one SET_ command name, and assigning
            // its CurrentMode sends that command with a "Value" parameter through
            // SendSettingCommand. Two-option objects take the modes Unlocked and Locked, and
            // three-option objects add Hidden.
            m_ExperienceMenu_Setting = new AccessAgentSetting2(this, "SET_EXPERIENCE_MENU");
            m_QuasarioHome_Setting = new AccessAgentSetting2(this, "SET_QUASARIO_HOME");
            m_BackButton_Setting = new AccessAgentSetting2(this, "SET_BACK_BUTTON");
            m_Favorites_Setting = new AccessAgentSetting3(this, "SET_FAVORITES");
            m_RoomSelector_Setting = new AccessAgentSetting3(this, "SET_ROOM_SELECTOR");
            m_RoomAllOption_Setting = new AccessAgentSetting3(this, "SET_ALL_OPTION");
            m_MediaSessions_Setting = new AccessAgentSetting3(this, "SET_SESSION_ICON");
            m_MediaSharing_Setting = new AccessAgentSetting3(this, "SET_MEDIA_SHARING");
            m_Intercom_Setting = new AccessAgentSetting2(this, "SET_INTERCOM");
            m_Settings_Setting = new AccessAgentSetting2(this, "SET_SETTINGS");
            m_EditLightingScenes_Setting = new AccessAgentSetting3(this, "SET_EDIT_LIGHTING_SCENES");
            m_ThermostatSchedule_Setting = new AccessAgentSetting3(this, "SET_THERMOSTAT_SCHEDULE");
            m_ThermostatPresets_Setting = new AccessAgentSetting3(this, "SET_THERMOSTAT_PRESETS");
            m_LockScreen_Setting = new AccessAgentSetting3(this, "SET_LOCK_SCREEN");
        }

        /// <summary>
        /// Both icon properties return the same relative image path.
        /// </summary>
        public override string SmallImage
        {
            get
            {
                return @"devices_sm\c4.gif";
            }
        }

        public override string LargeImage
        {
            get
            {
                return @"devices_sm\c4.gif";
            }
        }

        /// <summary>
        /// Returns the xml definition of this agent's events
        /// </summary>
        /// <returns>xml</returns>
        public override DriverEventList GetEvents()
        {
            // Returns a new empty list, so the agent declares no driver events.
            DriverEventList list = new DriverEventList();
            return list;
        }

        /// <summary>
        /// Determines whether this agent has the specified control
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            // Answers true only for the two control types that CreateControl can build.
            switch (controlType)
            {
                case DriverControlType.Navigation:
                    return true;
                case DriverControlType.View:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Creates a user control and returns it
        /// </summary>
        public override Control CreateControl(DriverControlType controlType)
        {
            // Any other control type leaves this null, so the caller gets null rather than an
            // exception.
            Control outControl = null;

            switch (controlType)
            {
                case DriverControlType.View:
                    outControl = new ViewControl(this);
                    break;
                case DriverControlType.Navigation:
                    outControl = new NavigationControl(this);
                    break;
            }

            return outControl;
        }
        #endregion

        private void DisplayDummy()
        {
        }


        /// <summary>
        /// Incoming driver data is not acted on here; settings are read by the Query methods
        /// instead.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
        }

        /// <summary>
        /// Silently queries the driver for the current access settings for all users
        /// and sets the UI accordingly.
        /// </summary>
        public void QueryCurrentSettings()
        {
            // Raised before any property is written so the setters skip sending commands; the
            // finally block lowers it even if parsing throws, though the exception still reaches
            // the caller.
            m_GettingFromDriver = true;
            try
            {
            // The reply is XML with one tag per setting, and each tag is looked up by name below.
            string xmlNode = SendRequestToDriver("QUERY_CURRENT_SETTINGS", "username", m_SelectedUser);
            XmlDocument xmlDoc = m_xmlProvider.CreateDocument(xmlNode);

            // Boolean.Parse accepts only "True" or "False" in any letter case; any other text
            // throws and stops the load before the mode settings below are read.
            HideDigits = Boolean.Parse(m_xmlProvider.SelectNodeValueForTag(xmlDoc, "hide_digits"));
            AgentEnabled = Boolean.Parse(m_xmlProvider.SelectNodeValueForTag(xmlDoc, "is_active"));

            // Each assignment goes through the setting object's CurrentMode setter, whose
            // SendSettingCommand call does nothing while the flag is up.
            m_ExperienceMenu_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "experience_menu");
            m_QuasarioHome_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "quasario_home");
            m_BackButton_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "back_button");
            m_Favorites_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "favorites");
            m_RoomSelector_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "room_selector");
            m_RoomAllOption_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "all_option");
            m_MediaSessions_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "session_icon");
            m_MediaSharing_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "media_sharing");
            m_Intercom_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "intercom");
            m_Settings_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "settings");
            m_EditLightingScenes_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "edit_lighting_scenes");
            m_ThermostatSchedule_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "thermostat_schedule");
            m_ThermostatPresets_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "thermostat_presets");
            m_LockScreen_Setting.CurrentMode = m_xmlProvider.SelectNodeValueForTag(xmlDoc, "lock_screen");

            // A timeout that fails to parse is caught and written to the console, leaving the
            // previous timeout and the settings already loaded in place.
            try
            {
                LockScreenTimeout = Int32.Parse(m_xmlProvider.SelectNodeValueForTag(xmlDoc, "lock_timeout"));
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }

            }
            finally
            {
                m_GettingFromDriver = false;
            }
            // Runs after the flag is lowered because QueryCurrentCode raises and lowers it itself;
            // it is not reached when the settings load throws.
            QueryCurrentCode();

        }

        /// <summary>
        /// Silently queries the driver for the current access code number and sets the code UI to match.
        /// </summary>
        private void QueryCurrentCode()
        {
            // The flag keeps the CurrentCode setter from sending the loaded code straight back as
            // SET_ACCESS_CODE, although the setter still raises UpdateDisplay.
            m_GettingFromDriver = true;

            string xmlNode = SendRequestToDriver("QUERY_ACCESS_CODE", "username", m_SelectedUser);

            CurrentCode = m_xmlProvider.XmlNodeValue<string>(xmlNode);

            m_GettingFromDriver = false;
        }
        public void QueryUsers()
        {
            // The list is rebuilt from scratch with "default" first, so that is the only entry
            // when the Identity agent is absent or its reply cannot be read.
            m_Users.Clear();
            m_Users.Add("default");

            // get the agent
            SystemAgent ia = C4System.Instance.ItemManager.GetAgentByName("Identity");
            if (ia == null)
                return;
            m_GettingFromDriver = true;

            DriverCommand command = new DriverCommand("GET_USERS");
            // The request goes to the Identity agent rather than to this agent's driver, and its
            // reply must have a "users" root element for any user to be added.
            string xmlNode = (ia.SendToDeviceEx(command.Data));
            try
            {
                // A parsing failure is swallowed, keeping whatever users were added before it
                // happened.
                XmlNode doc = m_xmlProvider.CreateDocument(xmlNode).DocumentElement;
                if (doc.Name == "users")
                {
                    foreach (XmlNode user in doc)
                    {
                        // An entry without a username node keeps this empty name and is then
                        // rejected by the check below.
                        string s_username = "";
                        XmlNode n_username = user.SelectSingleNode("username");
                        if (n_username != null)
                            s_username = n_username.InnerText;

                        XmlNode n_type = user.SelectSingleNode("type");

                        // user_type = 2 is a typical user. added here so that we don't allow for driver named users; this messes up access privileges
                        if ((n_type != null) && (!s_username.Equals("")) && (n_type.InnerText.Equals("2")))
                        {
                            m_Users.Add(s_username);
                        }
                            
                    }
                }
            }
            catch (Exception)
            {
            }

            m_GettingFromDriver = false;
        }

        public List<string> GetUsers()
        {
            // Each call re-queries the Identity agent, and the caller receives a copy, so changes
            // to the returned list do not touch m_Users.
            QueryUsers();
            List<string> result = new List<string>();
            result.AddRange(m_Users);
            return result;
        }

        #region PROPERTIES
        public bool HideDigits
        {
            get
            {
                return m_HideDigits;
            }

            set
            {
                // Only a real change is acted on, so setting the same value sends nothing; the
                // driver receives the bool as "True" or "False" via ToString.
                if (m_HideDigits != value)
                {
                    m_HideDigits = value;
                    if (!m_GettingFromDriver)  // handle UI changes
                    {
                        DriverCommand command = new DriverCommand("SET_HIDE_DIGITS");
                        command.AddStaticParameter("username", m_SelectedUser);
                        command.AddStaticParameter("hide", m_HideDigits.ToString());

                        DataToDriver(command.Data);
                    }
                }
            }
        }

        public bool AgentEnabled
        {
            get
            {
                return m_IsActive;
            }

            set
            {
                // Follows the same pattern as HideDigits and sends SET_IS_ACTIVE with the flag as
                // "True" or "False".
                if (m_IsActive != value)
                {
                    m_IsActive = value;
                    if (!m_GettingFromDriver)  // handle UI changes
                    {
                        DriverCommand command = new DriverCommand("SET_IS_ACTIVE");
                        command.AddStaticParameter("username", m_SelectedUser);
                        command.AddStaticParameter("is_active", m_IsActive.ToString());

                        DataToDriver(command.Data);
                    }
                }

            }
        }

        /// <summary>
        /// This and the following mode properties store nothing themselves; they read and write the
        /// matching setting object, whose setter sends that setting's command unless a query is
        /// loading.
        /// </summary>
        public string ExperienceMenu
        {
            get
            {
                return m_ExperienceMenu_Setting.CurrentMode;
            }

            set
            {
                m_ExperienceMenu_Setting.CurrentMode = value;
            }
        }

        public string Home
        {
            get
            {
                return m_QuasarioHome_Setting.CurrentMode;
            }

            set
            {
                m_QuasarioHome_Setting.CurrentMode = value;
            }
        }

        public string BackButton
        {
            get
            {
                return m_BackButton_Setting.CurrentMode;
            }

            set
            {
                m_BackButton_Setting.CurrentMode = value;
            }
        }

        public string Favorites
        {
            get
            {
                return m_Favorites_Setting.CurrentMode;
            }

            set
            {
                m_Favorites_Setting.CurrentMode = value;
            }
        }

        public string RoomSelector
        {
            get
            {
                return m_RoomSelector_Setting.CurrentMode;
            }

            set
            {
                m_RoomSelector_Setting.CurrentMode = value;
            }
        }

        public string RoomAllOptions
        {
            get
            {
                return m_RoomAllOption_Setting.CurrentMode;
            }

            set
            {
                m_RoomAllOption_Setting.CurrentMode = value;
            }
        }

        public string MediaSessions
        {
            get
            {
                return m_MediaSessions_Setting.CurrentMode;
            }

            set
            {
                m_MediaSessions_Setting.CurrentMode = value;
            }
        }

        public string MediaSharing
        {
            get
            {
                return m_MediaSharing_Setting.CurrentMode;
            }

            set
            {
                m_MediaSharing_Setting.CurrentMode = value;
            }
        }

        public string Intercom
        {
            get
            {
                return m_Intercom_Setting.CurrentMode;
            }

            set
            {
                m_Intercom_Setting.CurrentMode = value;
            }
        }

        public string Settings
        {
            get
            {
                return m_Settings_Setting.CurrentMode;
            }

            set
            {
                m_Settings_Setting.CurrentMode = value;
            }
        }

        public string EditLightingScenes
        {
            get
            {
                return m_EditLightingScenes_Setting.CurrentMode;
            }

            set
            {
                m_EditLightingScenes_Setting.CurrentMode = value;
            }
        }

        public string ThermostatSchedule
        {
            get
            {
                return m_ThermostatSchedule_Setting.CurrentMode;
            }

            set
            {
                m_ThermostatSchedule_Setting.CurrentMode = value;
            }
        }

        public string ThermostatPresets
        {
            get
            {
                return m_ThermostatPresets_Setting.CurrentMode;
            }

            set
            {
                m_ThermostatPresets_Setting.CurrentMode = value;
            }
        }

        public string LockScreen
        {
            get
            {
                return m_LockScreen_Setting.CurrentMode;
            }

            set
            {
                m_LockScreen_Setting.CurrentMode = value;
            }
        }

        public string CurrentCode
        {
            get
            {
                return m_CurrentCode;
            }

            set
            {
                // The code is stored and UpdateDisplay raised on every assignment, even when the
                // value is unchanged or comes from the driver; only the SET_ACCESS_CODE command is
                // held back while loading.
                m_CurrentCode = value;
                if (!m_GettingFromDriver)
                {
                    DriverCommand command = new DriverCommand("SET_ACCESS_CODE");
                    command.AddStaticParameter("username", m_SelectedUser);
                    command.AddStaticParameter("code", m_CurrentCode);

                    DataToDriver(command.Data);
                }
                UpdateDisplay();
            }
        }

        public void ChangeSelectedUser(string user)
        {
            // The user is switched before the reload, so QueryCurrentSettings and the code query
            // that follows it both ask about the new user.
            m_SelectedUser = user;
            QueryCurrentSettings();
        }

        public void SendSettingCommand(string CommandStr, string ParamStr, string ValueStr)
        {
            // Called by the setting objects' CurrentMode setters, and nothing is sent while a
            // query is loading, which stops loaded modes from being echoed back. It sends the
            // username plus one parameter pair, for example SET_INTERCOM with Value=Locked.
            if (!m_GettingFromDriver)
            {
                SendCommandToDriver(CommandStr, "username", m_SelectedUser, ParamStr, ValueStr);
            }
        }

        public int LockScreenTimeout
        {
            get
            {
                return m_LockScreenTimeout;
            }

            set
            {
                // Sends SET_LOCK_SCREEN_TIMEOUT only when the value differs from the cached one,
                // with the number written as a decimal string, so 5 becomes "5".
                if (m_LockScreenTimeout != value)
                {
                    m_LockScreenTimeout = value;
                    DriverCommand command = new DriverCommand("SET_LOCK_SCREEN_TIMEOUT");
                    command.AddStaticParameter("username", m_SelectedUser);
                    command.AddStaticParameter("Value", m_LockScreenTimeout.ToString());

                    DataToDriver(command.Data);
                }
            }
        }




        #endregion


    }
}
