/*
 * Rejects a registration field that is null or empty, contains a double quote, or is longer than
 * 50 characters, checking in that order so only the first problem is reported.
 */
using System.Linq;
using System.Windows.Controls;

namespace Calritor.TimeFlash
{
    class RegistrationValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // A value that is not a string becomes null and is reported as a missing required
            // field.
            string str = value as string;

            if (str == null || string.Empty == str)
                return new ValidationResult(false, "This is a required field.");
            else if (str.Contains('"'))
                return new ValidationResult(false, "Double-quote is not allowed in this field.");
            else if (str.Length > 50)
                return new ValidationResult(false, "At most 50 caracters are allowed in this field.");
            else
                return new ValidationResult(true, null);
        }
    }
}
