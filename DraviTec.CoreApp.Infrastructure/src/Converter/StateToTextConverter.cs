using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.Infrastructure.Converter
{
    /// <summary>
    /// Shows a state of a service workflow (or its <see cref="StateWrapper{TState}"/>) as the text
    /// the page keeps for it: the converter parameter is the page's header texts by state; a state
    /// without a text is shown by its name.
    /// </summary>
    public class StateToTextConverter<TState> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            StateWrapper<TState> wrapper = value as StateWrapper<TState>;
            if (wrapper == null && !(value is TState))
            {
                return null;
            }

            TState state = wrapper != null ? wrapper.State : (TState)value;
            IDictionary<TState, string> texts = parameter as IDictionary<TState, string>;
            string text;
            if (texts != null && texts.TryGetValue(state, out text))
            {
                return text;
            }

            return state.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
