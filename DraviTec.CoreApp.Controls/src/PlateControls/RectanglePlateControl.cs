namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System.Windows;

    /// <summary>
    /// Rectangle plate control: the well grid of <see cref="RectangleColumnControl"/> with the
    /// settings the plate views (calibration, reports, tip racks) add to it.
    /// </summary>
    public class RectanglePlateControl : RectangleColumnControl
    {
        /// <summary>
        /// Identifies the IsDisplayAllLabels dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDisplayAllLabelsProperty = DependencyProperty.Register("IsDisplayAllLabels", typeof(bool), typeof(RectanglePlateControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsScalingEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty IsScalingEnabledProperty = DependencyProperty.Register("IsScalingEnabled", typeof(bool), typeof(RectanglePlateControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the AvailableWidth dependency property.
        /// </summary>
        public static readonly DependencyProperty AvailableWidthProperty = DependencyProperty.Register("AvailableWidth", typeof(double), typeof(RectanglePlateControl), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the AvailableHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty AvailableHeightProperty = DependencyProperty.Register("AvailableHeight", typeof(double), typeof(RectanglePlateControl), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Gets or sets a value indicating whether every well label is shown.
        /// </summary>
        public bool IsDisplayAllLabels
        {
            get { return (bool)this.GetValue(IsDisplayAllLabelsProperty); }
            set { this.SetValue(IsDisplayAllLabelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plate is scaled to the available size.
        /// </summary>
        public bool IsScalingEnabled
        {
            get { return (bool)this.GetValue(IsScalingEnabledProperty); }
            set { this.SetValue(IsScalingEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width the plate may take when it is scaled.
        /// </summary>
        public double AvailableWidth
        {
            get { return (double)this.GetValue(AvailableWidthProperty); }
            set { this.SetValue(AvailableWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height the plate may take when it is scaled.
        /// </summary>
        public double AvailableHeight
        {
            get { return (double)this.GetValue(AvailableHeightProperty); }
            set { this.SetValue(AvailableHeightProperty, value); }
        }
    }
}
