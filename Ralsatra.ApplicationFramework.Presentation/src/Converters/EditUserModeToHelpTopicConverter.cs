/*
 * Maps a bound bool to a help topic name for WPF bindings and passes an unset source through;
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ralsatra.ApplicationFramework.Presentation.Converters
{
    [ValueConversion(typeof(bool), typeof(string))]
    public class EditUserModeToHelpTopicConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning UnsetValue makes the binding fall back to its FallbackValue or the
            // target's default.
            object newvalue = DependencyProperty.UnsetValue;

            if (value != DependencyProperty.UnsetValue)
            {
                // Any value other than a boxed bool, including null, throws here.
                bool isImportToSqlCe = (bool)value;
                newvalue = isImportToSqlCe ? "manage_users" : "manage_users";
            }
            return newvalue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
