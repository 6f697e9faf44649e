/*
 * Lets XAML name a public parameterless view-model method that runs whenever a ComboBox loses
 * focus. The behavior listens for LostFocus only between the box's Loaded and Unloaded events. It
 * takes the QiaViewBase returned by FindParentOfType and calls the method on that view's ViewModel
 * by reflection.
 */
namespace DraviTec.CoreApp.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// This class represents a combobox lost focus behavior implementation.
    /// </summary>
    public class ComboBoxLostFocusBehavior : Behavior<ComboBox>
    {
        public static readonly DependencyProperty MethodProperty;

        /// <summary>
        /// This method is called after the behavior is attached to an Associated Object.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // LostFocus is wired in Loaded and unwired in Unloaded, so a combo box taken out of
            // the tree stops calling into the view model and is wired again if it is loaded again.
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
            this.AssociatedObject.LostFocus -= this.AssociatedObject_LostFocus;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            this.AssociatedObject.LostFocus += this.AssociatedObject_LostFocus;
        }

        /// <summary>
        /// LostFocus is a bubbling routed event, so this can also run when an element inside the
        /// combo box, such as the text box of an editable box, loses focus.
        /// </summary>
        private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.Method))
            {
                QiaViewBase viewBase = AssociatedObject.FindParentOfType<QiaViewBase>();
                if (viewBase == null || viewBase.ViewModel == null)
                {
                    return;
                }

                System.Type type = viewBase.ViewModel.GetType();
                // GetMethod looks the name up among the public methods of the view model's runtime
                // type, and Invoke with a null argument list needs that method to take no
                // parameters; an empty or whitespace Method skips all of this.
                type.GetMethod(Method).Invoke(viewBase.ViewModel, null);
            }
        }

        public string Method
        {
            get => (string)GetValue(MethodProperty);
            set => SetValue(MethodProperty, value);
        }

        static ComboBoxLostFocusBehavior()
        {
            MethodProperty = DependencyProperty.Register("Method", typeof(string), typeof(ComboBoxLostFocusBehavior), new UIPropertyMetadata(string.Empty));
        }
    }
}
