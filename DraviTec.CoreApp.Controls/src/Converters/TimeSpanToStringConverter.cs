namespace DraviTec.CoreApp.Controls.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using CoreAppResources = DraviTec.CoreApp.Controls.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    ///  This is a special converter to convert the time span to readable message for users
    /// </summary>
    [ValueConversion(typeof(TimeSpan), typeof(string))]
    public class TimeSpanToStringConverter : IValueConverter
    {
        #region Private Static Fields 

        /// <summary>
        /// The comparisons below depend on these thresholds keeping their order: 1 s &lt; 30 s ≤ 1
        /// min &lt; 2 min.
        /// </summary>
        private static TimeSpan _moreThan2MintuesSpan = TimeSpan.FromMinutes(2);
        private static TimeSpan _lessThan1SecondsSpan = TimeSpan.FromSeconds(1);
        private static TimeSpan _oneMintueSpan = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Not used by Convert.
        /// </summary>
        private static TimeSpan _thirtySecondSpan = TimeSpan.FromSeconds(30);

        #endregion

		#region IValueConverter Members 

		/// <summary>
		/// This is special converter to convert a time span to readable message for users
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>the converted object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if value is null or is not a TimeSpan.
            var timeSpanInValue = (TimeSpan)value;

            // Minutes are rounded, so 2 min 40 s shows as 3. Math.Round rounds halves to even, so
            // exactly 2.5 min shows as 2.
            if (timeSpanInValue >= _moreThan2MintuesSpan)
            {
                // More than 2 minutes 
                return new RalsatraMessage(CoreAppResources.Labels.MessageKeys.ProgressTimeSpan_AboutMinutes,
                                                Math.Round(timeSpanInValue.TotalMinutes)).ToStringUI();
            }
            else if (timeSpanInValue < _moreThan2MintuesSpan && timeSpanInValue >= _oneMintueSpan)
            {
                // Between 1 - 2 minutes
                return CoreAppResources.Labels.ProgressTimeSpan_AboutOneMinute;
            }

            else if (timeSpanInValue < _oneMintueSpan && timeSpanInValue > _lessThan1SecondsSpan)
            {
                // Less than 1 minute 
                return CoreAppResources.Labels.ProgressTimeSpan_LessThanOneMinute;
            }
            else
            {
                // Invalid data
                return string.Empty;
            }
        }

		/// <summary>
		/// Converting back is not supported.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>never returns.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Attach only to OneWay bindings; a TwoWay binding would throw here.
            throw new NotSupportedException();
        }
		#endregion
    }
}
