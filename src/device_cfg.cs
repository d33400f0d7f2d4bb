/*
 * Eight small holder classes each pair a hardware setting value with a string, so that one object
 * carries both the value and its text. Seven hold an enum and one holds a PartDataStruct. They
 * hold no logic and share no state. Each property can be freely set, and the string stays null
 * until assigned.
 */
using System.Windows;
using Calritor.TimeFlash.Hardware;

namespace Calritor.TimeFlash
{
    public class ComboBoxItemTolerance
    {
        public ToleranceEnum ValueToleranceEnum { get; set; }
        /// <summary>
        /// Nothing links this text to the enum above, so callers must set both and keep them
        /// matching.
        /// </summary>
        public string ValueToleranceString { get; set; }
    }

    public class ComboBoxItemDriveStrength
    {
        public DriveStrengthEnum ValueDriveStrengthEnum { get; set; }
        public string ValueDriveStrengthString { get; set; }
    }

    public class ComboBoxItemInputControl
    {
        public InputControlEnum ValueInputControlEnum { get; set; }
        public string ValueInputControlString { get; set; }
    }

    public class ComboBoxItemOutputStandard
    {
        public OutputStandardEnum ValueOutputStandardEnum { get; set; }
        public string ValueOutputStandardString { get; set; }
    }
    public class ComboBoxItemP5P6DriveStrength
    {
        public P5P6DriveStrengthEnum ValueP5P6DriveStrengthEnum { get; set; }
        public string ValueP5P6DriveStrengthString { get; set; }
    }

    public class ComboBoxItemFrequencyRange
    {
        public FreqRangeEnum ValueFreqRangeEnum { get; set; }
        public string ValueFreqRangeString { get; set; }
    }

    public class ComboBoxItemPart
    {
        /// <summary>
        /// Unlike the other holders, this one pairs its text with part data rather than an enum.
        /// </summary>
        public PartDataStruct ValuePartData { get; set; }
        public string ValuePartString { get; set; }
    }

    public class ComboBoxItemTemperatureRange
    {
        public TempRangeEnum ValueTempRangeEnum { get; set; }
        public string ValueTempRangeString { get; set; }
    }
}
