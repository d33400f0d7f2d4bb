using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Calritor.TimeFlash.Hardware;

namespace Calritor.TimeFlash
{
    /// <summary>
    /// What the user has entered and what the program has worked out from it. The windows bind to
    /// it, and the validators store what they parse here.
    /// </summary>
    public class UserInput : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The parts the program knows, with the frequencies each can be programmed to.
        /// </summary>
        private static readonly ComboBoxItemPart[] partTable =
        {
            new ComboBoxItemPart { ValuePartString = "P100", ValuePartData = new PartDataStruct
                { minFrequency = 1, maxFrequency = 150, minKHzFrequency = 1, maxKHzFrequency = 999.999, allowKHz = true } },
            new ComboBoxItemPart { ValuePartString = "P200", ValuePartData = new PartDataStruct
                { minFrequency = 1, maxFrequency = 460 } },
            new ComboBoxItemPart { ValuePartString = "DSC1201", ValuePartData = new PartDataStruct
                { minFrequency = 2.3, maxFrequency = 170 } },
        };

        private bool quickMeasure;
        private PartDataStruct partData;
        private bool useKHz;
        private string endUserBurnFrequency = string.Empty;
        private bool factoryValidPart;
        private Version latestVersion;
        private Uri installUri;
        private string name;
        private string organization;

        public event PropertyChangedEventHandler PropertyChanged;

        public UserInput()
        {
            // PartListStrings keeps the order of PartList, so an index found in one is the part in the other.
            PartList = new List<ComboBoxItemPart>(partTable);
            PartListStrings = PartList.Select(part => part.ValuePartString).ToList();
        }

        public List<ComboBoxItemPart> PartList { get; private set; }

        public List<string> PartListStrings { get; private set; }

        /// <summary>
        /// The part code as typed, such as P100-012.3456T; PartNumberValidator parses it.
        /// </summary>
        public string PartCode { get; set; } = string.Empty;

        /// <summary>
        /// The highest supply current a part may draw, in thousandths of a mA.
        /// </summary>
        public int CurrentLimit { get; set; } = 10000;

        /// <summary>
        /// The largest deviation from the programmed frequency, in ppm.
        /// </summary>
        public int DeviationLimit { get; set; } = 100;

        public ToleranceEnum Tolerance { get; set; }

        public DriveStrengthEnum DriveStrength { get; set; }

        public InputControlEnum InputControl { get; set; }

        public OutputStandardEnum OutputStandard { get; set; }

        public P5P6DriveStrengthEnum P5P6DriveStrength { get; set; }

        public FreqRangeEnum FreqRange { get; set; }

        public TempRangeEnum TempRange { get; set; }

        public bool QuickMeasure
        {
            get { return quickMeasure; }
            set { SetProperty(ref quickMeasure, value); }
        }

        public PartDataStruct PartData
        {
            get { return partData; }
            set { SetProperty(ref partData, value); }
        }

        public bool UseKHz
        {
            get { return useKHz; }
            set { SetProperty(ref useKHz, value); }
        }

        /// <summary>
        /// The frequency the part is programmed to, in MHz, or in kHz when UseKHz is set.
        /// </summary>
        public string EndUserBurnFrequency
        {
            get { return endUserBurnFrequency; }
            set { SetProperty(ref endUserBurnFrequency, value); }
        }

        public bool FactoryValidPart
        {
            get { return factoryValidPart; }
            set { SetProperty(ref factoryValidPart, value); }
        }

        public Version SoftwareVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// Set by the update check when a newer version can be installed from InstallUri.
        /// </summary>
        public Version LatestVersion
        {
            get { return latestVersion; }
            set { SetProperty(ref latestVersion, value); }
        }

        public Uri InstallUri
        {
            get { return installUri; }
            set { SetProperty(ref installUri, value); }
        }

        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }

        public string Organization
        {
            get { return organization; }
            set { SetProperty(ref organization, value); }
        }

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// The registration fields are checked by RegistrationValidator; its message is the error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                object value;
                if (columnName == "Name")
                    value = Name;
                else if (columnName == "Organization")
                    value = Organization;
                else
                    return null;

                return new RegistrationValidator().Validate(value, null).ErrorContent as string;
            }
        }

        private void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
