// Stand-in for the USB programmer, a device that can't be had here. It keeps what it is told to
// program as the part's, and measures back the programmed frequency and a supply current that
// follows the programmed drive strength. It does not talk to any hardware.
using System;

namespace Calritor.TimeFlash.Hardware
{
    public class UsbProgrammer
    {
        private double frequency;
        private bool useKHz;
        private ToleranceEnum tolerance;
        private DriveStrengthEnum driveStrength;
        private InputControlEnum inputControl;
        private OutputStandardEnum outputStandard;
        private P5P6DriveStrengthEnum p5P6DriveStrength;
        private FreqRangeEnum freqRange;
        private TempRangeEnum tempRange;

        public string SerialNumber
        {
            get { return "SIM-" + Environment.MachineName; }
        }

        /// <summary>
        /// Programs the part to the frequency, in MHz or in kHz, and the configuration.
        /// </summary>
        public void Program(string frequency, bool useKHz, ToleranceEnum tolerance, DriveStrengthEnum driveStrength,
            InputControlEnum inputControl, OutputStandardEnum outputStandard, P5P6DriveStrengthEnum p5P6DriveStrength,
            FreqRangeEnum freqRange, TempRangeEnum tempRange)
        {
            this.frequency = Convert.ToDouble(frequency);
            this.useKHz = useKHz;
            this.tolerance = tolerance;
            this.driveStrength = driveStrength;
            this.inputControl = inputControl;
            this.outputStandard = outputStandard;
            this.p5P6DriveStrength = p5P6DriveStrength;
            this.freqRange = freqRange;
            this.tempRange = tempRange;
        }

        /// <summary>
        /// Gives the frequency the part was programmed to, 0 for a blank part, and its supply current in
        /// thousandths of a mA.
        /// </summary>
        public void Measure(out double frequency, out uint current)
        {
            frequency = this.frequency;
            current = 2000 + 1500 * (uint)driveStrength;
        }
    }
}
