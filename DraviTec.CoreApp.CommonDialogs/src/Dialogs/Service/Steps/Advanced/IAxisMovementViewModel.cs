#region Namespaces;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

#endregion

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
  /// <summary>
  /// CN : View-Model interface for axis movement view.
  /// </summary>
  public interface IAxisMovementViewModel : IViewModel
  {
    #region Methods

    /// <summary>
    /// CN : Flag for whether liquid level detection is used.
    /// </summary>
    bool IsLiquidLevelDetection { get; set; }
    #endregion
  }
}
