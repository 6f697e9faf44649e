/*
 * Adapts the shared icon-button behavior to ToggleButtons so the icon follows the checked state.
 * The Checked and Unchecked handlers switch straight to the active or enabled icon, or to the
 * disabled icon when the control is disabled. The ApplyDefaultIcon override keeps the active icon
 * for a checked, enabled button and otherwise defers to the base class. VisualizeIsPressState
 * returns false, opting out of the base class's press-state handling.
 */
namespace Ralsatra.Theme.AttachedBehaviors
{
    using System.Windows;
    using System.Windows.Controls.Primitives;

    public class IconToggleButtonBehavior : IconButtonBehaviorBase<ToggleButton>
    {
        #region Event Handling

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Checked += ToggleButton_Checked;
            AssociatedObject.Unchecked += ToggleButton_Unchecked;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Checked -= ToggleButton_Checked;
            AssociatedObject.Unchecked -= ToggleButton_Unchecked;
        }

        protected override bool VisualizeIsPressState
        {
            get { return false; }
        }

        protected override void ApplyDefaultIcon()
        {
            // A null IsChecked, as on an indeterminate three-state button, or a disabled control
            // falls through to the base default; only checked together with enabled yields the
            // active icon.
            if (AssociatedObject.IsChecked != null && (AssociatedObject.IsEnabled))
            {
                if (AssociatedObject.IsChecked.Value)
                {
                    ApplyNewIcon(AssociatedObject, IsActiveIconSource);
                    return;
                }
            }

            base.ApplyDefaultIcon();
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // when unchecked the button should always become inactive,
            // regardless of being clicked or being disabled
            ApplyNewIcon(AssociatedObject, AssociatedObject.IsEnabled ? IsEnabledIconSource : IsDisabledIconSource);
        }

        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            // when checked the button should always become active,
            // regardless of being clicked or being disabled
            ApplyNewIcon(AssociatedObject, AssociatedObject.IsEnabled ? IsActiveIconSource : IsDisabledIconSource);
        }

        #endregion Event Handling
    }
}
