// Stand-in for Xceed DataGrid for WPF: SelectionRange and SelectionCellRange, the cell ranges a
// grid's SelectedCellRanges holds. Compiled, not run here.
namespace Xceed.Wpf.DataGrid
{
    using System;

    public struct SelectionRange
    {
        public SelectionRange(int startIndex, int endIndex)
            : this()
        {
            this.StartIndex = startIndex;
            this.EndIndex = endIndex;
        }

        public int StartIndex { get; private set; }

        public int EndIndex { get; private set; }

        public int Length
        {
            get { return Math.Abs(this.EndIndex - this.StartIndex) + 1; }
        }
    }

    public struct SelectionCellRange
    {
        public SelectionCellRange(int itemIndex, int columnIndex)
            : this(itemIndex, columnIndex, itemIndex, columnIndex)
        {
        }

        public SelectionCellRange(int itemStartIndex, int columnStartIndex, int itemEndIndex, int columnEndIndex)
            : this()
        {
            this.ItemRange = new SelectionRange(itemStartIndex, itemEndIndex);
            this.ColumnRange = new SelectionRange(columnStartIndex, columnEndIndex);
        }

        public SelectionRange ItemRange { get; private set; }

        public SelectionRange ColumnRange { get; private set; }

        public int Length
        {
            get { return this.ItemRange.Length * this.ColumnRange.Length; }
        }
    }
}
