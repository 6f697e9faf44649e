/*
 * Calls one view-model method when a ToggleButton becomes checked and another when it becomes
 * unchecked, naming them through CheckedMethod and UncheckedMethod. Both handlers are added on
 * Loaded and removed on Unloaded. Each takes the QiaViewBase from FindParentOfType and invokes the
 * named public parameterless method on its ViewModel by reflection. The two names are independent,
 * so either can be left empty to react in one direction only.
 */
namespace DraviTec.CoreApp.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interactivity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// This class represents a toggle button Checked behavior implementation.
    /// </summary>
    /// <seealso cref="Behavior{T}" />
    public class ToggleButtonCheckedBehavior : Behavior<ToggleButton>
    {
        public static readonly DependencyProperty CheckedMethodProperty;
        public static readonly DependencyProperty UncheckedMethodProperty;

        /// <summary>
        /// This method is called after the behavior is attached to an Associated Object.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Because the Checked and Unchecked handlers exist only while the button is loaded, an
            // IsChecked of true set before loading calls nothing. A later change from a binding
            // calls the method just as a click does.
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
            this.AssociatedObject.Checked -= this.AssociatedObject_Checked;
            this.AssociatedObject.Unchecked -= this.AssociatedObject_Unchecked;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            this.AssociatedObject.Checked += this.AssociatedObject_Checked;
            this.AssociatedObject.Unchecked += this.AssociatedObject_Unchecked;
        }

        /// <summary>
        /// Only Checked and Unchecked are handled, so on a three-state button a move to the
        /// indeterminate state (IsChecked null) calls neither method; going from null to false then
        /// calls UncheckedMethod.
        /// </summary>
        private void AssociatedObject_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.UncheckedMethod))
            {
                QiaViewBase viewBase = AssociatedObject.FindParentOfType<QiaViewBase>();
                if (viewBase != null && viewBase.ViewModel != null)
                {
                    System.Type type = viewBase.ViewModel.GetType();
                    type.GetMethod(UncheckedMethod).Invoke(viewBase.ViewModel, null);
                }
            }
        }

        private void AssociatedObject_Checked(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.CheckedMethod))
            {
                QiaViewBase viewBase = AssociatedObject.FindParentOfType<QiaViewBase>();
                if (viewBase != null && viewBase.ViewModel != null)
                {
                    System.Type type = viewBase.ViewModel.GetType();
                    // For a click from false to true, Checked fires and CheckedMethod runs; a
                    // missing view or view model skips the call, and an empty name skips the
                    // lookup entirely.
                    type.GetMethod(CheckedMethod).Invoke(viewBase.ViewModel, null);
                }
            }
        }

        public string CheckedMethod
        {
            get => (string)GetValue(CheckedMethodProperty);
            set => SetValue(CheckedMethodProperty, value);
        }

        public string UncheckedMethod
        {
            get => (string)GetValue(UncheckedMethodProperty);
            set => SetValue(UncheckedMethodProperty, value);
        }

        static ToggleButtonCheckedBehavior()
        {
            CheckedMethodProperty = DependencyProperty.Register("CheckedMethod", typeof(string), typeof(ToggleButtonCheckedBehavior), new UIPropertyMetadata(string.Empty));
            UncheckedMethodProperty = DependencyProperty.Register("UncheckedMethod", typeof(string), typeof(ToggleButtonCheckedBehavior), new UIPropertyMetadata(string.Empty));
        }
    }
}
