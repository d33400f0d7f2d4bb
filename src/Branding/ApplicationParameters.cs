namespace Calritor.TimeFlash.Branding
{
    using Calritor.TimeFlash.Properties;

    /// <summary>
    ///     Where the program registers itself and looks for updates. Each value comes from an application
    ///     setting, so TimeFlash.exe.config points the program at another server.
    /// </summary>
    internal static class ApplicationParameters
    {
        public static string FtpUploadUrl
        {
            get { return Settings.Default.FtpUploadUrl; }
        }

        public static string FtpUploadUser
        {
            get { return Settings.Default.FtpUploadUser; }
        }

        public static string FtpUploadPassword
        {
            get { return Settings.Default.FtpUploadPassword; }
        }

        public static string VersionUri
        {
            get { return Settings.Default.VersionUri; }
        }

        /// <summary>
        ///     The upgrade code of this product in the version file.
        /// </summary>
        public static string UpgradeCode
        {
            get { return Settings.Default.UpgradeCode; }
        }
    }
}
