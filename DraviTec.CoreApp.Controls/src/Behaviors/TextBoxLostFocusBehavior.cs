namespace DraviTec.CoreApp.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// This class represents a textbox lost focus behavior implementation.
    /// </summary>
    /// <seealso cref="Behavior{T}" />
    public class TextBoxLostFocusBehavior : Behavior<TextBox>
    {
        public static readonly DependencyProperty MethodProperty;

        /// <summary>
        /// This method is called after the behavior is attached to an Associated Object.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // The handler is hooked for the whole time the behavior is attached, unlike the combo
            // box behaviors, which hook on Loaded.
            this.AssociatedObject.LostFocus += this.AssociatedObject_LostFocus;
        }

        /// <summary>
        /// This method is called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            this.AssociatedObject.LostFocus -= this.AssociatedObject_LostFocus;
        }

        private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(this.Method))
            {
                QiaViewBase viewBase = AssociatedObject.FindParentOfType<QiaViewBase>();
                // Skips the call when the text box is not inside a QiaViewBase or the view has no
                // view model yet, for example during teardown.
                if (viewBase != null &&  viewBase.ViewModel != null)
                {
                    System.Type type = viewBase.ViewModel.GetType();
                    // The method must be public and parameterless, because Invoke passes null for
                    // its arguments.
                    type.GetMethod(Method).Invoke(viewBase.ViewModel, null);
                }
            }
        }

        public string Method
        {
            get => (string)GetValue(MethodProperty);
            set => SetValue(MethodProperty, value);
        }

        static TextBoxLostFocusBehavior()
        {
            MethodProperty = DependencyProperty.Register("Method", typeof(string), typeof(TextBoxLostFocusBehavior), new UIPropertyMetadata(string.Empty));
        }
    }
}
