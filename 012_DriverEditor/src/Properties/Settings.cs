// The editor's user settings: the properties grid's saved column layout and the pause after typing
// before the Lua functions list is rescanned.
namespace DriverEditor.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PropertiesViewSettings {
            get {
                return ((string)(this["PropertiesViewSettings"]));
            }
            set {
                this["PropertiesViewSettings"] = value;
            }
        }
        
        /// <summary>
        /// Milliseconds.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int FunctionVariableDelay {
            get {
                return ((int)(this["FunctionVariableDelay"]));
            }
            set {
                this["FunctionVariableDelay"] = value;
            }
        }
    }
}
