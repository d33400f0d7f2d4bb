/*
 * Checks the rows LogData adds to its measurement and programming tables. LastRow drops the time
 * stamp column, checking only that it is filled, and returns the other cells in column order. The
 * tests share the static tables with PartTesterTests through the LogData collection, so they read
 * only the last row or compare counts taken before and after a call.
 */
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace Calritor.TimeFlash.Tests
{
    /// <summary>
    /// The log tables are shared and, like the windows that fill them, not made for two threads at once.
    /// </summary>
    [Collection("LogData")]
    public class LogDataTests
    {
        public LogDataTests()
        {
            // Invariant culture gives "." as the decimal separator in the formatted frequency and
            // current strings, whatever the machine's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The row without its time stamp, in the order of the columns.
        /// </summary>
        private static object[] LastRow(DataTable table)
        {
            DataRow row = table.Rows[table.Rows.Count - 1];
            // Column 1 holds the time stamp, which changes with every run, so only that it is
            // filled is checked.
            Assert.NotEqual(string.Empty, row[1]);
            return row.ItemArray.Where((value, column) => column != 1).ToArray();
        }

        [Fact]
        public void MeasurementIsLoggedAsAPartRow()
        {
            // Current 2500 is in thousandths of a mA, so it shows as 2.5; a count of -1 leaves the
            // Number Passed cell blank.
            LogData.LogMeasurement(false, "P100", 12.3456, -12, 2500, "Low", true, -1);

            Assert.Equal(new object[] { "Part", "P100", "12.34560", "-12", "2.5", "Low", "Pass", "" }, LastRow(LogData.DtMeasureDataLog));
            Assert.Equal(new[] { "RowType", "Time Stamp", "Part", "Frequency", "PPM", "Current mA", "Drive Strength", "Status", "Number Passed" },
                LogData.DtMeasureDataLog.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
        }

        /// <summary>
        /// Seven significant digits are kept: 125.5 gets four decimals, 12.5 five and 1.5 six.
        /// </summary>
        [Theory]
        [InlineData(125.5, "125.5000")]
        [InlineData(12.5, "12.50000")]
        [InlineData(1.5, "1.500000")]
        public void FrequencyHasFewerDecimalsAsItGrows(double frequency, string shown)
        {
            LogData.LogMeasurement(false, "P100", frequency, 0, 0, "Low", true, -1);

            Assert.Equal(shown, LastRow(LogData.DtMeasureDataLog)[2]);
        }

        [Fact]
        public void SamePartAndSummaryRowsLeaveOutWhatTheyRepeat()
        {
            LogData.LogMeasurement(true, "P100", 12.3456, 3, 2500, "Low", true, -1);
            // A same-part row blanks the part, current and status but keeps frequency, ppm and
            // drive strength.
            Assert.Equal(new object[] { "Same", "", "12.34560", "3", "", "Low", "", "" }, LastRow(LogData.DtMeasureDataLog));

            // A summary row keeps the part even for the same part.
            LogData.LogMeasurement(true, "P100", 12.3456, 3, 2500, "Low", true, 7);
            // A count other than -1 makes a summary row whose last cell shows the count, 7 here;
            // current and status stay blank.
            Assert.Equal(new object[] { "Summary", "P100", "12.34560", "3", "", "Low", "", "7" }, LastRow(LogData.DtMeasureDataLog));
        }

        [Fact]
        public void PpmOver1000IsBlankOnlyForAPassingPart()
        {
            // -1500 ppm lies beyond ±1000, so a passing row shows no ppm; the failing row below
            // still shows it.
            LogData.LogMeasurement(false, "P100", 12.3456, -1500, 2500, "Low", true, -1);
            Assert.Equal("", LastRow(LogData.DtMeasureDataLog)[3]);

            LogData.LogMeasurement(false, "P100", 12.3456, -1500, 2500, "Low", false, -1);
            Assert.Equal(new object[] { "Part", "P100", "12.34560", "-1500", "2.5", "Low", "Fail", "" }, LastRow(LogData.DtMeasureDataLog));
        }

        [Fact]
        public void ProgrammingIsLoggedApartFromMeasuring()
        {
            int measured = LogData.DtMeasureDataLog.Rows.Count;

            LogData.LogProgramming(false, "P200", 125.5, 4, 3100, "High", false, -1);

            Assert.Equal(new object[] { "Part", "P200", "125.5000", "4", "3.1", "High", "Fail", "" }, LastRow(LogData.DtProgramDataLog));
            // The measurement table's count is unchanged, so a programming call adds rows only to
            // the programming table.
            Assert.Equal(measured, LogData.DtMeasureDataLog.Rows.Count);
        }
    }
}
