/*
 * Checks that a value is already an int or a long, or a string that long.Parse accepts with
 * NumberStyles.Float and the culture's number format. A null value, a FormatException or an
 * OverflowException gives an invalid result carrying the message, while a valid result carries an
 * empty error string.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Ralsatra.Theme.Bindings
{
    public class ValidationRuleInt : ValidationRule, IRalsatraValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string strError = string.Empty;
            var isValid = false;
            try
            {
                if (value != null)
                {
                    if (value is int || value is long)
                    {
                        isValid = true;
                    }
                    else
                    {
                        // Float lets a decimal point through, but an integral parse allows only
                        // zero fractional digits: "1.0" passes, while "1.5" throws
                        // OverflowException and becomes an invalid result.
                        long.Parse((String)value, System.Globalization.NumberStyles.Float, cultureInfo.NumberFormat);
                        isValid = true;
                    }
                }
                else
                {
                    strError = "The value is null.";
                }
            }
            catch (FormatException e)
            {
                strError = e.Message;
            }
            catch (OverflowException e)
            {
                strError = e.Message;
            }
            return new ValidationResult(isValid, strError);
        }
    }
}
