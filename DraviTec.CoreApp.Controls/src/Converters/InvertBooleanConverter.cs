namespace DraviTec.CoreApp.Controls.Converters
{
    using System;
    using System.Windows.Data;

    /// <summary>
    /// InvertBooleanConverter.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InvertBooleanConverter : IValueConverter
    {
        #region Public Methods and Operators 

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>the converted object.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws on null or non-bool input. A nullable bool binding that delivers
            // null will therefore fail.
            bool b = (bool)value;

            return !b;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>the converted object.</returns>
        /// <remark>Usage: IsEnabled="{Binding Path=Value,
        ///                                Converter={StaticResource InvertBooleanConverter}}"
        /// </remark>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Same inversion as Convert, so a two-way binding round-trips the value.
            bool b = (bool)value;

            return !b;
        }
        #endregion
    }
}
