namespace DraviTec.CoreApp.Controls.PlateControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Rectangle plate whose wells show the targets assigned to them; the views read the selection from its wells.
    /// </summary>
    public class PlateControlWithTargets : RectanglePlateControl
    {
        /// <summary>
        /// Initializes static members of the <see cref="PlateControlWithTargets"/> class.
        /// </summary>
        static PlateControlWithTargets()
        {
            // Setting the default style key makes WPF look up this control's own theme style and
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PlateControlWithTargets), new FrameworkPropertyMetadata(typeof(PlateControlWithTargets)));
        }
    }
}
