/*
 * Makes the window it is attached to render in software only. The render mode is set on the
 * window's HwndSource once Loaded fires, and the Loaded handler is removed on detach.
 */
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Interop;
using System.Windows.Media;

namespace Ralsatra.ApplicationFramework.Presentation.Behaviors
{
    /// <summary>
    /// Forces a window to perform software rendering.
    /// </summary>
    public class ForceSoftwareRenderingBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += Window_Loaded;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= Window_Loaded;
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // FromVisual returns null while the window is not connected to a presentation source,
            // which is why the null check guards the render mode change.
            var hwndSource = (HwndSource)PresentationSource.FromVisual((Visual)AssociatedObject);
            if (hwndSource != null)
            {
                hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
            }
        }
    }
}
