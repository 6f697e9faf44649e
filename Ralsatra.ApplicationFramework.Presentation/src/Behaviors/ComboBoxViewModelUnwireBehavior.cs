/*
 * Clears a ComboBox's DataContext, selection, items source and bindings when the view it is
 * attached to drops its view model. The AssociatedView dependency property is the shared link:
 * whenever it changes, the behavior moves its PreviewViewModelChanged subscription from the old
 * view to the new one. The clearing runs only when that event reports a change from a view model
 * to none.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interactivity;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Behaviors
{
    /// <summary>
    /// Provides combo box view model unwire behavior.
    /// </summary>
    public class ComboBoxViewModelUnwireBehavior : Behavior<ComboBox>
    {
        /// <summary>
        /// Identifies the AssociatedView dependency property
        /// </summary>
        public static readonly DependencyProperty AssociatedViewProperty =
            DependencyProperty.Register("AssociatedView", typeof(IView), typeof(ComboBoxViewModelUnwireBehavior),
                new FrameworkPropertyMetadata(null, OnAssociatedViewChanged));

        /// <summary>
        /// Gets or sets the associated user control
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227", Justification = "OL: In this case it is required to provide a setter.")]
        public IView AssociatedView
        {
            get { return (IView)GetValue(AssociatedViewProperty); }
            set { SetValue(AssociatedViewProperty, value); }
        }

        /// <summary>
        /// Called when the AssociatedView Dependency Property changes.
        /// </summary>
        private static void OnAssociatedViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast means only instances of this behavior get subscribed; any other
            // DependencyObject is ignored.
            var comboBoxUnwireDisposeBehavior = d as ComboBoxViewModelUnwireBehavior;
            if (comboBoxUnwireDisposeBehavior != null)
            {
                // Unsubscribing from the replaced view removes its delegate to this behavior, so
                // the old view no longer calls into it or holds a reference to it.
                if (e.OldValue != null)
                {
                    var oldView = (IView) e.OldValue;
                    oldView.PreviewViewModelChanged -= comboBoxUnwireDisposeBehavior.ComboBoxDisposeBehavior_PreviewViewModelChanged;
                }

                if (e.NewValue != null)
                {
                    var newView = (IView)e.NewValue;
                    newView.PreviewViewModelChanged += comboBoxUnwireDisposeBehavior.ComboBoxDisposeBehavior_PreviewViewModelChanged;
                }
            }
        }

        /// <summary>
        /// Combo box view model unwire.
        /// </summary>
        private void ComboBoxDisposeBehavior_PreviewViewModelChanged(object sender, ViewModelChangedEventArgs e)
        {
            // Only the change from a view model to null triggers the clearing. Switching from one
            // view model to another, or from null to a new one, leaves the bindings in place.
            if (e.OldViewModel != null && e.NewViewModel == null)
            {
                // Clear all binding in the order of recomendation from reference http://social.msdn.microsoft.com/Forums/vstudio/en-US/ebe5b959-a018-4b98-83d9-b6ee200d8ec0/memory-leak-in-wpf-weird-use-of-multibindings-results-in-memory-leaks
                AssociatedObject.ClearValue(FrameworkElement.DataContextProperty);
                BindingOperations.ClearBinding(AssociatedObject, FrameworkElement.DataContextProperty);
                AssociatedObject.DataContext = null;
                AssociatedObject.ClearValue(Selector.SelectedItemProperty);
                AssociatedObject.ClearValue(ItemsControl.ItemsSourceProperty);
                AssociatedObject.ClearValue(Selector.SelectedIndexProperty);
                // This runs last and removes any remaining binding on the combo box not cleared by
                // name above.
                BindingOperations.ClearAllBindings(AssociatedObject);
            }
        }
    }
}
