/*
 * Declares the attached bool IsLeftArrowVisible, with default false, for any DependencyObject.
 * Nothing here reacts to the value; it is only stored, and whatever templates or triggers read it
 * decide its effect. The static Set and Get methods let XAML and code use the property.
 */
namespace Ralsatra.Theme.AttachedProperties
{
    using System.Windows;

    public static class ArrowButtonHelper
    {
        #region IsLeftArrowVisible attached property

        public static readonly DependencyProperty IsLeftArrowVisibleProperty =
            DependencyProperty.RegisterAttached(
                "IsLeftArrowVisible",
                typeof(bool),
                typeof(ArrowButtonHelper),
                new FrameworkPropertyMetadata(false));

        //Setter and getter implemented according to WPF sample
        //http://msdn.microsoft.com/en-us/library/system.windows.dependencyproperty.registerattached.aspx
        public static void SetIsLeftArrowVisible(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsLeftArrowVisibleProperty, value);
        }

        public static bool GetIsLeftArrowVisible(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsLeftArrowVisibleProperty);
        }
        #endregion
    }
}
