/*
 * Validates and formats a deviation value entered through a WPF binding. Unlike the current
 * converter, no scaling is applied. Convert formats the number with the decimal count given as the
 * converter parameter, and ConvertBack truncates the entry to an int. Validation accepts any value
 * whose magnitude is within MaxRange, or any number at all while quick measure is on.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;  //For IValueConverter
using System;

namespace Calritor.TimeFlash
{
    class DeviationValidator : ValidationRule, IValueConverter
    {
        private string requirementMessage = "";

        public int MaxRange
        {
            get; set;
        }

        public string RequirementMessage
        {
            get { return requirementMessage; }
            set { requirementMessage = value; }
        }

        public object Convert(object value,
           Type targetType, object parameter,
           System.Globalization.CultureInfo culture)
        {
            try
            {
                double deviation = 0;
                int decimalPlaces = 0;
                if (parameter != null)
                    decimalPlaces = System.Convert.ToUInt16(parameter);
                if (value != null)
                    deviation = System.Convert.ToDouble(value);
                return deviation.ToString("F"+decimalPlaces);
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // No need to define this method if you 
            // don't support two-way binding
            try
            {
                // The cast truncates toward zero, so "-3.7" becomes -3.
                return (int)System.Convert.ToDouble(value);
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }   

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // {0} in the requirement message receives MaxRange.
            string message = string.Format(requirementMessage, MaxRange);
            try
            {
                App app = Application.Current as App;
                UserInput ui =  app?.UserInput;
                bool quickMeasure = ui != null && ui.QuickMeasure;
                // The absolute value lets negative and positive deviations share one limit, and
                // the cast to uint drops the fraction; for example, -12.9 becomes 12, which passes
                // when MaxRange is 12.
                uint deviation = (uint)Math.Abs(System.Convert.ToDouble(value));
                if (quickMeasure || (deviation <= MaxRange))
                {
                    return new ValidationResult(true, null);
                }
                else
                {
                    return new ValidationResult(false, message);
                }
            }
            catch (Exception)
            {
                // Non-numeric text fails with the same message as an out-of-range deviation.
                return new ValidationResult(false, message);
            }
        }
    }
}
