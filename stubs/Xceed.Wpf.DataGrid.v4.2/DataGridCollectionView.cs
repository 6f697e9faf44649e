// Stand-in for Xceed DataGrid for WPF: DataGridCollectionView and the DataGridCollectionViewSource
// that hands it out, as the file dialogs sort through it. Compiled, not run here.
namespace Xceed.Wpf.DataGrid
{
    using System.Collections;
    using System.Windows.Data;

    public class DataGridCollectionView : ListCollectionView
    {
        public DataGridCollectionView(IList list)
            : base(list)
        {
        }
    }

    public class DataGridCollectionViewSource : CollectionViewSource
    {
        public DataGridCollectionViewSource()
        {
            this.CollectionViewType = typeof(DataGridCollectionView);
        }
    }
}
