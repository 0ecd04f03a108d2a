namespace Perception.Sheets.STLVerification.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double Frequency {
            get {
                return ((double)(this["Frequency"]));
            }
            set {
                this["Frequency"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedSTCFile {
            get {
                return ((string)(this["LastUsedSTCFile"]));
            }
            set {
                this["LastUsedSTCFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedSTLBaseFile {
            get {
                return ((string)(this["LastUsedSTLBaseFile"]));
            }
            set {
                this["LastUsedSTLBaseFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedTRVFile {
            get {
                return ((string)(this["LastUsedTRVFile"]));
            }
            set {
                this["LastUsedTRVFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedNoLoadFile {
            get {
                return ((string)(this["LastUsedNoLoadFile"]));
            }
            set {
                this["LastUsedNoLoadFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedPowerFactorFile {
            get {
                return ((string)(this["LastUsedPowerFactorFile"]));
            }
            set {
                this["LastUsedPowerFactorFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedRMSFile {
            get {
                return ((string)(this["LastUsedRMSFile"]));
            }
            set {
                this["LastUsedRMSFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedTDGFile {
            get {
                return ((string)(this["LastUsedTDGFile"]));
            }
            set {
                this["LastUsedTDGFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedContactSpeedFile {
            get {
                return ((string)(this["LastUsedContactSpeedFile"]));
            }
            set {
                this["LastUsedContactSpeedFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedShortCircuitTimeConstantFile {
            get {
                return ((string)(this["LastUsedShortCircuitTimeConstantFile"]));
            }
            set {
                this["LastUsedShortCircuitTimeConstantFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedSelectionMask {
            get {
                return ((string)(this["LastUsedSelectionMask"]));
            }
            set {
                this["LastUsedSelectionMask"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectionMaskList {
            get {
                return ((string)(this["SelectionMaskList"]));
            }
            set {
                this["SelectionMaskList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedActionTimeFile {
            get {
                return ((string)(this["LastUsedActionTimeFile"]));
            }
            set {
                this["LastUsedActionTimeFile"] = value;
            }
        }
    }
}
