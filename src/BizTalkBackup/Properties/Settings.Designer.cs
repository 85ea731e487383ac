#pragma warning disable 1591

namespace ZalsaVel.BizTalk.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string BTSInstallDriveLetter {
            get {
                return ((string)(this["BTSInstallDriveLetter"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3." +
            "org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>.xls</string>\r\n  <string>.xml</string>\r\n  <string>.xslt</string>\r\n " +
            " <string>.btt</string>\r\n  <string>.config</string>\r\n  <string>.log</string" +
            ">\r\n</ArrayOfString>")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection TrackingFilesToBackup {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TrackingFilesToBackup"]));
            }
        }
    }
}

#pragma warning restore 1591
