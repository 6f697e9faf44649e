/*
 * Declares IsReadOnly as an attached bool with default false, settable on any DependencyObject
 * through the static accessors. It has no change callback and is separate from the read-only
 * properties that controls such as TextBox define themselves; it only stores a flag for templates
 * and triggers to read.
 */
namespace Ralsatra.Theme.AttachedProperties
{
    using System.Windows;

    public static class ReadOnlyHelper
    {
        #region IsReadOnly attached property

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.RegisterAttached(
                "IsReadOnly",
                typeof(bool),
                typeof(ReadOnlyHelper),
                new FrameworkPropertyMetadata(false));

        //Setter and getter implemented according to WPF sample
        //http://msdn.microsoft.com/en-us/library/system.windows.dependencyproperty.registerattached.aspx
        public static void SetIsReadOnly(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsReadOnlyProperty, value);
        }

        public static bool GetIsReadOnly(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsReadOnlyProperty);
        }
        #endregion
    }
}
