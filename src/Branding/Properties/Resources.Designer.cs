namespace Calritor.TimeFlash.Branding.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Calritor.TimeFlash.Branding.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Time Stamp.
        /// </summary>
        internal static string GridTimeStampColumn
        {
            get { return ResourceManager.GetString("GridTimeStampColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Part.
        /// </summary>
        internal static string GridPartColumn
        {
            get { return ResourceManager.GetString("GridPartColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        internal static string GridFreqColumn
        {
            get { return ResourceManager.GetString("GridFreqColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to PPM.
        /// </summary>
        internal static string GridPpmColumn
        {
            get { return ResourceManager.GetString("GridPpmColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current mA.
        /// </summary>
        internal static string GridCurrentColumn
        {
            get { return ResourceManager.GetString("GridCurrentColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drive Strength.
        /// </summary>
        internal static string GridDriveStrengthColumn
        {
            get { return ResourceManager.GetString("GridDriveStrengthColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string GridStatusColumn
        {
            get { return ResourceManager.GetString("GridStatusColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number Passed.
        /// </summary>
        internal static string GridNumberPassedColumn
        {
            get { return ResourceManager.GetString("GridNumberPassedColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Programming Log.
        /// </summary>
        internal static string TitleProgramLog
        {
            get { return ResourceManager.GetString("TitleProgramLog", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Measurement Log.
        /// </summary>
        internal static string TitleMeasureLog
        {
            get { return ResourceManager.GetString("TitleMeasureLog", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Programming.
        /// </summary>
        internal static string LogTabProgram
        {
            get { return ResourceManager.GetString("LogTabProgram", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Measurement.
        /// </summary>
        internal static string LogTabMeasure
        {
            get { return ResourceManager.GetString("LogTabMeasure", resourceCulture); }
        }
    }
}
