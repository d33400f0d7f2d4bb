using System;
using Calritor.TimeFlash.Hardware;

namespace Calritor.TimeFlash
{
    /// <summary>
    /// Programs and measures the part in the programmer, checks it against the limits in UserInput and
    /// logs the result.
    /// </summary>
    internal static class PartTester
    {
        /// <summary>
        /// Programs the part with the frequency and configuration in UserInput, then measures it into the
        /// programming log.
        /// </summary>
        public static bool Program(UsbProgrammer programmer, UserInput userInput, string driveStrength)
        {
            programmer.Program(userInput.EndUserBurnFrequency, userInput.UseKHz, userInput.Tolerance, userInput.DriveStrength,
                userInput.InputControl, userInput.OutputStandard, userInput.P5P6DriveStrength, userInput.FreqRange, userInput.TempRange);
            return Measure(programmer, userInput, driveStrength, true);
        }

        /// <summary>
        /// Measures the part. It passes when its deviation from EndUserBurnFrequency and its current are
        /// within the limits; with Quick measure, as the validators skip their ranges, the limits are not
        /// applied.
        /// </summary>
        public static bool Measure(UsbProgrammer programmer, UserInput userInput, string driveStrength, bool programming)
        {
            double frequency;
            uint current;
            programmer.Measure(out frequency, out current);

            double target = Convert.ToDouble(userInput.EndUserBurnFrequency);
            long ppm = (long)Math.Round((frequency - target) / target * 1e6);
            bool pass = userInput.QuickMeasure
                || ((Math.Abs(ppm) <= userInput.DeviationLimit) && (current <= userInput.CurrentLimit));

            if (programming)
                LogData.LogProgramming(false, userInput.PartCode, frequency, ppm, current, driveStrength, pass, -1);
            else
                LogData.LogMeasurement(false, userInput.PartCode, frequency, ppm, current, driveStrength, pass, -1);
            return pass;
        }
    }
}
