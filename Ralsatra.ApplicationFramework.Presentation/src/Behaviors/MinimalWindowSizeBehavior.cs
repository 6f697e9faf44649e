/*
 * Gives the attached window a starting and minimum size of 1200x760. On Loaded, it enlarges the
 * minimum by the window chrome measured around RootLayoutGrid, and it maximizes the window on
 * screens no larger than that size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Ralsatra.ApplicationFramework.Presentation.Behaviors
{
    /// <summary>
    /// Behavior for setting the minimal window size.
    /// </summary>
    public class MinimalWindowSizeBehavior : Behavior<Window>
    {
        /// <summary>
        /// Optional grid used on Loaded to measure the space the window frame takes outside the
        /// content; when it is null, the minimums stay at the defaults.
        /// </summary>
        public static readonly DependencyProperty RootLayoutGridProperty = DependencyProperty.Register(
        "RootLayoutGrid", typeof(Grid), typeof(MinimalWindowSizeBehavior),
        new FrameworkPropertyMetadata(null));

        public const double DefaultMinHeight = 760;
        public const double DefaultMinWidth = 1200;

        protected override void OnAttached()
        {
            base.OnAttached();
            // Width and Height start equal to the minimums, so the window opens at exactly
            // 1200x760 before the padding is added.
            AssociatedObject.MinHeight = DefaultMinHeight;
            AssociatedObject.MinWidth = DefaultMinWidth;
            AssociatedObject.Width = DefaultMinWidth;
            AssociatedObject.Height = DefaultMinHeight;
            AssociatedObject.Loaded += new RoutedEventHandler(Window_Loaded);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Make sure our visible applicaiton area covers at least 1200x760px.
            if (RootLayoutGrid != null)
            {
                // Example: a window 1216 wide whose grid is 1200 gives 1216 - 1200 + 2 = 18, so
                // MinWidth becomes 1218 and MinHeight becomes 778. The same width-based padding is
                // added to both dimensions.
                double windowPadding = AssociatedObject.ActualWidth - RootLayoutGrid.ActualWidth + 2;
                AssociatedObject.MinHeight += windowPadding;
                AssociatedObject.MinWidth += windowPadding;
            }

            // If a 1200x760 screen is not large enough to display the complete graphic and all windows, maximize the window.
            if (SystemParameters.PrimaryScreenWidth <= DefaultMinWidth && SystemParameters.PrimaryScreenHeight <= DefaultMinHeight)
            {
                AssociatedObject.WindowState = WindowState.Maximized;
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= new RoutedEventHandler(Window_Loaded);
            base.OnDetaching();
        }

        public Grid RootLayoutGrid
        {
            get
            {
                return (Grid)this.GetValue(RootLayoutGridProperty);
            }
            set
            {
                this.SetValue(RootLayoutGridProperty, value);
            }
        }
    }
}
