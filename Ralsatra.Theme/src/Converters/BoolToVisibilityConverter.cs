using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ralsatra.Theme.Converters
{
    /// <summary>
    /// Converts between Boolean and Visibility values.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BoolToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is
        /// used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BoolToVisibilityConverterMapping mapping = BoolToVisibilityConverterMapping.VisibleCollapsed;
            // The parameter must be the exact, case-sensitive name of a mapping value. Any other
            // text makes Enum.Parse throw. A numeric string parses even if it matches no member.
            if (parameter != null)
            {
                mapping =
                    (BoolToVisibilityConverterMapping)
                    Enum.Parse(BoolToVisibilityConverterMapping.VisibleCollapsed.GetType(), (string)parameter);
            }

            // Null counts as false. A non-null value that is not a bool throws on the cast.
            bool isVisible = value != null && (bool)value;

            switch (mapping)
            {
                case BoolToVisibilityConverterMapping.VisibleCollapsed:
                    return isVisible ? Visibility.Visible : Visibility.Collapsed;

                case BoolToVisibilityConverterMapping.CollapsedVisible:
                    return isVisible ? Visibility.Collapsed : Visibility.Visible;

                case BoolToVisibilityConverterMapping.VisibleHidden:
                    return isVisible ? Visibility.Visible : Visibility.Hidden;

                case BoolToVisibilityConverterMapping.HiddenVisible:
                    return isVisible ? Visibility.Hidden : Visibility.Visible;

                // Reached only by a numeric parameter that matches no defined mapping.
                default:
                    // Ignore the parameter, just return Visible/Collapsed
                    return isVisible ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is
        /// used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BoolToVisibilityConverterMapping mapping = BoolToVisibilityConverterMapping.VisibleCollapsed;
            if (parameter != null)
            {
                // This uses the same parameter rules as Convert, so one parameter value must work
                // in both directions.
                mapping =
                    (BoolToVisibilityConverterMapping)
                    Enum.Parse(BoolToVisibilityConverterMapping.VisibleCollapsed.GetType(), parameter as string);
            }

            switch (mapping)
            {
                case BoolToVisibilityConverterMapping.VisibleCollapsed:
                    // Only Visible maps back to true. Collapsed, and also Hidden, give false.
                    return Visibility.Visible.Equals((Visibility)value);

                case BoolToVisibilityConverterMapping.CollapsedVisible:
                    // The inverted mapping reads true when the element is Collapsed.
                    return Visibility.Collapsed.Equals((Visibility)value);

                case BoolToVisibilityConverterMapping.VisibleHidden:
                    return Visibility.Visible.Equals((Visibility)value);

                case BoolToVisibilityConverterMapping.HiddenVisible:
                    // Here only Hidden gives true, so Visible and Collapsed both read as false.
                    return Visibility.Hidden.Equals((Visibility)value);

                default:
                    // Default is that it's visible.
                    return Visibility.Visible.Equals((Visibility)value);
            }
        }
    }
}
