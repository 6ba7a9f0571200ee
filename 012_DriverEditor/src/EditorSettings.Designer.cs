namespace DriverEditor {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class EditorSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static EditorSettings defaultInstance = ((EditorSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new EditorSettings())));
        
        public static EditorSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Invisible")]
        public global::ScintillaNET.WhitespaceMode SN_WhiteSpace {
            get {
                return ((global::ScintillaNET.WhitespaceMode)(this["SN_WhiteSpace"]));
            }
            set {
                this["SN_WhiteSpace"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Crlf")]
        public global::ScintillaNET.EndOfLineMode SN_EndOfLine {
            get {
                return ((global::ScintillaNET.EndOfLineMode)(this["SN_EndOfLine"]));
            }
            set {
                this["SN_EndOfLine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SN_ZoomLevel {
            get {
                return ((int)(this["SN_ZoomLevel"]));
            }
            set {
                this["SN_ZoomLevel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SN_LineNumbers {
            get {
                return ((bool)(this["SN_LineNumbers"]));
            }
            set {
                this["SN_LineNumbers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::ScintillaNET.EdgeMode SN_LongLineMode {
            get {
                return ((global::ScintillaNET.EdgeMode)(this["SN_LongLineMode"]));
            }
            set {
                this["SN_LongLineMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SN_Folding {
            get {
                return ((bool)(this["SN_Folding"]));
            }
            set {
                this["SN_Folding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SN_HighLightLine {
            get {
                return ((bool)(this["SN_HighLightLine"]));
            }
            set {
                this["SN_HighLightLine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SN_AutoComplete {
            get {
                return ((bool)(this["SN_AutoComplete"]));
            }
            set {
                this["SN_AutoComplete"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int SN_AutoCompleteStart {
            get {
                return ((int)(this["SN_AutoCompleteStart"]));
            }
            set {
                this["SN_AutoCompleteStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1500")]
        public int SN_AutoCompleteTimerDelay {
            get {
                return ((int)(this["SN_AutoCompleteTimerDelay"]));
            }
            set {
                this["SN_AutoCompleteTimerDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Word")]
        public global::ScintillaNET.LineWrappingMode SN_WordWrap {
            get {
                return ((global::ScintillaNET.LineWrappingMode)(this["SN_WordWrap"]));
            }
            set {
                this["SN_WordWrap"] = value;
            }
        }
    }
}
