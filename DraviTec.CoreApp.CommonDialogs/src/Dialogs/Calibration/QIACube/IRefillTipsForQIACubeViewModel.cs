#region Namespaces;
using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.Calibration;
#endregion
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
  /// <summary>
  /// Fixed wizard page for tip refill in the QIACube wizard. Its Initialize signature matches
  /// IRefillTipsViewModel.
  /// </summary>
  public interface IRefillTipsForQIACubeViewModel : IFixedPageViewModel
  {
    /// <summary>
    /// Initializes with the specified calibration work list.
    /// </summary>
    /// <param name="calibrationWorkList">The calibration work list.</param>
    void Initialize(List<CalibrationWorkList> calibrationWorkList);
  }
}
