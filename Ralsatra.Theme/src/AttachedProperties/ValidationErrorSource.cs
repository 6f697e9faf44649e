/*
 * Marks a DataGrid as the source of a validation error through the attached string ErrorSource.
 * Whenever the value changes on a DataGrid, the grid's Selector.IsSelected attached property is
 * set to true for a non-empty string and false for null or empty, so styles can key on IsSelected.
 * A value stored on any other element type triggers nothing.
 */
namespace Ralsatra.Theme.AttachedProperties
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Values for dependency properties depend on instances.")]
    public class ValidationErrorSource
    {
        #region Dependency Properties

        public static readonly DependencyProperty ErrorSourceProperty =
            DependencyProperty.RegisterAttached("ErrorSource", typeof(string), typeof(ValidationErrorSource), new PropertyMetadata(null, OnErrorSourceChanged));

        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "OL: In this case it is necessary to require the more derived type to avoid accidental usage of this attached behavior on another class.")]
        public static void SetErrorSource(DataGrid dataGrid, string errorSource)
        {
            dataGrid.SetValue(ErrorSourceProperty, errorSource);
        }

        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "OL: In this case it is necessary to require the more derived type to avoid accidental usage of this attached behavior on another class.")]
        public static string GetErrorSource(DataGrid dataGrid)
        {
            return (string)dataGrid.GetValue(ErrorSourceProperty);
        }

        // onPropertyChanged
        private static void OnErrorSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var dataGrid = d as DataGrid;
            if (dataGrid != null)
            {
                // ErrorSource "Name" sets IsSelected to true; changing it to an empty string or
                // null sets it back to false.
                if (string.IsNullOrEmpty((string)e.NewValue))
                    dataGrid.SetValue(Selector.IsSelectedProperty, false);
                else
                    dataGrid.SetValue(Selector.IsSelectedProperty, true);
            }
        }

        #endregion
    }
}
