/*
 * Calls a view-model method named by the Method property each time an Xceed DatePicker loses
 * focus. It uses the same reflection call on the ViewModel of the QiaViewBase returned by
 * FindParentOfType. Unlike the combo box version, it listens to LostFocus for as long as it is
 * attached, not only while the control is loaded.
 */
namespace DraviTec.CoreApp.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Interactivity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    using Xceed.Wpf.Controls;

    public class DatePickerTextBoxLostFocusBehavior : Behavior<DatePicker>
    {
        public static readonly DependencyProperty MethodProperty;

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.LostFocus += AssociatedObject_LostFocus;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.LostFocus -= AssociatedObject_LostFocus;
        }

        private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
        {
            // A null, empty or whitespace name, including the default of string.Empty, does
            // nothing, and a missing view or view model also ends the handler with no call.
            if (!string.IsNullOrWhiteSpace(this.Method))
            {
                QiaViewBase viewBase = AssociatedObject.FindParentOfType<QiaViewBase>();
                if (viewBase == null || viewBase.ViewModel == null)
                {
                    return;
                }
                System.Type type = viewBase.ViewModel.GetType();
                type.GetMethod(Method).Invoke(viewBase.ViewModel, null);
            }
        }

        public string Method
        {
            get => (string)GetValue(MethodProperty);
            set => SetValue(MethodProperty, value);
        }

        static DatePickerTextBoxLostFocusBehavior()
        {
            MethodProperty = DependencyProperty.Register("Method", typeof(string), typeof(DatePickerTextBoxLostFocusBehavior), new UIPropertyMetadata(string.Empty));
        }
    }
}
