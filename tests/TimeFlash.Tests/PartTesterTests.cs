/*
 * Runs PartTester against a fresh UsbProgrammer and a UserInput for a P100 at 12.3456 MHz, and
 * reads pass or fail from the Status cell of the last log row. It shares the LogData collection
 * with LogDataTests because both write the same static tables.
 */
using System.Data;
using System.Globalization;
using System.Threading;
using Calritor.TimeFlash.Hardware;
using Xunit;

namespace Calritor.TimeFlash.Tests
{
    [Collection("LogData")]
    public class PartTesterTests
    {
        private readonly UsbProgrammer programmer = new UsbProgrammer();
        private readonly UserInput userInput = new UserInput { PartCode = "P100-012.3456T", EndUserBurnFrequency = "12.3456" };

        public PartTesterTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        private static object Status(DataTable table)
        {
            // Column 7 is Status in both log tables.
            return table.Rows[table.Rows.Count - 1][7];
        }

        [Fact]
        public void BlankPartFailsAndProgrammedPartPasses()
        {
            // An unprogrammed programmer measures 0 MHz, which is -1,000,000 ppm from 12.3456, far
            // past the limit of 100.
            Assert.False(PartTester.Measure(programmer, userInput, "Low", false));
            Assert.Equal("Fail", Status(LogData.DtMeasureDataLog));

            Assert.True(PartTester.Program(programmer, userInput, "Low"));
            Assert.Equal("Pass", Status(LogData.DtProgramDataLog));
            Assert.True(PartTester.Measure(programmer, userInput, "Low", false));
            Assert.Equal("Pass", Status(LogData.DtMeasureDataLog));
        }

        [Fact]
        public void CurrentOverItsLimitFailsUnlessQuickMeasure()
        {
            userInput.DriveStrength = DriveStrengthEnum.High;
            userInput.CurrentLimit = 4000;
            // High drive measures 2000 + 1500 × 2 = 5000 thousandths of a mA, which is over the
            // limit of 4000, so programming fails even though the frequency matches.
            Assert.False(PartTester.Program(programmer, userInput, "High"));

            // With quick measure set, the part passes without the limits being checked.
            userInput.QuickMeasure = true;
            Assert.True(PartTester.Measure(programmer, userInput, "High", false));
        }
    }
}
