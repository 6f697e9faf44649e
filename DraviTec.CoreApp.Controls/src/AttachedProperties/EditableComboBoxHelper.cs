/*
 * Declares four attached properties that store a numeric flag, a NumberStyles value and two digit
 * limits on any DependencyObject. Each property only keeps a value through its static Set/Get
 * pair. No change callback is registered, so setting a value does nothing by itself; any effect
 * comes from code that reads it back through the getters.
 */
namespace DraviTec.CoreApp.Controls.AttachedProperties
{
    using System.Globalization;
    using System.Windows;

    public static class EditableComboBoxHelper
    {
        /// <summary>
        /// Assigned once in the static constructor, which the runtime runs before any static member
        /// is used, so the accessors always see registered properties.
        /// </summary>
        public static readonly DependencyProperty IsNumericProperty;
        public static readonly DependencyProperty NumberStylesProperty;
        public static readonly DependencyProperty PreDecimalDigitsProperty;
        public static readonly DependencyProperty PostDecimalDigitsProperty;

        public static void SetIsNumeric(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsNumericProperty, value);
        }

        public static bool GetIsNumeric(DependencyObject dependencyObject)
        {
            // The cast never meets null because the property is registered as bool with a default
            // of false, so an element where it was never set yields false.
            return (bool)dependencyObject.GetValue(IsNumericProperty);
        }

        public static void SetNumberStyles(DependencyObject dependencyObject, NumberStyles value)
        {
            dependencyObject.SetValue(NumberStylesProperty, value);
        }

        public static NumberStyles GetNumberStyles(DependencyObject dependencyObject)
        {
            return (NumberStyles)dependencyObject.GetValue(NumberStylesProperty);
        }

        public static void SetPreDecimalDigits(DependencyObject dependencyObject, int value)
        {
            dependencyObject.SetValue(PreDecimalDigitsProperty, value);
        }

        public static int GetPreDecimalDigits(DependencyObject dependencyObject)
        {
            return (int)dependencyObject.GetValue(PreDecimalDigitsProperty);
        }

        public static void SetPostDecimalDigits(DependencyObject dependencyObject, int value)
        {
            dependencyObject.SetValue(PostDecimalDigitsProperty, value);
        }

        public static int GetPostDecimalDigits(DependencyObject dependencyObject)
        {
            return (int)dependencyObject.GetValue(PostDecimalDigitsProperty);
        }

        static EditableComboBoxHelper()
        {
            IsNumericProperty = DependencyProperty.RegisterAttached("IsNumeric", typeof(bool), typeof(EditableComboBoxHelper), new FrameworkPropertyMetadata(false));
            NumberStylesProperty = DependencyProperty.RegisterAttached("NumberStyles", typeof(NumberStyles), typeof(EditableComboBoxHelper), new FrameworkPropertyMetadata(NumberStyles.None));
            // Both digit properties default to -1 rather than 0, so a getter on an element where
            // nothing was set returns -1, which readers must tell apart from an explicit zero.
            PreDecimalDigitsProperty = DependencyProperty.RegisterAttached("PreDecimalDigits", typeof(int), typeof(EditableComboBoxHelper), new FrameworkPropertyMetadata(-1));
            PostDecimalDigitsProperty = DependencyProperty.RegisterAttached("PostDecimalDigits", typeof(int), typeof(EditableComboBoxHelper), new FrameworkPropertyMetadata(-1));
        }
    }
}
