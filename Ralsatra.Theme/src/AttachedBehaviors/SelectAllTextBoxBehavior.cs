/*
 * Makes a TextBox select all of its text when it gets focus, unless the focus came from a plain
 * left-button click. The attached IsActive property drives it. A change to true adds a fresh
 * instance of this behavior to the box's Interaction behaviors, and a change to false removes all
 * instances whose type is exactly this one. The attached instance listens to GotFocus and runs
 * SelectAll when the mouse check allows it.
 */
namespace Ralsatra.Theme.AttachedBehaviors
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;

    public class SelectAllTextBoxBehavior : Behavior<TextBox>
    {
        #region Dependency Properties

        /// <summary>
        /// Default false; WPF calls the change callback only on a real change, so repeated true
        /// values do not stack extra behavior instances.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.RegisterAttached("IsActive", typeof(bool), typeof(SelectAllTextBoxBehavior), new PropertyMetadata(false, new PropertyChangedCallback(IsActivePropertyChanged)));

        /// <summary>
        /// Restricting the parameter to TextBox keeps code from setting this switch on unrelated
        /// elements.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "OL: In this case it is necessary to require the more derived type to avoid accidental usage of this attached behavior on another class.")]
        public static void SetIsActive(TextBox textBox, bool isActive)
        {
            textBox.SetValue(IsActiveProperty, isActive);
        }

        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "OL: In this case it is necessary to require the more derived type to avoid accidental usage of this attached behavior on another class.")]
        public static bool GetIsActive(TextBox textBox)
        {
            return (bool)textBox.GetValue(IsActiveProperty);
        }

        private static void IsActivePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var textBox = d as TextBox;
            if (textBox != null)
            {
                var isActive = (bool)e.NewValue;
                if (isActive)
                    Interaction.GetBehaviors(textBox).Add(new SelectAllTextBoxBehavior());
                else
                {
                    // ToList takes a snapshot before removal so the collection is not changed
                    // during its own enumeration; the strict GetType comparison ignores derived
                    // behavior types.
                    var behaviorsToRemove = Interaction.GetBehaviors(textBox)
                                                       .Where(behavior => behavior.GetType() == typeof(SelectAllTextBoxBehavior))
                                                       .ToList();

                    foreach (var behavior in behaviorsToRemove)
                        Interaction.GetBehaviors(textBox).Remove(behavior);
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
            // Keyboard focus, with the left button up, selects everything, and so does focus while
            // the right or middle button is pressed. A left click alone keeps the click position
            // for the caret, for example to edit in the middle of the text.
            if ((Mouse.LeftButton != MouseButtonState.Pressed) ||
                (Mouse.RightButton == MouseButtonState.Pressed) ||
                (Mouse.MiddleButton == MouseButtonState.Pressed))
                AssociatedObject.SelectAll();
        }

        #endregion
    }
}
