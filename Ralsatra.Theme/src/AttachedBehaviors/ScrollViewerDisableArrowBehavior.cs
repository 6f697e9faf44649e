/*
 * Publishes whether a ScrollViewer is scrolled fully to the right, as the attached bool
 * IsScrolledToEnd stored on that ScrollViewer, so styles and triggers can react to it. Attaching
 * sets the flag to true at once and then recomputes it on every ScrollChanged event from the
 * horizontal offset and the scrollable width. Detaching stops the updates but leaves the last
 * value in place.
 */
namespace Ralsatra.Theme.AttachedBehaviors
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    public class ScrollViewerDisableArrowBehavior : Behavior<ScrollViewer>
    {
        #region Dependency Properties

        public static readonly DependencyProperty IsScrolledToEndProperty =
            DependencyProperty.RegisterAttached
            (
                "IsScrolledToEnd",
                typeof(bool),
                typeof(ScrollViewerDisableArrowBehavior),
                new FrameworkPropertyMetadata(false)
            );

        /// <summary>
        /// Setter of <see cref="IsScrolledToEndProperty"/>.
        /// </summary>
        public static void SetIsScrolledToEnd(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsScrolledToEndProperty, value);
        }
        
        /// <summary>
        /// Getter of <see cref="IsScrolledToEndProperty"/>.
        /// </summary>
        public static bool GetIsScrolledToEnd(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsScrolledToEndProperty);
        }

        #endregion

        #region Event handling

        protected override void OnAttached()
        {
            base.OnAttached();

            // The flag starts as true before any scroll event has reported offsets; with no
            // horizontal overflow, ScrollableWidth and HorizontalOffset are both 0, so the first
            // recompute also gives true.
            SetIsScrolledToEnd(AssociatedObject, true);
            AssociatedObject.ScrollChanged += ScrollViewer_ScrollChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.ScrollChanged -= ScrollViewer_ScrollChanged;          

            base.OnDetaching();
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only the horizontal position counts: ScrollableWidth 300 with HorizontalOffset 300
            // gives true, while offset 120 gives false. A purely vertical scroll still runs this
            // handler but leaves the result unchanged.
            SetIsScrolledToEnd(AssociatedObject, AssociatedObject.HorizontalOffset == AssociatedObject.ScrollableWidth);
        }

        #endregion        
    }
}
