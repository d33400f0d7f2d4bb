/*
 * Validates and formats an electrical current value entered through a WPF binding. The converter
 * divides the bound value by 1000 for display, using the converter parameter as the number of
 * decimals, and multiplies the edited text by 1000 on the way back, so the bound source holds
 * thousandths of the displayed unit. Validation checks the entered number against MinRange and
 * MaxRange, unless the application's UserInput has QuickMeasure turned on.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;  //For IValueConverter
using System;

namespace Calritor.TimeFlash
{
    class CurrentValidator : ValidationRule, IValueConverter
    {
        private string requirementMessage = "";
        public int MinRange
        {
            get;set;
        }

        public int MaxRange
        {
            get;set;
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
                double current = 0;
                int decimalPlaces = 0;
                if (parameter != null)
                    decimalPlaces = System.Convert.ToUInt16(parameter);
                if (value != null)
                    current = System.Convert.ToDouble(value);
                // Scales the source down for display; for example, a source of 1500 with parameter
                // 2 gives "1.50".
                current = current / 1000;
                return current.ToString("F"+decimalPlaces);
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
                // Reverses the scaling, and the cast to int truncates toward zero, so "1.2345"
                // becomes 1234.5 and then 1234.
                return (int)(System.Convert.ToDecimal(value) * 1000);
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }   

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            App app = Application.Current as App;
            UserInput ui =  app?.UserInput;
            bool quickMeasure = ui != null && ui.QuickMeasure;
            // RequirementMessage is a format string: {0} receives MinRange and {1} receives
            // MaxRange.
            string message = string.Format(requirementMessage, MinRange, MaxRange);

            double current = 0;
            try
            {
                current = System.Convert.ToDouble(value);
                // Quick measure skips the range check entirely. Otherwise the value must be
                // strictly positive and inside the inclusive range, so zero fails even when
                // MinRange is 0.
                if(quickMeasure || ((current > 0) && (current >= MinRange) && (current <= MaxRange)))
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
                // Text that cannot be parsed as a number fails with the same message as an
                // out-of-range value.
                return new ValidationResult(false, message);
            }
        }
    }
}
