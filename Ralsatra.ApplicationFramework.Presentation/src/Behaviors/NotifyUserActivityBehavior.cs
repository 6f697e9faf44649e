/*
 * Forwards every key press, mouse button press, mouse move and mouse wheel turn in the attached
 * window to ISessionController.NotifyUserActivity. The controller is fetched from the service
 * locator the first time activity is seen. Each window that should count as activity needs its own
 * instance.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;

namespace Ralsatra.ApplicationFramework.Presentation.Behaviors
{
    /// <summary>
    /// Notifies the session controller that user activity occurred.
    /// </summary>
    /// <remarks>
    /// The behavior must be installed for each window where user activity must be recorded.
    /// </remarks>
    public class NotifyUserActivityBehavior : Behavior<Window>
    {
        private ISessionController sessionController;
        private ISessionController SessionController
        {
            // The ??= pattern resolves the controller once and caches it for later events.
            get { return sessionController ?? (sessionController = ServiceLocator.Current.GetInstance<ISessionController>()); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // The Preview events tunnel from the window down to the target element, so the window
            // sees input before any child control can mark it handled.
            AssociatedObject.PreviewKeyDown += Window_PreviewKeyDown;
            AssociatedObject.PreviewMouseDown += Window_PreviewMouseDown;
            // Mouse movement alone counts as activity, so this handler can call the session
            // controller many times per second.
            AssociatedObject.PreviewMouseMove += Window_PreviewMouseMove;
            AssociatedObject.PreviewMouseWheel += Window_PreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.PreviewKeyDown -= Window_PreviewKeyDown;
            AssociatedObject.PreviewMouseDown -= Window_PreviewMouseDown;
            AssociatedObject.PreviewMouseMove -= Window_PreviewMouseMove;
            AssociatedObject.PreviewMouseWheel -= Window_PreviewMouseWheel;
        }

        /// <summary>
        /// All four input handlers funnel through this method, so any change to how activity is
        /// reported only needs to be made here.
        /// </summary>
        private void OnUserActivityDetected()
        {
            SessionController.NotifyUserActivity();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            OnUserActivityDetected();
        }

        private void Window_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            OnUserActivityDetected();
        }

        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            OnUserActivityDetected();
        }

        private void Window_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            OnUserActivityDetected();
        }
    }
}
