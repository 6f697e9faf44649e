namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Plate of a custom labware layout, drawn by its theme template.
    /// </summary>
    public class CustomPlateControl : Control
    {
        /// <summary>
        /// Initializes static members of the <see cref="CustomPlateControl"/> class.
        /// </summary>
        static CustomPlateControl()
        {
            // Setting the default style key makes WPF look up this control's own theme style and
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomPlateControl), new FrameworkPropertyMetadata(typeof(CustomPlateControl)));
        }
    }
}
