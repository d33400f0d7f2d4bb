/*
 * Keeps two process-wide tables of log rows, one for measurements and one for programming, and
 * turns each logged result into a row of display strings. The private constructor builds both
 * tables together the first time either static property is read, so callers always get a table
 * back. LogMeasurement and LogProgramming only choose the table and pass everything to Log, which
 * formats the numbers, picks a row type and appends one row. The order of values in each new row
 * has to match the column order set in the constructor, so the two must change together.
 */
using System;
using System.Data;

namespace Calritor.TimeFlash
{
    public class LogData
    {
        /// <summary>
        /// Set by the constructor itself; the property getters check it to decide whether the
        /// tables still need building.
        /// </summary>
        private static LogData logData = null;
        /// <summary>
        /// Name of the first column in both tables; LogGrid matches generated grid columns against
        /// it so that it can hide this one.
        /// </summary>
        internal const string typeColumn = "RowType";

        private static System.Data.DataTable dtMeasureDataLog;
        private static System.Data.DataTable dtProgramDataLog;

        /// <summary>
        /// Header names come from resource strings, and DataTable rejects duplicate column names,
        /// so two resources with the same text would make Columns.Add throw.
        /// </summary>
        private LogData()
        {
            logData = this;
            dtMeasureDataLog = new System.Data.DataTable("MeasureDataLog");
            // RowType comes first. The grid hides it.
            dtMeasureDataLog.Columns.Add(typeColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridTimeStampColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridPartColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridFreqColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridPpmColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridCurrentColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridDriveStrengthColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridStatusColumn);
            dtMeasureDataLog.Columns.Add(Branding.Properties.Resources.GridNumberPassedColumn);

            dtProgramDataLog = new System.Data.DataTable("ProgramDataLog");
            dtProgramDataLog.Columns.Add(typeColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridTimeStampColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridPartColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridFreqColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridPpmColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridCurrentColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridDriveStrengthColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridStatusColumn);
            dtProgramDataLog.Columns.Add(Branding.Properties.Resources.GridNumberPassedColumn);
        }


        /// <summary>
        /// The first read of either property builds both tables, not just the one asked for.
        /// </summary>
        public static System.Data.DataTable DtMeasureDataLog
        {
            get
            {
                if (logData == null)
                {
                    new LogData();
                }

                return dtMeasureDataLog;
            }
        }

        public static System.Data.DataTable DtProgramDataLog
        {
            get
            {
                if (logData == null)
                {
                    new LogData();
                }

                return dtProgramDataLog;
            }
        }

        /// <summary>
        /// Fewer decimals as the value grows: 125.3 gets "{0:f4}" and shows "125.3000", 12.5 shows
        /// "12.50000", 1.5 shows "1.500000". Negative values fall through to six decimals.
        /// </summary>
        private static string GetPrecision(double frequency)
        {
            if (frequency >= 100)
                return "{0:f4}";

            if (frequency >= 10)
                return "{0:f5}";

            return "{0:f6}";
        }

        public static void Log(bool samePart, string part, double frequency, long ppm, uint current, string driveStrength, bool pass, int numPassed, DataTable dt)
        {
            string freqStr = string.Format(GetPrecision(frequency), frequency);
            // PPM is left blank only for a passing result above 1000 in magnitude: pass with 1500
            // gives "", and fail with 1500 gives "1500".
            string ppmStr = (pass && Math.Abs(ppm) > 1000) ? string.Empty : string.Format("{0:g}", ppm);
            // A negative numPassed means "no count", so the passed column stays blank.
            string numPassedStr = (numPassed >= 0) ? string.Format("{0:g}", numPassed) : string.Empty;
            DateTime currentTime = System.DateTime.Now;
            // Local time in the current culture's short formats, so seconds are not shown.
            string time = currentTime.ToShortDateString() + " " + currentTime.ToShortTimeString();
            string currentStr, status;

            if (samePart)
            {
                currentStr = string.Empty;
                status = string.Empty;
            }
            else
            {
                // The raw value is divided by 1000 and shown with one decimal, e.g. 2500 becomes
                // "2.5".
                currentStr = string.Format("{0:f1}", current / 1000.0);
                status = (pass) ? "Pass" : "Fail";
            }

            string type = "Part";
            // A summary takes precedence over samePart, so a summary row keeps its part text even
            // though its current and status are blank when samePart is true.
            if (numPassed >= 0)
                type = "Summary";
            else if (samePart)
            {
                type = "Same";
                part = string.Empty;
            }

            // Values are positional; an extra or reordered value would land under the wrong
            // header.
            dt.Rows.Add(new object[] { type, time, part, freqStr, ppmStr, currentStr, driveStrength, status, numPassedStr });
        }
        public static void LogMeasurement(bool samePart, string part, double frequency, long ppm, uint current, string strength, bool pass, int numPassed)
        {
            Log(samePart, part, frequency, ppm, current, strength, pass, numPassed, DtMeasureDataLog);
        }

        public static void LogProgramming(bool samePart, string part, double frequency, long ppm, uint current, string strength, bool pass, int numPassed)
        {
            Log(samePart, part, frequency, ppm, current, strength, pass, numPassed, DtProgramDataLog);
        }
    }
}
