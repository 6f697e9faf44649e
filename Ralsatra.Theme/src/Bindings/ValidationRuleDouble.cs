/*
 * Checks that a value is already a double, or a string that double.Parse accepts with
 * NumberStyles.Float and the given culture's number format. A null value, a FormatException or an
 * OverflowException gives an invalid result that carries the message, while a valid result carries
 * an empty error string.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Ralsatra.Theme.Bindings
{
    public class ValidationRuleDouble : ValidationRule, IRalsatraValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string strError = string.Empty;
            var isValid = false;
            try
            {
                if (value != null)
                {
                    if (value is double)
                    {
                        isValid = true;
                    }
                    else
                    {
                        // NumberStyles.Float allows a sign, a decimal point, an exponent and
                        // surrounding white space but no group separators, so "2.5e3" passes and
                        // "1,000" fails under en-US.
                        double.Parse((String)value, System.Globalization.NumberStyles.Float, cultureInfo.NumberFormat);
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
