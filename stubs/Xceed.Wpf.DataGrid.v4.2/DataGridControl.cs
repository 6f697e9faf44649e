// Stand-in for Xceed DataGrid for WPF: DataGridControl, the grid the views and behaviors use,
// with the members they call. Compiled, not run here.
namespace Xceed.Wpf.DataGrid
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    public class DataGridControl : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataGridControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(DataGridControl), new FrameworkPropertyMetadata(-1));

        // The grid's context reaches every element inside it, so a row finds its grid.
        private static readonly DependencyProperty DataGridContextProperty =
            DependencyProperty.RegisterAttached("DataGridContext", typeof(DataGridContext), typeof(DataGridControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        private readonly ColumnCollection columns = new ColumnCollection();

        public DataGridControl()
        {
            // AutoCreateColumns is only a flag here: no columns are generated from the items'
            // properties, as they are in the Xceed grid.
            this.AutoCreateColumns = true;
            this.SelectionMode = SelectionMode.Extended;
            this.SelectionUnit = SelectionUnit.Row;
            this.SelectedCellRanges = new List<SelectionCellRange>();
            this.VisibleColumns = new ReadOnlyObservableCollection<ColumnBase>(this.columns);
            this.CurrentContext = new DataGridContext(this);
            this.SetValue(DataGridContextProperty, this.CurrentContext);
        }

        /// <summary>
        /// This stub never raises SelectionChanged.
        /// </summary>
        public event DataGridSelectionChangedEventHandler SelectionChanged;

        public ColumnCollection Columns
        {
            get { return this.columns; }
        }

        public ReadOnlyObservableCollection<ColumnBase> VisibleColumns { get; private set; }

        public bool AutoCreateColumns { get; set; }

        public bool ReadOnly { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public SelectionUnit SelectionUnit { get; set; }

        /// <summary>
        /// SelectedItem and SelectedIndex are not linked here, so setting one leaves the other
        /// unchanged. The Xceed grid keeps them in step with its selection.
        /// </summary>
        public object SelectedItem
        {
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)this.GetValue(SelectedIndexProperty); }
            set { this.SetValue(SelectedIndexProperty, value); }
        }

        public IList<SelectionCellRange> SelectedCellRanges { get; private set; }

        public object CurrentItem { get; set; }

        public ColumnBase CurrentColumn { get; set; }

        public DataGridContext CurrentContext { get; private set; }

        public bool IsBeingEdited { get; private set; }

        public static DataGridContext GetDataGridContext(DependencyObject obj)
        {
            return (DataGridContext)obj.GetValue(DataGridContextProperty);
        }

        public DependencyObject GetContainerFromItem(object item)
        {
            return this.ItemContainerGenerator.ContainerFromItem(item);
        }

        public DependencyObject GetContainerFromIndex(int index)
        {
            return this.ItemContainerGenerator.ContainerFromIndex(index);
        }

        /// <summary>
        /// This only clears a flag that nothing sets. Cells that are being edited are not ended,
        /// unlike in the Xceed grid.
        /// </summary>
        public void EndEdit()
        {
            this.IsBeingEdited = false;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataRow();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is Row;
        }
    }

    public class DataGridContext
    {
        internal DataGridContext(DataGridControl dataGridControl)
        {
            this.DataGridControl = dataGridControl;
        }

        public DataGridControl DataGridControl { get; private set; }

        public int CurrentItemIndex
        {
            get { return this.DataGridControl.Items.IndexOf(this.DataGridControl.CurrentItem); }
        }
    }

    public enum SelectionUnit
    {
        Row,
        Cell
    }

    public delegate void DataGridSelectionChangedEventHandler(object sender, DataGridSelectionChangedEventArgs e);

    public class DataGridSelectionChangedEventArgs : RoutedEventArgs
    {
    }
}
