/*
 * Validation rule that fails only on a null value and supplies no error content. Any other value,
 * including an empty string, passes.
 */
using System.Globalization;
using System.Windows.Controls;

namespace ExtLibrary.SettingBinding
{
    internal class NullValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return new ValidationResult(false, null);
            }
            return new ValidationResult(true, null);
        }
    }
}
