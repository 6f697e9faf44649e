/*
 * Declares IsActivated, an attached bool with default false that any element can carry. No change
 * callback is registered, so setting it only stores the value for styles, triggers or bindings to
 * read; the static getter and setter give code access to it.
 */
namespace Ralsatra.Theme.AttachedProperties
{
    using System.Windows;

    public static class Activator
    {
        #region Attached Properties

        public static readonly DependencyProperty IsActivatedProperty =
        DependencyProperty.RegisterAttached("IsActivated", typeof(bool), typeof(Activator),
                                            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Setter of <see cref="IsActivatedProperty"/>.
        /// </summary>
        public static void SetIsActivated(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsActivatedProperty, value);
        }

        /// <summary>
        /// Getter of <see cref="IsActivatedProperty"/>.
        /// </summary>
        public static bool GetIsActivated(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsActivatedProperty);
        }

        #endregion
    }
}
