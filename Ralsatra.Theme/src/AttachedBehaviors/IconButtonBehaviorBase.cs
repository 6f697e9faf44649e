/*
 * Attaches to a ButtonBase and replaces the Source of the Image that is the button's content as
 * the button's state changes. OnAttached subscribes to the enable change, the left press, the left
 * release and mouse leave, and OnDetaching removes the same four handlers. Every handler except
 * the press calls ApplyDefaultIcon, which picks the enabled or disabled icon. The press shows the
 * active icon when VisualizeIsPressState is true. Subclasses fix T and may override
 * ApplyDefaultIcon or VisualizeIsPressState.
 */
namespace Ralsatra.Theme.AttachedBehaviors
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Interactivity;
    using System.Windows.Media;

    /// <summary>
    /// Swaps the icon (the Image that is the button's content) as the button is enabled, disabled
    /// or pressed.
    /// </summary>
    public abstract class IconButtonBehaviorBase<T> : Behavior<T> where T : ButtonBase
    {
        #region Dependency Properties

        /// <summary>
        /// Each closed type registers its own property, because static fields exist once per T; the
        /// null default leaves the Image blank until a source is set.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000", Justification = "Required to define dependency property.")]
        public static readonly DependencyProperty IsEnabledIconSourceProperty =
            DependencyProperty.Register("IsEnabledIconSource", typeof(ImageSource), typeof(IconButtonBehaviorBase<T>), new FrameworkPropertyMetadata(null));

        [SuppressMessage("Microsoft.Design", "CA1000", Justification = "Required to define dependency property.")]
        public static readonly DependencyProperty IsDisabledIconSourceProperty =
            DependencyProperty.Register("IsDisabledIconSource", typeof(ImageSource), typeof(IconButtonBehaviorBase<T>), new FrameworkPropertyMetadata(null));

        [SuppressMessage("Microsoft.Design", "CA1000", Justification = "Required to define dependency property.")]
        public static readonly DependencyProperty IsActiveIconSourceProperty =
            DependencyProperty.Register("IsActiveIconSource", typeof(ImageSource), typeof(IconButtonBehaviorBase<T>), new FrameworkPropertyMetadata(null));

        #endregion Dependency Properties

        #region Properties

        public ImageSource IsEnabledIconSource
        {
            get { return (ImageSource)GetValue(IsEnabledIconSourceProperty); }
            set { SetValue(IsEnabledIconSourceProperty, value); }
        }

        public ImageSource IsDisabledIconSource
        {
            get { return (ImageSource)GetValue(IsDisabledIconSourceProperty); }
            set { SetValue(IsDisabledIconSourceProperty, value); }
        }

        public ImageSource IsActiveIconSource
        {
            get { return (ImageSource)GetValue(IsActiveIconSourceProperty); }
            set { SetValue(IsActiveIconSourceProperty, value); }
        }

        /// <summary>
        /// Whether pressing the button shows the active icon.
        /// </summary>
        protected virtual bool VisualizeIsPressState
        {
            // Overriding this with false keeps the enabled icon shown while the button is held
            // down.
            get { return true; }
        }

        #endregion Properties

        #region Event Handling

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.IsEnabledChanged += Button_IsEnabledChanged;
            AssociatedObject.PreviewMouseLeftButtonDown += Button_PreviewMouseLeftButtonDown;
            AssociatedObject.PreviewMouseLeftButtonUp += Button_PreviewMouseLeftButtonUp;
            AssociatedObject.MouseLeave += Button_MouseLeave;
            // Sets the icon at once, since none of the handlers runs until the button's state next
            // changes.
            ApplyDefaultIcon();
        }

        protected override void OnDetaching()
        {
            // With the same handlers removed, a detached behavior no longer changes the button's
            // image.
            AssociatedObject.IsEnabledChanged -= Button_IsEnabledChanged;
            AssociatedObject.PreviewMouseLeftButtonDown -= Button_PreviewMouseLeftButtonDown;
            AssociatedObject.PreviewMouseLeftButtonUp -= Button_PreviewMouseLeftButtonUp;
            AssociatedObject.MouseLeave -= Button_MouseLeave;
            base.OnDetaching();
        }

        /// <summary>
        /// The icon of the button's current state: enabled or disabled.
        /// </summary>
        protected virtual void ApplyDefaultIcon()
        {
            ApplyNewIcon(AssociatedObject, AssociatedObject.IsEnabled ? IsEnabledIconSource : IsDisabledIconSource);
        }

        protected static void ApplyNewIcon(T button, ImageSource iconSource)
        {
            // Content other than an Image, such as text or a panel that holds an Image, is left
            // unchanged.
            var image = button.Content as Image;
            if (image != null)
            {
                image.Source = iconSource;
            }
        }

        private void Button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This also runs when the button is disabled while held, so the active icon gives way
            // to the disabled one.
            ApplyDefaultIcon();
        }

        /// <summary>
        /// The tunnelling preview event reaches the behavior even though ButtonBase marks the
        /// bubbling press as handled.
        /// </summary>
        private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (VisualizeIsPressState)
                ApplyNewIcon(AssociatedObject, IsActiveIconSource);
        }

        private void Button_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ApplyDefaultIcon();
        }

        /// <summary>
        /// Leaving while the button is held restores the default icon, and no handler brings the
        /// active icon back on re-entry, though the press is still under way.
        /// </summary>
        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            ApplyDefaultIcon();
        }

        #endregion Event Handling
    }
}
