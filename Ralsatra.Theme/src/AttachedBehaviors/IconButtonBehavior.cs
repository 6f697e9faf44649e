/*
 * Extends the shared icon-button behavior for plain Buttons with one more image, shown while the
 * pointer is over the button. The optional IsMouseOverIconSource is applied on MouseEnter. The
 * ApplyDefaultIcon override also prefers that image whenever a default icon is requested while
 * IsMouseOver is true. When the property is null, the base class logic decides alone.
 */
namespace Ralsatra.Theme.AttachedBehaviors
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class IconButtonBehavior : IconButtonBehaviorBase<Button>
    {
        #region Dependency Properties

        /// <summary>
        /// Registered as a normal dependency property of the behavior instance, not as an attached
        /// one, so it can be set or bound on the behavior in XAML; the default of null means no
        /// hover icon.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000", Justification = "Required to define dependency property.")]
        public static readonly DependencyProperty IsMouseOverIconSourceProperty =
            DependencyProperty.Register
            (
                "IsMouseOverIconSource",
                typeof (ImageSource),
                typeof (IconButtonBehavior),
                new FrameworkPropertyMetadata(null)
            );

        #endregion Dependency Properties

        #region Properties

        public ImageSource IsMouseOverIconSource
        {
            get { return (ImageSource)GetValue(IsMouseOverIconSourceProperty); }
            set { SetValue(IsMouseOverIconSourceProperty, value); }
        }

        #endregion Properties

        #region Event Handling

        protected override void OnAttached()
        {
            base.OnAttached();

            // Subscribed after base.OnAttached has run, and OnDetaching removes it before calling
            // base.OnDetaching, so the base setup wraps this handler on both ends.
            AssociatedObject.MouseEnter += Button_MouseEnter;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseEnter -= Button_MouseEnter;

            base.OnDetaching();
        }

        private void Button_MouseEnter(object sender, RoutedEventArgs e)
        {
            if (IsMouseOverIconSource != null)
                ApplyNewIcon(AssociatedObject, IsMouseOverIconSource);
        }

        protected override void ApplyDefaultIcon()
        {
            // Hover wins over the base default: if the pointer is already over the button when the
            // default icon is reapplied, the hover image is applied instead of the base choice.
            if (AssociatedObject.IsMouseOver && IsMouseOverIconSource != null)
            {
                ApplyNewIcon(AssociatedObject, IsMouseOverIconSource);

                return;
            }

            base.ApplyDefaultIcon();
        }

        #endregion Event Handling
    }
}
