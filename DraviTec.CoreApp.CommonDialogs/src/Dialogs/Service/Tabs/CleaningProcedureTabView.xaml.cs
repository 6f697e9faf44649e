namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Controls;
  using Ralsatra.ApplicationFramework.Presentation.MVVM;

  /// <summary>
  /// The CleaningProcedureTabView is the view for the CleaningProcedureTabViewModel
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces"), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class CleaningProcedureTabView : QiaViewBase, ICleaningProcedureTabView
  {
    #region Constructors, Destructor, and other Special Functions

    /// <summary>
    /// Constructs an instance of the cleaning procedure tab view
    /// </summary>
    public CleaningProcedureTabView()
    {
      // InitializeComponent loads the layout declared in the XAML file, so it must run before any
      // named element of this view is used.
      this.InitializeComponent();
    }
    #endregion



  }
}
