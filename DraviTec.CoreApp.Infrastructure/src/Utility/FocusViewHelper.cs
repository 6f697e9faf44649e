namespace DraviTec.CoreApp.Infrastructure.Utility
{
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Focus bookkeeping shared by the views and the shell: the control a view wants focused
    /// again when the modal dialogs close, and the view that holds the keyboard focus.
    /// </summary>
    public static class FocusViewHelper
    {
        /// <summary>
        /// Gets or sets the control that gets the focus back when the last modal dialog closes
        /// (set by a view while it is shown, cleared when it is hidden).
        /// </summary>
        public static UIElement FocusedControl { get; set; }

        /// <summary>
        /// Gets the view that contains the element with the keyboard focus, or null.
        /// </summary>
        public static IView GetViewWithFocus()
        {
            DependencyObject element = Keyboard.FocusedElement as DependencyObject;
            while (element != null && !(element is IView))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }

            return element as IView;
        }
    }
}
