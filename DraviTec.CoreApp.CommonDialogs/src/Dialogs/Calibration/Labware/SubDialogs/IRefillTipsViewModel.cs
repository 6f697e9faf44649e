#region Namespaces;
using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.Calibration;
#endregion
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
  /// <summary>
  /// Fixed wizard page for refilling tips. Initialize receives the calibration work list before the
  /// page is shown.
  /// </summary>
  public interface IRefillTipsViewModel : IFixedPageViewModel
  {
    /// <summary>
    /// Initializes with the specified calibration work list.
    /// </summary>
    /// <param name="calibrationWorkList">The calibration work list.</param>
    void Initialize(List<CalibrationWorkList> calibrationWorkList);
  }
}
