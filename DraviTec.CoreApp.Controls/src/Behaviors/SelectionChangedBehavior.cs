/*
 * Runs a view-model method named by the Method property when a ComboBox's selection changes while
 * the box is loaded. Loaded and Unloaded add and remove the SelectionChanged handler. The handler
 * takes the QiaViewBase from FindParentOfType and invokes the named public parameterless method on
 * its ViewModel by reflection.
 */
namespace DraviTec.CoreApp.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// This class represents a combobox selection changed behavior implementation.
    /// </summary>
    /// <seealso cref="Behavior{T}" />
    public class SelectionChangedBehavior : Behavior<ComboBox>
    {
        public static readonly DependencyProperty MethodProperty;

        /// <summary>
        /// This method is called after the behavior is attached to an Associated Object.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Selection changes made before Loaded, for example from bindings applied while the
            // view is built, do not reach the view model, since the handler is added only in
            // Loaded.
            this.AssociatedObject.Loaded += this.AssociatedObject_Loaded;
            this.AssociatedObject.Unloaded += this.AssociatedObject_UnLoaded;
        }

        /// <summary>
        /// This method is called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            this.AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
            this.AssociatedObject.Unloaded -= this.AssociatedObject_UnLoaded;
        }

        private void AssociatedObject_UnLoaded(object sender, RoutedEventArgs e)
        {
            this.AssociatedObject.SelectionChanged -= this.AssociatedObject_SelectionChanged;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            this.AssociatedObject.SelectionChanged += this.AssociatedObject_SelectionChanged;
        }

        private void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.Method))
            {
                QiaViewBase viewBase = AssociatedObject.FindParentOfType<QiaViewBase>();
                // A change that leaves nothing selected, such as clearing the selection or
                // replacing ItemsSource so SelectedItem becomes null, is ignored, so the method
                // runs only when an item is selected.
                if (viewBase == null || viewBase.ViewModel == null || this.AssociatedObject.SelectedItem == null)
                {
                    return;
                }
                
                System.Type type = viewBase.ViewModel.GetType();
                // The Method name must match exactly one public method on the view model's runtime
                // type, and with a null argument list that method must take no parameters.
                type.GetMethod(Method).Invoke(viewBase.ViewModel, null);
            }
        }

        public string Method
        {
            get => (string)GetValue(MethodProperty);
            set => SetValue(MethodProperty, value);
        }

        static SelectionChangedBehavior()
        {
            MethodProperty = DependencyProperty.Register("Method", typeof(string), typeof(SelectionChangedBehavior), new UIPropertyMetadata(string.Empty));
        }
    }
}
