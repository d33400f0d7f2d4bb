namespace Calritor.TimeFlash.Hardware
{
    /// <summary>
    /// Frequency tolerance of the part over its temperature range.
    /// </summary>
    public enum ToleranceEnum
    {
        Ppm10,
        Ppm25,
        Ppm50
    }

    public enum DriveStrengthEnum
    {
        Low,
        Medium,
        High
    }

    /// <summary>
    /// What the control pad of the part does.
    /// </summary>
    public enum InputControlEnum
    {
        OutputEnable,
        Standby
    }

    public enum OutputStandardEnum
    {
        Cmos,
        Lvds,
        Lvpecl,
        Hcsl
    }

    /// <summary>
    /// Drive strength of the P5 and P6 outputs.
    /// </summary>
    public enum P5P6DriveStrengthEnum
    {
        Low,
        High
    }

    public enum FreqRangeEnum
    {
        Low,
        Mid,
        High
    }

    public enum TempRangeEnum
    {
        Commercial,
        Industrial,
        Extended
    }

    /// <summary>
    /// The frequency range a part can be programmed to, in MHz and, where the part allows kHz, in kHz.
    /// </summary>
    public struct PartDataStruct
    {
        public double minFrequency;
        public double maxFrequency;
        public double minKHzFrequency;
        public double maxKHzFrequency;
        public bool allowKHz;
    }
}
