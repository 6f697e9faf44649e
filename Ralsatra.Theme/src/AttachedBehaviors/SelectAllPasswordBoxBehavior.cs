/*
 * Makes a PasswordBox select its whole content when it gets focus, except when focus comes from a
 * plain left-button click. The attached IsActive property is the switch used in XAML. Setting it
 * to true adds a new instance of this behavior to the box's Interaction behaviors; setting it to
 * false removes every instance of exactly this type. Each attached instance hooks GotFocus and
 * calls SelectAll when the mouse-button check passes.
 */
namespace Ralsatra.Theme.AttachedBehaviors
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;

    public class SelectAllPasswordBoxBehavior : Behavior<PasswordBox>
    {
        #region Dependency Properties

        /// <summary>
        /// Default false; the change callback runs only when the value actually changes, so setting
        /// true twice in a row does not add a second behavior instance.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.RegisterAttached("IsActive", typeof(bool), typeof(SelectAllPasswordBoxBehavior), new PropertyMetadata(false, new PropertyChangedCallback(IsActivePropertyChanged)));

        /// <summary>
        /// The parameter is typed to PasswordBox, so code cannot call this setter on other element
        /// types.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "OL: In this case it is necessary to require the more derived type to avoid accidental usage of this attached behavior on another class.")]
        public static void SetIsActive(PasswordBox textBox, bool isActive)
        {
            textBox.SetValue(IsActiveProperty, isActive);
        }

        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "OL: In this case it is necessary to require the more derived type to avoid accidental usage of this attached behavior on another class.")]
        public static bool GetIsActive(PasswordBox textBox)
        {
            return (bool)textBox.GetValue(IsActiveProperty);
        }

        private static void IsActivePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var passwordBox = d as PasswordBox;
            if (passwordBox != null)
            {
                var isActive = (bool)e.NewValue;
                if (isActive)
                    Interaction.GetBehaviors(passwordBox).Add(new SelectAllPasswordBoxBehavior());
                else
                {
                    // Matches are copied into a list first so the behavior collection is not
                    // modified while it is being enumerated; the exact type comparison leaves
                    // subclasses of this behavior attached.
                    var behaviorsToRemove = Interaction.GetBehaviors(passwordBox)
                                                       .Where(behavior => behavior.GetType() == typeof(SelectAllPasswordBoxBehavior))
                                                       .ToList();

                    foreach (var behavior in behaviorsToRemove)
                        Interaction.GetBehaviors(passwordBox).Remove(behavior);
                }
            }
        }

        #endregion

        #region Event Handling

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.GotFocus += TextBox_GotFocus;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.GotFocus -= TextBox_GotFocus;
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selects all when focus arrives without the left button down, for example by tabbing
            // in, or when the right or middle button is also held. A plain left click leaves the
            // caret where the user clicked.
            if ((Mouse.LeftButton != MouseButtonState.Pressed) ||
                (Mouse.RightButton == MouseButtonState.Pressed) ||
                (Mouse.MiddleButton == MouseButtonState.Pressed))
                AssociatedObject.SelectAll();
        }

        #endregion
    }
}
