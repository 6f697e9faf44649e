/*
 * Wipes an editable ComboBox's data context, values and bindings when the view it belongs to drops
 * its view model. The AssociatedView property supplies that view. Its change callback moves the
 * subscription to the view's PreviewViewModelChanged event from the old view to the new one, and
 * the event handler does the clearing.
 */
namespace DraviTec.CoreApp.Controls.Behaviors
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Interactivity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    public class EditableComboBoxViewModelUnwireBehavior : Behavior<ComboBox>
    {
        [SuppressMessage("Microsoft.Usage", "CA2227", Justification = "OL: In this case it is required to provide a setter.")]
        public IView AssociatedView
        {
            get => (IView)GetValue(AssociatedViewProperty);
            set => SetValue(AssociatedViewProperty, value);
        }

        public static readonly DependencyProperty AssociatedViewProperty;

        /// <summary>
        /// Handles the OnAssociatedViewChanged event. This unregisters the PreviewViewModelChanged event from the old view and registers to the new one.
        /// </summary>
        private static void OnAssociatedViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EditableComboBoxViewModelUnwireBehavior unwireBehavior = d as EditableComboBoxViewModelUnwireBehavior;
            if (unwireBehavior == null)
            {
                return;
            }

            // Unsubscribing from the old view stops a replaced view from calling into this
            // behavior, and its event no longer refers to it; setting AssociatedView to null
            // detaches completely.
            if (e.OldValue != null)
            {
                ((IView)e.OldValue).PreviewViewModelChanged -= unwireBehavior.ComboBoxDisposeBehavior_PreviewViewModelChanged;
            }

            if (e.NewValue != null)
            {
                ((IView)e.NewValue).PreviewViewModelChanged += unwireBehavior.ComboBoxDisposeBehavior_PreviewViewModelChanged;
            }
        }

        /// <summary>
        /// Handles the ComboBoxDisposeBehavior_PreviewViewModelChanged event. When the view model is removed, the values and bindings of the combo box are cleared.
        /// </summary>
        private void ComboBoxDisposeBehavior_PreviewViewModelChanged(object sender, ViewModelChangedEventArgs e)
        {
            // Only a change from some view model to none clears the box: setting a first view
            // model (null to A) or switching from A to B leaves it untouched.
            if (e.OldViewModel != null && e.NewViewModel == null)
            {
                this.AssociatedObject.ClearValue(ComboBox.DataContextProperty);
                BindingOperations.ClearBinding(this.AssociatedObject, ComboBox.DataContextProperty);
                this.AssociatedObject.ClearValue(ComboBox.TextProperty);
                // ClearValue above lets DataContext inherit from the parent again, so a local null
                // is set to stop the box picking up the parent's data context.
                this.AssociatedObject.DataContext = null;
                this.AssociatedObject.ClearValue(ComboBox.SelectedItemProperty);
                this.AssociatedObject.ClearValue(ComboBox.ItemsSourceProperty);
                this.AssociatedObject.ClearValue(ComboBox.SelectedIndexProperty);
                BindingOperations.ClearAllBindings(this.AssociatedObject);
            }
        }

        static EditableComboBoxViewModelUnwireBehavior()
        {
            AssociatedViewProperty = DependencyProperty.Register("AssociatedView", typeof(IView), typeof(EditableComboBoxViewModelUnwireBehavior), new FrameworkPropertyMetadata(null, OnAssociatedViewChanged));
        }
    }
}
