// Stand-in for Xceed DataGrid for WPF: Row, DataRow, Cell, DataCell, ColumnManagerCell and
// CellValidationError, with the members the views and behaviors call. Compiled, not run here.
namespace Xceed.Wpf.DataGrid
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    public abstract class Row : Control
    {
        private readonly CellCollection cells = new CellCollection();

        public CellCollection Cells
        {
            get { return this.cells; }
        }
    }

    public class DataRow : Row
    {
    }

    public class CellCollection : Collection<Cell>
    {
    }

    public abstract class Cell : ContentControl
    {
        public static readonly RoutedEvent EditBegunEvent =
            EventManager.RegisterRoutedEvent("EditBegun", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Cell));

        public static readonly RoutedEvent EditEndedEvent =
            EventManager.RegisterRoutedEvent("EditEnded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Cell));

        public event RoutedEventHandler EditBegun
        {
            add { this.AddHandler(EditBegunEvent, value); }
            remove { this.RemoveHandler(EditBegunEvent, value); }
        }

        public event RoutedEventHandler EditEnded
        {
            add { this.AddHandler(EditEndedEvent, value); }
            remove { this.RemoveHandler(EditEndedEvent, value); }
        }

        public string FieldName
        {
            get { return this.ParentColumn == null ? null : this.ParentColumn.FieldName; }
        }

        /// <summary>
        /// Nothing in these stubs sets ParentColumn, IsSelected or ValidationError, so FieldName is
        /// null and IsSelected and HasValidationError stay false. The Xceed grid sets them as it
        /// lays out, selects and validates cells.
        /// </summary>
        public ColumnBase ParentColumn { get; internal set; }

        public bool IsSelected { get; internal set; }

        public bool ReadOnly { get; set; }

        public bool IsBeingEdited { get; private set; }

        public bool HasValidationError
        {
            get { return this.ValidationError != null; }
        }

        public CellValidationError ValidationError { get; internal set; }

        /// <summary>
        /// This only flips IsBeingEdited and raises the event. Xceed's cell also switches its
        /// content to the editor template.
        /// </summary>
        public void BeginEdit()
        {
            if (!this.IsBeingEdited)
            {
                this.IsBeingEdited = true;
                this.RaiseEvent(new RoutedEventArgs(EditBegunEvent, this));
            }
        }

        public void EndEdit()
        {
            if (this.IsBeingEdited)
            {
                this.IsBeingEdited = false;
                this.RaiseEvent(new RoutedEventArgs(EditEndedEvent, this));
            }
        }

        // The width the content needs to show whole.
        public double GetFittedWidth()
        {
            this.Measure(new Size(double.PositiveInfinity, this.ActualHeight));
            return this.DesiredSize.Width;
        }
    }

    public class DataCell : Cell
    {
    }

    public class ColumnManagerCell : Cell
    {
    }

    public class CellValidationError
    {
        public CellValidationError(object errorContent)
        {
            this.ErrorContent = errorContent;
        }

        public object ErrorContent { get; private set; }
    }
}
