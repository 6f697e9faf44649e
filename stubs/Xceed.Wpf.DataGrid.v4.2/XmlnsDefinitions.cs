// Stand-in for Xceed DataGrid for WPF: the XAML namespace the views use for the grid.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/datagrid", "Xceed.Wpf.DataGrid")]
