/*
 * Two one-way WPF value converters turn values into display text.
 * AttributedEnumValueToStringConverter builds EnumTranslator and ValueTranslation types for the
 * runtime type of the bound value through reflection and reads the translated text from the
 * result. TimeSpanToStringConverter sorts a duration into threshold bands and picks an
 * approximate, localized label for each band. ConvertBack throws NotSupportedException in both
 * converters.
 */
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;

using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace Ralsatra.ApplicationFramework.Presentation.Converters
{
    /// <summary>
    /// Supports converting the string representation of an attributed enum value.
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(string))]
    public class AttributedEnumValueToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value gives an empty string, so no generic type is built for it.
            if (value == null)
            {
                return string.Empty;
            }

            Type enumTranslatorType = typeof(EnumTranslator<>);
            Type valueTranslationType = typeof(ValueTranslation<>);
            // Closing the generic types over the runtime type lets one converter instance serve
            // any enum type.
            Type[] typeArguments = { value.GetType() };

            Type genericEnumTranslator = enumTranslatorType.MakeGenericType(typeArguments);
            Type genericValueTranslator = valueTranslationType.MakeGenericType(typeArguments);

            // Activator.CreateInstance(Type) needs a public parameterless constructor on the
            // closed translator type.
            object enumTranslator = Activator.CreateInstance(genericEnumTranslator);

            MethodInfo translationMethod = genericEnumTranslator.GetMethod("Translate");
            // Translate is looked up by name, so renaming it in EnumTranslator would only fail at
            // run time.
            object translation = translationMethod.Invoke(enumTranslator, new object[] { value });

            PropertyInfo translationProperty = genericValueTranslator.GetProperty("Translation");
            // The Translation property is read on the returned object as a ValueTranslation closed
            // over the same type; a message object is formatted with the binding's culture.
            RalsatraMessageBase conversion = translationProperty.GetValue(translation, null) as RalsatraMessageBase;
            if (conversion != null)
            {
                return conversion.ToString(culture);
            }
            else
            {
                // If the translation is not a message object, a plain string is accepted as it is.
                string plainText = translationProperty.GetValue(translation, null) as string;
                if (plainText != null)
                {
                    return plainText;
                }
            }

            // This fallback text is shown when Translation is neither a message object nor a
            // string.
            return "<conversion error>";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    
    /// <summary>
    /// Converts <c>TimeSpan</c> elements into readable <c>Strings</c> when bound to a UI element.
    /// </summary>
    [ValueConversion(typeof(TimeSpan), typeof(String))]
    public class TimeSpanToStringConverter : IValueConverter
    {
        #region Fields

        /// <summary>
        /// These thresholds are the band edges that Convert compares against.
        /// </summary>
        static readonly TimeSpan TwoMinutes = TimeSpan.FromMinutes(2);
        static readonly TimeSpan OneSecond = TimeSpan.FromSeconds(1);
        static readonly TimeSpan OneMinute = TimeSpan.FromMinutes(1);
        static readonly TimeSpan ThirtySeconds = TimeSpan.FromSeconds(30);

        #endregion // Fields

        #region Conversion


        
        /// <summary>
        /// Converts a <c>TimeSpan</c> into a <c>String</c>.  If <paramref name="value"/> is <c>null</c>, or not a <c>TimeSpan</c>,
        /// no conversion is performed.
        /// </summary>
        /// <param name="value">The timespan</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Culture currently in use.</param>
        /// <returns>The converted <c>TimeSpan</c> as a <c>String</c></returns>
        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            // Any value that is not a TimeSpan, null included, is returned unchanged.
            if (!(value is TimeSpan))
            {
                return value;
            }

            TimeSpan span = (TimeSpan)value;

            if (span >= TwoMinutes)
            {
                // Math.Round uses banker's rounding by default, so 150 seconds (2.5 minutes) shows
                // 2 and 210 seconds (3.5 minutes) shows 4.
                double rounded = Math.Round(span.TotalMinutes);
                return StringFormatter.Format(CultureInfo.CurrentCulture, Labels.ProgressTimeSpan_AboutMinutes_lbl, rounded);
            }
            else if (span < TwoMinutes && span >= OneMinute)
            {
                // This band covers one minute up to, but not including, two minutes.
                return Labels.ProgressTimeSpan_AboutOneMinute_lbl;
            }
            else if (span < OneMinute && span >= ThirtySeconds)
            {
                return Labels.ProgressTimeSpan_LessThanOneMinute_lbl;
            }
            else if (span < ThirtySeconds && span > OneSecond)
            {
                // This band excludes exactly one second; 12.6 seconds rounds to 13, and 1.4
                // seconds rounds to 1 yet still uses this label.
                double rounded = Math.Round(span.TotalSeconds);
                return StringFormatter.Format(CultureInfo.CurrentCulture, Labels.ProgressTimeSpan_AboutSeconds_lbl, rounded);
            }
            else if (span == OneSecond)
            {
                // Only exactly one second reaches this label; spans above zero and below one
                // second fall through to the final empty string.
                return Labels.ProgressTimeSpan_AboutOneSecond_lbl;
            }
            else if (span == TimeSpan.Zero)
            {
                return string.Empty;
            }
            else if (span < TimeSpan.Zero)
            {
                // Negative spans produce no text.
                return string.Empty;
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Converting a <c>String</c> back into a <c>TimeSpan</c> is not supported.
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Culture currently in use.</param>
        /// <returns>Nothing; the method always throws.</returns>
        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
      
        #endregion // Conversion
    }
}
