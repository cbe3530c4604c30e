namespace PrerequisiteCheck
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.11.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("..\\")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ChainerLocation
        {
            get
            {
                return ((string)(this["ChainerLocation"]));
            }
            set
            {
                this["ChainerLocation"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-task install -uilevel all -noconsole")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ChainerParameters
        {
            get
            {
                return ((string)(this["ChainerParameters"]));
            }
            set
            {
                this["ChainerParameters"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-s")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string HostSilentParameters
        {
            get
            {
                return ((string)(this["HostSilentParameters"]));
            }
            set
            {
                this["HostSilentParameters"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-task install -uilevel none -noconsole -loglevel all")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ChainerSilentParameters
        {
            get
            {
                return ((string)(this["ChainerSilentParameters"]));
            }
            set
            {
                this["ChainerSilentParameters"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Chainer.exe")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ChainerName
        {
            get
            {
                return ((string)(this["ChainerName"]));
            }
            set
            {
                this["ChainerName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MideLix")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProductName
        {
            get
            {
                return ((string)(this["ProductName"]));
            }
            set
            {
                this["ProductName"] = value;
            }
        }
    }
}
