/*
 * Watches the ValidationStates visual state group of a TextBox and forces the validation error
 * tooltip open when the box enters the InvalidFocused state. The group is looked up once at attach
 * time and kept in a field, so detaching can unsubscribe from the same object.
 */
namespace Ralsatra.Theme.AttachedBehaviors
{
    using System.Collections;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    public class TextBoxValidationBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Stays null when no group named ValidationStates is found; in that case no handler is
        /// hooked and detaching skips the unsubscribe.
        /// </summary>
        private VisualStateGroup validationState;

       #region Event handling

        protected override void OnAttached()
        {
            base.OnAttached();
            // Groups are read from the TextBox itself once, at attach time; a group that appears
            // later is not picked up.
            var stateGroups = VisualStateManager.GetVisualStateGroups(AssociatedObject) as IList;
            if (stateGroups != null && stateGroups.Count > 0)
            {
                var groups = stateGroups.Cast<VisualStateGroup>().ToList();
                validationState = groups.FirstOrDefault(group => @group.Name == "ValidationStates");
                if (validationState != null)
                    validationState.CurrentStateChanged += ValidationState_CurrentStateChanged;
            }
        }

        protected override void OnDetaching()
        {
            if (validationState != null)
                validationState.CurrentStateChanged -= ValidationState_CurrentStateChanged;
            base.OnDetaching();
        }

        private void ValidationState_CurrentStateChanged(object sender, VisualStateChangedEventArgs e)
        {
            // quick hack to fix issue with WPF which does not show the tooltip if visual states are changed
            if (e.NewState.Name == "InvalidFocused")
            {
                // Expects the control template to contain a Border named ValidationErrorElement
                // whose tooltip is a ToolTip instance; otherwise the casts or the IsOpen
                // assignment throw.
                var borderElement = (Border)AssociatedObject.Template.FindName("ValidationErrorElement", AssociatedObject);
                var tooltip = (ToolTip)ToolTipService.GetToolTip(borderElement);
                tooltip.IsOpen = true;
            }
        }
        #endregion

    }
}
