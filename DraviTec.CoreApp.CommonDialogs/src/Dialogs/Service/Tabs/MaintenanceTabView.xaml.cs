namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Controls;
  using Ralsatra.ApplicationFramework.Presentation.MVVM;

  /// <summary>
  /// The MaintenanceTabView is the view for the MaintenanceTabViewModel
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces"), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class MaintenanceTabView : QiaViewBase, IMaintenanceTabView
  {
    /// <summary>
    /// Initializes a new instance of the MaintenanceTabView class.
    /// </summary>
    public MaintenanceTabView()
    {
      // InitializeComponent loads the layout declared in the XAML file and must run before any
      // named element is used.
      this.InitializeComponent();
    }
  }
}
