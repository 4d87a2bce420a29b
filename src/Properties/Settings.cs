using System.Configuration;

namespace SPIOSpy.Properties
{
    /// <summary>
    /// User settings: the encrypted server connection and the galaxy database last used.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string EncryptedConnection
        {
            get { return (string)this["EncryptedConnection"]; }
            set { this["EncryptedConnection"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string GalaxyDB
        {
            get { return (string)this["GalaxyDB"]; }
            set { this["GalaxyDB"] = value; }
        }
    }
}
