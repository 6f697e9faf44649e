namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Rectangle plate whose wells show the samples placed in them.
    /// </summary>
    public class PlateControlWithSamples : RectanglePlateControl
    {
        /// <summary>
        /// Initializes static members of the <see cref="PlateControlWithSamples"/> class.
        /// </summary>
        static PlateControlWithSamples()
        {
            // Setting the default style key makes WPF look up this control's own theme style and
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PlateControlWithSamples), new FrameworkPropertyMetadata(typeof(PlateControlWithSamples)));
        }
    }
}
