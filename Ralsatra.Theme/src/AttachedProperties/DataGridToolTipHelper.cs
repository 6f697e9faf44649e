/*
 * Declares the attached bool DisableDefaultCellToolTip, with default false, and the usual static
 * Set and Get accessors. No callback is attached, so setting it changes nothing by itself; only
 * templates, styles or code that read the flag act on it.
 */
namespace Ralsatra.Theme.AttachedProperties
{
    using System.Windows;

    public static class DataGridToolTipHelper
    {
        #region DisableDefaultCellToolTip attached property

        /// <summary>
        /// The property is owned by DataGridToolTipHelper, but the accessors accept any
        /// DependencyObject, not only a DataGrid.
        /// </summary>
        public static readonly DependencyProperty DisableDefaultCellToolTipProperty =
            DependencyProperty.RegisterAttached(
                "DisableDefaultCellToolTip",
                typeof(bool),
                typeof(DataGridToolTipHelper),
                new FrameworkPropertyMetadata(false));

        //Setter and getter implemented according to WPF sample
        //http://msdn.microsoft.com/en-us/library/system.windows.dependencyproperty.registerattached.aspx
        public static void SetDisableDefaultCellToolTip(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(DisableDefaultCellToolTipProperty, value);
        }

        public static bool GetDisableDefaultCellToolTip(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(DisableDefaultCellToolTipProperty);
        }
        #endregion
    }
}
