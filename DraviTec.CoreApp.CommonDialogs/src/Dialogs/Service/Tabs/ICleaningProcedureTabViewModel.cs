using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
  /// <summary>
  /// CN : Cleaning Procedure Tab Interface
  /// </summary>
  public interface ICleaningProcedureTabViewModel : IViewModel
  {
    /// <summary>
    /// Gets a value indicating whether shutdown permission is given
    /// to the instrument at the time of close.
    /// </summary>
    /// <value><c>true</c> if this can shutdown; otherwise, <c>false</c>.</value>
    bool CanShutdown { get; }
  }
}
