namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Circular rotor whose positions show the samples placed in them.
    /// </summary>
    public class RotorGeneWithSamples : Control
    {
        /// <summary>
        /// Initializes static members of the <see cref="RotorGeneWithSamples"/> class.
        /// </summary>
        static RotorGeneWithSamples()
        {
            // Setting the default style key makes WPF look up this control's own theme style and
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RotorGeneWithSamples), new FrameworkPropertyMetadata(typeof(RotorGeneWithSamples)));
        }
    }
}
