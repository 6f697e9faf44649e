using System.Windows;

namespace Ralsatra.Theme.Controls
{
    /// <summary>
    /// Defines to hold the display information of the ScrollViewer's border.
    /// <example>	<!--In Xaml-->
    ///	<actions2:ScrollViewerBorderInformation.HorizontalScrollBarBorderThickness>0,0,0,0</actions2:ScrollViewerBorderInformation.HorizontalScrollBarBorderThickness>
    ///	<actions2:ScrollViewerBorderInformation.VerticalScrollBarBorderThickness>0,0,0,0</actions2:ScrollViewerBorderInformation.VerticalScrollBarBorderThickness>
    ///     or 
    ///	<actions2:ScrollViewerBorderInformation.HorizontalScrollBarBorderThickness="0,0,0,0"></actions2:ScrollViewerBorderInformation.>
    ///	<actions2:ScrollViewerBorderInformation.VerticalScrollBarBorderThickness="0,0,0,0"></actions2:ScrollViewerBorderInformation.>
    /// <!--In Code-->
    /// ScrollViewerBorderInformation.SetHorizontalScrollBarBorderThickness(scrollviewerApp, new Thickness(1,0,1,0));
    /// ScrollViewerBorderInformation.SetVerticalScrollBarBorderThickness(scrollviewerApp,new Thickness(0,1,0,1));
    /// </example>
    /// </summary>
    public sealed class ScrollViewerBorderInformation : DependencyObject
    {
        /// <summary>
        /// Identifies the HorizontalScrollBarBorderThicknessProperty dependency property. This field is read-only.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarBorderThicknessProperty =
            DependencyProperty.RegisterAttached("HorizontalScrollBarBorderThickness", typeof(Thickness), typeof(ScrollViewerBorderInformation), new UIPropertyMetadata(new Thickness(0, 1, 0, 0)));

        /// <summary>
        /// Identifies the VerticalScrollBarBorderThicknessProperty dependency property. This field is read-only.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarBorderThicknessProperty =
            DependencyProperty.RegisterAttached("VerticalScrollBarBorderThickness", typeof(Thickness), typeof(ScrollViewerBorderInformation), new UIPropertyMetadata(new Thickness(1, 0, 0, 0)));

        #region Gets and Sets for the attached property
        /// <summary>
        /// Gets the horizontal scrollbars border thickness.
        /// </summary>
        /// <param name="obj">The sender.</param>
        /// <returns></returns>
        public static Thickness GetHorizontalScrollBarBorderThickness(DependencyObject obj)
        {
            // Reading an object that never had the property set returns the registered default,
            // for example top-only (0,1,0,0) for the horizontal bar.
            return (Thickness)obj.GetValue(HorizontalScrollBarBorderThicknessProperty);
        }

        /// <summary>
        /// Sets the horizontal scrollbars border thickness.
        /// </summary>
        /// <param name="obj">The sender.</param>
        /// <param name="value">The value.</param>
        public static void SetHorizontalScrollBarBorderThickness(DependencyObject obj, Thickness value)
        {
            // Thickness is given as left, top, right, bottom. For example, (1,0,1,0) draws only
            // the side edges of the horizontal bar.
            obj.SetValue(HorizontalScrollBarBorderThicknessProperty, value);
        }

        /// <summary>
        /// Gets the vertical scrollbars border thickness.
        /// </summary>
        /// <param name="obj">The sender.</param>
        /// <returns></returns>
        public static Thickness GetVerticalScrollBarBorderThickness(DependencyObject obj)
        {
            // The unset default is (1,0,0,0), a one-unit line on the left edge of the vertical bar
            // only.
            return (Thickness)obj.GetValue(VerticalScrollBarBorderThicknessProperty);
        }

        /// <summary>
        /// Sets the vertical scrollbars border thickness.
        /// </summary>
        /// <param name="obj">The sender.</param>
        /// <param name="value">The value.</param>
        public static void SetVerticalScrollBarBorderThickness(DependencyObject obj, Thickness value)
        {
            // Attached values are meant to be read by the ScrollViewer template, so any object can
            // carry them. The target must not be null.
            obj.SetValue(VerticalScrollBarBorderThicknessProperty, value);
        }

        #endregion
    }
}
