namespace stockManagement.Properties
{
    /// <summary>This PC's user-scope settings (Settings.settings).</summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        // Mono saves the settings still at their default as empty values: set every one before saving.
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties) this[property.Name] = this[property.Name];
            base.OnSettingsSaving(sender, e);
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("StandAlone")]
        public string PCType
        {
            get { return (string)this["PCType"]; }
            set { this["PCType"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string serverPCname
        {
            get { return (string)this["serverPCname"]; }
            set { this["serverPCname"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string StorageLocation
        {
            get { return (string)this["StorageLocation"]; }
            set { this["StorageLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int TrialDaysRemaining
        {
            get { return (int)this["TrialDaysRemaining"]; }
            set { this["TrialDaysRemaining"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("English")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int datagridreadytorefresh
        {
            get { return (int)this["datagridreadytorefresh"]; }
            set { this["datagridreadytorefresh"] = value; }
        }
    }
}
