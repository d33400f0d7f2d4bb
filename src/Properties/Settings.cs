namespace Calritor.TimeFlash.Properties
{
    /// <summary>
    /// The program's settings. The application-scoped ones can be changed in TimeFlash.exe.config;
    /// the user-scoped ones are saved for each user when the program exits.
    /// </summary>
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// How long the splash screen shows, in milliseconds. 0 skips it.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("3000")]
        public int SplashScreenTimeout
        {
            get { return ((int)(this["SplashScreenTimeout"])); }
        }

        /// <summary>
        /// One flag for each registration that has reached the FTP server.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfBoolean xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <boolean>false</boolean>\r\n</ArrayOfBoolean>")]
        public bool[] RegisteredFlag
        {
            get { return ((bool[])(this["RegisteredFlag"])); }
            set { this["RegisteredFlag"] = value; }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("ftp://localhost")]
        public string FtpUploadUrl
        {
            get { return ((string)(this["FtpUploadUrl"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("anonymous")]
        public string FtpUploadUser
        {
            get { return ((string)(this["FtpUploadUser"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("anonymous@")]
        public string FtpUploadPassword
        {
            get { return ((string)(this["FtpUploadPassword"])); }
        }

        /// <summary>
        /// The XML file that lists the latest version of each product and where its installer is.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("ftp://localhost/versions.xml")]
        public string VersionUri
        {
            get { return ((string)(this["VersionUri"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("{A7DAEE49-8EE0-47AD-B1BC-D9E3C43705A8}")]
        public string UpgradeCode
        {
            get { return ((string)(this["UpgradeCode"])); }
        }
    }
}
