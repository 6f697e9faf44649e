// Stand-in for Xceed's editors for WPF (Xceed.Wpf.Controls): DatePicker, ValueRangeTextBox,
// DateTimeTextBox and FixedDigitsNumericTextBox, with the validation flag the views watch.
// Compiled, not run here.
namespace Xceed.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class DatePicker : Control
    {
        private static readonly DependencyPropertyKey HasValidationErrorPropertyKey =
            DependencyProperty.RegisterReadOnly("HasValidationError", typeof(bool), typeof(DatePicker), new PropertyMetadata(false));

        public static readonly DependencyProperty HasValidationErrorProperty = HasValidationErrorPropertyKey.DependencyProperty;

        /// <summary>
        /// Nothing in these stubs ever sets the key, so HasValidationError stays false here and on
        /// ValueRangeTextBox. The Xceed editors set it when their input fails validation.
        /// </summary>
        public bool HasValidationError
        {
            get { return (bool)this.GetValue(HasValidationErrorProperty); }
        }
    }

    public class ValueRangeTextBox : TextBox
    {
        private static readonly DependencyPropertyKey HasValidationErrorPropertyKey =
            DependencyProperty.RegisterReadOnly("HasValidationError", typeof(bool), typeof(ValueRangeTextBox), new PropertyMetadata(false));

        public static readonly DependencyProperty HasValidationErrorProperty = HasValidationErrorPropertyKey.DependencyProperty;

        public bool HasValidationError
        {
            get { return (bool)this.GetValue(HasValidationErrorProperty); }
        }
    }

    public class DateTimeTextBox : ValueRangeTextBox
    {
    }

    public class FixedDigitsNumericTextBox : ValueRangeTextBox
    {
    }
}
