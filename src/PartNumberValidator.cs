/*
 * Validates a part number made of a prefix, a dash and a frequency by looking the prefix up in the
 * application's part list and checking the frequency against that part's range. GetFrequency
 * parses the text and, as a side effect, stores the prefix and the kHz flag in fields that
 * Validate reads right afterwards, so the two calls must stay in that order. On success Validate
 * writes the part data, the unit choice and the formatted frequency into the shared UserInput, and
 * it records the outcome in FactoryValidPart.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Calritor.TimeFlash.Hardware;
using System;
using System.Text.RegularExpressions;

namespace Calritor.TimeFlash
{
    class PartNumberValidator : ValidationRule
    {
        private string requirementMessage = "";
        private string specificPart = string.Empty;
        private bool useKHz;

        public string RequirementMessage
        {
            get { return requirementMessage; }
            set { requirementMessage = value; }
        }

        /// <summary>
        /// Returns the frequency after the first dash, or -1 when there is no dash, the dash is the
        /// first character, or a DSC12 or DSC15 frequency does not reduce to eight characters.
        /// Accepted forms are ###K### for kHz, ###.#### for MHz, and, for DSC12 or DSC15 parts, one
        /// to three digits, then '.' or 'M', then four to six digits; each form may end in B or T.
        /// </summary>
        public double GetFrequency(string value)
        {
            double retValue = -1;
            string str = value;
            string frequencySubstring = string.Empty;

            int dashMarkIndex = str.IndexOf('-');

            // In the strings below the placeholder "#" doesnt't define a particular digit just a digit
            //

            // regex for a frequency value string in MHz
            Regex mhzFormat = new Regex(@"^[\d]{3}[.][\d]{4}[BT]?$");     //"###.####" exactly 10 characters

            // regex for a frequency value string in KHz
            Regex khzFormat = new Regex(@"^[\d]{3}[K][\d]{3}[BT]?$");     //"###K###" exactly 8 characters

            // regex for frequency values for 15 / 12 format strings
            Regex extFormat = new Regex(@"^[\d]{1,3}[.M][\d]{4,6}[BT]?$");

            bool Is15Part = str.IndexOf("DSC15") == 0;
            bool Is12Part = str.IndexOf("DSC12") == 0;

            specificPart = string.Empty;

            if (dashMarkIndex > 0)
            {
                specificPart = str.Substring(0, dashMarkIndex);
                ++dashMarkIndex;
                str = str.Substring(dashMarkIndex);

                // A 'K' past the first character of the frequency text selects the kHz format here
                // and the kHz limits in Validate; for example, "032K768" becomes "032.768", which
                // parses as 32.768.
                useKHz = str.IndexOf('K') > 0;

                if (useKHz)
                {
                    frequencySubstring = khzFormat.Match(str).ToString();
                    frequencySubstring = frequencySubstring.Replace('K', '.');
                }
                else if (Is12Part | Is15Part)
                {
                    frequencySubstring = (extFormat.Match(str)).ToString();
                    frequencySubstring = frequencySubstring.Replace('M', '.');

                    // remove any trailing letters.
                    if(Char.IsLetter(frequencySubstring[frequencySubstring.Length - 1]))
                    {
                        // trauncate the last string character
                        frequencySubstring = frequencySubstring.Substring(0, frequencySubstring.Length - 1);
                    }

                    // Only eight-character results pass, such as "100.1234" from "100M1234T";
                    // "1.2345" is rejected here.
                    if (frequencySubstring.Length != 8)
                    {
                        // there can be extraneous leading zeroes for a 15 / 12 part that we gotta weed out
                        return retValue;
                    }
                }
                else
                {
                    frequencySubstring = (mhzFormat.Match(str)).ToString();
                }
                // there may be an trailing 'T' or 'B'; strip it off
                if (Char.IsLetter(frequencySubstring[frequencySubstring.Length - 1]))
                {
                    frequencySubstring = frequencySubstring.Substring(0, frequencySubstring.Length - 1);
                }

                // The code always writes '.' as the decimal separator, whatever the culture.
                retValue = Convert.ToDouble(frequencySubstring, System.Globalization.CultureInfo.InvariantCulture);
            }
            return retValue;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {

            UserInput ui = (Application.Current as App).UserInput;
            bool validPart = false;

            try
            {
                List<string> partNumList = ui.PartListStrings;
                double frequency = GetFrequency(value.ToString());

                // specificPart was set by the GetFrequency call just above; an unknown prefix
                // gives -1 and falls through to the failure result.
                int i = partNumList.IndexOf(specificPart);
                if ((partNumList != null) && (i >= 0))
                {
                    double max;
                    double min;
                    PartDataStruct ps = ui.PartList[i].ValuePartData;

                    if (useKHz)
                    {
                        min = ps.minKHzFrequency;
                        max = ps.maxKHzFrequency;
                    }
                    else
                    {
                        min = ps.minFrequency;
                        max = ps.maxFrequency;
                    }

                    if ((frequency >= min) && (frequency <= max))
                    {
                        // A frequency that is in range is still rejected when it is given in kHz
                        // for a part that does not allow kHz.
                        if (ps.allowKHz || !useKHz)
                        {
                            validPart = true;
                            ui.PartData = ps;
                            ui.UseKHz = useKHz;
                            if (useKHz)
                            {
                                // kHz values are stored with three decimals and MHz values with
                                // four.
                                ui.EndUserBurnFrequency = frequency.ToString("F3");
                            }
                            else
                            {
                                ui.EndUserBurnFrequency = frequency.ToString("F4");
                            }
                            return new ValidationResult(true, null);
                        }
                    }
                }
                return new ValidationResult(false, requirementMessage);
            }
            catch (Exception )
            {
                return new ValidationResult(false, requirementMessage);
            }
            finally
            {
                // Runs on the success, failure and exception paths alike, so FactoryValidPart is
                // cleared as soon as an entry stops validating.
                ui.FactoryValidPart = validPart;
            }
        }
    }
}
