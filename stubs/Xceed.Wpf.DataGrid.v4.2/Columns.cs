// Stand-in for Xceed DataGrid for WPF: ColumnBase, Column and the grid's ColumnCollection, with
// the members the views set in XAML and the behaviors read. Compiled, not run here.
namespace Xceed.Wpf.DataGrid
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;

    public abstract class ColumnBase : DependencyObject
    {
        internal ColumnCollection Owner { get; set; }

        public string FieldName { get; set; }

        public object Title { get; set; }

        public DataTemplate TitleTemplate { get; set; }

        public DataTemplate CellContentTemplate { get; set; }

        public GridLength Width { get; set; }

        public bool ReadOnly { get; set; }

        public TextWrapping TextWrapping { get; set; }

        public int Index
        {
            get { return this.Owner == null ? -1 : this.Owner.IndexOf(this); }
        }

        /// <summary>
        /// VisiblePosition only follows Index here and cannot be set. In the Xceed grid it is
        /// settable and moves apart from Index when columns are reordered.
        /// </summary>
        public int VisiblePosition
        {
            get { return this.Index; }
        }
    }

    public class Column : ColumnBase
    {
    }

    public class ColumnCollection : ObservableCollection<ColumnBase>
    {
        public ColumnBase this[string fieldName]
        {
            get { return this.FirstOrDefault(column => column.FieldName == fieldName); }
        }

        protected override void InsertItem(int index, ColumnBase item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, ColumnBase item)
        {
            this[index].Owner = null;
            item.Owner = this;
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
            {
                column.Owner = null;
            }

            base.ClearItems();
        }
    }
}
